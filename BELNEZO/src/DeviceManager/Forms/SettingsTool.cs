/*
 * Provides the device manager's settings dialog, whose tabs hold general, connection, device
 * package, log view, database and terminal options. Settings live in fields and in LogProperties
 * and TerminalProperties. LoadToolSettings fills them from the user XML settings and the registry,
 * OnLoad copies them into the controls and binds the log controls, OnOk copies the edited values
 * back, and SaveToolSettings writes them out again. The target-phone combo follows PhoneService
 * through its PhoneListChanged event, and each item is keyed by the phone's hash code in hex. The
 * Devices tab runs background workers that read a devices-list properties file, fetch a package
 * feed, sort models into new and updated, and download and extract the checked packages into the
 * devices directory.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Configaration;
using BELNEZO.Core.Terminal;
using BELNEZO.DeviceManager.Core.Log;
using BELNEZO.DeviceManager.Forms.Tools.Update;
using BELNEZO.DeviceManager.Services;
using BELNEZO.Forms.Dialogs;
using BELNEZO.Log;
using ComponentAce.Compression.ZipForge;
using Microsoft.Win32;
using BELNEZO.DeviceManager.Properties;
using Application=System.Windows.Forms.Application;
using Appearance=Infragistics.Win.Appearance;
using Attribute=System.Attribute;
using Control=System.Windows.Forms.Control;
using Image=System.Drawing.Image;
using Label=Infragistics.Win.Misc.UltraLabel;
using CheckBox=Infragistics.Win.UltraWinEditors.UltraCheckEditor;
using TextBox=Infragistics.Win.UltraWinEditors.UltraTextEditor;

#endregion

namespace BELNEZO.DeviceManager.Forms
{
    /// <summary>
    /// Shown as a modal dialog through BaseDialog and also implements ITool. The ITool members
    /// guard against initializing twice, load and save the settings, and re-select the current
    /// phone when synchronizing with another tool.
    /// </summary>
    public class SettingsTool : BaseDialog, ITool
    {
        #region Classwide Constants

        /// <summary>
        /// Key of the "..." editor button on the phone combo; ucePhone_EditorButtonClick switches
        /// on this key to open the phones list dialog.
        /// </summary>
        protected const string ButtonPhones = "PHONES";
        /// <summary>
        /// Element names under this tool's user-setting node. A value only survives a save and a
        /// later load if both methods use the same name.
        /// </summary>
        private const string ElementKdpPort = "kdpPort";
        protected const string ElementPhone = "Phone";
        protected const string ElementRunMinimized = "RunMinimized";
        protected const string ElementKdpVerboseLevel = "KdpVerboseLevel";
        protected const string ElementMVMMode = "MVMMode";
        private const string HelpIndex = "Settings";
        /// <summary>
        /// Per-user autostart key. A value named StringKeyRunName under it is what CheckRegistryKey
        /// treats as "run on Windows startup" being on.
        /// </summary>
        private const string RegistryKeyRun = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string StringKeyRunName = "DeviceManager";
        /// <summary>
        /// Key that holds both the remote access port and the enable flag. The code only opens this
        /// key and never creates it, so when it is absent both settings fall back to their defaults
        /// and writes to it are skipped.
        /// </summary>
        private const string RegistryKeyServerPort = @"Software\RalleFen Inc\Source-Level Debugger";
        private const string StringKeyServerPortName = "ServerPort";
        private const string StringKeyRemoteAccessEnableName = "RemoteAccess";

        /// <summary>
        /// Verbose level used when no setting is stored. The editor accepts 0 to 9, and its label
        /// says 0 turns verbose output off.
        /// </summary>
        private const int DefaultKdpVerboseLevel = 3;
        /// <summary>
        /// Port returned by GetRemoteAccesServerPort when the registry key is missing or its value
        /// is not an int.
        /// </summary>
        private const int DefaultRemoteAccessServerPort = 5000;
        private const bool DefaultRemoteAccessEnable = false;
        private const bool DefaultMVMMode = true;

        /// <summary>
        /// Package feed read by UpdatesCheck and deserialized as a ModelPackage.
        /// </summary>
        private const String OddPackageFileName = "http://developer.vendor.example/atom_xml/mdn_oddpackage.xml";
        private const String RelativePathToDeviceDirectory = @"\tools\OnDeviceDebug\devices\";
        private const String RelativePathToDeviceListProperties = @"\tools\OnDeviceDebug\devices\devicesList.properties";
        /// <summary>
        /// Keys of the three list-view groups created in InitializeComponent. The check handlers
        /// and GetCheckedCount use the installed key to leave installed items out of every count.
        /// </summary>
        private const String GroupNameDevicesInstalled = "DEVICES_INSTALLED";
        private const String GroupNameDevicesUpdated = "DEVICES_UPDATED";
        private const String GroupNameDevicesNew = "DEVICES_NEW";
        /// <summary>
        /// Filled in UpdatePanel from properties.Count, updatedDevices.Count and newDevices.Count;
        /// for example 5, 1 and 2 give "Installed: 5, updated: 1, new: 2".
        /// </summary>
        private const String FormatStringFooter = "Installed: {0}, updated: {1}, new: {2}";
        /// <summary>
        /// Both values are milliseconds. GetXmlFromUrl and GetImageFromUrl use the first as the
        /// request timeout and the second as the stream read/write timeout.
        /// </summary>
        private const int ImageRequestTimeout = 5000;
        private const int ImageRequestReadWriteTimeout = 20000;

        #endregion

        #region Members

        /// <summary>
        /// Set by InitializeTool and cleared by UninitializeTool; a second InitializeTool without
        /// an uninitialize in between throws.
        /// </summary>
        protected bool isInitialized;
        private int kdpPort;
        private bool runMinimized;
        private int kdpVerboseLevel;
        private bool mvmMode;
        private Form parentForm;
        /// <summary>
        /// Phone picked in the combo. Only ucePhone_ValueChanged assigns it, and the combo-editing
        /// methods detach that handler while they add or re-sort items, so reordering does not
        /// change it.
        /// </summary>
        protected IPhone phone;
        protected PhoneService phoneService;
        private readonly LogProperties logProperties;
        private readonly TerminalProperties terminalProperties;
        private QXDMDatabase qxdmDatabase;
        private string pathToDeviceDirectory;
        private string pathToDeviceListProperties;
        /// <summary>
        /// Worker of the update check or install that is currently running. The progress control's
        /// cancel button calls CancelAsync on it.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Port confirmed with OK, or read from the registry on load. OnLoad shows it and
        /// SaveToolSettingsInternal writes it back to the registry.
        /// </summary>
        private int remoteAccessServerPort = DefaultRemoteAccessServerPort;

        /// <summary>
        /// Maps each installed device folder name to its platform value. PopulateInstalledPhones
        /// only adds or overwrites entries and never removes them.
        /// </summary>
        private readonly Dictionary<string, CP_COMM> installedPhones = new Dictionary<string, CP_COMM>();
        /// <summary>
        /// Devices list read from and stored to pathToDeviceListProperties. It maps each device
        /// folder name to the publish stamp, in yyyyMMdd HHmmss form, of its installed package.
        /// </summary>
        private readonly JavaProperties properties = new JavaProperties();
        private readonly Dictionary<string, Model> installedDevices = new Dictionary<string, Model>();
        /// <summary>
        /// UpdatesCheck fills these from the feed, putting models missing from properties into
        /// newDevices and models with a later stamp into updatedDevices. UpdatesDownloaded removes
        /// the models it installed.
        /// </summary>
        private readonly Dictionary<string, Model> updatedDevices = new Dictionary<string, Model>();
        private readonly Dictionary<string, Model> newDevices = new Dictionary<string, Model>();

        /// <summary>
        /// Raised by OnOk after the remoteAccessServerPort field has taken the editor's value.
        /// </summary>
        public event EventHandler<EventArgs> RemoteAccessServerPortChanged;

        #endregion

        #region Constructors and destructor

        public SettingsTool()
        {
            InitializeComponent();

            // Indexes follow the AddRange order in InitializeComponent, so these two lines hide
            // the database tab and the Terminal tab.
            ultraTabControl.Tabs[4].Visible = false;
            ultraTabControl.Tabs[5].Visible = false;

            // The progress panel sits over the device list on the Devices tab, so it has to be in
            // front of the list view to be seen when UpdatePanel shows it.
            progressControl.BringToFront();

            ucePhone.ResetItems();

            // The combo is filled from this service and follows its changes, so the dialog cannot
            // be built without it.
            phoneService = ApplicationManager.GetService<PhoneService>();
            if (phoneService == null)
            {
                throw new ServiceIsNotInitializedException(typeof (PhoneService));
            }
            phoneService.PhoneListChanged +=
                phoneService_PhoneListChanged;

            // Runs after the handler above is attached, so a change in the phone list arriving
            // later still reaches the combo.
            PopulatePhoneComboEditor();

            logProperties = new LogProperties();

            terminalProperties = new TerminalProperties();

            qxdmDatabase = new QXDMDatabase();

            progressControl.cancelButton.Click += BackgroundOperationCanceled;

            // Device paths are resolved relative to the folder of the running executable, not the
            // current directory.
            var entryAssembly = Assembly.GetEntryAssembly();
            var baseDirPath = Path.GetDirectoryName(entryAssembly.Location);
            // The relative paths are written with '\', which only Windows takes as a separator.
            pathToDeviceDirectory = Path.Combine(baseDirPath, @"..\OnDeviceDebug\devices\".Replace('\\', Path.DirectorySeparatorChar));
            pathToDeviceListProperties = Path.Combine(baseDirPath, @"..\OnDeviceDebug\devices\devicesList.properties".Replace('\\', Path.DirectorySeparatorChar));

            // Needs pathToDeviceDirectory, which is set just above.
            PopulateInstalledPhones();
        }

        #endregion

        /// <summary>
        /// Bound to the Log View controls by DoBindings; LoadToolSettingsInternal fills it and
        /// SaveToolSettingsInternal writes it out.
        /// </summary>
        public LogProperties LogProperties
        {
            get { return logProperties; }
        }

        public TerminalProperties TerminalProperties
        {
            get { return terminalProperties; }
        }

        public QXDMDatabase QXDMDatabase
        {
            // LoadToolSettingsInternal replaces the field with whatever the stored setting yields,
            // so the getter makes an empty database whenever the field is null.
            get
            {
                if (qxdmDatabase==null)
                    qxdmDatabase = new QXDMDatabase();
                return qxdmDatabase;
            }
        }
        #region Public Properties

        protected override string HelpKeyWord
        {
            get { return HelpIndex; }
        }

        /// <summary>
        /// OnLoad reads this and ShowPortSettings to enable the phone combo and the KDP port
        /// editor, so both must be set before the dialog is shown.
        /// </summary>
        public bool ShowPhoneSettings { get; set; }

        public bool ShowPortSettings { get; set; }

        /// <summary>
        /// Kept in the field. OnLoad copies it into uneRemotePort and OnOk copies the edited value
        /// back.
        /// </summary>
        public int KdpPort
        {
            get { return kdpPort; }
            set { kdpPort = value; }
        }

        public bool RunMinimized
        {
            get { return runMinimized; }
            set { runMinimized = value; }
        }

        /// <summary>
        /// Reads the editor directly rather than the field, so it reflects the current edit even
        /// before OK is pressed.
        /// </summary>
        public int RemoteAccessServerPort
        {
            get { return (int) remoteAccessServerPortControl.Value; }
        }

        public int KdpVerboseLevel
        {
            get { return kdpVerboseLevel; }
            set { kdpVerboseLevel = value; }
        }

        public bool MVMMode
        {
            get { return mvmMode; }
            set { mvmMode = value; }
        }

        public IPhone Phone
        {
            get { return phone; }
        }

        public Control Self
        {
            get { return this; }
        }

        public Form ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        #endregion

        public Dictionary<string, CP_COMM> InstalledPhones
        {
            get { return installedPhones; }
        }

        /// <summary>
        /// Scans each subfolder of the devices directory except DefaultPhone and reads
        /// &lt;folder&gt;\&lt;folder&gt;.properties. For example, folder X with X.platform=3
        /// records installedPhones["X"] = (CP_COMM)3, provided 3 is a defined CP_COMM value.
        /// Folders without the file, or with an empty, non-numeric or undefined platform, are
        /// skipped. If the devices directory does not exist, nothing is done.
        /// </summary>
        public void PopulateInstalledPhones()
        {
            if (!Directory.Exists(pathToDeviceDirectory)) return;
            var d = new DirectoryInfo(pathToDeviceDirectory);
            var a = d.GetDirectories();
            foreach (DirectoryInfo di in a)
            {
                if (Directory.Exists(di.FullName))
                {
                    if (di.Name == "DefaultPhone")
                        continue;
                    var devicePropertyPath = string.Concat(di.FullName , Path.DirectorySeparatorChar , di.Name,
                                          ".properties");
                    if (File.Exists(devicePropertyPath))
                    {
                        var prop = new JavaProperties();
                        using (FileStream s =File.OpenRead(string.Concat(di.FullName , Path.DirectorySeparatorChar , di.Name,
                                          ".properties")))
                        {
                            prop.Load(s);
                        }

                        var p = prop.GetProperty(di.Name + ".platform");
                        int result;
                        // All three checks must pass before the cast, so an unknown number never
                        // enters the map as an undefined enum value.
                        if (!string.IsNullOrEmpty(p) && int.TryParse(p, out result) &&
                            Enum.IsDefined(typeof (CP_COMM), result))
                        {
                            installedPhones[di.Name] = (CP_COMM) result;
                        }
                    }
                }
            }
        }

        #region ITool Members

        /// <summary>
        /// Guards against a second initialization; it sets up nothing itself.
        /// </summary>
        public void InitializeTool()
        {
            if (isInitialized)
            {
                throw new InvalidOperationException(
                    Resources.BaseTool_ToolAlreadyInitialized);
            }
            isInitialized = true;
        }

        public void UninitializeTool()
        {
            if (isInitialized)
            {
                isInitialized = false;
            }
        }

        /// <summary>
        /// The setting node is named after the runtime type, so a derived dialog gets its own node.
        /// With no node the fields keep their current values, and any exception is logged rather
        /// than thrown.
        /// </summary>
        public void LoadToolSettings()
        {
            try
            {
                var xmlsTool = SS.GetUserSetting(GetType().Name);
                if (xmlsTool != null)
                {
                    LoadToolSettingsInternal(xmlsTool);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteInternalErrorEvent(Name, ex);
            }
        }

        /// <summary>
        /// The node is cleared first so settings that are no longer written do not remain. If the
        /// node does not exist, nothing is saved, and that includes the registry port.
        /// </summary>
        public void SaveToolSettings()
        {
            try
            {
                var xmlsTool = SS.GetUserSetting(GetType().Name);
                if (xmlsTool != null)
                {
                    xmlsTool.RemoveAll();
                    SaveToolSettingsInternal(xmlsTool);
                }
            }
            catch (Exception ex)
            {
                LogService.WriteInternalErrorEvent(Name, ex);
            }
        }


        /// <summary>
        /// Skips synchronizing with itself.
        /// </summary>
        public void SynchronizeDataWith(ITool tool)
        {
            if (!ReferenceEquals(tool, this))
            {
                SynchronizeDataWithInternal(tool);
            }
        }

        public void SelectDefaultControl()
        {
        }

        #endregion

        /// <summary>
        /// Opens the phones list on the current phone. If the user confirms a phone that has an
        /// item in the combo, that item is selected.
        /// </summary>
        protected void ucePhone_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            if (ReferenceEquals(e, null) || ReferenceEquals(e.Button, null) ||
                string.IsNullOrEmpty(e.Button.Key)) return;

            switch (e.Button.Key)
            {
                case ButtonPhones:
                {
                    using (var dialog = new PhonesListDialog(phone))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            if (!ReferenceEquals(dialog.SelectedPhone, null))
                            {
                                var item = GetPhoneItem(dialog.SelectedPhone);
                                if (!ReferenceEquals(item, null))
                                {
                                    if (!ReferenceEquals(ucePhone.SelectedItem, item))
                                    {
                                        ucePhone.SelectedItem = item;
                                    }
                                    else
                                    {
                                        // Selecting the item that is already selected raises no
                                        // change, so the handler is called directly to re-read the
                                        // phone.
                                        ucePhone_ValueChanged(ucePhone, EventArgs.Empty);
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// Gets the data value, if ValueItem row is not supplied or does not exist, it returns null.
        /// </summary>
        protected IPhone GetPhone(ValueListItem item)
        {
            IPhone result = null;
            if (!ReferenceEquals(item, null))
            {
                result = GetPhone(item.DataValue as string);
            }
            return result;
        }

        /// <summary>
        /// Parses the hex key back to the hash code and asks the service for that phone. An empty
        /// key, a failed parse or a missing service gives null.
        /// </summary>
        protected IPhone GetPhone(string itemKey)
        {
            IPhone result = null;
            if (!string.IsNullOrEmpty(itemKey))
            {
                int hashCode = int.MinValue;
                if (HexConvert.TryParse(itemKey, ref hashCode) && phoneService != null)
                {
                    result = phoneService.GetPhoneByHashCode(hashCode);
                }
            }
            return result;
        }

        /// <summary>
        /// Sole place where the phone field changes from the combo; an empty selection gives null.
        /// </summary>
        protected void ucePhone_ValueChanged(object sender, EventArgs e)
        {
            phone = !ReferenceEquals(ucePhone.SelectedItem, null) ? GetPhone(ucePhone.SelectedItem) : null;
        }

        /// <summary>
        /// Gets the applicable ValueListItem for the IPhone.
        /// Returns null, if no ValueItem found in the ValueList of the combo editor.
        /// </summary>
        protected ValueListItem GetPhoneItem(IPhone phone)
        {
            ValueListItem result = null;
            if (!ReferenceEquals(phone, null) && ucePhone!=null && ucePhone.Items.Count > 0)
            {
                // Same hex key that AddPhoneToComboEditor stores as the item's DataValue.
                string itemKey = GetKeyForPhone(phone);
                if (!string.IsNullOrEmpty(itemKey))
                {
                    result = ucePhone.Items.ValueList.FindByDataValue(itemKey);
                }
            }
            return result;
        }

        /// <summary>
        /// A key is only as distinct as GetHashCode. Two phones with the same hash share one item,
        /// and the second one updates the first.
        /// </summary>
        protected string GetKeyForPhone(IPhone phone)
        {
            if (ReferenceEquals(phone, null))
            {
                throw new ArgumentNullException("phone");
            }
            return HexConvert.ToString(phone.GetHashCode());
        }

        /// <summary>
        /// Applies the service's change list item by item inside one BeginUpdate/EndUpdate pair.
        /// IdentityChanged and Update are both handled by refreshing the item.
        /// </summary>
        protected void PopulatePhoneComboEditor(ListChangedItemCollection changedItems)
        {
            ucePhone.BeginUpdate();
            try
            {
                try
                {
                    foreach (ListChangedItem item in changedItems)
                    {
                        switch (item.ChangeType)
                        {
                            case ExtendedListItemChangeType.Add:
                                {
                                    AddPhoneToComboEditor((IPhone) item.Item);
                                    break;
                                }
                            case ExtendedListItemChangeType.Delete:
                                {
                                    DeletePhoneFromComboEditor((IPhone) item.Item);
                                    break;
                                }
                            case ExtendedListItemChangeType.IdentityChanged:
                            case ExtendedListItemChangeType.Update:
                                {
                                    UpdatePhoneInComboEditor((IPhone) item.Item);
                                    break;
                                }
                        }
                    }
                    // A deletion or a first add can leave nothing selected, so the first item is
                    // picked whenever the combo has items.
                    if (ucePhone.SelectedItem == null && ucePhone.Items.Count > 0)
                    {
                        ucePhone.SelectedItem = ucePhone.Items[0];
                    }
                }
                catch (Exception ex)
                {
                    LogService.WriteInternalErrorEvent(Name, ex);
                }
            }
            finally
            {
                ucePhone.EndUpdate();
            }
        }

        /// <summary>
        /// Adds an item for the phone, or refreshes it if its key is already present, so repeated
        /// adds do not duplicate entries.
        /// </summary>
        protected void AddPhoneToComboEditor(IPhone phone)
        {
            string itemKey = GetKeyForPhone(phone);
            if (string.IsNullOrEmpty(itemKey))
            {
                return;
            }
            ValueListItem savedSelectedItem = ucePhone.SelectedItem;
            // Adding and re-sorting can move the selection. The handler is detached so phone keeps
            // its value, and the saved item is re-selected in the finally block.
            ucePhone.ValueChanged -= ucePhone_ValueChanged;
            try
            {
                ValueListItem item = ucePhone.Items.ValueList.FindByDataValue(itemKey);
                if (ReferenceEquals(item, null))
                {
                    // Items.Add with the key makes the key the item's DataValue, which is what
                    // FindByDataValue searches.
                    PopulatePhoneComboEditorItem(ucePhone.Items.Add(itemKey), phone);
                }
                else
                {
                    int itemIndex = ucePhone.Items.IndexOf(item);
                    PopulatePhoneComboEditorItem(ucePhone.Items[itemIndex], phone);
                }
            }
            finally
            {
                ucePhone.SelectedItem = savedSelectedItem;
                ucePhone.ValueChanged += ucePhone_ValueChanged;
            }
        }

        /// <summary>
        /// Removes the phone's item. If that leaves no selection, a neighbour is chosen: the first
        /// item when index 0 was removed, the last item when the removed index is now past the end,
        /// otherwise the previous item. For example, removing index 2 of 5 leaves 4 items and
        /// selects index 1. With no items left, ValueChanged is called so phone becomes null.
        /// </summary>
        protected void DeletePhoneFromComboEditor(IPhone phone)
        {
            string itemKey = GetKeyForPhone(phone);
            if (string.IsNullOrEmpty(itemKey))
            {
                return;
            }
            ValueListItem item = ucePhone.Items.ValueList.FindByDataValue(itemKey);
            if (ReferenceEquals(item, null))
            {
                return;
            }
            int itemIndex = ucePhone.Items.IndexOf(item);
            ucePhone.Items.Remove(itemIndex);
            // A selection that survived the removal is kept as it is.
            if (!ReferenceEquals(ucePhone.SelectedItem, null))
            {
                return;
            }
            if (ucePhone.Items.Count > 0)
            {
                if (itemIndex == 0)
                {
                    ucePhone.SelectedItem = ucePhone.Items[0];
                }
                else if (itemIndex >= ucePhone.Items.Count)
                {
                    ucePhone.SelectedItem = ucePhone.Items[ucePhone.Items.Count - 1];
                }
                else
                {
                    ucePhone.SelectedItem = ucePhone.Items[itemIndex - 1];
                }
            }
            else
            {
                ucePhone_ValueChanged(ucePhone, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A phone that has no item yet is added instead of updated.
        /// </summary>
        protected void UpdatePhoneInComboEditor(IPhone phone)
        {
            string itemKey = GetKeyForPhone(phone);
            if (string.IsNullOrEmpty(itemKey))
            {
                return;
            }
            ValueListItem item = ucePhone.Items.ValueList.FindByDataValue(itemKey);
            if (ReferenceEquals(item, null))
            {
                AddPhoneToComboEditor(phone);
                return;
            }

            int itemIndex = ucePhone.Items.IndexOf(item);
            PopulatePhoneComboEditorItem(ucePhone.Items[itemIndex], phone);
        }

        /// <summary>
        /// A Reset rebuilds the whole combo; every other change type is applied item by item.
        /// </summary>
        protected void phoneService_PhoneListChanged(object sender, ExtendedListChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                case ExtendedListChangeType.Reset:
                    {
                        PopulatePhoneComboEditor();
                        break;
                    }
                default:
                    {
                        PopulatePhoneComboEditor(e.ChangedItems);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sets the item's text, icon and bold flag, where bold marks the phone used as default. It
        /// then re-sorts so the item moves to its place under its current text. Selection and phone
        /// are preserved in the same way as in AddPhoneToComboEditor.
        /// </summary>
        protected void PopulatePhoneComboEditorItem(ValueListItem item, IPhone phone)
        {
            if (ReferenceEquals(item, null) || ReferenceEquals(phone, null))
            {
                return;
            }
            item.DisplayText = phone.ToString();
            item.Appearance.Image = Resources.Phone_Unknown_16x16;
            item.Appearance.FontData.Bold = (phone.UseAsDefault ? DefaultableBoolean.True : DefaultableBoolean.False);
            if (ReferenceEquals(item.ValueList, null))
            {
                return;
            }
            var savedItem = ucePhone.SelectedItem;
            ucePhone.ValueChanged -= ucePhone_ValueChanged;
            try
            {
                // Clearing the sort style and setting it to Ascending again makes the list sort
                // anew.
                item.ValueList.ResetSortStyle();
                item.ValueList.SortStyle = ValueListSortStyle.Ascending;
            }
            finally
            {
                ucePhone.SelectedItem = savedItem;
                ucePhone.ValueChanged += ucePhone_ValueChanged;
            }
        }

        /// <summary>
        /// Restores settings from the XML node, using a default for each value that is absent. The
        /// phone is matched by the display text saved last time, and the first item is used when
        /// there is no match. The remote access port comes from the registry, not from the XML.
        /// </summary>
        protected virtual void LoadToolSettingsInternal(XmlSetting xmlsTool)
        {
            if (ReferenceEquals(xmlsTool, null))
            {
                return;
            }

            if (ucePhone.Items.Count > 0)
            {
                // The selection is cleared first, so a failed lookup leaves SelectedItem null and
                // the fallback below applies.
                ucePhone.SelectedItem = null;

                ucePhone.SelectedIndex =
                    ucePhone.Items.ValueList.FindStringExact(
                        xmlsTool.GetSettingValue(ElementPhone, ucePhone.Items[0].DisplayText));
                if (ReferenceEquals(ucePhone.SelectedItem, null))
                {
                    ucePhone.SelectedItem = ucePhone.Items[0];
                }
            }
            // 5999 is used as the KDP port when none is stored.
            kdpPort = xmlsTool.GetSettingValue(ElementKdpPort, 5999);
            runMinimized = xmlsTool.GetSettingValue(ElementRunMinimized, false);
            kdpVerboseLevel = xmlsTool.GetSettingValue(ElementKdpVerboseLevel, DefaultKdpVerboseLevel);
            mvmMode = xmlsTool.GetSettingValue(ElementMVMMode, DefaultMVMMode);

            logProperties.LimitViewLines = xmlsTool.GetSettingValue("LimitViewLines", true);
            logProperties.MaxViewLinesCount = xmlsTool.GetSettingValue("MaxViewLinesCount", 1000);
            logProperties.ClearViewLines = (ClearViewLinesEvent) xmlsTool.GetSettingValue("ClearViewLines", (Enum) ClearViewLinesEvent.HandsetConnection);
            logProperties.OutputFolder = xmlsTool.GetSettingValue("OutputFolder", Path.GetTempPath());
            logProperties.FileName = xmlsTool.GetSettingValue("FileName", "dm_msg.log");
            logProperties.UseFilePostfixName = xmlsTool.GetSettingValue("UseFilePostfixName", true);
            logProperties.FilePostfixName = xmlsTool.GetSettingValue("FilePostfixName", "_yyMMdd_HHmmss");
            logProperties.AutoSaveEnabled = xmlsTool.GetSettingValue("AutoSaveEnabled", false);
            logProperties.AutoSave = (AutoSaveEvent) xmlsTool.GetSettingValue("AutoSave", (Enum) AutoSaveEvent.HandsetConnectionDisconnection);
            logProperties.TruncateFile = xmlsTool.GetSettingValue("TruncateFile", true);
            logProperties.LimitFileSize = xmlsTool.GetSettingValue("LimitFileSize", false);
            logProperties.MaxFileSize = xmlsTool.GetSettingValue("MaxFileSize", 2);

            fbdQXDMDatabase.SelectedPath = xmlsTool.GetSettingValue("QXDMDatabasePath", string.Empty);
            // Can leave the field null; the QXDMDatabase getter then creates an empty database.
            qxdmDatabase = xmlsTool.GetSettingValue<QXDMDatabase>("QXDMDatabase");

            remoteAccessServerPort = GetRemoteAccesServerPort();
        }


        /// <summary>
        /// Writes the same element names that LoadToolSettingsInternal reads. The remote access
        /// port goes to the registry instead of the XML.
        /// </summary>
        protected virtual void SaveToolSettingsInternal(XmlSetting xmlsTool)
        {
            if (ReferenceEquals(xmlsTool, null))
            {
                return;
            }
            // The phone is stored by display text, so on load it is found only while its text is
            // unchanged; otherwise an empty string is written.
            xmlsTool.AddSetting(ElementPhone, !ReferenceEquals(ucePhone.SelectedItem, null) ? ucePhone.SelectedItem.DisplayText : string.Empty);
            xmlsTool.AddSetting(ElementKdpPort, kdpPort);
            xmlsTool.AddSetting(ElementRunMinimized, runMinimized);
            xmlsTool.AddSetting("KdpVerboseLevel", kdpVerboseLevel);
            xmlsTool.AddSetting("MVMMode", mvmMode);

            xmlsTool.AddSetting("LimitViewLines", logProperties.LimitViewLines);
            xmlsTool.AddSetting("MaxViewLinesCount", logProperties.MaxViewLinesCount);
            xmlsTool.AddSetting("ClearViewLines", (Enum) logProperties.ClearViewLines);
            xmlsTool.AddSetting("OutputFolder", logProperties.OutputFolder);
            xmlsTool.AddSetting("FileName", logProperties.FileName);
            xmlsTool.AddSetting("UseFilePostfixName", logProperties.UseFilePostfixName);
            xmlsTool.AddSetting("FilePostfixName", logProperties.FilePostfixName);
            xmlsTool.AddSetting("AutoSaveEnabled", logProperties.AutoSaveEnabled);
            xmlsTool.AddSetting("AutoSave", (Enum) logProperties.AutoSave);
            xmlsTool.AddSetting("TruncateFile", logProperties.TruncateFile);
            xmlsTool.AddSetting("LimitFileSize", logProperties.LimitFileSize);
            xmlsTool.AddSetting("MaxFileSize", logProperties.MaxFileSize);

            xmlsTool.AddSetting("QXDMDatabasePath", fbdQXDMDatabase.SelectedPath);
            xmlsTool.AddSetting("QXDMDatabase", (IXmlSerializable) qxdmDatabase);

            SetRemoteAccesServerPort(remoteAccessServerPort);
        }


        /// <summary>
        /// Re-selects the item of the current phone when the other tool is a BaseTool. A phone with
        /// no item clears the selection.
        /// </summary>
        protected virtual void SynchronizeDataWithInternal(ITool tool)
        {
            if (tool is BaseTool)
            {
                ucePhone.SelectedItem = GetPhoneItem(phone);
            }
        }

        /// <summary>
        /// Rebuilds the combo from every phone the service holds. It is used at construction and on
        /// a Reset. Each phone goes through AddPhoneToComboEditor, so duplicates collapse into one
        /// item.
        /// </summary>
        protected void PopulatePhoneComboEditor()
        {
            ucePhone.BeginUpdate();

            try
            {
                ucePhone.ResetItems();
                if (phoneService != null)
                {
                    foreach (var phone in phoneService)
                    {
                        AddPhoneToComboEditor(phone);
                    }
                }
                ucePhone.Items.ValueList.SortStyle = ValueListSortStyle.Ascending;
                if (ucePhone.SelectedItem == null && ucePhone.Items.Count > 0)
                {
                    ucePhone.SelectedItem = ucePhone.Items[0];
                }
            }
            catch (Exception ex)
            {
                LogService.WriteInternalErrorEvent(Name, ex);
            }
            finally
            {
                ucePhone.EndUpdate();
            }
        }

        

        /// <summary>
        /// Runs before the dialog closes with OK. It copies the editors back into the fields that
        /// SaveToolSettings and the public properties use, then raises
        /// RemoteAccessServerPortChanged.
        /// </summary>
        void OnOk(object sender, EventArgs e)
        {
           
            kdpPort = (int)uneRemotePort.Value;
            runMinimized = runMinimizedCheckEditor.Checked;
            kdpVerboseLevel = (int)uneVerboseLevel.Value;
            mvmMode = checkEditorMVMMode.Checked;
            remoteAccessServerPort = (int) remoteAccessServerPortControl.Value;
            if (RemoteAccessServerPortChanged != null)
                RemoteAccessServerPortChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the fields into the controls, binds the log controls, and starts reading the
        /// devices list on a background worker. It runs on each showing, which is why DoBindings
        /// must be undone when the dialog closes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                Application.UseWaitCursor = true;

                SetDatabaseLabelText();

                uneRemotePort.Enabled = ShowPortSettings;
                ucePhone.Enabled = ShowPhoneSettings;

                uneRemotePort.Value = kdpPort;
                // Setting Checked here can raise its CheckedChanged handler, which writes the
                // value it just read back to the registry.
                runOnStartupCheckEditor.Checked = CheckRegistryKey();
                runMinimizedCheckEditor.Checked = runMinimized;

                enableRemoteAccessCheckEditor.Checked = CheckRemoteAccessEnableRegistryKey();

                uneVerboseLevel.Value = kdpVerboseLevel;
                checkEditorMVMMode.Checked = mvmMode;
                remoteAccessServerPortControl.Value = remoteAccessServerPort;

                DoBindings();

                terminalPropertiesPane1.DoBindings();
            
                // The enabled state of dependent controls is set only in these handlers, so they
                // are called once to match the values just loaded.
                limitViewLinesUCE_CheckedChanged(limitViewLinesUCE, EventArgs.Empty);
                autoSaveUCE_CheckedChanged(autoSaveUCE, EventArgs.Empty);
                limitFileSizeUCE_CheckedChanged(limitFileSizeUCE, EventArgs.Empty);
                useFilePostfixNameUCE_CheckedChanged(useFilePostfixNameUCE, EventArgs.Empty);

                // The lists from a previous showing are cleared. UpdatePanel keeps the Devices tab
                // disabled until the worker finishes.
                installedDevices.Clear();
                updatedDevices.Clear();
                newDevices.Clear();
                UpdatePanel(State.DevicesListLoading);

                // FindingDevices runs on a pool thread and touches no controls; FindDevices runs
                // on the UI thread when it is done.
                var worker = new BackgroundWorker();
                worker.DoWork += FindingDevices;
                worker.RunWorkerCompleted += FindDevices;
                worker.RunWorkerAsync();
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        private void SetDatabaseLabelText()
        {
            labelDatabaseState.Text = (QXDMDatabase.HasData ? "Database loaded." : "Database not loaded.");
        }

        /// <summary>
        /// With OK, an invalid LogProperties cancels the close and lets ValidateChildren show the
        /// errors. On any other close, the close is refused while the OK button is disabled. In the
        /// remaining cases the bindings are cleared, so the next OnLoad can bind again.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (DialogResult == DialogResult.OK)
                {
                    string validationMessage;
                    if (LogProperties.Validate(out validationMessage))
                    {
                        DoUnBindings();
                        terminalPropertiesPane1.DoUnBindings();
                    }
                    else
                    {
                        errorProvider.Clear();
                        ValidateChildren();
                        e.Cancel = true;
                    }
                }
                else
                {
                    // UpdatePanel disables this button only while an update check or install runs,
                    // so the dialog cannot be closed during those.
                    if (!ultraButtonOk.Enabled)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        Application.UseWaitCursor = true;
                        DoUnBindings();
                        terminalPropertiesPane1.DoUnBindings();
                    }
                }
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
            if (!e.Cancel)
                base.OnClosing(e);
        }

        /// <summary>
        /// May be called from another thread, so the change is sent to the UI thread when a handle
        /// exists. The KDP port editor stays disabled while the server is connected.
        /// </summary>
        internal void OnServerConnected(object sender, EventArgs e)
        {
            MethodInvoker del = null;
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(del ?? (del = delegate { uneRemotePort.Enabled= false; }));
            } else
            {
                uneRemotePort.Enabled = false;
            }
        }

        internal void OnServerDisconnected(object sender, EventArgs e)
        {
            MethodInvoker del = null;
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(del ?? (del = delegate { uneRemotePort.Enabled=true; }));
            }
            else
            {
                uneRemotePort.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true only if the Run key exists and has a value named StringKeyRunName; the
        /// contents of that value are not checked.
        /// </summary>
        private static bool CheckRegistryKey()
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey rkRunKey = currentUserKey.OpenSubKey(RegistryKeyRun, true);
            if (rkRunKey == null)
                return false;
            object value = rkRunKey.GetValue(StringKeyRunName);
            if (value == null)
                return false;
            return true;
        }

        /// <summary>
        /// Writes the executable path under the Run key when run-on-startup is checked and deletes
        /// it otherwise. Nothing is written if the key cannot be opened.
        /// </summary>
        private void ultraCheckEditor_CheckedChanged(object sender, EventArgs e)
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey runKey = currentUserKey.OpenSubKey(RegistryKeyRun, true);
            if (runKey == null)
                return;
            if (runOnStartupCheckEditor.Checked)
            {
                runKey.SetValue(StringKeyRunName, Application.ExecutablePath);
            }
            else
            {
                runKey.DeleteValue(StringKeyRunName, false);
            }
        }

        /// <summary>
        /// Returns DefaultRemoteAccessEnable unless the key exists and holds an int, in which case
        /// any non-zero value means enabled.
        /// </summary>
        private static bool CheckRemoteAccessEnableRegistryKey()
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey debuggerKey = currentUserKey.OpenSubKey(RegistryKeyServerPort, true);
            if (debuggerKey == null)
                return DefaultRemoteAccessEnable;
            object value = debuggerKey.GetValue(StringKeyRemoteAccessEnableName);
            if (!(value is int))
                return DefaultRemoteAccessEnable;
            return (int) value != 0;
        }

        /// <summary>
        /// Stores the check state as a DWord, which CheckRemoteAccessEnableRegistryKey reads back
        /// as non-zero for checked. The change is written at once rather than on OK.
        /// </summary>
        private void enableRemoteAccessCheckEditor_CheckedChanged(object sender, EventArgs e)
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey debuggerKey = currentUserKey.OpenSubKey(RegistryKeyServerPort, true);
            if (debuggerKey == null)
                return;

            debuggerKey.SetValue(StringKeyRemoteAccessEnableName, enableRemoteAccessCheckEditor.Checked,
                            RegistryValueKind.DWord);
        }

        /// <summary>
        /// Returns 5000 when the key is missing or its value is not an int, for example when it is
        /// stored as a string.
        /// </summary>
        private static int GetRemoteAccesServerPort()
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey debuggerKey = currentUserKey.OpenSubKey(RegistryKeyServerPort, true);
            if (debuggerKey == null)
                return DefaultRemoteAccessServerPort;
            object value = debuggerKey.GetValue(StringKeyServerPortName);
            if (!(value is int))
                return DefaultRemoteAccessServerPort;
            return (int)value;
        }

        /// <summary>
        /// The key is never created; the port is written only where it already exists.
        /// </summary>
        private void SetRemoteAccesServerPort(int port)
        {
            RegistryKey currentUserKey = Registry.CurrentUser;
            RegistryKey debuggerKey = currentUserKey.OpenSubKey(RegistryKeyServerPort, true);
            if (debuggerKey == null)
                return;
            debuggerKey.SetValue(StringKeyServerPortName, port);

        }

        /// <summary>
        /// Lets the user pick a database folder, starting from a folder under the common Programs
        /// menu when none was chosen before. The import then runs with a wait cursor. A failure is
        /// shown in a message box and leaves the dialog open.
        /// </summary>
        private void ImportQXDMDatabase()
        {
            if (string.IsNullOrEmpty(fbdQXDMDatabase.SelectedPath))
            {
                fbdQXDMDatabase.SelectedPath =
                    Path.Combine(PathHelper.GetFolderPath(System.Win32.Win32Native.ShellSpecialFolders.CommonPrograms),
                        @"Qualcomm\QXDM\Database");
            }
            if (fbdQXDMDatabase.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                Cursor oldCusror = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    QXDMDatabase.Import(fbdQXDMDatabase.SelectedPath);
                }
                finally
                {
                    Cursor.Current = oldCusror;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                    "Unable to import QXDM database: " + (!string.IsNullOrEmpty(ex.Message) ? ex.Message : "Unknown reason."),
                    "BELNEZO", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The status label is refreshed after the import, whether it succeeded or not.
        /// </summary>
        private void importButton_Click(object sender, EventArgs e)
        {
            ImportQXDMDatabase();

            SetDatabaseLabelText();
        }

        /// <summary>
        /// Two-way binds the Log View controls to LogProperties. The radio buttons bind to boolean
        /// views of the AutoSave choice. Adding the same property bindings a second time makes
        /// WinForms throw, so DoUnBindings must run between two calls.
        /// </summary>
        protected void DoBindings()
        {
            limitViewLinesUCE.DataBindings.Add("Checked", LogProperties, "LimitViewLines");
            maxViewLinesCountUNE.DataBindings.Add("Value", LogProperties, "MaxViewLinesCount");
            clearViewLinesOnHndConUCE.DataBindings.Add("Checked", LogProperties,
                "IsClearViewLinesOnHandsetConnection");
            clearViewLinesOnHndDisconUCE.DataBindings.Add("Checked", LogProperties,
                "IsClearViewLinesOnHandsetDesconnection");

            defOutpuFolderUTE.DataBindings.Add("Text", LogProperties, "OutputFolder");
            defFileNameUTE.DataBindings.Add("Text", LogProperties, "FileName");
            useFilePostfixNameUCE.DataBindings.Add("Checked", LogProperties, "UseFilePostfixName");
            autoSaveUCE.DataBindings.Add("Checked", LogProperties, "AutoSaveEnabled");
            applicationStartFinishRB.DataBindings.Add("Checked", LogProperties, "IsAutoSaveOnApplicationStartFinish");
            handsetConDisconRB.DataBindings.Add("Checked", LogProperties,
                "IsAutoSaveOnHandsetConnectionDisconnection");
            truncateFileUCE.DataBindings.Add("Checked", LogProperties, "TruncateFile");
            limitFileSizeUCE.DataBindings.Add("Checked", LogProperties, "LimitFileSize");
            maxFileSizeUNE.DataBindings.Add("Value", LogProperties, "MaxFileSize");
        }



        /// <summary>
        /// Clears every binding that DoBindings added, plus the form's own, so OnLoad can bind
        /// again on the next showing.
        /// </summary>
        protected void DoUnBindings()
        {
            base.DataBindings.Clear();
            limitViewLinesUCE.DataBindings.Clear();
            maxViewLinesCountUNE.DataBindings.Clear();
            clearViewLinesOnHndConUCE.DataBindings.Clear();
            clearViewLinesOnHndDisconUCE.DataBindings.Clear();

            defOutpuFolderUTE.DataBindings.Clear();
            defFileNameUTE.DataBindings.Clear();
            useFilePostfixNameUCE.DataBindings.Clear();
            autoSaveUCE.DataBindings.Clear();
            applicationStartFinishRB.DataBindings.Clear();
            handsetConDisconRB.DataBindings.Clear();
            truncateFileUCE.DataBindings.Clear();
            limitFileSizeUCE.DataBindings.Clear();
            maxFileSizeUNE.DataBindings.Clear();
        }

        /// <summary>
        /// The limit count and its Default button are usable only while the line limit is on.
        /// </summary>
        private void limitViewLinesUCE_CheckedChanged(object sender, EventArgs e)
        {
            maxViewLinesCountUNE.Enabled = limitViewLinesUCE.Checked;
            defaultUB.Enabled = limitViewLinesUCE.Checked;
        }

        private void autoSaveUCE_CheckedChanged(object sender, EventArgs e)
        {
            applicationStartFinishRB.Enabled = autoSaveUCE.Checked;
            handsetConDisconRB.Enabled = autoSaveUCE.Checked;
        }

        private void limitFileSizeUCE_CheckedChanged(object sender, EventArgs e)
        {
            maxFileSizeUNE.Enabled = limitFileSizeUCE.Checked;
        }

        /// <summary>
        /// The truncate option can be changed only while no postfix is added to the file name.
        /// </summary>
        private void useFilePostfixNameUCE_CheckedChanged(object sender, EventArgs e)
        {
            truncateFileUCE.Enabled = !useFilePostfixNameUCE.Checked;
        }

        /// <summary>
        /// Sets the limit to the editor's maximum, 1000. ValidateChildren then runs the validation
        /// handlers again.
        /// </summary>
        private void defaultUB_Click(object sender, EventArgs e)
        {
            LogProperties.MaxViewLinesCount = (int)maxViewLinesCountUNE.MaxValue;
            ValidateChildren();
        }

        /// <summary>
        /// Starts the folder browser at the current output folder and stores the chosen one in
        /// LogProperties, from which the bound text box updates.
        /// </summary>
        private void browseUB_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = LogProperties.OutputFolder;
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;
            LogProperties.OutputFolder = folderBrowserDialog.SelectedPath;
            ValidateChildren();
        }

        /// <summary>
        /// The error is shown but e.Cancel is never set, so focus may leave the box. The error
        /// stays until the Validated handler finds the text valid.
        /// </summary>
        private void defOutpuFolderUTE_Validating(object sender, CancelEventArgs e)
        {
            string validationMessage;
            if (!LogProperties.ValidateOutputFolder(defOutpuFolderUTE.Text, out validationMessage))
            {
                errorProvider.SetError(defOutpuFolderUTE, validationMessage);
            }
        }

        private void defOutpuFolderUTE_Validated(object sender, EventArgs e)
        {
            string validationMessage;
            if (LogProperties.ValidateOutputFolder(defOutpuFolderUTE.Text, out validationMessage))
            {
                errorProvider.SetError(defOutpuFolderUTE, string.Empty);
            }
        }

        private void defFileNameUTE_Validating(object sender, CancelEventArgs e)
        {
            string validationMessage;
            if (!LogProperties.ValidateFileName(defFileNameUTE.Text, out validationMessage))
            {
                errorProvider.SetError(defFileNameUTE, validationMessage);
            }
        }

        private void defFileNameUTE_Validated(object sender, EventArgs e)
        {
            string validationMessage;
            if (LogProperties.ValidateFileName(defFileNameUTE.Text, out validationMessage))
            {
                errorProvider.SetError(defFileNameUTE, string.Empty);
            }
        }

        /// <summary>
        /// Runs on the worker thread: it loads the list, adds folders that are missing from it,
        /// drops entries without a folder, and stores the result.
        /// </summary>
        private void FindingDevices(object sender, DoWorkEventArgs e)
        {
            LoadDevicesList();
            FixDevicesListIfNeeded();
        }

        /// <summary>
        /// Runs on the UI thread. It does not look at e.Error, so the list is filled from whatever
        /// properties holds, even when the worker failed.
        /// </summary>
        private void FindDevices(object sender, RunWorkerCompletedEventArgs e)
        {
            FillDevicesList();
            UpdatePanel(State.Initial);
        }

        /// <summary>
        /// Loads the devices list into properties. If the file does not exist, it builds one that
        /// stamps each subfolder except Share and Sounds with the current time, stores it, and
        /// loads it. Any other failure is ignored, and properties keeps what it had.
        /// </summary>
        private void LoadDevicesList()
        {
            try
            {
                using (FileStream s = File.OpenRead(pathToDeviceListProperties))
                {
                    properties.Load(s);
                }
            }
            catch (FileNotFoundException)
            {
                var prop = new JavaProperties();

                var directory = new DirectoryInfo(pathToDeviceDirectory);
                DirectoryInfo[] directories = directory.GetDirectories();
                foreach (DirectoryInfo subdirectory in directories)
                {
                    if (subdirectory.Name != "Share" && subdirectory.Name != "Sounds")
                        prop.Add(subdirectory.Name, GetClockString(DateTime.Now));
                }
                try
                {
                    using (FileStream s = File.OpenWrite(pathToDeviceListProperties))
                    {
                        prop.Store(s, null);
                    }

                    // The file was just written, so the nested call finds it and takes the first
                    // branch.
                    LoadDevicesList();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds each device folder missing from the list, except Share and Sounds, stamped with the
        /// current time. It removes keys that have no folder and rewrites the file. Keys are
        /// collected first because properties cannot be changed while it is being enumerated.
        /// </summary>
        private void FixDevicesListIfNeeded()
        {
            var directory = new DirectoryInfo(pathToDeviceDirectory);
            DirectoryInfo[] directories = directory.GetDirectories();

            foreach (DirectoryInfo subdirectory in directories)
            {
                if (subdirectory.Name != "Share" && subdirectory.Name != "Sounds" && string.IsNullOrEmpty(
                                                                                         properties.GetProperty(
                                                                                             subdirectory.Name)))
                {
                    properties.SetProperty(subdirectory.Name, GetClockString(DateTime.Now));
                }
            }

            // Catch situations when INI file contains data for some non-exisiting devices
            var keysToRemove = new List<string>();
            foreach (string key in properties.Keys)
            {
                bool found = false;
                foreach (DirectoryInfo subdirectory in directories)
                {
                    if (subdirectory.Name == key)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    keysToRemove.Add(key);
            }

            foreach (string key in keysToRemove)
            {
                properties.Remove(key);
            }

            try
            {
                // File.Create truncates the file, so removed keys do not survive from the old
                // contents.
                using (FileStream s = File.Create(pathToDeviceListProperties))
                {
                    properties.Store(s, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the list view from scratch in three groups. New models start unchecked, updated
        /// models start checked, and each entry of properties is shown as installed, checked and
        /// locked. Picture keys are device names, so the image list is cleared along with the
        /// items.
        /// </summary>
        private void FillDevicesList()
        {
            devicesListView.BeginUpdate();
            devicesListView.Items.Clear();
            devicesImageList.Images.Clear();

            var arr = new UltraListViewItem[newDevices.Count];

            int i = 0;
            foreach (Model model in newDevices.Values)
            {
                // Fetched synchronously for each model. A failed fetch gives null, and the default
                // phone icon is used instead.
                Image img = GetImageFromUrl(model.ModelImage);
                if (img == null) img = Resources.Phone_ON_32x32;
                Image image = img;

                devicesImageList.Images.Add(model.Name, image);

                DateTime d;
                // A stamp in yyyyMMdd HHmmss form is shown in local date format; any other text is
                // shown as it is.
                bool ds = DateTime.TryParseExact(model.PubDate, "yyyyMMdd HHmmss", CultureInfo.InvariantCulture,
                                                 DateTimeStyles.None, out d);

                var subItem = new UltraListViewSubItem((ds ? d.ToString() : model.PubDate), null);

                UltraListViewItem itm = new UltraListViewItem(model.Name, new[] {subItem});
                itm.Appearance.Image = devicesImageList.Images[model.Name];
                itm.Tag = model;

                UltraListViewItem item = itm;
                devicesListView.Items.Add(item);
                item.Group = devicesListView.Groups[GroupNameDevicesNew];

                arr[i++] = item;
            }
            // New models start unchecked, so installing them needs an explicit choice.
            devicesListView.CheckedItems.SetCheckState(arr, CheckState.Unchecked);

            i = 0;
            arr = new UltraListViewItem[updatedDevices.Count];

            foreach (Model model in updatedDevices.Values)
            {
                Image img = GetImageFromUrl(model.ModelImage);
                if (img == null) img = Resources.Phone_ON_32x32;
                Image image = img;

                devicesImageList.Images.Add(model.Name, image);


                DateTime d;
                bool ds = DateTime.TryParseExact(model.PubDate, "yyyyMMdd HHmmss", CultureInfo.InvariantCulture,
                                                 DateTimeStyles.None, out d);

                var subItem = new UltraListViewSubItem((ds ? d.ToString() : model.PubDate), null);

                UltraListViewItem itm = new UltraListViewItem(model.Name, new[] {subItem});
                itm.Appearance.Image = devicesImageList.Images[model.Name];
                itm.Tag = model;

                UltraListViewItem item = itm;
                devicesListView.Items.Add(item);
                item.Group = devicesListView.Groups[GroupNameDevicesUpdated];

                arr[i++] = item;
            }
            // Updated models start checked, so Install picks them up by default.
            devicesListView.CheckedItems.SetCheckState(arr, CheckState.Checked);

            foreach (var s in properties)
            {
                Image image = null;
                try
                {
                    string fileName = string.Concat(pathToDeviceDirectory , s.Key , Path.DirectorySeparatorChar ,"icon.png");
                    if (File.Exists(fileName))
                    {
                        // The image is copied and the file image is disposed, because an image
                        // loaded from a file keeps that file locked while it lives.
                        using (Image icon = Image.FromFile(fileName))
                        {
                            image = new Bitmap(icon);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                if (image != null)
                {
                    devicesImageList.Images.Add(s.Key, image);
                }
                else
                {
                    devicesImageList.Images.Add(s.Key, Resources.Phone_ON_32x32);
                }

                DateTime d;
                bool ds = DateTime.TryParseExact(s.Value, "yyyyMMdd HHmmss", CultureInfo.InvariantCulture,
                                                 DateTimeStyles.None, out d);

                var subItem = new UltraListViewSubItem((ds ? d.ToString() : s.Value), null);

                var itm = new UltraListViewItem(s.Key, new[] {subItem});
                itm.Appearance.Image = devicesImageList.Images[s.Key];
                // Installed items stay checked; devicesListView_ItemCheckStateChanging cancels any
                // change to them.
                itm.CheckState = CheckState.Checked;

                var item = itm;
                devicesListView.Items.Add(item);
                item.Group = devicesListView.Groups[GroupNameDevicesInstalled];
            }

            devicesListView.EndUpdate();
        }

        /// <summary>
        /// Starts a cancellable check of the feed. The new and updated lists are cleared first,
        /// because UpdatesCheck adds to them with Add, which throws on a key that is already
        /// present.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            UpdatePanel(State.UpdatesListLoading);

            newDevices.Clear();
            updatedDevices.Clear();

            backgroundWorker = new BackgroundWorker {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
            backgroundWorker.DoWork += UpdatesCheck;
            backgroundWorker.RunWorkerCompleted += UpdatesChecked;
            backgroundWorker.ProgressChanged += UpdatesLoadingProgrssChanged;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Progress goes to 0, to 25 after the fetch, to 50 after
        /// parsing, and then rises evenly over the models. With 4 models the step is 12.5, giving
        /// 62, 75, 87 and 100 after the int cast. Cancellation is checked between each stage and
        /// before each model.
        /// </summary>
        private void UpdatesCheck(object sender, DoWorkEventArgs e)
        {
            try
            {
                var worker = (BackgroundWorker) sender;

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                worker.ReportProgress(0);

                float p = 0;

                string xml = GetXmlFromUrl(OddPackageFileName);
                p += 25;
                worker.ReportProgress((int) p);

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                ModelPackage package;

                using (var s = new StringReader(xml))
                {
                    var serializer = new XmlSerializer(typeof (ModelPackage));
                    package = (ModelPackage) serializer.Deserialize(s);
                }

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                p += 25;
                worker.ReportProgress((int) p);

                if (package.Models != null)
                {
                    var pStep = (100f - p)/package.Models.Length;

                    foreach (var model in package.Models)
                    {
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        // A model missing from the list is new. A stored stamp that sorts before
                        // the feed's PubDate marks the model as updated. Both use the fixed-width
                        // yyyyMMdd HHmmss form, so ordinal order matches time order.
                        string modelDateTime = properties.GetProperty(model.Name);

                        if (modelDateTime == null)
                        {
                            newDevices.Add(model.Name, model);
                        }
                        else if (string.CompareOrdinal(modelDateTime, model.PubDate) < 0)
                        {
                            updatedDevices.Add(model.Name, model);
                        }
                        p += pStep;
                        worker.ReportProgress((int) p);
                    }
                }
            }
            catch
            {
                // Every failure of fetching or parsing ends here, including feed text that is
                // null. The worker still completes without an error, so UpdatesChecked fills the
                // list with whatever was classified up to that point.
                MessageBox.Show("Connection with http://developer.vendor.example/ can not be established.", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Result = null;
            }
        }

        private void UpdatesLoadingProgrssChanged(object sender, ProgressChangedEventArgs e)
        {
            progressControl.ultraProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Cancel or error returns the panel to its initial state and leaves the list as it was;
        /// otherwise the list is rebuilt with the classified models.
        /// </summary>
        private void UpdatesChecked(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                UpdatePanel(State.Initial);
            }
            else
            {
                FillDevicesList();

                UpdatePanel(State.UpdatesReadyToInstall);
            }
        }

        /// <summary>
        /// Does nothing unless at least one new or updated item is checked.
        /// </summary>
        private void installButton_Click(object sender, EventArgs e)
        {
            if (GetCheckedCount() == 0)
                return;

            UpdatePanel(State.UpdatesInstalling);

            backgroundWorker = new BackgroundWorker {WorkerReportsProgress = true, WorkerSupportsCancellation = true};
            backgroundWorker.DoWork += UpdatesDownload;
            backgroundWorker.RunWorkerCompleted += UpdatesDownloaded;
            backgroundWorker.ProgressChanged += UpdatesDownloadingProgressChanged;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Downloads and extracts each checked new or updated package on the worker thread. Each
        /// success adds 100 divided by the checked count to the progress. With 3 checked items that
        /// gives 33, 66 and 99, then a final 100. Each failure shows a message and moves on to the
        /// next item. Only models that were installed go into e.Result.
        /// </summary>
        private void UpdatesDownload(object sender, DoWorkEventArgs e)
        {
            var downloader = new WebClient();

            float pStep = 100f/GetCheckedCount();
            float p = 0;

            var updList = new List<Model>();
            var worker = (BackgroundWorker) sender;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            worker.ReportProgress(0);

            foreach (UltraListViewItem item in devicesListView.CheckedItems)
            {
                // Installed items are checked too, but they are not packages to download.
                if (item.Group.Key == GroupNameDevicesInstalled)
                    continue;

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                var model = item.Tag as Model;
                // The model name becomes a folder path under the devices directory, so only a
                // plain name that resolves directly inside it is accepted.
                if (!IsDeviceDirectoryName(model.Name))
                {
                    MessageBox.Show("Unable to install device package.");
                    continue;
                }
                var modelLink = new Uri(model.Link);

                downloader.Headers.Add("user-agent",
                                       "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                // Each package is downloaded to a new temporary file, so a partial download never
                // touches the device folder.
                string tempFileName = Path.GetTempFileName();

                try
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    downloader.DownloadFile(modelLink, tempFileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to download device package.");
                    continue;
                }

                // An existing device folder is moved aside to a folder named Backup before
                // extraction. If the move fails, backedUp stays false and extraction goes into the
                // existing folder.
                bool exists = Directory.Exists(pathToDeviceDirectory + model.Name);
                bool backedUp = false;

                try
                {
                    if (exists)
                    {
                        Directory.Move(pathToDeviceDirectory + model.Name, pathToDeviceDirectory + "Backup");
                        backedUp = true;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to install device package.");
                }

                try
                {
                    zipManager.FileName = tempFileName;
                    zipManager.OpenArchive(FileMode.Open);
                    zipManager.BaseDir = pathToDeviceDirectory + model.Name;
                    zipManager.ExtractFiles("*.*");
                }
                catch (Exception)
                {
                    // The device installed before is put back in place of what was extracted.
                    if (backedUp)
                    {
                        if (Directory.Exists(pathToDeviceDirectory + model.Name))
                            Directory.Delete(pathToDeviceDirectory + model.Name, true);
                        Directory.Move(pathToDeviceDirectory + "Backup", pathToDeviceDirectory + model.Name);
                    }
                    MessageBox.Show("Unable to install device package.");
                    continue;
                }
                finally
                {
                    // Closes the archive on every path, so the next iteration can open another
                    // file with the same zip component.
                    zipManager.Active = false;
                }

                try
                {
                    // The backup is no longer needed once extraction has succeeded.
                    if (exists)
                    {
                        Directory.Delete(pathToDeviceDirectory + "Backup", true);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to install device package.");
                }

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                p += pStep;
                worker.ReportProgress((int) p);

                // Reached only when the download and extraction succeeded, so a failed model is
                // never stamped as installed.
                updList.Add(model);
            }

            worker.ReportProgress(100);

            e.Result = updList;
        }

        private void UpdatesDownloadingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressControl.ultraProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread. For each installed model it drops the model from the pending
        /// lists and records the feed's PubDate as its stamp. It then stores the list, rereads the
        /// installed phones, and rebuilds the view. On cancel or error it only resets the panel,
        /// and nothing is stored.
        /// </summary>
        private void UpdatesDownloaded(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                UpdatePanel(State.UpdatesReadyToInstall);
            }
            else
            {
                var updList = (List<Model>) e.Result;

                foreach (var model in updList)
                {
                    installedDevices.Remove(model.Name);
                    newDevices.Remove(model.Name);
                    updatedDevices.Remove(model.Name);
                    // Storing the feed's stamp makes the next check see this model as current
                    // until the feed publishes a later one.
                    properties.SetProperty(model.Name, model.PubDate);
                }

                try
                {
                    using (FileStream s = File.Create(pathToDeviceListProperties))
                    {
                        properties.Store(s, null);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.StackTrace);
                }

                // Newly extracted folders may carry a platform file, so the installed-phones map
                // is refreshed.
                PopulateInstalledPhones();

                FillDevicesList();

                UpdatePanel(State.UpdatesReadyToInstall);

                progressControl.Hide();
            }
        }

        /// <summary>
        /// Only requests cancellation; the worker stops at its next check. The button is disabled
        /// so a second click does nothing.
        /// </summary>
        private void BackgroundOperationCanceled(object sender, EventArgs e)
        {
            backgroundWorker.CancelAsync();
            progressControl.cancelButton.Enabled = false;
        }

        /// <summary>
        /// Locks the check state of installed items.
        /// </summary>
        private void devicesListView_ItemCheckStateChanging(object sender, ItemCheckStateChangingEventArgs e)
        {
            if (e.Item.Group.Key == GroupNameDevicesInstalled)
            {
                e.Cancel = true;
            }
        }

        private void devicesListView_ItemCheckStateChanged(object sender, ItemCheckStateChangedEventArgs e)
        {
            // Setting CheckState here would raise selectAllCheckEditor_CheckedChanged, which would
            // recheck every item, so that handler is detached until the finally block.
            selectAllCheckEditor.CheckedChanged -= selectAllCheckEditor_CheckedChanged;

            try
            {
                // Drives the select-all box from the count. For example, with 2 new and 1 updated
                // model, 0 checked gives unchecked, 3 gives checked, and 1 or 2 gives
                // indeterminate. Install is enabled whenever the count is above zero.
                int count = GetCheckedCount();
                if (count == 0)
                {
                    selectAllCheckEditor.CheckState = CheckState.Unchecked;
                    installButton.Enabled = false;
                }
                else if (count == newDevices.Count + updatedDevices.Count)
                {
                    selectAllCheckEditor.CheckState = CheckState.Checked;
                    installButton.Enabled = true;
                }
                else
                {
                    selectAllCheckEditor.CheckState = CheckState.Indeterminate;
                    installButton.Enabled = true;
                }
            }
            finally
            {
                selectAllCheckEditor.CheckedChanged += selectAllCheckEditor_CheckedChanged;
            }
        }

        /// <summary>
        /// Checks or unchecks every item that is not installed. The item handler is detached
        /// meanwhile, so it does not recompute the select-all state after each item.
        /// </summary>
        private void selectAllCheckEditor_CheckedChanged(object sender, EventArgs e)
        {
            devicesListView.ItemCheckStateChanged -= devicesListView_ItemCheckStateChanged;

            try
            {
                foreach (UltraListViewItem item in devicesListView.Items)
                {
                    if (item.Group.Key == GroupNameDevicesInstalled)
                        continue;

                    item.CheckState = selectAllCheckEditor.Checked ? CheckState.Checked : CheckState.Unchecked;
                }
                // Unchecking select-all always disables Install; checking it enables Install only
                // if some item was actually checked.
                installButton.Enabled = selectAllCheckEditor.Checked && GetCheckedCount() > 0;
            }
            finally
            {
                devicesListView.ItemCheckStateChanged += devicesListView_ItemCheckStateChanged;
            }
        }

        /// <summary>
        /// Sets the Devices tab's buttons, list, progress panel and Close button for one step of
        /// the update flow. During UpdatesListLoading and UpdatesInstalling the Close button is
        /// disabled, and OnClosing uses that to refuse closing. Each state also refreshes the
        /// footer counts.
        /// </summary>
        private void UpdatePanel(State state)
        {
            switch (state)
            {
                case State.DevicesListLoading:
                    {
                        headerLabel.Text = "Press the 'Update' button to check updates.";
                        footerLabel.Text = string.Format(FormatStringFooter, properties.Count, updatedDevices.Count,
                                                         newDevices.Count);
                        updateButton.Enabled = false;
                        installButton.Enabled = false;
                        selectAllCheckEditor.Enabled = false;
                        devicesListView.Enabled = false;

                        // While the devices list loads, no progress panel is shown; the list and
                        // buttons are only disabled.
                        progressControl.Visible = false;

                        ultraButtonOk.Enabled = true;

                        break;
                    }
                case State.Initial:
                    {
                        headerLabel.Text = "Press the 'Update' button to check updates.";
                        footerLabel.Text = string.Format(FormatStringFooter, properties.Count, updatedDevices.Count,
                                                         newDevices.Count);
                        updateButton.Enabled = true;
                        installButton.Enabled = false;
                        selectAllCheckEditor.Enabled = false;
                        devicesListView.Enabled = true;

                        progressControl.Visible = false;

                        ultraButtonOk.Enabled = true;

                        break;
                    }
                case State.UpdatesListLoading:
                    {
                        headerLabel.Text = "Press the 'Update' button to check updates.";
                        footerLabel.Text = string.Format(FormatStringFooter, properties.Count, updatedDevices.Count,
                                                         newDevices.Count);
                        updateButton.Enabled = false;
                        installButton.Enabled = false;
                        selectAllCheckEditor.Enabled = false;
                        devicesListView.Enabled = false;

                        progressControl.cancelButton.Enabled = true;
                        // The mode argument distinguishes the check (true) from the install
                        // (false) below; the progress control's handling of it is not visible
                        // here.
                        progressControl.SetMode(true);
                        progressControl.Visible = true;

                        ultraButtonOk.Enabled = false;

                        break;
                    }
                case State.UpdatesReadyToInstall:
                    {
                        headerLabel.Text = "Press the 'Update' button to check updates.";
                        footerLabel.Text = string.Format(FormatStringFooter, properties.Count, updatedDevices.Count,
                                                         newDevices.Count);
                        updateButton.Enabled = true;
                        // Install is enabled only when updates exist, because updated items start
                        // checked and new ones do not.
                        installButton.Enabled = updatedDevices.Count > 0;
                        selectAllCheckEditor.Enabled = updatedDevices.Count > 0 || newDevices.Count > 0;
                        devicesListView.Enabled = true;

                        progressControl.Visible = false;

                        ultraButtonOk.Enabled = true;

                        break;
                    }
                case State.UpdatesInstalling:
                    {
                        headerLabel.Text = "Press the 'Update' button to check updates.";
                        footerLabel.Text = string.Format(FormatStringFooter, properties.Count, updatedDevices.Count,
                                                         newDevices.Count);
                        updateButton.Enabled = false;
                        installButton.Enabled = false;
                        selectAllCheckEditor.Enabled = false;
                        devicesListView.Enabled = false;

                        progressControl.cancelButton.Enabled = true;
                        progressControl.SetMode(false);
                        progressControl.Visible = true;

                        ultraButtonOk.Enabled = false;

                        break;
                    }
            }
        }

        /// <summary>
        /// Counts checked items outside the installed group, that is, the new and updated packages
        /// the user chose.
        /// </summary>
        private int GetCheckedCount()
        {
            int count = 0;

            foreach (UltraListViewItem item in devicesListView.Items)
            {
                if (item.Group.Key == GroupNameDevicesInstalled)
                    continue;

                if (item.CheckState == CheckState.Checked)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Accepts a name only if it contains no invalid file name characters and its full path has
        /// the devices directory as its direct parent. For example, "Foo" resolves to
        /// ...\devices\Foo, whose parent is the base, so it passes. ".." resolves to the parent of
        /// devices, whose own parent is not the base, so it fails. The comparison ignores case.
        /// </summary>
        private bool IsDeviceDirectoryName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;
            var baseDir = Path.GetFullPath(pathToDeviceDirectory).TrimEnd(Path.DirectorySeparatorChar);
            var target = Path.GetFullPath(pathToDeviceDirectory + name).TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(Path.GetDirectoryName(target), baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same fixed-width form that FillDevicesList parses and UpdatesCheck compares ordinally.
        /// </summary>
        private static String GetClockString(DateTime time)
        {
            return time.ToString("yyyyMMdd HHmmss");
        }

        /// <summary>
        /// Returns the whole response body as text, or null on any failure.
        /// </summary>
        private static String GetXmlFromUrl(string url)
        {
            string result;

            try
            {
                var request = (HttpWebRequest) WebRequest.Create(url);
                request.Timeout = ImageRequestTimeout;
                request.ReadWriteTimeout = ImageRequestReadWriteTimeout;
                var response = (HttpWebResponse) request.GetResponse();
                var reader = new StreamReader(response.GetResponseStream());
                result = reader.ReadToEnd();
            }
            catch (Exception)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Returns the downloaded picture, or null on any failure; callers then use the default
        /// icon.
        /// </summary>
        private Image GetImageFromUrl(string url)
        {
            Image image;

            try
            {
                var request = (HttpWebRequest) WebRequest.Create(url);
                request.Timeout = ImageRequestTimeout;
                request.ReadWriteTimeout = ImageRequestReadWriteTimeout;
                var response = (HttpWebResponse) request.GetResponse();
                // The response is read and closed here: left open, each picture holds one of the
                // few connections to the server, and the package downloads that follow wait.
                var content = new MemoryStream();
                response.GetResponseStream().CopyTo(content);
                response.Close();
                image = Image.FromStream(content);
            }
            catch (Exception)
            {
                image = null;
            }
            return image;
        }

        /// <summary>
        /// Scales by the smaller of the two ratios, so the image fits inside size and keeps its
        /// aspect. For example, 64×48 into 32×32 gives ratios 0.5 and 0.667, so the result is
        /// 32×24.
        /// </summary>
        private static Image ResizeImage(Image imgToResize, Size size)
        {
            //Get the image current width
            int sourceWidth = imgToResize.Width;
            //Get the image current height
            int sourceHeight = imgToResize.Height;
            float nPercent;
            float nPercentW = (size.Width/(float) sourceWidth);
            float nPercentH = (size.Height/(float) sourceHeight);
            nPercent = Math.Min(nPercentW, nPercentH);

            //Calulate  width with new desired size
            var destWidth = (int)(sourceWidth * nPercent);
            //Calculate height with new desired size
            var destHeight = (int)(sourceHeight * nPercent);

            var b = new Bitmap(destWidth, destHeight);

            Graphics graphics = Graphics.FromImage(b);

            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.Clear(Color.Transparent);
            // Draw image with new width and height
            graphics.DrawImage(imgToResize, 0, 0, destWidth, destHeight);

            graphics.Dispose();

            return b;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the designer's component container, which holds devicesImageList, before the
        /// base dialog cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private UltraLabel ulRemotePort;
        protected UltraComboEditor ucePhone;
        protected UltraLabel ulPhone;
        private UltraButton ultraButtonOk;
        private UltraNumericEditor uneRemotePort;
        private UltraCheckEditor runOnStartupCheckEditor;
        private UltraNumericEditor maxFileSizeUNE;
        private UltraCheckEditor limitFileSizeUCE;
        private UltraCheckEditor truncateFileUCE;
        public RadioButton handsetConDisconRB;
        public RadioButton applicationStartFinishRB;
        private UltraCheckEditor autoSaveUCE;
        private UltraExpandableGroupBox ultraExpandableGroupBox1;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private UltraCheckEditor useFilePostfixNameUCE;
        private UltraTextEditor defFileNameUTE;
        private UltraLabel defFileNameUL;
        private UltraButton browseUB;
        private UltraTextEditor defOutpuFolderUTE;
        private UltraLabel defOutpuFolderUL;
        private UltraExpandableGroupBox logFileUEGB;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private UltraButton defaultUB;
        private UltraExpandableGroupBox logWindowUEGB;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private UltraNumericEditor maxViewLinesCountUNE;
        private UltraCheckEditor clearViewLinesOnHndDisconUCE;
        private UltraCheckEditor clearViewLinesOnHndConUCE;
        private UltraCheckEditor limitViewLinesUCE;
        private UltraExpandableGroupBox ultraExpandableGroupBox2;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private UltraExpandableGroupBox ultraExpandableGroupBox3;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
        private FolderBrowserDialog fbdQXDMDatabase;
        private UltraTabControl ultraTabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl tabQXDM;
        private UltraCheckEditor runMinimizedCheckEditor;
        private UltraButton importButton;
        private UltraExpandableGroupBox ultraExpandableGroupBox4;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel7;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
        private FolderBrowserDialog folderBrowserDialog;
        private UltraLabel labelDatabaseState;
        private UltraLabel ultraLabel1;
        private UltraNumericEditor uneVerboseLevel;
        private UltraLabel ultraLabel2;
        private UltraCheckEditor checkEditorMVMMode;
        private UltraExpandableGroupBox ultraExpandableGroupBox5;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraLabel footerLabel;
        private UltraButton installButton;
        private UltraCheckEditor selectAllCheckEditor;
        private UltraLabel headerLabel;
        private UltraButton updateButton;
        private UltraListView devicesListView;
        private ImageList devicesImageList;
        private Progress progressControl;
        private ZipForge zipManager;
        private UltraExpandableGroupBox ultraExpandableGroupBox6;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel10;
        private UltraLabel ultraLabel3;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel9;
        private UltraNumericEditor remoteAccessServerPortControl;
        private UltraCheckEditor enableRemoteAccessCheckEditor;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel11;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel12;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel13;
        private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel14;
        private TerminalPropertiesPane terminalPropertiesPane1;

        /// <summary>
        /// Builds the tabs and controls. The order of tabs in AddRange sets the indexes that the
        /// constructor hides. The group keys come from the GroupName constants. The editor ranges
        /// are 0 to 65535 for ports, 0 to 9 for the verbose level, 50 to 1000 view lines, and 1 to
        /// 10 MB of file size. The Close button returns DialogResult.OK and also runs OnOk.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (SettingsTool));
            var appearance = new Appearance();
            var editorButton = new EditorButton(ButtonPhones);
            var ultraListViewGroup = new UltraListViewGroup();
            var ultraListViewGroup1 = new UltraListViewGroup();
            var ultraListViewGroup2 = new UltraListViewGroup();
            var ultraListViewSubItemColumn = new UltraListViewSubItemColumn("");
            var appearance2 = new Appearance();
            var appearance3 = new Appearance();
            var ultraTab = new UltraTab();
            var ultraTab2 = new UltraTab();
            var ultraTab3 = new UltraTab();
            var ultraTab4 = new UltraTab();
            var ultraTab5 = new UltraTab();
            var ultraTab6 = new UltraTab();
            ultraTabPageControl2 = new UltraTabPageControl();
            remoteAccessServerPortControl = new UltraNumericEditor();
            ultraExpandableGroupBox6 = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel10 = new UltraExpandableGroupBoxPanel();
            ultraLabel3 = new Label();
            ultraExpandableGroupBox2 = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel2 = new UltraExpandableGroupBoxPanel();
            enableRemoteAccessCheckEditor = new CheckBox();
            runMinimizedCheckEditor = new CheckBox();
            runOnStartupCheckEditor = new CheckBox();
            ultraTabPageControl1 = new UltraTabPageControl();
            checkEditorMVMMode = new CheckBox();
            ultraExpandableGroupBox5 = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel8 = new UltraExpandableGroupBoxPanel();
            ultraExpandableGroupBox3 = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel5 = new UltraExpandableGroupBoxPanel();
            ulPhone = new Label();
            ucePhone = new UltraComboEditor();
            ultraLabel2 = new Label();
            ultraLabel1 = new Label();
            uneVerboseLevel = new UltraNumericEditor();
            ulRemotePort = new Label();
            uneRemotePort = new UltraNumericEditor();
            ultraTabPageControl5 = new UltraTabPageControl();
            footerLabel = new Label();
            installButton = new UltraButton();
            selectAllCheckEditor = new CheckBox();
            headerLabel = new Label();
            updateButton = new UltraButton();
            devicesListView = new UltraListView();
            progressControl = new Progress();
            ultraTabPageControl3 = new UltraTabPageControl();
            browseUB = new UltraButton();
            defOutpuFolderUTE = new TextBox();
            defaultUB = new UltraButton();
            maxViewLinesCountUNE = new UltraNumericEditor();
            logWindowUEGB = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel1 = new UltraExpandableGroupBoxPanel();
            limitViewLinesUCE = new CheckBox();
            clearViewLinesOnHndConUCE = new CheckBox();
            clearViewLinesOnHndDisconUCE = new CheckBox();
            maxFileSizeUNE = new UltraNumericEditor();
            logFileUEGB = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel3 = new UltraExpandableGroupBoxPanel();
            limitFileSizeUCE = new CheckBox();
            defOutpuFolderUL = new Label();
            truncateFileUCE = new CheckBox();
            handsetConDisconRB = new RadioButton();
            applicationStartFinishRB = new RadioButton();
            defFileNameUL = new Label();
            autoSaveUCE = new CheckBox();
            defFileNameUTE = new TextBox();
            ultraExpandableGroupBox1 = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel4 = new UltraExpandableGroupBoxPanel();
            useFilePostfixNameUCE = new CheckBox();
            tabQXDM = new UltraTabPageControl();
            labelDatabaseState = new Label();
            importButton = new UltraButton();
            ultraExpandableGroupBox4 = new UltraExpandableGroupBox();
            ultraExpandableGroupBoxPanel7 = new UltraExpandableGroupBoxPanel();
            ultraTabPageControl4 = new UltraTabPageControl();
            terminalPropertiesPane1 = new TerminalPropertiesPane();
            ultraButtonOk = new UltraButton();
            fbdQXDMDatabase = new FolderBrowserDialog();
            ultraTabControl = new UltraTabControl();
            ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            ultraExpandableGroupBoxPanel6 = new UltraExpandableGroupBoxPanel();
            folderBrowserDialog = new FolderBrowserDialog();
            devicesImageList = new ImageList(components);
            zipManager = new ZipForge();
            ultraExpandableGroupBoxPanel9 = new UltraExpandableGroupBoxPanel();
            ultraExpandableGroupBoxPanel11 = new UltraExpandableGroupBoxPanel();
            ultraExpandableGroupBoxPanel12 = new UltraExpandableGroupBoxPanel();
            ultraExpandableGroupBoxPanel13 = new UltraExpandableGroupBoxPanel();
            ultraExpandableGroupBoxPanel14 = new UltraExpandableGroupBoxPanel();
            ((ISupportInitialize) (errorProvider)).BeginInit();
            ultraTabPageControl2.SuspendLayout();
            ((ISupportInitialize) (remoteAccessServerPortControl)).BeginInit();
            ((ISupportInitialize) (ultraExpandableGroupBox6)).BeginInit();
            ultraExpandableGroupBox6.SuspendLayout();
            ((ISupportInitialize) (ultraExpandableGroupBox2)).BeginInit();
            ultraExpandableGroupBox2.SuspendLayout();
            ultraTabPageControl1.SuspendLayout();
            ((ISupportInitialize) (ultraExpandableGroupBox5)).BeginInit();
            ultraExpandableGroupBox5.SuspendLayout();
            ((ISupportInitialize) (ultraExpandableGroupBox3)).BeginInit();
            ultraExpandableGroupBox3.SuspendLayout();
            ((ISupportInitialize) (ucePhone)).BeginInit();
            ((ISupportInitialize) (uneVerboseLevel)).BeginInit();
            ((ISupportInitialize) (uneRemotePort)).BeginInit();
            ultraTabPageControl5.SuspendLayout();
            ((ISupportInitialize) (devicesListView)).BeginInit();
            ultraTabPageControl3.SuspendLayout();
            ((ISupportInitialize) (defOutpuFolderUTE)).BeginInit();
            ((ISupportInitialize) (maxViewLinesCountUNE)).BeginInit();
            ((ISupportInitialize) (logWindowUEGB)).BeginInit();
            logWindowUEGB.SuspendLayout();
            ((ISupportInitialize) (maxFileSizeUNE)).BeginInit();
            ((ISupportInitialize) (logFileUEGB)).BeginInit();
            logFileUEGB.SuspendLayout();
            ((ISupportInitialize) (defFileNameUTE)).BeginInit();
            ((ISupportInitialize) (ultraExpandableGroupBox1)).BeginInit();
            ultraExpandableGroupBox1.SuspendLayout();
            tabQXDM.SuspendLayout();
            ((ISupportInitialize) (ultraExpandableGroupBox4)).BeginInit();
            ultraExpandableGroupBox4.SuspendLayout();
            ultraTabPageControl4.SuspendLayout();
            ((ISupportInitialize) (ultraTabControl)).BeginInit();
            ultraTabControl.SuspendLayout();
            SuspendLayout();
            // 
            // ubHelp
            // 
            ubHelp.Location = new Point(477, 601);
            // 
            // ubOk
            // 
            ubOk.Location = new Point(309, 601);
            // 
            // ubCancel
            // 
            ubCancel.Location = new Point(393, 601);
            // 
            // lBottom
            // 
            lBottom.Location = new Point(12, 595);
            lBottom.Size = new Size(537, 2);
            // 
            // upbLogo
            // 
            upbLogo.Location = new Point(18, 33);
            upbLogo.Visible = false;
            // 
            // ultraTabPageControl2
            // 
            ultraTabPageControl2.Controls.Add(remoteAccessServerPortControl);
            ultraTabPageControl2.Controls.Add(ultraExpandableGroupBox6);
            ultraTabPageControl2.Controls.Add(ultraLabel3);
            ultraTabPageControl2.Controls.Add(ultraExpandableGroupBox2);
            ultraTabPageControl2.Controls.Add(enableRemoteAccessCheckEditor);
            ultraTabPageControl2.Controls.Add(runMinimizedCheckEditor);
            ultraTabPageControl2.Controls.Add(runOnStartupCheckEditor);
            ultraTabPageControl2.Location = new Point(-10000, -10000);
            ultraTabPageControl2.Name = "ultraTabPageControl2";
            ultraTabPageControl2.Size = new Size(400, 326);
            // 
            // remoteAccessServerPortControl
            // 
            remoteAccessServerPortControl.Location = new Point(100, 128);
            remoteAccessServerPortControl.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            remoteAccessServerPortControl.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            remoteAccessServerPortControl.MaskInput = "nnnnn";
            remoteAccessServerPortControl.MaxValue = 65535;
            remoteAccessServerPortControl.MinValue = 0;
            remoteAccessServerPortControl.Name = "remoteAccessServerPortControl";
            remoteAccessServerPortControl.Size = new Size(93, 22);
            remoteAccessServerPortControl.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            remoteAccessServerPortControl.TabIndex = 27;
            remoteAccessServerPortControl.Value = 5000;
            // 
            // ultraExpandableGroupBox6
            // 
            ultraExpandableGroupBox6.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            ultraExpandableGroupBox6.Controls.Add(ultraExpandableGroupBoxPanel10);
            ultraExpandableGroupBox6.Expanded = false;
            ultraExpandableGroupBox6.ExpandedSize = new Size(377, 185);
            ultraExpandableGroupBox6.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            ultraExpandableGroupBox6.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            ultraExpandableGroupBox6.Location = new Point(12, 84);
            ultraExpandableGroupBox6.Name = "ultraExpandableGroupBox6";
            ultraExpandableGroupBox6.Size = new Size(377, 21);
            ultraExpandableGroupBox6.TabIndex = 25;
            ultraExpandableGroupBox6.TabStop = false;
            ultraExpandableGroupBox6.Text = "Remote Access";
            // 
            // ultraExpandableGroupBoxPanel10
            // 
            ultraExpandableGroupBoxPanel10.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel10.Name = "ultraExpandableGroupBoxPanel10";
            ultraExpandableGroupBoxPanel10.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel10.TabIndex = 0;
            ultraExpandableGroupBoxPanel10.Visible = false;
            // 
            // ultraLabel3
            // 
            appearance.TextVAlignAsString = "Middle";
            ultraLabel3.Appearance = appearance;
            ultraLabel3.Location = new Point(24, 130);
            ultraLabel3.Name = "ultraLabel3";
            ultraLabel3.Size = new Size(70, 20);
            ultraLabel3.TabIndex = 24;
            ultraLabel3.Text = "Server Port";
            // 
            // ultraExpandableGroupBox2
            // 
            ultraExpandableGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            ultraExpandableGroupBox2.Controls.Add(ultraExpandableGroupBoxPanel2);
            ultraExpandableGroupBox2.Expanded = false;
            ultraExpandableGroupBox2.ExpandedSize = new Size(377, 185);
            ultraExpandableGroupBox2.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            ultraExpandableGroupBox2.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            ultraExpandableGroupBox2.Location = new Point(12, 12);
            ultraExpandableGroupBox2.Name = "ultraExpandableGroupBox2";
            ultraExpandableGroupBox2.Size = new Size(377, 21);
            ultraExpandableGroupBox2.TabIndex = 22;
            ultraExpandableGroupBox2.TabStop = false;
            ultraExpandableGroupBox2.Text = "Misc";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            ultraExpandableGroupBoxPanel2.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            ultraExpandableGroupBoxPanel2.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel2.TabIndex = 0;
            ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // enableRemoteAccessCheckEditor
            // 
            enableRemoteAccessCheckEditor.Location = new Point(24, 104);
            enableRemoteAccessCheckEditor.Name = "enableRemoteAccessCheckEditor";
            enableRemoteAccessCheckEditor.Size = new Size(281, 20);
            enableRemoteAccessCheckEditor.TabIndex = 7;
            enableRemoteAccessCheckEditor.Text = "Enable remote access";
            enableRemoteAccessCheckEditor.CheckedChanged += enableRemoteAccessCheckEditor_CheckedChanged;
            // 
            // runMinimizedCheckEditor
            // 
            runMinimizedCheckEditor.Location = new Point(24, 58);
            runMinimizedCheckEditor.Name = "runMinimizedCheckEditor";
            runMinimizedCheckEditor.Size = new Size(281, 20);
            runMinimizedCheckEditor.TabIndex = 7;
            runMinimizedCheckEditor.Text = "Run minimized";
            runMinimizedCheckEditor.CheckedChanged += ultraCheckEditor_CheckedChanged;
            // 
            // runOnStartupCheckEditor
            // 
            runOnStartupCheckEditor.Location = new Point(24, 32);
            runOnStartupCheckEditor.Name = "runOnStartupCheckEditor";
            runOnStartupCheckEditor.Size = new Size(281, 20);
            runOnStartupCheckEditor.TabIndex = 7;
            runOnStartupCheckEditor.Text = "Run on Windows startup";
            runOnStartupCheckEditor.CheckedChanged += ultraCheckEditor_CheckedChanged;
            // 
            // ultraTabPageControl1
            // 
            ultraTabPageControl1.Controls.Add(checkEditorMVMMode);
            ultraTabPageControl1.Controls.Add(ultraExpandableGroupBox5);
            ultraTabPageControl1.Controls.Add(ultraExpandableGroupBox3);
            ultraTabPageControl1.Controls.Add(ulPhone);
            ultraTabPageControl1.Controls.Add(ucePhone);
            ultraTabPageControl1.Controls.Add(ultraLabel2);
            ultraTabPageControl1.Controls.Add(ultraLabel1);
            ultraTabPageControl1.Controls.Add(uneVerboseLevel);
            ultraTabPageControl1.Controls.Add(ulRemotePort);
            ultraTabPageControl1.Controls.Add(uneRemotePort);
            ultraTabPageControl1.Location = new Point(-10000, -10000);
            ultraTabPageControl1.Name = "ultraTabPageControl1";
            ultraTabPageControl1.Size = new Size(400, 326);
            // 
            // checkEditorMVMMode
            // 
            checkEditorMVMMode.Checked = true;
            checkEditorMVMMode.CheckState = CheckState.Checked;
            checkEditorMVMMode.Location = new Point(24, 194);
            checkEditorMVMMode.Name = "checkEditorMVMMode";
            checkEditorMVMMode.Size = new Size(365, 20);
            checkEditorMVMMode.TabIndex = 23;
            checkEditorMVMMode.Text = "Enable support for Multitasking VM.";
            // 
            // ultraExpandableGroupBox5
            // 
            ultraExpandableGroupBox5.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            ultraExpandableGroupBox5.Controls.Add(ultraExpandableGroupBoxPanel8);
            ultraExpandableGroupBox5.Expanded = false;
            ultraExpandableGroupBox5.ExpandedSize = new Size(377, 185);
            ultraExpandableGroupBox5.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            ultraExpandableGroupBox5.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            ultraExpandableGroupBox5.Location = new Point(12, 63);
            ultraExpandableGroupBox5.Name = "ultraExpandableGroupBox5";
            ultraExpandableGroupBox5.Size = new Size(377, 21);
            ultraExpandableGroupBox5.TabIndex = 22;
            ultraExpandableGroupBox5.TabStop = false;
            ultraExpandableGroupBox5.Text = "KDP Options";
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            ultraExpandableGroupBoxPanel8.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            ultraExpandableGroupBoxPanel8.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel8.TabIndex = 0;
            ultraExpandableGroupBoxPanel8.Visible = false;
            // 
            // ultraExpandableGroupBox3
            // 
            ultraExpandableGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            ultraExpandableGroupBox3.Controls.Add(ultraExpandableGroupBoxPanel5);
            ultraExpandableGroupBox3.Expanded = false;
            ultraExpandableGroupBox3.ExpandedSize = new Size(377, 185);
            ultraExpandableGroupBox3.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            ultraExpandableGroupBox3.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            ultraExpandableGroupBox3.Location = new Point(12, 12);
            ultraExpandableGroupBox3.Name = "ultraExpandableGroupBox3";
            ultraExpandableGroupBox3.Size = new Size(377, 21);
            ultraExpandableGroupBox3.TabIndex = 22;
            ultraExpandableGroupBox3.TabStop = false;
            ultraExpandableGroupBox3.Text = "Connection";
            // 
            // ultraExpandableGroupBoxPanel5
            // 
            ultraExpandableGroupBoxPanel5.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
            ultraExpandableGroupBoxPanel5.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel5.TabIndex = 0;
            ultraExpandableGroupBoxPanel5.Visible = false;
            // 
            // ulPhone
            // 
            ulPhone.Location = new Point(24, 39);
            ulPhone.Name = "ulPhone";
            ulPhone.Size = new Size(71, 20);
            ulPhone.TabIndex = 4;
            ulPhone.Text = "Target Phone";
            // 
            // ucePhone
            // 
            ucePhone.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            editorButton.ButtonStyle = UIElementButtonStyle.Button3D;
            editorButton.Key = ButtonPhones;
            editorButton.Text = "...";
            ucePhone.ButtonsRight.Add(editorButton);
            ucePhone.DropDownStyle = DropDownStyle.DropDownList;
            ucePhone.Location = new Point(121, 35);
            ucePhone.Name = "ucePhone";
            ucePhone.Size = new Size(201, 22);
            ucePhone.SortStyle = ValueListSortStyle.Ascending;
            ucePhone.TabIndex = 2;
            ucePhone.ValueChanged += ucePhone_ValueChanged;
            ucePhone.EditorButtonClick += ucePhone_EditorButtonClick;
            // 
            // ultraLabel2
            // 
            ultraLabel2.Location = new Point(166, 120);
            ultraLabel2.Name = "ultraLabel2";
            ultraLabel2.Size = new Size(223, 68);
            ultraLabel2.TabIndex = 5;
            ultraLabel2.Text = "Turns on verbose mode. \"Level\" specifies the amount of output, the larger the number the more output that is generated. \"Level\" can be from 1-9. \"Level\" 0 turns off verbose mode.";
            // 
            // ultraLabel1
            // 
            ultraLabel1.Location = new Point(24, 120);
            ultraLabel1.Name = "ultraLabel1";
            ultraLabel1.Size = new Size(94, 20);
            ultraLabel1.TabIndex = 5;
            ultraLabel1.Text = "KDP verbose level";
            // 
            // uneVerboseLevel
            // 
            uneVerboseLevel.Location = new Point(121, 116);
            uneVerboseLevel.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            uneVerboseLevel.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            uneVerboseLevel.MaskInput = "n";
            uneVerboseLevel.MaxValue = 9;
            uneVerboseLevel.MinValue = 0;
            uneVerboseLevel.Name = "uneVerboseLevel";
            uneVerboseLevel.Size = new Size(39, 22);
            uneVerboseLevel.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            uneVerboseLevel.TabIndex = 3;
            uneVerboseLevel.Value = 3;
            // 
            // ulRemotePort
            // 
            ulRemotePort.Location = new Point(24, 90);
            ulRemotePort.Name = "ulRemotePort";
            ulRemotePort.Size = new Size(60, 20);
            ulRemotePort.TabIndex = 5;
            ulRemotePort.Text = "Server Port";
            // 
            // uneRemotePort
            // 
            uneRemotePort.Location = new Point(121, 86);
            uneRemotePort.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            uneRemotePort.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            uneRemotePort.MaskInput = "nnnnn";
            uneRemotePort.MaxValue = 65535;
            uneRemotePort.MinValue = 0;
            uneRemotePort.Name = "uneRemotePort";
            uneRemotePort.Size = new Size(93, 22);
            uneRemotePort.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            uneRemotePort.TabIndex = 3;
            uneRemotePort.Value = 5000;
            // 
            // ultraTabPageControl5
            // 
            ultraTabPageControl5.Controls.Add(footerLabel);
            ultraTabPageControl5.Controls.Add(installButton);
            ultraTabPageControl5.Controls.Add(selectAllCheckEditor);
            ultraTabPageControl5.Controls.Add(headerLabel);
            ultraTabPageControl5.Controls.Add(updateButton);
            ultraTabPageControl5.Controls.Add(devicesListView);
            ultraTabPageControl5.Controls.Add(progressControl);
            ultraTabPageControl5.Location = new Point(1, 23);
            ultraTabPageControl5.Name = "ultraTabPageControl5";
            ultraTabPageControl5.Size = new Size(400, 326);
            // 
            // footerLabel
            // 
            footerLabel.Location = new Point(12, 287);
            footerLabel.Name = "footerLabel";
            footerLabel.Size = new Size(169, 32);
            footerLabel.TabIndex = 10;
            // 
            // installButton
            // 
            installButton.Location = new Point(313, 287);
            installButton.Name = "installButton";
            installButton.Size = new Size(75, 23);
            installButton.TabIndex = 8;
            installButton.Text = "Install";
            installButton.Click += installButton_Click;
            // 
            // selectAllCheckEditor
            // 
            selectAllCheckEditor.Location = new Point(187, 287);
            selectAllCheckEditor.Name = "selectAllCheckEditor";
            selectAllCheckEditor.Size = new Size(120, 20);
            selectAllCheckEditor.TabIndex = 9;
            selectAllCheckEditor.Text = "Select/Deselect All";
            selectAllCheckEditor.CheckedChanged += selectAllCheckEditor_CheckedChanged;
            // 
            // headerLabel
            // 
            headerLabel.Location = new Point(12, 12);
            headerLabel.Name = "headerLabel";
            headerLabel.Size = new Size(295, 23);
            headerLabel.TabIndex = 11;
            // 
            // updateButton
            // 
            updateButton.Location = new Point(313, 12);
            updateButton.Name = "updateButton";
            updateButton.Size = new Size(75, 23);
            updateButton.TabIndex = 6;
            updateButton.Text = "Update";
            updateButton.Click += updateButton_Click;
            // 
            // devicesListView
            // 
            ultraListViewGroup.Key = GroupNameDevicesNew;
            ultraListViewGroup.Text = "New Devices";
            ultraListViewGroup1.Key = GroupNameDevicesUpdated;
            ultraListViewGroup1.Text = "Updated Devices";
            ultraListViewGroup2.Key = GroupNameDevicesInstalled;
            ultraListViewGroup2.Text = "Installed Devices";
            devicesListView.Groups.AddRange(new[] {ultraListViewGroup, ultraListViewGroup1, ultraListViewGroup2});
            devicesListView.Location = new Point(12, 41);
            devicesListView.MainColumn.Sorting = Infragistics.Win.UltraWinListView.Sorting.Ascending;
            devicesListView.MainColumn.Text = "Device";
            devicesListView.MainColumn.Width = 180;
            devicesListView.Name = "devicesListView";
            devicesListView.Size = new Size(376, 240);
            ultraListViewSubItemColumn.Text = "Date";
            ultraListViewSubItemColumn.Width = 140;
            devicesListView.SubItemColumns.AddRange(new[] {ultraListViewSubItemColumn});
            devicesListView.TabIndex = 7;
            devicesListView.Text = "devicesListView";
            devicesListView.View = UltraListViewStyle.Details;
            devicesListView.ViewSettingsDetails.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            devicesListView.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            devicesListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
            devicesListView.ViewSettingsDetails.FullRowSelect = true;
            devicesListView.ViewSettingsDetails.ImageSize = new Size(32, 32);
            devicesListView.ViewSettingsDetails.SubItemTipStyle = Infragistics.Win.UltraWinListView.SubItemTipStyle.Show;
            devicesListView.ItemCheckStateChanging += devicesListView_ItemCheckStateChanging;
            devicesListView.ItemCheckStateChanged += devicesListView_ItemCheckStateChanged;
            // 
            // progressControl
            // 
            progressControl.BackColor = SystemColors.Control;
            progressControl.Location = new Point(50, 113);
            progressControl.MinimumSize = new Size(100, 100);
            progressControl.Name = "progressControl";
            progressControl.Size = new Size(300, 100);
            progressControl.TabIndex = 12;
            // 
            // ultraTabPageControl3
            // 
            ultraTabPageControl3.Controls.Add(browseUB);
            ultraTabPageControl3.Controls.Add(defOutpuFolderUTE);
            ultraTabPageControl3.Controls.Add(defaultUB);
            ultraTabPageControl3.Controls.Add(maxViewLinesCountUNE);
            ultraTabPageControl3.Controls.Add(logWindowUEGB);
            ultraTabPageControl3.Controls.Add(limitViewLinesUCE);
            ultraTabPageControl3.Controls.Add(clearViewLinesOnHndConUCE);
            ultraTabPageControl3.Controls.Add(clearViewLinesOnHndDisconUCE);
            ultraTabPageControl3.Controls.Add(maxFileSizeUNE);
            ultraTabPageControl3.Controls.Add(logFileUEGB);
            ultraTabPageControl3.Controls.Add(limitFileSizeUCE);
            ultraTabPageControl3.Controls.Add(defOutpuFolderUL);
            ultraTabPageControl3.Controls.Add(truncateFileUCE);
            ultraTabPageControl3.Controls.Add(handsetConDisconRB);
            ultraTabPageControl3.Controls.Add(applicationStartFinishRB);
            ultraTabPageControl3.Controls.Add(defFileNameUL);
            ultraTabPageControl3.Controls.Add(autoSaveUCE);
            ultraTabPageControl3.Controls.Add(defFileNameUTE);
            ultraTabPageControl3.Controls.Add(ultraExpandableGroupBox1);
            ultraTabPageControl3.Controls.Add(useFilePostfixNameUCE);
            ultraTabPageControl3.Location = new Point(-10000, -10000);
            ultraTabPageControl3.Name = "ultraTabPageControl3";
            ultraTabPageControl3.Size = new Size(400, 326);
            // 
            // browseUB
            // 
            browseUB.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            helpProvider.SetHelpString(browseUB, "Opens Browse For Folder dialog box");
            browseUB.Location = new Point(317, 130);
            browseUB.Name = "browseUB";
            helpProvider.SetShowHelp(browseUB, true);
            browseUB.Size = new Size(72, 24);
            browseUB.TabIndex = 31;
            browseUB.Text = "Browse...";
            browseUB.Click += browseUB_Click;
            // 
            // defOutpuFolderUTE
            // 
            helpProvider.SetHelpString(defOutpuFolderUTE, "Enter default output folder location");
            defOutpuFolderUTE.Location = new Point(144, 131);
            defOutpuFolderUTE.Name = "defOutpuFolderUTE";
            helpProvider.SetShowHelp(defOutpuFolderUTE, true);
            defOutpuFolderUTE.Size = new Size(164, 22);
            defOutpuFolderUTE.TabIndex = 30;
            defOutpuFolderUTE.Text = "defOutpuFolderUTE";
            defOutpuFolderUTE.Validating += defOutpuFolderUTE_Validating;
            defOutpuFolderUTE.Validated += defOutpuFolderUTE_Validated;
            // 
            // defaultUB
            // 
            defaultUB.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            helpProvider.SetHelpString(defaultUB, "Sets default value of the limit view lines");
            defaultUB.Location = new Point(317, 29);
            defaultUB.Name = "defaultUB";
            helpProvider.SetShowHelp(defaultUB, true);
            defaultUB.Size = new Size(72, 24);
            defaultUB.TabIndex = 25;
            defaultUB.Text = "Default";
            defaultUB.Click += defaultUB_Click;
            // 
            // maxViewLinesCountUNE
            // 
            helpProvider.SetHelpString(maxViewLinesCountUNE, "Specify the limit view lines");
            maxViewLinesCountUNE.Location = new Point(214, 31);
            maxViewLinesCountUNE.MaskInput = "nnnn";
            maxViewLinesCountUNE.MaxValue = 1000;
            maxViewLinesCountUNE.MinValue = 50;
            maxViewLinesCountUNE.Name = "maxViewLinesCountUNE";
            helpProvider.SetShowHelp(maxViewLinesCountUNE, true);
            maxViewLinesCountUNE.Size = new Size(86, 22);
            maxViewLinesCountUNE.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            maxViewLinesCountUNE.TabIndex = 24;
            maxViewLinesCountUNE.Value = 1000;
            // 
            // logWindowUEGB
            // 
            logWindowUEGB.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            logWindowUEGB.Controls.Add(ultraExpandableGroupBoxPanel1);
            logWindowUEGB.Expanded = false;
            logWindowUEGB.ExpandedSize = new Size(377, 185);
            logWindowUEGB.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            logWindowUEGB.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            logWindowUEGB.Location = new Point(12, 12);
            logWindowUEGB.Name = "logWindowUEGB";
            logWindowUEGB.Size = new Size(377, 21);
            logWindowUEGB.TabIndex = 22;
            logWindowUEGB.TabStop = false;
            logWindowUEGB.Text = "Log window";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            ultraExpandableGroupBoxPanel1.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            ultraExpandableGroupBoxPanel1.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel1.TabIndex = 0;
            ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // limitViewLinesUCE
            // 
            helpProvider.SetHelpString(limitViewLinesUCE, "Limit view lines to prevent displaying excessive information");
            limitViewLinesUCE.Location = new Point(24, 33);
            limitViewLinesUCE.Name = "limitViewLinesUCE";
            helpProvider.SetShowHelp(limitViewLinesUCE, true);
            limitViewLinesUCE.Size = new Size(196, 20);
            limitViewLinesUCE.TabIndex = 23;
            limitViewLinesUCE.Text = "Limit view lines (from 50 to 1000)";
            limitViewLinesUCE.CheckedChanged += limitViewLinesUCE_CheckedChanged;
            // 
            // clearViewLinesOnHndConUCE
            // 
            helpProvider.SetHelpString(clearViewLinesOnHndConUCE, "Activates clearing the window on the handset connection event");
            clearViewLinesOnHndConUCE.Location = new Point(24, 60);
            clearViewLinesOnHndConUCE.Name = "clearViewLinesOnHndConUCE";
            helpProvider.SetShowHelp(clearViewLinesOnHndConUCE, true);
            clearViewLinesOnHndConUCE.Size = new Size(357, 20);
            clearViewLinesOnHndConUCE.TabIndex = 26;
            clearViewLinesOnHndConUCE.Text = "Clear on handset connection";
            // 
            // clearViewLinesOnHndDisconUCE
            // 
            helpProvider.SetHelpString(clearViewLinesOnHndDisconUCE, "Activates clearing the window on the handset disconnection event");
            clearViewLinesOnHndDisconUCE.Location = new Point(24, 86);
            clearViewLinesOnHndDisconUCE.Name = "clearViewLinesOnHndDisconUCE";
            helpProvider.SetShowHelp(clearViewLinesOnHndDisconUCE, true);
            clearViewLinesOnHndDisconUCE.Size = new Size(357, 20);
            clearViewLinesOnHndDisconUCE.TabIndex = 27;
            clearViewLinesOnHndDisconUCE.Text = "Clear on handset disconnection";
            // 
            // maxFileSizeUNE
            // 
            helpProvider.SetHelpString(maxFileSizeUNE, "Specify maxmum file size");
            maxFileSizeUNE.Location = new Point(144, 185);
            maxFileSizeUNE.MaskInput = "nn";
            maxFileSizeUNE.MaxValue = 10;
            maxFileSizeUNE.MinValue = 1;
            maxFileSizeUNE.Name = "maxFileSizeUNE";
            helpProvider.SetShowHelp(maxFileSizeUNE, true);
            maxFileSizeUNE.Size = new Size(72, 22);
            maxFileSizeUNE.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            maxFileSizeUNE.TabIndex = 37;
            maxFileSizeUNE.Value = 1;
            // 
            // logFileUEGB
            // 
            logFileUEGB.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            logFileUEGB.Controls.Add(ultraExpandableGroupBoxPanel3);
            logFileUEGB.Expanded = false;
            logFileUEGB.ExpandedSize = new Size(377, 185);
            logFileUEGB.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            logFileUEGB.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            logFileUEGB.Location = new Point(12, 111);
            logFileUEGB.Name = "logFileUEGB";
            logFileUEGB.Size = new Size(377, 21);
            logFileUEGB.TabIndex = 28;
            logFileUEGB.TabStop = false;
            logFileUEGB.Text = "Log file";
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            ultraExpandableGroupBoxPanel3.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            ultraExpandableGroupBoxPanel3.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel3.TabIndex = 0;
            ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // limitFileSizeUCE
            // 
            helpProvider.SetHelpString(limitFileSizeUCE, "Enables limiting maximum file size");
            limitFileSizeUCE.Location = new Point(24, 187);
            limitFileSizeUCE.Name = "limitFileSizeUCE";
            helpProvider.SetShowHelp(limitFileSizeUCE, true);
            limitFileSizeUCE.Size = new Size(114, 20);
            limitFileSizeUCE.TabIndex = 36;
            limitFileSizeUCE.Text = "Limit file size (MB)";
            limitFileSizeUCE.CheckedChanged += limitFileSizeUCE_CheckedChanged;
            // 
            // defOutpuFolderUL
            // 
            defOutpuFolderUL.BorderStyleInner = UIElementBorderStyle.None;
            defOutpuFolderUL.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            defOutpuFolderUL.Location = new Point(24, 135);
            defOutpuFolderUL.Name = "defOutpuFolderUL";
            defOutpuFolderUL.Size = new Size(108, 20);
            defOutpuFolderUL.TabIndex = 29;
            defOutpuFolderUL.Text = "Default output folder";
            // 
            // truncateFileUCE
            // 
            helpProvider.SetHelpString(truncateFileUCE, "Activates truncating file on open");
            truncateFileUCE.Location = new Point(225, 185);
            truncateFileUCE.Name = "truncateFileUCE";
            helpProvider.SetShowHelp(truncateFileUCE, true);
            truncateFileUCE.Size = new Size(130, 20);
            truncateFileUCE.TabIndex = 35;
            truncateFileUCE.Text = "Truncate file on open";
            // 
            // handsetConDisconRB
            // 
            helpProvider.SetHelpString(handsetConDisconRB, "Select event to perform autosave on");
            handsetConDisconRB.Location = new Point(37, 282);
            handsetConDisconRB.Name = "handsetConDisconRB";
            helpProvider.SetShowHelp(handsetConDisconRB, true);
            handsetConDisconRB.Size = new Size(341, 17);
            handsetConDisconRB.TabIndex = 42;
            handsetConDisconRB.Text = "Handset connection/disconnection";
            // 
            // applicationStartFinishRB
            // 
            helpProvider.SetHelpString(applicationStartFinishRB, "Select event to perform autosave on");
            applicationStartFinishRB.Location = new Point(37, 259);
            applicationStartFinishRB.Name = "applicationStartFinishRB";
            helpProvider.SetShowHelp(applicationStartFinishRB, true);
            applicationStartFinishRB.Size = new Size(341, 17);
            applicationStartFinishRB.TabIndex = 40;
            applicationStartFinishRB.Text = "Application start/finish";
            // 
            // defFileNameUL
            // 
            defFileNameUL.BorderStyleInner = UIElementBorderStyle.None;
            defFileNameUL.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            defFileNameUL.Location = new Point(24, 161);
            defFileNameUL.Name = "defFileNameUL";
            defFileNameUL.Size = new Size(108, 20);
            defFileNameUL.TabIndex = 32;
            defFileNameUL.Text = "Default file name";
            // 
            // autoSaveUCE
            // 
            helpProvider.SetHelpString(autoSaveUCE, "Enables autosave feature");
            autoSaveUCE.Location = new Point(24, 233);
            autoSaveUCE.Name = "autoSaveUCE";
            helpProvider.SetShowHelp(autoSaveUCE, true);
            autoSaveUCE.Size = new Size(357, 20);
            autoSaveUCE.TabIndex = 39;
            autoSaveUCE.Text = "Automatic file open/close on";
            autoSaveUCE.CheckedChanged += autoSaveUCE_CheckedChanged;
            // 
            // defFileNameUTE
            // 
            helpProvider.SetHelpString(defFileNameUTE, "Enter the log file name");
            defFileNameUTE.Location = new Point(144, 158);
            defFileNameUTE.Name = "defFileNameUTE";
            helpProvider.SetShowHelp(defFileNameUTE, true);
            defFileNameUTE.Size = new Size(72, 22);
            defFileNameUTE.TabIndex = 33;
            defFileNameUTE.Text = "defFileNameUTE";
            defFileNameUTE.Validating += defFileNameUTE_Validating;
            defFileNameUTE.Validated += defFileNameUTE_Validated;
            // 
            // ultraExpandableGroupBox1
            // 
            ultraExpandableGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            ultraExpandableGroupBox1.Controls.Add(ultraExpandableGroupBoxPanel4);
            ultraExpandableGroupBox1.Expanded = false;
            ultraExpandableGroupBox1.ExpandedSize = new Size(377, 185);
            ultraExpandableGroupBox1.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            ultraExpandableGroupBox1.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            ultraExpandableGroupBox1.Location = new Point(12, 213);
            ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            ultraExpandableGroupBox1.Size = new Size(377, 21);
            ultraExpandableGroupBox1.TabIndex = 38;
            ultraExpandableGroupBox1.TabStop = false;
            ultraExpandableGroupBox1.Text = "Log autosave";
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            ultraExpandableGroupBoxPanel4.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            ultraExpandableGroupBoxPanel4.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel4.TabIndex = 0;
            ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // useFilePostfixNameUCE
            // 
            helpProvider.SetHelpString(useFilePostfixNameUCE, "Activates adding postfix to the file name");
            useFilePostfixNameUCE.Location = new Point(225, 157);
            useFilePostfixNameUCE.Name = "useFilePostfixNameUCE";
            helpProvider.SetShowHelp(useFilePostfixNameUCE, true);
            useFilePostfixNameUCE.Size = new Size(164, 20);
            useFilePostfixNameUCE.TabIndex = 34;
            useFilePostfixNameUCE.Text = "Postfix (_yymmdd_hhmmss)";
            useFilePostfixNameUCE.CheckedChanged += useFilePostfixNameUCE_CheckedChanged;
            // 
            // tabQXDM
            // 
            tabQXDM.Controls.Add(labelDatabaseState);
            tabQXDM.Controls.Add(importButton);
            tabQXDM.Controls.Add(ultraExpandableGroupBox4);
            tabQXDM.Location = new Point(-10000, -10000);
            tabQXDM.Name = "tabQXDM";
            tabQXDM.Size = new Size(400, 326);
            // 
            // labelDatabaseState
            // 
            appearance2.TextVAlignAsString = "Middle";
            labelDatabaseState.Appearance = appearance2;
            labelDatabaseState.Location = new Point(24, 32);
            labelDatabaseState.Name = "labelDatabaseState";
            labelDatabaseState.Size = new Size(365, 23);
            labelDatabaseState.TabIndex = 25;
            // 
            // importButton
            // 
            importButton.Location = new Point(24, 61);
            importButton.Name = "importButton";
            importButton.Size = new Size(75, 23);
            importButton.TabIndex = 24;
            importButton.Text = "Import";
            importButton.Click += importButton_Click;
            // 
            // ultraExpandableGroupBox4
            // 
            ultraExpandableGroupBox4.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
            ultraExpandableGroupBox4.Controls.Add(ultraExpandableGroupBoxPanel7);
            ultraExpandableGroupBox4.Expanded = false;
            ultraExpandableGroupBox4.ExpandedSize = new Size(377, 185);
            ultraExpandableGroupBox4.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            ultraExpandableGroupBox4.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            ultraExpandableGroupBox4.Location = new Point(12, 12);
            ultraExpandableGroupBox4.Name = "ultraExpandableGroupBox4";
            ultraExpandableGroupBox4.Size = new Size(377, 21);
            ultraExpandableGroupBox4.TabIndex = 23;
            ultraExpandableGroupBox4.TabStop = false;
            ultraExpandableGroupBox4.Text = "Database";
            // 
            // ultraExpandableGroupBoxPanel7
            // 
            ultraExpandableGroupBoxPanel7.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel7.Name = "ultraExpandableGroupBoxPanel7";
            ultraExpandableGroupBoxPanel7.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel7.TabIndex = 0;
            ultraExpandableGroupBoxPanel7.Visible = false;
            // 
            // ultraTabPageControl4
            // 
            ultraTabPageControl4.Controls.Add(terminalPropertiesPane1);
            ultraTabPageControl4.Location = new Point(-10000, -10000);
            ultraTabPageControl4.Name = "ultraTabPageControl4";
            ultraTabPageControl4.Size = new Size(400, 326);
            // 
            // terminalPropertiesPane1
            // 
            terminalPropertiesPane1.AutoValidate = AutoValidate.EnableAllowFocusChange;
            terminalPropertiesPane1.Font = new Font("Tahoma", 8.25f);
            terminalPropertiesPane1.Location = new Point(12, 12);
            terminalPropertiesPane1.Name = "terminalPropertiesPane1";
            terminalPropertiesPane1.Size = new Size(377, 300);
            terminalPropertiesPane1.TabIndex = 0;
            // 
            // ultraButtonOk
            // 
            ultraButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ultraButtonOk.DialogResult = DialogResult.OK;
            ultraButtonOk.Location = new Point(336, 373);
            ultraButtonOk.Name = "ultraButtonOk";
            ultraButtonOk.Size = new Size(75, 23);
            ultraButtonOk.TabIndex = 1;
            ultraButtonOk.Text = "Close";
            ultraButtonOk.Click += OnOk;
            // 
            // fbdQXDMDatabase
            // 
            fbdQXDMDatabase.Description = "Select Folder Containing QXDM Database Files to Open";
            fbdQXDMDatabase.ShowNewFolderButton = false;
            // 
            // ultraTabControl
            // 
            ultraTabControl.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            appearance3.BackColor = Color.Transparent;
            ultraTabControl.Appearance = appearance3;
            ultraTabControl.Controls.Add(ultraTabSharedControlsPage1);
            ultraTabControl.Controls.Add(ultraTabPageControl1);
            ultraTabControl.Controls.Add(ultraTabPageControl2);
            ultraTabControl.Controls.Add(ultraTabPageControl3);
            ultraTabControl.Controls.Add(tabQXDM);
            ultraTabControl.Controls.Add(ultraTabPageControl5);
            ultraTabControl.Controls.Add(ultraTabPageControl4);
            ultraTabControl.Location = new Point(10, 12);
            ultraTabControl.Name = "ultraTabControl";
            ultraTabControl.SharedControlsPage = ultraTabSharedControlsPage1;
            ultraTabControl.Size = new Size(404, 352);
            ultraTabControl.TabIndex = 43;
            ultraTab.TabPage = ultraTabPageControl2;
            ultraTab.Text = "General";
            ultraTab2.TabPage = ultraTabPageControl1;
            ultraTab2.Text = "Connection";
            ultraTab3.TabPage = ultraTabPageControl5;
            ultraTab3.Text = "Devices";
            ultraTab4.TabPage = ultraTabPageControl3;
            ultraTab4.Text = "Log View";
            ultraTab5.TabPage = tabQXDM;
            ultraTab5.Text = "QXDM";
            ultraTab6.TabPage = ultraTabPageControl4;
            ultraTab6.Text = "Terminal";
            ultraTabControl.Tabs.AddRange(new[] {ultraTab, ultraTab2, ultraTab3, ultraTab4, ultraTab5, ultraTab6});
            ultraTabControl.UseOsThemes = DefaultableBoolean.True;
            // 
            // ultraTabSharedControlsPage1
            // 
            ultraTabSharedControlsPage1.Location = new Point(-10000, -10000);
            ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            ultraTabSharedControlsPage1.Size = new Size(400, 326);
            // 
            // ultraExpandableGroupBoxPanel6
            // 
            ultraExpandableGroupBoxPanel6.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel6.Name = "ultraExpandableGroupBoxPanel6";
            ultraExpandableGroupBoxPanel6.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel6.TabIndex = 0;
            ultraExpandableGroupBoxPanel6.Visible = false;
            // 
            // folderBrowserDialog
            // 
            folderBrowserDialog.Description = "Select output folder";
            // 
            // devicesImageList
            // 
            devicesImageList.ColorDepth = ColorDepth.Depth32Bit;
            devicesImageList.ImageSize = new Size(32, 32);
            devicesImageList.TransparentColor = Color.Transparent;
            // 
            // zipManager
            // 
            zipManager.Active = false;
            zipManager.BaseDir = "";
            zipManager.CompressionLevel = ComponentAce.Compression.Archiver.CompressionLevel.Fastest;
            zipManager.CompressionMethod = ComponentAce.Compression.Archiver.CompressionMethod.Deflate;
            zipManager.CompressionMode = 1;
            zipManager.EncryptionAlgorithm = ComponentAce.Compression.Archiver.EncryptionAlgorithm.None;
            zipManager.ExtractCorruptedFiles = false;
            zipManager.FileName = "";
            zipManager.InMemory = false;
            zipManager.OpenCorruptedArchives = true;
            zipManager.Password = "";
            zipManager.SFXStub = "";
            zipManager.SpanningMode = ComponentAce.Compression.Archiver.SpanningMode.None;
            zipManager.StoreNTFSTimeStamps = false;
            zipManager.TempDir = null;
            zipManager.UnicodeFilenames = true;
            zipManager.Zip64Mode = ComponentAce.Compression.Archiver.Zip64Mode.Auto;
            // 
            // ultraExpandableGroupBoxPanel9
            // 
            ultraExpandableGroupBoxPanel9.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel9.Name = "ultraExpandableGroupBoxPanel9";
            ultraExpandableGroupBoxPanel9.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel9.TabIndex = 0;
            ultraExpandableGroupBoxPanel9.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel11
            // 
            ultraExpandableGroupBoxPanel11.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel11.Name = "ultraExpandableGroupBoxPanel11";
            ultraExpandableGroupBoxPanel11.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel11.TabIndex = 0;
            ultraExpandableGroupBoxPanel11.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel12
            // 
            ultraExpandableGroupBoxPanel12.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel12.Name = "ultraExpandableGroupBoxPanel12";
            ultraExpandableGroupBoxPanel12.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel12.TabIndex = 0;
            ultraExpandableGroupBoxPanel12.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel13
            // 
            ultraExpandableGroupBoxPanel13.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel13.Name = "ultraExpandableGroupBoxPanel13";
            ultraExpandableGroupBoxPanel13.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel13.TabIndex = 0;
            ultraExpandableGroupBoxPanel13.Visible = false;
            // 
            // ultraExpandableGroupBoxPanel14
            // 
            ultraExpandableGroupBoxPanel14.Location = new Point(-10000, -10000);
            ultraExpandableGroupBoxPanel14.Name = "ultraExpandableGroupBoxPanel14";
            ultraExpandableGroupBoxPanel14.Size = new Size(200, 100);
            ultraExpandableGroupBoxPanel14.TabIndex = 0;
            ultraExpandableGroupBoxPanel14.Visible = false;
            // 
            // SettingsTool
            // 
            AcceptButton = ultraButtonOk;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = null;
            ClientSize = new Size(422, 408);
            Controls.Add(ultraTabControl);
            Controls.Add(ultraButtonOk);
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            Name = "SettingsTool";
            Text = HelpIndex;
            Controls.SetChildIndex(upbLogo, 0);
            Controls.SetChildIndex(ultraButtonOk, 0);
            Controls.SetChildIndex(ubCancel, 0);
            Controls.SetChildIndex(ubOk, 0);
            Controls.SetChildIndex(ubHelp, 0);
            Controls.SetChildIndex(lBottom, 0);
            Controls.SetChildIndex(ultraTabControl, 0);
            ((ISupportInitialize) (errorProvider)).EndInit();
            ultraTabPageControl2.ResumeLayout(false);
            ultraTabPageControl2.PerformLayout();
            ((ISupportInitialize) (remoteAccessServerPortControl)).EndInit();
            ((ISupportInitialize) (ultraExpandableGroupBox6)).EndInit();
            ultraExpandableGroupBox6.ResumeLayout(false);
            ((ISupportInitialize) (ultraExpandableGroupBox2)).EndInit();
            ultraExpandableGroupBox2.ResumeLayout(false);
            ultraTabPageControl1.ResumeLayout(false);
            ultraTabPageControl1.PerformLayout();
            ((ISupportInitialize) (ultraExpandableGroupBox5)).EndInit();
            ultraExpandableGroupBox5.ResumeLayout(false);
            ((ISupportInitialize) (ultraExpandableGroupBox3)).EndInit();
            ultraExpandableGroupBox3.ResumeLayout(false);
            ((ISupportInitialize) (ucePhone)).EndInit();
            ((ISupportInitialize) (uneVerboseLevel)).EndInit();
            ((ISupportInitialize) (uneRemotePort)).EndInit();
            ultraTabPageControl5.ResumeLayout(false);
            ((ISupportInitialize) (devicesListView)).EndInit();
            ultraTabPageControl3.ResumeLayout(false);
            ultraTabPageControl3.PerformLayout();
            ((ISupportInitialize) (defOutpuFolderUTE)).EndInit();
            ((ISupportInitialize) (maxViewLinesCountUNE)).EndInit();
            ((ISupportInitialize) (logWindowUEGB)).EndInit();
            logWindowUEGB.ResumeLayout(false);
            ((ISupportInitialize) (maxFileSizeUNE)).EndInit();
            ((ISupportInitialize) (logFileUEGB)).EndInit();
            logFileUEGB.ResumeLayout(false);
            ((ISupportInitialize) (defFileNameUTE)).EndInit();
            ((ISupportInitialize) (ultraExpandableGroupBox1)).EndInit();
            ultraExpandableGroupBox1.ResumeLayout(false);
            tabQXDM.ResumeLayout(false);
            ((ISupportInitialize) (ultraExpandableGroupBox4)).EndInit();
            ultraExpandableGroupBox4.ResumeLayout(false);
            ultraTabPageControl4.ResumeLayout(false);
            ((ISupportInitialize) (ultraTabControl)).EndInit();
            ultraTabControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
