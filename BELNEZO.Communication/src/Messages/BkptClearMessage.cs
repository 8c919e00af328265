/*
 * Reuses everything from BkptBaseMessage and supplies only the BKPT_CLR message code.
 */
namespace BELNEZO.Communication.Messages 
{
  public class BkptClearMessage : BkptBaseMessage
	{
		public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.BKPT_CLR; } }

    public BkptClearMessage()
    {
    }
	}
}
