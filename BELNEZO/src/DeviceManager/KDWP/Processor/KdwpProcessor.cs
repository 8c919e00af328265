using BELNEZO.DeviceManager.KDWP.Utilites;
using System.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	/// <summary>
	/// Thread referenet SuspendCount command processor
	/// </summary>
	[ReadOnly(true)]
	public class ThreadReferenceSuspendCount : IProcessor
	{
		#region Data Members

		/// <summary>
		/// The thread object ID.
		/// </summary>
		[Category("")]
		[ReadOnly(true)]
		[DisplayName("Thread ID")]
		[Description("The thread object ID.")]
		public ObjectID ThreadID
		{
			get;
			private set;
		}

		#endregion

		#region IProcessor implementation

		/// <summary>
		/// Parses the data returned by command.
		/// </summary>
		/// <param name="reader">The TCP data.</param>
		public void Parse(BigEndianReader reader)
		{
			ThreadID = reader.ReadObjectID();
		}

		#endregion

		#region Overriden

		public override string ToString()
		{
			return string.Format("Command Set: {0}, Command: {1}",
						   "ThreadReference",
						   "SuspendCount");
		}

		#endregion		
	}

	/// <summary>
	/// Thread referenet Stop command processor
	/// </summary>
	[ReadOnly(true)]
	public class ThreadReferenceStop : IProcessor
	{
		#region Data Members
		
		/// <summary>
		/// The thread object ID.
		/// </summary>
		[Category("")]
		[ReadOnly(true)]
		[DisplayName("Thread ID")]
		[Description("The thread object ID.")]
		public ObjectID ThreadID
		{
			get;
			private set;
		}

		/// <summary>
		/// Asynchronous exception.
		/// </summary>
		[Category("")]
		[ReadOnly(true)]
		[DisplayName("Throwable")]
		[Description("Asynchronous exception.")]
		public ObjectID Throwable
		{
			get;
			private set;
		}

		#endregion

		#region IProcessor implementation

		/// <summary>
		/// Parses the data returned by command.
		/// </summary>
		/// <param name="reader">The TCP data.</param>
		public void Parse(BigEndianReader reader)
		{
			// The field order here follows the wire layout: thread ID first, then the throwable
			// ID.
			ThreadID = reader.ReadObjectID();
			Throwable = reader.ReadObjectID();
		}

		#endregion

		#region Overriden

		public override string ToString()
		{
			return string.Format("Command Set: {0}, Command: {1}",
						   "ThreadReference",
						   "Stop");
		}

		#endregion
	}

	[ReadOnly(true)]
	public class EventRequestClear : IProcessor
	{
		#region Data Members

		/// <summary>
		/// Event type to clear.
		/// </summary>
		[Category("")]
		[ReadOnly(true)]
		[DisplayName("Event type")]
		[Description("Event type to clear.")]
		public EventKind Event
		{
			get;
			private set;
		}

		/// <summary>
		/// ID of request to clear.
		/// </summary>
		[Category("")]
		[ReadOnly(true)]
		[DisplayName("Request ID")]
		[Description("ID of request to clear.")]
		public int RequestID
		{
			get;
			private set;
		}
		#endregion

		#region IProcessor implementation

		/// <summary>
		/// Parses the data returned by command.
		/// </summary>
		/// <param name="reader">The TCP data.</param>
		public void Parse(BigEndianReader reader)
		{
			// The event kind is one byte on the wire and is followed by a 4-byte request ID, all
			// big-endian.
			Event = (EventKind)reader.ReadByte();
			RequestID = reader.ReadInt32();
		}

		#endregion

		#region Overriden

		public override string ToString()
		{
			return string.Format("Command Set: {0}, Command: {1}",
						   "EventRequest",
						   "Clear");
		}

		#endregion
	}
}
