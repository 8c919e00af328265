using System;
using System.Collections.Generic;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;

namespace BELNEZO.Communication
{
    public interface IConnectionCtx
    {
        /// <summary>
        /// Event occurs before connection openning
        /// </summary>
        event EventHandler<CtxEventArgs> Opening;
        /// <summary>
        /// Event occurs after connection opened
        /// </summary>
        event EventHandler<CtxEventArgs> Opened;
        /// <summary>
        /// Event occurs when connection to a device is lost for some reason
        /// </summary>
        event EventHandler<CtxEventArgs> Lost;
        /// <summary>
        /// Event occurs when trying to enumurate a device
        /// </summary>
        event EventHandler<CtxEventArgs> Connecting;
        /// <summary>
        /// Event occurs after a device was found and enumurated
        /// </summary>
        event EventHandler<CtxEventArgs> Connected;
        /// <summary>
        /// Event occurs before a connection is closed
        /// </summary>
        event EventHandler<CtxEventArgs> Closing;
        /// <summary>
        /// Event occurs when a connection is closed
        /// </summary>
        event EventHandler<CtxEventArgs> Closed;

        /// <summary>
        /// Event occurs when device status is changed to probing.
        /// </summary>
        event EventHandler<CtxEventArgs> Probing;

        /// <summary>
        /// Event occurs when device status is changed to not probing.
        /// </summary>
        event EventHandler<CtxEventArgs> Probed;

        /// <summary>
        /// Event occurs when someone send CMD_Restart and the responce is marked successfull
        /// </summary>
        event EventHandler<CtxEventArgs> Restart;

        /// <summary>
        /// This event is occured after reply by TCP side on send test command.
        /// </summary>
        event EventHandler<CtxTestEventArgs> TestReplyReceived;

        /// <summary>
        /// This event indicates that some changes occurred in associated Communication Proxy's known devices list.
        /// User should be notified on all changes.
        /// </summary>
        event EventHandler<CtxDevicesListChangedEventArgs> DeviceInfoReceived;

        /// <summary>
        /// Phone object that is resposible for data exchange with this connection context
        /// </summary>
        IPhone Phone { get; }

        /// <summary>
        /// Connection condition
        /// </summary>
        ComProxyNative.CP_COND Condition { get; }
        /// <summary>
        /// Connection state
        /// </summary>
        ComProxyNative.CP_DEVICE CurrentState { get; }
        /// <summary>
        /// String representation of the state of the ConnectionCtx
        /// </summary>
        string CurrentStateString { get; }

        /// <summary>
        /// Device info
        /// </summary>
        ComProxyNative.dcp_dev_info DeviceInfo { get; set; }

        /// <summary>
        /// Returns true if connection is opened
        /// </summary>
        bool IsOpened { get; }
        /// <summary>
        /// Returns true if connection is closed
        /// </summary>
        bool IsClosed { get; }
        /// <summary>
        /// Returns true if connection is enumurated and ready for data exchange with phone
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// Returns true if connection is trying to find a device
        /// </summary>
        bool IsEnuming { get; }
        /// <summary>
        /// Returns true if connection is in probe condition
        /// </summary>
        bool IsProbing { get; }

        /// <summary>
        /// List of child connections
        /// </summary>
        List<IChildConnectionCtx> ChildConnections { get; }
                
        #region Public Functions

        /// <summary>
        /// Opens a connection
        /// </summary>
        /// <returns>True or false</returns>
        bool OpenDevice();        
        /// <summary>
        /// Enums the device asociated with connection ctx
        /// </summary>
        /// <returns></returns>
        bool EnumDevice();
        /// <summary>
        /// Closes a connection
        /// </summary>
        /// <returns>True or False</returns>
        bool CloseDevice();
        /// <summary>
        /// Probes the device
        /// </summary>
        /// <returns>True or False</returns>
        bool ProbeDevice();
        /// <summary>
        /// Connects the device
        /// </summary>
        /// <returns>True or False</returns>
        bool ConnectDevice();
        /// <summary>
        /// Allows to reset an actual subscriber device without creating new connection context.
        /// </summary>
        /// <returns>True or False</returns>
        bool ResetDevice();


