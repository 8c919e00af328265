/*
 * Marks the task-resume request: it only supplies REX_TASKRESUME as its message code, and
 * everything else, including both constructors' behavior, comes from RexTaskBaseMessage.
 */
namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for RexTaskResumeMessage.
	/// </summary>
   public class RexTaskResumeMessage : RexTaskBaseMessage
	{
      public RexTaskResumeMessage() {}
      public RexTaskResumeMessage(IConnectionCtx connection) : base (connection) {}

      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.REX_TASKRESUME; }
      }
	}
}
