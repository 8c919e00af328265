using System;
using System.ComponentModel;
using System.Drawing.Design;

using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
    /// <summary>
    /// VirtualMachineSuspend command command.
    /// Suspends the whole virtual machine. All threads currently running will be suspended. 
    /// This is intended as a convenience method for use when suspending an entire virtual machine. 
    /// Threads started while this operation is in effect will not be suspended.
    /// </summary>
    [ReadOnly(true)]
    public class VirtualMachineSuspend : IProcessor
    {
        #region IProcessor Members

        /// <summary>
        /// The command carries no body, so nothing is read and the reader position is left
        /// unchanged.
        /// </summary>
        public void Parse(KDWP.Utilites.BigEndianReader reader)
        {
            // N/A
        }

        public override string ToString()
        {
            // The text names the command set and command, not any parsed value, so every instance
            // shows the same string.
            return string.Format("Command Set: {0}, Command: {1}", "VirtualMachine", "Suspend");
        }

        #endregion
    }

    /// <summary>
    /// ThreadReferenceFrameCount command. 
    /// Requests the number of frames comprising the thread's current call stack.
    /// </summary>
    [ReadOnly(true)]
    public class ThreadReferenceFrameCount : IProcessor
    {
        #region IProcessor Members

        /// <summary>
        /// Shown read-only in the property grid; only Parse assigns it.
        /// </summary>
        [ReadOnly(true)]
        [Category("")]
        [DisplayName("Thread ID")]
        [Description("The thread object ID.")]
        public ObjectID ThreadID 
        { 
            get; 
            private set; 
        }

        public void Parse(KDWP.Utilites.BigEndianReader reader)
        {
            // The whole command body is one object ID; nothing else is read.
            this.ThreadID = reader.ReadObjectID();
        }

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ThreadReference", "FrameCount");
        }

        #endregion
    }

    /// <summary>
    /// ArrayReferenceLength command ReplyData handler
    /// </summary>
    [ReadOnly(true)]
    public class ArrayReferenceLength : IProcessor
    {
        #region IProcessor Members

        [ReadOnly(true)]
        [Category("")]
        [DisplayName("Array ID")]
        [Description("The array object ID.")]
        public ObjectID ArrayID
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads exactly one object ID and leaves any further bytes unread.
        /// </summary>
        public void Parse(KDWP.Utilites.BigEndianReader reader)
        {
            // Read fields from stream

            this.ArrayID = reader.ReadObjectID();
        }

        public override string ToString()
        {
            return string.Format("Command Set: {0}, Command: {1}", "ArrayReference", "Length");
        }

        #endregion
    }
}
