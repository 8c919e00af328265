/*
 * Decodes a ThreadReference Frames request body into read-only display properties. The body is a
 * thread object ID followed by two big-endian 32-bit integers: the index of the first frame and
 * the number of frames. Parse reads them in that fixed order because the values are positional and
 * carry no tags.
 */
using BELNEZO.DeviceManager.KDWP.Utilites;
using System;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    [ReadOnly(true)]
    public class ThreadReferenceFrames : IProcessor
    {
        #region PUBLIC PROPS

        [CategoryAttribute(""), DisplayName("Thread ID"), Description("The thread object ID."), ReadOnly(true)]
        public ObjectID ThreadID { get; private set; }

        [CategoryAttribute(""), DisplayName("Start frame"), Description("The index of the first frame to retrieve."), ReadOnly(true)]
        public int StartFrame { get; private set; }

        [CategoryAttribute(""), DisplayName("Frames count"), Description("The count of frames to retrieve."), ReadOnly(true)]
        public int FramesCount { get; private set; }

        #endregion

        #region PUBLIC FUNCTIONS

        public void Parse(BigEndianReader reader)
        {
            this.ThreadID = reader.ReadObjectID();
            // Both integers are stored as read with no range check, so a negative start or count
            // passes through unchanged.
            this.StartFrame = reader.ReadInt32();
            this.FramesCount = reader.ReadInt32();
        }

        #endregion

        #region TO STRING

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "ThreadReference", "Frames");
        }
        #endregion
    }
}
