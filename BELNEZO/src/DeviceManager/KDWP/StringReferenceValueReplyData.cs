namespace BELNEZO.DeviceManager.KDWP
{
    using BELNEZO.DeviceManager.KDWP.Processor;
    using BELNEZO.DeviceManager.KDWP.Utilites;
    using System;
    using System.ComponentModel;

    using Utilities = BELNEZO.DeviceManager.KDWP.Utilites.BigEndianReader;

	/// <summary>
	/// Shown read-only in a property grid; holds the reply to a StringReference/Value command.
	/// </summary>
	[ReadOnly(true)]
    internal class StringReferenceValueReplyData : IProcessor
    {
        /// <summary>
        /// The value of the string.
        /// </summary>
        [ReadOnly(true)]
        [Description("The value of the string.")]
        [Category("")]
        [DisplayName("String")]
        public String StringValue
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the StringReference/Value reply data from the stream.
        /// </summary>
        /// <param name="reader">A stream to received the bytes of the reply packet.</param>
        public void Parse(Utilities reader)
        {
            // The whole reply body is a single string in the reader's own string encoding.
            this.StringValue = reader.ReadKDWPString();
        }

        /// <summary>
        /// Retrieves a summary of this reply packet.
        /// </summary>
        /// <returns>A summary of the packet.</returns>
        public override string ToString()
        {
            // The summary names only the command, never the string value.
            return String.Format("Command Set: {0}, Command: {1}", "StringReference", "Value");
        }
    }
}
