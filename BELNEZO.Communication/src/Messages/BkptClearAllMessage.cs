using BELNEZO.Communication;

namespace BELNEZO.Communication.Messages
{	
	/// <summary>
	/// Message is used for clearing all breakpoints.
	/// </summary>
	public class BkptClearAllMessage : BkptBaseMessage
	{
		#region overrides

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get	{ return ComProxyNative.DCP_MESSAGES.BKPT_CLR_ALL;}
		}

		#endregion // overrides

		#region ctor/dtor

		public BkptClearAllMessage() : base()
		{}
		#endregion // ctor/dtor
	}
}
