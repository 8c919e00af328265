/*
 * Marks the application-resume request: its only behavior is handing APP_RESUME to AppBaseMessage,
 * which supplies everything else.
 */
namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for AppResumeMessage.
	/// </summary>
   public class AppResumeMessage : AppBaseMessage
	{
      protected override ComProxyNative.DCP_MESSAGES GetAppMessageCode()
      {
         return ComProxyNative.DCP_MESSAGES.APP_RESUME;
      }
      public AppResumeMessage() {}
	}
}
