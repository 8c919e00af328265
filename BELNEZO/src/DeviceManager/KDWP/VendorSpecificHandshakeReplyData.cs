/*
 * Holds the reply to the vendor-specific handshake. Parse reads an identifier string and a 32-bit
 * options word from the reader. The Bit0 to Bit14 properties each test one bit of that word, so a
 * property grid can show the bits as separate read-only flags. These bit properties keep no state
 * of their own: they recompute from OptionalCommands on every get, so all of them read false until
 * Parse has run.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly( true )]
    class VendorSpecificHandshakeReplyData : IProcessor
    {
        /// <summary>
        /// Set only by Parse from the string at the start of the reply; the private setter blocks
        /// assignment from outside the class.
        /// </summary>
        [DisplayName( "Identifier" ),
         Description( "Vendor specific ID string." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public string Identifier
        {
            get;
            private set;
        }

        /// <summary>
        /// Raw options word as Parse read it. All fifteen Bit properties below decode this one
        /// value, so any change to how it is set changes every flag.
        /// </summary>
        [DisplayName( "Optional Commands" ),
         Description( "32-bit bitfield that describes the optional JDWP commands that the KVM supports. This set of bits is in 'Network Order' (Big Endian) format." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public Int32 OptionalCommands
        {
            get;
            private set;
        }
        #region Optional command bits

        /// <summary>
        /// Bit 0 is the lowest-order bit, with mask 1 &lt;&lt; 0 = 1. For example, with
        /// OptionalCommands = 5 (binary 101), Bit0 and Bit2 are true and Bit1 is false.
        /// </summary>
        [DisplayName( "Bit 0" ),
         Description( "KVM supports/sends VM_INIT event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit0
        {
            get
            {
                // Every mask from 1 << 0 to 1 << 14 is positive, so the AND yields either zero or
                // that mask, and > 0 behaves the same as != 0 for these bits.
                return ( OptionalCommands & ( 1 << 0 ) ) > 0;
            }
        }

        [DisplayName( "Bit 1" ),
         Description( "KVM supports/sends VM_DEATH event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit1
        {
            get
            {
                return ( OptionalCommands & ( 1 << 1 ) ) > 0;
            }
        }

        [DisplayName( "Bit 2" ),
         Description( "KVM supports/sends METHOD_ENTRY event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit2
        {
            get
            {
                return ( OptionalCommands & ( 1 << 2 ) ) > 0;
            }
        }

        [DisplayName( "Bit 3" ),
         Description( "KVM supports/sends METHOD_EXIT event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit3
        {
            get
            {
                return ( OptionalCommands & ( 1 << 3 ) ) > 0;
            }
        }

        [DisplayName( "Bit 4" ),
         Description( "KVM supports/sends EXCEPTION event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit4
        {
            get
            {
                return ( OptionalCommands & ( 1 << 4 ) ) > 0;
            }
        }

        [DisplayName( "Bit 5" ),
         Description( "KVM supports/sends EXCEPTION_CATCH event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit5
        {
            get
            {
                return ( OptionalCommands & ( 1 << 5 ) ) > 0;
            }
        }

        [DisplayName( "Bit 6" ),
         Description( "KVM supports/sends CLASS_LOAD event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit6
        {
            get
            {
                return ( OptionalCommands & ( 1 << 6 ) ) > 0;
            }
        }

        [DisplayName( "Bit 7" ),
         Description( "KVM supports/sends CLASS_UNLOAD event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit7
        {
            get
            {
                // Mask 1 << 7 = 0x80, the highest bit of the lowest byte; a value of 0x80 sets
                // only Bit7.
                return ( OptionalCommands & ( 1 << 7 ) ) > 0;
            }
        }

        [DisplayName( "Bit 8" ),
         Description( "KVM supports/sends SINGLE_STEP event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit8
        {
            get
            {
                // Mask 1 << 8 = 0x100, the first bit of the second byte; a value of 0x180 sets
                // both Bit7 and Bit8.
                return ( OptionalCommands & ( 1 << 8 ) ) > 0;
            }
        }

        [DisplayName( "Bit 9" ),
         Description( "KVM supports/sends THREAD_START event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit9
        {
            get
            {
                return ( OptionalCommands & ( 1 << 9 ) ) > 0;
            }
        }

        [DisplayName( "Bit 10" ),
         Description( "KVM supports/sends THREAD_DEATH event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit10
        {
            get
            {
                return ( OptionalCommands & ( 1 << 10 ) ) > 0;
            }
        }

        [DisplayName( "Bit 11" ),
         Description( "KVM supports/sends FRAME_POP event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit11
        {
            get
            {
                return ( OptionalCommands & ( 1 << 11 ) ) > 0;
            }
        }

        [DisplayName( "Bit 12" ),
         Description( "KVM supports/sends FIELD_ACCESS event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit12
        {
            get
            {
                return ( OptionalCommands & ( 1 << 12 ) ) > 0;
            }
        }

        [DisplayName( "Bit 13" ),
         Description( "KVM supports/sends FIELD_MODIFICATION event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit13
        {
            get
            {
                return ( OptionalCommands & ( 1 << 13 ) ) > 0;
            }
        }

        /// <summary>
        /// The last decoded bit; no property reads the bits above 14.
        /// </summary>
        [DisplayName( "Bit 14" ),
         Description( "If set then the KVM keeps a list of events that have been set by the debugger and does not need the debug agent to return the breakpoint opcode after a breakpoint event." ),
         CategoryAttribute ( "Reply Data" ),
         ReadOnly( true )]
        public bool Bit14
        {
            get
            {
                // Mask 1 << 14 = 0x4000, so a value of 0x4001 makes Bit14 and Bit0 true and all
                // other flags false.
                return ( OptionalCommands & ( 1 << 14 ) ) > 0;
            }
        }

        #endregion

        #region IProcessor Members

        public void Parse( BigEndianReader reader )
        {
            // The two fields are read in sequence from one reader, so the string must come first.
            // Reversing these two calls would take the integer from the bytes of the identifier.
            Identifier = reader.ReadKDWPString();

            // Read after the identifier, so its position in the reply depends on the length of
            // that string.
            OptionalCommands = reader.ReadInt32();
        }

        public override String ToString()
        {
            // Fixed label for display; the parsed Identifier and flags are shown only through
            // their properties.
            return String.Format( "Command Set: {0}, Command: {1}",
                "VendorSpecific", "Handshake" );
        }

        #endregion
    }
}
