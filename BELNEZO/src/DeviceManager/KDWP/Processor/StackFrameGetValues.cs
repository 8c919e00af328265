/*
 * Parses a StackFrame/GetValues body in a fixed order: thread ID, frame ID, a big-endian 32-bit
 * slot count, then that many slot records. The results are exposed read-only for property display.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor {
    [ReadOnly(true)]
    public class StackFrameGetValues : IProcessor {
        [Category(""), ReadOnly(true), DisplayName("Thread ID")]
        [Description("The frame's thread.")]
        public ObjectID ThreadID { get; private set; }
        [Category(""), ReadOnly(true), DisplayName("Frame ID")]
        [Description("The frame ID.")]
        public ObjectID FrameID { get; private set; }
        [Category(""), ReadOnly(true), DisplayName("Slots count")]
        [Description("The number of values to get.")]
        public int SlotsCount { get; private set; }
        [Category(""), DisplayName("Slots"), Description("Slots data."), ReadOnly(true)]
        public SlotData[] Slots { get; private set; }

        public void Parse( BigEndianReader reader ) {
            ThreadID = reader.ReadObjectID();
            FrameID = reader.ReadObjectID();
            SlotsCount = reader.ReadInt32();
            // A negative count throws InvalidDataException before any slot is read, while 0 gives
            // an empty Slots array.
            if(SlotsCount < 0) {
                throw new InvalidDataException("Slot count must not be negative.");
            }
            List<SlotData> slots = new List<SlotData>();
            for(int i = 0; i < SlotsCount; i++) {
                slots.Add(reader.ReadSlotData());
            }
            // Once Parse returns normally, Slots.Length equals SlotsCount.
            Slots = slots.ToArray();
        }

        public override string ToString() {
            return string.Format("Command Set: {0}, Command: {1}", "StackFrame", "GetValues");
        }
    }
}
