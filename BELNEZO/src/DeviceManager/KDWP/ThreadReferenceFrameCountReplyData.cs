/*
 * Decodes the reply to a ThreadReference FrameCount command. Parse reads one signed 32-bit integer
 * into FramesCount, and ToString returns a fixed command label. The class has no access modifier,
 * so it is internal to its assembly.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
    [ReadOnly( true )]
    class ThreadReferenceFrameCountReplyData : IProcessor
    {
        [DisplayName( "Frames count" ),
         Description( "The count of frames on this thread's stack." ),
         ReadOnly( true ), CategoryAttribute("")]
        public Int32 FramesCount
        {
            get;
            private set;
        }

        #region IProcessor Members

        public void Parse( BigEndianReader reader )
        {
            // FramesCount stays 0 until Parse runs, and the value is taken as read, with no check
            // for a negative count.
            FramesCount = reader.ReadInt32();
        }

        public override String ToString()
        {
            return String.Format( "Command Set: {0}, Command: {1}",
                "ThreadReference", "FrameCount" );
        }

        #endregion
    }
}
