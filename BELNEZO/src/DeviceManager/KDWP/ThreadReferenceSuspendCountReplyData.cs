/*
 * Parses a thread suspend-count reply, which carries one big-endian 32-bit integer giving the
 * number of outstanding suspends.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    internal class ThreadReferenceSuspendCountReplyData : IProcessor
    {
        [DisplayName("Supend count"), CategoryAttribute(""), ReadOnly(true), Description("The number of outstanding suspends of this thread.")]
        public int SuspendCount { get; private set; }

        public void Parse(BigEndianReader reader)
        {
            // Stored as read, with no range check, so a negative value from the stream passes
            // through unchanged.
            SuspendCount = reader.ReadInt32();
        }

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ThreadReference", "SuspendCount");
        }
    }
}
