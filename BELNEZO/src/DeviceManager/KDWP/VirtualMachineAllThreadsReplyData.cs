/*
 * Reads the VirtualMachine AllThreads reply from a big-endian stream: a 32-bit thread count
 * followed by that many object IDs, exposed as read-only properties for a property grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly(true)]
    class VirtualMachineAllThreadsReplyData : IProcessor
    {
        [ReadOnly(true)]
        [Description("A running threads.")]
        [Category("")]
        [DisplayName("Threads")]
        public ObjectID[] Threads { get; private set; }

        [Description("Number of threads.")]
        [Category("")]
        [ReadOnly(true)]
        [DisplayName("Threads count")]
        public int ThreadsCount { get; private set; }

        public void Parse(BigEndianReader reader)
        {
            ThreadsCount = reader.ReadInt32();
            // A negative count, which a signed 32-bit read can produce, is rejected before any IDs
            // are read.
            if (ThreadsCount < 0)
                throw new InvalidDataException("Invalid threads count.");
            // Grow with the data actually present instead of trusting the announced count.
            List<ObjectID> threads = new List<ObjectID>();
            // IDs are read strictly in order after the count, and a count of 0 yields an empty
            // Threads array rather than null.
            for (int i = 0; i < ThreadsCount; i++)
            {
                threads.Add(reader.ReadObjectID());
            }
            Threads = threads.ToArray();
        }

        /// <summary>
        /// Returns a display string naming the command set and command.
        /// </summary>
        /// <returns>Display string</returns>
        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", 
                "VirtualMachine",
                "AllThreads");
        }
    }
}
