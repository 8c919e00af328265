/*
 * Parses an Event/Composite reply body, here a single byte exposed read-only as Opcode for
 * property display; ToString names the command set and the command.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP {
    [ReadOnly(true)]
    internal class EventCompositeReplyData : IProcessor {
        [Category(""), ReadOnly(true), DisplayName("Opcode")]
        [Description("Original opcode that was at the breakpoint.")]
        public byte Opcode { get; private set; }

        public void Parse( BigEndianReader reader ) {
            Opcode = reader.ReadByte();
        }

        public override string ToString() {
            return string.Format("Command Set: {0}, Command: {1}", "Event", "Composite");
        }
    }
}
