/*
 * Marks the timer-pause request by returning SYS_TIMERPAUSE as its code; all other behavior comes
 * from SysTimerBaseMessage.
 */
namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for SysTimerPauseMessage.
	/// </summary>
   public class SysTimerPauseMessage : SysTimerBaseMessage
	{
      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.SYS_TIMERPAUSE; }
      }

      public SysTimerPauseMessage() {}
	}
}
