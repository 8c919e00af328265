/*
 * Read-only data for a stack frame set-values command, filled by Parse from a big-endian reader
 * and shown in a property grid with fixed names and descriptions.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class StackFrameSetValues : IProcessor
    {
        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Thread ID")]
        [DescriptionAttribute("The frame's thread.")]
        public ObjectID ThreadID { get; private set; }

        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Frame ID")]
        [DescriptionAttribute("The frame ID.")]
        public ObjectID FrameID { get; private set; }

        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Values count")]
        [DescriptionAttribute("The number of values to set.")]
        public int SlotValuesCount { get; private set; }

        #region IProcessor Members

        /// <summary>
        /// Fields are read in wire order: thread ID, then frame ID, then the count; no per-slot
        /// data after the count is read here.
        /// </summary>
        public void Parse(BELNEZO.DeviceManager.KDWP.Utilites.BigEndianReader reader)
        {
            this.ThreadID = reader.ReadObjectID();
            this.FrameID = reader.ReadObjectID();
            this.SlotValuesCount = reader.ReadInt32();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}",
                "StackFrame",
                "SetValues");
        }
    }
}
