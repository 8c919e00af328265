#region Using Directives
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Infragistics.Win.UltraWinToolbars;
using BELNEZO.DeviceManager.Properties;

#endregion
namespace BELNEZO.DeviceManager.Forms
{
	public partial class EFSExplorerTool : BaseTool
	{
		#region InitializeComponent()
		/// <summary>
		/// Tools are keyed by string: each popup entry and the toolbar instance share settings with
		/// the same-keyed tool in toolbarsManager.Tools.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.OptionSet EFSView_Toolbars_OptionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet(TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FOLDER_NEW = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_LEVEL_UP);
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FOLDER_REFRESH = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_LIST_FOLDER_REFRESH);
			Infragistics.Win.UltraWinToolbars.StateButtonTool SHOW_HIDE_FOLDERS = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_SHOW_HIDE_FOLDERS, "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool EFSTREE_LISTVIEW_ICON = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FOLDER_NEW1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_NEW");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_LEVEL_UP = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_LEVEL_UP);
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FOLDER_REFRESH1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_LIST_FOLDER_REFRESH);
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FILE_BROWSE = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FILE_DELETE");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool EFSTREE_LISTVIEW_ICONS = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool TOOL_LIST_VIEW_STYLE_ICONS1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_LIST_VIEW_STYLE_ICONS, TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.StateButtonTool TOOL_LIST_VIEW_STYLE_LIST1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_LIST_VIEW_STYLE_LIST, TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.StateButtonTool TOOL_LIST_VIEW_STYLE_DETAIL1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_LIST_VIEW_STYLE_DETAIL, TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.StateButtonTool EFSTREE_LISTVIEW_LISTS = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_LIST_VIEW_STYLE_LIST, TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.StateButtonTool EFSTREE_LISTVIEW_DETAILS = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_LIST_VIEW_STYLE_DETAIL, TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.StateButtonTool EFSTREE_LISTVIEW_ICONS1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_LIST_VIEW_STYLE_ICONS, TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_UPLOAD = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_UPLOAD");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FILE_PROPERTIES = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FILE_PROPERTIES");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_FILE_RENAME = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FILE_RENAME");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool SHOW_HIDE_FOLDERS1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(TOOL_SHOW_HIDE_FOLDERS, "");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool EFS_TREE_POPUP_MENU = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EFS_TREE");
			Infragistics.Win.UltraWinToolbars.ButtonTool TREE_EXPAND_FOLDER = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_EXPAND");
			Infragistics.Win.UltraWinToolbars.ButtonTool TREE_COLLAPSE_FOLDER = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_COLLAPSE");
			Infragistics.Win.UltraWinToolbars.ButtonTool TREE_FOLDER_RENAME = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_RENAME");
			Infragistics.Win.UltraWinToolbars.ButtonTool TREE_FOLDER_DELETE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_DELETE");
			Infragistics.Win.UltraWinToolbars.ButtonTool TREE_FOLDER_PROPERTIES = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_PROPERTIES");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool EFS_LIST_POPUP_MENU = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EFS_LIST");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool TOOLS_LIST_VIEW_STYLE_POPUP = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_LIST_VIEW_STYLE);
			Infragistics.Win.UltraWinToolbars.ButtonTool LIST_REFRESH = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_LIST_FOLDER_REFRESH);
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_NEW_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_NEW");
			Infragistics.Win.UltraWinToolbars.ButtonTool DELETE_LIST_SELECTED = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_DELETE_SELECTED");
			Infragistics.Win.UltraWinToolbars.ButtonTool BROWSE_FOLDER_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_BROWSE");
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_DELETE_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_DELETE");
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_NAME_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_RENAME");
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_PROPERTIES_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_PROPERTIES");
			Infragistics.Win.UltraWinToolbars.ButtonTool FILE_DELETE_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FILE_DELETE");
			Infragistics.Win.UltraWinToolbars.ButtonTool FILE_NAME_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FILE_RENAME");
			Infragistics.Win.UltraWinToolbars.ButtonTool FILE_PROPERTIES_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FILE_PROPERTIES");
			Infragistics.Win.UltraWinToolbars.ButtonTool EXPAND_FOLDER_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_EXPAND");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool BROWSE_FOLDER_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_BROWSE");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool DELETE_FOLDER_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_DELETE");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_NAME_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_RENAME");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_PROPERTIES_LIST1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_PROPERTIES");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool COLLAPSE_FOLDER_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_COLLAPSE");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool BROWSE_FOLDER_LIST1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_BROWSE");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_NAME_LIST1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_FOLDER_RENAME");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_DELETE_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_DELETE");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool FOLDER_PROPERTIES_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_FOLDER_PROPERTIES");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool DELETE_LIST_SELECTED1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_DELETE_SELECTED");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool DOWNLOAD_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_DOWNLOAD");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool UPLOAD_TREE = new Infragistics.Win.UltraWinToolbars.ButtonTool("TREE_UPLOAD");
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool DOWNLOAD_LIST = new Infragistics.Win.UltraWinToolbars.ButtonTool("LIST_DOWNLOAD");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EFSExplorerTool));
			Infragistics.Win.UltraWinTree.Override utTree_Override = new Infragistics.Win.UltraWinTree.Override();
			this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.ulvList = new System.Windows.Forms.ListView();
			this.nameColumn = new System.Windows.Forms.ColumnHeader();
			this.typeColumn = new System.Windows.Forms.ColumnHeader();
			this.sizeColumn = new System.Windows.Forms.ColumnHeader();
			this.attrColumn = new System.Windows.Forms.ColumnHeader();
			this.linksColumn = new System.Windows.Forms.ColumnHeader();
			this.modeColumn = new System.Windows.Forms.ColumnHeader();
			this.createdColumn = new System.Windows.Forms.ColumnHeader();
			this.modifiedColumn = new System.Windows.Forms.ColumnHeader();
			this.accessedColumn = new System.Windows.Forms.ColumnHeader();
			this.ilEFSView = new System.Windows.Forms.ImageList(this.components);
			this.utTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this._EFSView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._EFSView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._EFSView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._EFSView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.pExplorer = new System.Windows.Forms.Panel();
			this.efsMainSplitter = new System.Windows.Forms.Splitter();
			this.sfdDownload = new System.Windows.Forms.SaveFileDialog();
			this.ofdUpload = new System.Windows.Forms.OpenFileDialog();
			this.fbdDownload = new System.Windows.Forms.FolderBrowserDialog();
			this.connectionTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utTree)).BeginInit();
			this.pExplorer.SuspendLayout();
			this.SuspendLayout();
			// 
			// usbMain
			// 
			this.usbMain.Location = new System.Drawing.Point(0, 420);
			this.usbMain.Size = new System.Drawing.Size(635, 23);
			// 
			// toolbarsManager
			// 
			this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.toolbarsManager.DesignerFlags = 1;
			this.toolbarsManager.DockWithinContainer = this;
			this.toolbarsManager.DockWithinContainerBaseType = typeof(BaseTool);
			this.toolbarsManager.LockToolbars = true;
			this.toolbarsManager.MdiMergeable = false;
			this.toolbarsManager.OptionSets.AddRange(new Infragistics.Win.UltraWinToolbars.OptionSet[] {
																										   EFSView_Toolbars_OptionSet1});
			this.toolbarsManager.ShowFullMenusDelay = 500;
			this.toolbarsManager.ShowQuickCustomizeButton = false;
			this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			Infragistics.Win.UltraWinToolbars.UltraToolbar EFSView_Toolbars_Toolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("EFSView");
			EFSView_Toolbars_Toolbar1.DockedColumn = 0;
			EFSView_Toolbars_Toolbar1.DockedRow = 0;
			LIST_FOLDER_NEW.InstanceProps.IsFirstInGroup = true;
			LIST_FOLDER_REFRESH.InstanceProps.IsFirstInGroup = true;
			SHOW_HIDE_FOLDERS.Checked = true;
			SHOW_HIDE_FOLDERS.InstanceProps.IsFirstInGroup = true;
			EFSView_Toolbars_Toolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																													 LIST_FOLDER_NEW,
																													 LIST_FOLDER_REFRESH,
																													 SHOW_HIDE_FOLDERS,
																													 EFSTREE_LISTVIEW_ICON});
			EFSView_Toolbars_Toolbar1.Text = "EFSView";
			this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
																											EFSView_Toolbars_Toolbar1});
			this.toolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.toolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.toolbarsManager.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			appearance11.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_New_16x16;
			LIST_FOLDER_NEW1.SharedProps.AppearancesSmall.Appearance = appearance11;
			LIST_FOLDER_NEW1.SharedProps.Caption = NEW_FOLDER_NAME;
			LIST_FOLDER_NEW1.SharedProps.Category = "List";
			LIST_FOLDER_NEW1.SharedProps.CustomizerCaption = "EFSList: New Folder";
			appearance12.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Up_16x16;
			LIST_LEVEL_UP.SharedProps.AppearancesSmall.Appearance = appearance12;
			LIST_LEVEL_UP.SharedProps.Caption = "Up";
			LIST_LEVEL_UP.SharedProps.Category = ELEMENT_TREE;
			LIST_LEVEL_UP.SharedProps.CustomizerCaption = "EFSTree: Folder Level Up";
			LIST_LEVEL_UP.SharedProps.ToolTipText = "Level Up";
			appearance13.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Refresh_16x16;
			LIST_FOLDER_REFRESH1.SharedProps.AppearancesSmall.Appearance = appearance13;
			LIST_FOLDER_REFRESH1.SharedProps.Caption = "Refresh";
			LIST_FOLDER_REFRESH1.SharedProps.Category = "List";
			LIST_FOLDER_REFRESH1.SharedProps.CustomizerCaption = "EFSList: Refresh Folder";
			appearance14.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_File_Delete_16x16;
			LIST_FILE_BROWSE.SharedProps.AppearancesSmall.Appearance = appearance14;
			LIST_FILE_BROWSE.SharedProps.Caption = "Delete";
			LIST_FILE_BROWSE.SharedProps.Category = "List";
			LIST_FILE_BROWSE.SharedProps.CustomizerCaption = "EFSList: Delete File";
			LIST_FILE_BROWSE.SharedProps.Enabled = false;
			EFSTREE_LISTVIEW_ICONS.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.None;
			appearance15.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_ViewStyle_16x16;
			EFSTREE_LISTVIEW_ICONS.SharedProps.AppearancesSmall.Appearance = appearance15;
			EFSTREE_LISTVIEW_ICONS.SharedProps.Caption = "View";
			EFSTREE_LISTVIEW_ICONS.SharedProps.Category = "List";
			EFSTREE_LISTVIEW_ICONS.SharedProps.CustomizerCaption = "EFSList: View Style";
			EFSTREE_LISTVIEW_ICONS.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			TOOL_LIST_VIEW_STYLE_ICONS1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			TOOL_LIST_VIEW_STYLE_LIST1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			TOOL_LIST_VIEW_STYLE_DETAIL1.Checked = true;
			TOOL_LIST_VIEW_STYLE_DETAIL1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			EFSTREE_LISTVIEW_ICONS.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									   TOOL_LIST_VIEW_STYLE_ICONS1,
																									   TOOL_LIST_VIEW_STYLE_LIST1,
																									   TOOL_LIST_VIEW_STYLE_DETAIL1});
			EFSTREE_LISTVIEW_LISTS.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			EFSTREE_LISTVIEW_LISTS.OptionSetKey = TOOL_LIST_VIEW_STYLE;
			EFSTREE_LISTVIEW_LISTS.SharedProps.Caption = "List";
			EFSTREE_LISTVIEW_LISTS.SharedProps.Category = "View";
			EFSTREE_LISTVIEW_DETAILS.Checked = true;
			EFSTREE_LISTVIEW_DETAILS.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			EFSTREE_LISTVIEW_DETAILS.OptionSetKey = TOOL_LIST_VIEW_STYLE;
			EFSTREE_LISTVIEW_DETAILS.SharedProps.Caption = "Details";
			EFSTREE_LISTVIEW_DETAILS.SharedProps.Category = "View";
			EFSTREE_LISTVIEW_ICONS1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
			EFSTREE_LISTVIEW_ICONS1.OptionSetKey = TOOL_LIST_VIEW_STYLE;
			EFSTREE_LISTVIEW_ICONS1.SharedProps.Caption = "Icons";
			EFSTREE_LISTVIEW_ICONS1.SharedProps.Category = "View";
			appearance16.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_UpLoad_16x16;
			LIST_UPLOAD.SharedProps.AppearancesSmall.Appearance = appearance16;
			LIST_UPLOAD.SharedProps.Caption = "Upload";
			LIST_UPLOAD.SharedProps.Category = "List";
			LIST_UPLOAD.SharedProps.CustomizerCaption = "EFSList: Upload";
			appearance17.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_File_Porperties_16x16;
			LIST_FILE_PROPERTIES.SharedProps.AppearancesSmall.Appearance = appearance17;
			LIST_FILE_PROPERTIES.SharedProps.Caption = "Properties";
			LIST_FILE_PROPERTIES.SharedProps.Category = "List";
			LIST_FILE_PROPERTIES.SharedProps.CustomizerCaption = "EFSList: File Properties";
			LIST_FILE_PROPERTIES.SharedProps.Enabled = false;
			appearance18.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_File_Rename_16x16;
			LIST_FILE_RENAME.SharedProps.AppearancesSmall.Appearance = appearance18;
			LIST_FILE_RENAME.SharedProps.Caption = "Rename";
			LIST_FILE_RENAME.SharedProps.Category = "List";
			LIST_FILE_RENAME.SharedProps.CustomizerCaption = "EFSList: Rename File";
			SHOW_HIDE_FOLDERS1.Checked = true;
			appearance19.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folders_16x16;
			SHOW_HIDE_FOLDERS1.SharedProps.AppearancesSmall.Appearance = appearance19;
			SHOW_HIDE_FOLDERS1.SharedProps.Caption = "Folders";
			SHOW_HIDE_FOLDERS1.SharedProps.Category = "Main";
			EFS_TREE_POPUP_MENU.SharedProps.Caption = "EFS Tree";
			TREE_FOLDER_RENAME.InstanceProps.IsFirstInGroup = true;
			TREE_FOLDER_PROPERTIES.InstanceProps.IsFirstInGroup = true;
			EFS_TREE_POPUP_MENU.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									TREE_EXPAND_FOLDER,
																									TREE_COLLAPSE_FOLDER,
																									TREE_FOLDER_RENAME,
																									TREE_FOLDER_DELETE,
																									TREE_FOLDER_PROPERTIES});
			EFS_LIST_POPUP_MENU.SharedProps.Caption = "EFS List";
			LIST_REFRESH.InstanceProps.IsFirstInGroup = true;
			FOLDER_NEW_LIST.InstanceProps.IsFirstInGroup = true;
			DELETE_LIST_SELECTED.InstanceProps.IsFirstInGroup = true;
			BROWSE_FOLDER_LIST.InstanceProps.IsFirstInGroup = true;
			FOLDER_DELETE_LIST.InstanceProps.IsFirstInGroup = true;
			FOLDER_PROPERTIES_LIST.InstanceProps.IsFirstInGroup = true;
			FILE_DELETE_LIST.InstanceProps.IsFirstInGroup = true;
			FILE_PROPERTIES_LIST.InstanceProps.IsFirstInGroup = true;
			EFS_LIST_POPUP_MENU.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																								   TOOLS_LIST_VIEW_STYLE_POPUP,
																								   LIST_REFRESH,
																								   FOLDER_NEW_LIST,
																								   DELETE_LIST_SELECTED,
																								   BROWSE_FOLDER_LIST,
																								   FOLDER_DELETE_LIST,
																								   FOLDER_NAME_LIST,
																								   FOLDER_PROPERTIES_LIST,
																								   FILE_DELETE_LIST,
																								   FILE_NAME_LIST,
																								   FILE_PROPERTIES_LIST});
			appearance5.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Expand_16x16;
			EXPAND_FOLDER_TREE.SharedProps.AppearancesSmall.Appearance = appearance5;
			EXPAND_FOLDER_TREE.SharedProps.Caption = "Expand";
			EXPAND_FOLDER_TREE.SharedProps.Category = ELEMENT_TREE;
			EXPAND_FOLDER_TREE.SharedProps.CustomizerCaption = "EFSTree: Expand Folder";
			appearance6.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Browse_16x16;
			BROWSE_FOLDER_TREE.SharedProps.AppearancesSmall.Appearance = appearance6;
			BROWSE_FOLDER_TREE.SharedProps.Caption = "Browse";
			BROWSE_FOLDER_TREE.SharedProps.Category = ELEMENT_TREE;
			BROWSE_FOLDER_TREE.SharedProps.CustomizerCaption = "EFSTree: Browse Folder";
			appearance7.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Delete_16x16;
			DELETE_FOLDER_LIST.SharedProps.AppearancesSmall.Appearance = appearance7;
			DELETE_FOLDER_LIST.SharedProps.Caption = "Delete";
			DELETE_FOLDER_LIST.SharedProps.Category = "List";
			DELETE_FOLDER_LIST.SharedProps.CustomizerCaption = "EFSList: Delete Folder";
			appearance8.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Rename_16x16;
			FOLDER_NAME_TREE.SharedProps.AppearancesSmall.Appearance = appearance8;
			FOLDER_NAME_TREE.SharedProps.Caption = "Rename";
			FOLDER_NAME_TREE.SharedProps.Category = ELEMENT_TREE;
			FOLDER_NAME_TREE.SharedProps.CustomizerCaption = "EFSTree: Rename Folder";
			appearance9.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Porperties_16x16;
			FOLDER_PROPERTIES_LIST1.SharedProps.AppearancesSmall.Appearance = appearance9;
			FOLDER_PROPERTIES_LIST1.SharedProps.Caption = "Properties";
			FOLDER_PROPERTIES_LIST1.SharedProps.Category = "List";
			FOLDER_PROPERTIES_LIST1.SharedProps.CustomizerCaption = "EFSList: Folder Properties";
			appearance10.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Collapse_16x16;
			COLLAPSE_FOLDER_TREE.SharedProps.AppearancesSmall.Appearance = appearance10;
			COLLAPSE_FOLDER_TREE.SharedProps.Caption = "Collapse";
			COLLAPSE_FOLDER_TREE.SharedProps.Category = ELEMENT_TREE;
			COLLAPSE_FOLDER_TREE.SharedProps.CustomizerCaption = "EFSTree: Collapse Folder";
			appearance22.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Browse_16x16;
			BROWSE_FOLDER_LIST1.SharedProps.AppearancesSmall.Appearance = appearance22;
			BROWSE_FOLDER_LIST1.SharedProps.Caption = "Browse";
			BROWSE_FOLDER_LIST1.SharedProps.Category = "List";
			BROWSE_FOLDER_LIST1.SharedProps.CustomizerCaption = "EFSList: Browse Folder";
			appearance24.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Rename_16x16;
			FOLDER_NAME_LIST1.SharedProps.AppearancesSmall.Appearance = appearance24;
			FOLDER_NAME_LIST1.SharedProps.Caption = "Rename";
			FOLDER_NAME_LIST1.SharedProps.Category = "List";
			FOLDER_NAME_LIST1.SharedProps.CustomizerCaption = "EFSList: Rename Folder";
			appearance23.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Delete_16x16;
			FOLDER_DELETE_TREE.SharedProps.AppearancesSmall.Appearance = appearance23;
			FOLDER_DELETE_TREE.SharedProps.Caption = "Delete";
			FOLDER_DELETE_TREE.SharedProps.Category = ELEMENT_TREE;
			FOLDER_DELETE_TREE.SharedProps.CustomizerCaption = "EFSTree: Delete Folder";
			appearance20.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Folder_Porperties_16x16;
			FOLDER_PROPERTIES_TREE.SharedProps.AppearancesSmall.Appearance = appearance20;
			FOLDER_PROPERTIES_TREE.SharedProps.Caption = "Properties";
			FOLDER_PROPERTIES_TREE.SharedProps.Category = ELEMENT_TREE;
			FOLDER_PROPERTIES_TREE.SharedProps.CustomizerCaption = "EFSTree: Folder Properties";
			appearance21.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Delete_16x16;
			DELETE_LIST_SELECTED1.SharedProps.AppearancesSmall.Appearance = appearance21;
			DELETE_LIST_SELECTED1.SharedProps.Caption = "Delete";
			DELETE_LIST_SELECTED1.SharedProps.Category = "List";
			DELETE_LIST_SELECTED1.SharedProps.CustomizerCaption = "EFSList: Delete Selected";
			appearance25.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_DownLoad_16x16;
			DOWNLOAD_TREE.SharedProps.AppearancesSmall.Appearance = appearance25;
			DOWNLOAD_TREE.SharedProps.Caption = "Download";
			DOWNLOAD_TREE.SharedProps.Category = ELEMENT_TREE;
			DOWNLOAD_TREE.SharedProps.CustomizerCaption = "EFSTree: DownLoad";
			appearance26.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_UpLoad_16x16;
			UPLOAD_TREE.SharedProps.AppearancesSmall.Appearance = appearance26;
			UPLOAD_TREE.SharedProps.Caption = "Upload";
			UPLOAD_TREE.SharedProps.Category = ELEMENT_TREE;
			UPLOAD_TREE.SharedProps.CustomizerCaption = "EFSTree: UpLoad";
			appearance27.Image = BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_DownLoad_16x16;
			DOWNLOAD_LIST.SharedProps.AppearancesSmall.Appearance = appearance27;
			DOWNLOAD_LIST.SharedProps.Caption = "Download";
			DOWNLOAD_LIST.SharedProps.Category = "List";
			DOWNLOAD_LIST.SharedProps.CustomizerCaption = "EFSList: Download";
			this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
																									LIST_FOLDER_NEW1,
																									LIST_LEVEL_UP,
																									LIST_FOLDER_REFRESH1,
																									LIST_FILE_BROWSE,
																									EFSTREE_LISTVIEW_ICONS,
																									EFSTREE_LISTVIEW_LISTS,
																									EFSTREE_LISTVIEW_DETAILS,
																									EFSTREE_LISTVIEW_ICONS1,
																									LIST_UPLOAD,
																									LIST_FILE_PROPERTIES,
																									LIST_FILE_RENAME,
																									SHOW_HIDE_FOLDERS1,
																									EFS_TREE_POPUP_MENU,
																									EFS_LIST_POPUP_MENU,
																									EXPAND_FOLDER_TREE,
																									BROWSE_FOLDER_TREE,
																									DELETE_FOLDER_LIST,
																									FOLDER_NAME_TREE,
																									FOLDER_PROPERTIES_LIST1,
																									COLLAPSE_FOLDER_TREE,
																									BROWSE_FOLDER_LIST1,
																									FOLDER_NAME_LIST1,
																									FOLDER_DELETE_TREE,
																									FOLDER_PROPERTIES_TREE,
																									DELETE_LIST_SELECTED1,
																									DOWNLOAD_TREE,
																									UPLOAD_TREE,
																									DOWNLOAD_LIST});
			this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmEFSView_ToolClick);
			this.toolbarsManager.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.utbmEFSView_AfterToolCloseup);
			this.toolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.utbmEFSView_BeforeToolDropdown);
			// 
			// ulvList
			// 
			this.ulvList.AllowColumnReorder = true;
			this.ulvList.AllowDrop = true;
			this.ulvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.nameColumn,
																					  this.typeColumn,
																					  this.sizeColumn,
																					  this.attrColumn,
																					  this.linksColumn,
																					  this.modeColumn,
																					  this.createdColumn,
																					  this.modifiedColumn,
																					  this.accessedColumn});
			this.toolbarsManager.SetContextMenuUltra(this.ulvList, "EFS_LIST");
			this.ulvList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ulvList.HideSelection = false;
			this.ulvList.LargeImageList = this.ilEFSView;
			this.ulvList.Location = new System.Drawing.Point(184, 0);
			this.ulvList.Name = "ulvList";
			this.ulvList.Size = new System.Drawing.Size(451, 392);
			this.ulvList.SmallImageList = this.ilEFSView;
			this.ulvList.TabIndex = 2;
			this.ulvList.UseCompatibleStateImageBehavior = false;
			this.ulvList.View = System.Windows.Forms.View.Details;
			this.ulvList.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.ulvList_QueryContinueDrag);
			this.ulvList.ItemActivate += new System.EventHandler(this.ulvList_ItemActivate);
			this.ulvList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.ulvList_AfterLabelEdit);
			this.ulvList.DoubleClick += new System.EventHandler(this.ulvList_DoubleClick);
			this.ulvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ulvList_DragDrop);
			this.ulvList.DragEnter += new System.Windows.Forms.DragEventHandler(this.ulvList_DragEnter);
			this.ulvList.DragLeave += new System.EventHandler(this.ulvList_DragLeave);
			this.ulvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ulvList_KeyDown);
			this.ulvList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ulvList_ItemDrag);
			this.ulvList.DragOver += new System.Windows.Forms.DragEventHandler(this.ulvList_DragOver);
			// 
			// nameColumn
			// 
			this.nameColumn.Text = NAME;
			this.nameColumn.Width = 180;
			// 
			// typeColumn
			// 
			this.typeColumn.Text = TYPE;
			this.typeColumn.Width = 50;
			// 
			// sizeColumn
			// 
			this.sizeColumn.Text = SIZE;
			this.sizeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.sizeColumn.Width = 70;
			// 
			// attrColumn
			// 
			this.attrColumn.Text = "Attributes";
			this.attrColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.attrColumn.Width = 65;
			// 
			// linksColumn
			// 
			this.linksColumn.Text = "Links";
			this.linksColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.linksColumn.Width = 40;
			// 
			// modeColumn
			// 
			this.modeColumn.Text = "Mode";
			this.modeColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// createdColumn
			// 
			this.createdColumn.Text = "Date Created";
			this.createdColumn.Width = 95;
			// 
			// modifiedColumn
			// 
			this.modifiedColumn.Text = DATE_MODIFIED;
			this.modifiedColumn.Width = 95;
			// 
			// accessedColumn
			// 
			this.accessedColumn.Text = "Date Accessed";
			this.accessedColumn.Width = 95;
			// 
			// ilEFSView
			// 
			this.ilEFSView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilEFSView.ImageStream")));
			this.ilEFSView.TransparentColor = System.Drawing.Color.Transparent;
			this.ilEFSView.Images.SetKeyName(0, "EFSViewPad.MobilePhone.png");
			this.ilEFSView.Images.SetKeyName(1, "EFSViewPad.Folder.Closed.png");
			this.ilEFSView.Images.SetKeyName(2, "EFSViewPad.Folder.Oppend.png");
			this.ilEFSView.Images.SetKeyName(3, "EFSViewPad.File.png");
			this.ilEFSView.Images.SetKeyName(4, "EFSViewPad.Porperties.png");
			this.ilEFSView.Images.SetKeyName(5, "EFSViewPad.Delete.png");
			this.ilEFSView.Images.SetKeyName(6, "EFSViewPad.Folder.New.png");
			this.ilEFSView.Images.SetKeyName(7, "EFSViewPad.ViewStyle.png");
			this.ilEFSView.Images.SetKeyName(8, "EFSViewPad.Refresh.png");
			this.ilEFSView.Images.SetKeyName(9, "EFSViewPad.Folder.Up.png");
			this.ilEFSView.Images.SetKeyName(10, "EFSViewPad.DownLoad.png");
			this.ilEFSView.Images.SetKeyName(11, "EFSViewPad.UpLoad.png");
			this.ilEFSView.Images.SetKeyName(12, "EFSViewPad.Folders.png");
			this.ilEFSView.Images.SetKeyName(13, "EFSViewPad.Rename.png");
			this.ilEFSView.Images.SetKeyName(14, "EFSViewPad.Folder.Browse.png");
			this.ilEFSView.Images.SetKeyName(15, "EFSViewPad.Folder.Expand.png");
			this.ilEFSView.Images.SetKeyName(16, "EFSViewPad.Folder.Collapse.png");
			this.ilEFSView.Images.SetKeyName(17, "");
			this.ilEFSView.Images.SetKeyName(18, "");
			// 
			// utTree
			// 
			this.utTree.AllowDrop = true;
			this.utTree.AutoDragExpandDelay = 1000;
			this.utTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.toolbarsManager.SetContextMenuUltra(this.utTree, "EFS_TREE");
			this.utTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.utTree.HideSelection = false;
			this.utTree.ImageList = this.ilEFSView;
			this.utTree.Location = new System.Drawing.Point(0, 0);
			this.utTree.Name = "utTree";
			utTree_Override.AllowAutoDragExpand = Infragistics.Win.UltraWinTree.AllowAutoDragExpand.Always;
			utTree_Override.HotTracking = Infragistics.Win.DefaultableBoolean.True;
			utTree_Override.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
			utTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
			utTree_Override.ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.CheckOnExpand;
			this.utTree.Override = utTree_Override;
			this.utTree.PathSeparator = "/";
			this.utTree.ShowRootLines = false;
			this.utTree.Size = new System.Drawing.Size(181, 392);
			this.utTree.TabIndex = 0;
			this.utTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.utTree_AfterSelect);
			this.utTree.SelectionDragStart += new System.EventHandler(this.utTree_SelectionDragStart);
			this.utTree.DragLeave += new System.EventHandler(this.utTree_DragLeave);
			this.utTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.utTree_DragEnter);
			this.utTree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.utTree_QueryContinueDrag);
			this.utTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.utTree_MouseUp);
			this.utTree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.utTree_BeforeExpand);
			this.utTree.DragOver += new System.Windows.Forms.DragEventHandler(this.utTree_DragOver);
			this.utTree.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utTree_AfterExpand);
			this.utTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.utTree_DragDrop);
			this.utTree.BeforeActivate += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.utTree_BeforeActivate);
			this.utTree.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utTree_AfterActivate);
			// 
			// _EFSView_Toolbars_Dock_Area_Left
			// 
			this._EFSView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EFSView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(215, 215, 229);
			this._EFSView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._EFSView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EFSView_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._EFSView_Toolbars_Dock_Area_Left.Name = "_EFSView_Toolbars_Dock_Area_Left";
			this._EFSView_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 392);
			this._EFSView_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
			// 
			// _EFSView_Toolbars_Dock_Area_Right
			// 
			this._EFSView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EFSView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(215, 215, 229);
			this._EFSView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._EFSView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EFSView_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(635, 28);
			this._EFSView_Toolbars_Dock_Area_Right.Name = "_EFSView_Toolbars_Dock_Area_Right";
			this._EFSView_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 392);
			this._EFSView_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
			// 
			// _EFSView_Toolbars_Dock_Area_Top
			// 
			this._EFSView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EFSView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(215, 215, 229);
			this._EFSView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._EFSView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EFSView_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._EFSView_Toolbars_Dock_Area_Top.Name = "_EFSView_Toolbars_Dock_Area_Top";
			this._EFSView_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(635, 28);
			this._EFSView_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
			// 
			// _EFSView_Toolbars_Dock_Area_Bottom
			// 
			this._EFSView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._EFSView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(215, 215, 229);
			this._EFSView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._EFSView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._EFSView_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 420);
			this._EFSView_Toolbars_Dock_Area_Bottom.Name = "_EFSView_Toolbars_Dock_Area_Bottom";
			this._EFSView_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(635, 0);
			this._EFSView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
			// 
			// pExplorer
			// 
			this.pExplorer.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.ulvList,
																					this.efsMainSplitter,
																					this.utTree});
			this.pExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pExplorer.Location = new System.Drawing.Point(0, 28);
			this.pExplorer.Name = "pExplorer";
			this.pExplorer.Size = new System.Drawing.Size(635, 392);
			this.pExplorer.TabIndex = 4;
			// 
			// efsMainSplitter
			// 
			this.efsMainSplitter.Location = new System.Drawing.Point(181, 0);
			this.efsMainSplitter.Name = "efsMainSplitter";
			this.efsMainSplitter.Size = new System.Drawing.Size(3, 392);
			this.efsMainSplitter.TabIndex = 3;
			this.efsMainSplitter.TabStop = false;
			// 
			// sfdDownload
			// 
			this.sfdDownload.Title = "Save File As";
			// 
			// ofdUpload
			// 
			this.ofdUpload.Filter = "All files(*.*)|*.*";
			this.ofdUpload.Multiselect = true;
			this.ofdUpload.RestoreDirectory = true;
			this.ofdUpload.Title = "Upload File";
			// 
			// fbdDownload
			// 
			this.fbdDownload.Description = "Download File";
			// 
			// connectionTimer
			// 
			this.connectionTimer.Interval = 15000;
			this.connectionTimer.Tick += new System.EventHandler(this.connectionTimer_Tick);
			// 
			// EFSExplorerTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(635, 443);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pExplorer,
																		  this._EFSView_Toolbars_Dock_Area_Left,
																		  this._EFSView_Toolbars_Dock_Area_Right,
																		  this._EFSView_Toolbars_Dock_Area_Top,
																		  this._EFSView_Toolbars_Dock_Area_Bottom});
			this.helpProvider.SetHelpKeyword(this, "EFS Explorer Window");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = true;
			this.Name = "EFSExplorerTool";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "EFS Explorer";
			this.Controls.SetChildIndex(this.usbMain, 0);
			this.Controls.SetChildIndex(this._EFSView_Toolbars_Dock_Area_Bottom, 0);
			this.Controls.SetChildIndex(this._EFSView_Toolbars_Dock_Area_Top, 0);
			this.Controls.SetChildIndex(this._EFSView_Toolbars_Dock_Area_Right, 0);
			this.Controls.SetChildIndex(this._EFSView_Toolbars_Dock_Area_Left, 0);
			this.Controls.SetChildIndex(this.pExplorer, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utTree)).EndInit();
			this.pExplorer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion InitializeComponent()
	}
}
