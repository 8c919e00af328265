/*
 * Shows the communication ports of the local computer or of a remote target in a list and lets the
 * user mark one row as the modem port and one as the data port. Rows come from device-info events
 * on a phone's connection and, for a phone whose type is not CPP_ANY, also from the remote access
 * tool's list of present devices. Each event adds, refreshes or removes the row keyed by the
 * device's inst value. The marks live in the modemLine and dataLine fields: rows are pre-checked
 * from them when filled, mouse clicks and ApplyChanges rewrite them, and they decide whether OK is
 * enabled. BaseDialog's hooks are overridden so that bindings, reset and user settings for column
 * visibility, width, order and sorting follow the dialog's lifecycle, and a nested comparer sorts
 * the port column by port number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Net;

using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.DeviceManager.Services;
using BELNEZO.DeviceManager.Communication;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;

namespace BELNEZO.DeviceManager.Forms {
  using Communication = BELNEZO.Communication;

  /// <summary>
  /// Derives from BaseDialog and uses its ubOk, helpProvider, errorProvider and SS members. The
  /// private constructor builds the controls, and each public constructor then fixes the target:
  /// the local one borrows the remote access tool's phone, while the remote one builds its own
  /// RemotePhone.
  /// </summary>
  public class PortsListDialog: BaseDialog {
    #region constants
      /// <summary>
      /// Each TOOL_ key equals the COLUMN_ key of the same name, which lets utbmDevices_ToolClick
      /// map a Columns-menu toggle straight to its column. The caption constants serve both as menu
      /// text and as column headers. The IMAGE_ keys name image-list entries and also act as
      /// upper-case prefixes that PopulateDeviceInfoListViewItem tests class and enumerator names
      /// against. The ELEMENT_ names form the user-settings tree that LoadSettings and SaveSettings
      /// share, and ELEMENT_COLUMNS also captions the Columns menu.
      /// </summary>
      private const string
      APPEARANCE_SELECTED_ITEM = "SELECTED_ITEM",
      APPEARANCE_DEFAULT_CELL  = "DEFAULT_CELL",
      APPEARANCE_CHANGED_CELL  = "CHANGED_CELL",
      IMAGE_EMPTY              = "EMPTY",
      IMAGE_COM                = "COM",
      IMAGE_LPT                = "LPT",
      IMAGE_ACPI               = "ACPI",
      IMAGE_USB                = "USB",
      IMAGE_MODEM              = "MODEM",
      IMAGE_PHONE              = "PHONE",
      TOOL_MAIN                = "THREADS",
      TOOL_CONTEXT             = "CONTEXT",
      TOOL_REFRESH             = "REFRESH",
      TOOL_COPY                = "COPY",
      TOOL_COLUMNS             = "COLUMNS",
      TOOL_SHOW_ALL_COLUMNS    = "SHOW_ALL_COLUMNS",
      TOOL_ID                  = "ID",
      TOOL_MODEMPORT           = "MODEMPORT",
      TOOL_DATAPORT            = "DATAPORT",
      TOOL_PORTNAME            = "PORTNAME",
      TOOL_CLASS               = "CLASS",
      TOOL_MANUFACTURER        = "MANUFACTURER",
      TOOL_FRIENDLYNAME        = "FRIENDLYNAME",
      TOOL_DESCRIPTION         = "DESCRIPTION",
      TOOL_GUID                = "GUID",
      TOOL_CLASSGUID           = "CLASSGUID",
      TOOL_SERVICENAME         = "SERVICENAME",
      TOOL_DRIVER              = "DRIVER",
      TOOL_HARDWAREID          = "HARDWAREID",
      TOOL_HWLOCATION          = "HWLOCATION",
      TOOL_ENUMERATOR          = "ENUMERATOR",
      TOOL_DEVOBJNAME          = "DEVOBJNAME",
      TOOL_DEVICENAME          = "DEVICENAME",
      TOOL_INSTANCEID          = "INSTANCEID",
      COLUMN_ID                = "ID",
      COLUMN_MODEMPORT         = "MODEMPORT",
      COLUMN_DATAPORT          = "DATAPORT",
      COLUMN_PORTNAME          = "PORTNAME",
      COLUMN_CLASS             = "CLASS",
      COLUMN_MANUFACTURER      = "MANUFACTURER",
      COLUMN_FRIENDLYNAME      = "FRIENDLYNAME",
      COLUMN_DESCRIPTION       = "DESCRIPTION",
      COLUMN_GUID              = "GUID",
      COLUMN_CLASSGUID         = "CLASSGUID",
      COLUMN_SERVICENAME       = "SERVICENAME",
      COLUMN_DRIVER            = "DRIVER",
      COLUMN_HARDWAREID        = "HARDWAREID",
      COLUMN_HWLOCATION        = "HWLOCATION",
      COLUMN_ENUMERATOR        = "ENUMERATOR",
      COLUMN_DEVOBJNAME        = "DEVOBJNAME",
      COLUMN_DEVICENAME        = "DEVICENAME",
      COLUMN_INSTANCEID        = "INSTANCEID",
      ID                       = "ID",
      MODEMPORT                = "Modem",
      DATAPORT                 = "Data",
      PORTNAME                 = "Port",
      CLASS                    = "Device class",
      FRIENDLYNAME             = "Friendly name",
      MANUFACTURER             = "Manufacturer",
      DESCRIPTION              = "Description",
      GUID                     = "GUID",
      CLASSGUID                = "Device class GUID",
      SERVICENAME              = "Service Name",
      DRIVER                   = "Device driver",
      HARDWAREID               = "Hardware ID",
      HWLOCATION               = "Hardware location",
      ENUMERATOR               = "Enumerator",
      DEVOBJNAME               = "Device object name",
      DEVICENAME               = "Device name",
      INSTANCEID               = "Device instance ID",
      ELEMENT_TOOLBAR          = "Toolbar",
      ELEMENT_TOOLS            = "Tools",
      ELEMENT_TOOL             = "Tool",
      ELEMENT_CHECKED          = "Checked",
      ELEMENT_LISTVIEW         = "ListView",
      ELEMENT_COLUMNS          = "Columns",
      ELEMENT_COLUMN           = "Column",
      ELEMENT_WIDTH            = "Width",
      ELEMENT_SORTING          = "Sorting",
      ELEMENT_VISIBLE          = "Visible",
      ELEMENT_VISIBLE_POSITION = "VisiblePosition",
      HELP_INDEX               = "Local Ports";
    #endregion
    #region internal vars
      /// <summary>
      /// Fixed at construction. UpdateComponentState requires a marked modem port only when this
      /// equals CPC_LOCAL, and the remote constructor also hands it to RemotePhone.
      /// </summary>
      private Communication.ComProxyNative.CP_COMM communicationType;
      /// <summary>
      /// Holds a port number as returned by RemoteAccessTool.PortNameToNumber, where 0 means no
      /// port is marked. PopulateDeviceInfoListViewItem checks a row's modem cell when the row's
      /// port number equals this value, so a value passed to the constructor preselects the
      /// matching row as soon as it arrives.
      /// </summary>
      private ushort modemLine;
      /// <summary>
      /// Follows the same rule as modemLine, but for the data column. ulvDevices_MouseClick resets
      /// one of the two lines to 0 when both would fall on the same row.
      /// </summary>
      private ushort dataLine;
      /// <summary>
      /// Assigned only in the public constructors. It stays null for a local target when no remote
      /// access tool exists; DoBindings and DoUnBindings then return at once and no rows are ever
      /// added.
      /// </summary>
      private readonly Communication.IPhone enumPhone = null;
      /// <summary>
      /// Fetched in the private constructor, which runs before the public constructors' bodies, so
      /// they can already read it. It is null when the tool is not registered with
      /// ApplicationManager.
      /// </summary>
      private readonly RemoteAccessTool remoteAccessTool = null;
    #endregion
    #region designer vars
      private System.ComponentModel.IContainer components;
      private Infragistics.Win.UltraWinListView.UltraListView ulvPorts;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmPorts;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevicesDialog_Toolbars_Dock_Area_Left;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevicesDialog_Toolbars_Dock_Area_Right;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevicesDialog_Toolbars_Dock_Area_Top;
      private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevicesDialog_Toolbars_Dock_Area_Bottom;
      private System.Windows.Forms.ImageList ilPorts;
      private Infragistics.Win.Misc.UltraLabel lText;
      private Infragistics.Win.Misc.UltraGroupBox ugbDetail;
      private Infragistics.Win.Misc.UltraLabel ulDevicetype;
      private Infragistics.Win.UltraWinEditors.UltraTextEditor uteDeviceType;
      private Infragistics.Win.UltraWinEditors.UltraTextEditor uteHWID;
      private Infragistics.Win.Misc.UltraLabel ulHWID;
      private Infragistics.Win.UltraWinEditors.UltraTextEditor uteHWLocation;
      private Infragistics.Win.Misc.UltraLabel ulHWLocation;
      private Infragistics.Win.UltraWinEditors.UltraTextEditor uteEnumerator;
      private Infragistics.Win.Misc.UltraLabel ulEnumerator;
      private Infragistics.Win.UltraWinEditors.UltraTextEditor uteService;
      private Infragistics.Win.Misc.UltraLabel ulService;
      private Infragistics.Win.Misc.UltraLabel ulSelectPorts;
      /// <summary>
      /// A gray label placed over the list area. The connection handlers show it while no open
      /// connection is filling the list.
      /// </summary>
      private Infragistics.Win.Misc.UltraLabel ulError;
    #endregion
    #region ctors
      /// <summary>
      /// The designer text fields are cleared so placeholder text never shows before a row is
      /// activated.
      /// </summary>
      private PortsListDialog() {
        // Must run first, because AdditionalInitialize and the text resets below work on the
        // controls it creates.
        InitializeComponent();
        AdditionalInitialize();
        ugbDetail.Text = string.Empty;
        uteDeviceType.Text = string.Empty;
        uteEnumerator.Text = string.Empty;
        uteService.Text = string.Empty;
        uteHWID.Text = string.Empty;
        uteHWLocation.Text = string.Empty;
        // Binds this form's help to the keyword-index entry in HELP_INDEX; local and remote
        // targets use the same entry.
        ApplicationManager.GetService<HelpService>().InitHelpProvider(helpProvider, this, HELP_INDEX, HelpNavigator.KeywordIndex);
        remoteAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();
      }
      public PortsListDialog(Communication.ComProxyNative.CP_COMM communicationType, ushort modemLine, ushort dataLine)
        : this() {
        this.communicationType = communicationType;
        this.modemLine = modemLine;
        this.dataLine = dataLine;

        // A local target reuses the tool's enumeration phone instead of creating one. Without the
        // tool, enumPhone stays null and the list stays empty.
        if (remoteAccessTool != null) {
          enumPhone = remoteAccessTool.EnumPhone;
        }

        // The title and header text hold a {0} placeholder filled with the target name.
        Text = string.Format(Text, "Local");
        // Fills lText's placeholder. For example, the designer text becomes "The list below
        // displays the communication ports installed on local computer." and the "{0} Ports" title
        // becomes "Local Ports".
        lText.Text = string.Format(lText.Text, "local computer");
      }
      public PortsListDialog(Communication.ComProxyNative.CP_COMM communicationType, uint addr, ushort port, ushort modemLine, ushort dataLine)
        : this() {
        this.communicationType = communicationType;
        this.modemLine = modemLine;
        this.dataLine = dataLine;

        // A remote target always has its own phone, so DoBindings always runs for it; a local one
        // only has a phone when the remote access tool exists.
        enumPhone = new RemotePhone(communicationType, addr, port, 0, 0);

        // The "{0} Ports" title becomes "Remote Ports".
        Text = string.Format(Text, "Remote");
        // The address arrives in network byte order; it is swapped to host order, then the cast
        // through uint and long keeps it non-negative for the IPAddress(long) constructor, which
        // reads the value little-endian. The label shows a UNC-style prefix before the dotted
        // address.
        lText.Text = string.Format(lText.Text, @"\\" + new IPAddress((long)(uint)IPAddress.NetworkToHostOrder((int)addr)));
      }
    #endregion
    #region properties
      /// <summary>
      /// Returns the same text as HELP_INDEX, whatever the target.
      /// </summary>
      protected override string HelpKeyWord {
        get { return "Local Ports"; }
      }
      /// <summary>
      /// The setters refresh OK only when the value actually changes.
      /// </summary>
      public ushort ModemLine {
        get { return modemLine; }
        protected set {
          if (modemLine != value) {
            modemLine = value;
            UpdateComponentState();
          }
        }
      }
      public ushort DataLine {
        get { return dataLine; }
        protected set {
          if (dataLine != value) {
            dataLine = value;
            UpdateComponentState();
          }
        }
      }
    #endregion
    #region private methods
      #region ui
        #region private methods
          /// <summary>
          /// The base editor for both check columns: 16 by 16, with its box centered and docked to
          /// fill, so the box sits in the middle of the cell at any column width.
          /// </summary>
          private UltraRadioCheckEditor CreateCheckEditor() {
            return new UltraRadioCheckEditor() { CheckAlign = System.Drawing.ContentAlignment.MiddleCenter, Size = new Size(16, 16), Dock = DockStyle.Fill };
          }
          /// <summary>
          /// One editor instance serves the whole modem column as its EditorControl; its name tells
          /// it apart from the data column's editor.
          /// </summary>
          private UltraRadioCheckEditor CreateModemPortEditor() {
            UltraRadioCheckEditor result = CreateCheckEditor();
            result.Name = "urceModemPort";
            result.CheckedChanged += modemPortEditor_CheckedChanged;
            return result;
          }
          /// <summary>
          /// The data-column counterpart of CreateModemPortEditor, built from the same base editor.
          /// </summary>
          private UltraRadioCheckEditor CreateDataPortEditor() {
            UltraRadioCheckEditor result = CreateCheckEditor();
            result.Name = "urceDataPort";
            result.CheckedChanged += dataPortEditor_CheckedChanged;
            return result;
          }
        #endregion
        #region initializers
          /// <summary>
          /// Runs after the designer code and rebuilds the image list, the Columns menu and the
          /// list's columns in that order. Layout stays suspended during these changes, and
          /// ResumeLayout(false) does not force an immediate layout pass.
          /// </summary>
          private void AdditionalInitialize() {
            SuspendLayout();
            InitializeImageList();
            InitializeToolbarsManager();
            InitializeListView();
            ResumeLayout(false);
          }
          private void InitializeImageList() {
            // Drops any images the designer added, so the keyed entries below are the full set.
            // PopulateDeviceInfoListViewItem assigns these string keys to Appearance.Image, so
            // renaming one here breaks the row icons.
            ilPorts.Images.Clear();
            ilPorts.ColorDepth = ColorDepth.Depth32Bit;
            ilPorts.ImageSize = new Size(16, 16);
            ilPorts.TransparentColor = Color.Transparent;

            ilPorts.Images.Add(IMAGE_EMPTY,       Properties.Resources.PortsListDialog_Empty_16x16);
            ilPorts.Images.Add(IMAGE_COM,         Properties.Resources.PortsListDialog_COM_16x16);
            ilPorts.Images.Add(IMAGE_LPT,         Properties.Resources.PortsListDialog_LPT_16x16);
            // The ACPI key reuses the COM bitmap.
            ilPorts.Images.Add(IMAGE_ACPI,        Properties.Resources.PortsListDialog_COM_16x16);
            ilPorts.Images.Add(IMAGE_USB,         Properties.Resources.PortsListDialog_USB_16x16);
            ilPorts.Images.Add(IMAGE_MODEM,       Properties.Resources.PortsListDialog_Modem_16x16);
            ilPorts.Images.Add(IMAGE_PHONE,       Properties.Resources.PortsListDialog_Phone_16x16);
          }
          private void InitializeToolbarsManager() {
            // The designer's Columns popup holds only the "Show all columns" button, so
            // Tools.Count - 1 is 0. All 18 state buttons therefore go in front of that button, in
            // the same order as the list's sub-item columns.
            utmPorts.BeginInit();
            // The column toggles go before the last tool in the Columns menu, so the designer's
            // "Show all columns" button stays at the bottom. The tool keys match the column keys
            // so the click handler can map a toggle straight to its column.
            UltraToolbarsUtils.InsertToolToPopupMenuTool((PopupMenuTool)utmPorts.Tools[TOOL_COLUMNS], ((PopupMenuTool)utmPorts.Tools[TOOL_COLUMNS]).Tools.Count - 1, new ToolBase[] {
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_ID,           ID,           StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_MODEMPORT,    MODEMPORT,    StateButtonMenuDisplayStyle.DisplayCheckmark, false),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_DATAPORT,     DATAPORT,     StateButtonMenuDisplayStyle.DisplayCheckmark, false),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_PORTNAME,     PORTNAME,     StateButtonMenuDisplayStyle.DisplayCheckmark, false),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_CLASS,        CLASS,        StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_MANUFACTURER, MANUFACTURER, StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_FRIENDLYNAME, FRIENDLYNAME, StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_DESCRIPTION,  DESCRIPTION,  StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_GUID,         GUID,         StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_CLASSGUID,    CLASSGUID,    StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_SERVICENAME,  SERVICENAME,  StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_DRIVER,       DRIVER,       StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_HARDWAREID,   HARDWAREID,   StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_HWLOCATION,   HWLOCATION,   StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_ENUMERATOR,   ENUMERATOR,   StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_DEVOBJNAME,   DEVOBJNAME,   StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_DEVICENAME,   DEVICENAME,   StateButtonMenuDisplayStyle.DisplayCheckmark, true),
              UltraToolbarsUtils.CreateStateButtonTool(TOOL_INSTANCEID,   INSTANCEID,   StateButtonMenuDisplayStyle.DisplayCheckmark, true)
            });
            // Each inserted tool is a StateButtonTool with a checkmark display. LoadSettings,
            // SaveSettings and ResetToolbarsManager rely on that when they cast the tools looked
            // up by key.
            utmPorts.EndInit();
          }
          /// <summary>
          /// The port name column starts sorted ascending with the numeric comparer. The check
          /// columns use custom editors so they show as centered check boxes.
          /// </summary>
          private void InitializeListView() {
            // BeginInit defers the list's processing until EndInit, so the appearances, columns,
            // editors and sort settings below are applied as one batch.
            ulvPorts.BeginInit();

              // Clears the items and sub-item columns first, so the columns added below are the
              // complete set and running this again would not duplicate them.
              ulvPorts.ResetItems();
              ulvPorts.ResetSubItemColumns();

              // Three keyed appearances built from SS colors. The selected-item one is wired to
              // SelectedAppearance below, and the default-cell key is the one
              // PopulateDeviceInfoListViewItem passes for every sub-item it writes.
              ulvPorts.Appearances.Add(AppearanceUtils.CreateAppearance(APPEARANCE_SELECTED_ITEM, SS.SelectedItemForeColor, SS.SelectedItemBackColor));
              ulvPorts.Appearances.Add(AppearanceUtils.CreateAppearance(APPEARANCE_DEFAULT_CELL,  SS.DefaultItemForeColor,  SS.DefaultItemBackColor));
              ulvPorts.Appearances.Add(AppearanceUtils.CreateAppearance(APPEARANCE_CHANGED_CELL,  SS.ChangedItemForeColor,  SS.ChangedItemBackColor));

              // Cells are not edited in place. The check cells are set by code in
              // ulvDevices_MouseClick instead.
              ulvPorts.ItemSettings.AllowEdit = DefaultableBoolean.False;
              ulvPorts.ItemSettings.SelectionType = SelectionType.Single;
              ulvPorts.ItemSettings.SelectedAppearance = ulvPorts.Appearances[APPEARANCE_SELECTED_ITEM];

              // Overrides the designer's AllowColumnMoving = false so users can reorder columns.
              // The order they choose is saved per column as VisiblePosition.
              ulvPorts.ViewSettingsDetails.AllowColumnMoving = true;
              ulvPorts.ViewSettingsDetails.AllowColumnSizing = true;
              ulvPorts.ViewSettingsDetails.AllowColumnSorting = true;
              ulvPorts.ViewSettingsDetails.FullRowSelect = true;

              ulvPorts.ViewSettingsDetails.ColumnHeaderStyle = HeaderStyle.XPThick;

              // The main column shows only the row icon from ilPorts. It is therefore 18 pixels
              // wide, has no caption, and cannot be moved, resized or sorted.
              ulvPorts.MainColumn.Text = string.Empty;
              ulvPorts.MainColumn.AllowMoving = DefaultableBoolean.False;
              ulvPorts.MainColumn.AllowSizing = DefaultableBoolean.False;
              ulvPorts.MainColumn.AllowSorting = DefaultableBoolean.False;
              ulvPorts.MainColumn.Width = 18;

              // The declared data types matter downstream. The check columns hold bool, which
              // UpdateComponentState, ApplyChanges and the mouse handler cast to. The port-name
              // column holds string, which the sort comparer and the PortNameToNumber calls cast
              // to. Column keys equal the Columns-menu tool keys.
              ulvPorts.SubItemColumns.AddRange(new UltraListViewSubItemColumn[] {
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_ID,           ID,           typeof(int),    DefaultableBoolean.True,  DefaultableBoolean.True,  50, HAlign.Left,   HAlign.Right),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_MODEMPORT,    MODEMPORT,    typeof(bool),   DefaultableBoolean.False, DefaultableBoolean.True,  50, HAlign.Center, HAlign.Center),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_DATAPORT,     DATAPORT,     typeof(bool),   DefaultableBoolean.False, DefaultableBoolean.True,  40, HAlign.Center, HAlign.Center),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_PORTNAME,     PORTNAME,     typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  50, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_CLASS,        CLASS,        typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  65, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_MANUFACTURER, MANUFACTURER, typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 135, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_FRIENDLYNAME, FRIENDLYNAME, typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 155, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_DESCRIPTION,  DESCRIPTION,  typeof(string), DefaultableBoolean.True, DefaultableBoolean.True, 145, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_GUID,         GUID,         typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_CLASSGUID,    CLASSGUID,    typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_SERVICENAME,  SERVICENAME,  typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_DRIVER,       DRIVER,       typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_HARDWAREID,   HARDWAREID,   typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_HWLOCATION,   HWLOCATION,   typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_ENUMERATOR,   ENUMERATOR,   typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_DEVOBJNAME,   DEVOBJNAME,   typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_DEVICENAME,   DEVICENAME,   typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left),
                UltraListViewUtils.CreateListViewSubItemColumn(COLUMN_INSTANCEID,   INSTANCEID,   typeof(string), DefaultableBoolean.True, DefaultableBoolean.True,  95, HAlign.Left,   HAlign.Left)
              });

              ((UltraListViewSubItemColumn)ulvPorts.SubItemColumns[COLUMN_MODEMPORT]).EditorControl = CreateModemPortEditor();
              ((UltraListViewSubItemColumn)ulvPorts.SubItemColumns[COLUMN_DATAPORT]).EditorControl = CreateDataPortEditor();
              ((UltraListViewSubItemColumn)ulvPorts.SubItemColumns[COLUMN_PORTNAME]).SortComparer = new PortNameSortComparer(ulvPorts.SubItemColumns[COLUMN_PORTNAME]);
              ((UltraListViewSubItemColumn)ulvPorts.SubItemColumns[COLUMN_PORTNAME]).Sorting = Sorting.Ascending;

            // The comparer is attached before Sorting is set to ascending, so the first sort of
            // the port column already orders rows by port number.
            ulvPorts.EndInit();
          }
        #endregion
        #region reset
          /// <summary>
          /// Restores the default Columns-menu checks and the default column layout before the base
          /// reset. The two helpers set the menu checks and the column visibility independently, so
          /// a change to one default must be mirrored in the other.
          /// </summary>
          protected override void ResetComponent() {
            ResetToolbarsManager();
            ResetListView();
            base.ResetComponent();
          }
          /// <summary>
          /// Default view: ID, class, friendly name and the identifier columns start hidden. These
          /// checks mirror the visibility ResetListView sets.
          /// </summary>
          private void ResetToolbarsManager() {
            // The EndUpdate in the finally block lets the toolbar redraw once, even if a cast on a
            // looked-up tool throws partway through.
            utmPorts.BeginUpdate();
              try {
                ((StateButtonTool)utmPorts.Tools[TOOL_ID]).Checked           = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_MODEMPORT]).Checked    = true;
                ((StateButtonTool)utmPorts.Tools[TOOL_DATAPORT]).Checked     = true;
                ((StateButtonTool)utmPorts.Tools[TOOL_PORTNAME]).Checked     = true;
                ((StateButtonTool)utmPorts.Tools[TOOL_CLASS]).Checked        = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_MANUFACTURER]).Checked = true;
                ((StateButtonTool)utmPorts.Tools[TOOL_FRIENDLYNAME]).Checked = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_DESCRIPTION]).Checked  = true;
                ((StateButtonTool)utmPorts.Tools[TOOL_GUID]).Checked         = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_CLASSGUID]).Checked    = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_SERVICENAME]).Checked  = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_DRIVER]).Checked       = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_HARDWAREID]).Checked   = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_HWLOCATION]).Checked   = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_ENUMERATOR]).Checked   = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_DEVOBJNAME]).Checked   = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_DEVICENAME]).Checked   = false;
                ((StateButtonTool)utmPorts.Tools[TOOL_INSTANCEID]).Checked   = false;
              }
              finally {
                utmPorts.EndUpdate();
              }
          }
          private void ResetListView() {
            // The active item is cleared before the items, so no removed row stays active for the
            // detail pane.
            ulvPorts.BeginUpdate();
              try {
                ulvPorts.ResetActiveItem();
                ulvPorts.ResetItems();
                
                // Positions run 0 to 17 in declaration order; the order here is the default column
                // layout.
                ulvPorts.SubItemColumns[COLUMN_ID].VisibleInDetailsView                     = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_ID].VisiblePositionInDetailsView             = 0;
                ulvPorts.SubItemColumns[COLUMN_MODEMPORT].VisibleInDetailsView              = DefaultableBoolean.True;
                ulvPorts.SubItemColumns[COLUMN_MODEMPORT].VisiblePositionInDetailsView      = 1;
                ulvPorts.SubItemColumns[COLUMN_DATAPORT].VisibleInDetailsView               = DefaultableBoolean.True;
                ulvPorts.SubItemColumns[COLUMN_DATAPORT].VisiblePositionInDetailsView       = 2;
                ulvPorts.SubItemColumns[COLUMN_PORTNAME].VisibleInDetailsView               = DefaultableBoolean.True;
                ulvPorts.SubItemColumns[COLUMN_PORTNAME].VisiblePositionInDetailsView       = 3;
                ulvPorts.SubItemColumns[COLUMN_CLASS].VisibleInDetailsView                  = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_CLASS].VisiblePositionInDetailsView          = 4;
                ulvPorts.SubItemColumns[COLUMN_MANUFACTURER].VisibleInDetailsView           = DefaultableBoolean.True;
                ulvPorts.SubItemColumns[COLUMN_MANUFACTURER].VisiblePositionInDetailsView   = 5;
                ulvPorts.SubItemColumns[COLUMN_FRIENDLYNAME].VisibleInDetailsView           = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_FRIENDLYNAME].VisiblePositionInDetailsView   = 6;
                ulvPorts.SubItemColumns[COLUMN_DESCRIPTION].VisibleInDetailsView            = DefaultableBoolean.True;
                ulvPorts.SubItemColumns[COLUMN_DESCRIPTION].VisiblePositionInDetailsView    = 7;
                ulvPorts.SubItemColumns[COLUMN_GUID].VisibleInDetailsView                   = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_GUID].VisiblePositionInDetailsView           = 8;
                ulvPorts.SubItemColumns[COLUMN_CLASSGUID].VisibleInDetailsView              = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_CLASSGUID].VisiblePositionInDetailsView      = 9;
                ulvPorts.SubItemColumns[COLUMN_SERVICENAME].VisibleInDetailsView            = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_SERVICENAME].VisiblePositionInDetailsView    = 10;
                ulvPorts.SubItemColumns[COLUMN_DRIVER].VisibleInDetailsView                 = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_DRIVER].VisiblePositionInDetailsView         = 11;
                ulvPorts.SubItemColumns[COLUMN_HARDWAREID].VisibleInDetailsView             = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_HARDWAREID].VisiblePositionInDetailsView     = 12;
                ulvPorts.SubItemColumns[COLUMN_HWLOCATION].VisibleInDetailsView             = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_HWLOCATION].VisiblePositionInDetailsView     = 13;
                ulvPorts.SubItemColumns[COLUMN_ENUMERATOR].VisibleInDetailsView             = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_ENUMERATOR].VisiblePositionInDetailsView     = 14;
                ulvPorts.SubItemColumns[COLUMN_DEVOBJNAME].VisibleInDetailsView             = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_DEVOBJNAME].VisiblePositionInDetailsView     = 15;
                ulvPorts.SubItemColumns[COLUMN_DEVICENAME].VisibleInDetailsView             = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_DEVICENAME].VisiblePositionInDetailsView     = 16;
                ulvPorts.SubItemColumns[COLUMN_INSTANCEID].VisibleInDetailsView             = DefaultableBoolean.False;
                ulvPorts.SubItemColumns[COLUMN_INSTANCEID].VisiblePositionInDetailsView     = 17;
              }
              finally {
                ulvPorts.EndUpdate();
              }
          }
        #endregion
        #region load/save settings
          /// <summary>
          /// Settings are applied only for keys that exist both in the stored XML and on the
          /// current tools and columns, so added or removed columns leave the rest intact. Each
          /// stored value falls back to the current one when missing. Any failure is logged and the
          /// defaults stay.
          /// </summary>
          protected override void LoadSettings() {
            try {
              // The lookup uses the form's Name, which InitializeComponent sets to
              // "PortsListDialog", so it finds the tree that SaveSettings writes under the same
              // name. A null result leaves every default in place.
              BELNEZO.Configaration.XmlSetting settings = SS.GetUserSetting(Name);
              if (settings != null) {
                BELNEZO.Configaration.XmlSetting toolbar = settings.GetSetting(ELEMENT_TOOLBAR);
                if (toolbar != null) {
                  BELNEZO.Configaration.XmlSetting tools = toolbar.GetSetting(ELEMENT_TOOLS);
                  if (tools != null) {
                    utmPorts.BeginUpdate();
                    try {
                      // Walks the Columns menu. The "Show all columns" ButtonTool fails the
                      // StateButtonTool cast and is skipped, and a toggle with no stored Checked
                      // value keeps its current check.
                      foreach (ToolBase tool in ((PopupMenuTool)utmPorts.Tools[TOOL_COLUMNS]).Tools) {
                        StateButtonTool state = tool as StateButtonTool;
                        if (state != null) {
                          BELNEZO.Configaration.XmlSetting toolSetting = tools.GetSetting(state.Key);
                          if (toolSetting != null) {
                            state.Checked = toolSetting.GetSettingValue(ELEMENT_CHECKED, state.Checked);
                          }
                        }
                      }
                    }
                    finally {
                      utmPorts.EndUpdate();
                    }
                  }
                }
                BELNEZO.Configaration.XmlSetting listview = settings.GetSetting(ELEMENT_LISTVIEW);
                if (listview != null) {
                  BELNEZO.Configaration.XmlSetting columns = listview.GetSetting(ELEMENT_COLUMNS);
                  if (columns != null) {
                    ulvPorts.BeginUpdate();
                    try {
                      // A column's visibility is restored from its own stored Visible value, not
                      // from the tool check loaded above. Both were saved together, so they
                      // normally agree. The stored Sorting and Visible values are cast back to
                      // their enum types.
                      foreach (UltraListViewSubItemColumn column in ulvPorts.SubItemColumns) {
                        BELNEZO.Configaration.XmlSetting columnSetting = columns.GetSetting(column.Key);
                        if (columnSetting != null) {
                          column.Sorting = (Sorting)columnSetting.GetSettingValue(ELEMENT_SORTING, column.Sorting);
                          column.Width = columnSetting.GetSettingValue(ELEMENT_WIDTH, column.Width);
                          column.VisibleInDetailsView = (DefaultableBoolean)columnSetting.GetSettingValue(ELEMENT_VISIBLE, column.VisibleInDetailsView);
                          column.VisiblePositionInDetailsView = columnSetting.GetSettingValue(ELEMENT_VISIBLE_POSITION, column.VisiblePositionInDetailsView);
                        }
                      }
                    } finally {
                      ulvPorts.EndUpdate();
                    }
                  }
                }
              }
            } catch (Exception ex) {
              // An exception stops the loading where it occurs. Anything already applied stays,
              // and later tools and columns keep their current values.
              LogService.WriteInternalErrorEvent(Name, ex);
            }
          }
          protected override void SaveSettings() {
            try {
              // Writes the tree that LoadSettings reads: Toolbar/Tools/<tool key>/Checked, and
              // ListView/Columns/<column key>/Sorting, Width, Visible and VisiblePosition. Nothing
              // is written when no user setting exists for this Name.
              BELNEZO.Configaration.XmlSetting settings = SS.GetUserSetting(Name);
              if (settings != null) {
                // The stored tree is cleared first so entries for keys that no longer exist do not
                // linger.
                settings.RemoveAll();
                BELNEZO.Configaration.XmlSetting toolbar = settings.AddSetting(ELEMENT_TOOLBAR);
                if (toolbar != null && utmPorts != null) {
                  BELNEZO.Configaration.XmlSetting tools = toolbar.AddSetting(ELEMENT_TOOLS);
                  // Only StateButtonTools are written, so the "Show all columns" button never
                  // appears in the stored tree.
                  if (tools != null && utmPorts.Tools.Exists(TOOL_COLUMNS)) {
                    foreach (ToolBase tool in ((PopupMenuTool)utmPorts.Tools[TOOL_COLUMNS]).Tools) {
                      StateButtonTool state = tool as StateButtonTool;
                      if (state != null) {
                        BELNEZO.Configaration.XmlSetting toolSetting = tools.AddSetting(state.Key);
                        if (toolSetting != null) {
                          toolSetting.AddSetting(ELEMENT_CHECKED, state.Checked);
                        }
                      }
                    }
                  }
                }
                BELNEZO.Configaration.XmlSetting listview = settings.AddSetting(ELEMENT_LISTVIEW);
                if (listview != null && ulvPorts != null) {
                  BELNEZO.Configaration.XmlSetting columns = listview.AddSetting(ELEMENT_COLUMNS);
                  if (columns != null) {
                    foreach (UltraListViewSubItemColumn column in ulvPorts.SubItemColumns) {
                      BELNEZO.Configaration.XmlSetting columnSetting = columns.AddSetting(column.Key);
                      if (columnSetting != null) {
                        columnSetting.AddSetting(ELEMENT_SORTING, column.Sorting);
                        columnSetting.AddSetting(ELEMENT_WIDTH, column.Width);
                        columnSetting.AddSetting(ELEMENT_VISIBLE, column.VisibleInDetailsView);
                        columnSetting.AddSetting(ELEMENT_VISIBLE_POSITION, column.VisiblePositionInDetailsView);
                      }
                    }
                  }
                }
              }
            } catch (Exception ex) {
              // Exceptions are logged under the form's Name and not rethrown, so the caller
              // continues.
              LogService.WriteInternalErrorEvent(Name, ex);
            }
          }
        #endregion
        #region other
          /// <summary>
          /// A CPP_ANY phone gets its own connection context created here and starts enumeration.
          /// Any other phone type shows the devices already known to RemoteAccessTool instead of
          /// enumerating. Events are attached before EnumDevice so the first notices are not
          /// missed.
          /// </summary>
          protected override void DoBindings() {
            // The base bindings run first, and this class adds its connection handlers on top of
            // them.
            base.DoBindings();

            if (enumPhone == null) {
              return;
            }

            // A CPP_ANY phone is one this dialog enumerates itself. A connection context is
            // therefore created for it through the communication service before its Connection is
            // read below.
            if (enumPhone.PhoneType == Communication.ComProxyNative.CP_PORT.CPP_ANY) {
              CommunicationService communicationService = ApplicationManager.GetService<CommunicationService>();
              if (communicationService == null) {
                // Without the communication service no context can be built, so the dialog fails
                // instead of showing an empty list.
                throw new ServiceIsNotInitializedException(typeof(CommunicationService));
              }
              communicationService.CreateConnectionCtx(enumPhone);
            }

            // When Connection is null, no events are attached and no enumeration starts. Rows then
            // come only from the present-devices loop below, if that loop runs.
            if (enumPhone.Connection != null) {
              enumPhone.Connection.Opening += connectionCtx_Opening;
              enumPhone.Connection.Opened += connectionCtx_Opened;
              enumPhone.Connection.Lost += connectionCtx_Lost;
              enumPhone.Connection.Closing += connectionCtx_Closing;
              enumPhone.Connection.DeviceInfoReceived += connectionCtx_DeviceInfoReceived;

              if (enumPhone.PhoneType == Communication.ComProxyNative.CP_PORT.CPP_ANY) {
                enumPhone.Connection.EnumDevice();
              }
            }

            if (remoteAccessTool != null && enumPhone.PhoneType != Communication.ComProxyNative.CP_PORT.CPP_ANY) {
              // Each present device goes through AddDeviceInfoToListView. A device also reported
              // by a later event therefore updates its existing row instead of adding a second
              // one.
              foreach (var deviceInfo in remoteAccessTool.PresentDevices) {
                AddDeviceInfoToListView(deviceInfo);
              }
            }

            // Computes OK's initial state from the rows just added and from whether the connection
            // is open.
            UpdateComponentState();
          }
          /// <summary>
          /// Detaches the same handlers DoBindings attached. The device is closed only for CPP_ANY,
          /// matching the phone types whose enumeration this dialog started.
          /// </summary>
          protected override void DoUnBindings() {
            // Mirrors DoBindings: with no phone, nothing was attached.
            if (enumPhone == null) {
              return;
            }

            if (enumPhone.Connection != null) {
              enumPhone.Connection.Opening -= connectionCtx_Opening;
              enumPhone.Connection.Opened -= connectionCtx_Opened;
              enumPhone.Connection.Lost -= connectionCtx_Lost;
              enumPhone.Connection.Closing -= connectionCtx_Closing;
              enumPhone.Connection.DeviceInfoReceived -= connectionCtx_DeviceInfoReceived;

              if (enumPhone.PhoneType == Communication.ComProxyNative.CP_PORT.CPP_ANY) {
                // Only a CPP_ANY phone, whose context DoBindings created and enumerated, has its
                // device closed; a phone of any other type is left open.
                enumPhone.Connection.CloseDevice();
              }
            }

            // The base unbinding runs last, the reverse of the order in DoBindings.
            base.DoUnBindings();
          }
          /// <summary>
          /// Example: with rows 0 to 3, a modem mark on row 1 and a data mark on row 3, the loop
          /// records indices 1 and 3 and breaks at row 3, so a local target with an open connection
          /// gets OK enabled. If row 1 held both marks, both indices would be 1 and OK would stay
          /// off.
          /// </summary>
          protected override void UpdateComponentState() {
            bool modemPortIsChecked = false;
            bool dataPortIsChecked = false;
            int modemPortIndex = -1;
            int dataPortIndex = -1;

            // Only the first checked row of each column is recorded. The loop stops as soon as
            // both are found.
            foreach (UltraListViewItem row in ulvPorts.Items) {
              if (!modemPortIsChecked) {
                // A null value leaves the flag false and the search for that column goes on.
                object o = UltraListViewUtils.GetListViewSubItemValue(row.SubItems[COLUMN_MODEMPORT]);
                if (o != null) {
                  modemPortIsChecked = (bool)o;
                  if (modemPortIsChecked) {
                    modemPortIndex = row.Index;
                  }
                }
              }
              if (!dataPortIsChecked) {
                object o = UltraListViewUtils.GetListViewSubItemValue(row.SubItems[COLUMN_DATAPORT]);
                if (o != null) {
                  dataPortIsChecked = (bool)o;
                  if (dataPortIsChecked) {
                    dataPortIndex = row.Index;
                  }
                }
              }
              if (modemPortIsChecked && dataPortIsChecked) {
                break;
              }
            }

            // The enable rule follows this dialog's own enumeration: the remote access tool's for
            // the local computer, the remote phone's for a remote target.
            RemoteAccessTool remoteAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();
            // When the tool is not registered, OK is not touched here and keeps the state the
            // connection handlers last gave it.
            if (remoteAccessTool != null) {
              // OK is enabled only while that enumeration connection is open, a data port is
              // marked, a modem port is marked (required only for local communication), and the
              // two marks fall on different rows. With no data port, dataPortIndex stays -1;
              // without a modem port, modemPortIndex is also -1, so the index test fails when
              // neither is marked.
              ubOk.Enabled = enumPhone.Connection != null && enumPhone.Connection.IsOpened && (communicationType != Communication.ComProxyNative.CP_COMM.CPC_LOCAL || modemPortIsChecked) && dataPortIsChecked != false && modemPortIndex != dataPortIndex;
            }
          }
        #endregion
      #endregion
      #region native ctxs implementation
        /// <summary>
        /// Rows are keyed by the device's inst value as eight hex digits; for example, inst 26
        /// gives "0000001A". A null device maps to "00000000", so it shares a key with a device
        /// whose inst is 0.
        /// </summary>
        private string GetKeyForDeviceInfo(Communication.ComProxyNative.cp_dinf dev_info) {
          if (dev_info == null) {
            return 0.ToString("X8");
          }
          return dev_info.inst.ToString("X8");
        }
        
        /// <summary>
        /// An existing key is repopulated instead of added twice, so repeated notices for one
        /// device update its row. The first row is activated when nothing is active so the detail
        /// pane is filled.
        /// </summary>
        private void AddDeviceInfoToListView(Communication.ComProxyNative.cp_dinf dev_info) {
          // An "X8" key always has eight characters, so it is never empty. A null dev_info still
          // yields "00000000" and adds a row, which PopulateDeviceInfoListViewItem leaves blank
          // because it skips a null device.
          string key = GetKeyForDeviceInfo(dev_info);
          if (!string.IsNullOrEmpty(key)) {
            if (!ulvPorts.Items.Exists(key)) {
              PopulateDeviceInfoListViewItem(ulvPorts.Items.Add(key), dev_info);
            } else {
              PopulateDeviceInfoListViewItem(ulvPorts.Items[key], dev_info);
            }
          }
          if (ulvPorts.ActiveItem == null && ulvPorts.Items.Count > 0) {
            ulvPorts.Items[0].Activate();
          }
        }
        /// <summary>
        /// After removal the selection moves: to the new first row when the first was removed, to
        /// the last row when the removed one was last, otherwise to the row above. When the list
        /// becomes empty the detail pane is cleared by calling the activation handler with no item.
        /// </summary>
        private void DeleteDeviceInfoFromListView(Communication.ComProxyNative.cp_dinf dev_info) {
          string key = GetKeyForDeviceInfo(dev_info);
          if (!string.IsNullOrEmpty(key) && ulvPorts.Items.Exists(key)) {
            // The index is taken before removal, so after Remove it names the row that followed
            // the removed one.
            int index = ulvPorts.Items.IndexOf(key);
            ulvPorts.Items.Remove(ulvPorts.Items[index]);
            // Example: with four rows, removing row 3 leaves three, and since index 3 is not less
            // than 3, row 2 is activated. Removing row 1 activates row 0. When ActiveItem is still
            // set after removal, the selection is left as it is.
            if (ulvPorts.ActiveItem == null) {
              if (ulvPorts.Items.Count > 0) {
                if (index == 0) {
                  ulvPorts.Items[0].Activate();
                  return;
                }
                if (index >= ulvPorts.Items.Count) {
                  ulvPorts.Items[ulvPorts.Items.Count - 1].Activate();
                  return;
                }
                ulvPorts.Items[index - 1].Activate();
                return;
              }
              ulvDevices_ItemActivated(ulvPorts, new ItemActivatedEventArgs(null));
            }
          }
        }
        /// <summary>
        /// Used for every change type other than new and delete, so a notice for a device not yet
        /// listed still adds its row.
        /// </summary>
        private void UpdateDeviceInfoInListView(Communication.ComProxyNative.cp_dinf dev_info) {
          string key = GetKeyForDeviceInfo(dev_info);
          if (!string.IsNullOrEmpty(key)) {
            if (!ulvPorts.Items.Exists(key)) {
              AddDeviceInfoToListView(dev_info);
            } else {
              PopulateDeviceInfoListViewItem(ulvPorts.Items[key], dev_info);
            }
          }
        }
        /// <summary>
        /// The icon comes from the class name first, then from the enumerator. Both are upper-cased
        /// so the prefix test ignores case. A class starting with the modem prefix wins over the
        /// LPT and USB enumerators; everything else gets the COM image.
        /// </summary>
        private void PopulateDeviceInfoListViewItem(UltraListViewItem item, Communication.ComProxyNative.cp_dinf dev_info) {
          // Both arguments are required. With either one null, the row is left as it was.
          if (item != null && dev_info != null) {
            item.Appearance.Image = IMAGE_EMPTY;

            // GetData's result is dereferenced directly, so this assumes it never returns null for
            // these properties.
            string dev_class = dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_CLASSNAME).ToUpper();
            // Example: class "Modem" upper-cases to "MODEM" and gets the modem image. Class
            // "Ports" with enumerator "USB" gets the USB image. Enumerator "ACPI" matches neither
            // prefix and gets the COM image.
            if (dev_class.StartsWith(IMAGE_MODEM)) {
              item.Appearance.Image = IMAGE_MODEM;
            } else {
              string hwLocation = dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_ENUMERATOR).ToUpper();
              if (hwLocation.StartsWith(IMAGE_LPT)) {
                item.Appearance.Image = IMAGE_LPT;
              } else if (hwLocation.StartsWith(IMAGE_USB)) {
                item.Appearance.Image = IMAGE_USB;
              } else {
                item.Appearance.Image = IMAGE_COM;
              }
            }

            string colorSchemeKey = APPEARANCE_DEFAULT_CELL;
            string defProp = APPEARANCE_DEFAULT_CELL;
            // The check cells are derived by matching the port number against the current
            // modemLine and dataLine. A row whose name gives the same number as an unset line of 0
            // would also show as checked.
            ushort port = RemoteAccessTool.PortNameToNumber(dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_PORT_NAME));
            // The ID cell holds inst itself, the same number GetKeyForDeviceInfo turns into the
            // row key.
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_ID],         dev_info.inst,                                                      colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_MODEMPORT],  port == modemLine,                                                  colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_DATAPORT],   port == dataLine,                                                   colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_PORTNAME],   dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_PORT_NAME),  colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_CLASS],      dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_CLASSNAME),  colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_MANUFACTURER], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_MFG),          colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_FRIENDLYNAME], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_FRIENDLYNAME), colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_DESCRIPTION], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_DEV_DESC),      colorSchemeKey, defProp);
            // The GUID cell comes from the dev_info.guid field instead of GetData, unlike the
            // class GUID below.
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_GUID],       dev_info.guid,                                                      colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_CLASSGUID],  dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_CLASSGUID),   colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_SERVICENAME], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_SERVICE),     colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_DRIVER],     dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_DRIVER),      colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_HARDWAREID], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_HARDWAREID),  colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_HWLOCATION], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_LOCATION),    colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_ENUMERATOR], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_ENUMERATOR),  colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_DEVOBJNAME], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_DEVOBJ_NAME), colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_DEVICENAME], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_DEVICE_NAME), colorSchemeKey, defProp);
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[COLUMN_INSTANCEID], dev_info.GetData(Communication.ComProxyNative.CPDI_PROP.PN_INSTALL),     colorSchemeKey, defProp);

            // The list is sorted again after each fill so a changed port name moves to its place
            // at once.
            if (item.Control != null) {
              item.Control.Items.RefreshSort(true);
            }
          }
        }
      #endregion
      #region base dialog implementation
        /// <summary>
        /// Rebuilds both lines from the checked cells. A line stays 0 when no row is checked in its
        /// column. The loop exits once both lines are nonzero, so the first checked row per column
        /// wins.
        /// </summary>
        protected override void ApplyChanges() {
          modemLine = 0;
          dataLine = 0;
          foreach (UltraListViewItem item in ulvPorts.Items) {
            // The cast assumes every row's check cells hold a bool; PopulateDeviceInfoListViewItem
            // writes one for each row it fills.
            if (modemLine == 0 && (bool)UltraListViewUtils.GetListViewSubItemValue(item.SubItems[COLUMN_MODEMPORT])) {
              // A checked row whose port name maps to 0 leaves modemLine at 0. The search then
              // goes on, and a later checked row can still supply the line.
              modemLine = RemoteAccessTool.PortNameToNumber((string)UltraListViewUtils.GetListViewSubItemValue(item.SubItems[COLUMN_PORTNAME]));
            }
            if (dataLine == 0 && (bool)UltraListViewUtils.GetListViewSubItemValue(item.SubItems[COLUMN_DATAPORT])) {
              dataLine = RemoteAccessTool.PortNameToNumber((string)UltraListViewUtils.GetListViewSubItemValue(item.SubItems[COLUMN_PORTNAME]));
            }
            // Example: a modem mark on a row whose name maps to 1 and a data mark on a later row
            // that maps to 4 give modemLine 1 and dataLine 4, and the loop stops at the second
            // row.
            if (modemLine > 0 && dataLine > 0) {
              break;
            }
          }
        }
      #endregion
      #region event handlers
        /// <summary>
        /// While a connection opens, the list is emptied and the not-found text is shown until
        /// Opened hides it.
        /// </summary>
        private void connectionCtx_Opening(object sender, Communication.CtxEventArgs e) {
          // Rows are dropped because a new connection is starting; fresh rows arrive through
          // DeviceInfoReceived. OK is switched off directly here, not through
          // UpdateComponentState.
          ulvPorts.ResetActiveItem();
          ulvPorts.ResetItems();
          ulError.Text = "Target was not found...";
          ulError.Visible = true;
          ubOk.Enabled = false;
        }
        /// <summary>
        /// Enables OK without checking the marks. The rule in UpdateComponentState applies again at
        /// the next device notice.
        /// </summary>
        private void connectionCtx_Opened(object sender, Communication.CtxEventArgs e) {
          ulError.Visible = false;
          ubOk.Enabled = true;
        }
        /// <summary>
        /// A lost connection leaves an empty, visible error label and disables OK.
        /// </summary>
        private void connectionCtx_Lost(object sender, Communication.CtxEventArgs e) {
          ulvPorts.ResetActiveItem();
          ulvPorts.ResetItems();
          ulError.Text = "";
          ulError.Visible = true;
          ubOk.Enabled = false;
        }
        /// <summary>
        /// Unlike Lost, closing leaves the error label as it was.
        /// </summary>
        private void connectionCtx_Closing(object sender, Communication.CtxEventArgs e) {
          ulvPorts.ResetActiveItem();
          ulvPorts.ResetItems();
          ubOk.Enabled = false;
        }

        /// <summary>
        /// New devices add a row and deletions remove one; every other change type is treated as an
        /// update, which adds the row when it is missing.
        /// </summary>
        private void connectionCtx_DeviceInfoReceived(object sender, Communication.CtxDevicesListChangedEventArgs e) {
          switch (e.ChangeType) {
            case Communication.ComProxyNative.CP_DEVINFO.CPDI_NEW: {
              AddDeviceInfoToListView(e.ChangedItem);
              break;
            }
            case Communication.ComProxyNative.CP_DEVINFO.CPDI_DELETE: {
              DeleteDeviceInfoFromListView(e.ChangedItem);
              break;
            }
            default: {
              UpdateDeviceInfoInListView(e.ChangedItem);
              break;
            }
          }
          // OK is recomputed after every notice, because an added, removed or refreshed row can
          // change which rows carry a mark.
          UpdateComponentState();
        }

        /// <summary>
        /// Handles clicks from both the toolbar and the context menu. Tools are matched by key, so
        /// the Copy and Columns tools behave the same wherever they appear.
        /// </summary>
        private void utbmDevices_ToolClick(object sender, ToolClickEventArgs e) {
          if (e.Tool != null && !string.IsNullOrEmpty(e.Tool.Key)) {
            switch (e.Tool.Key) {
              case TOOL_REFRESH: {
                break;
              }
              case TOOL_COPY: {
                // Copies the active row, which the context-menu dropdown handler sets to the row
                // under the cursor.
                UltraListViewUtils.CopyListViewItemToClipboard(ulvPorts.ActiveItem);
                break;
              }
              // Checks every state tool in the same menu. Checking a tool is expected to show its
              // column through the default branch below.
              case TOOL_SHOW_ALL_COLUMNS: {
                foreach (ToolBase tool in e.Tool.OwningMenu.Tools) {
                  StateButtonTool state = tool as StateButtonTool;
                  if (state != null) {
                    state.Checked = true;
                  }
                }
                break;
              }
              // Only state buttons in the Columns menu whose key names an existing column toggle
              // visibility.
              default: {
                if (e.Tool.OwningMenu != null && e.Tool.OwningMenu.Key == TOOL_COLUMNS) {
                  if (e.Tool is StateButtonTool && ulvPorts.SubItemColumns.Exists(e.Tool.Key)) {
                    // Example: unchecking the Manufacturer toggle sends key "MANUFACTURER", which
                    // exists as a sub-item column, so that column is hidden; checking it again
                    // shows the column.
                    ulvPorts.SubItemColumns[e.Tool.Key].VisibleInDetailsView = ((StateButtonTool)e.Tool).Checked ? DefaultableBoolean.True  : DefaultableBoolean.False;
                  }
                }
                break;
              }
            }
          }
        }
        private void utbmDevices_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e) {
          if (e.Tool != null && !string.IsNullOrEmpty(e.Tool.Key)) {
            switch (e.Tool.Key) {
              // Right-clicking activates the row under the cursor. Right-clicking the already
              // active row, or empty space, leaves nothing active, and Copy is then disabled.
              case TOOL_CONTEXT: {
                UltraListView source = e.SourceControl as UltraListView;
                if (e.SourceControl != null && e.SourceControl is UltraListView) {
                  UIElement uie = source.UIElement.ElementFromPoint(source.PointToClient(Cursor.Position));
                  UltraListViewItem item = uie == null ? null : (UltraListViewItem)uie.GetContext(typeof(UltraListViewItem));
                  source.SelectedItems.Clear();
                  source.ActiveItem = item != null && !item.IsActive ? item : null;
                  ((ButtonTool)utmPorts.Tools[TOOL_COPY]).SharedProps.Enabled = source.ActiveItem == null ? false : true;
                }
                break;
              }
            }
          }
        }

        private void modemPortEditor_CheckedChanged(object sender, EventArgs e) {

        }
        private void dataPortEditor_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// When a row becomes active it becomes the single selection, and the detail pane shows its
        /// class, enumerator, service, hardware ID and location, titled by its friendly name.
        /// </summary>
        private void ulvDevices_ItemActivated(object sender, ItemActivatedEventArgs e) {
          if (e.Item != null) {
            if (!e.Item.IsSelected && e.Item.Control != null) {
              e.Item.Control.SelectedItems.Clear();
              e.Item.Control.SelectedItems.Add(e.Item);
            }
            // The detail fields read the sub-items by literal keys equal to the COLUMN_ constants
            // and cast their values to string. The group box title puts a leading space before the
            // friendly name.
            ugbDetail.Text = string.Format(" {0}", (string)e.Item.SubItems[e.Item.Control.SubItemColumns["FRIENDLYNAME"]].Value);
            uteDeviceType.Text = (string)e.Item.SubItems[e.Item.Control.SubItemColumns["CLASS"]].Value;
            uteEnumerator.Text = (string)e.Item.SubItems[e.Item.Control.SubItemColumns["ENUMERATOR"]].Value;
            uteService.Text = (string)e.Item.SubItems[e.Item.Control.SubItemColumns["SERVICENAME"]].Value;
            uteHWID.Text = (string)e.Item.SubItems[e.Item.Control.SubItemColumns["HARDWAREID"]].Value;
            uteHWLocation.Text = (string)e.Item.SubItems[e.Item.Control.SubItemColumns["HWLOCATION"]].Value;
          } else {
            // Reached with a null item, for example from DeleteDeviceInfoFromListView once the
            // list is empty. This restores the blank pane the constructor sets up.
            ugbDetail.Text = string.Empty;
            uteDeviceType.Text = string.Empty;
            uteEnumerator.Text = string.Empty;
            uteService.Text = string.Empty;
            uteHWID.Text = string.Empty;
            uteHWLocation.Text = string.Empty;
          }
        }
        private void ulvDevices_MouseClick(object sender, MouseEventArgs e) {
          // A null result, such as a click where no sub-item lies, ends the handler without
          // changes.
          UltraListViewSubItem item = ulvPorts.SubItemFromPoint(e.Location);
          if (item != null && item.Column != null && !string.IsNullOrEmpty(item.Column.Key)) {
            // Only clicks on the modem and data columns act. Each of those columns is kept to a
            // single checked row: every row is cleared, then the clicked cell is set.
            bool isModemPort = item.Column.Key.Equals(COLUMN_MODEMPORT);
            bool isDataPort = item.Column.Key.Equals(COLUMN_DATAPORT);
            if (isModemPort || isDataPort) {
              foreach (UltraListViewItem row in ulvPorts.Items) {
                UltraListViewUtils.SetListViewSubItemValue(row.SubItems[item.Column.Key], false);
              }
              UltraListViewUtils.SetListViewSubItemValue(item, true);
              // When the same row was already marked for the other role, that mark is dropped and
              // the other line becomes 0, so one port is never both modem and data. Otherwise the
              // other line keeps its value.
              if (!(bool)UltraListViewUtils.GetListViewSubItemValue(item.Item.SubItems[isModemPort ? COLUMN_DATAPORT : COLUMN_MODEMPORT])) {
                // Only the clicked role's line changes here. For example, clicking the modem cell
                // of an unmarked row sets modemLine to that row's port number and leaves dataLine
                // as it was.
                modemLine = isModemPort ? RemoteAccessTool.PortNameToNumber((string)UltraListViewUtils.GetListViewSubItemValue(item.Item.SubItems[COLUMN_PORTNAME])) : modemLine;
                dataLine = isDataPort ? RemoteAccessTool.PortNameToNumber((string)UltraListViewUtils.GetListViewSubItemValue(item.Item.SubItems[COLUMN_PORTNAME])) : dataLine;
              } else {
                // Example: row 2 is marked as data and the user clicks its modem cell. All modem
                // cells are cleared and row 2's modem cell is set. Because its data cell is true,
                // this branch clears it, modemLine becomes row 2's port number, dataLine becomes
                // 0, and OK turns off until a data port is chosen.
                UltraListViewUtils.SetListViewSubItemValue(item.Item.SubItems[isModemPort ? COLUMN_DATAPORT : COLUMN_MODEMPORT], false);
                modemLine = isModemPort ? RemoteAccessTool.PortNameToNumber((string)UltraListViewUtils.GetListViewSubItemValue(item.Item.SubItems[COLUMN_PORTNAME])) : (ushort)0;
                dataLine = isDataPort ? RemoteAccessTool.PortNameToNumber((string)UltraListViewUtils.GetListViewSubItemValue(item.Item.SubItems[COLUMN_PORTNAME])) : (ushort)0;
              }
              // The fields are written directly, not through the ModemLine and DataLine setters,
              // so the state refresh is called here explicitly.
              ulvPorts.Invalidate();
              UpdateComponentState();
            }
          }
        }
      #endregion
    #endregion
    #region protected methods
      #region component init
        /// <summary>
        /// Disposing the designer container also disposes ilPorts and utmPorts, which were created
        /// with it, before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
          if (disposing && (components != null)) {
            components.Dispose();
          }
          base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the form at 492 by 368 with the list, the detail group box and the header
        /// labels, and hides and disables ubHelp. It builds the Columns popup holding only the
        /// "Show all columns" button, plus a context menu attached to the list with Copy, a hidden
        /// Refresh and the Columns menu. It also wires the list's click and activation handlers and
        /// the toolbar's click and dropdown handlers.
        /// </summary>
        private void InitializeComponent() {
          components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortsListDialog));
          Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
          Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_COLUMNS);
          Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
          Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_SHOW_ALL_COLUMNS);
          Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_COPY);
          Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
          Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_REFRESH);
          Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
          Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_SHOW_ALL_COLUMNS);
          Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
          Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_CONTEXT);
          Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_COPY);
          Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(TOOL_REFRESH);
          Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(TOOL_COLUMNS);
          this.ulvPorts = new Infragistics.Win.UltraWinListView.UltraListView();
          this.ilPorts = new System.Windows.Forms.ImageList(this.components);
          this.ulError = new Infragistics.Win.Misc.UltraLabel();
          this.ugbDetail = new Infragistics.Win.Misc.UltraGroupBox();
          this.uteService = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.ulService = new Infragistics.Win.Misc.UltraLabel();
          this.uteEnumerator = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.ulEnumerator = new Infragistics.Win.Misc.UltraLabel();
          this.uteHWLocation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.ulHWLocation = new Infragistics.Win.Misc.UltraLabel();
          this.uteHWID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.ulHWID = new Infragistics.Win.Misc.UltraLabel();
          this.uteDeviceType = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.ulDevicetype = new Infragistics.Win.Misc.UltraLabel();
          this.ulSelectPorts = new Infragistics.Win.Misc.UltraLabel();
          this.lText = new Infragistics.Win.Misc.UltraLabel();
          this._DevicesDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
          this.utmPorts = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
          this._DevicesDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
          this._DevicesDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
          this._DevicesDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.ulvPorts)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.ugbDetail)).BeginInit();
          this.ugbDetail.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.uteService)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteEnumerator)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteHWLocation)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteHWID)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteDeviceType)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.utmPorts)).BeginInit();
          this.SuspendLayout();
          // 
          // ubHelp
          // 
          this.ubHelp.Enabled = false;
          this.ubHelp.Location = new System.Drawing.Point(252, 333);
          this.ubHelp.TabIndex = 9;
          this.ubHelp.Visible = false;
          // 
          // ubOk
          // 
          this.helpProvider.SetHelpString(this.ubOk, "Applies changes and closes this dialog");
          this.ubOk.Location = new System.Drawing.Point(330, 333);
          this.helpProvider.SetShowHelp(this.ubOk, true);
          this.ubOk.TabIndex = 7;
          // 
          // ubCancel
          // 
          this.ubCancel.Location = new System.Drawing.Point(408, 333);
          this.ubCancel.TabIndex = 8;
          // 
          // lBottom
          // 
          this.lBottom.Location = new System.Drawing.Point(12, 324);
          this.lBottom.Size = new System.Drawing.Size(468, 2);
          this.lBottom.TabIndex = 6;
          // 
          // upbLogo
          // 
          this.upbLogo.Image = ((object)(resources.GetObject("upbLogo.Image")));
          this.upbLogo.TabIndex = 0;
          // 
          // ulvPorts
          // 
          this.ulvPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                              | System.Windows.Forms.AnchorStyles.Left)
                              | System.Windows.Forms.AnchorStyles.Right)));
          this.utmPorts.SetContextMenuUltra(this.ulvPorts, TOOL_CONTEXT);
          this.helpProvider.SetHelpString(this.ulvPorts, "Ports list");
          this.ulvPorts.ItemSettings.HideSelection = false;
          this.ulvPorts.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
          this.ulvPorts.Location = new System.Drawing.Point(12, 66);
          this.ulvPorts.MainColumn.VisiblePositionInDetailsView = 0;
          this.ulvPorts.MainColumn.Width = 18;
          this.ulvPorts.Name = "ulvPorts";
          this.helpProvider.SetShowHelp(this.ulvPorts, true);
          this.ulvPorts.Size = new System.Drawing.Size(468, 150);
          this.ulvPorts.TabIndex = 3;
          this.ulvPorts.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
          this.ulvPorts.ViewSettingsDetails.AllowColumnMoving = false;
          this.ulvPorts.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.XPThick;
          this.ulvPorts.ViewSettingsDetails.FullRowSelect = true;
          this.ulvPorts.ViewSettingsDetails.ImageList = this.ilPorts;
          this.ulvPorts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ulvDevices_MouseClick);
          this.ulvPorts.ItemActivated += new Infragistics.Win.UltraWinListView.ItemActivatedEventHandler(this.ulvDevices_ItemActivated);
          // 
          // ilPorts
          // 
          this.ilPorts.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
          this.ilPorts.ImageSize = new System.Drawing.Size(16, 16);
          this.ilPorts.TransparentColor = System.Drawing.Color.Transparent;
          // 
          // ulError
          // 
          appearance1.BackColor = System.Drawing.SystemColors.Window;
          appearance1.ForeColor = System.Drawing.SystemColors.GrayText;
          this.ulError.Appearance = appearance1;
          this.ulError.AutoSize = true;
          this.ulError.Location = new System.Drawing.Point(31, 90);
          this.ulError.Name = "ulError";
          this.ulError.Size = new System.Drawing.Size(38, 15);
          this.ulError.TabIndex = 4;
          this.ulError.Text = "ulError";
          this.ulError.Visible = false;
          // 
          // ugbDetail
          // 
          this.ugbDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                              | System.Windows.Forms.AnchorStyles.Right)));
          this.ugbDetail.Controls.Add(this.uteService);
          this.ugbDetail.Controls.Add(this.ulService);
          this.ugbDetail.Controls.Add(this.uteEnumerator);
          this.ugbDetail.Controls.Add(this.ulEnumerator);
          this.ugbDetail.Controls.Add(this.uteHWLocation);
          this.ugbDetail.Controls.Add(this.ulHWLocation);
          this.ugbDetail.Controls.Add(this.uteHWID);
          this.ugbDetail.Controls.Add(this.ulHWID);
          this.ugbDetail.Controls.Add(this.uteDeviceType);
          this.ugbDetail.Controls.Add(this.ulDevicetype);
          this.ugbDetail.Location = new System.Drawing.Point(12, 222);
          this.ugbDetail.Name = "ugbDetail";
          this.ugbDetail.Size = new System.Drawing.Size(468, 92);
          this.ugbDetail.TabIndex = 5;
          this.ugbDetail.Text = "ugbDetail";
          // 
          // uteService
          // 
          this.uteService.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
          this.uteService.Location = new System.Drawing.Point(279, 20);
          this.uteService.Name = "uteService";
          this.uteService.ReadOnly = true;
          this.uteService.Size = new System.Drawing.Size(120, 18);
          this.uteService.TabIndex = 5;
          this.uteService.TabStop = false;
          this.uteService.Text = "uteService";
          this.uteService.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
          this.uteService.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
          // 
          // ulService
          // 
          this.ulService.AutoSize = true;
          this.ulService.Location = new System.Drawing.Point(206, 23);
          this.ulService.Name = "ulService";
          this.ulService.Size = new System.Drawing.Size(40, 15);
          this.ulService.TabIndex = 4;
          this.ulService.Text = "Service";
          // 
          // uteEnumerator
          // 
          this.uteEnumerator.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
          this.uteEnumerator.Location = new System.Drawing.Point(80, 44);
          this.uteEnumerator.Name = "uteEnumerator";
          this.uteEnumerator.ReadOnly = true;
          this.uteEnumerator.Size = new System.Drawing.Size(120, 18);
          this.uteEnumerator.TabIndex = 3;
          this.uteEnumerator.TabStop = false;
          this.uteEnumerator.Text = "uteEnumerator";
          this.uteEnumerator.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
          this.uteEnumerator.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
          // 
          // ulEnumerator
          // 
          this.ulEnumerator.AutoSize = true;
          this.ulEnumerator.Location = new System.Drawing.Point(6, 46);
          this.ulEnumerator.Name = "ulEnumerator";
          this.ulEnumerator.Size = new System.Drawing.Size(63, 15);
          this.ulEnumerator.TabIndex = 2;
          this.ulEnumerator.Text = "Enumerator";
          // 
          // uteHWLocation
          // 
          this.uteHWLocation.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
          this.uteHWLocation.Location = new System.Drawing.Point(279, 44);
          this.uteHWLocation.Name = "uteHWLocation";
          this.uteHWLocation.ReadOnly = true;
          this.uteHWLocation.Size = new System.Drawing.Size(183, 18);
          this.uteHWLocation.TabIndex = 7;
          this.uteHWLocation.TabStop = false;
          this.uteHWLocation.Text = "uteHWLocation";
          this.uteHWLocation.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
          this.uteHWLocation.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
          // 
          // ulHWLocation
          // 
          this.ulHWLocation.AutoSize = true;
          this.ulHWLocation.Location = new System.Drawing.Point(206, 46);
          this.ulHWLocation.Name = "ulHWLocation";
          this.ulHWLocation.Size = new System.Drawing.Size(67, 15);
          this.ulHWLocation.TabIndex = 6;
          this.ulHWLocation.Text = "HW Location";
          // 
          // uteHWID
          // 
          this.uteHWID.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
          this.uteHWID.Location = new System.Drawing.Point(80, 68);
          this.uteHWID.Name = "uteHWID";
          this.uteHWID.ReadOnly = true;
          this.uteHWID.Size = new System.Drawing.Size(382, 18);
          this.uteHWID.TabIndex = 9;
          this.uteHWID.TabStop = false;
          this.uteHWID.Text = "uteHWID";
          this.uteHWID.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
          this.uteHWID.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
          // 
          // ulHWID
          // 
          this.ulHWID.AutoSize = true;
          this.ulHWID.Location = new System.Drawing.Point(6, 70);
          this.ulHWID.Name = "ulHWID";
          this.ulHWID.Size = new System.Drawing.Size(68, 15);
          this.ulHWID.TabIndex = 8;
          this.ulHWID.Text = "Hardware ID";
          // 
          // uteDeviceType
          // 
          this.uteDeviceType.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
          this.uteDeviceType.Location = new System.Drawing.Point(80, 21);
          this.uteDeviceType.Name = "uteDeviceType";
          this.uteDeviceType.ReadOnly = true;
          this.uteDeviceType.Size = new System.Drawing.Size(120, 18);
          this.uteDeviceType.TabIndex = 1;
          this.uteDeviceType.TabStop = false;
          this.uteDeviceType.Text = "uteDeviceType";
          this.uteDeviceType.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
          this.uteDeviceType.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
          // 
          // ulDevicetype
          // 
          this.ulDevicetype.AutoSize = true;
          this.ulDevicetype.Location = new System.Drawing.Point(6, 22);
          this.ulDevicetype.Name = "ulDevicetype";
          this.ulDevicetype.Size = new System.Drawing.Size(62, 15);
          this.ulDevicetype.TabIndex = 0;
          this.ulDevicetype.Text = "Device type";
          // 
          // ulSelectPorts
          // 
          this.ulSelectPorts.AutoSize = true;
          this.ulSelectPorts.Location = new System.Drawing.Point(66, 33);
          this.ulSelectPorts.Name = "ulSelectPorts";
          this.ulSelectPorts.Size = new System.Drawing.Size(174, 15);
          this.ulSelectPorts.TabIndex = 2;
          this.ulSelectPorts.Text = "Select ports that you want to use.";
          // 
          // lText
          // 
          this.lText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                              | System.Windows.Forms.AnchorStyles.Right)));
          this.lText.AutoSize = true;
          this.lText.Location = new System.Drawing.Point(66, 12);
          this.lText.Name = "lText";
          this.lText.Size = new System.Drawing.Size(329, 15);
          this.lText.TabIndex = 1;
          this.lText.Text = "The list below displays the communication ports installed on {0}.";
          // 
          // _DevicesDialog_Toolbars_Dock_Area_Left
          // 
          this._DevicesDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
          this._DevicesDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
          this._DevicesDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
          this._DevicesDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
          this._DevicesDialog_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
          this._DevicesDialog_Toolbars_Dock_Area_Left.Name = "_DevicesDialog_Toolbars_Dock_Area_Left";
          this._DevicesDialog_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 368);
          this._DevicesDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmPorts;
          // 
          // utmPorts
          // 
          this.utmPorts.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.False;
          this.utmPorts.DesignerFlags = 1;
          this.utmPorts.DockWithinContainer = this;
          this.utmPorts.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
          this.utmPorts.LockToolbars = true;
          this.utmPorts.ShowFullMenusDelay = 500;
          this.utmPorts.ShowShortcutsInToolTips = true;
          appearance2.Image = global::BELNEZO.DeviceManager.Properties.Resources.PortsListDialog_Columns_16x16;
          popupMenuTool1.SharedProps.AppearancesSmall.Appearance = appearance2;
          popupMenuTool1.SharedProps.Caption = ELEMENT_COLUMNS;
          popupMenuTool1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
          popupMenuTool1.SharedProps.ToolTipText = "Select Columns";
          buttonTool1.InstanceProps.IsFirstInGroup = true;
          popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
          appearance3.Image = global::BELNEZO.DeviceManager.Properties.Resources.PortsListDialog_Copy_16x16;
          buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance3;
          buttonTool2.SharedProps.Caption = "Copy";
          appearance4.Image = global::BELNEZO.DeviceManager.Properties.Resources.PortsListDialog_Refresh_16x16;
          buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance4;
          buttonTool3.SharedProps.Caption = "Refresh";
          buttonTool3.SharedProps.Visible = false;
          appearance5.Image = global::BELNEZO.DeviceManager.Properties.Resources.PortsListDialog_ShowAllColumns_16x16;
          buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance5;
          buttonTool4.SharedProps.Caption = "Show all columns";
          buttonTool4.SharedProps.Category = ELEMENT_COLUMNS;
          popupMenuTool2.SharedProps.Caption = TOOL_CONTEXT;
          buttonTool6.InstanceProps.IsFirstInGroup = true;
          popupMenuTool3.InstanceProps.IsFirstInGroup = true;
          popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            popupMenuTool3});
          this.utmPorts.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            popupMenuTool2});
          this.utmPorts.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmDevices_ToolClick);
          this.utmPorts.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.utbmDevices_BeforeToolDropdown);
          // 
          // _DevicesDialog_Toolbars_Dock_Area_Right
          // 
          this._DevicesDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
          this._DevicesDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
          this._DevicesDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
          this._DevicesDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
          this._DevicesDialog_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(492, 0);
          this._DevicesDialog_Toolbars_Dock_Area_Right.Name = "_DevicesDialog_Toolbars_Dock_Area_Right";
          this._DevicesDialog_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 368);
          this._DevicesDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmPorts;
          // 
          // _DevicesDialog_Toolbars_Dock_Area_Top
          // 
          this._DevicesDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
          this._DevicesDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
          this._DevicesDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
          this._DevicesDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
          this._DevicesDialog_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
          this._DevicesDialog_Toolbars_Dock_Area_Top.Name = "_DevicesDialog_Toolbars_Dock_Area_Top";
          this._DevicesDialog_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(492, 0);
          this._DevicesDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmPorts;
          // 
          // _DevicesDialog_Toolbars_Dock_Area_Bottom
          // 
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 368);
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.Name = "_DevicesDialog_Toolbars_Dock_Area_Bottom";
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(492, 0);
          this._DevicesDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmPorts;
          // 
          // PortsListDialog
          // 
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
          this.ClientSize = new System.Drawing.Size(492, 368);
          this.Controls.Add(this.ulError);
          this.Controls.Add(this.ugbDetail);
          this.Controls.Add(this.ulSelectPorts);
          this.Controls.Add(this.lText);
          this.Controls.Add(this.ulvPorts);
          this.Controls.Add(this._DevicesDialog_Toolbars_Dock_Area_Left);
          this.Controls.Add(this._DevicesDialog_Toolbars_Dock_Area_Right);
          this.Controls.Add(this._DevicesDialog_Toolbars_Dock_Area_Top);
          this.Controls.Add(this._DevicesDialog_Toolbars_Dock_Area_Bottom);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
          this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
          this.Name = "PortsListDialog";
          this.Text = "{0} Ports";
          this.Controls.SetChildIndex(this._DevicesDialog_Toolbars_Dock_Area_Bottom, 0);
          this.Controls.SetChildIndex(this._DevicesDialog_Toolbars_Dock_Area_Top, 0);
          this.Controls.SetChildIndex(this._DevicesDialog_Toolbars_Dock_Area_Right, 0);
          this.Controls.SetChildIndex(this._DevicesDialog_Toolbars_Dock_Area_Left, 0);
          this.Controls.SetChildIndex(this.ulvPorts, 0);
          this.Controls.SetChildIndex(this.lText, 0);
          this.Controls.SetChildIndex(this.ubHelp, 0);
          this.Controls.SetChildIndex(this.ulSelectPorts, 0);
          this.Controls.SetChildIndex(this.ubCancel, 0);
          this.Controls.SetChildIndex(this.ubOk, 0);
          this.Controls.SetChildIndex(this.ugbDetail, 0);
          this.Controls.SetChildIndex(this.ulError, 0);
          this.Controls.SetChildIndex(this.upbLogo, 0);
          this.Controls.SetChildIndex(this.lBottom, 0);
          ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.ulvPorts)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.ugbDetail)).EndInit();
          this.ugbDetail.ResumeLayout(false);
          this.ugbDetail.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.uteService)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteEnumerator)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteHWLocation)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteHWID)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.uteDeviceType)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.utmPorts)).EndInit();
          this.ResumeLayout(false);
          this.PerformLayout();

        }
      #endregion
    #endregion
    #region internal classes
      /// <summary>
      /// Sort comparer for the port name column. It orders rows by the number
      /// RemoteAccessTool.PortNameToNumber returns for the name rather than by the text, so a port
      /// numbered 10 sorts after one numbered 2 instead of between 1 and 2.
      /// </summary>
      public class PortNameSortComparer: System.Collections.IComparer {
        /// <summary>
        /// The column this comparer was made for. Its type decides whether item values or port
        /// numbers are compared.
        /// </summary>
        private UltraListViewColumnBase column;

        public PortNameSortComparer(UltraListViewColumnBase column) {
          this.column = column;
        }

        /// <summary>
        /// Example: names that map to 2 and 10 give boxed ushort values 2 and 10. Both are
        /// IComparable, and 2 compared with 10 gives a negative result, so in ascending order the
        /// port numbered 2 comes first.
        /// </summary>
        int IComparer.Compare(object x, object y) {
          UltraListViewItem itemX = x as UltraListViewItem;
          UltraListViewItem itemY = y as UltraListViewItem;
          // The same item, or two nulls, compare equal. Any other null reaching the lines below
          // would throw.
          if (itemX == itemY) {
            return 0;
          }
          int result = 0;
          UltraListViewMainColumn mainColumn = column as UltraListViewMainColumn;
          UltraListViewSubItemColumn subItemColumn = column as UltraListViewSubItemColumn;
          object first = null;
          // For the main column the item values themselves are compared. For a sub-item column
          // only the port name column produces a value; any other sub-item column leaves both
          // sides null, so every pair compares equal.
          if (mainColumn != null) {
            first = itemX.Value;
          } else if (subItemColumn.Key == COLUMN_PORTNAME) {
            first = RemoteAccessTool.PortNameToNumber((string)itemX.SubItems[subItemColumn].Value);
          }
          object second = null;
          if (mainColumn != null) {
            second = itemY.Value;
          } else if (subItemColumn.Key == COLUMN_PORTNAME) {
            second = RemoteAccessTool.PortNameToNumber((string)itemY.SubItems[subItemColumn].Value);
          }
          // A null side sorts before a non-null one. Two values that are not IComparable keep the
          // result at 0.
          if (first == null && second == null) {
            result = 0;
          } else if (first == null && second != null) {
            result = -1;
          } else if (first != null && second == null) {
            result = 1;
          } else if (first is IComparable && second is IComparable) {
            IComparable c1 = first as IComparable;
            IComparable c2 = second as IComparable;
            // In the port-name branch both sides are ushort, so CompareTo compares values of the
            // same type.
            result = c1.CompareTo(c2);
          }
          return result;
        }
      }
    #endregion
  }
}
