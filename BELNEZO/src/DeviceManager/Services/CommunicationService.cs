/*
 * Tracks one connection context per phone address, plus an optional test connection, and routes
 * callbacks from the native ComProxyNative module to them. InitializeServiceInternal registers
 * Notify with CP_InitModule. Notify then decodes state, message and device-info events and runs
 * the matching context's handler on that context's control thread through Invoke. Contexts enter
 * the list through CreateConnectionCtx and leave it through DestroyConnectionCtx or when they
 * raise Closed. UninitializeServiceInternal ends pending async results before CP_DoneModule shuts
 * the module down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Services;
using System.Runtime.InteropServices;
using System.Collections;
using BELNEZO.DeviceManager.KDWP;

namespace BELNEZO.DeviceManager.Services
{
    public class CommunicationService : AbstractService
    {
        /// <summary>
        /// While this is set, Notify sends every event to this context regardless of port address.
        /// It is never added to connections.
        /// </summary>
        private IConnectionCtx testConnection = null;
        /// <summary>
        /// Contexts created by CreateConnectionCtx, searched by GetCtxByPhoneAddress.
        /// </summary>
        private List<IConnectionCtx> connections;
        /// <summary>
        /// Pending asynchronous results paired with the control that must end them, drained by
        /// CheckForCompletedResults and WaitForResultsToComplete.
        /// </summary>
        private Queue<ResultData> resultsQueue;

        /// <summary>
        /// Returns null for a null phone or address. Replaces any earlier test connection and
        /// attaches it to the phone, but raises no ConnectionCtxCreated event.
        /// </summary>
        public IConnectionCtx CreateTestConnection(IPhone phone)
        {
            if ((phone == null) || (phone.PhoneAddress == null))
            {
                return null;
            }

            testConnection = new ConnectionCtx(phone);
            phone.Connection = testConnection;

            return testConnection;
        }

        /// <summary>
        /// Clears the override so Notify resolves contexts by port address again. The phone keeps
        /// its Connection reference.
        /// </summary>
        public void DestroyTestConnection()
        {
            testConnection = null;
        }

        /// <summary>
        /// Pairs an async result with the control whose EndInvoke completes it.
        /// </summary>
        private class ResultData
        {
            public IAsyncResult result;
            public Control control;

            public ResultData(IAsyncResult result, Control control)
            {
                this.result = result;
                this.control = control;
            }
        }

        #region Events

        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable for the service's
        /// lifetime, because the garbage collector does not track references held by native code.
        /// </summary>
        private ComProxyNative.CP_NOTIFY notifyHandler;

        public event EventHandler<CtxEventArgs> ConnectionCtxCreated;
        public event EventHandler<CtxEventArgs> ConnectionCtxClosed;
        public event EventHandler<ProxyPortEventArgs> ProxyPortEvent;

        private void InvokeProxyPortEvent(ProxyPortEventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate even if
            // subscribers change in between.
            EventHandler<ProxyPortEventArgs> handler = ProxyPortEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion


        public CommunicationService()
        {
            connections = new List<IConnectionCtx>();
            resultsQueue = new Queue<ResultData>();

            notifyHandler = new ComProxyNative.CP_NOTIFY(Notify);
        }

        protected override void InitializeServiceInternal()
        {
            base.InitializeServiceInternal();

            ComProxyNative.cp_data param = new ComProxyNative.cp_data(IntPtr.Zero, notifyHandler);
            ComProxyNative.cp_prot prot = new ComProxyNative.cp_prot();
            ComProxyNative.CP_InitModule(ref param, prot);

            // The protection info is stored only if a RegistrationService is available; otherwise
            // it is dropped.
            RegistrationService service = ApplicationManager.GetService<RegistrationService>();
            if (service != null)
            {
                service.ProtectionInfo = prot;
            }
        }
        protected override void UninitializeServiceInternal()
        {
            // Order matters here: pending results are ended first, then the native module is shut
            // down, then the base class is uninitialized.
            WaitForResultsToComplete();

            ComProxyNative.CP_DoneModule();

            base.UninitializeServiceInternal();
        }


        /// <summary>
        /// If a context already exists for the phone's address, returns it and attaches it to the
        /// phone only when the phone has none. Otherwise it builds a context, subscribes to its
        /// Closed event, lists it, attaches it and raises ConnectionCtxCreated. Returns null for a
        /// null phone or address.
        /// </summary>
        public IConnectionCtx CreateConnectionCtx(IPhone phone)
        {
            IConnectionCtx ctx = null;

            if ((phone != null) && (phone.PhoneAddress != null))
            {
                ctx = GetCtxByPhoneAddress(phone.PhoneAddress);

                if (ctx == null)
                {
                    ctx = new ConnectionCtx(phone);
                    ctx.Closed += new EventHandler<CtxEventArgs>(ctx_Closed);

                    connections.Add(ctx);

                    phone.Connection = ctx;

                    OnConnectionCtxCreated(ctx);
                }
                else
                {
                    if (phone.Connection == null)
                    {
                        phone.Connection = ctx;
                    }
                }
            }

            return ctx;
        }

        /// <summary>
        /// Uses the phone's own Connection first and falls back to an address lookup. Unsubscribing
        /// with a new delegate works because delegates compare equal by target and method. The
        /// device is not closed here; CloseConnectionCtx does that.
        /// </summary>
        public void DestroyConnectionCtx(IPhone phone)
        {
            if ((phone != null) && (phone.PhoneAddress != null))
            {
                IConnectionCtx ctx = (phone.Connection != null ? phone.Connection : GetCtxByPhoneAddress(phone.PhoneAddress));

                if (ctx != null)
                {
                    ctx.Closed -= new EventHandler<CtxEventArgs>(ctx_Closed);
                    connections.Remove(ctx);
                    phone.Connection = null;

                    OnConnectionCtxDestroyed(ctx);
                }
            }
        }

        /// <summary>
        /// Closes the device and raises ConnectionCtxClosed. The context leaves connections only if
        /// it raises its own Closed event, which ctx_Closed handles.
        /// </summary>
        public void CloseConnectionCtx(IConnectionCtx connection)
        {
            if (connection != null)
            {
                connection.CloseDevice();

                OnConnectionCtxClosed(connection);
            }
        }

        /// <summary>
        /// Only listed contexts are closed; the test connection is not among them.
        /// </summary>
        public void CloseAllCtxs()
        {
            foreach (IConnectionCtx ctx in connections)
            {
                CloseConnectionCtx(ctx);
            }
        }

        /// <summary>
        /// Returns the first listed context whose address has the same type and matching ports.
        /// Modem addresses compare the modem and data port lines; USB addresses also compare the
        /// remote address and port. Any other type never matches, so the result is null.
        /// </summary>
        public IConnectionCtx GetCtxByPhoneAddress(ComProxyNative.cp_addr phoneAddr)
        {
            IConnectionCtx ctx = null;

            foreach (IConnectionCtx cur in connections)
            {
                if (cur.Phone.PhoneAddress.type == phoneAddr.type)
                {
                    if (cur.Phone.PhoneAddress.type == ComProxyNative.CP_PORT.PH_MDM)
                    {
                        if ((cur.Phone.PhoneAddress.modemPort.line == phoneAddr.modemPort.line) &&
                            (cur.Phone.PhoneAddress.dataPort.line == phoneAddr.dataPort.line))
                        {
                            ctx = cur;
                            break;
                        }
                    }
                    else if (cur.Phone.PhoneAddress.type == ComProxyNative.CP_PORT.PH_USB)
                    {
                        if ((cur.Phone.PhoneAddress.modemPort.line == phoneAddr.modemPort.line) &&
                            (cur.Phone.PhoneAddress.dataPort.line == phoneAddr.dataPort.line) &&
                            (cur.Phone.PhoneAddress.remoteAddr == phoneAddr.remoteAddr) &&
                            (cur.Phone.PhoneAddress.remotePort == phoneAddr.remotePort))
                        {
                            ctx = cur;
                            break;
                        }
                    }
                }
            }

            return ctx;
        }

        /// <summary>
        /// Native event callback; user is not read. Every branch prefers the test connection,
        /// otherwise finds the context by port, and does nothing further when there is none.
        /// </summary>
        private void Notify(IntPtr user, ComProxyNative.cp_addr port, ComProxyNative.CP_EVENT cpEvent, int code, IntPtr data, int length)
        {
            switch (cpEvent)
            {
                case ComProxyNative.CP_EVENT.ET_STAT:
                    {
                        // data points at a cp_stat structure, which is copied into managed memory
                        // before use.
                        ComProxyNative.cp_stat stateData = (ComProxyNative.cp_stat)Marshal.PtrToStructure(data, typeof(ComProxyNative.cp_stat));

                        // Raised for every status event before the context lookup, so listeners
                        // also see ports that have no context.
                        InvokeProxyPortEvent(new ProxyPortEventArgs(port, stateData));

                        IConnectionCtx connection = testConnection ?? GetCtxByPhoneAddress(port);
                        if (connection == null) break;

                        Delegate method = new StateChangedHandler(connection.OnStateChanged);

                        // The handler runs only when the context is a Control with a created
                        // window handle. Invoke blocks until the handler finishes on that
                        // control's thread, and any exception it throws is swallowed.
                        Control connectionControl = connection as Control;

                        if ((connectionControl != null) &&
                            (connectionControl.IsHandleCreated))
                        {
                            try
                            {
                                connectionControl.Invoke(method, new object[] { stateData });
                            }
                            catch
                            { }
                        }

                        break;
                    }
                case ComProxyNative.CP_EVENT.ET_MESS:
                    {
                        IConnectionCtx ctx = testConnection ?? GetCtxByPhoneAddress(port);
                        if (ctx == null) break;

                        Control control = ctx as Control;

                        if ((control != null) &&
                            (control.IsHandleCreated))
                        {
                            Delegate method = new MessageReceivedHandler(ctx.OnMessageReceived);
                            Delegate methodThread = new FireEventHandler(ctx.FireMessageChangedEvent);
 
                            // Invoke waits for OnMessageReceived, so the handler reads code, data
                            // and length before Notify returns. FireMessageChangedEvent is then
                            // queued with BeginInvoke and runs later without being waited on.
                            // Exceptions on this path are not caught.
                            control.Invoke(method, new object[] { code, data, length });

                            IAsyncResult result = control.BeginInvoke(methodThread);
                        }

                        break;
                    }
                case ComProxyNative.CP_EVENT.ET_DEVINFO:
                    {
                        IConnectionCtx ctx = testConnection ?? GetCtxByPhoneAddress(port);
                        if (ctx == null) break;

                        // Parses a variable-length block. Each helper returns the number of bytes
                        // it consumed, which advances pCurrent past the four header fields.
                        IntPtr pCurrent = data;

                        ComProxyNative.cp_dinf param = new ComProxyNative.cp_dinf();
                        pCurrent = new IntPtr(pCurrent.ToInt64() + MarshalHelper.PtrToUInt32(pCurrent, out param.seqn));
                        pCurrent = new IntPtr(pCurrent.ToInt64() + MarshalHelper.PtrToGuid(pCurrent, out param.guid));
                        pCurrent = new IntPtr(pCurrent.ToInt64() + MarshalHelper.PtrToUInt32(pCurrent, out param.inst));
                        pCurrent = new IntPtr(pCurrent.ToInt64() + MarshalHelper.PtrToInt32(pCurrent, out param.size));

                        List<ComProxyNative.cp_opt> options = new List<ComProxyNative.cp_opt>();
                        if (param.size > 0)
                        {
                            // Option records are read until the bytes consumed since data reach
                            // the offset of cp_dinf's data field plus size. For example, if that
                            // offset were 28 and size 40, parsing would stop once 68 bytes had
                            // been consumed.
                            while (Marshal.OffsetOf(param.GetType(), "data").ToInt32() + param.size > pCurrent.ToInt64() - data.ToInt64())
                            {
                                ComProxyNative.cp_opt opt = new ComProxyNative.cp_opt();
                                // Each record holds three 4-byte integers, then a uint32 length,
                                // then that many bytes, advanced by AlignBy4 before the next
                                // record starts.
                                opt.prop = (ComProxyNative.CPDI_PROP)Marshal.ReadInt32(pCurrent);
                                pCurrent = new IntPtr(pCurrent.ToInt64() + 4);
                                opt.code = (ComProxyNative.SPDRP)Marshal.ReadInt32(pCurrent);
                                pCurrent = new IntPtr(pCurrent.ToInt64() + 4);
                                opt.type = (ComProxyNative.REG)Marshal.ReadInt32(pCurrent);
                                pCurrent = new IntPtr(pCurrent.ToInt64() + 4);
                                pCurrent = new IntPtr(pCurrent.ToInt64() + MarshalHelper.PtrToUInt32(pCurrent, out opt.size));
                                pCurrent = new IntPtr(pCurrent.ToInt64() + MarshalHelper.AlignBy4(MarshalHelper.PtrToArray(pCurrent, ref opt.data, (int)opt.size)));

                                options.Add(opt);
                            }
                        }
                        // With size zero or negative, data becomes an empty array.
                        param.data = options.ToArray();

                        Delegate method = new DeviceInfoReceivedHandler(ctx.OnDeviceInfoReceived);

                        Control connectionControl = ctx as Control;
                        if ((connectionControl != null) &&
                            (connectionControl.IsHandleCreated))
                        {
                            try
                            {
                                // code is passed as a CP_DEVINFO value along with the parsed
                                // block. Exceptions from the handler are swallowed.
                                connectionControl.Invoke(method, new object[] { (ComProxyNative.CP_DEVINFO)code, param });
                            }
                            catch
                            { }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Examines exactly the entries present when the call starts. Finished ones are ended;
        /// unfinished ones go back to the tail and are not seen again in this pass. Null entries
        /// are dropped.
        /// </summary>
        private void CheckForCompletedResults()
        {
            int count = resultsQueue.Count;

            for (int i = count; i > 0; i--)
            {
                ResultData res = resultsQueue.Dequeue();
                if (res != null)
                {
                    if (res.result.IsCompleted)
                    {
                        res.control.EndInvoke(res.result);
                    }
                    else
                    {
                        resultsQueue.Enqueue(res);
                    }
                }
            }
        }

        /// <summary>
        /// Waits up to 100 ms for each unfinished result, then calls EndInvoke, which blocks until
        /// that result completes. This returns only after every queued result has ended.
        /// </summary>
        private void WaitForResultsToComplete()
        {
            while (resultsQueue.Count > 0)
            {
                ResultData res = resultsQueue.Dequeue();
                if (res.result.IsCompleted == false)
                {
                    res.result.AsyncWaitHandle.WaitOne(100, false);
                }
                res.control.EndInvoke(res.result);
            }
        }


        private void OnConnectionCtxCreated(IConnectionCtx ctx)
        {
            if (ConnectionCtxCreated != null)
            {
                ConnectionCtxCreated(this, new CtxEventArgs(ctx));
            }
        }

        /// <summary>
        /// Empty, so destroying a context raises no event.
        /// </summary>
        private void OnConnectionCtxDestroyed(IConnectionCtx ctx)
        { }

        private void OnConnectionCtxClosed(IConnectionCtx ctx)
        {
            if (ConnectionCtxClosed != null)
            {
                ConnectionCtxClosed(this, new CtxEventArgs(ctx));
            }
        }

        /// <summary>
        /// Runs when a context reports itself closed. It unsubscribes so the handler is not run
        /// again and removes the context from the list, but the context stays attached as its
        /// phone's Connection.
        /// </summary>
        private void ctx_Closed(object sender, CtxEventArgs e)
        {
            IConnectionCtx ctx = e.Context;

            ctx.Closed -= new EventHandler<CtxEventArgs>(ctx_Closed);
            connections.Remove(ctx);
        }
    }
}
