/*
 * Parses a ThreadReference Suspend command: Parse reads a single ObjectID from the reader into
 * ThreadID, and ToString gives the fixed command set and command names.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	[ReadOnly(true)]
	public class ThreadReferenceSuspend : IProcessor
	{
		[DisplayName("Thread ID")]
		[ReadOnly(true)]
		[Description("The thread object ID.")]
		[Category("")]
		public ObjectID ThreadID { get; private set; }

		public void Parse(BigEndianReader reader)
		{
			this.ThreadID = reader.ReadObjectID();
		}

		public override string ToString()
		{
			return String.Format("Command Set: {0}, Command: {1}", "ThreadReference", "Suspend");
		}
	}
}
