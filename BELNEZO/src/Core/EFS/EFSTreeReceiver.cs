using System;
using System.Collections.Generic;

using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Core.EFS
{
    /// <summary>
    /// Class for getting file system objects tree from target device.
    /// </summary>
    public class EFSTreeReceiver : EFSReceiver
    {
        #region Protected variables

        protected string			    parentPath;

        protected string[]			    paths;

        protected List<EFSNode>		    tree;

        protected EFSDirEntryGetMessage msgEFSDirEntryGet;
        protected EFSFileEntryGetMessage	msgEFSFileEntryGet;
        protected EFSCmdStatusMessage   msgEFSCMDStatus;
       
        #endregion

        #region Constructors
        
        /// <summary>
        /// Initializes new instance of EFSTreeReceiver class.
        /// </summary>
        /// <param name="connection">Create a connection to the module. Requires <see cref="IConnectionCtx" />.</param>
        /// <param name="parentPath">Parent part of the file system objets paths.</param>
        /// <param name="paths">File system objects paths which's content we need to receive.</param>
        public EFSTreeReceiver(
            IConnectionCtx	connection,
            string		    parentPath,
            string[]	        paths) : base(connection)
        {
            this.parentPath = parentPath;
            this.paths = paths;
            this.tree = new List<EFSNode>();

            msgEFSDirEntryGet = new EFSDirEntryGetMessage(this.Connection);
            msgEFSFileEntryGet = new EFSFileEntryGetMessage(this.Connection);
            msgEFSCMDStatus = new EFSCmdStatusMessage(this.Connection);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the reveived file system object tree.
        /// </summary>
        public EFSNode[] Tree
        {
            get { return this.tree.ToArray(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Receive method for file system object tree.
        /// </summary>
        /// <param name="connection">Establish a connection to the specified module. Required connection is <see cref="IConnectionCtx" />.</param>
        /// <param name="parentPath">Parent path of the parent file system object.</param>
        /// <param name="path">File system object path for the requested tree.</param>
        /// <returns>Return file system object tree of the specified <c>path</c>.</returns>
        public static EFSNode[] Receive(
            IConnectionCtx	connection,
            string		    parentPath,
            string		    path)
        {
            return Receive(connection, parentPath, new string[] { path });
        }

        /// <summary>
        /// Receive method for file system object tree.
        /// </summary>
        /// <param name="connection">Establish a connection to the specified module. Required connection is <see cref="IConnectionCtx" />.</param>
        /// <param name="parentPath">Parent path of the parent file system object.</param>
        /// <param name="paths">File system object paths for the requested tree.</param>
        /// <returns>Return files system object trees of the specified <c>path</c>.</returns>
        public static EFSNode[] Receive(
            IConnectionCtx	connection,
            string		    parentPath,
            string[]	        paths)
        {
            EFSNode[] result = null;

            if (connection != null && connection.IsConnected)
            {
                // Receive blocks until the worker thread sets received; it returns null only when
                // not connected, otherwise whatever was collected, possibly empty.
                using (EFSTreeReceiver receiver =
                    new EFSTreeReceiver(connection, parentPath, paths))
                {
                    // Start communication between two controls

                    receiver.Start();

                    // Wait for a response or a timeout
                    System.Threading.WaitHandle.WaitAny(new System.Threading.AutoResetEvent[] { receiver.received });

                    receiver.Stop();

                    result = receiver.Tree;
                }
            }

            return result;
        }

        /// <summary>
        /// Process to continue receiving messages
        /// </summary>
        protected override void Subscribe()
        {
            base.Subscribe();

            if (ChildConnection != null)
            {
	            #region [DCP_EFS_DIR_ENTRY_GET]
	            msgEFSDirEntryGet.MessageChanged += new System.EventHandler<MessageEventArgs>(this.msgEFSDirEntryGet_MessageChanged);
	            ChildConnection.InvokeMessage(msgEFSDirEntryGet);

				msgEFSFileEntryGet.MessageChanged += new System.EventHandler<MessageEventArgs>(this.msgEFSFileEntryGet_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSFileEntryGet);
	            #endregion	            

	            #region [DCP_EFS_CMD_STATUS]
	            msgEFSCMDStatus.MessageChanged	+= new System.EventHandler<MessageEventArgs>(this.msgEFSCMDStatus_MessageChanged);
	            ChildConnection.InvokeMessage(msgEFSCMDStatus);
	            #endregion
             }
        }

        /// <summary>
        /// Stops receiving messages.
        /// </summary>
        protected override void Unsubscribe()
        {
            base.Unsubscribe();

            if (this.ChildConnection != null)
            {
	            #region [DCP_EFS_DIR_ENTRY_GET]
	            msgEFSDirEntryGet.MessageChanged -= new System.EventHandler<MessageEventArgs>(this.msgEFSDirEntryGet_MessageChanged);
	            ChildConnection.RevokeMessage(msgEFSDirEntryGet);

				msgEFSFileEntryGet.MessageChanged -= new System.EventHandler<MessageEventArgs>(this.msgEFSFileEntryGet_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSFileEntryGet);
				#endregion	            

	            #region [DCP_EFS_CMD_STATUS]
	            msgEFSCMDStatus.MessageChanged	-= new System.EventHandler<MessageEventArgs>(this.msgEFSCMDStatus_MessageChanged);
	            ChildConnection.RevokeMessage(msgEFSCMDStatus);
	            #endregion
            }
        }

        /// <summary>
        /// Requests the directory entries of all paths and processes the replies.
        /// </summary>
        protected override void ThreadStart()
        {
            try
            {
                foreach (string currPath in this.paths)
                {
                    // The receiver's hash code is sent as the request handle, and replies carrying
                    // another handle are ignored, so concurrent receivers do not mix results.
                    EFSManager.SendGetDirEntryMsg(
                        this.ChildConnection,
                        this.msgEFSDirEntryGet,
                        (uint)GetHashCode(),
                        currPath);

                    // Spaces the requests 100 ms apart before the next path is sent.
                    System.Threading.Thread.Sleep(100);
                }

                //end of collection
                EFSManager.SendGetDirEntryMsg(
                    this.ChildConnection,
                    this.msgEFSDirEntryGet,
                    (uint)GetHashCode(),
                    string.Empty);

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

            // Always set, even after an exception, so the waiting Receive call returns.
            this.received.Set();
        }

        /// <summary>
        /// dcp_efs_dir_entry_get
        /// </summary>
        private void msgEFSDirEntryGet_MessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message != null)
            {
                dcp_efs_file_get val = e.Message.Message as dcp_efs_file_get;

                if (val != null)
                {
                    if ((int)val.info.handle == this.GetHashCode())
                    {
                        // Entries with an empty name are skipped and do not end the wait here.
                        if (val.f_name.info.name_len != 0)
                        {
                            // Directory entries are stored with zero sizes; only the name and
                            // parent path carry meaning.
                            this.tree.Add(new EFSNode(EFSPath.FixEFSPath(val.f_name.name),
                                                             this.parentPath,
                                                             0,
                                                             0));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// dcp_efs_file_entry_get
        /// </summary>
        private void msgEFSFileEntryGet_MessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message != null)
            {
                dcp_efs_file_get val = e.Message.Message as dcp_efs_file_get;

                if (val != null)
                {
                    if ((int)val.info.handle == this.GetHashCode())
                    {
                        // A non-empty name adds a file node with fixed default properties.
                        if (val.f_name.info.name_len != 0)
                        {
                            this.tree.Add(new EFSNode(EFSPath.FixEFSPath(val.f_name.name),
                                                        this.parentPath,
                                                        0,
                                                        0,
                                                        (ushort)0,
                                                        EFSFileAttributes.Unrestricted,
                                                        EFSFileBuffering.Prohibit,
                                                        EFSFileCleanup.Close,
                                                        0,
                                                        0,
                                                        0));
                        }
                        else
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
                    // Only error statuses for command codes 144 and 145 end the wait as failed.
                    if (val.status == (byte)DCP_EFS_CMDEXEC_STATUS.FAILED)
                        switch (val.cmd)
                        {
                            case (byte)DCP_MESSAGES.DCP_EFS_DIRENTRY:
                            case (byte)DCP_MESSAGES.DCP_EFS_FILEENTRY:
                                this.failed.Set();
                                break;
                        }
                }
            }
        }

        #endregion
    }
}
