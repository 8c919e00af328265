/*
 * Parses a thread-resume command whose payload is a single object ID naming the thread.
 */
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class ThreadReferenceResume : IProcessor
    {
        [DisplayName("Thread ID"), CategoryAttribute(""), ReadOnly(true), Description("The thread object ID.")]
        public ObjectID ThreadID { get; private set; }

        public void Parse(BigEndianReader reader)
        {
            // This is the entire payload, so Parse reads nothing after it.
            ThreadID = reader.ReadObjectID();
        }

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ThreadReference", "Resume");
        }
    }
}
