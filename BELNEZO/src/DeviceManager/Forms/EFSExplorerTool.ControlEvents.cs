/*
 * Handles the events of a two-pane browser for the handset file system: a folder tree (utTree) and
 * a list of the active folder's contents (ulvList). Context menus are rebuilt each time they open,
 * from whatever lies under the cursor. Activating or expanding a tree node loads its contents
 * through PopulateFoldersFilesCollection, and list label edits send create or rename messages.
 * Dragging out of either pane builds an EFSDataObject that supplies file data on request. That
 * object is kept in the efsDataObject field only while DoDragDrop runs, so QueryContinueDrag can
 * reach it. PC files dropped onto either pane are accepted for copying to the handset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using BELNEZO.Communication;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using BELNEZO.Core.EFS;

namespace BELNEZO.DeviceManager.Forms
{
	public partial class EFSExplorerTool : BaseTool
	{
		/// <summary>
		/// Whether a dropped path comes from the PC: one that starts with the handset directory
		/// separator comes from the handset itself, unless it names a file or folder on the PC, as
		/// every PC path does where '/' starts it.
		/// </summary>
		private static bool IsDropFromPC(string path)
		{
			return !path.StartsWith(BELNEZO.Core.EFS.EFSPath.DirectorySeparatorChar.ToString()) || System.IO.File.Exists(path) || System.IO.Directory.Exists(path);
		}

		#region Event Handlers

		/// <summary>
		/// Most menu items copy their Enabled state from the popup menu itself, so disabling the
		/// popup disables everything it contains. Items that are always off for a given target are
		/// set to false explicitly.
		/// </summary>
		protected void utbmEFSView_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			if (e.Tool == null || e.Tool.Key == null)
			return;
		
			switch (e.Tool.Key)
			{
				case TOOL_LIST_VIEW_STYLE:
				{
					PopupMenuTool popupMenuTool = (PopupMenuTool)e.Tool;
					if (popupMenuTool == null)
						return;

					// The three view-style buttons are looked up by key in the submenu, and each
					// is checked only when it matches ulvList.View. This way the menu always shows
					// the list's current style.
					StateButtonTool iconsStyleTool = (StateButtonTool)popupMenuTool.Tools[TOOL_LIST_VIEW_STYLE_ICONS];
					StateButtonTool listStyleTool = (StateButtonTool)popupMenuTool.Tools[TOOL_LIST_VIEW_STYLE_LIST];
					StateButtonTool detailStyleTool = (StateButtonTool)popupMenuTool.Tools[TOOL_LIST_VIEW_STYLE_DETAIL];

					iconsStyleTool.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					iconsStyleTool.Checked = ulvList.View == View.LargeIcon;

					listStyleTool.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					listStyleTool.Checked = ulvList.View == View.List;

					detailStyleTool.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					detailStyleTool.Checked = ulvList.View == View.Details;
				}
					break;

				case "EFS_TREE":
				{
					PopupMenuTool popupMenuTool = (PopupMenuTool)e.Tool;
					if (popupMenuTool == null)
						return;
		
					// The context menu is emptied and rebuilt on every opening, so items from an
					// earlier opening never pile up.
					popupMenuTool.Tools.Clear();

					// Cursor.Position is in screen coordinates, so it is converted to tree-client
					// coordinates before the hit test.
					UltraTreeNode utn = utTree.GetNodeFromPoint(utTree.PointToClient(Cursor.Position));

					// Empty space and root-level nodes get no context menu; setting Cancel stops
					// the dropdown from showing.
					if (utn == null || utn.IsRootLevelNode )
					{
						e.Cancel = true;
						return;
					}

					// The right-clicked node becomes the only selected node, so the menu commands
					// act on it rather than on the earlier selection.
					utTree.SelectedNodes.Clear();
					utn.Selected = true;

					// One key is chosen from the node's current state: an expanded node offers
					// collapse, and a collapsed one offers expand.
					ButtonTool expandCollapseButton = (ButtonTool)popupMenuTool.Tools.AddTool(utn.Expanded ? "TREE_FOLDER_COLLAPSE" : "TREE_FOLDER_EXPAND");
					ButtonTool deleteButton = (ButtonTool)popupMenuTool.Tools.AddTool("TREE_FOLDER_DELETE");
					ButtonTool renameButton = (ButtonTool)popupMenuTool.Tools.AddTool("TREE_FOLDER_RENAME");
					ButtonTool downloadButton = (ButtonTool)popupMenuTool.Tools.AddTool("TREE_DOWNLOAD");
					ButtonTool uploadButton = (ButtonTool)popupMenuTool.Tools.AddTool("TREE_UPLOAD");
					ButtonTool propertiesButton = (ButtonTool)popupMenuTool.Tools.AddTool("TREE_FOLDER_PROPERTIES");

					// Expand/collapse is enabled only when the node shows an expansion indicator,
					// which utTree_AfterExpand turns off for folders found to be empty.
					expandCollapseButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled && utn.HasExpansionIndicator;
					// IsFirstInGroup starts a new group, drawing a separator above this item.
					deleteButton.InstanceProps.IsFirstInGroup = true;
					deleteButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					renameButton.SharedProps.Enabled = false;
					downloadButton.InstanceProps.IsFirstInGroup = true;
					downloadButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					uploadButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					propertiesButton.InstanceProps.IsFirstInGroup = true;
					propertiesButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
				}
					break;

				case "EFS_LIST":
				{
					PopupMenuTool popupMenuTool = (PopupMenuTool)e.Tool;
					if (popupMenuTool == null)
						return;

					popupMenuTool.Tools.Clear();

					Point mousePosition = ulvList.PointToClient(Cursor.Position);

					ListViewItem lvi = ulvList.GetItemAt(mousePosition.X, mousePosition.Y);

					// A click on empty space clears the selection and offers folder-level
					// commands. Download is disabled because nothing is selected.
					if (lvi == null)
					{
						if (ulvList.SelectedItems.Count > 0)
							ulvList.SelectedItems.Clear();

						PopupMenuTool viewStyleMenu = (PopupMenuTool)popupMenuTool.Tools.AddTool(TOOL_LIST_VIEW_STYLE);
						ButtonTool refreshButton = (ButtonTool)popupMenuTool.Tools.AddTool(TOOL_LIST_FOLDER_REFRESH);
						ButtonTool downloadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_DOWNLOAD");
						ButtonTool uploadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_UPLOAD");
						ButtonTool newFolderButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FOLDER_NEW");

						viewStyleMenu.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						refreshButton.InstanceProps.IsFirstInGroup = true;
						refreshButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						downloadButton.InstanceProps.IsFirstInGroup = true;
						downloadButton.SharedProps.Enabled = false;
						uploadButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						newFolderButton.InstanceProps.IsFirstInGroup = true;
						newFolderButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						return;
					}

					// Right-clicking an unselected item makes it the only selection.
					// Right-clicking inside an existing multi-selection keeps that selection, so
					// the menu applies to all of it.
					if (ulvList.SelectedItems.IndexOf(lvi) < 0)
					{
						ulvList.SelectedItems.Clear();
						lvi.Selected = true;
					}

					// With more than one item selected, the menu offers only bulk delete and
					// download.
					if (ulvList.SelectedItems.Count > 1)
					{
						ButtonTool deleteSelectedButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_DELETE_SELECTED");
						ButtonTool downloadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_DOWNLOAD");
						ButtonTool uploadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_UPLOAD");

						deleteSelectedButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						downloadButton.InstanceProps.IsFirstInGroup = true;
						downloadButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						uploadButton.SharedProps.Enabled = false;
						return;
					}

					// Items whose Tag is not an EFSNode get no menu; utList_AfterLabelEdit treats
					// such an item as a new folder not yet created.
					EFSNode efsNode = lvi.Tag as EFSNode;

					if (efsNode == null)
					{
						e.Cancel = true;
						return;
					}

					// Folders get a browse command but in-place rename stays disabled, while files
					// can be renamed. Upload is disabled for both.
					if (efsNode.IsFolder)
					{
	
						ButtonTool browseButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FOLDER_BROWSE");
						ButtonTool deleteButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FOLDER_DELETE");
						ButtonTool renameButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FOLDER_RENAME");
						ButtonTool downloadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_DOWNLOAD");
						ButtonTool uploadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_UPLOAD");
						ButtonTool propertiesButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FOLDER_PROPERTIES");

						browseButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						deleteButton.InstanceProps.IsFirstInGroup = true;
						deleteButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						renameButton.SharedProps.Enabled = false;
						downloadButton.InstanceProps.IsFirstInGroup = true;
						downloadButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						uploadButton.SharedProps.Enabled = false;
						propertiesButton.InstanceProps.IsFirstInGroup = true;
						propertiesButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					}
					else
					{
						ButtonTool deleteButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FILE_DELETE");
						ButtonTool renameButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FILE_RENAME");
						ButtonTool downloadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_DOWNLOAD");
						ButtonTool uploadButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_UPLOAD");
						ButtonTool propertiesButton = (ButtonTool)popupMenuTool.Tools.AddTool("LIST_FILE_PROPERTIES");

						deleteButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						renameButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						downloadButton.InstanceProps.IsFirstInGroup = true;
						downloadButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
						uploadButton.SharedProps.Enabled = false;
						propertiesButton.InstanceProps.IsFirstInGroup = true;
						propertiesButton.SharedProps.Enabled = popupMenuTool.SharedProps.Enabled;
					}
				}
					break;
			}
		}
	
		protected void utbmEFSView_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
		{
		}

		/// <summary>
		/// The node's contents are loaded before it opens. The active node is skipped because
		/// utTree_AfterActivate has already loaded its contents.
		/// </summary>
		protected void utTree_BeforeExpand(object sender, CancelableNodeEventArgs e)
		{
			if (e.TreeNode != null && !e.TreeNode.IsActive && e.TreeNode.HasExpansionIndicator)
			{
				PopulateFoldersFilesCollection(e.TreeNode);
			}
		}

		protected void utTree_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			// If the placeholder child, keyed by the parent key plus "/Loading...", is still
			// present after expanding, it is removed and the indicator is hidden for good. For
			// example, a node keyed "/data" still holding "/data/Loading..." ends up with no
			// children and no +/- sign.
			if (e.TreeNode != null && e.TreeNode.Nodes.Exists(e.TreeNode.Key + "/Loading..."))
			{
				e.TreeNode.Nodes.Clear();
				e.TreeNode.Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.Never;
			}
		}

		protected void utTree_MouseUp(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			UltraTreeNode node = utTree.GetNodeFromPoint(p);

			// Only an active, collapsed node is expanded by a plain click. A click on any other
			// node activates it instead, and activation loads its contents.
			if (node != null && node.IsActive && !node.Expanded)
			{
				ExpansionIndicatorUIElement expIndUIElem = null;
				expIndUIElem = utTree.UIElement.ElementFromPoint(p) as ExpansionIndicatorUIElement;
				if (expIndUIElem == null)
				{
					/* thanks to ExpansionIndicatorUIElement above, clicking on node +/- sign doesn't invoke BeforeExpand event */
					node.Expanded = true;
				}
			}
		}

		protected void utTree_BeforeActivate(object sender, CancelableNodeEventArgs e)
		{
			if (e.TreeNode == null)
				return;

			// Selecting the node as it activates keeps selection and activation on the same node.
			e.TreeNode.Selected = true;
		}

		protected void utTree_AfterActivate(object sender, NodeEventArgs e)
		{
			if (e.TreeNode != null)
			{
				// Root nodes open as soon as they are activated.
				if (e.TreeNode.IsRootLevelNode)
				{
					e.TreeNode.Expanded = true;
				}

				// The list is refilled for the new folder before the tool states are updated,
				// because those states depend on the folder now shown.
				PopulateFoldersFilesCollection(e.TreeNode);
				UpdateToolsStates();
			}
		}

		protected void utTree_SelectionDragStart(object sender, EventArgs e)
		{
			// The drag source is the first selected node, or the active node if none is selected.
			// Root nodes cannot be dragged.
			UltraTreeNode node = utTree.SelectedNodes.Count > 0 ? utTree.SelectedNodes[0] : utTree.ActiveNode;

			if (node != null && !node.IsRootLevelNode)
			{
				// The data object runs in async mode: file descriptors and contents are produced
				// only when the drop target asks for them, through the handlers wired below.
				efsDataObject = new EFSDataObject();
				efsDataObject.SetAsyncMode(true);
				efsDataObject.SetDragLoopMode(true);
				efsDataObject.SetData(EFSFormats.EFSNodeDrop, new BELNEZO.Core.EFS.EFSNode[] { (BELNEZO.Core.EFS.EFSNode)node.Tag });
				efsDataObject.RequestFileGroupDescriptor += new EventHandler<RequestFileGroupDescriptorEventArgs>(efsDataObject_RequestFileGroupDescriptor);
				efsDataObject.RequestFileContents += new EventHandler<RequestFileContentsEventsArgs>(efsDataObject_RequestFileContents);
				efsDataObject.StopAsynchOperation += new EventHandler(efsDataObject_StopAsynchOperation);

				// DoDragDrop blocks until the drop or cancel. The field is then cleared, so
				// QueryContinueDrag sees null outside a drag.
				utTree.DoDragDrop(efsDataObject, DragDropEffects.Copy);
				efsDataObject = null;
			}
		}

		protected void utTree_DragEnter(object sender, DragEventArgs e)
		{
			// The effect starts as None, so any drag without a usable FileDrop list is refused.
			e.Effect = DragDropEffects.None;

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] sourceFolderFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
				if (sourceFolderFiles != null && sourceFolderFiles.Length > 0)
				{
					// Only the first dropped path is checked. A path that starts with the handset
					// directory separator is taken as coming from the device itself, so the drop
					// is refused and nothing is copied back onto the handset (see IsDropFromPC).
					if (IsDropFromPC(sourceFolderFiles[0]))
					{
						e.Effect = DragDropEffects.Copy; 
					}
				}
			}
		}

		protected void utTree_DragOver(object sender, DragEventArgs e)
		{
			// While a PC drag moves over the tree, the node under the cursor becomes the only
			// selected node, marking the target. Over empty space the selection is cleared and the
			// effect stays None, so the drop must land on a node.
			e.Effect = DragDropEffects.None;

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] sourceFolderFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
				if (sourceFolderFiles != null && sourceFolderFiles.Length > 0)
				{
					if (IsDropFromPC(sourceFolderFiles[0]))
					{
						Point pt = utTree.PointToClient(new Point(e.X, e.Y));
						UltraTreeNode node = utTree.GetNodeFromPoint(pt);

						if (node == null)
						{
							utTree.SelectedNodes.Clear();
							return;
						}
						else
						{
							if (!node.Selected || utTree.SelectedNodes.Count > 1)
							{
								utTree.SelectedNodes.Clear();
								node.Selected = true;
							}
						}

						e.Effect = DragDropEffects.Copy;
					}
				}
			}
		}

		protected void utTree_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] sourceFolderFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
				if (sourceFolderFiles != null && sourceFolderFiles.Length > 0)
				{
					if (IsDropFromPC(sourceFolderFiles[0]))
					{
						Point p = utTree.PointToClient(new Point(e.X, e.Y));
						UltraTreeNode node = utTree.GetNodeFromPoint(p);

						if (node != null)
						{
							// The target node's Key is used as the destination folder path, just
							// as utList_AfterLabelEdit builds paths from ActiveNode.Key. Every
							// dropped path is passed on, although only the first one was checked.
							CopyFilesToHandset(sourceFolderFiles, node.Key);
						}
					}
				}
			}
		}

		protected void utTree_DragLeave(object sender, EventArgs e)
		{
			// When a drag leaves the tree, the selection returns to the active node only, undoing
			// the target highlighting done in utTree_DragOver.
			if (utTree.ActiveNode != null)
			{
				if (!utTree.ActiveNode.Selected || utTree.SelectedNodes.Count > 1)
				{
					utTree.SelectedNodes.Clear();
					utTree.ActiveNode.Selected = true;
				}
			}
		}

		protected void utTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// The data object is told the drag loop is over only when the user actually drops. A
			// cancelled drag leaves it unchanged.
			if (e.Action == DragAction.Drop && efsDataObject != null)
			{
				efsDataObject.SetDragLoopMode(false);
			}
		}

		protected void ulvList_ItemActivate(object sender, EventArgs e)
		{
			if (ulvList.FocusedItem != null)
			{
				EFSNode efsNode = ulvList.FocusedItem.Tag as EFSNode;

				if (efsNode != null)
				{
					// In-place label editing is allowed only when the focused item is a file.
					// Folders cannot be renamed this way.
					if (efsNode.IsFolder)
					{
						ulvList.LabelEdit = false;
					}
					else
					{
						ulvList.LabelEdit = true;
					}

					UpdateToolsStates();
				}
			}
		}

		protected void ulvList_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// The edited item is looked up by index, so an index beyond the current item count is
			// ignored.
			if (e.Item < ulvList.Items.Count)
			{
				ListViewItem lvi = ulvList.Items[e.Item];

				// An empty name, or one made only of the directory separator, cancels the edit.
				// Reloading the active folder afterwards also discards an uncommitted new-folder
				// item.
				if (e.Label == null || e.Label.Length == 0 || e.Label.Equals(BELNEZO.Core.EFS.EFSPath.DirectorySeparatorChar.ToString()))
				{
					e.CancelEdit = true;
					PopulateFoldersFilesCollection(utTree.ActiveNode);
					return;
				}

				bool exists = false;

				// The duplicate check compares the new name against every other item's text with
				// exact, case-sensitive string equality. For example, renaming an item to "logs"
				// when another item is already called "logs" reports the clash and reopens the
				// editor.
				foreach (ListViewItem item in ulvList.Items)
				{
					if (item.Index != e.Item && item.Text == e.Label)
					{
						exists = true;
						break;
					}
				}

				if (exists)
				{
					InformFolderAlreadyExists(this, e.Label);
					lvi.BeginEdit();
					return;
				}

				EFSNode efsNode = lvi.Tag as EFSNode;

				// A null Tag marks a folder item added to the list but not yet created on the
				// handset. Its path is built from the active tree node's key plus the typed name.
				if (efsNode == null)
				{
					/* new folder */
					if (utTree.ActiveNode != null)
					{
						string path = BELNEZO.Core.EFS.EFSPath.Combine(utTree.ActiveNode.Key, e.Label);
						
						SendCreateFolderMsg(path);
						
						// Reloading after the create replaces the temporary item with the entry
						// the handset now reports.
						PopulateFoldersFilesCollection(utTree.ActiveNode);
					}
				}
				else
				{
					string srcPath = BELNEZO.Core.EFS.EFSPath.Combine(efsNode.Parent, efsNode.Name);
					string dstPath = BELNEZO.Core.EFS.EFSPath.Combine(efsNode.Parent, e.Label);

					// If the name is unchanged, no message is sent. Otherwise the item's type
					// picks between a folder rename and a file rename.
					if (srcPath != dstPath)
					{

						if (efsNode.IsFolder)
						{
							SendRenameFolderMsg(srcPath, dstPath);
						}
						else
						{
							SendRenameFileMsg(srcPath, dstPath);
						}
					}
				}
			}
		}

		protected void ulvList_DoubleClick(object sender, EventArgs e)
		{
			if (ulvList.FocusedItem != null)
			{
				EFSNode efsNode = ulvList.FocusedItem.Tag as EFSNode;

				if (efsNode != null)
				{
					// Double-clicking a folder opens it in the list, while double-clicking a file
					// shows its properties.
					if (efsNode.IsFolder)
					{
						BrowseFolder(ulvList.FocusedItem);
					}
					else
					{
						ShowFileProperties(ulvList.FocusedItem);
					}
				}
			}
		}

		protected void ulvList_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Delete:
				{
					// The Delete key removes every selected item, not just the focused one.
					DeleteSelected(ulvList.SelectedItems);
					e.Handled = true;
				}
					break;

				case Keys.Enter:
				{
					if (ulvList.FocusedItem != null)
					{
						EFSNode efsNode = ulvList.FocusedItem.Tag as EFSNode;

						// Enter opens only folders, but it is marked handled for files too, so the
						// keystroke goes no further.
						if (efsNode != null && efsNode.IsFolder)
						{
							BrowseFolder(ulvList.FocusedItem);
						}

						e.Handled = true;
					}
				}
					break;
			}
		}

		protected void ulvList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// A drag starts only when the dragged item is part of the selection. Every selected
			// item's EFSNode is then packed, in selection order.
			if (ulvList.SelectedItems.Count > 0 && e.Item != null && ((ListViewItem)e.Item).Selected == true)
			{
				EFSNode[] efsNodes = new EFSNode[ulvList.SelectedItems.Count];

				for (int index = 0; index < ulvList.SelectedItems.Count; index++)					
					efsNodes[index] = (EFSNode)ulvList.SelectedItems[index].Tag;

				efsDataObject = new EFSDataObject();
				efsDataObject.SetAsyncMode(true);
				efsDataObject.SetDragLoopMode(true);
				efsDataObject.SetData(EFSFormats.EFSNodeDrop, efsNodes);
				efsDataObject.RequestFileGroupDescriptor += new EventHandler<RequestFileGroupDescriptorEventArgs>(efsDataObject_RequestFileGroupDescriptor);
				efsDataObject.RequestFileContents += new EventHandler<RequestFileContentsEventsArgs>(efsDataObject_RequestFileContents);
				efsDataObject.StopAsynchOperation += new EventHandler(efsDataObject_StopAsynchOperation);

				// This works like the tree drag: DoDragDrop blocks until the drop or cancel, and
				// the field is cleared afterwards.
				ulvList.DoDragDrop(efsDataObject, DragDropEffects.Copy);
				efsDataObject = null;
			}
		}

		protected void ulvList_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] sourceFolderFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
				if (sourceFolderFiles != null && sourceFolderFiles.Length > 0)
				{
					if (IsDropFromPC(sourceFolderFiles[0]))
					{
						e.Effect = DragDropEffects.Copy; 
					}
				}
			}
		}

		protected void ulvList_DragOver(object sender, DragEventArgs e)
		{
			// A PC drag over empty list space targets the current folder and clears the selection.
			// Over a folder item it targets that folder, which becomes the only selected item.
			// Over a file item the effect stays None.
			e.Effect = DragDropEffects.None;

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] sourceFolderFiles = e.Data.GetData(DataFormats.FileDrop, false) as string[];
				if (sourceFolderFiles != null && sourceFolderFiles.Length > 0)
				{
					if (IsDropFromPC(sourceFolderFiles[0]))
					{
						Point p = ulvList.PointToClient(new Point(e.X, e.Y));
						ListViewItem lvi = ulvList.GetItemAt(p.X, p.Y);

						if (lvi == null)
						{
							ulvList.SelectedItems.Clear();
							e.Effect = DragDropEffects.Copy;
							return;
						}

						EFSNode efsNode = lvi.Tag as EFSNode;

						if (efsNode != null && efsNode.IsFolder)
						{
							if (ulvList.SelectedItems.Count > 1)
							{
								ulvList.SelectedItems.Clear();
							}

							if (!lvi.Selected)
							{
								lvi.Selected = true;
							}

							e.Effect = DragDropEffects.Copy;
						}
					}
				}
			}
		}

		#endregion EventHandlers
	}
}
