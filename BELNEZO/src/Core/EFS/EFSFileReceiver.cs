/*
 * Downloads one file from a target board over Embedded File System messages and returns its bytes.
 * Receive starts a worker whose ThreadStart sends a file-get request tagged with this object's
 * hash code. The info handler then sizes the buffer and acks offset 0, and the data handler copies
 * each chunk and acks the next offset until the buffer is full. The handlers signal the base
 * class's succeed or failed events. ThreadStart leaves its wait loop on any event other than index
 * 0, unsubscribes and sets received, which releases Receive to read the shared buffer.
 */
using System;
using System.IO;
using System.Threading;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Forms.Pads;

namespace BELNEZO.Core.EFS
{
	/// <summary>
	/// Allows to receive files using Embedded File System.
	/// </summary>
	public class EFSFileReceiver : EFSReceiver
	{
		protected string					path = null;
		/// <summary>
		/// Null until file info arrives, then sized to the announced file length and filled chunk
		/// by chunk; reset to null when the wait ends on any index but 1.
		/// </summary>
		protected byte[]					buffer = null;

		/// <summary>
		/// The get and ack objects are also passed to EFSManager to send requests; all six are
		/// registered with the child connection in Subscribe so their MessageChanged handlers see
		/// incoming traffic.
		/// </summary>
		protected EFSFileGetMessage			msgEFSFileGet = null;
		protected EFSFileInfoMessage		msgEFSFileInfoGet = null;
		protected EFSFileAckMessage			msgEFSFileAck = null;
		protected EFSFileDataMessage		msgEFSFileData = null;
		protected EFSFileAbortMessage		msgEFSFileAbort = null;
		protected EFSCmdStatusMessage		msgEFSCMDStatus = null;

		/// <summary>
		/// Initializes new instance of EFSFileReceiver class. 
		/// </summary>
		/// <param name="connection">Connection which is used to receive file.</param>
		/// <param name="path">Path of file to receive.</param>
		public EFSFileReceiver(IConnectionCtx connection, string path) : base(connection)
		{
			this.path = path;
			this.buffer = null;

			msgEFSFileGet		= new EFSFileGetMessage(this.Connection);
			msgEFSFileInfoGet	= new EFSFileInfoMessage(this.Connection);
			msgEFSFileAck		= new EFSFileAckMessage(this.Connection);
			msgEFSFileData		= new EFSFileDataMessage(this.Connection);
			msgEFSFileAbort		= new EFSFileAbortMessage(this.Connection);
			msgEFSCMDStatus		= new EFSCmdStatusMessage(this.Connection);
		}

		/// <summary>
		/// Тransfer specific file from Target board to Device Manager using Embedded File System.
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="path">Path of file to Transfer.</param>
		/// <returns>File data.</returns>
		public static byte[] Receive(IConnectionCtx connection, string path)
		{
			byte[] buffer = null;

			// Without a live connection nothing is started and null is returned.
			if(connection != null && connection.IsConnected)
			{
				using(EFSFileReceiver receiver = new EFSFileReceiver(connection, path))
				{
					receiver.Start();				
					// Blocks until ThreadStart sets received, which it does after success, failure
					// and swallowed exceptions alike.
					AutoResetEvent.WaitAny(new AutoResetEvent[]{receiver.received});
					receiver.Stop();

					// Still null if the wait ended on an index other than 1 or no matching file
					// info arrived.
					buffer = receiver.buffer;
				}
			}

			return buffer;
		}

		protected override void Subscribe()
		{
			base.Subscribe ();

			if(ChildConnection != null)
			{
				// Each handler is attached before its message is registered with the child
				// connection.
				msgEFSFileGet.MessageChanged += new EventHandler<MessageEventArgs>(msgEFSFileGet_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSFileGet);

				msgEFSFileInfoGet.MessageChanged += new EventHandler<MessageEventArgs>(msgEFSFileInfoGet_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSFileInfoGet);

				msgEFSFileAck.MessageChanged += new EventHandler<MessageEventArgs>(msgEFSFileAck_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSFileAck);

				msgEFSFileData.MessageChanged += new EventHandler<MessageEventArgs>(msgEFSFileData_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSFileData);

				msgEFSFileAbort.MessageChanged += new EventHandler<MessageEventArgs>(msgEFSFileAbort_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSFileAbort);

				msgEFSCMDStatus.MessageChanged += new EventHandler<MessageEventArgs>(msgEFSCMDStatus_MessageChanged);
				ChildConnection.InvokeMessage(msgEFSCMDStatus);
			}
		}

		protected override void Unsubscribe()
		{
			base.Unsubscribe ();

			if(ChildConnection != null)
			{
				// A new delegate with the same target and method removes the one added in
				// Subscribe, because delegates compare equal by target and method.
				msgEFSFileGet.MessageChanged -= new EventHandler<MessageEventArgs>(msgEFSFileGet_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSFileGet);

				msgEFSFileInfoGet.MessageChanged -= new EventHandler<MessageEventArgs>(msgEFSFileInfoGet_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSFileInfoGet);

				msgEFSFileAck.MessageChanged -= new EventHandler<MessageEventArgs>(msgEFSFileAck_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSFileAck);

				msgEFSFileData.MessageChanged -= new EventHandler<MessageEventArgs>(msgEFSFileData_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSFileData);

				msgEFSFileAbort.MessageChanged -= new EventHandler<MessageEventArgs>(msgEFSFileAbort_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSFileAbort);

				msgEFSCMDStatus.MessageChanged -= new EventHandler<MessageEventArgs>(msgEFSCMDStatus_MessageChanged);
				ChildConnection.RevokeMessage(msgEFSCMDStatus);
			}
		}

