/*
 * Lets form code report errors and information by passing the source name and the message or
 * exception straight to LogService's static write methods.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using BELNEZO.Configaration;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Services;

namespace BELNEZO.Forms.Pads
{
 internal static class LogViewerPad
 {
  public static void AddInternalErrorEvent( String source, Exception exception )
  {
   LogService.WriteInternalErrorEvent( source, exception );
  }

  public static void AddInternalErrorEvent( String source, String error )
  {
   LogService.WriteInternalErrorEvent( source, error );
  }

  public static void AddInternalInformationEvent( String source, String information )
  {
   LogService.WriteInternalInformationEvent( source, information );
  }
 }
}
