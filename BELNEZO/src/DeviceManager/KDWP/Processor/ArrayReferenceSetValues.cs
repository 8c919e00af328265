namespace BELNEZO.DeviceManager.KDWP.Processor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using BELNEZO.DeviceManager.KDWP.Utilites;

    using Utilities = BELNEZO.DeviceManager.KDWP.Utilites.BigEndianReader;

    /// <summary>
    /// This command sets array element values (technical version).
    /// </summary>
    [ReadOnly(true)]
    public class ArrayReferenceSetValues : IProcessor
    {
        /// <summary>
        /// The array object ID.
        /// </summary>
        [Description("The array object ID.")]
        [Category("")]
        [ReadOnly(true)]
        [DisplayName("Array ID")]
        public ObjectID ArrayID
        {
            get;
            private set;
        }

        /// <summary>
        /// The first index to set.
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("First index")]
        [Description("The first index to set.")]
        [Category("")]
        public int FirstIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// The number of values to set.
        /// </summary>
        [ReadOnly(true)]
        [DisplayName("Values count")]
        [Description("The number of values to set.")]
        [Category("")]
        public int ValuesCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads a ArrayReference/SetValues packet from the stream.
        /// </summary>
        /// <param name="reader">A stream to read the values of.</param>
        public void Parse(Utilities reader)
        {
            // Fields are read in wire order: array ID, first index, count. Reordering shifts every
            // later value.
            this.ArrayID = reader.ReadObjectID();
            // Signed 32-bit values are read as they are, so a negative index or count passes
            // through unchanged.
            this.FirstIndex = reader.ReadInt32();
            // Only the header is read; the element values that follow are left in the reader
            // unread.
            this.ValuesCount = reader.ReadInt32();
        }

        /// <summary>
        /// Returns a summary of the packet.
        /// </summary>
        /// <returns>A summary of the packet.</returns>
        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "ArrayReference", "SetValues");
        }
    }
}
