/*
 * Read-only reply data for a thread status query: Parse fills the thread status and suspend status
 * codes from a big-endian reader for display in a property grid.
 */
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    class ThreadReferenceStatusReplyData : BELNEZO.DeviceManager.KDWP.Processor.IProcessor
    {
        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Thread status")]
        [DescriptionAttribute("One of the thread status codes.")]
        public ThreadStatus ThreadStatus { get; private set; }

        [CategoryAttribute("")]
        [ReadOnly(true)]
        [DisplayName("Suspend status")]
        [DescriptionAttribute("One of the suspend status codes.")]
        public SuspendStatus SuspendStatus { get; private set; }

        #region IProcessor Members

        public void Parse(BELNEZO.DeviceManager.KDWP.Utilites.BigEndianReader reader)
        {
            // Order is fixed: a 4-byte thread status, then a single-byte suspend status, each cast
            // to its enum without a range check.
            this.ThreadStatus = (ThreadStatus)reader.ReadInt32();
            this.SuspendStatus = (SuspendStatus)reader.ReadByte();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}",
                "ThreadReference",
                "Status");
        }
    }
}