        /// <summary>
        /// Asynchrosly invokes message to be sent to device. If actual communication proxy is remote, then message is marshaled to it as unmanaged
        /// COM proxy API message (data buffer) and enqueued to packet queue. Message sending is performed asynchroniously.
        /// </summary>
        /// <param name="message">BELNEZO.Communication.Messages.AbstractMessage object that represents message beign sent</param>
        /// <returns>false if erroe occured</returns>
        bool InvokeMessage(IMessage message);

        /// <summary>
        /// Synchroniously sends message to phone. At first message should be enqueued with ManagedADI.InvokeMessage method and then sended with
        /// ManagedADI.SendMessage method or can combine this methods into one pass with overload of SendMessage method, that accepts boolean flag,
        /// indicating either this message should be invoked first (sending with single method) or it should be enqueued before.
        /// Blocks while remote call takes place and returns remote call succeed state
        /// </summary>
        /// <param name="message">BELNEZO.Communication.Messages.AbstractMessage object that represents message beign sent</param>
        /// <returns>false if error occured on remote calling</returns>
        bool SendMessage(IMessage message);

        /// <summary>
        /// Synchroniously sends message to phone. At first message should be enqueued with ManagedADI.InvokeMessage method and then sended with
        /// ManagedADI.SendMessage method or can combine this methods into one pass with setting flag, that is passed with performInvoke, to true. 
        /// Blocks while remote call takes place and returns remote call succeed state
        /// </summary>
        /// <param name="message">BELNEZO.Communication.Messages.AbstractMessage object that represents message beign sent</param>
        /// <param name="performInvoke">if true, invokes message to be sent</param>
        /// <returns>false if error occured on remote calling</returns>
        bool SendMessage(IMessage message, bool performInvoke);
        
        /// <summary>
        /// Removes the message that was enqueued to be sent with InvokeMessage 
        /// </summary>
        /// <param name="message">BELNEZO.Communication.Messages.MemListMessage object that represents message being removed</param>
        /// <returns>false if errors occured or message was not found in the queue</returns>
        bool RevokeMessage(IMessage message);

        /// <summary>
        /// Test functions; API will send and receive responce
        /// </summary>
        /// <param name="test"></param>
        /// <returns>false if errors occured</returns>
        bool TestDevice(string test);

        /// <summary>
        /// Child connections appear in ChildConnections and are removed by passing them back to
        /// DestroyChildConnection.
        /// </summary>
        IChildConnectionCtx CreateChildConnection();
        /// <summary>
        /// Returns false when the given child cannot be destroyed.
        /// </summary>
        bool DestroyChildConnection(IChildConnectionCtx childConnection);
        #endregion

        #region Public Events Functions
        /// <summary>
        /// Handler for communication proxy State changed event
        /// </summary>
        /// <param name="stat"></param>
        void OnStateChanged(cp_stat stat);

        /// <summary>
        /// Handler for data arrival event from communication proxy
        /// </summary>
        /// <param name="code"></param>
        /// <param name="data"></param>
        /// <param name="length"></param>
        void OnMessageReceived(int code, IntPtr data, int length);

        /// <summary>
        /// Handler for device info descriptor changed (receivecd) event from communication proxy 
        /// </summary>
        /// <param name="changeType">BELNEZO.Communication.Native.CP_DEVINFO enumeration that represents the change type</param>
        /// <param name="changedItem">A descriptor of the changed item that contains the item value or NULL when the same time</param>
        void OnDeviceInfoReceived(ComProxyNative.CP_DEVINFO changeType, ComProxyNative.cp_dinf changedItem);

        #endregion

        #region Public Notify functions

        /// <summary>
        /// Raises message-change notification for this connection.
        /// </summary>
        void FireMessageChangedEvent();
        #endregion
    }
}
