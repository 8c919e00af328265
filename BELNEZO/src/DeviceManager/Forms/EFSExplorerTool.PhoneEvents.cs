/*
 * Drives the connection handshake with the phone, the broadcast of its state to the other tools,
 * teardown when the link closes or is lost, and the routing of EFS replies and toolbar clicks. The
 * handshake is a chain of events: opening the connection calls ConnectDevice; once connected, the
 * communication events are hooked and dev_info_get_msg is sent; its reply stores the device info
 * and sends efs_info_get_msg; that reply stops the connection timer, sets the path-length limit,
 * adds the root tree node and enables the UI. Any failing step ends in FailureConnection, and the
 * timer reports a timeout if the link never connects. Each message handler passes its typed
 * payload to a matching Receive method.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.IO;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win.UltraWinListView;

using Infragistics.Win.UltraWinTree;

using BELNEZO.Forms;
using BELNEZO.Forms.Pads;
using BELNEZO.Core;
using BELNEZO.Core.EFS;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;

namespace BELNEZO.DeviceManager.Forms
{
	/// <summary>
	/// Provides a browser for Phone's Embedded File System (EFS).
	/// </summary>
	public partial class EFSExplorerTool : BaseTool
	{
		#region Utilities
		/// <summary>
		/// Called only after the EFS info reply has added the root node. Toolbar events are
		/// switched off while enabled states change, and the earlier setting is restored in the
		/// finally block even when an exception was logged.
		/// </summary>
		protected virtual void OnPhoneConnected()
		{
			// The previous value is saved rather than assumed true, so a caller that had already
			// switched events off keeps them off.
			bool isEnabled = toolbarsManager.EventManager.AllEventsEnabled;

			toolbarsManager.EventManager.AllEventsEnabled = false;
			try
			{
				// UpdateToolsStates runs first, and the lines below then force the view tools, the
				// tree and the list to enabled whatever it decided.
				UpdateToolsStates();

				toolbarsManager.Tools[TOOL_SHOW_HIDE_FOLDERS].SharedProps.Enabled = true;
				toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE].SharedProps.Enabled = true;
				toolbarsManager.Tools["EFS_TREE"].SharedProps.Enabled = true;
				utTree.Enabled = true;

				toolbarsManager.Tools["EFS_LIST"].SharedProps.Enabled = true;
				ulvList.Enabled = true;
			}
			catch (Exception ex)
			{
				// The error is logged and not rethrown, so the caller goes on to set the active
				// tree node.
				LogViewerPad.AddInternalErrorEvent(Name, ex);
			}
			finally
			{
				toolbarsManager.EventManager.AllEventsEnabled = isEnabled;
			}
		}

		/// <summary>
		/// Shows the same connection-lost text on seven tools, this one included through the tool
		/// lookup. It then resets this tool's UI, and only after that tells the main form that the
		/// connection was lost.
		/// </summary>
		private void OnPhoneConnectionLost()
		{
			string statusText = Properties.Resources.ConnectionLost;
			ApplicationManager.Tools.GetTool<BELNEZO.DeviceManager.Forms.Tools.RemoteAccessTool>().SetStatusText(statusText);
			ApplicationManager.Tools.GetTool<BELNEZO.Forms.Pads.TerminalTool>().SetStatusText(statusText);
			ApplicationManager.Tools.GetTool<EFSExplorerTool>().SetStatusText(statusText);
			ApplicationManager.Tools.GetTool<DeviceInfoTool>().SetStatusText(statusText);
			ApplicationManager.Tools.GetTool<BELNEZO.Forms.Pads.VirtualKeypadTool>().SetStatusText(statusText);
			ApplicationManager.Tools.GetTool<BELNEZO.Forms.Pads.VirtualScreenTool>().SetStatusText(statusText);
			ApplicationManager.Tools.GetTool<BELNEZO.DeviceManager.Forms.Tools.LogTool>().SetStatusText(statusText);

			OnPhoneDisconnected();

			((MainForm)ParentForm).LostConnection();
		}

		/// <summary>
		/// Disables level-up, refresh and the tree but leaves the show/hide and view-style tools
		/// enabled. The list toolbar entry is disabled while the list control itself is set
		/// enabled, and ResetContent runs last.
		/// </summary>
		protected virtual void OnPhoneDisconnected()
		{
			toolbarsManager.Tools[TOOL_LEVEL_UP].SharedProps.Enabled = false;
			toolbarsManager.Tools[TOOL_LIST_FOLDER_REFRESH].SharedProps.Enabled = false;
			toolbarsManager.Tools[TOOL_SHOW_HIDE_FOLDERS].SharedProps.Enabled = true;
			toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE].SharedProps.Enabled = true;
			toolbarsManager.Tools["EFS_TREE"].SharedProps.Enabled = false;
			utTree.Enabled = false;

			toolbarsManager.Tools["EFS_LIST"].SharedProps.Enabled = false;
			ulvList.Enabled = true;

			ResetContent();
		}
		#endregion

		#region Phone events
		/// <summary>
		/// The main form is told of every state change once the phone is non-null, before any
		/// status text is built. For example, CPDEVICE_CONNECTING selects the connecting image and
		/// the Phone_Connecting text formatted with Phone.ToString(). BLOCK and unlisted states
		/// leave both values empty.
		/// </summary>
		private void phone_StateChanged(object sender, PhoneEventArgs e)
		{
			if (e.Phone == null) return;

			((MainForm)ParentForm).OnPhoneStateChanged(e.Phone.State);

			Image stateImage = null;
			string stateString = String.Empty;
			switch (e.Phone.State)
			{
				case CP_DEVICE.CPDEVICE_BLOCK:
					{
						// do nothing
						break;
					}
				case CP_DEVICE.CPDEVICE_CLOSED:
					{
						stateImage = GetPhoneStateImage(CP_DEVICE.CPDEVICE_CLOSED);
						stateString = SR.GetString(Properties.Resources.Phone_Closed, Phone.ToString());
						break;
					}
				case CP_DEVICE.CPDEVICE_OPENNING:
					{
						stateImage = GetPhoneStateImage(CP_DEVICE.CPDEVICE_OPENNING);
						stateString = SR.GetString(Properties.Resources.Phone_Opening, Phone.ToString());
						break;
					}
				case CP_DEVICE.CPDEVICE_OPENED:
					{
						stateImage = GetPhoneStateImage(CP_DEVICE.CPDEVICE_OPENED);
						stateString = SR.GetString(Properties.Resources.Phone_Opened, Phone.ToString());
						break;
					}
				case CP_DEVICE.CPDEVICE_CONNECTING:
					{
						stateImage = GetPhoneStateImage(CP_DEVICE.CPDEVICE_CONNECTING);
						stateString = SR.GetString(Properties.Resources.Phone_Connecting, Phone.ToString());
						break;
					}
				case CP_DEVICE.CPDEVICE_CONNECTED:
					{
						stateImage = GetPhoneStateImage(CP_DEVICE.CPDEVICE_CONNECTED);
						stateString = SR.GetString(Properties.Resources.Phone_Connected, Phone.ToString());
						break;
					}
				default:
					{
						// do nothing
						break;
					}
			}

			// Stops the broadcast for BLOCK and unknown states, and also when a resource format
			// gives an empty string.
			if (stateImage == null || String.IsNullOrEmpty(stateString)) return;

			// Each of the seven tools gets the same image and text, so their status bars stay in
			// step.
			ApplicationManager.Tools.GetTool<BELNEZO.DeviceManager.Forms.Tools.RemoteAccessTool>().SetStatusText(stateImage, stateString);
			ApplicationManager.Tools.GetTool<BELNEZO.Forms.Pads.TerminalTool>().SetStatusText(stateImage, stateString);
			ApplicationManager.Tools.GetTool<EFSExplorerTool>().SetStatusText(stateImage, stateString);
			ApplicationManager.Tools.GetTool<DeviceInfoTool>().SetStatusText(stateImage, stateString);
			ApplicationManager.Tools.GetTool<BELNEZO.Forms.Pads.VirtualKeypadTool>().SetStatusText(stateImage, stateString);
			ApplicationManager.Tools.GetTool<BELNEZO.Forms.Pads.VirtualScreenTool>().SetStatusText(stateImage, stateString);
			ApplicationManager.Tools.GetTool<BELNEZO.DeviceManager.Forms.Tools.LogTool>().SetStatusText(stateImage, stateString);
		}
		#endregion

		#region Connection events
		/// <summary>
		/// The timer is stopped first, so it reports at most once per start. A timeout is raised
		/// only if a phone and its connection exist and are still not connected; with no phone,
		/// nothing happens.
		/// </summary>
		protected void connectionTimer_Tick(object sender, EventArgs e)
		{
			StopConnectionTimer();
			if ((Phone != null) &&
				(Phone.Connection != null) &&
				(!Phone.Connection.IsConnected))
			{
				FailureConnection(new TimeoutException(Properties.Resources.ConnectionTimeout));
			}
		}

		/// <summary>
		/// First step of the handshake. Only the device connect is attempted here, and any
		/// exception it throws becomes a connection failure.
		/// </summary>
		protected void phoneConnection_Opened(object sender, CtxEventArgs e)
		{
			try
			{
				Phone.Connection.ConnectDevice();
			}
			catch (Exception ex)
			{
				FailureConnection(ex);
			}
		}

		protected void phoneConnection_Connected(object sender, CtxEventArgs e)
		{
			// Events are hooked before the request is sent, so the reply handler is in place when
			// the answer arrives.
			HookCommunicationEvents(e.Context);

			// Because of short-circuiting, SendMessage is never tried on a disconnected link. Both
			// cases report the same failure naming the message.
			if (!dev_info_get_msg.Connection.IsConnected ||
				!dev_info_get_msg.Connection.SendMessage(dev_info_get_msg))
			{
				FailureConnection(new InvalidOperationException(SR.GetString(
					Properties.Resources.ConnectionUnableToSendMessage, "dev_info_get_msg")));
			}
		}
		
		/// <summary>
		/// Any reply that is missing or not a dcp_dev_info fails the connection rather than being
		/// ignored.
		/// </summary>
		protected void dev_info_get_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message == null ||
				e.Message.Message == null ||
				!(e.Message.Message is dcp_dev_info))
			{
				FailureConnection(new InvalidOperationException(SR.GetString(
					Properties.Resources.DumpOperation_InvalidMessageReceived, "dev_info_get_msg")));
				return;
			}

			try
			{
				dcp_dev_info msg = (dcp_dev_info)e.Message.Message;
				((MainForm)ParentForm).SetDeviceInfo(msg);
				// The device info is stored on the EFS request's connection before that request is
				// sent.
				efs_info_get_msg.Connection.DeviceInfo = msg;

				if (!efs_info_get_msg.Connection.IsConnected ||
					!efs_info_get_msg.Connection.SendMessage(efs_info_get_msg))
				{
					FailureConnection(new InvalidOperationException(SR.GetString(
						Properties.Resources.ConnectionUnableToSendMessage, "efs_info_get_msg")));
				}
			}
			catch (Exception ex)
			{
				FailureConnection(ex);
			}
		}
		
		/// <summary>
		/// Last step of the handshake. It checks the reply type the same way as the device-info
		/// step.
		/// </summary>
		protected void efs_info_get_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message == null ||
				e.Message.Message == null ||
				!(e.Message.Message is dcp_efs_info))
			{
				FailureConnection(new InvalidOperationException(SR.GetString(
					Properties.Resources.DumpOperation_InvalidMessageReceived, "efs_info_get_msg")));
				return;
			}

			try
			{
				// Stopping the timer here means a successful handshake cannot later be reported as
				// a timeout.
				StopConnectionTimer();

				dcp_efs_info msg = (dcp_efs_info)e.Message.Message;
				// A name_len of 0 falls back to EFSPath.MAX_PATH; a name_len of 64 gives a limit
				// of 64.
				SetMaxEFSPathLength((msg.name_len > 0) ? System.Convert.ToInt32(msg.name_len) : EFSPath.MAX_PATH);

				// The root is named by the directory separator alone, with an empty second
				// argument and all bits set in both numeric arguments.
				EFSNode root = new EFSNode(EFSPath.DirectorySeparatorChar.ToString(), String.Empty, 0xffffffffu, 0xffffffffu);
				// The root is added before OnPhoneConnected and before Nodes[0] is read, so index
				// 0 always exists here.
				utTree.Nodes.Add(GetNode(root));
				OnPhoneConnected();
				utTree.ActiveNode = utTree.Nodes[0];
			}
			catch (Exception ex)
			{
				FailureConnection(ex);
			}
		}
		
		/// <summary>
		/// Teardown order: cancel file operations, unhook the communication, connection and phone
		/// events, destroy the connection context, then reset the path limit. It differs from the
		/// closed path only in calling CloseDevice and in ending with OnPhoneConnectionLost, which
		/// also tells the main form.
		/// </summary>
		protected void phoneConnection_Lost(object sender, CtxEventArgs e)
		{
			CancelAllFileOpperations();
			UnhookCommunicationEvents(e.Context);
			UnhookConnectionEvents(Phone.Connection);
			Phone.Connection.CloseDevice();
			UnhookPhoneEvents(Phone);
			communicationService.DestroyConnectionCtx(Phone);
			ResetMaxEFSPathLength();
			OnPhoneConnectionLost();
		}

		/// <summary>
		/// Same teardown as a lost connection but without CloseDevice, and it finishes with the UI
		/// reset alone.
		/// </summary>
		protected void phoneConnection_Closed(object sender, CtxEventArgs e)
		{
			CancelAllFileOpperations();
			UnhookCommunicationEvents(e.Context);
			UnhookConnectionEvents(Phone.Connection);
			UnhookPhoneEvents(Phone);
			communicationService.DestroyConnectionCtx(Phone);
			ResetMaxEFSPathLength();
			OnPhoneDisconnected();
		}
		#endregion


		#region Message events
		/// <summary>
		/// Every handler in this region drops a null e.Message. The as cast hands a payload of
		/// another type to the Receive method as null, so each Receive method must cope with null.
		/// </summary>
		protected void get_dirs_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveGetFoldersAnswer(e.Message.Message as dcp_efs_dir_list);
		}
		protected void get_files_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveGetFilesAnswer(e.Message.Message as dcp_efs_file_list);
		}

		protected void efs_dir_create_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveCreateFolderAnswer(e.Message.Message as dcp_efs_entry_descr);
		}

		protected void efs_dir_rename_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveRenameFolderAnswer(e.Message.Message as dcp_efs_double_entry);
		}

		protected void efs_dir_delete_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveDeleteFolderAnswer(e.Message.Message as dcp_efs_entry_descr);
		}

		protected void efs_file_rename_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveRenameFileAnswer(e.Message.Message as dcp_efs_double_entry);
		}

		protected void efs_file_delete_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveDeleteFileAnswer(e.Message.Message as dcp_efs_entry_descr);
		}

		protected void efs_file_put_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFilePutAnswer(e.Message.Message as dcp_efs_file_info);
		}

		protected void efs_file_get_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFileGetAnswer(e.Message.Message as dcp_efs_file_get);
		}

		/// <summary>
		/// Directory-entry and file-entry replies use the same dcp_efs_file_get payload type as
		/// file get.
		/// </summary>
		protected void efs_dir_entry_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveDirEntryAnswer(e.Message.Message as dcp_efs_file_get);
		}

		protected void efs_file_entry_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFileEntryAnswer(e.Message.Message as dcp_efs_file_get);
		}

		protected void efs_file_info_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFileInfoAnswer(e.Message.Message as dcp_efs_file_info);
		}

		protected void efs_file_ack_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFileAckAnswer(e.Message.Message as dcp_efs_file_ack);
		}

		protected void efs_file_data_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFileDataAnswer(e.Message.Message as dcp_efs_file_data);
		}

		/// <summary>
		/// Abort replies are read as dcp_efs_file_ack, the same type that the acknowledgement
		/// handler uses.
		/// </summary>
		protected void efs_file_abort_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveFileAbortAnswer(e.Message.Message as dcp_efs_file_ack);
		}
		protected void efs_status_msg_MessageChanged(object sender, MessageEventArgs e)
		{
			if (e.Message != null)
				ReceiveStatusAnswer(e.Message.Message as dcp_efs_status);
		}
		#endregion
		#region Tools events
		/// <summary>
		/// Dispatches on the tool key. Tree commands act on the first selected node, or on the
		/// active node when nothing is selected. Single-item list commands act on the focused item,
		/// while delete and download take the whole selection.
		/// </summary>
		protected void utbmEFSView_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case TOOL_SHOW_HIDE_FOLDERS:
					{
						// The tree and its splitter are shown or hidden together so that no empty
						// splitter is left visible.
						if (((StateButtonTool)e.Tool).Checked)
						{
							utTree.Visible = efsMainSplitter.Visible = true;
						}
						else
						{
							efsMainSplitter.Visible = utTree.Visible = false;
						}

						break;
					}

				case TOOL_LEVEL_UP:
					{
						GoToOneLevelUp((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				//Tree
				case "TREE_FOLDER_BROWSE":
					{
						BrowseFolder((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_FOLDER_EXPAND":
					{
						ExpandFolder((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_FOLDER_COLLAPSE":
					{
						CollapseFolder((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_FOLDER_RENAME":
					{
						RenameFolder((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_FOLDER_DELETE":
					{
						DeleteFolder((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_DOWNLOAD":
					{
						DownLoad((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_UPLOAD":
					{
						UpLoad((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				case "TREE_FOLDER_PROPERTIES":
					{
						ShowFolderProperties((utTree.SelectedNodes.Count > 0) ? utTree.SelectedNodes[0] : utTree.ActiveNode);
						break;
					}

				//List view
				case TOOL_LIST_VIEW_STYLE:
					{
						// do nothing
						break;
					}

				// The three style keys map to the List, Details and LargeIcon views; the parent
				// style tool itself does nothing.
				case TOOL_LIST_VIEW_STYLE_LIST:
					{
						SetListViewStyle(View.List);
						break;
					}

				case TOOL_LIST_VIEW_STYLE_DETAIL:
					{
						SetListViewStyle(View.Details);
						break;
					}

				case TOOL_LIST_VIEW_STYLE_ICONS:
					{
						SetListViewStyle(View.LargeIcon);
						break;
					}

				case TOOL_LIST_FOLDER_REFRESH:
					{
						// Refresh reloads the tree's active node and ignores the selection.
						PopulateFoldersFilesCollection(utTree.ActiveNode);
						break;
					}

				case "LIST_FOLDER_NEW":
					{
						CreateFolder();
						break;
					}

				case "LIST_DELETE_SELECTED":
					{
						DeleteSelected(ulvList.SelectedItems);
						break;
					}

				case "LIST_FOLDER_BROWSE":
					{
						BrowseFolder(ulvList.FocusedItem);
						break;
					}

				case "LIST_FOLDER_DELETE":
					{
						DeleteFolder(ulvList.FocusedItem);
						break;
					}

				case "LIST_FOLDER_RENAME":
					{
						RenameFolder(ulvList.FocusedItem);
						break;
					}

				case "LIST_FOLDER_PROPERTIES":
					{
						ShowFolderProperties(ulvList.FocusedItem);
						break;
					}

				case "LIST_FILE_DELETE":
					{
						DeleteFile(ulvList.FocusedItem);
						break;
					}

				case "LIST_FILE_RENAME":
					{
						RenameFile(ulvList.FocusedItem);
						break;
					}

				case "LIST_FILE_PROPERTIES":
					{
						ShowFileProperties(ulvList.FocusedItem);
						break;
					}

				case "LIST_DOWNLOAD":
					{
						DownLoad(ulvList.SelectedItems);
						break;
					}

				case "LIST_UPLOAD":
					{
						// List upload targets the folder that is active in the tree, not any list
						// item.
						UpLoad(utTree.ActiveNode);
						break;
					}
			}
		}
		#endregion
	}
}
