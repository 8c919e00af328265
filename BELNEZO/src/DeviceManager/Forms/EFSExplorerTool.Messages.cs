/*
 * Handles the EFS side of the explorer: builds and sends requests to list, create, rename and
 * delete entries, read and set properties and move file data, and applies the replies to the tree,
 * the list view and the copy progress dialogs. Each send method checks that its message object has
 * a connection, fills a new payload whose name_len is the path's character count, and sends it.
 * Replies are matched to pending work through shared dictionaries: efsFilesList buffers multi-part
 * file listings by parent path, copyDlgList maps a transfer handle to its progress dialog, and
 * operationList maps a handle to its open file operation. Downloads advance by acking each
 * received data block with the new offset until the size is reached. Uploads advance by sending up
 * to 512 bytes per ack reply until the stream ends, and then the next queued file is started.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using BELNEZO.Communication.Messages;
using BELNEZO.Communication;
using BELNEZO.Core.EFS;
using BELNEZO.Forms.Dialogs;
using BELNEZO.Forms.Pads;
using Infragistics.Shared;
using static BELNEZO.Communication.ComProxyNative;
using System.IO;
using System.Drawing;
using System.Threading;

namespace BELNEZO.DeviceManager.Forms
{
    /// <summary>
    /// Provides functionality for browsing the file system.
    /// </summary>
    public partial class EFSExplorerTool : BaseTool
    {
        #region EFS Messages (receive/send)

        /// <summary>
        /// EFS Get Files Answer.
        /// </summary>
        private void ReceiveGetFilesAnswer(dcp_efs_file_list message)
        {
            // A null reply returns before the try block and before the wait cursor is set, so
            // there is nothing to reset.
            if (message == null)
                return;

            Application.UseWaitCursor = true;

            try
            {
                // A listing can arrive in several parts, so entries are gathered per parent path
                // and every part of one reply lands in the same list, which the first part
                // creates.
                if (!efsFilesList.ContainsKey(message.parent.name))
                    efsFilesList.Add(message.parent.name, new List<EFSNode>());
                List<EFSNode> efsFilesLst = efsFilesList[message.parent.name];

                foreach (dcp_efs_file_info info in message.files)
                {
                    // Each entry's parent path is built from the reply's parent name: a
                    // one-character parent name gets the separator as the second part, any longer
                    // name an empty string. Wire fields are cast to the types EFSNode expects,
                    // e.g. num_links to UInt32 and mode to UInt16.
                    efsFilesLst.Add(new EFSNode(info.name, EFSPath.Combine(message.parent.name, message.parent.name.Length == 1 ? EFSPath.DirectorySeparatorChar.ToString() : string.Empty),
                        info.info.size, (UInt32)info.info.num_links, (UInt16)info.info.mode, (EFSFileAttributes)info.info.attributes, (EFSFileBuffering)info.info.bufferable,
                        (EFSFileCleanup)info.info.cleanup, info.info.create_time, info.info.modify_time, info.info.access_time));
                }

                // Only the part numbered DCP_MSG_LAST completes the listing. Earlier parts return
                // here, and the finally block still runs, so the wait cursor is cleared after
                // every part.
                if (message.info.msg_no != ComProxyNative.DCP_MSG_LAST)
                    return;

                // The tree node is looked up by the same path key. If it is missing or no longer
                // active, the buffered entries stay in efsFilesList until a later
                // PopulateFoldersFilesCollection for the active node removes them.
                UltraTreeNode activeNode = utTree.GetNodeByKey(message.parent.name);
                if (activeNode == null || !activeNode.IsActive)
                    return;
                // BeginUpdate suspends list repainting while items are added. The matching
                // EndUpdate is in the finally block, so an exception cannot leave the list frozen.
                ulvList.BeginUpdate();

                UltraTreeNodesCollection nodes = activeNode.Nodes;
                ListView.ListViewItemCollection activeNodeData = ulvList.Items;

                if (efsFilesLst != null)
                {
                    // Entries are sorted with EFSNodeComparer.Compare before GetItem turns them
                    // into list items, so the list shows that order rather than the order the
                    // parts arrived in.
                    efsFilesLst.Sort(EFSNodeComparer.Compare);

                    foreach (EFSNode file in efsFilesLst)
                        activeNodeData.Add(GetItem(file));
                }

                // The buffer is dropped once it is displayed, so a later listing of the same path
                // starts empty. The local reference still holds the entries for the count set
                // below.
                efsFilesList.Remove(message.parent.name);

                // The expansion arrow depends on whether the tree node already has child nodes,
                // not on the file entries just listed.
                activeNode.Override.ShowExpansionIndicator = activeNode.HasNodes ? ShowExpansionIndicator.CheckOnDisplay : ShowExpansionIndicator.Never;

                // The node's file count is the number of entries gathered across all parts; for
                // example, parts of 10, 10 and 4 entries give 24.
                if (activeNode.Tag != null && activeNode.Tag is EFSNode)
                    ((EFSNode)activeNode.Tag).Properties.FilesNum = (uint)efsFilesLst.Count;
            }
            catch (Exception e)
            {
                // Errors raised while building the list are written to the log pad and are not
                // passed on to the caller.
                LogViewerPad.AddInternalErrorEvent(Name, e);
            }
            finally
            {
                ulvList.EndUpdate();
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Send EFS Create Directory.
        /// </summary>
        /// <param name="path">Path to directory</param>
        private void SendCreateFolderMsg(string path)
        {
            // Each send method returns without logging when its message object or its connection
            // is absent, so a request made while disconnected is dropped.
            if (efs_dir_create_msg == null || efs_dir_create_msg.Connection == null)
                return;

            dcp_efs_entry_descr data_source = new dcp_efs_entry_descr();
            data_source.name = path;
            // name_len carries the path's character count, e.g. "/data/logs" gives 10. The path
            // must not be null, because its Length is read here.
            data_source.info.name_len = (UInt32)data_source.name.Length;
            efs_dir_create_msg.Message = data_source;
            efs_dir_create_msg.Connection.SendMessage(efs_dir_create_msg);

            // Thread.Sleep blocks the calling thread for 100 ms after the send and before the
            // request is logged.
            System.Threading.Thread.Sleep(100);
            LogViewerPad.AddInternalInformationEvent(Name, "Create folder: " + path);
        }
        /// <summary>
        /// EFS Create Directory Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveCreateFolderAnswer(dcp_efs_entry_descr message)
        {

        }
        /// <summary>
        /// Send EFS Delete Directory.
        /// </summary>
        /// <param name="path">Path to directory</param>
        private void SendDeleteFolderMsg(string path)
        {
            if (efs_dir_delete_msg == null || efs_dir_delete_msg.Connection == null)
                return;

            // A failed DCP_EFS_RMDIR status reply is reported by ReceiveStatusAnswer with a log
            // entry and a message box.
            dcp_efs_entry_descr data_source = new dcp_efs_entry_descr();
            data_source.name = path;
            data_source.info.name_len = (UInt32)data_source.name.Length;
            efs_dir_delete_msg.Message = data_source;
            efs_dir_delete_msg.Connection.SendMessage(efs_dir_delete_msg);

            LogViewerPad.AddInternalInformationEvent(Name, "Delete folder: " + path);
        }

        /// <summary>
        /// EFS Delete Directory Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveDeleteFolderAnswer(dcp_efs_entry_descr message)
        {
        }
        /// <summary>
        /// Send EFS Rename Directory.
        /// </summary>
        /// <param name="oldPath">Old path to directory</param>
        /// <param name="newPath">New path to directory</param>
        private void SendRenameFolderMsg(string oldPath, string newPath)
        {
            if (efs_dir_rename_msg == null || efs_dir_rename_msg.Connection == null)
                return;

            // Rename uses a two-entry payload. The old and new paths each carry their own
            // name_len; for example, "/a" renamed to "/bb" gives 2 and 3.
            dcp_efs_double_entry data_source = new dcp_efs_double_entry();
            data_source.old_entry.name = oldPath;
            data_source.old_entry.info.name_len = (UInt32)data_source.old_entry.name.Length;
            data_source.new_entry.name = newPath;
            data_source.new_entry.info.name_len = (UInt32)data_source.new_entry.name.Length;
            efs_dir_rename_msg.Message = data_source;
            // A status reply for DCP_EFS_RENAME_DIR makes ReceiveStatusAnswer reload the active
            // node's folders and files, whatever its status value.
            efs_dir_rename_msg.Connection.SendMessage(efs_dir_rename_msg);

            System.Threading.Thread.Sleep(100);

            LogViewerPad.AddInternalInformationEvent(Name, "Rename folder: " + oldPath + " to " + newPath);
        }
        /// <summary>
        /// EFS Rename Directory Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveRenameFolderAnswer(dcp_efs_double_entry message)
        {
        }
        /// <summary>
        /// Send EFS Rename File.
        /// </summary>
        /// <param name="oldPath">Old path to file</param>
        /// <param name="newPath">New path to file</param>
        private void SendRenameFileMsg(string oldPath, string newPath)
        {
            if (efs_file_rename_msg == null || efs_file_rename_msg.Connection == null)
                return;

            // Uses the same two-entry layout as the folder rename, and a DCP_EFS_RENAME_FILE
            // status reply also triggers a reload of the active node.
            dcp_efs_double_entry data_source = new dcp_efs_double_entry();
            data_source.old_entry.name = oldPath;
            data_source.old_entry.info.name_len = (UInt32)data_source.old_entry.name.Length;
            data_source.new_entry.name = newPath;
            data_source.new_entry.info.name_len = (UInt32)data_source.new_entry.name.Length;
            efs_file_rename_msg.Message = data_source;
            efs_file_rename_msg.Connection.SendMessage(efs_file_rename_msg);

            LogViewerPad.AddInternalInformationEvent(Name, "Rename file: " + oldPath + " to " + newPath);
        }
        /// <summary>
        /// EFS Rename File Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveRenameFileAnswer(dcp_efs_double_entry message)
        {
        }
        /// <summary>
        /// Send EFS Delete File.
        /// </summary>
        /// <param name="path">Path to file</param>
        private void SendDeleteFileMsg(string path)
        {
            if (efs_file_delete_msg == null || efs_file_delete_msg.Connection == null)
                return;

            // The file delete reuses the single-entry payload of the folder requests; only the
            // message object differs.
            dcp_efs_entry_descr data_source = new dcp_efs_entry_descr();
            data_source.name = path;
            data_source.info.name_len = (UInt32)data_source.name.Length;
            efs_file_delete_msg.Message = data_source;
            efs_file_delete_msg.Connection.SendMessage(efs_file_delete_msg);

            System.Threading.Thread.Sleep(100);

            LogViewerPad.AddInternalInformationEvent(Name, "Delete file: " + path);
        }
        /// <summary>
        /// EFS Delete File Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveDeleteFileAnswer(dcp_efs_entry_descr message)
        {
        }
        /// <summary>
        /// Send EFS Put File Start.
        /// </summary>
        /// <param name="handle">File handle</param>
        /// <param name="path">Path to file</param>
        /// <param name="size">size of the file</param>
        private void SendFilePutMsg(UInt32 handle, string path, UInt32 size)
        {
            if (efs_file_put_msg == null || efs_file_put_msg.Connection == null)
                return;

            // Starts an upload. The handle identifies the transfer in later ack and data messages,
            // and size gives the total byte count. The data blocks are sent from
            // ReceiveFileAckAnswer, one block per ack reply whose handle is in operationList.
            dcp_efs_file_info data_source = new dcp_efs_file_info();
            data_source.info.handle = handle;
            data_source.name = path;
            data_source.info.name_len = (UInt32)data_source.name.Length;
            data_source.info.size = size;
            efs_file_put_msg.Message = data_source;
            efs_file_put_msg.Connection.SendMessage(efs_file_put_msg);
        }
        /// <summary>
        /// EFS Put file answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFilePutAnswer(dcp_efs_file_info message)
        {
        }
        /// <summary>
        /// Send EFS Get File Start.
        /// </summary>
        /// <param name="handle">File handle</param>
        /// <param name="path">Path to file</param>
        private void SendFileGetMsg(UInt32 handle, string path)
        {
            if (efs_file_get_msg == null || efs_file_get_msg.Connection == null)
                return;

            // Starts a download. Replies whose handle is in operationList drive the transfer:
            // ReceiveFileInfoAnswer sets the size and sends the first ack, and
            // ReceiveFileDataAnswer writes each block.
            dcp_efs_file_get data_source = new dcp_efs_file_get();
            data_source.info.handle = handle;
            data_source.f_name.name = path;
            data_source.f_name.info.name_len = (UInt32)data_source.f_name.name.Length;
            efs_file_get_msg.Message = data_source;
            efs_file_get_msg.Connection.SendMessage(efs_file_get_msg);
        }
        /// <summary>
        /// EFS Get File answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFileGetAnswer(dcp_efs_file_get message)
        {
        }
        /// <summary>
        /// Send EFS mget folder tree.
        /// </summary>
        /// <param name="handle">File handle</param>
        /// <param name="path">Path to file</param>
        private void SendDirEntryMsg(UInt32 handle, string path)
        {
            if (efs_dir_entry_msg == null || efs_dir_entry_msg.Connection == null)
                return;

            // The folder-tree request reuses the dcp_efs_file_get payload. ReceiveDirEntryAnswer
            // and ReceiveFileEntryAnswer look up their replies in copyDlgList by handle, so the
            // handle must be the key of the copy dialog that drives this copy.
            dcp_efs_file_get data_source = new dcp_efs_file_get();
            data_source.info.handle = handle;
            data_source.f_name.name = path;
            data_source.f_name.info.name_len = (UInt32)data_source.f_name.name.Length;
            efs_dir_entry_msg.Message = data_source;
            efs_dir_entry_msg.Connection.SendMessage(efs_dir_entry_msg);

            System.Threading.Thread.Sleep(100);
            LogViewerPad.AddInternalInformationEvent(Name, "Get folder tree: " + path);
        }
        /// <summary>
        /// EFS Get folder tree answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveDirEntryAnswer(dcp_efs_file_get message)
        {
            // Each reply names one folder relative to the copy source. A reply whose handle has no
            // dialog, or whose name is empty, is ignored.
            if (message != null)
            {
                if (copyDlgList.ContainsKey(message.info.handle))
                {
                    EFSFileCopyProgressDialog dlg = copyDlgList[message.info.handle];
                    if (dlg != null && message.f_name.info.name_len > 0)
                    {
                        // The reply name, after FixEFSPath, is joined to the source root.
                        // GetPCPath then places that EFS path at the same relative location under
                        // the local destination root.
                        string srcPath = EFSPath.Combine(dlg.SourceRootFolder, EFSPath.FixEFSPath(message.f_name.name));
                        string dstPath = EFSPath.GetPCPath(dlg.DestinationRootFolder, dlg.SourceRootFolder, srcPath);

                        // Directory.CreateDirectory also creates missing parent folders and does
                        // nothing if the folder already exists. I/O or permission errors are
                        // logged, and later replies are still handled.
                        try
                        {
                            // Create new folder
                            Directory.CreateDirectory(dstPath);
                            LogViewerPad.AddInternalInformationEvent(Name, "Create folder: " + dstPath);
                        }
                        catch (Exception e)
                        {
                            LogViewerPad.AddInternalErrorEvent(Name, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// EFS Get folder answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFileEntryAnswer(dcp_efs_file_get message)
        {
            // File-entry replies name the files to copy, one per message. Each non-empty name
            // becomes an EFSWorkItem queued on the dialog that owns the handle.
            if (message != null)
            {
                if (copyDlgList.ContainsKey(message.info.handle))
                {
                    EFSFileCopyProgressDialog dlg = copyDlgList[message.info.handle];
                    if (dlg != null && message.f_name.info.name_len > 0)
                    {
                        string srcPath = EFSPath.Combine(dlg.SourceRootFolder, EFSPath.FixEFSPath(message.f_name.name));
                        string dstPath = EFSPath.GetPCPath(dlg.DestinationRootFolder, dlg.SourceRootFolder, srcPath);

                        // The work item pairs the device source path with a local destination
                        // path, mapped the same way as the folders are.
                        EFSWorkItem item = new EFSWorkItem(srcPath, dstPath);
                        dlg.WorkListEnqueue(item);
                    }

                    // A reply with name_len 0 calls DownLoadNextFile for the dialog. Non-empty
                    // replies only queue work.
                    if (message.f_name.info.name_len == 0)
                        DownLoadNextFile(dlg);
                }
            }
        }


        /// <summary>
        /// Send EFS Get File Properties.
        /// </summary>
        /// <param name="path">Path to file</param>
        private void SendFileGetInfoMsg(string path)
        {
            if (efs_file_info_msg == null || efs_file_info_msg.Connection == null)
                return;

            dcp_efs_file_info data_source = new dcp_efs_file_info();
            // Property reads and writes share efs_file_info_msg. This read request uses handle 1,
            // zeroes every info field and sends only the path and its length.
            data_source.info.handle = 1;
            data_source.info.size = 0;
            data_source.info.attributes = 0;
            data_source.info.bufferable = 0;
            data_source.info.cleanup = 0;
            data_source.info.num_links = 0;
            data_source.info.mode = 0;
            data_source.info.create_time = 0;
            data_source.info.modify_time = 0;
            data_source.info.access_time = 0;
            data_source.name = path;
            data_source.info.name_len = (UInt32)data_source.name.Length;
            efs_file_info_msg.Message = data_source;
            efs_file_info_msg.Connection.SendMessage(efs_file_info_msg);

            LogViewerPad.AddInternalInformationEvent(Name, "Get file properties: " + path);
        }
        /// <summary>
        /// Send EFS Set File Properties.
        /// </summary>
        /// <param name="path">Path to file</param>
        /// <param name="attributes">Newly set attributes: hidden, system, archive, readonly</param>
        /// <param name="bufferable">Set buffering/caching</param>
        /// <param name="cleanup">Set cleanup behavior</param>
        private void SendFileSetInfoMsg(string path, EFSFileAttributes attributes, EFSFileBuffering bufferable, EFSFileCleanup cleanup, uint create_time, uint modify_time, uint access_time)
        {
            if (efs_file_info_msg == null || efs_file_info_msg.Connection == null)
                return;

            dcp_efs_file_info data_source = new dcp_efs_file_info();
            // This request uses handle 2, against 1 in the read request. The attributes,
            // buffering, cleanup and the three times come from the arguments, while size, links
            // and mode stay zero.
            data_source.info.handle = 2;
            data_source.info.size = 0;
            // The enums are cast to byte, so only their low eight bits reach the message.
            data_source.info.attributes = (byte)attributes;
            data_source.info.bufferable = (byte)bufferable;
            data_source.info.cleanup = (byte)cleanup;
            data_source.info.num_links = 0;
            data_source.info.mode = 0;
            data_source.info.create_time = create_time;
            data_source.info.modify_time = modify_time;
            data_source.info.access_time = access_time;
            data_source.name = path;
            data_source.info.name_len = (UInt32)data_source.name.Length;
            efs_file_info_msg.Message = data_source;
            efs_file_info_msg.Connection.SendMessage(efs_file_info_msg);

            LogViewerPad.AddInternalInformationEvent(Name, "Set file properties: " + path);
        }
        /// <summary>
        /// EFS Get File Properties Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFileInfoAnswer(dcp_efs_file_info message)
        {
            // One reply serves two purposes. It refreshes a visible list item whose key equals the
            // reply's name, and, when its handle belongs to an operation in operationList, it
            // starts the data transfer.
            if (message != null)
            {
                // ContainsKey and IndexOfKey compare the list items' Name with the reply's name,
                // so a reply for a path that is no longer shown updates no item.
                if (ulvList.Items.ContainsKey(message.name))
                {
                    int index = ulvList.Items.IndexOfKey(message.name);
                    if (index >= 0)
                    {
                        ListViewItem item = ulvList.Items[index];
                        EFSNode node = item.Tag as EFSNode;
                        if (node != null)
                        {
                            // The wire fields are copied into the node's properties with the same
                            // casts that are used when a listing is built.
                            node.Properties.Size = message.info.size;
                            node.Properties.LinksNum = (UInt32)message.info.num_links;
                            node.Properties.Mode = (UInt16)message.info.mode;
                            node.Properties.Attributes = (EFSFileAttributes)message.info.attributes;
                            node.Properties.Buffering = (EFSFileBuffering)message.info.bufferable;
                            node.Properties.Cleanup = (EFSFileCleanup)message.info.cleanup;
                            node.Properties.CreationTime = message.info.create_time;
                            node.Properties.ModificationTime = message.info.modify_time;
                            node.Properties.LastAccessTime = message.info.access_time;

                            // GetItem builds a new item from the updated node only so its column
                            // texts can be copied. The existing item keeps its position, tag and
                            // selection.
                            ListViewItem newItem = GetItem(node);
                            // Folders refresh only column 2, while files refresh columns 2 through
                            // 8. These indexes must match the column order that GetItem produces.
                            if (node.IsFolder)
                            {
                                item.SubItems[2].Text = newItem.SubItems[2].Text;
                            }
                            else
                            {
                                item.SubItems[2].Text = newItem.SubItems[2].Text;
                                item.SubItems[3].Text = newItem.SubItems[3].Text;
                                item.SubItems[4].Text = newItem.SubItems[4].Text;
                                item.SubItems[5].Text = newItem.SubItems[5].Text;
                                item.SubItems[6].Text = newItem.SubItems[6].Text;
                                item.SubItems[7].Text = newItem.SubItems[7].Text;
                                item.SubItems[8].Text = newItem.SubItems[8].Text;
                            }
                        }

                    }
                }

                if (operationList.ContainsKey(message.info.handle))
                {
                    // UserState must be the operation's EFSFileCopyProgressDialog. It is cast
                    // directly, so any other type throws InvalidCastException.
                    EFSFileOperation operation = operationList[message.info.handle];
                    operation.SetSize(message.info.size);
                    ((EFSFileCopyProgressDialog)operation.UserState).UpdateStatusInfo("Download", operation.SourcePath, operation.DestinationPath, operation.Size);
                    // The first ack carries the stream's current position as the offset to send
                    // from. Later acks come from ReceiveFileDataAnswer.
                    SendFileAckMsg(operation.Handle, (UInt32)operation.Stream.Position);
                    // A zero-byte file needs no data blocks, so the local stream is closed, the
                    // operation is removed and the next queued download starts at once.
                    if (operation.Size == 0)
                    {
                        if (operation.Stream != null)
                            operation.Stream.Close();
                        operationList.Remove(message.info.handle);
                        LogViewerPad.AddInternalInformationEvent(Name, "Download Complete. Source: " + operation.SourcePath + " Destination: " + operation.DestinationPath);
                        DownLoadNextFile((EFSFileCopyProgressDialog)operation.UserState);
                    }
                }

            }
        }
        /// <summary>
        /// Send EFS Ack File Operation.
        /// </summary>
        /// <param name="handle">File handle</param>
        /// <param name="offset">Current offset</param>
        private void SendFileAckMsg(UInt32 handle, UInt32 offset)
        {
            if (efs_file_ack_msg == null || efs_file_ack_msg.Connection == null)
                return;

            // param carries the byte offset. SendFileAbortMsg sends the same dcp_efs_file_ack type
            // with param 0 through a different message object.
            dcp_efs_file_ack data_source = new dcp_efs_file_ack();
            data_source.handle = handle;
            data_source.param = offset;
            efs_file_ack_msg.Message = data_source;
            efs_file_ack_msg.Connection.SendMessage(efs_file_ack_msg);
        }
        /// <summary>
        /// EFS Ack File Operation Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFileAckAnswer(dcp_efs_file_ack message)
        {
            // Each ack reply for an upload handle either finishes the file or sends the next
            // block, so an upload advances one block per round trip.
            if (message != null && operationList.ContainsKey(message.handle))
            {
                EFSFileOperation operation = operationList[message.handle];
                // The upload ends when there is no stream, the stream is fully read or it can no
                // longer be read. The stream is then closed, the handle is removed and
                // UpLoadNextFile is called for the same dialog.
                if (operation.Stream == null || (operation.Stream != null && (operation.Stream.Position >= operation.Stream.Length || !operation.Stream.CanRead)))
                {
                    if (operation.Stream != null)
                        operation.Stream.Close();
                    operationList.Remove(message.handle);
                    LogViewerPad.AddInternalInformationEvent(Name, "Upload Complete. Source: " + operation.SourcePath + " Destination: " + operation.DestinationPath);
                    UpLoadNextFile((EFSFileCopyProgressDialog)operation.UserState);
                }
                else
                {
                    // Blocks are at most 512 bytes. With a 1300-byte file at position 1024, the
                    // buffer is 276 bytes, Offset becomes 1024 and the progress moves to 1300.
                    byte[] buffer = new byte[Math.Min(operation.Stream.Length - operation.Stream.Position, 512L)];
                    // Offset is read before Read advances the position, so it is the start of this
                    // block, and SendFileDataMsg sends it with the data.
                    operation.Offset = (UInt32)operation.Stream.Position;
                    operation.Stream.Read(buffer, 0, buffer.Length);
                    ((EFSFileCopyProgressDialog)operation.UserState).StepIt(operation.Offset + buffer.Length);
                    SendFileDataMsg(operation.Handle, buffer, operation.Offset, (UInt32)buffer.Length);
                }
            }
        }
        /// <summary>
        /// Send EFS File Data.
        /// </summary>
        /// <param name="handle">File handle</param>
        /// <param name="buffer">data to send</param>
        /// <param name="offset">current offset</param>
        /// <param name="count">data size</param>
        private void SendFileDataMsg(UInt32 handle, byte[] buffer, UInt32 offset, UInt32 count)
        {
            if (efs_file_data_msg == null || efs_file_data_msg.Connection == null)
                return;

            dcp_efs_file_data data_source = new dcp_efs_file_data();
            data_source.info.handle = handle;
            data_source.data = buffer;
            data_source.info.offset = offset;
            // info.length is count, which the caller here sets to the buffer's length.
            data_source.info.length = count;
            efs_file_data_msg.Message = data_source;
            efs_file_data_msg.Connection.SendMessage(efs_file_data_msg);
        }
        /// <summary>
        /// EFS File Data Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFileDataAnswer(dcp_efs_file_data message)
        {
            // Each data reply for a download handle is written at the local stream's current
            // position. The message's own offset is not read, so blocks are written in the order
            // they arrive.
            if (message != null && operationList.ContainsKey(message.info.handle))
            {
                EFSFileOperation operation = operationList[message.info.handle];
                operation.Stream.Write(message.data, 0, (int)message.info.length);
                operation.Offset = (UInt32)operation.Stream.Position;
                ((EFSFileCopyProgressDialog)operation.UserState).StepIt(operation.Offset);
                // For a 1000-byte file in 512-byte blocks, the first block leaves Offset at 512
                // and an ack for 512 is sent. The second block adds 488 bytes, Offset reaches
                // 1000, and the download completes.
                if (operation.Offset >= operation.Size)
                {
                    // On completion the stream is closed first; then the handle is removed and the
                    // next queued download begins.
                    operation.Stream.Close();

                    operationList.Remove(message.info.handle);
                    LogViewerPad.AddInternalInformationEvent(Name, "Download Complete. Source: " + operation.SourcePath + " Destination: " + operation.DestinationPath);
                    DownLoadNextFile((EFSFileCopyProgressDialog)operation.UserState);
                }
                else
                    SendFileAckMsg(operation.Handle, operation.Offset);
            }
        }
        /// <summary>
        /// Send EFS Abort File Operation.
        /// </summary>
        /// <param name="handle">File handle</param>
        private void SendFileAbortMsg(UInt32 handle)
        {
            if (efs_file_abort_msg == null || efs_file_abort_msg.Connection == null)
                return;

            // Abort reuses the ack payload with param 0 and identifies the transfer only by its
            // handle.
            dcp_efs_file_ack data_source = new dcp_efs_file_ack();
            data_source.handle = handle;
            data_source.param = 0;
            efs_file_abort_msg.Message = data_source;
            efs_file_abort_msg.Connection.SendMessage(efs_file_abort_msg);
            LogViewerPad.AddInternalInformationEvent(Name, "Abort file operation");
        }
        /// <summary>
        /// EFS Abort File Operation Answer.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveFileAbortAnswer(dcp_efs_file_ack message)
        {
            if (message != null && operationList.ContainsKey(message.handle))
            {
                // The operation is fetched before AbortFileOpperation runs, and its paths and
                // dialog are used after that call.
                EFSFileOperation operation = operationList[message.handle];
                AbortFileOpperation(message.handle);
                // The direction follows from the destination. An EFS destination means an upload,
                // so the next upload is started; any other destination continues with downloads.
                if (EFSPath.IsEFSPath(operation.DestinationPath))
                {
                    UpLoadNextFile((EFSFileCopyProgressDialog)operation.UserState);
                }
                else
                {
                    DownLoadNextFile((EFSFileCopyProgressDialog)operation.UserState);
                }
                LogViewerPad.AddInternalInformationEvent(Name, "Operation aborted for file: " + operation.SourcePath);
                // MessageBox.Show is modal, so the handler returns only after the user closes the
                // box. The next transfer has already been started by then.
                MessageBox.Show("Operation aborted for file: " + operation.SourcePath, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Send status.
        /// </summary>
        /// <param name="message">Response</param>
        private void ReceiveStatusAnswer(dcp_efs_status message)
        {
            if (message != null)
            {
                // The command code is mapped to a readable label that is used only in the failure
                // messages below; unknown codes get "Unknown".
                string command = string.Empty;
                switch ((DCP_MESSAGES)message.cmd)
                {
                    case DCP_MESSAGES.DCP_EFS_INFO:
                        command = "Get EFS Info";
                        break;
                    case DCP_MESSAGES.DCP_EFS_STATUS:
                        command = "Get EFS Status";
                        break;
                    case DCP_MESSAGES.DCP_EFS_GET_DIR_LIST:
                        command = "Get Directory List";
                        break;
                    case DCP_MESSAGES.DCP_EFS_MKDIR:
                        command = "Create Directory";
                        break;
                    case DCP_MESSAGES.DCP_EFS_RMDIR:
                        command = "Delete Directory";
                        break;
                    case DCP_MESSAGES.DCP_EFS_RENAME_DIR:
                        command = "Rename Directory";
                        // After a directory or file rename, the active node's folders and files
                        // are requested again whatever the status value, so the view shows the
                        // names the device now holds.
                        PopulateFoldersFilesCollection(utTree.ActiveNode);
                        break;
                    case DCP_MESSAGES.DCP_EFS_GET_FILE_LIST:
                        command = "Get File List";
                        break;
                    case DCP_MESSAGES.DCP_EFS_GET_FILE_INFO:
                        command = "Get File Properties";
                        break;
                    case DCP_MESSAGES.DCP_EFS_RM_FILE:
                        command = "Delete File";
                        break;
                    case DCP_MESSAGES.DCP_EFS_RENAME_FILE:
                        command = "Rename File";
                        PopulateFoldersFilesCollection(utTree.ActiveNode);
                        break;
                    case DCP_MESSAGES.DCP_EFS_COPY_FILE:
                        command = "Copy File";
                        break;
                    case DCP_MESSAGES.DCP_EFS_GET_FILE:
                        command = "Get File";
                        break;
                    case DCP_MESSAGES.DCP_EFS_PUT_FILE:
                        command = "Put File";
                        break;
                    case DCP_MESSAGES.DCP_EFS_ACK_FILE:
                        command = "Acknowledgement File";
                        break;
                    case DCP_MESSAGES.DCP_EFS_FILE_DATA:
                        command = "File data block";
                        break;
                    case DCP_MESSAGES.DCP_EFS_ABORT_FILE:
                        command = "user/program abort";
                        break;
                    case DCP_MESSAGES.DCP_EFS_GET_DIR_ENTRY:
                        command = "Get Directory & File tree";
                        break;
                    case DCP_MESSAGES.DCP_EFS_GET_DIR_FILE_ENTRY:
                        command = "Get File List";
                        break;
                    default:
                        command = "Unknown";
                        break;
                }

                // Only status 1 counts as a failure, and any other value passes without a message.
                if (message.status == 1)
                {
                    LogViewerPad.AddInternalErrorEvent(Name, string.Format("Operation '{0}' Failed", command));
                    MessageBox.Show("Failed: " + command, "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The wait cursor is cleared on every status reply, including a null one, because the
            // check above never returns early.
            Application.UseWaitCursor = false;
        }
        #endregion

        #region Actions

        /// <summary>
        /// Forses to send message to recive list of folders and files from the selected path.
        /// </summary>
        /// <param name="node">EFS node</param>
        private void PopulateFoldersFilesCollection(UltraTreeNode node)
        {
            // A new folder list is requested for any node. A new file list is requested only for
            // the active node, because ReceiveGetFilesAnswer fills the list view only for the
            // active node.
            if (node != null)
            {
                // Any cached folder entries under this key are removed before the request is sent.
                if (efsFolderList.ContainsKey(node.Key))
                    efsFolderList.Remove(node.Key);

                SendGetFoldersMsg(node.Key);

                if (node.IsActive)
                {
                    // Buffered file entries for this key are removed first, so the new reply does
                    // not add to an earlier listing that was never displayed.
                    if (efsFilesList.ContainsKey(node.Key))
                        efsFilesList.Remove(node.Key);

                    SendGetFilesMsg(node.Key);
                }
            }
        }
        /// <summary>
        /// Go to parent node.
        /// </summary>
        /// <param name="node">EFS node</param>
        private void GoToOneLevelUp(UltraTreeNode node)
        {
            // Root-level nodes are left unchanged because they have no parent node to activate.
            if (node != null && !node.IsRootLevelNode)
                utTree.ActiveNode = node.Parent;
        }
        /// <summary>
        /// Change node
        /// </summary>
        /// <param name="node">EFS node</param>
        private void BrowseFolder(UltraTreeNode node)
        {
            // Assigning the node that is already active is skipped, so the active node does not
            // change.
            if (node != null && utTree.ActiveNode != node)
                utTree.ActiveNode = node;
        }
        /// <summary>
        /// Changes node.
        /// </summary>
        /// <param name="item">ListView node</param>
        private void BrowseFolder(ListViewItem item)
        {
            if (item != null)
            {
                // Only list items whose tag is a folder EFSNode are followed. The matching tree
                // node is found by using the item's Name as the tree key.
                EFSNode node = item.Tag as EFSNode;
                if (node != null && node.IsFolder)
                {
                    UltraTreeNode newNode = utTree.GetNodeByKey(item.Name);
                    if (newNode != null && utTree.ActiveNode != newNode)
                    {
                        // Tree events are switched off while the active node changes and expands,
                        // so the tree's event handlers do not run for these changes. The refresh
                        // is requested directly instead, and the earlier event state is restored
                        // afterwards.
                        bool oldEventState = utTree.EventManager.AllEventsEnabled;
                        utTree.EventManager.AllEventsEnabled = false;
                        utTree.ActiveNode = newNode;
                        utTree.ActiveNode.Expanded = true;

                        // A child keyed with the node's path plus "/Loading..." is a placeholder.
                        // If it exists, the children are cleared and the expansion indicator is
                        // forced on, so the folders from the new request can take their place.
                        if (utTree.ActiveNode.Nodes.Exists(utTree.ActiveNode.Key + "/Loading..."))
                        {
                            utTree.ActiveNode.Nodes.Clear();
                            utTree.ActiveNode.Override.ShowExpansionIndicator = ShowExpansionIndicator.Always;
                        }

                        PopulateFoldersFilesCollection(utTree.ActiveNode);
                        UpdateToolsStates();
                        utTree.EventManager.AllEventsEnabled = oldEventState;
                        // Selection is set after events are restored, so the change raises its
                        // events as usual.
                        utTree.ActiveNode.Selected = true;
                    }
                }
            }
        }
        /// <summary>
        /// Expands selected node
        /// </summary>
        /// <param name="node">EFS node</param>
        private void ExpandFolder(UltraTreeNode node)
        {
            if (node != null && !node.Expanded)
                node.Expanded = true;
        }
        /// <summary>
        /// Collapses selected node.
        /// </summary>
        /// <param name="node">EFS node</param>
        private void CollapseFolder(UltraTreeNode node)
        {
            if (node != null && node.Expanded)
                node.Expanded = false;
        }
        /// <summary>
        /// Creates a new folder with default values.
        /// </summary>
        private void CreateFolder()
        {
            // Label editing is enabled so the new item's name can be typed at once. The item
            // starts with the text "NewFolder" and that name's folder icon, and has no tag or key.
            ulvList.LabelEdit = true;

            ListViewItem item = ulvList.Items.Add("NewFolder", GetFolderIconIndex("NewFolder"));

            // BeginEdit starts in-place editing of the new item's label at once.
            item.BeginEdit();
        }
        /// <summary>
        /// Shows window (Properties) for the selected node.
        /// </summary>
        /// <param name="node">EFS node</param>
        private void ShowFolderProperties(UltraTreeNode node)
        {
            if (node != null)
            {
                // Only nodes whose tag is an EFSNode have properties to show. The dialog is modal,
                // and the using block disposes it once it closes.
                EFSNode eNode = node.Tag as EFSNode;

                if (eNode != null)
                {
                    using (EFSEntryPropertiesDialog form = new EFSEntryPropertiesDialog(eNode))
                        form.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Shows properties for the currently selected item to the user by displaying the Properties Dialog
        /// </summary>
        /// <param name="item">Currently selected item</param>
        private void ShowFolderProperties(ListViewItem item)
        {
            if (item != null)
            {
                EFSNode eNode = item.Tag as EFSNode;
                // From the list, properties are shown only for folder entries, and this overload
                // ignores file items.
                if (eNode != null && eNode.IsFolder)
                {
                    using (EFSEntryPropertiesDialog form = new EFSEntryPropertiesDialog(eNode))
                        form.ShowDialog();
                }
            }
        }
        #endregion
    }
}
