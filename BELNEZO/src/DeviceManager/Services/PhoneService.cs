/*
 * Keeps the application's phone list, saves it to and loads it from XML user settings, and gives
 * each phone a connection context from CommunicationService. Callers can enumerate the service
 * with foreach because it exposes GetEnumerator. Changes to the list reach PhoneListChanged
 * subscribers once list events are hooked, which happens at the end of each settings load.
 * InitializeServiceInternal must run before any method that opens or closes connections, since it
 * supplies communicationService.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml.Serialization;
using BELNEZO.Communication;
using BELNEZO.Configaration;
using BELNEZO.DeviceManager.Communication;
using CP = BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.DeviceManager.Services
{
 public class PhoneService : AbstractService
 {
  private const string   ELEMENT_PHONES      = "Phones";
  private const string   ELEMENT_PHONE       = "Phone";

  protected ExtendedBindingList<IPhone>   phoneList;
  protected CommunicationService          communicationService;

  public event EventHandler<ExtendedListChangedEventArgs>  PhoneListChanged;

  public PhoneService()
  {
   this.phoneList = new ExtendedBindingList<IPhone>();
   this.communicationService = null;
  }

  protected override void InitializeServiceInternal()
  {
   base.InitializeServiceInternal();

   // Throws if the communication service cannot be obtained, so initialization never completes
   // without one.
   if( (this.communicationService = ApplicationManager.GetService<CommunicationService>() ) == null )
    throw new ServiceIsNotInitializedException( typeof(CommunicationService) );
  }

  protected override void UninitializeServiceInternal()
  {   
   base.UninitializeServiceInternal();
  }

  protected override void LoadServiceSettingsInternal()
  {
   // List events stay unhooked during the reload, so removing and re-adding phones raises no
   // per-item notifications. A single notification is raised in the finally block instead.
   this.UnhookPhoneListEvents();

   try
   {
    XmlSetting serviceSetting = SS.GetUserSetting( this.GetType().Name );
    if( serviceSetting != null )
    {
     XmlSetting phonesSetting = serviceSetting.GetSetting( ELEMENT_PHONES );
     if( phonesSetting != null )
     {

      // Iterates over a copy because RemovePhone changes phoneList, and changing a list while
      // enumerating it would throw. Existing phones are cleared only when a Phones element exists,
      // so a missing setting leaves the current list intact.
      foreach( IPhone phone in new List<IPhone>( this.phoneList ) )
      {
       this.RemovePhone( phone );
      }

      foreach( XmlSetting phoneSetting in phonesSetting.ChildNodes )
      {
       try
       {
        // The child element name selects the type to deserialize, and names other than SerialPhone
        // or RemotePhone are skipped. A failing entry is logged at trace level without stopping
        // the rest.
        if( phoneSetting.Name == typeof(SerialPhone).Name )
        {
         SerialPhone phone = phoneSetting.GetValue<SerialPhone>();
         if( phone != null )
         {
          AddPhone( phone );
         }
        }
        else if( phoneSetting.Name == typeof(RemotePhone).Name )
        {
         RemotePhone phone = phoneSetting.GetValue<RemotePhone>();
         if( phone != null )
         {
          AddPhone( phone );
         }
        }
       }
       catch( Exception ex )
       {
        LogService.WriteInternalTraceEvent( this.GetType().Name, ex  );
       }
      }
     }
    }
   }
   catch( Exception ex )
   {
    LogService.WriteInternalErrorEvent( this.GetType().Name, ex  );
   }
   finally
   {
    // Runs even when loading failed, so every load ends with the list rehooked and one change
    // notification raised.
    this.HookPhoneListEvents();
    this.OnPhoneListChanged( ExtendedListChangedEventArgs.Empty );
   }
  }

  protected override void SaveServiceSettingsInternal()
  {
   try
   {
    XmlSetting serviceSetting = SS.GetUserSetting( this.GetType().Name );
    if( serviceSetting != null )
    {
     // Existing content is cleared first, so the saved Phones element reflects exactly the current
     // list. Phones that are not IXmlSerializable are left out. Each child is named by its runtime
     // type name, which matches the names the load step checks.
     serviceSetting.RemoveAll();

     XmlSetting phonesSetting = serviceSetting.AddSetting( ELEMENT_PHONES );
     if( phonesSetting != null )
     {
      foreach( IPhone phone in this.phoneList )
      {
       if( !(phone is IXmlSerializable ) )
        continue;
       try
       {
        phonesSetting.AddSetting( phone.GetType().Name, (IXmlSerializable)phone );
       }
       catch( Exception ex )
       {
        LogService.WriteInternalErrorEvent( this.GetType().Name, ex );
       }
      }
     }
    }
   }
   catch( Exception ex )
   {
    LogService.WriteInternalErrorEvent( this.GetType().Name, ex );
   }
  }

  /// <summary>
  /// Phones are matched by Id. If a phone with the same Id is already listed, that instance is
  /// returned and the argument is discarded; otherwise the argument is appended. Either way, the
  /// returned phone gets a connection context if it has none. A null argument returns null.
  /// </summary>
  public IPhone AddPhone( IPhone phone )
  {
   IPhone theSamePhone = null;

   if( phone != null )
   {
    foreach( IPhone phone_ in this )
    {
     if( phone_.Id == phone.Id )
     {
      theSamePhone = phone_;
      break;
     }
    }

    if( theSamePhone == null )
    {
     this.phoneList.Add( phone );
     theSamePhone = phone;
    }

    if( theSamePhone.Connection == null )
    {
     communicationService.CreateConnectionCtx( theSamePhone );
    }
   }

   return theSamePhone;
  }

  /// <summary>
  /// Uses the same Id-based deduplication as AddPhone, but creates no connection context.
  /// </summary>
  public IPhone AddPhone2( IPhone phone )
  {
   IPhone theSamePhone = null;

   if( phone == null )
    return null;

   foreach( IPhone phone_ in this )
   {
    if( phone_.Id == phone.Id )
    {
     theSamePhone = phone_;
     break;
    }
   }

   if( theSamePhone == null )
   {
    this.phoneList.Add( phone );
    theSamePhone = phone;
   }

   return theSamePhone;
  }

  public void SetPhoneAsDefault( IPhone phone )
  {
   if( phone == null )
    throw new ArgumentNullException( "phone" );

   // Clears the flag on every listed phone before setting it, so at most one listed phone stays
   // marked as default.
   foreach( IPhone phone_ in this )
   {
    phone_.UseAsDefault = false;
   }

   phone.UseAsDefault = true;
  }

  public void RemovePhone( String name )
  {
   if( name == null )
    throw new ArgumentNullException( "name" );

   IPhone phone = this.GetPhoneByName( name );
   if( phone != null )
    this.RemovePhone( phone );
  }

  public void RemovePhone( IPhone phone )
  {
   if( phone == null )
    throw new ArgumentNullException( "phone" );

   // Phones not in the list are ignored. For a listed phone, the device is closed before its
   // connection context is released, and then the phone is removed.
   if( this.phoneList.Contains( phone ) )
   {
    if( phone.Connection != null )
    {
     phone.Connection.CloseDevice();

     this.communicationService.CloseConnectionCtx( phone.Connection );
    }

    this.phoneList.Remove( phone );
   }
  }

  public IPhone GetPhoneByHashCode( int hashCode )
  {
   IPhone theSamePhone = null;

   foreach( IPhone phone in this )
   {
    if( phone.GetHashCode() == hashCode )
    {
     theSamePhone = phone;
     break;
    }
   }

   return theSamePhone;
  }

  public IPhone GetPhoneByName( String name )
  {
   if( name != null )
   {
    foreach( IPhone phone in this )
    {
     if( phone.Id == name )
      return phone;
    }
   }
   return null;
  }

  /// <summary>
  /// The loop has no break, so when several COM-port phones share the same line pair, the last one
  /// in list order is returned. Returns null if none match.
  /// </summary>
  public IPhone GetPhoneByAddress( int modemPortLine, int dataPortLine )
  {
   IPhone phone_ = null;

   foreach( IPhone phone in this )
   {
    if( phone.PhoneType == CP.CP_PORT.COM_PORT &&
      phone.PhoneAddress.modemPort.line == modemPortLine &&
      phone.PhoneAddress.dataPort.line == dataPortLine )
    {
     phone_ = phone;
    }
   }

   return phone_;
  }

  public IPhone GetPhoneByAddress( IPAddress ipAddress, ushort remotePort, int modemPortLine, int dataPortLine )
  {
   return this.GetPhoneByAddress( BELNEZO.Communication.ComProxyNative.Convert.ToRemoteAddress( ipAddress ), remotePort, modemPortLine, dataPortLine );
  }

  public IPhone GetPhoneByAddress( UInt32 remoteAddr, UInt16 remotePort, int modemPortLine, int dataPortLine )
  {
   IPhone phone_ = null;

   foreach( IPhone phone in this )
   {
    if( phone.PhoneType == CP.CP_PORT.SOCKET_PORT &&
     phone.PhoneAddress.remoteAddr == remoteAddr &&
     phone.PhoneAddress.remotePort == remotePort && 
     phone.PhoneAddress.modemPort.line == modemPortLine &&
     phone.PhoneAddress.dataPort.line == dataPortLine )
    {
     phone_ = phone;
    }
   }

   return phone_;
  }

  public IPhone GetPhoneByAddress( CP.cp_addr addr )
  {
   IPhone phone_ = null;

   if( addr == null )
    return phone_;

   // A match needs the same port type. COM addresses compare only the modem and data lines, while
   // socket addresses also compare remote address and port. As in the other overloads, the last
   // match wins.
   foreach( IPhone phone in this )
   {
    if( ( addr.type == CP.CP_PORT.COM_PORT &&
      addr.type == phone.PhoneAddress.type &&
      addr.modemPort.line == phone.PhoneAddress.modemPort.line &&
      addr.dataPort.line == phone.PhoneAddress.dataPort.line ) ||
     ( addr.type == CP.CP_PORT.SOCKET_PORT &&
     addr.type == phone.PhoneAddress.type &&
     addr.remoteAddr == phone.PhoneAddress.remoteAddr &&
     addr.remotePort == phone.PhoneAddress.remotePort && 
     addr.modemPort.line == phone.PhoneAddress.modemPort.line &&
     addr.dataPort.line == phone.PhoneAddress.dataPort.line ) )
    {
     phone_ = phone;
    }
   }

   return phone_;
  }

  public IEnumerator<IPhone> GetEnumerator()
  {
   return this.phoneList.GetEnumerator();
  }

  /// <summary>
  /// Each phone's existing connection is closed and destroyed, then a fresh context is created and
  /// its device opened.
  /// </summary>
  public void EnablePhonesWatcher()
  {
   foreach( IPhone phone in this )
   {
    if( phone.Connection != null )
    {
     phone.Connection.CloseDevice();
     this.communicationService.DestroyConnectionCtx( phone );
    }

    this.communicationService.CreateConnectionCtx( phone );
    phone.Connection.OpenDevice();
   }
  }

  public void DisablePhonesWatcher()
  {
   foreach( IPhone phone in this )
   {
    if( phone.Connection != null )
    {
     phone.Connection.CloseDevice();
     this.communicationService.DestroyConnectionCtx( phone );
    }
   }
  }

  private void HookPhoneListEvents()
  {
   this.phoneList.ExtendedListChanged += new ExtendedListChangedEventHandler( phoneList_ExtendedListChanged );
  }

  private void UnhookPhoneListEvents()
  {
   // Removing a newly built delegate still detaches the handler added by HookPhoneListEvents,
   // because delegates with the same target and method compare equal.
   this.phoneList.ExtendedListChanged -= new ExtendedListChangedEventHandler( phoneList_ExtendedListChanged );
  }

  private void RaisePhoneListChanged()
  {
   this.OnPhoneListChanged( ExtendedListChangedEventArgs.Empty );
  }

  private void RaisePhoneListChanged( IEnumerable<ListChangedItem> changedItems )
  {
   this.RaisePhoneListChanged( ExtendedListChangeType.Schema | ExtendedListChangeType.Value, changedItems );
  }

  private void RaisePhoneListChanged( ExtendedListChangeType changeType, IEnumerable<ListChangedItem> changedItems )
  {
   this.OnPhoneListChanged( new ExtendedListChangedEventArgs( changeType, changedItems ) );
  }

  private void phoneList_ExtendedListChanged( object sender, ExtendedListChangedEventArgs e )
  {
   this.OnPhoneListChanged( e );
  }

  private void OnPhoneListChanged( ExtendedListChangedEventArgs e )
  {
   if( this.PhoneListChanged != null )
    this.PhoneListChanged( this, e );
  }
 }
}
