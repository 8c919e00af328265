/*
 * Manages the EFS explorer's link to a phone: it opens, aborts, fails and closes the connection,
 * and registers or removes one message object per request or reply type. Connect tears down any
 * previous connection context, creates a new one, hooks phone and connection events, starts the
 * connection timer and opens the device. AbortConnecting, FailureConnection and Disconnect undo
 * this in different orders, and each can end in OnPhoneDisconnected to reset the UI. The Java KDWP
 * pair moves byte streams: SendToDevice splits outgoing data into numbered fragments, and
 * OnJavaKDWPMessageChanged reassembles incoming fragments into inputBuffer for logging while
 * forwarding each fragment to the main form's socket.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using BELNEZO.Core.EFS;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.DeviceManager.Services;
using BELNEZO.DeviceManager.Forms.Tools;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;


namespace BELNEZO.DeviceManager.Forms
{
    public partial class EFSExplorerTool : BaseTool
    {
        #region Protected methods

        /// <summary>
        /// Hooks the communication events.
        /// </summary>
        /// <param name="connection">The connection.</param>
        protected virtual void HookCommunicationEvents(IConnectionCtx connection)
        {
            // When connection is null nothing is created, and every message field keeps whatever
            // it held before.
            if (connection != null)
            {
                // Each block below follows the same three steps: build the message object on the
                // connection, subscribe its MessageChanged handler, then register the object with
                // the connection through InvokeMessage. UnhookCommunicationEvents undoes these
                // steps field by field, so a new message type needs a matching block there.
                javaReceiveMessage = new JavaKDWPMessage(connection);
                this.javaReceiveMessage.MessageChanged += new EventHandler<MessageEventArgs>(this.OnJavaKDWPMessageChanged);
                this.javaReceiveMessage.Connection.InvokeMessage(this.javaReceiveMessage);

                // javaSendMessage is the object SendToDevice fills and sends for every outgoing
                // fragment.
                javaSendMessage = new JavaKDWPMessage(connection);
                this.javaSendMessage.MessageChanged += new EventHandler<MessageEventArgs>(this.OnJavaSendMessageChanged);
                this.javaSendMessage.Connection.InvokeMessage(javaReceiveMessage);

                this.dev_info_get_msg = new DeviceInfoMessage(connection);
                this.dev_info_get_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.dev_info_get_msg_MessageChanged);
                this.dev_info_get_msg.Connection.InvokeMessage(this.dev_info_get_msg);


                this.efs_info_get_msg = new EFSInfoMessage(connection);
                this.efs_info_get_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_info_get_msg_MessageChanged);
                this.efs_info_get_msg.Connection.InvokeMessage(this.efs_info_get_msg);

                this.get_files_msg = new EFSFileListMessage(connection);
                this.get_files_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.get_files_msg_MessageChanged);
                this.get_files_msg.Connection.InvokeMessage(this.get_files_msg);

                this.get_dirs_msg = new EFSDirListMessage(connection);
                this.get_dirs_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.get_dirs_msg_MessageChanged);
                this.get_dirs_msg.Connection.InvokeMessage(this.get_dirs_msg);

                this.efs_status_msg = new EFSCmdStatusMessage(connection);
                this.efs_status_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_status_msg_MessageChanged);
                this.efs_status_msg.Connection.InvokeMessage(this.efs_status_msg);


                this.efs_dir_rename_msg = new EFSDirRenameMessage(connection);
                this.efs_dir_rename_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_dir_rename_msg_MessageChanged);
                this.efs_dir_rename_msg.Connection.InvokeMessage(this.efs_dir_rename_msg);


                this.efs_file_delete_msg = new EFSFileDeleteMessage(connection);
                this.efs_file_delete_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_delete_msg_MessageChanged);
                this.efs_file_delete_msg.Connection.InvokeMessage(this.efs_file_delete_msg);

                this.efs_dir_delete_msg = new EFSDirDeleteMessage(connection);
                this.efs_dir_delete_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_dir_delete_msg_MessageChanged);
                this.efs_dir_delete_msg.Connection.InvokeMessage(this.efs_dir_delete_msg);

                this.efs_dir_create_msg = new EFSDirCreateMessage(connection);
                this.efs_dir_create_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_dir_create_msg_MessageChanged);
                this.efs_dir_create_msg.Connection.InvokeMessage(this.efs_dir_create_msg);

                this.efs_file_put_msg = new EFSFilePutMessage(connection);
                this.efs_file_put_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_put_msg_MessageChanged);
                this.efs_file_put_msg.Connection.InvokeMessage(this.efs_file_put_msg);

                this.efs_file_get_msg = new EFSFileGetMessage(connection);
                this.efs_file_get_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_get_msg_MessageChanged);
                this.efs_file_get_msg.Connection.InvokeMessage(this.efs_file_get_msg);

                this.efs_file_info_msg = new EFSFileInfoMessage(connection);
                this.efs_file_info_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_info_msg_MessageChanged);
                this.efs_file_info_msg.Connection.InvokeMessage(this.efs_file_info_msg);

                this.efs_file_ack_msg = new EFSFileAckMessage(connection);
                this.efs_file_ack_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_ack_msg_MessageChanged);
                this.efs_file_ack_msg.Connection.InvokeMessage(this.efs_file_ack_msg);

                this.efs_file_abort_msg = new EFSFileAbortMessage(connection);
                this.efs_file_abort_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_abort_msg_MessageChanged);
                this.efs_file_abort_msg.Connection.InvokeMessage(this.efs_file_abort_msg);

                this.efs_file_data_msg = new EFSFileDataMessage(connection);
                this.efs_file_data_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_data_msg_MessageChanged);
                this.efs_file_data_msg.Connection.InvokeMessage(this.efs_file_data_msg);

                this.efs_file_rename_msg = new EFSFileRenameMessage(connection);
                this.efs_file_rename_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_rename_msg_MessageChanged);
                this.efs_file_rename_msg.Connection.InvokeMessage(this.efs_file_rename_msg);

                this.efs_file_entry_msg = new EFSFileEntryGetMessage(connection);
                this.efs_file_entry_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_file_entry_msg_MessageChanged);
                this.efs_file_entry_msg.Connection.InvokeMessage(this.efs_file_entry_msg);

                this.efs_dir_entry_msg = new EFSDirEntryGetMessage(connection);
                this.efs_dir_entry_msg.MessageChanged += new EventHandler<MessageEventArgs>(this.efs_dir_entry_msg_MessageChanged);
                this.efs_dir_entry_msg.Connection.InvokeMessage(this.efs_dir_entry_msg);

            }
        }
        /// <summary>
        /// Empty body, so changes reported on the send message trigger no action.
        /// </summary>
        private void OnJavaSendMessageChanged(object sender, MessageEventArgs e)
        {

        }
        /// <summary>
        /// Reassembles one KDWP packet from fragments that share a packet number. Example:
        /// info.size 1200 arriving as fragments of 500, 500 and 200 bytes moves position from 0 to
        /// 500, 1000 and then 1200, and the last fragment carries seqn 0xFFFF.
        /// </summary>
        private void OnJavaKDWPMessageChanged(object sender, MessageEventArgs e)
        {
            LogTool log = ApplicationManager.Tools.GetTool<LogTool>();
            // The cast requires the payload to be a dcp_java_kdwppkt; any other type throws
            // InvalidCastException here.
            dcp_java_kdwppkt jdwp = (dcp_java_kdwppkt)e.Message.Message;
            // A packet number different from the last one starts a new packet: the buffer is sized
            // from info.size and writing restarts at offset 0.
            if (currentPacketNumber != jdwp.info.pktn)
            {
                currentPacketNumber = jdwp.info.pktn;
                inputBuffer = new byte[jdwp.info.size];
                position = 0;
            }
            // Drops a fragment that has no data, arrives before any buffer exists, claims more
            // bytes than its array holds, or would write past the end of inputBuffer. The long
            // cast keeps position plus plen from wrapping. A dropped fragment is also not
            // forwarded to the socket.
            if (jdwp.data == null || inputBuffer == null
                || jdwp.info.plen > jdwp.data.Length
                || (long)position + jdwp.info.plen > inputBuffer.Length)
            {
                return;
            }
            Array.Copy(jdwp.data, 0, inputBuffer, position, jdwp.info.plen);
            position += jdwp.info.plen;
            // 0xFFFF marks the final fragment, the same marker SendToDevice writes, so the fully
            // assembled buffer is logged once as incoming traffic (true).
            if (jdwp.info.seqn == 0xffff)
            {
                log.AddJDWPPacketToLog(inputBuffer, true);
            }
            // Each accepted fragment is passed on as it arrives, rather than the reassembled
            // buffer, and the whole jdwp.data array is sent. The casts assume the parent form is a
            // MainForm.
            MainForm mainForm = (MainForm)this.ParentForm;
            mainForm.SendToSocket(jdwp.data);
        }
        /// <summary>
        /// Splits data into fragments of at most 500 bytes that share one packet number, and sends
        /// them in order over javaSendMessage. Example: 1200 bytes go out as 500 bytes with seqn 0,
        /// 500 bytes with seqn 1, and 200 bytes with seqn 0xFFFF.
        /// </summary>
        public void SendToDevice(byte[] data)
        {
            LogTool log = ApplicationManager.Tools.GetTool<LogTool>();
            // The whole buffer is logged once as outgoing (false) before it is split.
            log.AddJDWPPacketToLog(data, false);
            // The post-increment gives every call a fresh packet number, and size carries the
            // total length so the receiving side can size its buffer before the fragments arrive.
            dcp_java_kdwppkt packet = new dcp_java_kdwppkt { info = new dcp_java_kdwppkt.managed_part { pktn = pktn++, size = (UInt32)data.Length } };
            uint copyOffset = 0;
            uint remainingBytesToSend = (uint)data.Length;
            // For empty data the loop never runs, so nothing is sent, but the data is still logged
            // and the packet number is still used up.
            int seqn = 0;

            while (remainingBytesToSend > 0)
            {
                uint sendLength = remainingBytesToSend > 500 ? 500 : remainingBytesToSend;
                remainingBytesToSend -= sendLength;
                // Only the fragment that empties remainingBytesToSend gets 0xFFFF; earlier
                // fragments are numbered 0, 1, 2 and so on.
                seqn = remainingBytesToSend > 0 ? seqn : 0xFFFF;

                packet.info.seqn = (ushort)seqn;
                packet.info.plen = (ushort)sendLength;
                // A new array for each fragment, because the same packet object is reused for
                // every send.
                packet.data = new byte[sendLength];
                Array.Copy(data, copyOffset, packet.data, 0, sendLength);
                copyOffset += sendLength;
                javaSendMessage.Message = packet;
                javaSendMessage.Connection.SendMessage(javaSendMessage);
                // Leaves right after the final fragment; otherwise the sequence number moves on
                // for the next one.
                if (seqn == 0xffff)  return;
                seqn += 1;
            }
        }


        /// <summary>
        /// Unhooks the communication events.
        /// </summary>
        /// <param name="connection">The connection.</param>
        protected virtual void UnhookCommunicationEvents(IConnectionCtx connection)
        {
            // The connection parameter is not used; each message is revoked from its own
            // Connection. For each field the order is revoke, clear Connection, unsubscribe, then
            // null the field. Fields that are already null are skipped, so a second call leaves
            // them untouched.
            if (this.javaReceiveMessage != null)
            {
                if (this.javaReceiveMessage.Connection != null)
                {
                    this.javaReceiveMessage.Connection.RevokeMessage(this.javaReceiveMessage);
                    this.javaReceiveMessage.Connection = null;
                }
                this.javaReceiveMessage.MessageChanged -= new EventHandler<MessageEventArgs>(this.OnJavaKDWPMessageChanged);
                javaReceiveMessage = null;
            }

            if (this.javaSendMessage != null)
            {
                if (this.javaSendMessage.Connection != null)
                {
                    this.javaSendMessage.Connection.RevokeMessage(this.javaReceiveMessage);
                    this.javaSendMessage.Connection = null;
                }
                this.javaSendMessage.MessageChanged -= new EventHandler<MessageEventArgs>(this.OnJavaKDWPMessageChanged);
                javaSendMessage = null;
            }
            if (this.dev_info_get_msg != null)
            {
                if (this.dev_info_get_msg.Connection != null)
                {
                    this.dev_info_get_msg.Connection.RevokeMessage(this.dev_info_get_msg);
                    this.dev_info_get_msg.Connection = null;
                }
                this.dev_info_get_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.dev_info_get_msg_MessageChanged);
                dev_info_get_msg = null;
            }
            if (this.efs_info_get_msg != null)
            {
                if (this.efs_info_get_msg.Connection != null)
                {
                    this.efs_info_get_msg.Connection.RevokeMessage(this.efs_info_get_msg);
                    this.efs_info_get_msg.Connection = null;
                }
                this.efs_info_get_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_info_get_msg_MessageChanged);
                efs_info_get_msg = null;
            }
            if (this.get_files_msg != null)
            {
                if (this.get_files_msg.Connection != null)
                {
                    this.get_files_msg.Connection.RevokeMessage(this.get_files_msg);
                    this.get_files_msg.Connection = null;
                }
                this.get_files_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.get_files_msg_MessageChanged);
                get_files_msg = null;
            }
            if (this.get_dirs_msg != null)
            {
                if (this.get_dirs_msg.Connection != null)
                {
                    this.get_dirs_msg.Connection.RevokeMessage(this.get_dirs_msg);
                    this.get_dirs_msg.Connection = null;
                }
                this.get_dirs_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.get_dirs_msg_MessageChanged);
                get_dirs_msg = null;
            }
            if (this.efs_status_msg != null)
            {
                if (this.efs_status_msg.Connection != null)
                {
                    this.efs_status_msg.Connection.RevokeMessage(this.efs_status_msg);
                    this.efs_status_msg.Connection = null;
                }
                this.efs_status_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_status_msg_MessageChanged);
                efs_status_msg = null;
            }
            if (this.efs_file_delete_msg != null)
            {
                if (this.efs_file_delete_msg.Connection != null)
                {
                    this.efs_file_delete_msg.Connection.RevokeMessage(this.efs_file_delete_msg);
                    this.efs_file_delete_msg.Connection = null;
                }
                this.efs_file_delete_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_delete_msg_MessageChanged);
                efs_file_delete_msg = null;
            }
            if (this.efs_dir_rename_msg != null)
            {
                if (this.efs_dir_rename_msg.Connection != null)
                {
                    this.efs_dir_rename_msg.Connection.RevokeMessage(this.efs_dir_rename_msg);
                    this.efs_dir_rename_msg.Connection = null;
                }
                this.efs_dir_rename_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_dir_rename_msg_MessageChanged);
                efs_dir_rename_msg = null;
            }
            if (this.efs_dir_delete_msg != null)
            {
                if (this.efs_dir_delete_msg.Connection != null)
                {
                    this.efs_dir_delete_msg.Connection.RevokeMessage(this.efs_dir_delete_msg);
                    this.efs_dir_delete_msg.Connection = null;
                }
                this.efs_dir_delete_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_dir_delete_msg_MessageChanged);
                efs_dir_delete_msg = null;
            }
            if (this.efs_dir_create_msg != null)
            {
                if (this.efs_dir_create_msg.Connection != null)
                {
                    this.efs_dir_create_msg.Connection.RevokeMessage(this.efs_dir_create_msg);
                    this.efs_dir_create_msg.Connection = null;
                }
                this.efs_dir_create_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_dir_create_msg_MessageChanged);
                efs_dir_create_msg = null;
            }
            if (this.efs_file_put_msg != null)
            {
                if (this.efs_file_put_msg.Connection != null)
                {
                    this.efs_file_put_msg.Connection.RevokeMessage(this.efs_file_put_msg);
                    this.efs_file_put_msg.Connection = null;
                }
                this.efs_file_put_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_put_msg_MessageChanged);
                efs_file_put_msg = null;
            }
            if (this.efs_file_get_msg != null)
            {
                if (this.efs_file_get_msg.Connection != null)
                {
                    this.efs_file_get_msg.Connection.RevokeMessage(this.efs_file_get_msg);
                    this.efs_file_get_msg.Connection = null;
                }
                this.efs_file_get_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_get_msg_MessageChanged);
                efs_file_get_msg = null;
            }
            if (this.efs_file_info_msg != null)
            {
                if (this.efs_file_info_msg.Connection != null)
                {
                    this.efs_file_info_msg.Connection.RevokeMessage(this.efs_file_info_msg);
                    this.efs_file_info_msg.Connection = null;
                }
                this.efs_file_info_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_info_msg_MessageChanged);
                efs_file_info_msg = null;
            }
            if (this.efs_file_ack_msg != null)
            {
                if (this.efs_file_ack_msg.Connection != null)
                {
                    this.efs_file_ack_msg.Connection.RevokeMessage(this.efs_file_ack_msg);
                    this.efs_file_ack_msg.Connection = null;
                }
                this.efs_file_ack_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_ack_msg_MessageChanged);
                efs_file_ack_msg = null;
            }
            if (this.efs_file_abort_msg != null)
            {
                if (this.efs_file_abort_msg.Connection != null)
                {
                    this.efs_file_abort_msg.Connection.RevokeMessage(this.efs_file_abort_msg);
                    this.efs_file_abort_msg.Connection = null;
                }
                this.efs_file_abort_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_abort_msg_MessageChanged);
                efs_file_abort_msg = null;
            }
            if (this.efs_file_data_msg != null)
            {
                if (this.efs_file_data_msg.Connection != null)
                {
                    this.efs_file_data_msg.Connection.RevokeMessage(this.efs_file_data_msg);
                    this.efs_file_data_msg.Connection = null;
                }
                this.efs_file_data_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_data_msg_MessageChanged);
                efs_file_data_msg = null;
            }
            if (this.efs_file_rename_msg != null)
            {
                if (this.efs_file_rename_msg.Connection != null)
                {
                    this.efs_file_rename_msg.Connection.RevokeMessage(this.efs_file_rename_msg);
                    this.efs_file_rename_msg.Connection = null;
                }
                this.efs_file_rename_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_rename_msg_MessageChanged);
                efs_file_rename_msg = null;
            }
            if (this.efs_file_entry_msg != null)
            {
                if (this.efs_file_entry_msg.Connection != null)
                {
                    this.efs_file_entry_msg.Connection.RevokeMessage(this.efs_file_entry_msg);
                    this.efs_file_entry_msg.Connection = null;
                }
                this.efs_file_entry_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_file_entry_msg_MessageChanged);
                efs_file_entry_msg = null;
            }
            if (this.efs_dir_entry_msg != null)
            {
                if (this.efs_dir_entry_msg.Connection != null)
                {
                    this.efs_dir_entry_msg.Connection.RevokeMessage(this.efs_dir_entry_msg);
                    this.efs_dir_entry_msg.Connection = null;
                }
                this.efs_dir_entry_msg.MessageChanged -= new EventHandler<MessageEventArgs>(this.efs_dir_entry_msg_MessageChanged);
                efs_dir_entry_msg = null;
            }

        }

        /// <summary>
        /// Restores the path-length limit to EFSPath.MAX_PATH. Disconnect calls it so the next
        /// connection starts from the default limit.
        /// </summary>
        protected void ResetMaxEFSPathLength()
        {
            SetMaxEFSPathLength(EFSPath.MAX_PATH);
        }
        private void SetMaxEFSPathLength(int maxPathLength)
        {
            maxEFSPathLength = maxPathLength;
        }
        /// <summary>
        /// Stopping a running timer before Start makes its interval begin again, instead of keeping
        /// the progress from an earlier start.
        /// </summary>
        protected void StartConnectionTimer()
        {
            if (connectionTimer.Enabled)
            {
                connectionTimer.Stop();
            }
            connectionTimer.Start();
        }
        protected void StopConnectionTimer()
        {
            connectionTimer.Stop();
        }
        /// <summary>
        /// Does nothing when Phone is null. Any earlier connection context is fully torn down
        /// first, so events from the old connection are unhooked before the new context replaces
        /// it.
        /// </summary>
        public virtual void Connect()
        {
            if (Phone != null)
            {
                try
                {
                    if (Phone.Connection != null)
                    {
                        //Close opened connection
                        UnhookConnectionEvents(Phone.Connection);
                        // Phone events are unhooked before the device is closed and its context
                        // destroyed.
                        UnhookPhoneEvents(Phone);
                        Phone.Connection.CloseDevice();
                        communicationService.DestroyConnectionCtx(Phone);
                    }

                    // Phone events are hooked before connection events. The timer is started
                    // before OpenDevice, so its timeout also covers the time spent opening the
                    // device. OnPhoneConnectingStarted runs only after OpenDevice returns without
                    // throwing.
                    communicationService.CreateConnectionCtx(Phone);
                    HookPhoneEvents(Phone);
                    HookConnectionEvents(Phone.Connection);

                    // setup connection timeout timer
                    StartConnectionTimer();
                    // start phone connecting process
                    Phone.Connection.OpenDevice();
                    // wait for global events about cuccesfully connection
                    OnPhoneConnectingStarted();
                }
                catch (Exception ex)
                {
                    // Any exception during the sequence is logged as an internal error, and the UI
                    // is then taken back to disconnected through OnPhoneConnectingFailed.
                    LogService.WriteInternalErrorEvent(this.GetType().Name, ex);
                    OnPhoneConnectingFailed(ex);
                }
            }
        }
        /// <summary>
        /// Assumes Phone and its Connection are set. If any step throws, the exception is logged as
        /// a trace event and the remaining steps are skipped, including OnPhoneConnectingCanceled.
        /// Here the phone events are unhooked before the context is destroyed, the reverse of
        /// FailureConnection, and OnPhoneConnectingCanceled resets the UI itself.
        /// </summary>
        public virtual void AbortConnecting()
        {
            try
            {
                StopConnectionTimer();
                UnhookConnectionEvents(Phone.Connection);
                Phone.Connection.CloseDevice();
                UnhookPhoneEvents(Phone);
                communicationService.DestroyConnectionCtx(Phone);
                OnPhoneConnectingCanceled();
            }
            catch (Exception ex)
            {
                LogService.WriteInternalTraceEvent(this.GetType().Name, ex);
            }
        }
        /// <summary>
        /// Same teardown as a cancel, but reports the given error instead of a user cancel. It does
        /// not stop the timer itself. The phone's events are unhooked only after its context is
        /// destroyed, so its change back to disconnected still reaches the main window.
        /// </summary>
        protected virtual void FailureConnection(Exception error)
        {
            // If any step throws, the exception is logged as a trace event and the remaining steps
            // are skipped, including OnPhoneConnectingFailed, so the status text is not updated.
            try
            {
                UnhookConnectionEvents(Phone.Connection);
                Phone.Connection.CloseDevice();
                communicationService.DestroyConnectionCtx(Phone);
                UnhookPhoneEvents(Phone);
                OnPhoneConnectingFailed(error);

            }
            catch (Exception ex)
            {
                LogService.WriteInternalTraceEvent(this.GetType().Name, ex);
            }
        }
        /// <summary>
        /// Does nothing when Phone is null. Unlike Connect's teardown, it leaves the connection and
        /// phone events hooked and the context in place; it only stops the timer, cancels file
        /// operations, resets the path limit and closes the device.
        /// </summary>
        public virtual void Disconnect()
        {
            if (Phone != null)
            {
                try
                {
                    StopConnectionTimer();

                    // File operations are cancelled before the device is closed.
                    CancelAllFileOpperations();
                    ResetMaxEFSPathLength();
                    // CloseDevice is called only on a connection that is still open. When there is
                    // no connection or it is already closed, OnPhoneDisconnected is called
                    // directly, so the UI is still reset.
                    if (Phone.Connection != null && !Phone.Connection.IsClosed)
                    {
                        Phone.Connection.CloseDevice();
                    }
                    else
                    {
                        OnPhoneDisconnected();
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteInternalTraceEvent(this.GetType().Name, ex);
                }
            }
        }

        #endregion Protected methods

        #region UI Elements Event handlers

        /// <summary>
        /// Called from Connect once OpenDevice has been issued. Both toolbar tools are enabled, the
        /// list view is enabled and the tree view is disabled.
        /// </summary>
        protected virtual void OnPhoneConnectingStarted()
        {
            this.toolbarsManager.Tools["EFS_TREE"].SharedProps.Enabled = true;
            this.utTree.Enabled = false;
            this.toolbarsManager.Tools["EFS_LIST"].SharedProps.Enabled = true;
            this.ulvList.Enabled = true;
        }
        /// <summary>
        /// Shows the user-cancel status text and then uses the same disconnected UI path as a
        /// failure.
        /// </summary>
        protected virtual void OnPhoneConnectingCanceled()
        {
            SetStatusText(Properties.Resources.ConnectionCanceledByUser);
            OnPhoneDisconnected();
        }
        protected virtual void OnPhoneConnectingFailed(Exception error)
        {
            // A null error is allowed and formats as an empty message in the status text.
            SetStatusText(SR.GetString(Properties.Resources.ConnectionFailed, (error != null ? error.Message : string.Empty)));
            OnPhoneDisconnected();
        }

        #endregion UI Elements Event handlers
    }
}
