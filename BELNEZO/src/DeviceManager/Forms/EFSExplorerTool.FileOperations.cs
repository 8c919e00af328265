/*
 * Carries out the explorer's file-system actions on the handset's EFS: renaming, deleting, editing
 * properties, copying in both directions, cancelling copies, and wiring phone and connection
 * events. Tree nodes and list items both carry an EFSNode in Tag. A list item's Name is sent as
 * its EFS path and is also the key of its tree node, so several list-item overloads just look up
 * that node and delegate. Copies first build dictionaries from source to destination path and send
 * folder requests. They then queue EFSWorkItems on an EFSFileCopyProgressDialog, which is
 * registered in copyDlgList under its hash code. UpLoadNextFile and DownLoadNextFile each dequeue
 * one item, open the local stream, register an EFSFileOperation by handle in the dialog and in
 * operationList, and send a put or get message; the cancel methods drain those same queues and
 * abort each registered handle.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using System.IO;
using Infragistics.Win.UltraWinMaskedEdit;
using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.Forms.Dialogs;
using System.Drawing;
using BELNEZO.Communication;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.Forms.Pads;
using Infragistics.Win.UltraWinToolbars;
using BELNEZO.Core.EFS;
using BELNEZO.Core;
using BELNEZO.DeviceManager;
using System.Windows;
using BELNEZO.Forms;

namespace BELNEZO.DeviceManager.Forms
{
    public partial class EFSExplorerTool : BaseTool
    {
        // Option 1: ListView Path Selected > Action
        #region EFS Folder Operations
        private void RenameFolder(UltraTreeNode node)
        {
            //do nothing
            return;
        }

        /// <summary>
        /// Starts an in-place rename of a folder entry; items whose Tag is not a folder EFSNode are
        /// ignored. LabelEdit must be on before BeginEdit, because a ListView refuses to begin
        /// editing a label otherwise. It stays on after this call, and this method only opens the
        /// editor.
        /// </summary>
        private void RenameFolder(ListViewItem item)
        {
            if (item != null)
            {
                EFSNode efsNode = item.Tag as EFSNode;
                if (efsNode != null && efsNode.IsFolder)
                {
                    // Enable edit mode
                    ulvList.LabelEdit = true;

                    //Set focus and "BeginEdit" the item label. 
                    item.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Deletes a folder on the handset after a Yes/No confirmation, using node.Key as its EFS
        /// path. Root-level nodes and nodes whose Tag is not a folder EFSNode are never deleted. A
        /// null node does nothing, which lets the list-item overload pass an unmatched lookup
        /// straight in.
        /// </summary>
        private void DeleteFolder(UltraTreeNode node)
        {
            if (node != null && !node.IsRootLevelNode)
            {
                EFSNode efsNode = node.Tag as EFSNode;
                if (efsNode != null && efsNode.IsFolder)
                {
                    if (DialogResult.Yes == ConfirmFolderDelete(this, efsNode.Name))
                    {
                        Application.UseWaitCursor = true;
                        // The delete message goes out first. The selection then moves to the
                        // parent when no node is active or when the active node sits at the same
                        // or a deeper level than the deleted one, e.g. deleting a level-2 folder
                        // while a level-3 node is active. Only when the active node is shallower
                        // is the parent's listing rebuilt directly.
                        try
                        {
                            //delete folder on handset
                            SendDeleteFolderMsg(node.Key);

                            //selection handling
                            if (utTree.ActiveNode == null || (utTree.ActiveNode != null && utTree.ActiveNode.Level >= node.Level))
                            {
                                //set focus to parent or close to parent
                                utTree.ActiveNode = node.Parent;
                            }
                            else
                            {
                                PopulateFoldersFilesCollection(node.Parent);
                            }
                        }
                        finally
                        {
                            // Reset in finally so a throwing send or refresh does not leave the
                            // wait cursor on.
                            Application.UseWaitCursor = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the selected list entry to its tree node through item.Name; only folder entries are
        /// passed on, and a failed lookup ends in the node overload's null check.
        /// </summary>
        private void DeleteFolder(ListViewItem item)
        {
            if (item != null)
            {
                EFSNode efsNode = item.Tag as EFSNode;
                if (efsNode != null && efsNode.IsFolder)
                {
                    DeleteFolder(utTree.GetNodeByKey(item.Name));
                }
            }
        }
        #endregion

        #region EFS File Operations
        /// <summary>
        /// Same rename start as the folder overload, but only for entries whose EFSNode is not a
        /// folder.
        /// </summary>
        private void RenameFile(ListViewItem item)
        {
            if (item != null)
            {
                EFSNode efsNode = item.Tag as EFSNode;
                if (efsNode != null && !efsNode.IsFolder)
                {
                    // Enable edit mode
                    ulvList.LabelEdit = true;

                    //Set focus and "BeginEdit" the item label. 
                    item.BeginEdit();
                }
            }

        }

        /// <summary>
        /// Deletes one file after confirmation, sending item.Name as its EFS path.
        /// </summary>
        private void DeleteFile(ListViewItem item)
        {
            if (item != null)
            {
                EFSNode efsNode = item.Tag as EFSNode;
                if (efsNode != null && !efsNode.IsFolder)
                {
                    if (DialogResult.Yes == ConfirmFileDelete(this, efsNode.Name))
                    {
                        Application.UseWaitCursor = true;
                        try
                        {
                            //delete file on handset
                            SendDeleteFileMsg(item.Name);
                        }
                        finally
                        {
                            Application.UseWaitCursor = false;
                        }
                        // The listing of the active tree node is rebuilt after the cursor reset;
                        // it is reached only when the send did not throw, since an exception
                        // leaves through the finally block.
                        PopulateFoldersFilesCollection(utTree.ActiveNode);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the properties dialog for a file entry. When the dialog is closed with OK and the
        /// node's Properties report a change, all attributes and times are written back to the
        /// handset.
        /// </summary>
        private void ShowFileProperties(ListViewItem item)
        {
            if (item != null)
            {
                EFSNode efsNode = item.Tag as EFSNode;
                if (efsNode != null && !efsNode.IsFolder)
                {
                    using (EFSEntryPropertiesDialog dlg = new EFSEntryPropertiesDialog(efsNode))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK && efsNode.Properties.IsChanged)
                        {
                            // The three times are compared against uint.MaxValue before being cast
                            // to uint for the message. If any one of them is larger, nothing at
                            // all is sent and the edit is silently dropped.
                            if (efsNode.Properties.CreationTime <= uint.MaxValue &&
                                efsNode.Properties.ModificationTime <= uint.MaxValue &&
                                efsNode.Properties.LastAccessTime <= uint.MaxValue)
                            {
                                //Set all
                                SendFileSetInfoMsg(
                                    item.Name,
                                    efsNode.Properties.Attributes,
                                    efsNode.Properties.Buffering,
                                    efsNode.Properties.Cleanup,
                                    (uint)efsNode.Properties.CreationTime,
                                    (uint)efsNode.Properties.ModificationTime,
                                    (uint)efsNode.Properties.LastAccessTime);

                                // Requests the file's info again for the same path right after the
                                // set message.
                                SendFileGetInfoMsg(item.Name);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region EFS File Copy Operations
        /// <summary>
        /// Uploads local files into a handset folder; only folder nodes are accepted as targets,
        /// and node.Key is the destination EFS path. All names picked in ofdUpload go to
        /// CopyFilesToHandset together.
        /// </summary>
        private void UpLoad(UltraTreeNode node)
        {
            if (node != null)
            {
                EFSNode efsNode = node.Tag as EFSNode;
                if (efsNode != null && efsNode.IsFolder)
                {
                    if (ofdUpload.ShowDialog(this) == DialogResult.OK)
                    {
                        CopyFilesToHandset(ofdUpload.FileNames, node.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the tree node keyed by item.Name; the node overload ignores a null result or a
        /// node that is not a folder.
        /// </summary>
        private void UpLoad(ListViewItem item)
        {
            if (item != null)
            {
                UpLoad(utTree.GetNodeByKey(item.Name));
            }
        }

        /// <summary>
        /// Downloads the node's own entry as a one-element batch into the folder chosen in
        /// fbdDownload; a cancelled folder dialog copies nothing.
        /// </summary>
        private void DownLoad(UltraTreeNode node)
        {
            if (node != null)
            {
                EFSNode[] efsNodes = new EFSNode[1];
                efsNodes[0] = node.Tag as EFSNode;
                if (fbdDownload.ShowDialog(this) == DialogResult.OK)
                {
                    CopyFilesFromHandset(efsNodes, fbdDownload.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Same single-entry download for a list item; here the array is built only after the
        /// folder is chosen.
        /// </summary>
        private void DownLoad(ListViewItem item)
        {
            if (item != null)
            {
                if (fbdDownload.ShowDialog(this) == DialogResult.OK)
                {
                    EFSNode[] efsNodes = new EFSNode[1];
                    efsNodes[0] = item.Tag as EFSNode;
                    CopyFilesFromHandset(efsNodes, fbdDownload.SelectedPath);
                }
            }
        }

        /// <summary>
        /// Downloads all selected entries as one batch, so they share one progress dialog. An empty
        /// collection still shows the folder dialog, but CopyFilesFromHandset then does nothing for
        /// a zero-length array.
        /// </summary>
        private void DownLoad(ListView.SelectedListViewItemCollection items)
        {
            if (items != null)
            {
                if (fbdDownload.ShowDialog(this) == DialogResult.OK)
                {
                    // Sized to items.Count and filled in selection order.
                    EFSNode[] efsNodes = new EFSNode[items.Count];
                    int i = 0;
                    foreach (ListViewItem item in items)
                    {
                        efsNodes[i++] = item.Tag as EFSNode;
                    }
                    CopyFilesFromHandset(efsNodes, fbdDownload.SelectedPath);
                }
            }
        }
        #endregion

        #region EFS Multiple Operations
        /// <summary>
        /// Deletes every selected entry after one confirmation that shows the count. Each EFSNode
        /// decides between a folder and a file delete message; entries without an EFSNode are
        /// skipped silently.
        /// </summary>
        private void DeleteSelected(ListView.SelectedListViewItemCollection items)
        {
            if (items != null && items.Count > 0)
            {
                if (DialogResult.Yes == ConfirmMultipleDelete(this, items.Count))
                {
                    Application.UseWaitCursor = true;
                    try
                    {
                        EFSNode efsNode;
                        foreach (ListViewItem item in items)
                        {
                            efsNode = item.Tag as EFSNode;
                            if (efsNode != null)
                            {
                                if (efsNode.IsFolder)
                                {
                                    //delete folder on handset
                                    SendDeleteFolderMsg(item.Name);
                                }
                                else
                                {
                                    //delete file on handset
                                    SendDeleteFileMsg(item.Name);
                                }
                            }
                        }
                    }
                    finally
                    {
                        Application.UseWaitCursor = false;
                    }
                    // One refresh for the whole batch, after the cursor is reset; it is skipped if
                    // any send throws.
                    PopulateFoldersFilesCollection(utTree.ActiveNode);
                }
            }
        }
        #endregion

        #region EFS ListView Styles
        /// <summary>
        /// Assigns View only when it differs from the current one.
        /// </summary>
        private void SetListViewStyle(View view)
        {
            if (ulvList.View != view)
            {
                ulvList.View = view;
            }
        }
        #endregion

        #region EFS File Copy Helpers
        /// <summary>
        /// Joins two arrays, treating null as absent: both null gives null, and one null returns
        /// the other array itself, not a copy. Otherwise a new array holds array1 then array2, e.g.
        /// {"a"} and {"b","c"} give {"a","b","c"}.
        /// </summary>
        private string[] ArrayConcat(string[] array1, string[] array2)
        {
            string[] arrayResult = null;

            if (array1 == null && array2 == null)
            {
                arrayResult = null;
            }
            else if ((array1 != null && array2 == null))
            {
                arrayResult = array1;
            }
            else if ((array1 == null && array2 != null))
            {
                arrayResult = array2;
            }
            else if ((array1 != null && array2 != null))
            {
                //Create Destination Array
                arrayResult = new string[array1.Length + array2.Length];
                //Append the Two Arrays
                array1.CopyTo(arrayResult, 0);
                array2.CopyTo(arrayResult, array1.Length);
            }
            return arrayResult;
        }
        #endregion

        #region EFS File Copy Upload
        /// <summary>
        /// Uploads local files and folders into the handset folder destFolder in two phases. First
        /// every source is expanded and each target path is checked against maxEFSPathLength, with
        /// nothing sent yet. Then folders are created, the files are queued on a new progress
        /// dialog, and the first upload is started. Null arguments or an empty selection do
        /// nothing.
        /// </summary>
        private void CopyFilesToHandset(string[] srcPaths, string destFolder)
        {
            if (destFolder != null && srcPaths != null && srcPaths.Length > 0)
            {
                // Once set from the too-long prompt, later too-long paths are skipped without
                // asking.
                bool skipForAll = false;
                // The first source's directory is the base passed with destFolder to
                // EFSPath.GetEFSPath for every handset path.
                string root = Path.GetDirectoryName(srcPaths[0]);
                // Keyed by local path with the handset path as value, so a path met twice is added
                // once.
                Dictionary<string, string> foldersToCreate = new Dictionary<string, string>();
                Dictionary<string, string> filesToCopy = new Dictionary<string, string>();

                string[] directories;
                string[] files;
                string destination;
                ExMessageBoxResult result;

                //create list of folders and files to copy and
                //check len of paths
                foreach (string src in srcPaths)
                {
                    bool isDir = Directory.Exists(src);
                    bool isFile = File.Exists(src);
                    // A directory source yields itself plus all its subdirectories at any depth,
                    // and all files beneath it; a file source yields no directories and just
                    // itself. E.g. selecting C:\a with subfolder b holding x.txt gives folders
                    // C:\a and C:\a\b and file C:\a\b\x.txt.
                    directories = isDir && !isFile ? ArrayConcat(new string[] { src }, Directory.GetDirectories(src, "*", SearchOption.AllDirectories)) : null;
                    files = !isDir && isFile ? new string[] { src } : Directory.GetFiles(src, "*.*", SearchOption.AllDirectories);

                    //check directories' names
                    if (directories != null && directories.Length > 0)
                    {
                        foreach (string dir in directories)
                        {
                            if (!foldersToCreate.ContainsKey(dir))
                            {
                                destination = BELNEZO.Core.EFS.EFSPath.GetEFSPath(destFolder, root, dir);
                                // A path that fits is recorded. A too-long one is never added, and
                                // unless skipForAll is set the user is asked what to do.
                                if (BELNEZO.Core.EFS.EFSPath.IsPathLengthCorrect(destination, maxEFSPathLength))
                                {
                                    foldersToCreate.Add(dir, destination);
                                }
                                else
                                {
                                    //set the operation to be skipped
                                    if (!skipForAll)
                                    {
                                        result = ConfirmSkipIfPathTooLong(this, destination);
                                        // CustomAlt sets skipForAll, and Custom or any other
                                        // answer skips just this path. Cancel returns before any
                                        // folder or file message is sent, since those only follow
                                        // the scan.
                                        switch (result)
                                        {
                                            case ExMessageBoxResult.Custom:
                                                break;
                                            case ExMessageBoxResult.CustomAlt:
                                                skipForAll = true;
                                                break;
                                            case ExMessageBoxResult.Cancel:
                                                //stop operation
                                                return;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            //avoid ui from hanging
                            Application.DoEvents();
                        }
                    }

                    //check files' names
                    if (files != null && files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            if (!filesToCopy.ContainsKey(file))
                            {
                                // Files get the same length check and prompt as folders, and
                                // skipForAll is shared between the two.
                                destination = BELNEZO.Core.EFS.EFSPath.GetEFSPath(destFolder, root, file);
                                if (BELNEZO.Core.EFS.EFSPath.IsPathLengthCorrect(destination, maxEFSPathLength))
                                {
                                    filesToCopy.Add(file, destination);
                                }
                                else
                                {
                                    //set the operation to be skipped
                                    if (!skipForAll)
                                    {
                                        result = ConfirmSkipIfPathTooLong(this, destination);
                                        switch (result)
                                        {
                                            case ExMessageBoxResult.Custom:
                                                break;
                                            case ExMessageBoxResult.CustomAlt:
                                                skipForAll = true;
                                                break;
                                            case ExMessageBoxResult.Cancel:
                                                //stop operation
                                                return;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            //avoid ui from hanging
                            Application.DoEvents();
                        }
                    }

                    //avoid ui from hanging
                    Application.DoEvents();
                }

                //create folders
                if (foldersToCreate.Count > 0)
                {
                    // Every recorded folder is created on the handset before any file transfer
                    // starts.
                    foreach (KeyValuePair<string, string> item in foldersToCreate)
                    {
                        //create folder
                        SendCreateFolderMsg(item.Value);

                        //avoid ui from hanging
                        Application.DoEvents();
                    }
                }

                //create file copy progress dlg
                if (filesToCopy.Count > 0)
                {
                    // Only created when at least one file passed the checks; a folder-only upload
                    // opens no dialog and refreshes nothing here. The dialog's hash code, cast to
                    // uint, is its key in copyDlgList. The same value removes it when its queue
                    // empties, and it is the handle CancelAllFileOpperations(uint) takes.
                    EFSFileCopyProgressDialog progressDlg = new EFSFileCopyProgressDialog(this, root, destFolder);

                    //add new progress dlg
                    copyDlgList.Add((uint)progressDlg.GetHashCode(), progressDlg);

                    //add items to work list
                    foreach (KeyValuePair<string, string> item in filesToCopy)
                    {
                        // Each work item pairs the local source path with its handset destination.
                        EFSWorkItem workItem = new EFSWorkItem(item.Key, item.Value);
                        progressDlg.WorkListEnqueue(workItem);
                    }

                    //copy first file
                    UpLoadNextFile(progressDlg);
                }
            }

        }

        /// <summary>
        /// Starts the next queued upload of a progress dialog, and each call starts at most one
        /// transfer. When the queue is empty it instead finishes the batch: the dialog is closed,
        /// removed from copyDlgList, and the active node's listing is rebuilt.
        /// </summary>
        private void UpLoadNextFile(EFSFileCopyProgressDialog progressDlg)
        {
            if (progressDlg != null)
            {
                //do we have items in list
                if (progressDlg.GetWorkListCount() <= 0)
                {
                    //close dlg
                    progressDlg.Close();

                    //delete progress dlg for this operation
                    copyDlgList.Remove((uint)progressDlg.GetHashCode());

                    //refresh explorer
                    PopulateFoldersFilesCollection(utTree.ActiveNode);

                    return;
                }

                //show progress dlg if it is initially open
                if (!progressDlg.Visible)
                {
                    // Shown on the first file of a batch, since a newly created dialog is not yet
                    // visible.
                    progressDlg.Show();
                }

                EFSWorkItem item = progressDlg.WorkListDequeue();
                try
                {
                    // Steps run in this order: a status line with size 0, opening the local
                    // stream, building the EFSFileOperation, and updating the status with its real
                    // size. Its handle is then registered in the dialog's handle list and in
                    // operationList before the put message goes out, so the cancel methods can
                    // find it.
                    progressDlg.UpdateStatusInfo("Upload", item.mSrc, item.mDest, 0);

                    //remove readonly from source if any
                    FileAttributes srcAttributes;
                    // A read-only flag on the local source is removed from the file itself and is
                    // not restored. The stream is then opened for reading with
                    // FileShare.ReadWrite, so files other programs hold open can still be read.
                    if (File.Exists(item.mSrc))
                    {
                        srcAttributes = File.GetAttributes(item.mSrc);
                        if ((srcAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            File.SetAttributes(item.mSrc, srcAttributes & ~FileAttributes.ReadOnly);
                        }
                    }

                    //create read stream
                    FileStream stream = File.Open(item.mSrc, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                    //prepare result
                    EFSFileOperation fileOperation = new EFSFileOperation(item.mSrc, item.mDest, stream, progressDlg);

                    //update source target
                    progressDlg.UpdateStatusInfo("Upload", fileOperation.SourcePath, fileOperation.DestinationPath, fileOperation.Size);

                    //add handle to handlelist
                    progressDlg.HandleListEnqueue(fileOperation.Handle);

                    //add new file to operation list
                    operationList.Add(fileOperation.Handle, fileOperation);

                    //tell phone to upload
                    SendFilePutMsg(fileOperation.Handle, fileOperation.DestinationPath, fileOperation.Size);

                    // Logged only after the put message was sent; the failures below log the
                    // exception instead.
                    LogViewerPad.AddInternalInformationEvent(Name, "Upload Start. Source: " + fileOperation.SourcePath + " Destination: " + fileOperation.DestinationPath);
                }
                catch (DirectoryNotFoundException dnfEx)
                {
                    // Each failure shows a message and calls this method again for the next item.
                    // Every call removes one item, so the recursion ends when the queue is empty
                    // and the batch is closed there.
                    LogViewerPad.AddInternalErrorEvent(Name, dnfEx);
                    MessageBox.Show(string.Format("Directory '{0}' not found!", Path.GetDirectoryName(item.mSrc)), "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    UpLoadNextFile(progressDlg);
                }
                catch (FileNotFoundException fnfEx)
                {
                    LogViewerPad.AddInternalErrorEvent(Name, fnfEx);
                    MessageBox.Show(string.Format("File '{0}' not found!", item.mSrc), "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    UpLoadNextFile(progressDlg);
                }
                catch (Exception ex)
                {
                    LogViewerPad.AddInternalErrorEvent(Name, ex);
                    MessageBox.Show(string.Format("Cannot open file '{0}'", item.mSrc), "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // On a general open failure the next file is tried, as in the not-found cases
                    // above.
                    UpLoadNextFile(progressDlg);
                }
            }
        }
        #endregion

        #region EFS File Copy Download
        /// <summary>
        /// Downloads handset entries into the PC folder destFolder. Folders are not expanded here:
        /// each selected folder is requested with SendDirEntryMsg tagged by the dialog's key,
        /// followed by one request with an empty path as terminator. Selected files are queued as
        /// work items, and the first file is started here only when no folder was requested.
        /// </summary>
        private void CopyFilesFromHandset(EFSNode[] efsNodes, string destFolder)
        {
            if (destFolder != null && efsNodes != null && efsNodes.Length > 0)
            {
                // The first node's parent is the base given to the progress dialog.
                string root = efsNodes[0].Parent;
                Dictionary<string, string> foldersToCreate = new Dictionary<string, string>();
                Dictionary<string, string> filesToCopy = new Dictionary<string, string>();
                string source;
                string destination;
                //create list of folders and files to copy
                foreach (EFSNode efsNode in efsNodes)
                {
                    if (efsNode.IsFolder)
                    {
                        // Source is the node's full EFS path. The destination is destFolder plus
                        // the name after EFSPath.FixPCPath, so every entry lands directly in
                        // destFolder whatever its parent. Duplicate sources are added once.
                        source = EFSPath.Combine(efsNode.Parent, efsNode.Name);
                        if (!foldersToCreate.ContainsKey(source))
                        {
                            destination = Path.Combine(destFolder, EFSPath.FixPCPath(efsNode.Name));
                            foldersToCreate.Add(source, destination);
                        }
                    }
                    else
                    {
                        source = BELNEZO.Core.EFS.EFSPath.Combine(efsNode.Parent, efsNode.Name);
                        if (!filesToCopy.ContainsKey(source))
                        {
                            destination = Path.Combine(destFolder, EFSPath.FixPCPath(efsNode.Name));
                            filesToCopy.Add(source, destination);
                        }
                    }
                    //avoid ui from hanging
                    Application.DoEvents();
                }

                //only proceed if folders available
                if (foldersToCreate.Count > 0 || filesToCopy.Count > 0)
                {
                    //create file copy progress dlg
                    EFSFileCopyProgressDialog progressDlg = new EFSFileCopyProgressDialog(this, root, destFolder);

                    //add new progress dlg
                    copyDlgList.Add((uint)progressDlg.GetHashCode(), progressDlg);

                    // The folder requests and their terminator carry the dialog's hash code, the
                    // same key it has in copyDlgList.
                    if (foldersToCreate.Count > 0)
                    {
                        //create folders
                        foreach (KeyValuePair<string, string> item in foldersToCreate)
                        {
                            //create folder
                            SendDirEntryMsg((uint)progressDlg.GetHashCode(), item.Key);
                        }
                        //terminitor
                        SendDirEntryMsg((uint)progressDlg.GetHashCode(), string.Empty);
                    }

                    //add items to work list
                    if (filesToCopy.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> item in filesToCopy)
                        {
                            EFSWorkItem workItem = new EFSWorkItem(item.Key, item.Value);
                            progressDlg.WorkListEnqueue(workItem);
                        }
                    }

                    //copy first file
                    if (foldersToCreate.Count == 0)
                    {
                        // With folders requested, no file is started here even if files were
                        // queued.
                        DownLoadNextFile(progressDlg);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the next queued download of a progress dialog or, with an empty queue, closes it
        /// and removes it from copyDlgList; unlike the upload side, no tree listing is rebuilt.
        /// </summary>
        private void DownLoadNextFile(EFSFileCopyProgressDialog progressDlg)
        {
            if (progressDlg != null)
            {
                //do we have items in list
                if (progressDlg.GetWorkListCount() <= 0)
                {
                    //close dlg
                    progressDlg.Close();

                    //remove progress dlg for this operation
                    copyDlgList.Remove((uint)progressDlg.GetHashCode());

                    return;
                }

                //show progress dlg if it is initially open
                if (!progressDlg.Visible)
                {
                    progressDlg.Show();
                }

                EFSWorkItem item = progressDlg.WorkListDequeue();
                try
                {
                    // Steps run in this order: a status line with size 0, resolving an existing
                    // target, and creating the parent directory if missing. File.Create then opens
                    // the target, truncating any old content. The operation is registered in the
                    // dialog's handle list and operationList before the get message is sent.
                    progressDlg.UpdateStatusInfo("Download", item.mSrc, item.mDest, 0);

                    //check for file overwrite - on first file operation
                    if (File.Exists(item.mDest))
                    {
                        // Tag holds the last replace answer for this batch. The user is asked
                        // again unless it is SkipAll or ReplaceAll, which stay in force for the
                        // rest of the batch.
                        if (progressDlg.Tag == null || ((progressDlg.Tag != null && !(progressDlg.Tag is ExMessageBoxResult)) ||
                            (progressDlg.Tag != null && ((ExMessageBoxResult)progressDlg.Tag != ExMessageBoxResult.SkipAll &&
                            (ExMessageBoxResult)progressDlg.Tag != ExMessageBoxResult.ReplaceAll))))
                        {
                            // The single-file prompt is used when nothing is left queued after
                            // this item, and the multi-file one otherwise. E.g. with three files
                            // queued and the first existing, two remain after the dequeue, so the
                            // multi prompt appears; a ReplaceAll there lets later conflicts be
                            // overwritten without asking.
                            progressDlg.Tag = (progressDlg.GetWorkListCount() <= 0 ? ConfirmFileReplace(progressDlg, item.mDest) : ConfirmMultipleReplace(progressDlg, item.mDest));
                        }

                        ExMessageBoxResult result = (ExMessageBoxResult)progressDlg.Tag;
                        // Cancel, No and SkipAll are turned into exceptions so the catch blocks
                        // below do the cleanup; any other answer falls through to overwrite.
                        if (result == ExMessageBoxResult.Cancel)
                        {
                            // Cancel closes the dialog, removes it from copyDlgList and logs. The
                            // remaining items are not started.
                            throw new System.OperationCanceledException("Operation canceled user.");
                        }
                        else if (result == ExMessageBoxResult.No || result == ExMessageBoxResult.SkipAll)
                        {
                            // A skipped file still advances the progress by StepIt(0). Then the
                            // next item runs, or the batch closes if none is left.
                            throw new System.OperationAbortedException();
                        }

                        //remove readonly if any
                        FileAttributes attributes = File.GetAttributes(item.mDest);
                        // Read-only is cleared on the existing target so File.Create can overwrite
                        // it.
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            File.SetAttributes(item.mDest, attributes & ~FileAttributes.ReadOnly);
                        }
                    }

                    //create directory if not exist
                    Directory.CreateDirectory(Path.GetDirectoryName(item.mDest));

                    //create the writing stream
                    FileStream stream = File.Create(item.mDest);

                    //prepare result
                    EFSFileOperation fileOperation = new EFSFileOperation(item.mSrc, item.mDest, stream, progressDlg);

                    //update target path
                    progressDlg.UpdateStatusInfo("Download", fileOperation.SourcePath, fileOperation.DestinationPath, 0);

                    //add handle to handlelist
                    progressDlg.HandleListEnqueue(fileOperation.Handle);

                    //add new file to operation list
                    operationList.Add(fileOperation.Handle, fileOperation);

                    //tell phone to start download
                    SendFileGetMsg(fileOperation.Handle, fileOperation.SourcePath);

                    LogViewerPad.AddInternalInformationEvent(Name, "Download Start. Source: " + fileOperation.SourcePath + " Destination: " + fileOperation.DestinationPath);
                }
                catch (OperationAbortedException)
                {
                    //mark as completed by force (no need to add size)
                    progressDlg.StepIt(0);
                    if (progressDlg.GetWorkListCount() > 0)
                    {
                        DownLoadNextFile(progressDlg);
                    }
                    else
                    {
                        //close dlg
                        progressDlg.Close();

                        //remove progress dlg for this operation
                        copyDlgList.Remove((uint)progressDlg.GetHashCode());
                    }
                }
                catch (OperationCanceledException ocEx)
                {
                    //close dlg
                    progressDlg.Close();

                    //remove progress dlg for this operation
                    copyDlgList.Remove((uint)progressDlg.GetHashCode());

                    //log
                    LogViewerPad.AddInternalErrorEvent(Name, ocEx);

                }
                catch (DirectoryNotFoundException dnfEx)
                {
                    // The dialog is only closed if nothing is queued; otherwise the next file is
                    // started after the message.
                    if (progressDlg.GetWorkListCount() <= 0)
                    {
                        //close dlg
                        progressDlg.Close();

                        //remove progress dlg for this operation
                        copyDlgList.Remove((uint)progressDlg.GetHashCode());
                    }

                    LogViewerPad.AddInternalErrorEvent(Name, dnfEx);
                    MessageBox.Show(string.Format("Directory '{0}' not found!", Path.GetDirectoryName(item.mDest)), "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (progressDlg.GetWorkListCount() > 0)
                    {
                        DownLoadNextFile(progressDlg);
                    }
                }
                catch (Exception ex)
                {
                    // Same handling as a missing directory: the dialog closes only when nothing is
                    // queued, the error is shown, and the next item starts if there is one.
                    if (progressDlg.GetWorkListCount() <= 0)
                    {
                        //close dlg
                        progressDlg.Close();

                        //remove progress dlg for this operation
                        copyDlgList.Remove((uint)progressDlg.GetHashCode());
                    }

                    LogViewerPad.AddInternalErrorEvent(Name, ex);
                    MessageBox.Show(string.Format("Cannot create file '{0}'", item.mDest), "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (progressDlg.GetWorkListCount() > 0)
                    {
                        DownLoadNextFile(progressDlg);
                    }
                }
            }
        }
        #endregion

        #region EFS Confirmation Dialogs
        /// <summary>
        /// Yes/No confirmations return the plain DialogResult; the delete methods act only on Yes.
        /// </summary>
        private DialogResult ConfirmFolderDelete(IWin32Window owner, string path)
        {
            return MessageBox.Show(owner, string.Format("Are you sure you want to remove the folder '{0}'?", path), "Confirm Delete Folder", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private DialogResult ConfirmFileDelete(IWin32Window owner, string path)
        {
            return MessageBox.Show(owner, string.Format("Are you sure you want to delete the file '{0}'?", path), "Confirm File Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Single-file replace prompt with Yes, No and Cancel; DownLoadNextFile stores the answer
        /// in the progress dialog's Tag.
        /// </summary>
        private ExMessageBoxResult ConfirmFileReplace(IWin32Window owner, string path)
        {
            return ExMessageBox.Show(owner, string.Format("A file '{0}' already exists.\r\nWould you like to replace the existing file with this one?", path), "Confirm File Replace", ExMessageBoxButtons.YesNoCancel, ExMessageBoxIcon.Question);
        }

        private DialogResult ConfirmMultipleDelete(IWin32Window owner, int count)
        {
            return MessageBox.Show(owner, string.Format("Are you sure you want to delete these {0} items?", count), "Confirm Multiple Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Like ConfirmFileReplace but adds the all-variants; DownLoadNextFile keeps a SkipAll or
        /// ReplaceAll answer for the rest of the batch.
        /// </summary>
        private ExMessageBoxResult ConfirmMultipleReplace(IWin32Window owner, string path)
        {
            return ExMessageBox.Show(owner, string.Format("A file '{0}' already exists.\r\nWould you like to replace the existing file with this one?", path), "Confirm Multiple File Replace", ExMessageBoxButtons.YesYesAllNoNoAllCancel, ExMessageBoxIcon.Question);
        }

        private DialogResult ConfirmMultipleFileCopyToHandset(IWin32Window owner, int count)
        {
            return MessageBox.Show(owner, string.Format("Are you sure you want to copy these {0} items to handset?", count), "Confirm Multiple File Copy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private DialogResult ConfirmMultipleFileCopyToPC(IWin32Window owner, int count)
        {
            return MessageBox.Show(owner, string.Format("Are you sure you want to copy these {0} items to PC?", count), "Confirm Multiple File Copy", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Three-button prompt for a too-long target path; CopyFilesToHandset treats CustomAlt as
        /// skip-all and Cancel as stopping the whole upload.
        /// </summary>
        private ExMessageBoxResult ConfirmSkipIfPathTooLong(IWin32Window owner, string path)
        {
            return ExMessageBox.Show(owner, string.Format("Path '{0}' is too long.\nDo you want to skip this file?", path), "Confirm Upload", ExMessageBoxButtons.YesSkipAllCancel, ExMessageBoxIcon.Question);
        }

        private DialogResult InformFolderAlreadyExists(IWin32Window owner, string path)
        {
            return MessageBox.Show(owner, string.Format("A folder with name '{0}' already exists on handset. Specify a different folder name.", path), "Create folder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region EFS Checks for Upload
        /// <summary>
        /// Returns true only when the list already shows an entry with the same name and the user
        /// declines to replace it; no match or a Yes gives false. The name is the text after the
        /// last backslash, e.g. C:\data\a.txt gives a.txt. A name without a backslash is used whole
        /// because LastIndexOf returns -1. The comparison is case-sensitive and stops at the first
        /// match.
        /// </summary>
        private bool CheckFileExistOnUpload(string fileName)
        {
            // Check if the file exists in the list.
            foreach (ListViewItem item in ulvList.Items)
            {
                if (item.Text == fileName.Substring(1 + fileName.LastIndexOf("\\")))
                {
                    if (MessageBox.Show("This folder already contains a file named '" + fileName.Substring(1 + fileName.LastIndexOf("\\")) + "'. Would you like to replace the existing file ?", "Confirm File Replace", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return true;
                    }
                    return false;
                }
            }

            return false;
        }
        #endregion

        #region EFS Copy File Operations
        /// <summary>
        /// Cancels every registered copy batch. The keys are copied into a fresh array on each pass
        /// because the overload removes the entry from copyDlgList, which would break enumeration.
        /// Each pass removes one key that is known to exist, so the loop ends.
        /// </summary>
        public void CancelAllFileOpperations()
        {
            while (copyDlgList.Count > 0)
            {
                uint[] keys = new uint[copyDlgList.Count];
                copyDlgList.Keys.CopyTo(keys, 0);
                CancelAllFileOpperations(keys[0]);
            }
        }

        /// <summary>
        /// handle here is a progress dialog's key in copyDlgList, not a file handle; an unknown key
        /// does nothing. Queued items are dropped first so nothing new starts. Then each open
        /// transfer is aborted, and finally the dialog is closed and unregistered.
        /// </summary>
        public void CancelAllFileOpperations(uint handle)
        {
            if (copyDlgList.ContainsKey(handle))
            {
                EFSFileCopyProgressDialog progressDlg = copyDlgList[handle];

                //remove all New File operations
                while (progressDlg.GetWorkListCount() > 0)
                {
                    progressDlg.WorkListDequeue();
                }

                //remove all Open File operations
                while (progressDlg.GetHandleListCount() > 0)
                {
                    AbortFileOpperation(progressDlg.HandleListDequeue());
                }

                //close dlg
                progressDlg.Close();

                //delete progress dlg for this operation
                copyDlgList.Remove(handle);
            }
        }

        /// <summary>
        /// The abort message is sent for any handle, registered or not. A registered operation has
        /// its stream closed and is removed from operationList; a partly written local file is
        /// closed but not deleted.
        /// </summary>
        public void AbortFileOpperation(uint handle)
        {
            //tell phone to abort operation
            SendFileAbortMsg(handle);

            if (operationList.ContainsKey(handle))
            {
                EFSFileOperation op = operationList[handle];

                // close src or dest file stream
                if (op.Stream != null)
                {
                    op.Stream.Close();
                }

                //remove last file
                operationList.Remove(handle);
            }
        }
        #endregion
        #region Phone/Connection Events
        /// <summary>
        /// Subscribes phone_StateChanged on the Phone property when it is set. Each call adds one
        /// more subscription, so hooking twice without unhooking runs the handler twice.
        /// </summary>
        protected virtual void HookPhoneEvents(IPhone phone)
        {
            if (Phone != null)
            {
                Phone.StateChanged += new EventHandler<PhoneEventArgs>(phone_StateChanged);
            }
        }
        /// <summary>
        /// Removal with a new delegate instance works because delegates compare equal by target and
        /// method.
        /// </summary>
        protected virtual void UnhookPhoneEvents(IPhone phone)
        {
            if (Phone != null)
            {
                Phone.StateChanged -= new EventHandler<PhoneEventArgs>(phone_StateChanged);
            }
        }

        /// <summary>
        /// Subscribes the four connection events when connection is not null. It then passes the
        /// same connection, null included, to six other tools' HookConnectionEvents, so one call
        /// here wires all of them.
        /// </summary>
        protected virtual void HookConnectionEvents(IConnectionCtx connection)
        {
            if (connection != null)
            {
                connection.Opened += new EventHandler<CtxEventArgs>(phoneConnection_Opened);
                connection.Connected += new EventHandler<CtxEventArgs>(phoneConnection_Connected);
                connection.Closed += new EventHandler<CtxEventArgs>(phoneConnection_Closed);
                connection.Lost += new EventHandler<CtxEventArgs>(phoneConnection_Lost);
            }

            ApplicationManager.Tools.GetTool<RemoteAccessTool>().HookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<TerminalTool>().HookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<VirtualKeypadTool>().HookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<VirtualScreenTool>().HookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<DeviceInfoTool>().HookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<LogTool>().HookConnectionEvents(connection);
        }

        /// <summary>
        /// Mirror of HookConnectionEvents: the same four handlers are removed and the same six
        /// tools are unhooked in the same order.
        /// </summary>
        protected virtual void UnhookConnectionEvents(IConnectionCtx connection)
        {
            if (connection != null)
            {
                connection.Opened -= new EventHandler<CtxEventArgs>(phoneConnection_Opened);
                connection.Connected -= new EventHandler<CtxEventArgs>(phoneConnection_Connected);
                connection.Closed -= new EventHandler<CtxEventArgs>(phoneConnection_Closed);
                connection.Lost -= new EventHandler<CtxEventArgs>(phoneConnection_Lost);
            }

            ApplicationManager.Tools.GetTool<RemoteAccessTool>().UnhookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<TerminalTool>().UnhookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<VirtualKeypadTool>().UnhookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<VirtualScreenTool>().UnhookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<DeviceInfoTool>().UnhookConnectionEvents(connection);
            ApplicationManager.Tools.GetTool<LogTool>().UnhookConnectionEvents(connection);
        }
        #endregion
    }
}
