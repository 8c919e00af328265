using System;

using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Core.EFS
{
    /// <summary>
    /// Class for getting file system object properties from target device.
    /// </summary>
    public class EFSNodePropertiesReceiver : EFSReceiver
    {
        #region Protected variables

		protected string		            path;

		protected EFSNodeProperties		    properties;

        protected EFSFileInfoMessage	    msgEFSFileInfoGet;

        protected EFSCmdStatusMessage       msgEFSCMDStatus;
       
        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes new instance of EFSNodePropertiesReceiver class.
        /// </summary>
        /// <param name="connection">Establish a connection to the module. Required <see cref="IConnectionCtx" />.</param>
        /// <param name="path">File system object path which's properties we want to receive.</param>
        public EFSNodePropertiesReceiver(IConnectionCtx	connection, string path) : base(connection)
        {
            this.path = path;
            this.properties = null;

            msgEFSFileInfoGet = new EFSFileInfoMessage(this.Connection);
            msgEFSCMDStatus = new EFSCmdStatusMessage(this.Connection);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get received file system object properties.
        /// </summary>
        public EFSNodeProperties Properties
        {
            get { return this.properties; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Receive method for file system object properties.
        /// </summary>
        /// <param name="connection">Establish a connection to the specified module. Required <see cref="IConnectionCtx" />.</param>
        /// <param name="path">File system object path which's properties we want to receive.</param>
        /// <returns>Returns file system object properties.</returns>
        public static EFSNodeProperties Receive(IConnectionCtx connection, string path)
        {
            EFSNodeProperties result = null;

            if (connection != null && connection.IsConnected)
            {
                using (EFSNodePropertiesReceiver receiver = new EFSNodePropertiesReceiver(connection, path))
                {
                    // Start communication between two controls

                    receiver.Start();

                    // Wait for a response or a timeout
                    System.Threading.WaitHandle.WaitAny(new System.Threading.AutoResetEvent[] { receiver.received });

                    receiver.Stop();

                    result = receiver.Properties;
                }
            }

            return result;
        }

        /// <summary>
        /// Setup connection.
        /// </summary>
        protected override void Subscribe()
        {
            base.Subscribe();

            if (ChildConnection != null)
            {
                #region [DCP_EFS_FILE_INFO_GET]
                msgEFSFileInfoGet.MessageChanged += new System.EventHandler<MessageEventArgs>(this.msgEFSFileInfoGet_MessageChanged);
                ChildConnection.InvokeMessage(msgEFSFileInfoGet);
                #endregion	            

                #region [DCP_EFS_CMD_STATUS]
                msgEFSCMDStatus.MessageChanged	+= new System.EventHandler<MessageEventArgs>(this.msgEFSCMDStatus_MessageChanged);
                ChildConnection.InvokeMessage(msgEFSCMDStatus);
                #endregion
            }
        }

        /// <summary>
        /// Unsubscribe connection.
        /// </summary>
        protected override void Unsubscribe()
        {
            base.Unsubscribe();

            // Nulling the messages makes a second Unsubscribe call a no-op.
            if (msgEFSCMDStatus != null)
            {
                #region [DCP_EFS_CMD_STATUS]
                this.msgEFSCMDStatus.MessageChanged -= new System.EventHandler<MessageEventArgs>(this.msgEFSCMDStatus_MessageChanged);
                if (ChildConnection != null)
                    this.ChildConnection.RevokeMessage(msgEFSCMDStatus);
                this.msgEFSCMDStatus = null;
                #endregion
            }

            if (msgEFSFileInfoGet != null)
            {
                #region [DCP_EFS_FILE_INFO_GET]
                this.msgEFSFileInfoGet.MessageChanged -= new System.EventHandler<MessageEventArgs>(this.msgEFSFileInfoGet_MessageChanged);
                if (ChildConnection != null)
                    this.ChildConnection.RevokeMessage(msgEFSFileInfoGet);
                this.msgEFSFileInfoGet = null;
                #endregion	            
            }
        }

        /// <summary>
        /// Requests the file information and processes the reply.
        /// </summary>
        protected override void ThreadStart()
        {
            // All exceptions are swallowed so received is always set and the static Receive never
            // blocks forever.
            try
            {
                EFSManager.SendGetFileInfoMsg(
                    this.ChildConnection,
                    this.msgEFSFileInfoGet,
                    (uint)GetHashCode(),
                    this.path);

                // wait for recipt and for repeat timeout event
                while (System.Threading.WaitHandle.WaitAny(this.autoResetEvents) == 0)
                {
                    if (ChildConnection != null)
                        ChildConnection.FireMessageChangedEvent();
                }

                Unsubscribe();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Exception)
            {
            }

            this.received.Set();
        }

        /// <summary>
        /// dcp_efs_file_info_get
        /// </summary>
        private void msgEFSFileInfoGet_MessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message != null)
            {
                dcp_efs_file_info val = e.Message.Message as dcp_efs_file_info;

                if (val != null)
                {
                    // Replies are matched by the requested path text, so a reply for a different
                    // path is ignored and the wait continues.
                    if (val.name == this.path)
                    {
                        this.properties = new EFSNodeProperties(
                            val.info.size,
                            (uint)val.info.num_links,
                            (ushort)val.info.mode,
                            (EFSFileAttributes)val.info.attributes,
                            (EFSFileBuffering)val.info.bufferable,
                            (EFSFileCleanup)val.info.cleanup,
                            (long)val.info.create_time,
                            (long)val.info.modify_time,
                            (long)val.info.access_time
                            );

                        // Success is signalled only after properties is assigned, so the waiting
                        // thread never sees a null result for a matched reply.
                        this.succeed.Set();
                    }
                }
            }
        }

        /// <summary>
        /// dcp_efn_cmd_status
        /// </summary>
        private void msgEFSCMDStatus_MessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message != null)
            {
                dcp_efs_status val = e.Message.Message as dcp_efs_status;

                if (val != null)
                {
                    if (val.status == (byte)DCP_EFS_CMDEXEC_STATUS.FAILED)
                        switch (val.cmd)
                        {
                            // Only an error for this command code ends the wait as failed; errors
                            // for other commands are ignored.
                            case (byte)DCP_MESSAGES.EFS_FILEINFO:
                                this.failed.Set();
                                break;
                        }
                }
            }
        }

        #endregion
    }
}