		protected override void ThreadStart()
		{
			try
			{
				// The hash code acts as the transfer handle; the info and data handlers cast the
				// received handle back to int and ignore messages whose handle differs.
				EFSManager.SendFileGetMsg(this.ChildConnection, this.msgEFSFileGet, (uint)this.GetHashCode(), this.path);
				LogViewerPad.AddInternalInformationEvent(GetType().Name, "Download Start. Source: " + this.path); 

				int signalled;
				// Index 0 wakes the loop to dispatch pending message events on this thread; any
				// other signalled index ends the transfer.
				while((signalled = AutoResetEvent.WaitAny(this.autoResetEvents)) == 0)
				{
					if(this.ChildConnection != null)
					{
						this.ChildConnection.FireMessageChangedEvent();
					}
				}
				// Only a transfer that succeeded hands on its data; a failed or aborted one hands on none.
				if(signalled != 1)
					this.buffer = null;

				Unsubscribe();
			}
			catch(System.Threading.ThreadAbortException)
			{
			}
			catch(Exception)
			{
			}

			// Placed outside the try so that Receive is released even when an exception was
			// swallowed.
			this.received.Set();
		}

		private void msgEFSFileGet_MessageChanged(object sender, MessageEventArgs e)
		{
		}

		private void msgEFSFileInfoGet_MessageChanged(object sender, MessageEventArgs e)
		{
			if(e.Message != null)
			{
				dcp_efs_file_info dcpEFSFileInfo = e.Message.Message as dcp_efs_file_info;
				if(dcpEFSFileInfo != null)
				{
					if((int)dcpEFSFileInfo.info.handle == GetHashCode())
					{
						// For a 0-byte file the empty buffer is already complete, so success is
						// signalled right after the ack below.
						this.buffer = new byte[dcpEFSFileInfo.info.size];
					
						// Offset 0 matches the data handler, which acks the offset just past each
						// chunk it stores.
						EFSManager.SendFileAckMsg(this.ChildConnection, this.msgEFSFileAck, (uint)GetHashCode(), 0);
						if(dcpEFSFileInfo.info.size == 0)
						{
							this.succeed.Set();
							LogViewerPad.AddInternalInformationEvent(GetType().Name, "Download Complete. Source: " + this.path); 
						}
					}
				}
			}
		}

		private void msgEFSFileAck_MessageChanged(object sender, MessageEventArgs e)
		{
		}

		private void msgEFSFileData_MessageChanged(object sender, MessageEventArgs e)
		{			
			if(e.Message != null)
			{
				dcp_efs_file_data dcpEFSFileData = e.Message.Message as dcp_efs_file_data;
				if(dcpEFSFileData != null)
				{
					if((int)dcpEFSFileData.info.handle == GetHashCode())
					{
						try
						{
							// An ArgumentOutOfRangeException from this copy drops the chunk with
							// no ack and no signal.
							Array.Copy(dcpEFSFileData.data, 0, this.buffer, dcpEFSFileData.info.offset, dcpEFSFileData.info.length);

							// Example: a 1000-byte file sent as 512 bytes at offset 0 acks 512;
							// then 488 bytes at 512 reaches 1000, which is not less than the
							// length, so success is signalled.
							if(dcpEFSFileData.info.offset + dcpEFSFileData.info.length < this.buffer.Length)
							{
								EFSManager.SendFileAckMsg(this.ChildConnection, this.msgEFSFileAck, (uint)GetHashCode(), dcpEFSFileData.info.offset + dcpEFSFileData.info.length);
							}
							else
							{
								this.succeed.Set();
								LogViewerPad.AddInternalInformationEvent(GetType().Name, "Download Complete. Source: " + this.path); 
							}
						}
						catch(ArgumentOutOfRangeException)
						{
						}
					}
				}
			}
		}

		private void msgEFSFileAbort_MessageChanged(object sender, MessageEventArgs e)
		{
		}

		private void msgEFSCMDStatus_MessageChanged(object sender, MessageEventArgs e)
		{
			if(e.Message != null)
			{
				dcp_efs_status dcpEfsStatus = e.Message.Message as dcp_efs_status;
				if(dcpEfsStatus != null && dcpEfsStatus.status == (byte)DCP_EFS_CMDEXEC_STATUS.FAILED)
				{
					// The status is not matched by handle, so a failure reported for any of these
					// five commands sets failed for this transfer.
					if(dcpEfsStatus.cmd == (byte)DCP_MESSAGES.EFS_FILEGET ||
						dcpEfsStatus.cmd == (byte)DCP_MESSAGES.EFS_FILEINFO ||
						dcpEfsStatus.cmd == (byte)DCP_MESSAGES.EFS_FILEACK ||
						dcpEfsStatus.cmd == (byte)DCP_MESSAGES.EFS_FILEDATA ||
						dcpEfsStatus.cmd == (byte)DCP_MESSAGES.EFS_FILEABORT)
					{
						this.failed.Set();
					}
				}
			}
		}
	}
}
