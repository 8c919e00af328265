using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.DeviceManager.KDWP.Utilites;
using BELNEZO.DeviceManager.KDWP.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
	#region [=== 11. ThreadReference Command Set (11). ===]
	#region [=== 11.04 Status Command (4) ===]
	/// <summary>
	/// Usage:
	/// Returns the current status of a thread. The thread status reply indicates the thread status the last time it was running. 
	/// The suspend status provides information on the thread's current suspension.
	/// The returned status values are:
	/// 0 ThreadReference.THREAD_STATUS_ZOMBIE
	/// 1 ThreadReference.THREAD_STATUS_RUNNING
	/// 2 ThreadReference.THREAD_STATUS_SLEEPING
	/// 3 ThreadReference.THREAD_STATUS_MONITOR
	/// 4 ThreadReference.THREAD_STATUS_WAIT
	/// 
	/// The returned suspend status codes are:
	/// 1 ThreadReference.SUSPEND_STATUS_SUSPENDED
	/// 
	/// A thread is alive its status is not ZOMBIE. Thread status or suspend status may also be determined through other commands.
	/// </summary>
	[ReadOnly(true)]
	public class ThreadReferenceStatus : IProcessor
	{
		/// <summary>
		/// Set only by Parse, through the private setter.
		/// </summary>
		[Category(""), DisplayName("Thread ID"), ReadOnly(true)]
		[Description("The thread object ID.")]
		public ObjectID ThreadID { get; private set; }

		/// <summary>
		/// The command data is just the thread ID; the status and suspend codes listed above are
		/// not read here.
		/// </summary>
		public void Parse(BigEndianReader reader)
		{
			this.ThreadID = reader.ReadObjectID();
		}

		public override string ToString()
		{
			// Fixed names, whatever set and command numbers the packet carried.
			return string.Format("Command Set: {0}, Command: {1}",
				"ThreadReference",
				"Status");
		}
	}
	#endregion
	#endregion
}
