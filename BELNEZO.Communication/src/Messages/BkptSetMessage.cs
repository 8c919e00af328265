/*
 * Breakpoint command that reports the BKPT_SET code; payload handling comes from the breakpoint
 * base class.
 */
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication;

namespace BELNEZO.Communication.Messages
{
    public class BkptSetMessage : BkptBaseMessage
    {

        public BkptSetMessage():base(){}

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return DCP_MESSAGES.BKPT_SET;
            }
        }
    }
}
