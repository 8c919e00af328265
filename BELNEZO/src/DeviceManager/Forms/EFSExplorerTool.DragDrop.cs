/*
 * Handles drag and drop between the EFS list and the PC: files dropped from the PC are copied into
 * a handset folder, and handset entries dragged out are offered to the shell as virtual files. On
 * XP or later, the group descriptor handler expands dropped folders and fetches file properties.
 * It then replaces the data object's node array, so that RequestFileContents, which reads each
 * file from Phone.Connection on request, uses the same indexes as the descriptors. On older
 * systems one hidden temporary folder is offered instead, and watchers stored in the data object's
 * Tag find where the shell creates it, then copy there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using BELNEZO.Core.EFS;

namespace BELNEZO.DeviceManager.Forms
{
    public partial class EFSExplorerTool : BaseTool
    {
        public static readonly string UFSEntryDrop = "UFSEntryDrop";

        #region Drag and drop

        /// <summary>
        /// Accepts files dropped from the PC onto the list and copies them to a handset folder
        /// chosen by where they land.
        /// </summary>
        protected void ulvList_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = e.Data.GetData(DataFormats.FileDrop, false) as string[];
                if (fileNames != null)
                {
                    // Only the first name is checked; a name starting with the handset separator
                    // marks a drop that began in this tool, so it is ignored instead of being
                    // copied back to the handset, unless it names a file or folder on the PC.
                    if (fileNames.Length > 0 && IsDropFromPC(fileNames[0]))
                    {
                        // DragEventArgs carries screen coordinates, so they are turned into list
                        // client coordinates before hit testing.
                        Point p = ulvList.PointToClient(new Point(e.X, e.Y));
                        ListViewItem item = ulvList.GetItemAt(p.X, p.Y);
                        // Empty space under the cursor means the folder currently shown, whose
                        // handset path is taken from the active tree node's Key.
                        if (item == null)
                        {
                            UltraTreeNode node = utTree.ActiveNode;
                            if (node != null)
                            {
                                CopyFilesToHandset(fileNames, node.Key);
                            }
                        }
                        else
                        {
                            EFSNode efsNode = item.Tag as EFSNode;
                            if (efsNode != null)
                            {
                                // Only folder items take a drop, with the item's Name as the
                                // target path; a drop onto a file item does nothing.
                                if (efsNode.IsFolder)
                                {
                                    CopyFilesToHandset(fileNames, item.Name);
                                }
                            }
                        }
                    }
                }
            }
        }

        protected void ulvList_DragLeave(object sender, EventArgs e)
        {
            // restoring the select state (hiding active row when dragging)
            if (ulvList.FocusedItem != null)
            {
                if (!ulvList.FocusedItem.Selected)
                {
                    ulvList.SelectedItems.Clear();
                    ulvList.FocusedItem.Selected = true;
                }
            }
        }


        //处理拖拽的时候的情况
        protected void ulvList_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape cancels the drag.
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
            else if (e.Action == DragAction.Drop && efsDataObject != null)
            {
                // At the drop the data object leaves its drag-loop mode; the group descriptor
                // handler builds its list only when InDragLoop is false.
                efsDataObject.SetDragLoopMode(false);
            }
        }

        //拖拽de时候 发生request File描述文件
        protected void efsDataObject_RequestFileGroupDescriptor(object sender, RequestFileGroupDescriptorEventArgs e)
        {
            EFSDataObject efsDataObject = sender as EFSDataObject;
            // Descriptors are built only once the data object is out of its drag loop, which
            // QueryContinueDrag sets at the drop.
            if (efsDataObject != null && !efsDataObject.InDragLoop())
            {
                // Any exception while querying the handset or building descriptors cancels the
                // request.
                try
                {
                    EFSNode[] efsNodes = efsDataObject.GetData(EFSFormats.EFSNodeDrop) as EFSNode[];
                    if (efsNodes != null)
                    {
                        if (efsNodes.Length > 0)
                        {
                            if (IsOSWinXPOrLater)
                            {
                                // The first dropped node's parent is the base that every
                                // descriptor name is made relative to.
                                string basePath = efsNodes[0].Parent;

                                List<EFSNode> contentNodes = new List<EFSNode>();
                                List<string> contentPaths = new List<string>();
                                // Files are kept as they are; folders are gathered as full handset
                                // paths so their contents can be fetched in one call.
                                foreach (EFSNode efsNode in efsNodes)
                                {
                                    if (efsNode.IsFolder)
                                    {
                                        contentPaths.Add(EFSPath.Combine(efsNode.Parent, efsNode.Name));
                                    }
                                    else
                                    {
                                        contentNodes.Add(efsNode);
                                    }
                                }
                                // The nodes returned for the folder paths are appended after the
                                // dropped files; a null result cancels the drop.
                                EFSNode[] efsContentNodes = EFSTreeReceiver.Receive(Phone.Connection, basePath, contentPaths.ToArray());
                                if (efsContentNodes == null)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                {
                                    contentNodes.AddRange(efsContentNodes);
                                }
                                // Each file needs its size and attributes before its descriptor
                                // can be filled, so properties are fetched per file, and one
                                // failure cancels the whole drop.
                                foreach (EFSNode efsNode in contentNodes)
                                {
                                    if (!efsNode.IsFolder)
                                    {
                                        EFSNodeProperties efsNodeProps = EFSNodePropertiesReceiver.Receive(Phone.Connection, EFSPath.Combine(efsNode.Parent, efsNode.Name));
                                        if (efsNodeProps != null)
                                        {
                                            efsNode.SetProperties(efsNodeProps);
                                        }
                                        else
                                        {
                                            e.Cancel = true;
                                            return;
                                        }
                                    }
                                }
                                // One descriptor per node in contentNodes order, so descriptor
                                // index i always refers to contentNodes[i].
                                e.FileDescriptors = new FILEDESCRIPTOR[contentNodes.Count];
                                for (int i = 0; i < contentNodes.Count; i++)
                                {
                                    EFSNode efsNode = contentNodes[i];
                                    FILEDESCRIPTOR fileDescriptor = e.FileDescriptors[i] = new FILEDESCRIPTOR();
                                    if (efsNode.IsFolder)
                                    {
                                        // Relative PC name: with base B and a node at B, sep, sub,
                                        // sep, f, the base and leading separators are cut off and
                                        // handset separators become PC ones, giving sub\f before
                                        // FixPCPath adjusts it.
                                        fileDescriptor.cFileName = EFSPath.FixPCPath(EFSPath.Combine(efsNode.Parent, efsNode.Name).Substring(basePath.Length).TrimStart(EFSPath.DirectorySeparatorChar).Replace(EFSPath.DirectorySeparatorChar, Path.DirectorySeparatorChar));
                                        // Folders carry no size, only the directory attribute.
                                        fileDescriptor.dwFlags = FD_FLAGS.PROGRESSUI | FD_FLAGS.ATTRIBUTES;
                                        fileDescriptor.dwFileAttributes = FileAttributes.Directory;
                                    }
                                    else
                                    {
                                        fileDescriptor.cFileName = EFSPath.FixPCPath(EFSPath.Combine(efsNode.Parent, efsNode.Name).Substring(basePath.Length).TrimStart(EFSPath.DirectorySeparatorChar).Replace(EFSPath.DirectorySeparatorChar, Path.DirectorySeparatorChar));
                                        fileDescriptor.dwFlags = FD_FLAGS.PROGRESSUI | FD_FLAGS.FILESIZE | FD_FLAGS.ATTRIBUTES;
                                        fileDescriptor.nFileSizeLow = efsNode.Properties.Size;
                                        // Read-only is set only when the handset attributes equal
                                        // ReadOnly exactly; any other value clears the flag.
                                        fileDescriptor.dwFileAttributes = (efsNode.Properties.Attributes == EFSFileAttributes.ReadOnly) ? fileDescriptor.dwFileAttributes | FileAttributes.ReadOnly : fileDescriptor.dwFileAttributes & ~FileAttributes.ReadOnly;
                                    }
                                }
                                // The expanded list replaces the dropped nodes, because
                                // RequestFileContents indexes this array by FileDescriptorIndex.
                                efsDataObject.SetData(EFSFormats.EFSNodeDrop, contentNodes.ToArray());
                            }
                            else
                            {
                                // Before XP a single hidden temporary folder with a random name is
                                // offered; when the shell creates it at the drop target, the
                                // watchers below reveal where the drop happened.
                                e.FileDescriptors = new FILEDESCRIPTOR[1];
                                FILEDESCRIPTOR fileDescriptor = e.FileDescriptors[0] = new FILEDESCRIPTOR();
                                // The random part comes from GetRandomFileName without its
                                // extension, giving a name that also serves as the watcher filter.
                                fileDescriptor.cFileName = "~BELNEZO_" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                                fileDescriptor.dwFlags = FD_FLAGS.ATTRIBUTES;
                                fileDescriptor.dwFileAttributes = FileAttributes.Hidden | FileAttributes.Directory | FileAttributes.Temporary;
                                List<ExtendedFileSystemWatcher> fileSystemWatchers = new List<ExtendedFileSystemWatcher>();
                                // Every ready, non-network drive gets its own watcher for a
                                // directory with that name anywhere below its root.
                                foreach (DriveInfo drive in DriveInfo.GetDrives())
                                {
                                    if (drive.IsReady)
                                    {
                                        if (drive.DriveType != DriveType.Network)
                                        {
                                            ExtendedFileSystemWatcher fileSystemWatcher = new ExtendedFileSystemWatcher();
                                            fileSystemWatcher.Path = drive.Name;
                                            fileSystemWatcher.IncludeSubdirectories = true;
                                            fileSystemWatcher.Filter = fileDescriptor.cFileName;
                                            fileSystemWatcher.NotifyFilter = NotifyFilters.DirectoryName;
                                            fileSystemWatcher.SynchronizingObject = this;
                                            // The watcher's Tag points back to the data object so
                                            // the Created handler can reach the nodes and the
                                            // sibling watchers.
                                            fileSystemWatcher.Tag = efsDataObject;
                                            fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Created);
                                            fileSystemWatcher.EnableRaisingEvents = true;
                                            fileSystemWatchers.Add(fileSystemWatcher);
                                        }
                                    }
                                }
                                // With no drive watched the drop cannot be located, so it is
                                // cancelled; otherwise the watchers go into the data object's Tag
                                // for the Created and StopAsynchOperation handlers.
                                if ((e.Cancel = (fileSystemWatchers.Count <= 0)))
                                {
                                }
                                else
                                {
                                    efsDataObject.Tag = fileSystemWatchers.ToArray();
                                }
                            }
                        }
                    }
                }
                catch
                {
                    e.Cancel = true;
                }
            }
        }
        
        //拖拽的时候 请求文件的内容
        protected void efsDataObject_RequestFileContents(object sender, RequestFileContentsEventsArgs e)
        {
            // Cleared first so every early exit below returns no stream.
            e.FileStream = null;
            EFSDataObject efsDataObject = sender as EFSDataObject;
            if (efsDataObject != null)
            {
                EFSNode[] efsNodes = efsDataObject.GetData(EFSFormats.EFSNodeDrop) as EFSNode[];
                if (efsNodes != null)
                {
                    if (efsNodes.Length > 0)
                    {
                        // The index must fall inside the node array stored by the group descriptor
                        // handler; requests outside it get no stream.
                        if ((0 <= e.FileDescriptorIndex) && (e.FileDescriptorIndex < efsNodes.Length))
                        {
                            EFSNode efsNode = efsNodes[e.FileDescriptorIndex];
                            // The whole file is read from the handset into memory for each
                            // request.
                            byte[] bytes = EFSFileReceiver.Receive(Phone.Connection, EFSPath.Combine(efsNode.Parent, efsNode.Name));
                            if (bytes != null)
                            {
                                // A file whose recorded size is zero is served as a one-byte
                                // buffer instead of the received bytes.
                                e.FileStream = new MemoryStream((efsNode.Properties.Size > 0) ? bytes : new byte[1]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the shell ends the asynchronous transfer: detaches this tool's handlers from
        /// the data object and stops any watchers still held in its Tag, so a later Created event
        /// starts no copy.
        /// </summary>
        protected void efsDataObject_StopAsynchOperation(object sender, EventArgs e)
        {
            EFSDataObject efsDataObject = sender as EFSDataObject;
            if (efsDataObject != null)
            {
                efsDataObject.RequestFileGroupDescriptor -= new EventHandler<RequestFileGroupDescriptorEventArgs>(efsDataObject_RequestFileGroupDescriptor);
                efsDataObject.RequestFileContents -= new EventHandler<RequestFileContentsEventsArgs>(efsDataObject_RequestFileContents);
                efsDataObject.StopAsynchOperation -= new EventHandler(efsDataObject_StopAsynchOperation);
                ExtendedFileSystemWatcher[] fileSystemWatchers = efsDataObject.Tag as ExtendedFileSystemWatcher[];
                if (fileSystemWatchers != null)
                {
                    if (fileSystemWatchers.Length > 0)
                    {
                        foreach (ExtendedFileSystemWatcher fileSystemWatcher in fileSystemWatchers)
                        {
                            fileSystemWatcher.Created -= new FileSystemEventHandler(fileSystemWatcher_Created);
                            fileSystemWatcher.EnableRaisingEvents = false;
                            fileSystemWatcher.Tag = null;
                        }
                    }
                }
                efsDataObject.Tag = null;
            }
        }

        /// <summary>
        /// Fires when the hidden temporary folder appears; its parent directory is the drop target
        /// on the PC.
        /// </summary>
        protected void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            ExtendedFileSystemWatcher fileSystemWatcher = sender as ExtendedFileSystemWatcher;
            if (fileSystemWatcher != null)
            {
                EFSDataObject efsDataObject = fileSystemWatcher.Tag as EFSDataObject;
                if (efsDataObject != null)
                {
                    ExtendedFileSystemWatcher[] fileSystemWatchers = efsDataObject.Tag as ExtendedFileSystemWatcher[];
                    if (fileSystemWatchers != null)
                    {
                        if (fileSystemWatchers.Length > 0)
                        {
                            // Every watcher is unhooked and disabled first, so a creation on
                            // another drive or a repeated event cannot start a second copy.
                            foreach (ExtendedFileSystemWatcher watcher in fileSystemWatchers)
                            {
                                watcher.Created -= new FileSystemEventHandler(fileSystemWatcher_Created);
                                watcher.EnableRaisingEvents = false;
                                watcher.Tag = null;
                            }
                        }
                    }
                    {
                        EFSNode[] efsNodes = efsDataObject.GetData(EFSFormats.EFSNodeDrop) as EFSNode[];
                        if (efsNodes != null)
                        {
                            if (efsNodes.Length > 0)
                            {
                                // The nodes are copied into the directory that holds the temporary
                                // folder, which is where the user dropped.
                                CopyFilesFromHandset(efsNodes, Path.GetDirectoryName(e.FullPath));
                            }
                        }
                        efsDataObject.Tag = null;
                    }
                }

                try
                {
                    // The temporary folder is removed afterwards; failures, for example when it is
                    // not empty, are ignored.
                    Directory.Delete(e.FullPath);
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        #endregion

        private void utTree_AfterSelect(object sender, SelectEventArgs e)
        {
            // Only a single selection updates the title, which shows that node's full handset
            // path.
            if (e.NewSelections.Count == 1)
            {
                EFSNode node = (EFSNode)e.NewSelections[0].Tag;
                this.Text = string.Format("EFS Explorer: {0}", EFSPath.Combine(node.Parent, node.Name));
            }
        }
    }
}

namespace Infragistics.Win
{
    // Summary:
    // Provides utility methods which handle appearance objects.
    public static class AppearanceUtils
    {
        // Summary:
        // Returns an appearance object with the specified key and foreground color.
        //
        // Parameters:
        //   key:
        //     The key under which to store the object.
        //
        //   foreColor:
        //     The foreground color.
        public static Appearance CreateAppearance(string key, Color foreColor)
        {
            return CreateAppearance(key, foreColor, Color.Empty);
        }
        //
        // Summary:
        // Returns an appearance object with the specified key, foreground and background
        // colors.
        //
        // Parameters:
        //   key:
        //     The key under which to store the object.
        //
        //   foreColor:
        //     The foreground color.
        //
        //   backColor:
        //     The background color.
        public static Appearance CreateAppearance(string key, Color foreColor, Color backColor)
        {
            return CreateAppearance(key, foreColor, backColor, null);
        }
        //
        // Summary:
        // Returns an appearance object with the specified key, foreground and background
        // colors, and associated image.
        //
        // Parameters:
        //   key:
        //     The key under which to store the object.
        //
        //   foreColor:
        //     The foreground color.
        //
        //   backColor:
        //     The background color.
        //
        //   image:
        //     Specifies the bitmap or icon used for display.
        public static Appearance CreateAppearance(string key, Color foreColor, Color backColor, object image)
        {
            // The shorter overloads end here, so CreateAppearance(key, c) gives back color
            // Color.Empty and no image.
            Appearance appearance = new Appearance(key);
            appearance.ForeColor = foreColor;
            appearance.BackColor = backColor;
            appearance.Image = image;
            return appearance;
        }
    }
}
