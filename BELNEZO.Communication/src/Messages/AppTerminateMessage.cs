/*
 * Application message that reports the APP_TERMINATE code and reuses its base class for the
 * dcp_app_msg payload.
 */
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Communication.Messages
{
    public class AppTerminateMessage : AppBaseMessage
    {
        protected override DCP_MESSAGES GetAppMessageCode()
        {
            return DCP_MESSAGES.APP_TERMINATE;
        }

        public AppTerminateMessage() : base() { }
    }
}
