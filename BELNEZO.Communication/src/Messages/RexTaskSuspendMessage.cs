namespace BELNEZO.Communication.Messages 
{
	/// <summary>
	/// A message telling the target to suspend REXOS task scheduling
	/// </summary>
	public class RexTaskSuspendMessage : RexTaskBaseMessage
	{
		/// <summary>
		/// Payload handling comes from RexTaskBaseMessage; this type only supplies REX_TASKSUSPEND
		/// as its code.
		/// </summary>
		public RexTaskSuspendMessage()
	  {
	  }

	  public RexTaskSuspendMessage(IConnectionCtx connection) : base(connection)
	  {
	  }
		
	  /// <summary>
	  /// The integer type of the message.
	  /// </summary>
	  public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.REX_TASKSUSPEND; } }
	}
}
