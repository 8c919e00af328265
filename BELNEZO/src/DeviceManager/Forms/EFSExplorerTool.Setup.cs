/*
 * Builds and maintains a view of a device's embedded file system: a tree of folders, a list of the
 * active folder's entries, the toolbar that goes with them, and the settings saved between
 * sessions. The constructor starts every protocol message as null and then sets up the image list,
 * toolbar, tree and list in that order. ResetComponent and ResetContent return the view to an
 * empty state. Folder contents arrive from the device in one or more answers, which are collected
 * per parent path in efsFolderList. Once the last answer is in, they replace the matching tree
 * node's children and, when that node is active, the list items. Tree node keys are full EFS
 * paths, and these keys link requests, answers and nodes.
 */
namespace BELNEZO.DeviceManager.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Win32;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;
    using BELNEZO.Communication;
    using static BELNEZO.Communication.ComProxyNative;
    using BELNEZO.Communication.Messages;
    using BELNEZO.Configaration;
    using BELNEZO.Core.EFS;
    using BELNEZO.DeviceManager.Services;
    using BELNEZO.Forms;
    using BELNEZO.Forms.Dialogs;
    using BELNEZO.Forms.Pads;

    /// <summary>
    /// It displays the EFS of a device.
    /// </summary>
    public partial class EFSExplorerTool : BaseTool
    {
        #region Private fields (3) 

        /// <summary>
        /// Upper limit for EFS path lengths, taken from the shared EFSPath constant so that it
        /// matches the path type.
        /// </summary>
        private int maxEFSPathLength = BELNEZO.Core.EFS.EFSPath.MAX_PATH;
        /// <summary>
        /// Current packet number, which starts at the all-ones uint value.
        /// </summary>
        private uint currentPacketNumber = 0xFFFFFFFF;

        #endregion Private fields 

        #region Constructors (1) 

        /// <summary>
        /// Constructor.
        /// </summary>
        public EFSExplorerTool()
        {
            // Every message object starts null. SendGetFoldersMsg and SendGetFilesMsg skip sending
            // while their message or its connection is null, so no request leaves the tool until
            // these fields are assigned.
            this.javaReceiveMessage = null;
            this.javaSendMessage = null;

            this.dev_info_get_msg = null;
            this.efs_info_get_msg = null;
            this.get_dirs_msg = null;
            this.get_files_msg = null;
            this.efs_status_msg = null;
            this.efs_file_delete_msg = null;
            this.efs_dir_delete_msg = null;
            this.efs_dir_rename_msg = null;
            this.efs_file_rename_msg = null;
            this.efs_dir_create_msg = null;
            this.efs_file_put_msg = null;
            this.efs_file_get_msg = null;
            this.efs_file_info_msg = null;
            this.efs_file_ack_msg = null;
            this.efs_file_abort_msg = null;
            this.efs_file_data_msg = null;
            this.efs_file_entry_msg = null;
            this.efs_dir_entry_msg = null;

            // AdditionalInitialize configures ilEFSView, utTree, ulvList and toolbarsManager, so
            // it must run after InitializeComponent has put those controls in place.
            this.InitializeComponent();
            this.AdditionalInitialize();
        }

        #endregion Constructors 

        # region Tools (4)

        #region Public properties

        /// <summary>
        /// The tool description.
        /// </summary>
        public override string ToolDescription
        {
            get { return Properties.Resources.EFSExplorerTool_Description; }
        }

        #endregion Public properties


        #region Private properties (1) 

        /// <summary>
        /// Returnes the modell name of the user's phone.
        /// </summary>
        private string DeviceName
        {
            get
            {
                // Fallback text for the root tree node. It stays "Phone" when no phone is set or
                // when the reported model string is empty.
                string deviceColName = "Phone";

                if (Phone != null)
                {
                    if (Phone.Connection != null && Phone.Connection.DeviceInfo != null)
                    {
                        string phoneModel = Phone.Connection.DeviceInfo.model;
                        // An empty model keeps the fallback text. A non-empty model is cleaned so
                        // it can serve as a display name and as part of a file name.
                        if (phoneModel.Length > 0)
                        {
                            // Each character that Windows forbids in file names becomes a space.
                            // For example, a model "X:1" shows as "X 1".
                            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
                            foreach (char invalidChar in invalidChars)
                            {
                                phoneModel = phoneModel.Replace(invalidChar, ' ');
                            }
                            // The EFS directory separator is also replaced, so the root node's
                            // text never looks like a path segment.
                            deviceColName = phoneModel.Replace(EFSPath.DirectorySeparatorChar, ' ');
                        }
                    }
                    else {
                        // Without connection device info, the phone's own Model is used as it
                        // stands, without the character cleanup.
                        deviceColName = Phone.Model;
                    }
                }
                return deviceColName;
            }
        }

        /// <summary>
        /// Help keyword.
        /// </summary>
        protected override string HelpKeyWord
        {
            get { return "EFS Explorer tool"; }
        }

        /// <summary>
        /// Returns true if the operating system is Windows XP or later.
        /// </summary>
        protected bool IsOSWinXPOrLater
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                // Major version 4 and version 5.0 give false, and every other version gives true.
                // For example, 5.1 and 6.1 both count as XP or later, while 5.0 does not.
                return (os.Version.Major != 4) && ((os.Version.Major != 5) || (os.Version.Minor != 0));
            }
        }
        #endregion Private properties 

        #region Private methods (45) 

        /// <summary>
        /// Calls methods that doing additional initialisation for the instance.
        /// </summary>
        private void AdditionalInitialize()
        {
            // Operations and copy-progress dialogs are keyed by a uint identifier. Folder and file
            // lists are keyed by parent path and hold the entries collected so far from partial
            // device answers.
            this.operationList = new Dictionary<uint, EFSFileOperation>();
            this.copyDlgList = new Dictionary<uint, EFSFileCopyProgressDialog>();
            this.efsFolderList = new Dictionary<string, List<EFSNode>>();
            this.efsFilesList = new Dictionary<string, List<EFSNode>>();
            // These four steps set up the controls. ResetComponent then moves everything to the
            // empty starting state.
            this.InitializeImageList();
            this.InitializeToolbarsManager();
            this.InitializeTree();
            this.InitializeListView();

            this.ResetComponent();
        }

        /// <summary>
        /// Adds folder and file icons to the image list.
        /// </summary>
        private void InitializeImageList()
        {
            this.ilEFSView.Images.Clear();

            // The 16x16 size matters beyond display. GetFolderIconIndex and GetFileIconIndex only
            // add shell icons whose size exactly matches ImageSize.
            this.ilEFSView.ColorDepth = ColorDepth.Depth32Bit;
            this.ilEFSView.ImageSize = new Size(16, 16);
            this.ilEFSView.TransparentColor = Color.Transparent;

            // Each base image is keyed by its IMAGE_ constant as text. GetNode and the icon
            // lookups also use these constants directly as indexes, so each constant must equal
            // the position its image takes here, in this order of adding.
            this.ilEFSView.Images.Add(IMAGE_PHONE.ToString(), Properties.Resources.EFSExplorerTool_MobilePhone_16x16);
            this.ilEFSView.Images.Add(IMAGE_CLOSED_FOLDER.ToString(), Properties.Resources.EFSExplorerTool_Folder_Closed_16x16);
            this.ilEFSView.Images.Add(IMAGE_OPENED_FOLDER.ToString(), Properties.Resources.EFSExplorerTool_Folder_Oppend_16x16);
            this.ilEFSView.Images.Add(IMAGE_FILE.ToString(), Properties.Resources.EFSExplorerTool_File_16x16);
        }

        /// <summary>
        /// Begins and ends the initialization of the toolbars manager.
        /// </summary>
        private void InitializeToolbarsManager()
        {
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
        }

        /// <summary>
        /// Sets the initial state for the tree control.
        /// </summary>
        private void InitializeTree()
        {
            ((System.ComponentModel.ISupportInitialize)(this.utTree)).BeginInit();

            this.utTree.ResetNodes();

            // The tree sorts its nodes ascending by itself. ReceiveGetFoldersAnswer also sorts the
            // collected entries before adding them.
            this.utTree.Override.Sort = SortType.Ascending;

            // The tree starts disabled. Nothing in this setup turns it back on.
            this.utTree.Enabled = false;

            ((System.ComponentModel.ISupportInitialize)(this.utTree)).EndInit();
        }

        /// <summary>
        /// Defines the components initial state.
        /// </summary>
        private void InitializeListView()
        {
            this.TurnOnDoubleBuffered(this.ulvList);

            this.ulvList.Enabled = true;
        }

        /// <summary>
        /// Refresh the state of the component.
        /// </summary>
        private void ResetComponent()
        {
            // Toolbar, tree and list are reset first. UpdateChildrenState runs last so it sees the
            // cleared state.
            this.ResetToolbarsManager();
            this.ResetTree();
            this.ResetListView();
            this.UpdateChildrenState();
        }

        /// <summary>
        /// Resets the tools of the Toolbar Manager.
        /// </summary>
        private void ResetToolbarsManager()
        {
            // EndUpdate sits in the finally block so it always balances BeginUpdate. An unknown
            // tool key or a failed cast is logged instead of stopping the reset.
            this.toolbarsManager.BeginUpdate();
            try
            {
                #region Toolbarsmanager Tools

                // With no active folder there is nothing to go up from or refresh.
                // UpdateToolsStates later enables these buttons from the tree's active node.
                this.toolbarsManager.Tools[TOOL_LEVEL_UP].SharedProps.Enabled = false;
                this.toolbarsManager.Tools[TOOL_LIST_FOLDER_REFRESH].SharedProps.Enabled = false;

                // Folders are shown by default. Settings loaded in LoadToolSettingsInternal can
                // change this checked state afterwards.
                this.toolbarsManager.Tools[TOOL_SHOW_HIDE_FOLDERS].SharedProps.Enabled = true;
                ((StateButtonTool)this.toolbarsManager.Tools[TOOL_SHOW_HIDE_FOLDERS]).Checked = true;

                this.toolbarsManager.Tools["EFS_TREE"].SharedProps.Enabled = false;
                this.toolbarsManager.Tools["EFS_LIST"].SharedProps.Enabled = false;

                ((StateButtonTool)this.toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE_LIST]).Checked = true;
                ((StateButtonTool)this.toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE_ICONS]).Checked = false;
                ((StateButtonTool)this.toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE_DETAIL]).Checked = false;
                
                #endregion
            }
            catch (Exception exc)
            {
                // Errors here are logged and not rethrown, so a reset never fails the caller.
                LogService.WriteInternalErrorEvent(this.GetType().Name, exc);
            }
            finally
            {
                this.toolbarsManager.EndUpdate();
            }
        }

        /// <summary>
        /// Resets the tree.
        /// </summary>
        private void ResetTree()
        {
            this.utTree.BeginUpdate();
            try
            {
                // ResetNodes runs only when nodes exist, and the active node is cleared with it so
                // nothing keeps pointing at a removed node.
                if (this.utTree.Nodes.Count > 0)
                {
                    this.utTree.ResetNodes();
                    this.utTree.ActiveNode = null;
                }
            }
            catch (Exception exc)
            {
                LogService.WriteInternalErrorEvent(this.GetType().Name, exc);
            }
            finally
            {
                this.utTree.EndUpdate();
            }
        }

        /// <summary>
        /// Resets the list view.
        /// </summary>
        private void ResetListView()
        {
            this.ulvList.BeginUpdate();
            try
            {
                if (this.ulvList.Items.Count > 0)
                {
                    this.ulvList.Items.Clear();
                }

                // List view style matches the list-style toolbar button that ResetToolbarsManager
                // checks.
                this.ulvList.View = View.List;
            }
            catch (Exception exc)
            {
                LogService.WriteInternalErrorEvent(this.GetType().Name, exc);
            }
            finally
            {
                this.ulvList.EndUpdate();
            }
        }

        /// <summary>
        /// Resets the components content and current selection in order to being able to delete all created items.
        /// </summary>
        private void ResetContent()
        {
            // Clears the tree and list like ResetTree and ResetListView, but leaves the view style
            // alone and also drops all bookkeeping tied to the old content.
            this.utTree.BeginUpdate();
            try
            {
                if (this.utTree.Nodes.Count > 0)
                {
                    this.utTree.ResetNodes();
                    this.utTree.ActiveNode = null;
                }
            }
            catch (Exception exc)
            {
                LogService.WriteInternalErrorEvent(this.GetType().Name, exc);
            }
            finally
            {
                this.utTree.EndUpdate();
            }

            this.ulvList.BeginUpdate();
            try
            {
                if (this.ulvList.Items.Count > 0)
                {
                    this.ulvList.Items.Clear();
                }
            }
            catch (Exception exc)
            {
                LogService.WriteInternalErrorEvent(this.GetType().Name, exc);
            }
            finally
            {
                this.ulvList.EndUpdate();
            }

            // Clearing these dictionaries drops pending operations, dialogs and partly collected
            // folder or file answers. An answer that arrives later starts a fresh list.
            this.operationList.Clear();
            this.copyDlgList.Clear();
            this.efsFolderList.Clear();
            this.efsFilesList.Clear();

            // Also forgets the held EFS data object, so no old entry stays reachable after the
            // reset.
            this.efsDataObject = null;
        }

        /// <summary>
        /// Loads the custom tool settings.
        /// <param name="xmlsTool">Xml settings for this tool.</param>
        /// </summary>
        protected override void LoadToolSettingsInternal(XmlSetting xmlsTool)
        {
            // The base class loads its own part first. This method only reads the toolbar and tree
            // sections below.
            base.LoadToolSettingsInternal(xmlsTool);

            // Settings are read from the tree Toolbar/Tools/<tool key>/Checked and Tree/Width. A
            // missing level skips that part, and each read defaults to the current value, so
            // absent entries keep the reset state.
            if (xmlsTool != null)
            {
                XmlSetting xmlsToolbar = xmlsTool.GetSetting(ELEMENT_TOOLBAR);

                if (xmlsToolbar != null)
                {
                    XmlSetting xmlsTools = xmlsToolbar.GetSetting(ELEMENT_TOOLS);

                    if (xmlsTools != null)
                    {
                        this.toolbarsManager.BeginUpdate();
                        try
                        {
                            // Exists is checked before the indexer and the cast, so settings from
                            // a toolbar without this tool are simply ignored.
                            if (this.toolbarsManager.Tools.Exists(TOOL_SHOW_HIDE_FOLDERS))
                            {
                                StateButtonTool tool = (StateButtonTool)this.toolbarsManager.Tools[TOOL_SHOW_HIDE_FOLDERS];
                                if (tool != null)
                                {
                                    XmlSetting xmlsElement = xmlsTools.GetSetting(tool.Key);
                                    if (xmlsElement != null)
                                    {
                                        tool.Checked = xmlsElement.GetSettingValue(ELEMENT_CHECKED, tool.Checked);
                                    }
                                }
                            }

                            // Each state button in the view-style popup is restored by its own
                            // key. Entries that are not StateButtonTool are skipped by the as
                            // cast.
                            if (this.toolbarsManager.Tools.Exists(TOOL_LIST_VIEW_STYLE))
                            {
                                foreach (ToolBase toolBase in ((PopupMenuTool)this.toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE]).Tools)
                                {
                                    StateButtonTool tool = toolBase as StateButtonTool;
                                    if (tool != null)
                                    {
                                        XmlSetting xmlsElement = xmlsTools.GetSetting(tool.Key);
                                        if (xmlsElement != null)
                                        {
                                            tool.Checked = xmlsElement.GetSettingValue(ELEMENT_CHECKED, tool.Checked);
                                        }

                                    }
                                }
                            }

                            if (this.toolbarsManager.Tools.Exists(TOOL_COLUMNS))
                            {
                                foreach (ToolBase toolBase in ((PopupMenuTool)this.toolbarsManager.Tools[TOOL_COLUMNS]).Tools)
                                {
                                    StateButtonTool tool = toolBase as StateButtonTool;
                                    if (tool != null)
                                    {
                                        XmlSetting xmlsElement = xmlsTools.GetSetting(tool.Key);
                                        if (xmlsElement != null)
                                        {
                                            tool.Checked = xmlsElement.GetSettingValue(ELEMENT_CHECKED, tool.Checked);
                                        }

                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            LogService.WriteInternalErrorEvent(this.GetType().Name, exc);
                        }
                        finally
                        {
                            this.toolbarsManager.EndUpdate();
                        }
                    }
                }

                // Tree width is read outside the toolbar branch, so it is restored even when the
                // toolbar section is missing.
                XmlSetting xmlsTree = xmlsTool.GetSetting(ELEMENT_TREE);

                if (xmlsTree != null)
                {
                    this.utTree.Width = xmlsTree.GetSettingValue(ELEMENT_WIDTH, this.utTree.Width);
                }
            }
        }

        /// <summary>
        /// Saves the tool settings.
        /// <param name="xmlsTool">Xml settings for this tool.</param>
        /// </summary>
        protected override void SaveToolSettingsInternal(XmlSetting xmlsTool)
        {
            // Writes the same hierarchy that LoadToolSettingsInternal reads. Both methods use
            // tool.Key as the element name, so a renamed tool key loses its saved state.
            base.SaveToolSettingsInternal(xmlsTool);

            if (xmlsTool != null)
            {
                // The null checks on toolbarsManager and utTree let saving go ahead even when the
                // controls are already gone, writing only the sections that can be filled.
                XmlSetting xmlsToolbar = xmlsTool.AddSetting(ELEMENT_TOOLBAR);
                if (xmlsToolbar != null && this.toolbarsManager != null)
                {
                    XmlSetting xmlsTools = xmlsToolbar.AddSetting(ELEMENT_TOOLS);

                    if (xmlsTools != null)
                    {
                        if (this.toolbarsManager.Tools.Exists(TOOL_SHOW_HIDE_FOLDERS))
                        {
                            StateButtonTool tool = (StateButtonTool)this.toolbarsManager.Tools[TOOL_SHOW_HIDE_FOLDERS];
                            if (tool != null)
                            {
                                XmlSetting xmlsElement = xmlsTools.AddSetting(tool.Key);
                                if (xmlsElement != null)
                                {
                                    xmlsElement.AddSetting(ELEMENT_CHECKED, tool.Checked);
                                }
                            }
                        }

                        if (this.toolbarsManager.Tools.Exists(TOOL_LIST_VIEW_STYLE))
                        {
                            foreach (ToolBase toolBase in ((PopupMenuTool)this.toolbarsManager.Tools[TOOL_LIST_VIEW_STYLE]).Tools)
                            {
                                StateButtonTool tool = toolBase as StateButtonTool;
                                if (tool != null)
                                {
                                    XmlSetting xmlsElement = xmlsTools.AddSetting(tool.Key);
                                    if (xmlsElement != null)
                                    {
                                        xmlsElement.AddSetting(ELEMENT_CHECKED, tool.Checked);
                                    }

                                }
                            }
                        }

                        if (this.toolbarsManager.Tools.Exists(TOOL_COLUMNS))
                        {
                            foreach (ToolBase toolBase in ((PopupMenuTool)this.toolbarsManager.Tools[TOOL_COLUMNS]).Tools)
                            {
                                StateButtonTool tool = toolBase as StateButtonTool;
                                if (tool != null)
                                {
                                    XmlSetting xmlsElement = xmlsTools.AddSetting(tool.Key);
                                    if (xmlsElement != null)
                                    {
                                        xmlsElement.AddSetting(ELEMENT_CHECKED, tool.Checked);
                                    }

                                }
                            }
                        }
                    }
                }

                XmlSetting xmlsTree = xmlsTool.AddSetting(ELEMENT_TREE);
                if (xmlsTree != null && this.utTree != null)
                {
                    xmlsTree.AddSetting(ELEMENT_WIDTH, this.utTree.Width);
                }
            }
        }

        /// <summary>
        /// Sets about the available tools in the toolbar.
        /// </summary>
        private void UpdateToolsStates()
        {
            // Tool events are turned off while the enabled flags change, so no tool handlers fire.
            // The previous setting is restored rather than forced to true, so a caller that had
            // already turned events off keeps them off.
            bool allEventsEnabled = this.toolbarsManager.EventManager.AllEventsEnabled;
            this.toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                // Level-up needs an active node that is not at root level. Refresh needs only an
                // active node.
                this.toolbarsManager.Tools[TOOL_LEVEL_UP].SharedProps.Enabled = this.utTree.ActiveNode != null && !this.utTree.ActiveNode.IsRootLevelNode;
                this.toolbarsManager.Tools[TOOL_LIST_FOLDER_REFRESH].SharedProps.Enabled = (this.utTree.ActiveNode != null);
            }
            catch (Exception exc)
            {
                LogViewerPad.AddInternalErrorEvent(this.Name, exc);
            }
            finally
            {
                this.toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Returnes the closed folder icon index from the image list after it is added.
        /// </summary>
        /// <param name="path">The full path to the file or folder.</param>
        /// <returns>The closed folder icon index in the image list.</returns>
        private int GetFolderIconIndex(string path)
        {
            // Closed-folder form of the overload below.
            return GetFolderIconIndex(path, false);
        }

        /// <summary>
        /// Returnes the folder icon (open or close) index from the image list after it is added.
        /// </summary>
        /// <param name="path">The full path to the file or folder.</param>
        /// <param name="isOpened">Opened or closed folder icon.</param>
        /// <returns>The folder icon index in the image list.</returns>
        private int GetFolderIconIndex(string path, bool isOpened)
        {
            // The built-in index is the result if an exception occurs. Otherwise the cached or
            // newly added shell icon index replaces it.
            int iconIdx = isOpened ? IMAGE_OPENED_FOLDER : IMAGE_CLOSED_FOLDER;
            try
            {
                // Shell folder icons are cached under fixed keys, one for each state, so the shell
                // is asked at most once for each state while the cache holds.
                string iconKey = isOpened ? "OpenedFolder" : "ClosedFolder";
                iconIdx = this.ilEFSView.Images.IndexOfKey(iconKey);

                if (iconIdx < 0)
                {
                    Icon icon = System.Win32.Win32Native.Shell32.GetFolderIcon(System.IO.Path.GetDirectoryName(path), true, isOpened);

                    // A shell icon is added only when it exactly matches the image list size.
                    // Other sizes are rejected rather than scaled.
                    if (icon != null && icon.Height == this.ilEFSView.ImageSize.Height && icon.Width == this.ilEFSView.ImageSize.Width)
                    {
                        this.ilEFSView.Images.Add(iconKey, icon);
                        // Add appends, so the new icon sits at Count - 1. For example, if this is
                        // the first icon added after the four base images, it gets index 4, and
                        // later calls find it by key.
                        iconIdx = this.ilEFSView.Images.Count - 1;

                        // Reads the new image back. If that read throws, the entry just added is
                        // removed again.
                        try
                        {
                            // Selects the image from the list.
                            Image image = this.ilEFSView.Images[iconIdx];
                        }
                        catch
                        {
                            this.ilEFSView.Images.RemoveAt(iconIdx);
                        }

                    }
                }

                return iconIdx;
            }
            catch
            {
                // Any failure during lookup or adding falls back to the matching built-in folder
                // image.
                return (isOpened ? IMAGE_OPENED_FOLDER : IMAGE_CLOSED_FOLDER);
            }
        }

        /// <summary>
        /// Returnes the file icon index from the image list after it is added.
        /// </summary>
        /// <param name="path">The full path to to the file.</param>
        /// <returns>The file icon index in the image list.</returns>
        private int GetFileIconIndex(string path)
        {
            // Files without an extension, and lookups that throw, use the built-in file image.
            int iconIdx = IMAGE_FILE;
            try
            {
                if (System.IO.Path.HasExtension(path))
                {
                    // The cache key is the extension. For example, "a.txt" and "b.txt" both use
                    // key ".txt", so the shell is only asked on the first call.
                    string iconKey = System.IO.Path.GetExtension(path);
                    iconIdx = this.ilEFSView.Images.IndexOfKey(iconKey);

                    if (iconIdx < 0)
                    {
                        // The shell is asked by file name, with the same flags each time, so every
                        // file with that extension shows the icon from the first request.
                        Icon icon = System.Win32.Win32Native.Shell32.GetFileIcon(System.IO.Path.GetFileName(path), true, false);

                        if (icon != null && icon.Height == this.ilEFSView.ImageSize.Height && icon.Width == this.ilEFSView.ImageSize.Width)
                        {
                            this.ilEFSView.Images.Add(iconKey, icon);
                            iconIdx = this.ilEFSView.Images.Count - 1;

                            try
                            {
                                // Selects the image from the list.
                                Image image = this.ilEFSView.Images[iconIdx];
                            }
                            catch
                            {
                                this.ilEFSView.Images.RemoveAt(iconIdx);
                            }

                        }
                    }
                }

                return iconIdx;
            }
            catch
            {
                return IMAGE_FILE;
            }
        }

        /// <summary>
        /// Returns a node for the asked folder in the EFSNode structure node.
        /// </summary>
        /// <param name="efsNode">A node in the EFS structure.</param>
        /// <returns>The node based on UltraTreeNode for display in the tree component.</returns>
        private UltraTreeNode GetNode(EFSNode efsNode)
        {
            // Only folders get tree nodes. A null or a file node returns null.
            UltraTreeNode nodeResult = null;

            if (efsNode != null && efsNode.IsFolder)
            {
                // A name that ends with the separator marks the root. It is shown with the device
                // name and the phone image instead of folder icons.
                bool isRootNode = efsNode.Name.EndsWith(EFSPath.DirectorySeparatorChar.ToString());
                // The node key is the full EFS path. ReceiveGetFoldersAnswer finds nodes with
                // GetNodeByKey(parent name), so this combined path must equal the parent path that
                // the device reports.
                nodeResult = new UltraTreeNode(EFSPath.Combine(efsNode.Parent, efsNode.Name), (isRootNode) ? this.DeviceName : efsNode.Name);

                // Normal and active appearances use closed and opened folder icons, so the active
                // folder shows as open.
                nodeResult.Override.NodeAppearance.Image = (isRootNode) ? IMAGE_PHONE : GetFolderIconIndex(efsNode.Name);
                nodeResult.Override.ActiveNodeAppearance.Image = (isRootNode) ? IMAGE_PHONE : GetFolderIconIndex(efsNode.Name, true);

                // CheckOnDisplay shows the expander only while child nodes exist, and the
                // placeholder added below is what makes it appear before real children are loaded.
                nodeResult.Override.ShowExpansionIndicator = (efsNode.HasChild) ? ShowExpansionIndicator.CheckOnDisplay : ShowExpansionIndicator.Never;

                nodeResult.Tag = efsNode;

                if (efsNode.HasChild)
                {
                    // A placeholder child keyed by path + "/Loading...". The final folder answer
                    // removes it with nodes.Clear.
                    nodeResult.Nodes.Add(nodeResult.Key + "/Loading...", LOADING);
                }
            }
            return nodeResult;
        }


        /// <summary>
        /// Returns a item for the asked folder or file in the EFSNode structure node.
        /// </summary>
        /// <param name="efsNode">A node in the EFS structure.</param>
        /// <returns>The item based on ListViewItem for display in the list view component.</returns>
        private ListViewItem GetItem(EFSNode efsNode)
        {
            ListViewItem item = null;

            // Unlike GetNode, this accepts both files and folders. Only a null node gives null.
            if (efsNode != null)
            {
                item = new ListViewItem(efsNode.Name);
                // Item Name holds the full EFS path, the same form as tree node keys.
                item.Name = EFSPath.Combine(efsNode.Parent, efsNode.Name);

                if (efsNode.IsFolder)
                {
                    item.ImageIndex = GetFolderIconIndex(efsNode.Name);
                    item.SubItems.Add("Folder");
                    // Folder contents are shown as "subdirs/files". For example, 3 subfolders and
                    // 5 files give "3/5".
                    item.SubItems.Add(string.Format("{0}/{1}", efsNode.Properties.SubdirsNum.ToString(), efsNode.Properties.FilesNum.ToString()));
                }
                else
                {
                    item.ImageIndex = GetFileIconIndex(efsNode.Name);

                    // Files get eight sub-items in a fixed order: type, size, attributes, link
                    // count, mode, creation, modified and access dates. This order must match the
                    // list view's columns, while folders fill only the first two.
                    item.SubItems.Add(TYPE_FILE);
                    item.SubItems.Add(efsNode.Properties.SizeAsString);

                    item.SubItems.Add(efsNode.Properties.Attr);
                    item.SubItems.Add(efsNode.Properties.LinksNumAsString);

                    item.SubItems.Add(efsNode.Properties.ModeAsString);
                    item.SubItems.Add(efsNode.Properties.CreationDateAsString);

                    item.SubItems.Add(efsNode.Properties.ModifiedDateAsString);
                    item.SubItems.Add(efsNode.Properties.AccessDateAsString);
                }

                item.Tag = efsNode;
            }
            return item;
        }

        /// <summary>
        /// Sends a get folders message to the device. When it is done, the tool receives an answer, builds the new list with new sub items found.
        /// </summary>
        /// <param name="path">The folder we ask for.</param>
        private void SendGetFoldersMsg(string path)
        {

            // Nothing is sent and nothing is logged while the message or its connection is
            // missing.
            if (this.get_dirs_msg != null && this.get_dirs_msg.Connection != null)
            {
                // Sets the message parameters.
                dcp_efs_entry_descr entryDescr = new dcp_efs_entry_descr();
                entryDescr.name = path;
                // The name length goes with the path. For example, "/data" gives name_len 5.
                entryDescr.info.name_len = (uint)entryDescr.name.Length;

                // Prepares the new message for send, and sends it to the device.
                this.get_dirs_msg.Message = entryDescr;

                // The same message object is reused for each request, with its payload replaced
                // before each send.
                this.get_dirs_msg.Connection.SendMessage(this.get_dirs_msg);

                // Writes the information message to the log window.
                LogViewerPad.AddInternalInformationEvent(this.Name, "Get folders: " + path);
            }
        }

        /// <summary>
        /// Receives a get folders answers and adds the folders and files to the EFSNode structure.
        /// </summary>
        /// <param name="message">An ahead message contains the sub nodes of the asked folder.</param>
        private void ReceiveGetFoldersAnswer(dcp_efs_dir_list message)
        {
            // The wait cursor covers the whole update and is reset in the finally block, even when
            // the update throws.
            if (message != null)
            {
                Application.UseWaitCursor = true;
                try
                {
                    #region Create EFSNode struct

                    // One folder listing can arrive in several messages, so entries are collected
                    // per parent path across calls until the last one arrives.
                    if (!this.efsFolderList.ContainsKey(message.parent.name))
                    {
                        this.efsFolderList.Add(message.parent.name, new List<EFSNode>());
                    }

                    List<EFSNode> completedList = this.efsFolderList[message.parent.name];

                    foreach (dcp_efs_dir_info subDirInfo in message.dirs)
                    {
                        // The child's parent argument is built with EFSPath.Combine: a
                        // one-character parent name gets the separator as second part, and a
                        // longer name gets an empty string.
                        completedList.Add(new EFSNode(subDirInfo.name, EFSPath.Combine(message.parent.name, (message.parent.name.Length == 1) ? EFSPath.DirectorySeparatorChar.ToString() : string.Empty), (uint)subDirInfo.info.num_dirs, (uint)subDirInfo.info.num_files));
                    }
                    #endregion
                    #region Updates the suitable components

                    // Only the message marked DCP_MSG_LAST applies the collected list. Earlier
                    // parts only append to it.
                    if (message.info.msg_no == ComProxyNative.DCP_MSG_LAST)
                    {
                        // The parent path is the tree key set in GetNode. If no node matches,
                        // nothing is shown here.
                        UltraTreeNode node_to_upd = this.utTree.GetNodeByKey(message.parent.name);
                        if (node_to_upd != null)
                        {
                            this.utTree.BeginUpdate();
                            this.ulvList.BeginUpdate();
                            try
                            {
                                TreeNodesCollection nodes = node_to_upd.Nodes;
                                ListView.ListViewItemCollection items = this.ulvList.Items;

                                // Removes all current children, including the "Loading..."
                                // placeholder, before the full sorted list is added.
                                nodes.Clear();

                                // The list view shows only the active folder, so its items are
                                // replaced only when the answered node is the active one.
                                if (node_to_upd.IsActive)
                                {
                                    items.Clear();
                                }

                                // Sort the new list.
                                completedList.Sort(EFSNodeComparer.Compare);

                                // Each entry is added on its own. A failing entry is logged with
                                // its full path and skipped, and the rest are still shown.
                                foreach (EFSNode subEfsNode in completedList)
                                {
                                    try
                                    {
                                        nodes.Add(this.GetNode(subEfsNode));

                                        if (node_to_upd.IsActive)
                                        {
                                            items.Add(this.GetItem(subEfsNode));
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        LogViewerPad.AddInternalErrorEvent(EFSPath.Combine(subEfsNode.Parent, subEfsNode.Name), exc);
                                    }
                                }

                                // A node forced to always show an expander goes back to
                                // CheckOnDisplay, so the expander now depends on the children just
                                // loaded.
                                if (node_to_upd.Override.ShowExpansionIndicator == ShowExpansionIndicator.Always)
                                {
                                    node_to_upd.Override.ShowExpansionIndicator = ShowExpansionIndicator.CheckOnDisplay;
                                }

                                // The collected list is removed once applied, so the next request
                                // for this folder starts from an empty list instead of appending
                                // to old entries.
                                this.efsFolderList.Remove(message.parent.name);
                            }
                            finally
                            {
                                this.ulvList.EndUpdate();
                                this.utTree.EndUpdate();
                            }

                            // The node's EFSNode subfolder count is set to the number of entries
                            // received, so it matches what the tree now holds.
                            if (node_to_upd.Tag != null && node_to_upd.Tag is EFSNode)
                            {
                                ((EFSNode)node_to_upd.Tag).Properties.SubdirsNum = (uint)completedList.Count;
                            }
                        }
                    }
                    #endregion
                }
                catch (Exception exc)
                {
                    LogViewerPad.AddInternalErrorEvent(this.Name, exc);
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }
            }
        }

        /// <summary>
        /// Sends a get files message to the device. When it is done, the device receives an answer, the tool get the received files and puts in the EFSNode structure.
        /// </summary>
        /// <param name="path">The folder we ask for.</param>
        private void SendGetFilesMsg(string path)
        {
            // Built the same way as SendGetFoldersMsg but with get_files_msg. It is skipped in the
            // same way while the message or its connection is missing.
            if (this.get_files_msg != null && this.get_files_msg.Connection != null)
            {
                dcp_efs_entry_descr entryDescr = new dcp_efs_entry_descr();
                entryDescr.name = path;
                // name_len is the path's character count, as for the folder request.
                entryDescr.info.name_len = (uint)entryDescr.name.Length;

                this.get_files_msg.Message = entryDescr;

                this.get_files_msg.Connection.SendMessage(this.get_files_msg);

                LogViewerPad.AddInternalInformationEvent(this.Name, "Get files: " + path);
            }
        }
        #endregion Private methods 
        #endregion Tools 
    }
}
