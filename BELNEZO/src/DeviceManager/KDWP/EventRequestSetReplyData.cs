/*
 * Reads the reply to an EventRequest Set command: Parse takes one Int32 from the reader as the ID
 * of the created request, and ToString names the command set and command.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
	[ReadOnly(true)]
	class EventRequestSetReplyData : Processor.IProcessor
	{
		[Category("")]
		[DisplayName("Request ID")]
		[ReadOnly(true)]
		[Description("ID of created request.")]
		public Int32 RequestID { get; private set; }

		public void Parse(BigEndianReader reader)
		{
			this.RequestID = reader.ReadInt32();
		}
		
		public override string ToString()
		{
			return String.Format("Command Set: {0}, Command: {1}", "EventRequest", "Set");
		}
	}
}
