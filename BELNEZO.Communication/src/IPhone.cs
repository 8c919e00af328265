using System;
using static BELNEZO.Communication.ComProxyNative;
using System.ComponentModel;

namespace BELNEZO.Communication
{
    /// <summary>
    /// IPhone is a main high level object, that goes along with DCPConnectionCtx and PhoneManager classes.
    /// User gets list of phones conected to communication proxy and opens one or more connections with IPhone object 
    /// to work with this phone
    /// </summary>
    public interface IPhone: INotifyPropertyChanged
    {
        /// <summary>
        /// Event indicating that state of a phone is changed
        /// </summary>
        event EventHandler<PhoneEventArgs> StateChanged;
        /// <summary>
        /// Event indicating that IP address of a phone is changed
        /// </summary>
        event EventHandler<PhoneEventArgs> AddressInfoChanged;
        /// <summary>
        /// Event indicating that description string of a phone is changed
        /// </summary>
        event EventHandler<PhoneEventArgs> DescriptionChanged;
        /// <summary>
        /// Event indicating that default flag of a phone is changed
        /// </summary>
        event EventHandler<PhoneEventArgs> UseAsDefaultChanged;


        /// <summary>
        /// Phone ip address descriptor
        /// </summary>
        ComProxyNative.cp_addr PhoneAddress { get; }
        /// <summary>
        /// The name, model, description and default flag are settable. The address changes only
        /// through SetPhoneAddress.
        /// </summary>
        string PhoneName { get; set; }
        string Id { get; }
        string Model { get; set;}
        ComProxyNative.CP_PORT PhoneType { get; }
        string PhoneDescription { get; set; }
        bool UseAsDefault { get; set; }

        /// <summary>
        /// Read-only display strings derived from the phone's location, ports and address.
        /// </summary>
        string PhoneLocationString { get; }
        string PhonePortsString { get; }
        string PhoneAddressString { get; }

        /// <summary>
        /// The connection currently bound to this phone. It can be reassigned.
        /// </summary>
        IConnectionCtx Connection { get; set; }
        ComProxyNative.CP_DEVICE State { get; }

        /// <summary>
        /// Sets phone's IP address descriptor.
        /// Used to change phone address if it gets changed dynamically.
        /// </summary>
        /// <param name="addressInfo">new Phone IP address</param>
        void SetPhoneAddress(ComProxyNative.cp_addr addressInfo);
    }
}
