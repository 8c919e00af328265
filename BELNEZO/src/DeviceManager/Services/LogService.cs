/*
 * Provides process-wide logging on top of the Visual Basic Log class, through a lazily created
 * singleton. The log is created when the service is initialized, and start and stop entries are
 * written. Every static Write* helper funnels into WriteEvent. Entries are dropped while
 * isInitialized is false, and write failures are swallowed so logging does not throw into callers.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using Microsoft.VisualBasic.Logging;

using BELNEZO.Forms;
using BELNEZO.Forms.Pads;

namespace BELNEZO.DeviceManager.Services
{
 public class LogService : AbstractService
 {
  private Microsoft.VisualBasic.Logging.Log log;

  private static volatile LogService instance;

  private LogService()
  {
   this.log = null;
  }

  public static LogService Instance
  {
   get
   {
    if ( LogService.instance == null )
    {
     // Double-checked locking: the second null test inside the lock stops two threads that both
     // saw null from each creating an instance. The volatile field makes the outer read see a
     // fully built object.
     lock( typeof( LogService ) )
     {
      if ( LogService.instance == null )
        LogService.instance = new LogService();
     }
    }     
    return LogService.instance;
   }
  }

  protected override void InitializeServiceInternal()
  {
   base.InitializeServiceInternal();

   this.log = new Microsoft.VisualBasic.Logging.Log();
   if ( log.DefaultFileLogWriter != null )
   {
    // Append set to false makes each run overwrite the previous log file instead of extending it.
    log.DefaultFileLogWriter.Append = false;
    log.DefaultFileLogWriter.Location = LogFileLocation.LocalUserApplicationDirectory;
   }

   log.WriteEntry( "Log started.", TraceEventType.Information );
  }

  protected override void UninitializeServiceInternal()
  {   
   // The stop entry is written and the trace source flushed before the base teardown runs.
   log.WriteEntry( "Log stopped.", TraceEventType.Information );
   log.TraceSource.Flush();

   base.UninitializeServiceInternal();
  }

  protected void WriteEvent( String sender, TraceEventType eventType, String value )
  {
   // When isInitialized is false the entry is dropped. Any exception from the writer is discarded.
   if( this.isInitialized == true )
   {
    try
    {
     log.WriteEntry( value, eventType );
    }
    catch( Exception ) {}
   }
  }

  protected static void WriteInternalEvent( String sender, TraceEventType eventType, String value )
  {
   LogService.Instance.WriteEvent( sender, eventType, value );
  }

#region Exception string representation
  /// <summary>
  /// Concatenates the message, the inner exception's message in parentheses, and the stack trace,
  /// with no separator before the trace. For example, "Boom" with inner "Disk full" gives "Boom
  /// (Disk full)" followed directly by the trace. A null exception gives an empty string.
  /// </summary>
  protected static String ExceptionToString( Exception exception )
  {
   String content = String.Empty;
   if( exception != null )
   {
    if( !String.IsNullOrEmpty( exception.Message ) )
     content += exception.Message;
    if( exception.InnerException != null )
     if( !String.IsNullOrEmpty( exception.InnerException.Message ) )
      content += " (" + exception.InnerException.Message + ")";
    if( !String.IsNullOrEmpty( exception.StackTrace ) )
     content += exception.StackTrace;
   }
   return content;
  }
#endregion

  public static void WriteInternalErrorEvent( String sender, String value )
  {
   LogService.WriteInternalEvent( sender, TraceEventType.Error, value );
  }

  public static void WriteInternalErrorEvent( MethodBase method, Exception exception )
  {
   // The sender becomes the reflected type name, a dot, then the method's ToString text. A null
   // method leaves it empty, and a method without a ReflectedType uses "<unknown>".
   String information = "";
   if( method != null )
   {
    String methodSender = method.ReflectedType != null ? method.ReflectedType.ToString() : "<unknown>";
    information = string.Format( "{0}.{1}", methodSender, method.ToString() );
   }

   WriteInternalErrorEvent( information, exception );
  }

  public static void WriteInternalErrorEvent( String sender, Exception value )
  {
   LogService.WriteInternalErrorEvent( sender, LogService.ExceptionToString( value ) );
  }

  public static void WriteInternalWarningEvent( String sender, String value )
  {
   LogService.WriteInternalEvent( sender, TraceEventType.Warning, value );
  }

  public static void WriteInternalInformationEvent( String sender, String value )
  {
   LogService.WriteInternalEvent( sender, TraceEventType.Information, value );
  }

  public static void WriteInternalTraceEvent( String sender, String value )
  {
   LogService.WriteInternalEvent( sender, TraceEventType.Verbose, value );
  }

  public static void WriteInternalTraceEvent( String sender, Exception value )
  {
   LogService.WriteInternalTraceEvent( sender, LogService.ExceptionToString( value ) );
  }
 }
}
