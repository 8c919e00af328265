/*
 * Declares the state for a tool that browses a device's EFS file system. It holds constants for
 * image indices, toolbar and column keys, layout element names, display text and byte-size units.
 * Its fields cover the tree, list view and toolbar controls, one protocol message object per EFS
 * request type, and dictionaries of folder and file nodes and of transfers keyed by a uint.
 * Dispose releases the component container before the base class cleans up.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using BELNEZO.Core.EFS;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using BELNEZO.Forms.Dialogs;

namespace BELNEZO.DeviceManager.Forms
{
  [ToolboxItem(false)]
	public partial class EFSExplorerTool : BaseTool
	{
		#region Constants

		/// <summary>
		/// Image indices 0 to 3. ImageList indices are positions, so reordering the images changes
		/// which picture each constant selects.
		/// </summary>
		private const int IMAGE_PHONE = 0;
		private const int IMAGE_CLOSED_FOLDER = 1;
		private const int IMAGE_OPENED_FOLDER = 2;
		private const int IMAGE_FILE = 3;

		/// <summary>
		/// Tool keys are matched as exact strings, so each value must stay distinct.
		/// TOOL_LIST_VIEW_STYLE groups the three list, icon and detail style keys.
		/// </summary>
		private const string TOOL_TARGET = "TARGET";
		private const string TOOL_LEVEL_UP = "TREE_LEVEL_UP";
		private const string TOOL_LIST_FOLDER_REFRESH = "LIST_FOLDER_REFRESH";
		private const string TOOL_SHOW_HIDE_FOLDERS = "SHOW_HIDE_FOLDERS";
		private const string TOOL_LIST_VIEW_STYLE = "LIST_VIEW_STYLE";
		private const string TOOL_LIST_VIEW_STYLE_LIST = "LIST_VIEW_STYLE_LIST";
		private const string TOOL_LIST_VIEW_STYLE_ICONS = "LIST_VIEW_STYLE_ICONS";
		private const string TOOL_LIST_VIEW_STYLE_DETAIL = "LIST_VIEW_STYLE_DETAIL";
		private const string TOOL_COLUMNS = "COLUMNS";
		private const string TOOL_SHOW_ALL_COLUMNS = "SHOW_ALL_COLUMNS";
    private const string TOOL_TREE = "TREE";
    private const string TOOL_LIST = "LIST";

		/// <summary>
		/// Column keys are upper-case identifiers, kept apart from the display captions below. For
		/// example, COLUMN_DATE_MODIFIED is "DATE_MODIFIED" while DATE_MODIFIED is "Date Modified",
		/// with a space.
		/// </summary>
		private const string COLUMN_NAME = "NAME";
		private const string COLUMN_SIZE = "SIZE";
		private const string COLUMN_TYPE = "TYPE";
		private const string COLUMN_PERMISSIONS = "PERMISSIONS";
		private const string COLUMN_DATE_MODIFIED = "DATE_MODIFIED";

		/// <summary>
		/// Element names for a stored layout: tree width, toolbar tools with their text and checked
		/// state, and list view columns with width, sorting, visibility and visible position.
		/// </summary>
		private const string ELEMENT_TREE_WIDTH = "TreeWidth";

		private const string ELEMENT_TOOLBAR = "Toolbar";
		private const string ELEMENT_TOOLS = "Tools";
		private const string ELEMENT_TOOL = "Tool";
		private const string ELEMENT_SELECTED_ITEM_TEXT = "Text";
		private const string ELEMENT_CHECKED = "Checked"; 

		private const string ELEMENT_TREE = "Tree";

		private const string ELEMENT_LISTVIEW = "ListView";
		private const string ELEMENT_COLUMNS = "Columns";
		private const string ELEMENT_COLUMN = "Column";
		private const string ELEMENT_WIDTH = "Width";
		private const string ELEMENT_SORTING = "Sorting";
		private const string ELEMENT_VISIBLE = "Visible";
		private const string ELEMENT_VISIBLE_POSITION = "VisiblePosition";

		#endregion

		#region Other consts


		/// <summary>
		/// Captions shown to the user, as opposed to the keys above.
		/// </summary>
		private const string NAME = "Name";
		private const string SIZE = "Size";
		private const string TYPE = "Type";
		private const string PERMISSIONS = "Permissions";
		private const string DATE_MODIFIED = "Date Modified";

		/// <summary>
		/// Text for a list view type column: "File" for files, "File Folder" for folders.
		/// </summary>
		private const string TYPE_FILE = "File";
		private const string TYPE_FOLDER = "File Folder";

		private const string NEW_FOLDER_NAME = "New Folder";

		private const string LOADING = "Loading...";

		/// <summary>
		/// Powers of 1024: 2^10, 2^20, 2^30 and 2^40. They are long because TByte
		/// (1,099,511,627,776) exceeds int.MaxValue. For example, 3,145,728 bytes divided by MByte
		/// gives 3.
		/// </summary>
		private const long KByte = 1024;
		private const long MByte = 1048576;
		private const long GByte = 1073741824;
		private const long TByte = 1099511627776;

		#endregion

		#region Fields

		/// <summary>
		/// Container that Dispose releases when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EFSView_Toolbars_Dock_Area_Left;
		protected Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EFSView_Toolbars_Dock_Area_Right;
		protected Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EFSView_Toolbars_Dock_Area_Top;
		protected Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EFSView_Toolbars_Dock_Area_Bottom;
		protected System.Windows.Forms.Panel pExplorer;
    protected Infragistics.Win.UltraWinTree.UltraTree utTree;
		protected System.Windows.Forms.ListView ulvList;
    protected System.Windows.Forms.Splitter efsMainSplitter;
		protected Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
		protected System.Windows.Forms.ColumnHeader nameColumn;
		protected System.Windows.Forms.ColumnHeader sizeColumn;
		protected System.Windows.Forms.ColumnHeader createdColumn;
		protected System.Windows.Forms.ColumnHeader modifiedColumn;
		protected System.Windows.Forms.ColumnHeader typeColumn;
		protected System.Windows.Forms.ColumnHeader attrColumn;
		protected System.Windows.Forms.ColumnHeader linksColumn;
		protected System.Windows.Forms.ColumnHeader modeColumn;
		protected System.Windows.Forms.SaveFileDialog sfdDownload;
		protected System.Windows.Forms.OpenFileDialog ofdUpload;
		protected System.Windows.Forms.ColumnHeader accessedColumn;
		protected System.Windows.Forms.FolderBrowserDialog fbdDownload;
		protected System.Windows.Forms.ImageList ilEFSView;
		private System.Windows.Forms.Timer connectionTimer;
		
    // kd protocol related fields
    protected JavaKDWPMessage javaReceiveMessage;
    /// <summary>
    /// One reusable message object per protocol request or reply type: device and EFS info,
    /// directory and file listing, delete, rename, create, put/get transfers with ack, abort and
    /// data, and entry queries.
    /// </summary>
    protected JavaKDWPMessage javaSendMessage;
    protected DeviceInfoMessage dev_info_get_msg;
    protected EFSInfoMessage efs_info_get_msg;
    protected EFSDirListMessage get_dirs_msg;
    protected EFSFileListMessage get_files_msg;
    protected EFSCmdStatusMessage efs_status_msg;
    protected EFSFileDeleteMessage efs_file_delete_msg;
    protected EFSDirDeleteMessage efs_dir_delete_msg;
    protected EFSDirRenameMessage efs_dir_rename_msg;
    protected EFSFileRenameMessage efs_file_rename_msg;
    protected EFSDirCreateMessage efs_dir_create_msg;
    protected EFSFilePutMessage efs_file_put_msg;
    protected EFSFileGetMessage efs_file_get_msg;
    protected EFSFileInfoMessage efs_file_info_msg;
    protected EFSFileAckMessage efs_file_ack_msg;
    protected EFSFileAbortMessage efs_file_abort_msg;
    protected EFSFileDataMessage efs_file_data_msg;
    protected EFSFileEntryGetMessage efs_file_entry_msg;
    protected EFSDirEntryGetMessage efs_dir_entry_msg;

    // file operation lists
    public Dictionary<uint, EFSFileOperation> operationList;

    // file copy progress dialogs
    public Dictionary<uint, EFSFileCopyProgressDialog> copyDlgList;

    // all the efs items read from the device
    public Dictionary<string, List<EFSNode>> efsFolderList;
    /// <summary>
    /// Folders and files are held in separate maps from a string key to a node list. Calling
    /// Dictionary.Add with a key already present throws, so a key needs an existence check or
    /// indexer assignment.
    /// </summary>
    public Dictionary<string, List<EFSNode>> efsFilesList;

    // efs clipboard
    public EFSDataObject efsDataObject;

    // communication related fields
    private uint pktn;
    private byte[] inputBuffer;
    /// <summary>
    /// Offset into inputBuffer, paired with it as receive state alongside the pktn counter.
    /// </summary>
    private int position;

    #endregion

		#region Dispose

		/// <summary>
		/// disposing is true for an explicit Dispose and false from a finalizer. The container is
		/// disposed only in the first case, and only if it was created. base.Dispose runs in both
		/// cases, so the base class cleanup is never skipped.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (this.components != null) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		} 

		#endregion
    
  }
}
