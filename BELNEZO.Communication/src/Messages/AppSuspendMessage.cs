/*
 * Marks the application-suspend request by supplying APP_SUSPEND as the code AppBaseMessage asks
 * for; all other behavior comes from the base class.
 */
namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for AppSuspendMessage.
	/// </summary>
   public class AppSuspendMessage : AppBaseMessage
	{
      protected override ComProxyNative.DCP_MESSAGES GetAppMessageCode()
      {
         return ComProxyNative.DCP_MESSAGES.APP_SUSPEND;
      }
      
      public AppSuspendMessage() {}
	}
}
