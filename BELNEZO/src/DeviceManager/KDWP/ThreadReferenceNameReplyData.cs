namespace BELNEZO.DeviceManager.KDWP
{
    using BELNEZO.DeviceManager.KDWP.Processor;
    using BELNEZO.DeviceManager.KDWP.Utilites;
    using System;
    using System.ComponentModel;

	/// <summary>
	/// Shown read-only in a property grid; holds the reply to a ThreadReference/Name command.
	/// </summary>
	[ReadOnly(true)]
    internal class ThreadReferenceNameReplyData : IProcessor
    {
        /// <summary>
        /// The name of the thread.
        /// </summary>
        [ReadOnly(true)]
        [Description("The thread name.")]
        [Category("")]
        [DisplayName("Thread name")]
        public String ThreadName
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the ThreadReference/Name reply data from the stream.
        /// </summary>
        public void Parse(BigEndianReader reader)
        {
            this.ThreadName = reader.ReadKDWPString();
        }

        public override string ToString()
        {
            return String.Format("Command Set: {0}, Command: {1}", "ThreadReference", "Name");
        }
    }
}
