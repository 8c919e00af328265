/*
 * Builds and runs a dialog that lists the phones held by a PhoneService, tracks which one is
 * selected, and sends one AT command to the selected phone as a test. DoBindings fetches the
 * service, subscribes to its list changes and to the remote access tool's port changes, then fills
 * the list; DoUnBindings undoes those subscriptions. List rows are keyed by each phone's hash code
 * in hex, and GetPhone turns a row key back into a phone through the service. A test runs as a
 * chain of events: TestPhone opens the device, OnTestPhoneStateChanged sends the command once the
 * device is open, and EndTest closes it when a reply arrives or the five-second timer fires.
 * Column layout and the Columns menu check states are saved to and restored from per-user XML
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using BELNEZO.DeviceManager.Services;
using BELNEZO.Configaration;
using BELNEZO.DeviceManager.Forms.Tools;

namespace BELNEZO.DeviceManager.Forms
{
    /// <summary>
    /// Overrides the BaseDialog hooks ResetComponent, LoadSettings, SaveSettings, DoBindings and
    /// DoUnBindings, and keeps the test state in the testPhone field and testTimer.
    /// </summary>
    public class PhonesListDialog : BaseDialog
    {
        #region Constants
        /// <summary>
        /// Also used as the window title in InitializeComponent, so a change here changes both the
        /// help lookup and the caption.
        /// </summary>
        private const string HELP_INDEX = "Target Phones";

        private const string APPEARANCE_SELECTED_ITEM = "SELECTED_ITEM";

        private const string APPEARANCE_DEFAULT_CELL = "DEFAULT_CELL";

        private const string APPEARANCE_CHANGED_CELL = "CHANGED_CELL";

        private const string IMAGE_EMPTY = "EMPTY";

        private const string TOOL_CONTEXT = "CONTEXT";

        private const string TOOL_REFRESH = "REFRESH";

        private const string TOOL_COPY = "COPY";

        private const string TOOL_ADD_NEW_PHONE = "ADD_NEW_PHONE";

        private const string TOOL_REMOVE_PHONE = "REMOVE_PHONE";

        private const string TOOL_COLUMNS = "COLUMNS";

        private const string TOOL_NAME = "NAME";

        private const string TOOL_PORTS = "PORTS";

        private const string TOOL_LOCATION = "LOCATION";

        private const string TOOL_STATUS = "STATUS";

        private const string TOOL_INFORMATION = "INFORMATION";

        private const string TOOL_SHOW_ALL_COLUMNS = "SHOW_ALL_COLUMNS";

        /// <summary>
        /// Each column key has the same string as the matching Columns menu tool key (NAME, PORTS,
        /// LOCATION, STATUS, INFORMATION); utmPhones_ToolClick relies on this to find a column by
        /// the clicked tool's key.
        /// </summary>
        private const string COLUMN_NAME = "NAME";

        private const string COLUMN_PORTS = "PORTS";

        private const string COLUMN_LOCATION = "LOCATION";

        private const string COLUMN_STATUS = "STATUS";

        private const string COLUMN_INFORMATION = "INFORMATION";

        /// <summary>
        /// Captions shared by the Columns menu checkboxes and the list column headers.
        /// </summary>
        private const string MODEL = "Model";

        private const string PORTS = "Ports";

        private const string LOCATION = "Location";

        private const string STATUS = "Status";

        private const string INFORMATION = "Information";

        /// <summary>
        /// Node names for the XML user settings; LoadSettings reads exactly the tree SaveSettings
        /// writes, so a renamed constant makes saved layouts be ignored.
        /// </summary>
        private const string ELEMENT_TOOLBAR = "Toolbar";

        private const string ELEMENT_TOOLS = "Tools";

        private const string ELEMENT_TOOL = "Tool";

        private const string ELEMENT_CHECKED = "Checked";

        private const string ELEMENT_LISTVIEW = "ListView";

        private const string ELEMENT_COLUMNS = "Columns";

        private const string ELEMENT_COLUMN = "Column";

        private const string ELEMENT_WIDTH = "Width";

        private const string ELEMENT_SORTING = "Sorting";

        private const string ELEMENT_VISIBLE = "Visible";

        private const string ELEMENT_VISIBLE_POSITION = "VisiblePosition";
        #endregion

        #region Fields and Properties
        /// <summary>
        /// Holds the phone passed to the constructor until the first fill of the list, where
        /// PopulateListView tries to make its row active; after that ulvPhones_ItemActivated
        /// overwrites it through SelectedPhone.
        /// </summary>
        private IPhone selectedPhone = null;

        /// <summary>
        /// Stays null until DoBindings runs; while it is null GetPhone returns null for every row.
        /// </summary>
        private PhoneService phoneService = null;

        /// <summary>
        /// Phone used for AT commands testing
        /// </summary>
        private IPhone testPhone = null;
        #endregion

        #region Windows members, which are used in form initial design
        private System.ComponentModel.IContainer components;

        // Components from initial designer; do not place here any layout code!

        // >>

        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmPhones;

        private global::Infragistics.Win.UltraWinEditors.UltraPictureBox upbLeftLogo;

        private global::Infragistics.Win.Misc.UltraLabel ulHeader;

        private global::Infragistics.Win.Misc.UltraLabel ulInstruction;

        private global::Infragistics.Win.Misc.UltraLabel ulPhonePorts;

        private global::Infragistics.Win.Misc.UltraLabel ulSelectedPhone;

        private global::Infragistics.Win.Misc.UltraLabel ulPressTest;

        private global::Infragistics.Win.Misc.UltraButton testPhoneButton;

        private global::System.Windows.Forms.TextBox tbATCommand;

        private global::System.Windows.Forms.Label lCentre;

        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PortsList_Toolbars_Dock_Area_Left;

        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PortsList_Toolbars_Dock_Area_Right;

        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PortsList_Toolbars_Dock_Area_Top;

        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PortsList_Toolbars_Dock_Area_Bottom;

        private global::Infragistics.Win.UltraWinEditors.UltraTextEditor ueModemRespond;

        private global::Infragistics.Win.Misc.UltraButton ubRemovePhone;

		private global::Infragistics.Win.Misc.UltraButton ubAddPhone;

		private global::Infragistics.Win.UltraWinListView.UltraListView ulvPhones;

        private global::System.Windows.Forms.ImageList ilPhones;

		/// <summary>
		/// Timeout for one test; its Tick ends the test when the phone gives no reply in time.
		/// </summary>
		private System.Windows.Forms.Timer testTimer;

		/// <summary>
		/// Shown by SetTestState(true) for as long as a test is running.
		/// </summary>
		private BELNEZO.DeviceManager.Forms.Tools.Update.WaitPanel waitPanel;

		// <<
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs instance of the class
        /// </summary>
        public PhonesListDialog()
            :this((IPhone)null)
		{
		}

        /// <summary>
        /// Constructs instance of the class
        /// </summary>
        /// <param name="phone">Phone initially selected in Ports list</param>
        public PhonesListDialog(IPhone phone)
		{
            //
            // Required designer methods.
            //

            InitializeComponent();

            //
            // Additional initializations
            //

            AdditionalInitialize();

            //
            // Non-visual members initializations
            //

            // selected phone
            selectedPhone = phone;
            // The service is looked up in DoBindings, not here.
            phoneService = null;
		}
        #endregion

        #region BaseForm methods and properties implementation

        protected override string HelpKeyWord
        {
            get
            {
                return HELP_INDEX;
            }
        }

        #endregion

        #region Protected properties
        /// <summary>
        /// The setter only assigns when the value differs; ulvPhones_ItemActivated is what calls
        /// it.
        /// </summary>
        public IPhone SelectedPhone
        {
            get
            {
                return selectedPhone;
            }
            protected set
            {
                if (selectedPhone != value)
                {
                    selectedPhone = value;
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Must run after InitializeComponent, because it reads the Columns popup tool and the list
        /// view created there.
        /// </summary>
        private void AdditionalInitialize()
        {
            SuspendLayout();

            // Additional components initialization

            // Disabled until item selected
            ubRemovePhone.Enabled = false;

            // Disabled until item selected
            testPhoneButton.Enabled = false;

            InitializeImageList();

            InitializeToolbarsManager();
            InitializeListView();

            // Resumes control layout
            ResumeLayout(false);
        }

        /// <summary>
        /// The single image is stored under IMAGE_EMPTY, and PopulatePhoneListViewItem refers to it
        /// by that key.
        /// </summary>
        private void InitializeImageList()
        {
            ilPhones.Images.Clear();

            ilPhones.ColorDepth = ColorDepth.Depth32Bit;
            ilPhones.ImageSize = new System.Drawing.Size(16, 16);
            ilPhones.TransparentColor = System.Drawing.Color.Transparent;

            ilPhones.Images.Add(IMAGE_EMPTY, BELNEZO.DeviceManager.Properties.Resources.PhonesListDialog_Empty_16x16);
        }

        private void InitializeToolbarsManager()
        {
            utmPhones.BeginInit();

            // The Columns popup comes from InitializeComponent holding only the Show all columns
            // button, so Count - 1 is 0 here and the five checkboxes are inserted ahead of it,
            // leaving Show all columns last.
            PopupMenuTool subItemColumnsTool = (PopupMenuTool)utmPhones.Tools[TOOL_COLUMNS];
            UltraToolbarsUtils.InsertToolToPopupMenuTool(subItemColumnsTool, subItemColumnsTool.Tools.Count - 1,
                UltraToolbarsUtils.CreateStateButtonTool(TOOL_NAME, MODEL, StateButtonMenuDisplayStyle.CheckBox, false),
                UltraToolbarsUtils.CreateStateButtonTool(TOOL_PORTS, PORTS, StateButtonMenuDisplayStyle.CheckBox, false),
                UltraToolbarsUtils.CreateStateButtonTool(TOOL_LOCATION, LOCATION, StateButtonMenuDisplayStyle.CheckBox, true),
                UltraToolbarsUtils.CreateStateButtonTool(TOOL_STATUS, STATUS, StateButtonMenuDisplayStyle.CheckBox, true),
                UltraToolbarsUtils.CreateStateButtonTool(TOOL_INFORMATION, INFORMATION, StateButtonMenuDisplayStyle.CheckBox, true)
                );

            utmPhones.EndInit();
        }

        /// <summary>
        /// Sets up appearances, view settings and five text columns; the five column keys must
        /// exist because ResetListView, UpdatePresentState and PopulatePhoneListViewItem index them
        /// by key.
        /// </summary>
        private void InitializeListView()
        {
            // Initialization
            ulvPhones.BeginInit();

            ulvPhones.ResetItems();
            ulvPhones.ResetSubItemColumns();

            // Appearances
            ulvPhones.Appearances.Add(AppearanceUtils.CreateAppearance(APPEARANCE_SELECTED_ITEM, 
                SS.SelectedItemForeColor, SS.SelectedItemBackColor));

            ulvPhones.Appearances.Add(AppearanceUtils.CreateAppearance(APPEARANCE_DEFAULT_CELL, 
                SS.DefaultItemForeColor, SS.DefaultItemBackColor));

            ulvPhones.Appearances.Add(AppearanceUtils.CreateAppearance(APPEARANCE_CHANGED_CELL, 
                SS.ChangedItemForeColor, SS.ChangedItemBackColor));

            // ViewSettingsList
            ulvPhones.ItemSettings.AllowEdit = DefaultableBoolean.False;
            ulvPhones.ItemSettings.SelectionType = SelectionType.Single;
            // Selected rows use the first of the three named appearances added above.
            ulvPhones.ItemSettings.SelectedAppearance = ulvPhones.Appearances[APPEARANCE_SELECTED_ITEM];

            ulvPhones.ViewSettingsDetails.AllowColumnMoving = true;
            ulvPhones.ViewSettingsDetails.AllowColumnSizing = true;
            ulvPhones.ViewSettingsDetails.AllowColumnSorting = true;
            ulvPhones.ViewSettingsDetails.FullRowSelect = true;
            ulvPhones.ViewSettingsDetails.ColumnHeaderStyle = HeaderStyle.Standard;

            // MainColumn
            ulvPhones.MainColumn.Text = string.Empty;
            ulvPhones.MainColumn.AllowMoving = DefaultableBoolean.False;
            ulvPhones.MainColumn.AllowSizing = DefaultableBoolean.False;
            ulvPhones.MainColumn.AllowSorting = DefaultableBoolean.False;
            // The 18-pixel main column holds only the 16x16 row image and cannot be moved, sized
            // or sorted.
            ulvPhones.MainColumn.Width = 18;

            // SubItemColumns
            ulvPhones.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] { 
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_NAME, MODEL, 
                    typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 80, HAlign.Left, HAlign.Left),
		        UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_PORTS, PORTS, 
                    typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 50, HAlign.Left, HAlign.Left),
			    UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_LOCATION, LOCATION, 
                    typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 67, HAlign.Left, HAlign.Left),
			    UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_STATUS, STATUS, 
                    typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 60, HAlign.Left, HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_INFORMATION, INFORMATION, 
                    typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 180, HAlign.Left, HAlign.Left) 
                });

            // Sorting order (by COLUMN_NAME, ascending)
            ulvPhones.SubItemColumns[COLUMN_NAME].Sorting = Sorting.Ascending;

            // Finalization
            ulvPhones.EndInit();
        }

        /// <summary>
        /// Restores toolbar checks and list columns before the base reset runs.
        /// </summary>
        protected override void ResetComponent()
        {
            ResetToolbarsManager();
            ResetListView();

            base.ResetComponent();
        }

        /// <summary>
        /// The column check states mirror the visibility ResetListView sets: all on but Information.
        /// </summary>
        private void ResetToolbarsManager()
        {
            utmPhones.BeginUpdate();
            try
            {
                ((StateButtonTool)utmPhones.Tools[TOOL_NAME]).Checked = true;
                ((StateButtonTool)utmPhones.Tools[TOOL_PORTS]).Checked = true;
                ((StateButtonTool)utmPhones.Tools[TOOL_LOCATION]).Checked = true;
                ((StateButtonTool)utmPhones.Tools[TOOL_STATUS]).Checked = true;
                ((StateButtonTool)utmPhones.Tools[TOOL_INFORMATION]).Checked = false;
            }
            finally
            {
                utmPhones.EndUpdate();
            }
        }

        /// <summary>
        /// Clears all rows and restores default visibility and order: NAME at position 0, then
        /// PORTS 2, LOCATION 3, STATUS 4, and INFORMATION hidden at 5.
        /// </summary>
        private void ResetListView()
        {
            ulvPhones.BeginUpdate();
            try
            {
                ulvPhones.ResetActiveItem();
                ulvPhones.ResetItems();

                ulvPhones.SubItemColumns[COLUMN_NAME].VisibleInDetailsView = DefaultableBoolean.True;
                ulvPhones.SubItemColumns[COLUMN_NAME].VisiblePositionInDetailsView = 0;

                ulvPhones.SubItemColumns[COLUMN_PORTS].VisibleInDetailsView = DefaultableBoolean.True;
                ulvPhones.SubItemColumns[COLUMN_PORTS].VisiblePositionInDetailsView = 2;

                ulvPhones.SubItemColumns[COLUMN_LOCATION].VisibleInDetailsView = DefaultableBoolean.True;
                ulvPhones.SubItemColumns[COLUMN_LOCATION].VisiblePositionInDetailsView = 3;

                ulvPhones.SubItemColumns[COLUMN_STATUS].VisibleInDetailsView = DefaultableBoolean.True;
                ulvPhones.SubItemColumns[COLUMN_STATUS].VisiblePositionInDetailsView = 4;

                ulvPhones.SubItemColumns[COLUMN_INFORMATION].VisibleInDetailsView = DefaultableBoolean.False;
                ulvPhones.SubItemColumns[COLUMN_INFORMATION].VisiblePositionInDetailsView = 5;
            }
            finally
            {
                ulvPhones.EndUpdate();
            }
        }

        /// <summary>
        /// Walks Toolbar/Tools/&lt;tool key&gt;/Checked and ListView/Columns/&lt;column
        /// key&gt;/{Sorting, Width, Visible, VisiblePosition}; any missing node is skipped and the
        /// current value is kept. Any exception is logged, so a bad settings file leaves the
        /// default layout instead of stopping the dialog.
        /// </summary>
        protected override void LoadSettings()
        {
            try
            {
                // Current user settings
                XmlSetting userSettings = SS.GetUserSetting(Name);
                if (userSettings != null)
                {
                    // Toolbar
                    XmlSetting toolbarSetting = userSettings.GetSetting(ELEMENT_TOOLBAR);
                    if (toolbarSetting != null)
                    {
                        // Tools
                        XmlSetting toolsSetting = toolbarSetting.GetSetting(ELEMENT_TOOLS);
                        if (toolsSetting != null)
                        {
                            utmPhones.BeginUpdate();
                            try
                            {
                                PopupMenuTool subItemColumnsTool = (PopupMenuTool)utmPhones.Tools[TOOL_COLUMNS];
                                foreach (ToolBase tool in subItemColumnsTool.Tools)
                                {
                                    if (tool is StateButtonTool)
                                    {
                                        StateButtonTool stateButtonTool = (StateButtonTool)tool;
                                        XmlSetting currenttoolSetting = toolsSetting.GetSetting(stateButtonTool.Key);
                                        if (currenttoolSetting != null)
                                        {
                                            // The tool's current check state is passed as the
                                            // fallback value for a missing Checked entry.
                                            stateButtonTool.Checked = currenttoolSetting.GetSettingValue(ELEMENT_CHECKED, stateButtonTool.Checked);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                utmPhones.EndUpdate();
                            }
                        }
                    }

                    // ListView
                    XmlSetting listViewSetting = userSettings.GetSetting(ELEMENT_LISTVIEW);
                    if (listViewSetting != null)
                    {
                        // Columns
                        XmlSetting columnsSetting = listViewSetting.GetSetting(ELEMENT_COLUMNS);
                        if (columnsSetting != null)
                        {
                            ulvPhones.BeginUpdate();
                            try
                            {
                                foreach (UltraListViewSubItemColumn subItemColumn in ulvPhones.SubItemColumns)
                                {
                                    XmlSetting currentSubItemColumnSetting = columnsSetting.GetSetting(subItemColumn.Key);
                                    if (currentSubItemColumnSetting != null)
                                    {
                                        // Sorting and visibility are read with the current enum
                                        // value as the default and cast back to their enum types.
                                        subItemColumn.Sorting = (Sorting)currentSubItemColumnSetting.GetSettingValue(ELEMENT_SORTING, subItemColumn.Sorting);
                                        subItemColumn.Width = currentSubItemColumnSetting.GetSettingValue(ELEMENT_WIDTH, subItemColumn.Width);
                                        subItemColumn.VisibleInDetailsView = (DefaultableBoolean)currentSubItemColumnSetting.GetSettingValue(ELEMENT_VISIBLE, subItemColumn.VisibleInDetailsView);
                                        subItemColumn.VisiblePositionInDetailsView = currentSubItemColumnSetting.GetSettingValue(ELEMENT_VISIBLE_POSITION, subItemColumn.VisiblePositionInDetailsView);
                                    }
                                }
                            }
                            finally
                            {
                                ulvPhones.EndUpdate();
                            }
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                // Writes error to the log
                LogService.WriteInternalErrorEvent(Name, exc);
            }
        }

        /// <summary>
        /// Writes the same tree that LoadSettings reads, keyed by the form Name.
        /// </summary>
        protected override void SaveSettings()
        {
            try
            {
                // Current user settings
                XmlSetting userSettings = SS.GetUserSetting(Name);
                if (userSettings != null)
                {
                    // Clears the old entries first, so tools or columns that no longer exist leave
                    // no stale nodes.
                    userSettings.RemoveAll();

                    // Toolbar
                    XmlSetting toolbarSetting = userSettings.AddSetting(ELEMENT_TOOLBAR);
                    if (toolbarSetting != null && utmPhones != null)
                    {
                        // Tools
                        XmlSetting toolsSetting = toolbarSetting.AddSetting(ELEMENT_TOOLS);
                        if (toolsSetting != null && utmPhones.Tools.Exists(TOOL_COLUMNS))
                        {
                            // Only state buttons are stored; the Show all columns entry is a plain
                            // button and is skipped.
                            foreach (ToolBase tool in ((PopupMenuTool)utmPhones.Tools[TOOL_COLUMNS]).Tools)
                            {
                                if (tool is StateButtonTool)
                                {
                                    StateButtonTool stateButtonTool = (StateButtonTool)tool;
                                    XmlSetting currenttoolSetting = toolsSetting.AddSetting(stateButtonTool.Key);
                                    if (currenttoolSetting != null)
                                    {
                                        currenttoolSetting.AddSetting(ELEMENT_CHECKED, stateButtonTool.Checked);
                                    }
                                }
                            }
                        }
                    }

                    // ListView
                    XmlSetting listViewSetting = userSettings.AddSetting(ELEMENT_LISTVIEW);
                    if (listViewSetting != null && ulvPhones != null)
                    {
                        // Columns
                        XmlSetting columnsSetting = listViewSetting.AddSetting(ELEMENT_COLUMNS);
                        if (columnsSetting != null)
                        {
                            foreach (UltraListViewSubItemColumn subItemColumn in ulvPhones.SubItemColumns)
                            {
                                XmlSetting currentSubItemColumnSetting = columnsSetting.AddSetting(subItemColumn.Key);
                                if (currentSubItemColumnSetting != null)
                                {
                                    currentSubItemColumnSetting.AddSetting(ELEMENT_SORTING, subItemColumn.Sorting);
                                    currentSubItemColumnSetting.AddSetting(ELEMENT_WIDTH, subItemColumn.Width);
                                    currentSubItemColumnSetting.AddSetting(ELEMENT_VISIBLE, subItemColumn.VisibleInDetailsView);
                                    currentSubItemColumnSetting.AddSetting(ELEMENT_VISIBLE_POSITION, subItemColumn.VisiblePositionInDetailsView);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Writes error to the log
                LogService.WriteInternalErrorEvent(Name, exc);
            }
        }

        /// <summary>
        /// Throws if PhoneService is missing, so the dialog cannot run without it. The list is
        /// filled only after the change handler is hooked, so no change event is lost between the
        /// fill and the subscription.
        /// </summary>
        protected override void DoBindings()
        {
            // Do base bindings
            base.DoBindings();

            // Gets global PhoneService instance
            phoneService = ApplicationManager.GetService<PhoneService>();
            if (phoneService == null)
            {
                // Display an error message and Exit
                throw new ServiceIsNotInitializedException(typeof(PhoneService));
            }
            // Hooks to phone service events
            HookPhonesServiceEvents(phoneService);

            // When the remote access tool exists, port changes refresh the status column, and
            // enumeration of remote phones runs until DoUnBindings ends it.
            RemoteAccessTool remAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();
            if (remAccessTool != null)
            {
                remAccessTool.PresentPortsChanged += new EventHandler(OnPresentPortsChanged);
                remAccessTool.StartEnumRemotePhones();
            }

            // Populate ListView with phone items
            PopulateListView();

            // Perform activation for previously active item
            ulvPhones_ItemActivated(ulvPhones, new ItemActivatedEventArgs(ulvPhones.ActiveItem));
            // The activation handler is called directly so buttons and labels match the row
            // PopulateListView chose, then the STATUS column is filled.
            UpdatePresentState();
        }

        /// <summary>
        /// Mirrors DoBindings: ends remote enumeration, unhooks the service, then runs the base
        /// unbinding.
        /// </summary>
        protected override void DoUnBindings()
        {
            RemoteAccessTool remAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();
            if (remAccessTool != null)
            {
                // Removing a new delegate works because delegates with the same target and method
                // compare equal.
                remAccessTool.PresentPortsChanged -= new EventHandler(OnPresentPortsChanged);
                remAccessTool.EndEnumRemotePhones();
            }
            // Unhooks phone service events
            UnhookPhonesServiceEvents(phoneService);
            // Do base unbindings
            base.DoUnBindings();
        }

        /// <summary>
        /// Re-runs the activation handler because the Test button depends on whether the selected
        /// phone is present.
        /// </summary>
        private void OnPresentPortsChanged(object sender, EventArgs e)
        {
            ulvPhones_ItemActivated(ulvPhones, new ItemActivatedEventArgs(ulvPhones.ActiveItem));
            UpdatePresentState();
        }

        /// <summary>
        /// STATUS is filled only here, from the phone in each row's Tag; with no remote access tool
        /// the column is left as it is.
        /// </summary>
        private void UpdatePresentState()
        {
            RemoteAccessTool remAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();

            if (remAccessTool == null)
            {
                return;
            }

            foreach (UltraListViewItem item in ulvPhones.Items)
            {
                IPhone phone = (IPhone)item.Tag;

                string status = remAccessTool.IsPhonePresent(phone) ? "present" : "not present";

                UltraListViewUtils.SetListViewSubItemValue(item.SubItems["STATUS"], status);
            }

            ulvPhones.Refresh();
        }

        /// <summary>
        /// Full rebuild, used at binding time and on a Reset change: clears rows, adds one per
        /// phone in the service, sorts, then picks the active row.
        /// </summary>
        private void PopulateListView()
        {
            ulvPhones.BeginUpdate();
            try
            {
                try
                {
                    // Copied before the rebuild, because activating rows during it can overwrite
                    // the selectedPhone field.
                    IPhone initSelectedIPhone = selectedPhone;

                    ulvPhones.ResetItems();

                    foreach (IPhone phone in phoneService)
                    {
                        AddPhoneToListView(phone);
                    }
                    ulvPhones.Items.RefreshSort(true);

                    if (ulvPhones.Items.Count > 0)
                    {
                        if (initSelectedIPhone != null)
                        {
                            string phoneKey = GetKeyForPhone(initSelectedIPhone);

                            if (!string.IsNullOrEmpty(phoneKey))
                            {
                                if (ulvPhones.Items.Exists(phoneKey))
                                {
                                    ulvPhones.ActiveItem = ulvPhones.Items[phoneKey];
                                }
                            }
                        }
                        // Falls back to the first row when the saved phone is null or not in the
                        // list; an empty list leaves no active row.
                        if (ulvPhones.ActiveItem == null)
                        {
                            ulvPhones.ActiveItem = ulvPhones.Items[0];
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Writes error to the log
                    LogService.WriteInternalErrorEvent(Name, exc);
                }
            }
            finally
            {
                ulvPhones.EndUpdate();
            }
        }

        /// <summary>
        /// Applies changes one by one instead of rebuilding the list; Clear and ItemMoved entries
        /// change nothing here.
        /// </summary>
        private void PopulateListView(ListChangedItemCollection changedItems)
        {
            ulvPhones.BeginUpdate();
            try
            {
                try
                {
                    foreach (ListChangedItem item in changedItems)
                    {
                        switch (item.ChangeType)
                        {
                            case ExtendedListItemChangeType.Insert:
                                {
                                    AddPhoneToListView((IPhone)item.Item);
                                    break;
                                }
                            case ExtendedListItemChangeType.Delete:
                                {
                                    DeletePhoneFromListView((IPhone)item.Item);
                                    break;
                                }
                            case ExtendedListItemChangeType.ItemChanged:
                                {
                                    UpdatePhoneInListView((IPhone)item.Item);
                                    break;
                                }
                            // A change flagged both ItemChanged and ItemPropertyChanged is handled
                            // like a plain ItemChanged.
                            case ExtendedListItemChangeType.ItemChanged | ExtendedListItemChangeType.ItemPropertyChanged:
                                {
                                    UpdatePhoneInListView((IPhone)item.Item);
                                    break;
                                }
                            case ExtendedListItemChangeType.Clear:
                                {
                                    break;
                                }
                            case ExtendedListItemChangeType.ItemMoved:
                                {
                                    break;
                                }
                        }
                    }
                    ulvPhones.Items.RefreshSort(true);
                    // With no active row the first is made active; otherwise the handler is re-run
                    // so labels and buttons follow the changed data.
                    if (ulvPhones.ActiveItem == null && ulvPhones.Items.Count > 0)
                    {
                        ulvPhones.ActiveItem = ulvPhones.Items[0];
                    }
                    else
                    {
                        ulvPhones_ItemActivated(ulvPhones, new ItemActivatedEventArgs(ulvPhones.ActiveItem));
                    }
                }
                catch (Exception exc)
                {
                    // Writes error to the log
                    LogService.WriteInternalErrorEvent(Name, exc);
                }
            }
            finally
            {
                ulvPhones.EndUpdate();
            }
        }

        /// <summary>
        /// Turns the phone's hash code into an 8-digit uppercase hex key, for example 255 gives
        /// "000000FF" and -1 gives "FFFFFFFF"; GetPhone parses this key back and asks the service
        /// for the phone with that hash.
        /// </summary>
        private string GetKeyForPhone(IPhone phone)
        {
            if (phone == null)
            {
                throw new ArgumentNullException("phone");
            }
            return phone.GetHashCode().ToString("X8");
        }

        /// <summary>
        /// Adds a row or refreshes the existing row with the same key, then makes that row active.
        /// </summary>
        private void AddPhoneToListView(IPhone phone)
        {
            string phoneKey = GetKeyForPhone(phone);

            if (!string.IsNullOrEmpty(phoneKey))
            {
                // Two phones with the same hash code get the same key, so the second one refills
                // the first one's row.
                if (!ulvPhones.Items.Exists(phoneKey))
                {
                    PopulatePhoneListViewItem(ulvPhones.Items.Add(phoneKey), phone);
                }
                else
                {
                    PopulatePhoneListViewItem(ulvPhones.Items[phoneKey], phone);
                }

                ulvPhones.ActiveItem = ulvPhones.Items[phoneKey];
            }

            // Sets active row to new one, if there was no active row
            if (ulvPhones.ActiveItem == null && ulvPhones.Items.Count > 0)
            {
                ulvPhones.Items[0].Activate();
            }
        }

        /// <summary>
        /// Removes the phone's row and, when no row is left active, activates a nearby row.
        /// </summary>
        private void DeletePhoneFromListView(IPhone phone)
        {
            string phoneKey = GetKeyForPhone(phone);

            if (!string.IsNullOrEmpty(phoneKey) && ulvPhones.Items.Exists(phoneKey))
            {
                int itemIndex = ulvPhones.Items.IndexOf(phoneKey);

                ulvPhones.Items.Remove(ulvPhones.Items[itemIndex]);

                if (ulvPhones.ActiveItem == null)
                {
                    if (ulvPhones.Items.Count > 0)
                    {
                        // For rows A, B, C, D: removing A activates the new first row (B);
                        // removing D (index 3, now Count 3) activates the last row, C; removing C
                        // (index 2) activates index 1, B.
                        if (itemIndex == 0)
                        {
                            ulvPhones.Items[0].Activate();
                        }
                        else if (itemIndex >= ulvPhones.Items.Count)
                        {
                            ulvPhones.Items[ulvPhones.Items.Count - 1].Activate();
                        }
                        else
                        {
                            ulvPhones.Items[itemIndex - 1].Activate();
                        }
                    }
                    else
                    {
                        // Empty selection
                        ulvPhones_ItemActivated(ulvPhones, new ItemActivatedEventArgs(null));
                    }

                }
            }
        }

        /// <summary>
        /// A phone with no row yet is added as if it were an insert.
        /// </summary>
        private void UpdatePhoneInListView(IPhone phone)
        {
            string phoneKey = GetKeyForPhone(phone);

            if (!string.IsNullOrEmpty(phoneKey))
            {
                if (!ulvPhones.Items.Exists(phoneKey))
                {
                    AddPhoneToListView(phone);
                }
                else
                {
                    PopulatePhoneListViewItem(ulvPhones.Items[phoneKey], phone);

                    // The labels are set from the updated phone here, and the ports label uses
                    // PhoneAddressString instead of the COM format used in
                    // ulvPhones_ItemActivated.
                    ulSelectedPhone.Text = string.Format("Selected handset: {0}", phone != null ? phone.Model : string.Empty);
                    ulPhonePorts.Text = string.Format("Handset ports: {0}", phone != null ? phone.PhoneAddressString : string.Empty);
                }
            }
        }

        /// <summary>
        /// Fills the row's image, Tag and four text cells; STATUS is left for UpdatePresentState to
        /// set.
        /// </summary>
        private void PopulatePhoneListViewItem(UltraListViewItem item, IPhone phone)
        {
            if (item != null && phone != null)
            {
				string appValue = APPEARANCE_DEFAULT_CELL;
                string appKey = APPEARANCE_DEFAULT_CELL;

                // Populate fields with values
                item.Appearance.Image = IMAGE_EMPTY;

                // UpdatePresentState reads the phone back from Tag, while GetPhone resolves it
                // from the row key.
                item.Tag = phone;
				UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_NAME],     phone.Model);
				UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_PORTS],    phone.PhonePortsString, appValue, appKey);
				UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_LOCATION], phone.PhoneLocationString, appValue, appKey);
				UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_INFORMATION], phone.PhoneDescription, appValue, appKey);

                // Updates ListView sorting
                if (item.Control != null)
                {
                    item.Control.Items.RefreshSort(true);
                }
            }
        }

        /// <summary>
        /// Adds no row itself; rows appear only through the PhoneListChanged handler. After OK it
        /// restarts remote enumeration and refreshes STATUS.
        /// </summary>
        private void AddNewPhone()
        {
            using (PhoneDialog phoneDlg = new PhoneDialog())
            {
                if (phoneDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                RemoteAccessTool remAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();
                if (remAccessTool == null)
                {
                    return;
                }
                remAccessTool.StartEnumRemotePhones();
                UpdatePresentState();
            }
        }

        /// <summary>
        /// Helper to get UltraListViewItem's underlying IPhone
        /// </summary>
        /// <param name="item">List item whose key holds the phone's hash code</param>
        /// <returns>Phone found, or null</returns>
        protected IPhone GetPhone(UltraListViewItem item)
        {
            IPhone phone = null;

            if (item != null && !string.IsNullOrEmpty(item.Key))
            {
                // Stays at this start value only if parsing fails, and then no lookup is done.
                int key = int.MinValue;
                if (HexConvert.TryParse(item.Key, ref key))
                {
                    if (phoneService != null)
                    {
                        phone = phoneService.GetPhoneByHashCode(key);
                    }
                }
            }
            return phone;
        }

        /// <summary>
        /// Disables Test, Add, Remove and OK while a test runs; OnClosing uses ubOk.Enabled to tell
        /// whether a test is still in progress.
        /// </summary>
        private void SetTestState(bool test)
        {
            // Test state 'On'/'Off'
            testPhoneButton.Enabled = !test;
            ubAddPhone.Enabled = !test;
            ubRemovePhone.Enabled = !test;
            ubOk.Enabled = !test;
		
            // Progress bar
            waitPanel.Visible = test;
        }

        /// <summary>
        /// Starts a test: locks the UI, recreates the connection context, subscribes to state
        /// changes, starts the timeout and opens the device. The command itself is sent later from
        /// OnTestPhoneStateChanged; when there is no phone or connection the UI is unlocked at
        /// once.
        /// </summary>
        private void TestPhone(UltraListViewItem item)
        {
            SetTestState(true);
			
            // Clears previous user's test result
            ueModemRespond.Text = string.Empty;

            // 5000 ms, so a test that gets no reply ends after five seconds through
            // OnTestTimerTick.
            testTimer.Interval = 5000;

            testPhone = null;

            // try to test the device connection
            try
            {
                // Extracts phone instance from selected row
                testPhone = this.GetPhone(item);

                // Ensures, that the underlying connection objects (ctx, e.t.c.) are new
                CommunicationService commService = ApplicationManager.GetService<CommunicationService>();
                if (commService != null)
                {
                    // Destroying and then creating the context gives each test a new connection
                    // context.
                    commService.DestroyConnectionCtx(testPhone);
                    commService.CreateConnectionCtx(testPhone);
                }

                if (testPhone != null && testPhone.Connection != null)
                {
                    testPhone.StateChanged += OnTestPhoneStateChanged;

                    // The timer starts before OpenDevice so that a device that never opens still
                    // ends the test.
                    testTimer.Start();

                    testPhone.Connection.OpenDevice();
                }
                else
                {
                    // Restore testing state variables and UI
                    SetTestState(false);
                }
            }
            catch (Exception exc)
            {
                testTimer.Stop();

                // Restore testing state variables and UI
                SetTestState(false);
                
                if (testPhone != null && testPhone.Connection != null)
                {
                    testPhone.StateChanged -= OnTestPhoneStateChanged;
                }

                LogService.WriteInternalErrorEvent(Name, exc);
            }
        }

        /// <summary>
        /// When the device reaches CPD_IDLE the handler unsubscribes; when it reaches CPD_OPENED it
        /// sends the command typed in tbATCommand.
        /// </summary>
        private void OnTestPhoneStateChanged(object sender, PhoneEventArgs e)
        {
            switch (e.Phone.State)
            {
                case CP_DEVICE.CPD_IDLE:
                    {
                        if (testPhone != null && testPhone.Connection != null)
                        {
                            testPhone.StateChanged -= OnTestPhoneStateChanged;
                        }
                        break;
                    }
                case CP_DEVICE.CPD_OPENED:
                    {
                        // Blocks this thread for 100 ms before the test command is sent.
                        System.Threading.Thread.Sleep(100);

                        // try to test the modem
                        try
                        {
                            if (testPhone != null && testPhone.Connection != null)
                            {
                                testPhone.Connection.TestReplyReceived += OnConnectionTestReplyReceived;

                                testPhone.Connection.TestDevice(tbATCommand.Text);
                            }
                        }
                        catch (Exception exc)
                        {
                            // Stops test timeout timer
                            testTimer.Stop();

                            // Restore testing state variables and UI
                            SetTestState(false);

                            LogService.WriteInternalErrorEvent(Name, exc);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows the reply when there is one; the finally ends the test even if writing the text
        /// throws.
        /// </summary>
        private void OnConnectionTestReplyReceived(object sender, CtxTestEventArgs e)
        {
            try
            {
                // Fetch test reply
                if (e.TestReply != null)
                {
                    ueModemRespond.Text = e.TestReply;
                }
            }
            finally
            {
                EndTest();
            }
        }

        /// <summary>
        /// Timeout path: ends the test with no reply shown.
        /// </summary>
        private void OnTestTimerTick(object sender, EventArgs e)
        {
            EndTest();
        }
        
        /// <summary>
        /// Shared end of a test for reply, timeout and closing: stops the timer, unlocks the UI,
        /// detaches the reply handler, closes the device and destroys its context.
        /// </summary>
        private void EndTest()
        {
            // Stops test timeout timer
            testTimer.Stop();
            
            // Restore testing state variables and UI
            SetTestState(false);

            // Close the device connection
            if (testPhone != null)
            {
                // Detach event handlers
                testPhone.Connection.TestReplyReceived -= OnConnectionTestReplyReceived;

                // Closes device
                testPhone.Connection.CloseDevice();
            }

            // Destroys the context created in TestPhone.
            CommunicationService commService = ApplicationManager.GetService<CommunicationService>();
            if (commService != null)
            {
                commService.DestroyConnectionCtx(testPhone);
            }
        }

        /// <summary>
        /// A disabled OK button means a test is still running, so it is ended before the dialog
        /// closes.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // If testing in the middle
            if (!ubOk.Enabled)
            {
                EndTest();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Asks the service to remove the phone; the row goes away only when
        /// DeletePhoneFromListView runs from the change handler. Errors are logged, not shown.
        /// </summary>
        private void RemovePhone(UltraListViewItem item)
        {
            if (item == null)
            {
                // Nothing to remove
                return;
            }
            try
            {
                // Extracts phone instance from selected row
                IPhone phone = this.GetPhone(item);

                if (phone != null)
                {
                    phoneService.RemovePhone(phone);
                }
            }
            catch (Exception exc)
            {
                LogService.WriteInternalErrorEvent(Name, exc);
            }
        }

        /// <summary>
        /// Takes the service as a parameter so DoUnBindings can pass the same instance to
        /// UnhookPhonesServiceEvents.
        /// </summary>
        private void HookPhonesServiceEvents(PhoneService phoneService)
        {
            if (phoneService != null)
            {
                phoneService.PhoneListChanged += new EventHandler<ExtendedListChangedEventArgs>(phoneService_PhoneListChanged);
            }
        }

        private void UnhookPhonesServiceEvents(PhoneService phoneService)
        {
            if (phoneService != null)
            {
                phoneService.PhoneListChanged -= new EventHandler<ExtendedListChangedEventArgs>(phoneService_PhoneListChanged);
            }
        }

        /// <summary>
        /// Reset rebuilds the whole list; every other change type is applied item by item.
        /// </summary>
        private void phoneService_PhoneListChanged(object sender, ExtendedListChangedEventArgs e)
        {
            if (e.ChangeType == ExtendedListChangeType.Reset)
            {
                PopulateListView();
            }
            else
            {
                PopulateListView(e.ChangedItems);
            }
        }
        #endregion

        #region Events Handlers

        /// <summary>
        /// Dispatches menu commands by tool key; the default branch handles the Columns checkboxes.
        /// </summary>
        private void utmPhones_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Clicked tool is not null and has not-empty key
            if (e.Tool != null && !string.IsNullOrEmpty(e.Tool.Key))
            {
                switch (e.Tool.Key)
                {
                    // REFRESH
                    case TOOL_REFRESH:
                        {
                            break;
                        }
                    // COPY
                    case TOOL_COPY:
                        {
                            // Copies active list item to clipboard
                            UltraListViewUtils.CopyListViewItemToClipboard(ulvPhones.ActiveItem);
                            break;
                        }
                    // ADD NEW PHONE
                    case TOOL_ADD_NEW_PHONE:
                        {
                            AddNewPhone();
                            break;
                        }
                    // REMOVE PHONE
                    case TOOL_REMOVE_PHONE:
                        {
                            RemovePhone(ulvPhones.ActiveItem);
                            break;
                        }
                    // SHOW ALL COLUMNS
                    case TOOL_SHOW_ALL_COLUMNS:
                        {
                            // Checks every state button in the menu that owns the clicked button,
                            // which is the Columns popup.
                            foreach (ToolBase tool in e.Tool.OwningMenu.Tools)
                            {
                                if (tool is StateButtonTool)
                                {
                                    ((StateButtonTool)tool).Checked = true;
                                }
                            }
                            break;
                        }
                    // COLUMN TOOLS
                    default:
                        {
                            // Fix for ItemPortsList subitem's visibility
                            if (e.Tool.OwningMenu != null && e.Tool.OwningMenu.Key == TOOL_COLUMNS &&
                                e.Tool is StateButtonTool &&
                                ulvPhones.SubItemColumns.Exists(e.Tool.Key))
                            {
                                // Works because a Columns checkbox key equals its column key; an
                                // unchecked box hides the column, a checked box shows it.
                                ulvPhones.SubItemColumns[e.Tool.Key].VisibleInDetailsView = ((StateButtonTool)e.Tool).Checked ?
                                    DefaultableBoolean.True : DefaultableBoolean.False;
                            }
                            break;
                        }

                }
            }
        }

        /// <summary>
        /// Before the list's context menu opens, makes the row under the cursor active and selected
        /// and shows Copy and Remove to match.
        /// </summary>
        private void utmPhones_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Check if menu's owning tool is not null and has not null key
            if (e.Tool != null && !string.IsNullOrEmpty(e.Tool.Key))
            {
                switch (e.Tool.Key)
                {
                    // Context menu has popup on 'UltraListView'
                    case TOOL_CONTEXT:
                        {
                            if (e.SourceControl != null && e.SourceControl is UltraListView)
                            {
                                UltraListView listView = (UltraListView)e.SourceControl;

                                // Hit-tests at the cursor position in list coordinates; clicking
                                // an empty area yields no row.
                                Infragistics.Win.UIElement mousePointedElement = listView.UIElement.ElementFromPoint(
                                    listView.PointToClient(Cursor.Position));

                                UltraListViewItem pointedItem = mousePointedElement != null ?
				                    (UltraListViewItem)mousePointedElement.GetContext(typeof(UltraListViewItem)) : null;

                                // Variant 1
                                if (listView.ActiveItem == pointedItem && pointedItem != null && !pointedItem.IsSelected)
                                {
                                    // Right-clicking the active row when it is not selected
                                    // selects it.
                                    listView.SelectedItems.Clear();
                                    listView.SelectedItems.Add(pointedItem);
                                }

                                // Variant 2
                                else if (listView.ActiveItem != pointedItem)
                                {
                                    // Right-clicking another row makes it active; right-clicking
                                    // an empty area clears the active row.
                                    listView.SelectedItems.Clear();
                                    listView.ActiveItem = pointedItem != null && !pointedItem.IsActive ? pointedItem : null;
                                }

                                // Hide 'COPY' item
                                utmPhones.Tools[TOOL_COPY].SharedProps.Enabled = false;
                                // Copy is always hidden in this menu, and Remove is shown only
                                // when a row is active.
                                utmPhones.Tools[TOOL_COPY].SharedProps.Visible = false;

                                // Show 'REMOVE' item only for an active item
                                ((ButtonTool)utmPhones.Tools[TOOL_REMOVE_PHONE]).SharedProps.Enabled = listView.ActiveItem != null;
                                ((ButtonTool)utmPhones.Tools[TOOL_REMOVE_PHONE]).SharedProps.Visible = listView.ActiveItem != null;
                            }

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Runs for real activations and is also called directly with the current active row, or
        /// with null, to refresh selection, buttons and labels.
        /// </summary>
        private void ulvPhones_ItemActivated(object sender, ItemActivatedEventArgs e)
        {
            if (e.Item != null && !e.Item.IsSelected)
            {
                e.Item.Control.SelectedItems.Clear();
                e.Item.Control.SelectedItems.Add(e.Item);
            }

            // IPhone selection
            IPhone selectedPhone = e.Item != null ? GetPhone(e.Item) : null;
            // Enables 'Add new phone' button
            ubAddPhone.Enabled = true;

            // Enables 'Remove phone' button
            ubRemovePhone.Enabled = selectedPhone != null;

            // Enables 'Test phone' button
            RemoteAccessTool remAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();
            if (remAccessTool != null)
            {
                bool phoneIsPresent = false;
                // A modem port line of 0 means the phone has no modem port, so it cannot be tested
                // and IsPhonePresent is not asked.
                if (selectedPhone != null &&
                    selectedPhone.PhoneAddress.modemPort.line != 0)
                {
                    phoneIsPresent = remAccessTool.IsPhonePresent(selectedPhone);
                }
                testPhoneButton.Enabled = phoneIsPresent;
            }

            // Displays info about selected handset
            ulSelectedPhone.Text = string.Format("Selected handset: {0}", selectedPhone != null ? selectedPhone.Model : string.Empty);
            if (selectedPhone == null)
            {
                ulPhonePorts.Text = "Handset ports:";
            }
            else
            {
                ulPhonePorts.Text = selectedPhone.PhoneAddress.modemPort.line == 0 ?
                    string.Format("Handset ports: modem {0}, data COM{1}", "None", selectedPhone.PhoneAddress.dataPort.line) :
                    string.Format("Handset ports: modem COM{0}, data COM{1}", selectedPhone.PhoneAddress.modemPort.line, selectedPhone.PhoneAddress.dataPort.line);
            }
            // The local selectedPhone hides the field; the field is updated only through this
            // property.
            SelectedPhone = selectedPhone;
        }

        private void ubAddPhone_Click(object sender, EventArgs e)
        {
            AddNewPhone();
        }

        private void ubRemovePhone_Click(object sender, EventArgs e)
        {
            // Forced 'Remove' command execution; tool is not used
            RemovePhone(ulvPhones.ActiveItem);
        }

        private void ubTestPhone_Click(object sender, EventArgs e)
        {
            // Forced 'Test' command execution; tool is not used
            TestPhone(ulvPhones.ActiveItem);
        }

        #region tbATCommand events

        private void tbATCommand_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Enter starts a test when the Test button is enabled and is marked handled so it goes no
        /// further.
        /// </summary>
        private void tbATCommand_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // 'Enter' key
                case Keys.Enter:
                    // Runs 'Test' command
                    if (testPhoneButton.Enabled)
                    {
                        this.ubTestPhone_Click(null, null);
                    }
                    // The event was handled and doesn't need to pass on to the tool
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Clearing AcceptButton keeps Enter in this box from pressing OK.
        /// </summary>
        private void tbATCommand_Enter(object sender, EventArgs e)
        {
            // Disables form's 'AcceptButton' when the control gets focus
            this.AcceptButton = null;
        }

        /// <summary>
        /// Restores OK as the Enter target once focus leaves the box.
        /// </summary>
        private void tbATCommand_Leave(object sender, EventArgs e)
        {
            // Sets back form's Accept button on focus lost
            this.AcceptButton = this.ubOk;
        }

        #endregion
        #endregion

        #region Dispose()

        /// <summary>
        /// The components container was passed to the toolbar manager, image list and test timer
        /// when they were created, so disposing it disposes them too.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhonesListDialog));
			Infragistics.Win.UltraWinToolbars.PopupMenuTool contextMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_CONTEXT);
			Infragistics.Win.UltraWinToolbars.ButtonTool removeToolButton = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_ADD_NEW_PHONE);
			Infragistics.Win.UltraWinToolbars.ButtonTool copyToolButton = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_COPY);
			Infragistics.Win.UltraWinToolbars.ButtonTool addNewToolButton = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_REMOVE_PHONE);
			Infragistics.Win.UltraWinToolbars.PopupMenuTool subItemColumnsToolButton = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_COLUMNS);
			Infragistics.Win.UltraWinToolbars.ButtonTool removeNewToolButton = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_REMOVE_PHONE);
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool copyTool2Button = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_ADD_NEW_PHONE);
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool newSubItemColumnsToolButton = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_COLUMNS);
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool showAllColumnsToolButton = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_SHOW_ALL_COLUMNS);
			Infragistics.Win.UltraWinToolbars.ButtonTool showAllColumnsTool2Button = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_SHOW_ALL_COLUMNS);
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool copyTool3Button = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_COPY);
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			this.ubAddPhone = new Infragistics.Win.Misc.UltraButton();
			this.ubRemovePhone = new Infragistics.Win.Misc.UltraButton();
			this.ueModemRespond = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lCentre = new System.Windows.Forms.Label();
			this.tbATCommand = new System.Windows.Forms.TextBox();
			this.ulPressTest = new Infragistics.Win.Misc.UltraLabel();
			this.ulPhonePorts = new Infragistics.Win.Misc.UltraLabel();
			this.ulSelectedPhone = new Infragistics.Win.Misc.UltraLabel();
			this.ulInstruction = new Infragistics.Win.Misc.UltraLabel();
			this.ulHeader = new Infragistics.Win.Misc.UltraLabel();
			this.testPhoneButton = new Infragistics.Win.Misc.UltraButton();
			this._PortsList_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.utmPhones = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.ulvPhones = new Infragistics.Win.UltraWinListView.UltraListView();
			this.ilPhones = new System.Windows.Forms.ImageList(this.components);
			this._PortsList_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._PortsList_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._PortsList_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.upbLeftLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.testTimer = new System.Windows.Forms.Timer(this.components);
			this.waitPanel = new BELNEZO.DeviceManager.Forms.Tools.Update.WaitPanel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ueModemRespond)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utmPhones)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ulvPhones)).BeginInit();
			this.SuspendLayout();
			// 
			// ubHelp
			//
			this.ubHelp.Enabled = false;
			this.ubHelp.Location = new System.Drawing.Point(324, 329);
			this.ubHelp.TabIndex = 3;
			this.ubHelp.Visible = false;
			// 
			// ubOk
			// 
			this.helpProvider.SetHelpString(this.ubOk, "Applies changes and closes this dialog");
			this.ubOk.Location = new System.Drawing.Point(402, 329);
			this.helpProvider.SetShowHelp(this.ubOk, true);
			this.ubOk.TabIndex = 1;
			// 
			// ubCancel
			// 
			this.ubCancel.Location = new System.Drawing.Point(480, 329);
			// 
			// lBottom
			// 
			this.lBottom.Location = new System.Drawing.Point(12, 323);
			this.lBottom.Size = new System.Drawing.Size(540, 2);
			this.lBottom.TabIndex = 20;
			// 
			// upbLogo
			// 
			this.upbLogo.Image = ((object)(resources.GetObject("upbLogo.Image")));
			this.upbLogo.Location = new System.Drawing.Point(96, 7);
			this.upbLogo.Size = new System.Drawing.Size(38, 38);
			this.upbLogo.TabIndex = 12;
			// 
			// ubAddPhone
			// 
			this.helpProvider.SetHelpString(this.ubAddPhone, "Shows \'Add new handset\' dialog");
			this.ubAddPhone.Location = new System.Drawing.Point(404, 178);
			this.ubAddPhone.Name = "ubAddPhone";
			this.helpProvider.SetShowHelp(this.ubAddPhone, true);
			this.ubAddPhone.Size = new System.Drawing.Size(72, 24);
			this.ubAddPhone.TabIndex = 24;
			this.ubAddPhone.Text = "Add...";
			this.ubAddPhone.Click += new System.EventHandler(this.ubAddPhone_Click);
			// 
			// ubRemovePhone
			// 
			this.ubRemovePhone.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button;
			this.helpProvider.SetHelpString(this.ubRemovePhone, "Removes selected handset");
			this.ubRemovePhone.Location = new System.Drawing.Point(480, 178);
			this.ubRemovePhone.Name = "ubRemovePhone";
			this.helpProvider.SetShowHelp(this.ubRemovePhone, true);
			this.ubRemovePhone.Size = new System.Drawing.Size(72, 24);
			this.ubRemovePhone.TabIndex = 22;
			this.ubRemovePhone.Text = "Remove";
			this.ubRemovePhone.UseMnemonic = false;
			this.ubRemovePhone.Click += new System.EventHandler(this.ubRemovePhone_Click);
			// 
			// ueModemRespond
			// 
			this.ueModemRespond.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
			this.helpProvider.SetHelpString(this.ueModemRespond, "Handset\'s response");
			this.ueModemRespond.HideSelection = false;
			this.ueModemRespond.Location = new System.Drawing.Point(256, 219);
			this.ueModemRespond.Multiline = true;
			this.ueModemRespond.Name = "ueModemRespond";
			this.ueModemRespond.Nullable = false;
			this.ueModemRespond.ReadOnly = true;
			this.helpProvider.SetShowHelp(this.ueModemRespond, true);
			this.ueModemRespond.Size = new System.Drawing.Size(296, 98);
			this.ueModemRespond.TabIndex = 21;
			this.ueModemRespond.TabStop = false;
			this.ueModemRespond.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.ueModemRespond.WordWrap = false;
			// 
			// lCentre
			// 
			this.lCentre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lCentre.Location = new System.Drawing.Point(96, 210);
			this.lCentre.Name = "lCentre";
			this.lCentre.Size = new System.Drawing.Size(456, 2);
			this.lCentre.TabIndex = 19;
			// 
			// tbATCommand
			// 
			this.helpProvider.SetHelpString(this.tbATCommand, "Enter AT-command string");
			this.tbATCommand.Location = new System.Drawing.Point(96, 266);
			this.tbATCommand.Name = "tbATCommand";
			this.helpProvider.SetShowHelp(this.tbATCommand, true);
			this.tbATCommand.Size = new System.Drawing.Size(154, 21);
			this.tbATCommand.TabIndex = 18;
            this.tbATCommand.Text = "ati";
			this.tbATCommand.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbATCommand_KeyDown);
			this.tbATCommand.Leave += new System.EventHandler(this.tbATCommand_Leave);
			this.tbATCommand.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbATCommand_KeyUp);
			this.tbATCommand.Enter += new System.EventHandler(this.tbATCommand_Enter);
			// 
			// ulPressTest
			// 
			this.ulPressTest.Location = new System.Drawing.Point(94, 219);
			this.ulPressTest.Name = "ulPressTest";
			this.ulPressTest.Size = new System.Drawing.Size(154, 42);
			this.ulPressTest.TabIndex = 16;
			this.ulPressTest.Text = "Press [Test] button to query the handset modem selected.\nModem responds...";
			// 
			// ulPhonePorts
			// 
			this.helpProvider.SetHelpString(this.ulPhonePorts, "Displays selected modem port number");
			this.ulPhonePorts.Location = new System.Drawing.Point(94, 191);
			this.ulPhonePorts.Name = "ulPhonePorts";
			this.helpProvider.SetShowHelp(this.ulPhonePorts, true);
			this.ulPhonePorts.Size = new System.Drawing.Size(302, 16);
			this.ulPhonePorts.TabIndex = 14;
			this.ulPhonePorts.Text = "Handset ports:";
			// 
			// ulSelectedPhone
			// 
			this.helpProvider.SetHelpString(this.ulSelectedPhone, "Displays selected handset");
			this.ulSelectedPhone.Location = new System.Drawing.Point(94, 178);
			this.ulSelectedPhone.Name = "ulSelectedPhone";
			this.helpProvider.SetShowHelp(this.ulSelectedPhone, true);
			this.ulSelectedPhone.Size = new System.Drawing.Size(302, 16);
			this.ulSelectedPhone.TabIndex = 13;
			this.ulSelectedPhone.Text = "Selected handset:";
			// 
			// ulInstruction
			// 
			this.ulInstruction.AutoSize = true;
			this.ulInstruction.Location = new System.Drawing.Point(136, 26);
			this.ulInstruction.Name = "ulInstruction";
			this.ulInstruction.Size = new System.Drawing.Size(198, 15);
			this.ulInstruction.TabIndex = 11;
			this.ulInstruction.Text = "Select the handset you want to debug.";
			// 
			// ulHeader
			// 
			this.ulHeader.AutoSize = true;
			this.ulHeader.Location = new System.Drawing.Point(136, 12);
			this.ulHeader.Name = "ulHeader";
			this.ulHeader.Size = new System.Drawing.Size(284, 15);
			this.ulHeader.TabIndex = 9;
			this.ulHeader.Text = "The list below displays the handsets you have specified.";
			// 
			// testPhoneButton
			// 
			this.helpProvider.SetHelpString(this.testPhoneButton, "Executes AT-command on selected handset");
			this.testPhoneButton.Location = new System.Drawing.Point(178, 293);
			this.testPhoneButton.Name = "testPhoneButton";
			this.helpProvider.SetShowHelp(this.testPhoneButton, true);
			this.testPhoneButton.Size = new System.Drawing.Size(72, 24);
			this.testPhoneButton.TabIndex = 4;
			this.testPhoneButton.Text = "Test";
			this.testPhoneButton.Click += new System.EventHandler(this.ubTestPhone_Click);
			// 
			// _PortsList_Toolbars_Dock_Area_Left
			// 
			this._PortsList_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PortsList_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PortsList_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._PortsList_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PortsList_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
			this._PortsList_Toolbars_Dock_Area_Left.Name = "_PortsList_Toolbars_Dock_Area_Left";
			this._PortsList_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 364);
			this._PortsList_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmPhones;
			// 
			// utmPhones
			// 
			this.utmPhones.DesignerFlags = 1;
			this.utmPhones.DockWithinContainer = this;
			this.utmPhones.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.utmPhones.MdiMergeable = false;
			this.utmPhones.ShowFullMenusDelay = 500;
			this.utmPhones.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			contextMenuTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			removeToolButton,
			copyToolButton,
			addNewToolButton,
			subItemColumnsToolButton});
			copyToolButton.InstanceProps.IsFirstInGroup = true;
			subItemColumnsToolButton.InstanceProps.IsFirstInGroup = true;
			appearance37.Image = global::BELNEZO.DeviceManager.Properties.Resources.PhonesListDialog_RemovePhone_16x16;
			removeNewToolButton.SharedProps.AppearancesSmall.Appearance = appearance37;
			removeNewToolButton.SharedProps.Caption = "Remove";
			appearance28.Image = global::BELNEZO.DeviceManager.Properties.Resources.PhonesListDialog_AddPhone_16x16;
			copyTool2Button.SharedProps.AppearancesSmall.Appearance = appearance28;
			copyTool2Button.SharedProps.Caption = "Add new";
			appearance40.Image = global::BELNEZO.DeviceManager.Properties.Resources.PhonesListDialog_Columns_16x16;
			newSubItemColumnsToolButton.SharedProps.AppearancesSmall.Appearance = appearance40;
			newSubItemColumnsToolButton.SharedProps.Caption = "Columns";
			showAllColumnsToolButton.InstanceProps.IsFirstInGroup = true;
			newSubItemColumnsToolButton.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			showAllColumnsToolButton});
			appearance13.Image = global::BELNEZO.DeviceManager.Properties.Resources.PhonesListDialog_ShowAllColumns_16x16;
			showAllColumnsTool2Button.SharedProps.AppearancesSmall.Appearance = appearance13;
			showAllColumnsTool2Button.SharedProps.Caption = "Show all columns";
			showAllColumnsTool2Button.SharedProps.Category = "Columns";
			appearance38.Image = global::BELNEZO.DeviceManager.Properties.Resources.PhonesListDialog_Copy_16x16;
			copyTool3Button.SharedProps.AppearancesSmall.Appearance = appearance38;
			copyTool3Button.SharedProps.Caption = "Copy";
			this.utmPhones.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			contextMenuTool,
			removeNewToolButton,
			copyTool2Button,
			newSubItemColumnsToolButton,
			showAllColumnsTool2Button,
			copyTool3Button});
			this.utmPhones.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmPhones_ToolClick);
			this.utmPhones.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.utmPhones_BeforeToolDropdown);
			// 
			// ulvPhones
			// 
			this.ulvPhones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.utmPhones.SetContextMenuUltra(this.ulvPhones, TOOL_CONTEXT);
			this.helpProvider.SetHelpString(this.ulvPhones, "Handsets list");
			this.ulvPhones.ItemSettings.HideSelection = false;
			this.ulvPhones.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
			this.ulvPhones.Location = new System.Drawing.Point(94, 51);
			this.ulvPhones.MainColumn.VisiblePositionInDetailsView = 0;
			this.ulvPhones.MainColumn.Width = 18;
			this.ulvPhones.Name = "ulvPhones";
			this.helpProvider.SetShowHelp(this.ulvPhones, true);
			this.ulvPhones.Size = new System.Drawing.Size(458, 121);
			this.ulvPhones.TabIndex = 29;
			this.ulvPhones.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
			this.ulvPhones.ViewSettingsDetails.AllowColumnMoving = false;
			this.ulvPhones.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.Standard;
			this.ulvPhones.ViewSettingsDetails.FullRowSelect = true;
			this.ulvPhones.ViewSettingsDetails.ImageList = this.ilPhones;
			this.ulvPhones.ItemActivated += new Infragistics.Win.UltraWinListView.ItemActivatedEventHandler(this.ulvPhones_ItemActivated);
			// 
			// ilPhones
			// 
			this.ilPhones.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilPhones.ImageSize = new System.Drawing.Size(16, 16);
			this.ilPhones.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// _PortsList_Toolbars_Dock_Area_Right
			// 
			this._PortsList_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PortsList_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PortsList_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._PortsList_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PortsList_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(564, 0);
			this._PortsList_Toolbars_Dock_Area_Right.Name = "_PortsList_Toolbars_Dock_Area_Right";
			this._PortsList_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 364);
			this._PortsList_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmPhones;
			// 
			// _PortsList_Toolbars_Dock_Area_Top
			// 
			this._PortsList_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PortsList_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PortsList_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._PortsList_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PortsList_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._PortsList_Toolbars_Dock_Area_Top.Name = "_PortsList_Toolbars_Dock_Area_Top";
			this._PortsList_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(564, 0);
			this._PortsList_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmPhones;
			// 
			// _PortsList_Toolbars_Dock_Area_Bottom
			// 
			this._PortsList_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PortsList_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PortsList_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._PortsList_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PortsList_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 364);
			this._PortsList_Toolbars_Dock_Area_Bottom.Name = "_PortsList_Toolbars_Dock_Area_Bottom";
			this._PortsList_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(564, 0);
			this._PortsList_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmPhones;
			// 
			// upbLeftLogo
			// 
			this.upbLeftLogo.BorderShadowColor = System.Drawing.Color.Empty;
			this.upbLeftLogo.Image = ((object)(resources.GetObject("upbLeftLogo.Image")));
			this.upbLeftLogo.Location = new System.Drawing.Point(8, 8);
			this.upbLeftLogo.Name = "upbLeftLogo";
			this.upbLeftLogo.Size = new System.Drawing.Size(80, 312);
			this.upbLeftLogo.TabIndex = 8;
			// 
			// testTimer
			// 
			this.testTimer.Interval = 5000;
			this.testTimer.Tick += new System.EventHandler(this.OnTestTimerTick);
			// 
			// waitPanel
			// 
			this.waitPanel.Location = new System.Drawing.Point(170, 84);
			this.waitPanel.MinimumSize = new System.Drawing.Size(100, 50);
			this.waitPanel.Name = "waitPanel";
			this.waitPanel.Size = new System.Drawing.Size(306, 54);
			this.waitPanel.TabIndex = 39;
			this.waitPanel.Visible = false;
			// 
			// PhonesListDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(564, 364);
			this.Controls.Add(this.waitPanel);
			this.Controls.Add(this.ulvPhones);
			this.Controls.Add(this.ubAddPhone);
			this.Controls.Add(this.ubRemovePhone);
			this.Controls.Add(this.ueModemRespond);
			this.Controls.Add(this.lCentre);
			this.Controls.Add(this.tbATCommand);
			this.Controls.Add(this.ulPressTest);
			this.Controls.Add(this.ulPhonePorts);
			this.Controls.Add(this.ulSelectedPhone);
			this.Controls.Add(this.ulInstruction);
			this.Controls.Add(this.ulHeader);
			this.Controls.Add(this.upbLeftLogo);
			this.Controls.Add(this.testPhoneButton);
			this.Controls.Add(this._PortsList_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._PortsList_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._PortsList_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._PortsList_Toolbars_Dock_Area_Bottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PhonesListDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = HELP_INDEX;
			this.Controls.SetChildIndex(this._PortsList_Toolbars_Dock_Area_Bottom, 0);
			this.Controls.SetChildIndex(this._PortsList_Toolbars_Dock_Area_Top, 0);
			this.Controls.SetChildIndex(this._PortsList_Toolbars_Dock_Area_Right, 0);
			this.Controls.SetChildIndex(this._PortsList_Toolbars_Dock_Area_Left, 0);
			this.Controls.SetChildIndex(this.upbLogo, 0);
			this.Controls.SetChildIndex(this.testPhoneButton, 0);
			this.Controls.SetChildIndex(this.upbLeftLogo, 0);
			this.Controls.SetChildIndex(this.ulHeader, 0);
			this.Controls.SetChildIndex(this.ulInstruction, 0);
			this.Controls.SetChildIndex(this.ulSelectedPhone, 0);
			this.Controls.SetChildIndex(this.ulPhonePorts, 0);
			this.Controls.SetChildIndex(this.ulPressTest, 0);
			this.Controls.SetChildIndex(this.tbATCommand, 0);
			this.Controls.SetChildIndex(this.lCentre, 0);
			this.Controls.SetChildIndex(this.ueModemRespond, 0);
			this.Controls.SetChildIndex(this.ubRemovePhone, 0);
			this.Controls.SetChildIndex(this.ubOk, 0);
			this.Controls.SetChildIndex(this.ubHelp, 0);
			this.Controls.SetChildIndex(this.lBottom, 0);
			this.Controls.SetChildIndex(this.ubCancel, 0);
			this.Controls.SetChildIndex(this.ubAddPhone, 0);
			this.Controls.SetChildIndex(this.ulvPhones, 0);
			this.Controls.SetChildIndex(this.waitPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ueModemRespond)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utmPhones)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ulvPhones)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
