
namespace BELNEZO.Communication.Messages
{
	/// <summary>
	/// This is the message designed to stop system timer.
	/// </summary>
	public class SysTimerStopMessage : SysTimerBaseMessage
	{
		#region overrides

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get	{ return ComProxyNative.DCP_MESSAGES.SYS_TIMERSTOP;}
		}

		#endregion // overrides

		#region ctor/dtor

		public SysTimerStopMessage() : base()
		{
		}

		#endregion // ctor/dtor
	}
}
