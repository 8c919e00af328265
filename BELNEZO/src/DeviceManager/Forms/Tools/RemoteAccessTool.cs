/*
 * Shows the machine's local ports in the upper list and a log of remote access connection events
 * in the lower list. Device enumeration runs through connection contexts: DoBindings, called when
 * tool settings load, enumerates the local SerialPhone, and StartEnumRemotePhones enumerates each
 * internet phone's endpoint; every report lands in OnDeviceInfoReceived, which updates the ports
 * view, the per-phone port lists, presentDevices and info, then raises PresentPortsChanged. Proxy
 * port events from CommunicationService are marshalled to the UI thread, fill the Allocation
 * column of matching local ports, and append rows to the connections log.
 * StartEnumRemotePhones/EndEnumRemotePhones and DoBindings/DoUnBindings are meant to be called in
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Configaration;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Services;
using BELNEZO.DeviceManager.Properties;

namespace BELNEZO.DeviceManager.Forms.Tools
{
    public partial class RemoteAccessTool : BaseTool
    {
        #region Constants

        /// <summary>
        /// Keys into portsImageList, registered in InitializeImageList and referenced by item
        /// appearances. The modem, LPT and USB keys also serve as prefixes matched against
        /// upper-cased device class and enumerator strings, and ImageComKey is stripped from port
        /// names in PortNameToNumber, so renaming them changes parsing as well as icons.
        /// </summary>
        private const string ImageEmptyKey = "EMPTY";
        private const string ImageComKey   = "COM";
        private const string ImageLptKey   = "LPT";
        private const string ImageAcpiKey  = "ACPI";
        private const string ImageUsbKey   = "USB";
        private const string ImageModemKey = "MODEM";
        private const string ImagePhoneKey = "PHONE";

        /// <summary>
        /// Sub-item column keys shared with the designer code. ColumnDescriptionKey names the
        /// Description column in the ports view and the Status column in the connections view, so
        /// AddConnectionEvent writes its description text through this key.
        /// </summary>
        private const string ColumnPortnameKey     = "COLUMN_PORTNAME";
        private const string ColumnManufacturerKey = "COLUMN_MANUFACTURER";
        private const string ColumnDescriptionKey  = "COLUMN_DESCRIPTION";
        private const string ColumnAllocationKey   = "COLUMN_ALLOCATION";
        private const string ColumnClientKey       = "COLUMN_CLIENT";
        private const string ColumnPortsKey        = "COLUMN_PORTS";
        private const string ColumnStatusKey       = "COLUMN_STATUS";

        #endregion

        #region Private

        /// <summary>
        /// RemotePhone objects created by StartEnumRemotePhones; EndEnumRemotePhones walks this
        /// list to unhook and destroy their contexts.
        /// </summary>
        private readonly List<IPhone> enumRemotePhones = new List<IPhone>();
        /// <summary>
        /// Port numbers reported present per remote endpoint, keyed by network-order address and
        /// port. A key's presence also marks the endpoint as already enumerated, and
        /// GetPresentPortsList returns null for an endpoint not yet started.
        /// </summary>
        private readonly Dictionary<IPEndPoint, List<int>> presentRemotePorts = new Dictionary<IPEndPoint, List<int>>();
        /// <summary>
        /// Port numbers reported by every non-internet phone context, which in practice is the
        /// local enumeration started in DoBindings.
        /// </summary>
        private readonly List<int> presentPorts = new List<int>();
        /// <summary>
        /// Port number to device info, filled only by CP_PORT_IL contexts; AddConnectionEvent uses
        /// it to find the ports-view row for a proxy event's data and modem lines. Dictionary.Add
        /// throws if the same port number is inserted twice without a delete in between.
        /// </summary>
        private readonly Dictionary<int, cp_dinf> info = new Dictionary<int, cp_dinf>();
        /// <summary>
        /// Every inserted device info from any context, exposed live through PresentDevices;
        /// deletes remove the first entry with the same parsed port number.
        /// </summary>
        private readonly List<cp_dinf> presentDevices = new List<cp_dinf>();

        /// <summary>
        /// The Scroll To state button, looked up by key in the constructor.
        /// </summary>
        private readonly StateButtonTool buttonIsScrollEnabled;
        /// <summary>
        /// Toggled after each logged connection row so row backgrounds alternate between Control
        /// and Window colours; Clear does not reset it.
        /// </summary>
        private bool grayed;
        /// <summary>
        /// When true, each new connection row is made the active item.
        /// </summary>
        private bool isScrollEnabled;
        private readonly SettingsTool settingTool;

        #endregion

        /// <summary>
        /// Local phone whose connection context enumerates this machine's ports in DoBindings and
        /// is closed in DoUnBindings.
        /// </summary>
        private readonly IPhone enumPhone;

        protected override string HelpKeyWord
        {
            get
            {
                return "remote access";
            }
        }

        public IPhone EnumPhone
        {
            get
            {
                return enumPhone;
            }
        }

        public event EventHandler PresentPortsChanged;

        /// <summary>
        /// Copying the delegate to a local first means a subscriber removed between the null check
        /// and the call cannot cause a null reference.
        /// </summary>
        private void InvokePresentPortsChanged(EventArgs e)
        {
            EventHandler handler = PresentPortsChanged;
            if (handler != null)
                handler(this, e);
        }

        #region Helpers

        /// <summary> Запуск перечисления удаленных телефонов </summary>
        public void StartEnumRemotePhones()
        {
            // A missing phone service makes this a silent no-op, while a missing communication
            // service throws.
            PhoneService phoneServ = ApplicationManager.GetService<PhoneService>();
            if (phoneServ == default(PhoneService))
                return;

            CommunicationService commServ = ApplicationManager.GetService<CommunicationService>();
            if (commServ == default(CommunicationService))
                throw new ServiceIsNotInitializedException(typeof(CommunicationService));

            foreach (IPhone phone in phoneServ)
            {
                if (phone.PhoneType != CP_PORT.CP_PORT_IE)
                    continue;

                // remoteAddr is cast to int, byte-swapped, then cast to uint so the long
                // IPEndPoint constructor never receives a sign-extended negative value. On a
                // little-endian machine a remoteAddr held as 0x0A000001 becomes 0x0100000A, which
                // IPAddress reads as 10.0.0.1.
                IPEndPoint key = new IPEndPoint((uint)IPAddress.HostToNetworkOrder((int)phone.PhoneAddress.remoteAddr),
                    phone.PhoneAddress.remotePort);
                // Phones sharing one endpoint are enumerated only once per StartEnum/EndEnum
                // cycle.
                if (presentRemotePorts.ContainsKey(key))
                    continue;

                // add phone
                presentRemotePorts.Add(key, new List<int>());
                // A new RemotePhone owns the enumeration context instead of the listed phone, and
                // is tracked in enumRemotePhones for cleanup.
                RemotePhone remotePhone = new RemotePhone(phone.PhoneAddress.ctype, phone.PhoneAddress.remoteAddr,
                    phone.PhoneAddress.remotePort, 0, 0);
                enumRemotePhones.Add(remotePhone);

                IConnectionCtx ctx = commServ.CreateConnectionCtx(remotePhone);
                // A null context ends the whole method: later phones are not enumerated in this
                // call, and the endpoint entry already added stays in presentRemotePorts.
                if (ctx == default(IConnectionCtx))
                    return;

                // The handler is attached before EnumDevice so reports raised during enumeration
                // reach it.
                ctx.DeviceInfoReceived += OnDeviceInfoReceived;
                ctx.EnumDevice();
            }
        }

        /// <summary> Окончание перечисления удаленных телефонов </summary>
        public void EndEnumRemotePhones()
        {
            PhoneService phoneServ = ApplicationManager.GetService<PhoneService>();
            if (phoneServ == default(PhoneService))
                return;

            CommunicationService commServ = ApplicationManager.GetService<CommunicationService>();
            if (commServ == default(CommunicationService))
                return;

            // Only phones that still hold a connection are unhooked, closed and destroyed.
            foreach (IPhone phone in enumRemotePhones)
            {
                if (phone.Connection != default(IConnectionCtx))
                {
                    phone.Connection.DeviceInfoReceived -= OnDeviceInfoReceived;
                    phone.Connection.CloseDevice();
                    commServ.DestroyConnectionCtx(phone);
                }
            }

            // Clearing presentRemotePorts allows the next StartEnumRemotePhones to enumerate the
            // same endpoints again; until then IsPhonePresent returns false for internet phones.
            enumRemotePhones.Clear();
            presentRemotePorts.Clear();
        }

        #endregion

        #region Toolbar Tools

        public RemoteAccessTool()
        {
            // Must run first: the image list, toolbar tools and labels used below are created
            // here.
            InitializeComponent();

            InitializeImageList();

            settingTool = ApplicationManager.Tools.GetTool<SettingsTool>();
            if (settingTool != default(SettingsTool))
            {
                // Keeps the connections label in step with the configured server port.
                settingTool.RemoteAccessServerPortChanged += OnRemoteAccessServerPortChanged;
            }

            enumPhone = new SerialPhone();

            // The cast throws if the tool key is missing or the tool is not a StateButtonTool.
            buttonIsScrollEnabled = (StateButtonTool)this.toolbarsManager.Tools["TOOL_REMOTE_SCROLLTO"];
        }

        private void InitializeImageList()
        {
            // Images are cleared and re-added under string keys, because list items select their
            // icon by key, not by index.
            portsImageList.Images.Clear();
            portsImageList.ColorDepth = ColorDepth.Depth32Bit;
            portsImageList.ImageSize = new Size(16, 16);
            portsImageList.TransparentColor = Color.Transparent;
            portsImageList.Images.Add(ImageEmptyKey, Resources.PortsListDialog_Empty_16x16);
            portsImageList.Images.Add(ImageComKey, Resources.PortsListDialog_COM_16x16);
            portsImageList.Images.Add(ImageLptKey, Resources.PortsListDialog_LPT_16x16);
            portsImageList.Images.Add(ImageAcpiKey, Resources.PortsListDialog_COM_16x16);
            portsImageList.Images.Add(ImageUsbKey, Resources.PortsListDialog_USB_16x16);
            portsImageList.Images.Add(ImageModemKey, Resources.PortsListDialog_Modem_16x16);
            portsImageList.Images.Add(ImagePhoneKey, Resources.PortsListDialog_Phone_16x16);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Label text is set before base.OnLoad so it is already current when Load handlers
            // run.
            SetPanelText();
            base.OnLoad(e);
        }

        private void SetPanelText()
        {
            if (settingTool == default(SettingsTool))
                return;

            // For a server port of 5000 this reads "  Network connections on 5000 port."; the
            // leading spaces match the designer's label indentation.
            connectionsLabel.Text = string.Format("  Network connections on {0} port.", settingTool.RemoteAccessServerPort);
        }

        private void OnRemoteAccessServerPortChanged(object sender, EventArgs e)
        {
            SetPanelText();
        }

        #endregion

        private static string GetKeyForDeviceInfo(cp_dinf deviceInfo)
        {
            // A device's inst value becomes eight upper-case hex digits, e.g. 0x1A2B gives
            // "00001A2B"; a null info gives "00000000", so the key is never empty and the
            // IsNullOrEmpty checks in callers do not trigger.
            return ((uint)(deviceInfo == default(cp_dinf) ? 0 : deviceInfo.inst)).ToString("X8");
        }

        /// <summary>
        /// Returns null when no row in the ports view has the device's key.
        /// </summary>
        private UltraListViewItem GetItemForDeviceInfo(cp_dinf deviceInfo)
        {
            string key = GetKeyForDeviceInfo(deviceInfo);
            if (string.IsNullOrEmpty(key))
                return null;

            if (!this.portsListView.Items.Exists(key))
                return null;

            return this.portsListView.Items[key];
        }

        /// <summary>
        /// Inserts a row or refreshes the existing one with the same key, then activates the first
        /// row if nothing is active so the view always has a current item once it holds rows.
        /// </summary>
        private void AddDeviceInfoToListView(cp_dinf deviceInfo)
        {
            string key = GetKeyForDeviceInfo(deviceInfo);
            if (!string.IsNullOrEmpty(key))
            {
                if (!portsListView.Items.Exists(key))
                    PopulateDeviceInfoListViewItem(portsListView.Items.Add(key), deviceInfo);
                else
                    PopulateDeviceInfoListViewItem(portsListView.Items[key], deviceInfo);
            }

            if (portsListView.ActiveItem == null && portsListView.Items.Count > 0)
                portsListView.Items[0].Activate();
        }

        /// <summary>
        /// After removing the row, a replacement is activated only if no item is active. With five
        /// rows, removing index 2 activates the row now at index 1; removing index 4 leaves four
        /// rows and activates index 3; removing index 0 activates the new first row.
        /// </summary>
        private void DeleteDeviceInfoFromListView(cp_dinf deviceInfo)
        {
            string key = GetKeyForDeviceInfo(deviceInfo);
            if (string.IsNullOrEmpty(key) || !portsListView.Items.Exists(key))
                return;

            int index = portsListView.Items.IndexOf(key);
            portsListView.Items.Remove(portsListView.Items[index]);

            if (portsListView.ActiveItem != null)
                return;

            if (portsListView.Items.Count <= 0)
                return;

            if (index == 0)
                portsListView.Items[0].Activate();
            else if (index >= portsListView.Items.Count)
                portsListView.Items[portsListView.Items.Count - 1].Activate();
            else
                portsListView.Items[index - 1].Activate();
        }

        /// <summary>
        /// A change for a device not yet listed is treated as an insert.
        /// </summary>
        private void UpdateDeviceInfoInListView(cp_dinf deviceInfo)
        {
            string key = GetKeyForDeviceInfo(deviceInfo);
            if (string.IsNullOrEmpty(key))
                return;

            if (!portsListView.Items.Exists(key))
            {
                AddDeviceInfoToListView(deviceInfo);
                return;
            }

            PopulateDeviceInfoListViewItem(portsListView.Items[key], deviceInfo);
        }

        private static void PopulateDeviceInfoListViewItem(UltraListViewItem item, cp_dinf deviceInfo)
        {
            if (item == null || deviceInfo == null)
                return;

            // Icon choice: a class starting with MODEM wins; otherwise the enumerator name picks
            // LPT or USB, and anything else, ACPI included, gets the COM icon. For class "Ports"
            // and enumerator "USB" the USB icon is shown.
            item.Appearance.Image = ImageEmptyKey;
            string deviceClass = deviceInfo.GetData(CPDI_PROP.CPDI_Class).ToUpper();
            if (deviceClass.StartsWith(ImageModemKey))
                item.Appearance.Image = ImageModemKey;
            else
            {
                string deviceBus = deviceInfo.GetData(CPDI_PROP.CPDI_EnumeratorName).ToUpper();
                if (deviceBus.StartsWith(ImageLptKey))
                    item.Appearance.Image = ImageLptKey;
                else if (deviceBus.StartsWith(ImageUsbKey))
                    item.Appearance.Image = ImageUsbKey;
                else
                    item.Appearance.Image = ImageComKey;
            }

            // Only port name, manufacturer and description are set here; the Allocation column is
            // written by SetAllocation from proxy events.
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[ColumnPortnameKey],
                deviceInfo.GetData(CPDI_PROP.CPDI_PortName));
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[ColumnManufacturerKey],
                deviceInfo.GetData(CPDI_PROP.CPDI_MFG));
            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[ColumnDescriptionKey],
                deviceInfo.GetData(CPDI_PROP.CPDI_DEVDESC));

            // Re-sorting only applies once the item is attached to a list view.
            if (item.Control != null)
                item.Control.Items.RefreshSort(true);
        }

        public void HookConnectionEvents(IConnectionCtx connection)
        {
        }

        public void UnhookConnectionEvents(IConnectionCtx connection)
        {
        }

        #region Tool Settings

        /// <summary>
        /// Loading tool settings starts local enumeration and proxy event handling.
        /// </summary>
        protected override void LoadToolSettingsInternal(XmlSetting xmlsTool)
        {
            DoBindings();
        }

        /// <summary>
        /// Saving tool settings stops them again.
        /// </summary>
        protected override void SaveToolSettingsInternal(XmlSetting xmlsTool)
        {
            DoUnBindings();
        }

        #endregion

        #region Binding

        /// <summary>
        /// Subscribes to proxy port events and starts enumerating local devices through a context
        /// created for enumPhone.
        /// </summary>
        protected void DoBindings()
        {
            CommunicationService commServ = ApplicationManager.GetService<CommunicationService>();
            if (commServ == default(CommunicationService))
                throw new ServiceIsNotInitializedException(typeof(CommunicationService));

            commServ.ProxyPortEvent += OnConnectionServiceProxyPortEvent;

            IConnectionCtx ctx = commServ.CreateConnectionCtx(enumPhone);
            if (ctx == default(IConnectionCtx))
                return;

            ctx.DeviceInfoReceived += OnDeviceInfoReceived;
            ctx.EnumDevice();
        }

        /// <summary>
        /// Undoes DoBindings: stops proxy events, detaches the device handler and closes the
        /// enumeration device.
        /// </summary>
        protected void DoUnBindings()
        {
            CommunicationService commServ = ApplicationManager.GetService<CommunicationService>();
            if (commServ == default(CommunicationService))
                throw new ServiceIsNotInitializedException(typeof(CommunicationService));

            commServ.ProxyPortEvent -= OnConnectionServiceProxyPortEvent;

            if (enumPhone.Connection == default(IConnectionCtx))
                return;

            enumPhone.Connection.DeviceInfoReceived -= OnDeviceInfoReceived;
            enumPhone.Connection.CloseDevice();
        }

        #endregion

        /// <summary>
        /// Non-internet phones share presentPorts; internet phones get their endpoint's list, or
        /// null if StartEnumRemotePhones has not added that endpoint.
        /// </summary>
        private List<int> GetPresentPortsList(IPhone phone)
        {
            List<int> result;

            if (phone.PhoneType != CP_PORT.CP_PORT_IE)
            {
                result = presentPorts;
            }
            else
            {
                IPEndPoint key = new IPEndPoint((uint)IPAddress.HostToNetworkOrder((int)phone.PhoneAddress.remoteAddr),
                    phone.PhoneAddress.remotePort);
                presentRemotePorts.TryGetValue(key, out result);
            }

            return result;
        }

        private void OnDeviceInfoReceived(object sender, CtxDevicesListChangedEventArgs e)
        {
            IConnectionCtx ctx = sender as IConnectionCtx;
            if (ctx == default(IConnectionCtx))
                return;

            // Port names are reduced to numbers, e.g. "COM7" gives 7; a name that does not parse
            // gives 0.
            ushort port = PortNameToNumber(e.ChangedItem.GetData(CPDI_PROP.CPDI_PortName));
            List<int> devices = GetPresentPortsList(ctx.Phone);

            switch (e.ChangeType)
            {
                case CP_DEVINFO.CP_DEVINFO_INSERT:
                    AddDeviceInfoToListView(e.ChangedItem);
                    devices.Add(port);

                    presentDevices.Add(e.ChangedItem);

                    // Only local (CP_PORT_IL) devices are indexed for allocation lookups.
                    if (ctx.Phone.PhoneType == CP_PORT.CP_PORT_IL)
                        info.Add(port, e.ChangedItem);
                    break;

                case CP_DEVINFO.CP_DEVINFO_DELETE:
                    DeleteDeviceInfoFromListView(e.ChangedItem);
                    devices.Remove(port);

                    // Deletes are matched by parsed port number, not by reference, and only the
                    // first matching entry is removed; devices with unparsable names all share
                    // number 0 and match each other.
                    int itemPosition = -1;
                    for (int i = 0; i < presentDevices.Count; i++)
                    {
                        ushort suspectPort = PortNameToNumber(presentDevices[i].GetData(CPDI_PROP.CPDI_PortName));
                        if (port == suspectPort)
                        {
                            itemPosition = i;
                            break;
                        }
                    }

                    if (itemPosition != -1)
                        presentDevices.RemoveAt(itemPosition);

                    if (ctx.Phone.PhoneType == CP_PORT.CP_PORT_IL)
                        info.Remove(port);
                    break;

                default:
                    // Other change types only refresh the row; the port lists, presentDevices and
                    // info are left unchanged.
                    UpdateDeviceInfoInListView(e.ChangedItem);
                    break;
            }

            // Raised after every change, updates included.
            InvokePresentPortsChanged(EventArgs.Empty);
        }

        /// <summary> Если телефон в настоящий момент в системе (подключен). </summary>
        public bool IsPhonePresent(IPhone phone)
        {
            // Without a list for this phone it counts as absent.
            List<int> devices = GetPresentPortsList(phone);
            if (devices == default(List<int>))
                return false;

            // determine if phone is present in the system currently
            bool result = devices.Contains(phone.PhoneAddress.dataPort.line) &&
                          (phone.PhoneAddress.modemPort.line == 0 || devices.Contains(phone.PhoneAddress.modemPort.line));

            return result;
        }

        #region Handlers

        private void OnConnectionServiceProxyPortEvent(object sender, ProxyPortEventArgs e)
        {
            // Proxy events may arrive off the UI thread; Invoke runs AddConnectionEvent on the UI
            // thread and blocks the caller until it finishes.
            if (connectionsListView.InvokeRequired)
            {
                Invoke(new Action<ProxyPortEventArgs>(AddConnectionEvent), new object[] {e});
            }
            else
            {
                AddConnectionEvent(e);
            }
        }

        private void AddConnectionEvent(ProxyPortEventArgs e)
        {
            cp_dinf cpData;

            // The data line and modem line are each looked up among local devices, and a matching
            // row gets its Allocation column set from this event.
            if (info.TryGetValue(e.CpAddr.dataPort.line, out cpData))
            {
                UltraListViewItem item = GetItemForDeviceInfo(cpData);
                if (item != null)
                    SetAllocation(item, e, true);
            }

            if (info.TryGetValue(e.CpAddr.modemPort.line, out cpData))
            {
                UltraListViewItem item = GetItemForDeviceInfo(cpData);
                if (item != null)
                    SetAllocation(item, e, false);
            }

            // Only CP_PORT_TS events are logged in the connections list.
            if (e.CpAddr.type != CP_PORT.CP_PORT_TS)
                return;

            string status = string.Empty;
            string description = string.Empty;

            // Each recognised proc/cond pair maps to a status and description; any other
            // combination leaves both empty, and no row is added.
            if ((e.CpStat.proc == CP_PROC.CP_PROC_INIT) && ((e.CpStat.state & CP_DEVICE.CP_STATE_EXEC) == CP_DEVICE.CP_STATE_EXEC))
            {
                status = "Accessed";
                description = e.CpStat.cond == CP_COND.CP_COND_DONE ? "OK" : "Failed";
            }
            else if ((e.CpStat.proc == CP_PROC.CP_PROC_OPEN) && e.CpStat.cond == CP_COND.CP_COND_DONE)
            {
                status = "Opened";
                description = "OK";
            }
            else if ((e.CpStat.proc == CP_PROC.CP_PROC_ACCEPT) && e.CpStat.cond == CP_COND.CP_COND_DONE)
            {
                status = "Connected";
                description = "OK";
            }
            else if ((e.CpStat.proc == CP_PROC.CP_PROC_CLOSE) && e.CpStat.cond == CP_COND.CP_COND_KILL)
            {
                status = "Closed";
                description = "Disconnecting";
            }
            else if ((e.CpStat.proc == CP_PROC.CP_PROC_REOPEN) && e.CpStat.cond == CP_COND.CP_COND_DONE)
            {
                status = "Closed";
                description = "Restarting";
            }

            if (string.IsNullOrEmpty(status) || string.IsNullOrEmpty(description))
                return;

            int index = connectionsListView.Items.Add(new UltraListViewItem());
            UltraListViewItem items = connectionsListView.Items[index];
            // Background is chosen from grayed before it is toggled, so consecutive rows
            // alternate.
            items.Appearance.BackColor = grayed ? SystemColors.Control : SystemColors.Window;
            grayed = !grayed;

            // The time is formatted with the current culture.
            items.Value = DateTime.Now.ToString();
            IPEndPoint client = new IPEndPoint((uint)IPAddress.HostToNetworkOrder((int)e.CpAddr.remoteAddr), e.CpAddr.remotePort);
            string clientStr = string.Format("{0}:{1}", client.Address, client.Port);
            // Modem line, then data line, with "-" for 0: modem 0 and data 4 give "-/4".
            string portStr = string.Format("{0}/{1}",
                e.CpAddr.modemPort.line == 0 ? "-" : e.CpAddr.modemPort.line.ToString(),
                e.CpAddr.dataPort.line == 0 ? "-" : e.CpAddr.dataPort.line.ToString());
            UltraListViewUtils.SetListViewSubItemValue(items.SubItems[ColumnPortsKey], portStr);
            UltraListViewUtils.SetListViewSubItemValue(items.SubItems[ColumnClientKey], clientStr);
            UltraListViewUtils.SetListViewSubItemValue(items.SubItems[ColumnStatusKey], status);
            UltraListViewUtils.SetListViewSubItemValue(items.SubItems[ColumnDescriptionKey], description);

            // The newest row becomes the active item when scrolling is enabled.
            if (isScrollEnabled)
            {
                connectionsListView.ActiveItem = connectionsListView.Items[connectionsListView.Items.Count - 1];
                connectionsListView.PerformAction(UltraListViewAction.ScrollToBegin, false, false);
            }
        }

        /// <summary> Set localhost or client port allocation </summary>
        private static void SetAllocation(UltraListViewItem item, ProxyPortEventArgs e, bool dataPort)
        {
            // The allocation starts empty, so any event that is neither a connect nor a loss
            // clears the column.
            string allocation = string.Empty;

            if (IsConnected(e.CpStat))
            {
                if (e.CpAddr.type == CP_PORT.CP_PORT_IL)
                {
                    // Local connections show no address or line settings.
                    allocation = "locally connected";
                }
                else
                {
                    IPEndPoint address = new IPEndPoint((uint)IPAddress.HostToNetworkOrder((int)e.CpAddr.remoteAddr),
                        e.CpAddr.remotePort);

                    cp_conf conf = dataPort ? e.CpAddr.dataPort : e.CpAddr.modemPort;
                    allocation = string.Format("{0}:{1} ({2}@{3}/{4}/{5})", address.Address, address.Port, FormatBaudrate(conf.baudrate), FormatStopbits(conf.stopBits), FormatDatabits(conf.dataBits), FormatParity(conf.parity));
                }
            }

            // A lost connection clears the text even if IsConnected also matched.
            if (IsLost(e.CpStat))
                allocation = string.Empty;

            UltraListViewUtils.SetListViewSubItemValue(item.SubItems[ColumnAllocationKey], allocation);
            item.Control.Refresh();
        }
        
        private void OnScrollEnable()
        {   
            // The button's new checked state drives the scroll flag.
            EnableScroll(buttonIsScrollEnabled.Checked);
        }

        private void OnClearEvents()
        {
            Clear();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Sets the scroll flag and brings the button's checked state in line with it.
        /// </summary>
        private void EnableScroll(bool scroll)
        {
            isScrollEnabled = scroll;
            
            // Supress events.
            bool saveEvents = toolbarsManager.EventManager.AllEventsEnabled;
            // Toolbar events are switched off while Checked is set, so the change does not raise
            // ToolClick and re-enter this method; finally restores the previous setting even if
            // the assignment throws.
            toolbarsManager.EventManager.AllEventsEnabled = false;

            try
            {
                // When called from the button itself the states already match and nothing is set.
                if ((buttonIsScrollEnabled != null) && (isScrollEnabled != buttonIsScrollEnabled.Checked))
                    buttonIsScrollEnabled.Checked = isScrollEnabled;
            }
            finally
            {
                // Restore the Events.
                toolbarsManager.EventManager.AllEventsEnabled = saveEvents;
            }
        }

        /// <summary>
        /// Empties only the connections log; the ports view and the device lists are untouched.
        /// </summary>
        public void Clear()
        {
            connectionsListView.Items.Clear();
        }

        /// <summary> Master/local/main connection waiting and subsequent sharing is in progress. </summary>
        private static bool IsConnected(cp_stat cpStat)
        {
            // Both the CPOK and EXLD state bits must be set, with an accept step that completed.
            return ((cpStat.state & CP_DEVICE.CP_STATE_CPOK) != 0) &&
                   ((cpStat.state & CP_DEVICE.CP_STATE_EXLD) != 0) &&
                   (cpStat.proc == CP_PROC.CP_PROC_ACCEPT) &&
                   (cpStat.cond == CP_COND.CP_COND_DONE);
        }

        /// <summary> Master/local/main connection lost. </summary>
        private static bool IsLost(cp_stat cpStat)
        {
            // CPOK must be set with a close that ended in kill; AddConnectionEvent's
            // Closed/Disconnecting branch tests the same proc and cond without this bit.
            return ((cpStat.state & CP_DEVICE.CP_STATE_CPOK) == CP_DEVICE.CP_STATE_CPOK) &&
                   (cpStat.proc == CP_PROC.CP_PROC_CLOSE) &&
                   (cpStat.cond == CP_COND.CP_COND_KILL);
        }

        /// <summary> Determine port number from COM4 or 4 strings. </summary>
        public static ushort PortNameToNumber(string name)
        {
            // Removes "COM" anywhere in the name and parses the rest: "COM4" and "4" give 4.
            // "com4", "LPT1", values above 65535, null and empty all give 0, since Replace is
            // case-sensitive and a failed parse is mapped to 0.
            ushort result = 0;
            if (!string.IsNullOrEmpty(name) && !ushort.TryParse(name.Replace(ImageComKey, string.Empty), out result))
                result = 0;
            return result;
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later inserts and deletes.
        /// </summary>
        public List<cp_dinf> PresentDevices
        {
            get
            {
                return this.presentDevices;
            }
        }

        #endregion

        #region Protocol helpers

        /// <summary>
        /// Maps the baud rate enumeration to display text; CP_BAUDRATE_MA shows as "Auto" and
        /// unknown values as "Undef".
        /// </summary>
        private static string FormatBaudrate(CP_BAUDRATE baudrate)
        {
            string result;

            switch (baudrate)
            {
                case CP_BAUDRATE.CP_BAUDRATE_MA:
                    result = "Auto";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_110:
                    result = "110";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_300:
                    result = "300";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_600:
                    result = "600";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_1200:
                    result = "1200";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_2400:
                    result = "2400";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_4800:
                    result = "4800";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_9600:
                    result = "9600";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_14400:
                    result = "14400";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_19200:
                    result = "19200";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_38400:
                    result = "38400";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_57600:
                    result = "57600";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_115200:
                    result = "115200";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_230400:
                    result = "230400";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_460800:
                    result = "460800";
                    break;
                case CP_BAUDRATE.CP_BAUDRATE_921600:
                    result = "460800";
                    break;
                default:
                    result = "Undef";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown data bit values show as "Undef".
        /// </summary>
        private static string FormatDatabits(CP_DATABITS databits)
        {
            string result;

            switch (databits)
            {
                case CP_DATABITS.CP_DATABITS_5:
                    result = "5";
                    break;
                case CP_DATABITS.CP_DATABITS_6:
                    result = "6";
                    break;
                case CP_DATABITS.CP_DATABITS_7:
                    result = "7";
                    break;
                case CP_DATABITS.CP_DATABITS_8:
                    result = "8";
                    break;
                default:
                    result = "Undef";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown parity values show as "Undef".
        /// </summary>
        private static string FormatParity(CP_PARITY parity)
        {
            string result;

            switch (parity)
            {
                case CP_PARITY.CP_PARITY_NONE:
                    result = "None";
                    break;
                case CP_PARITY.CP_PARITY_EVEN:
                    result = "Even";
                    break;
                case CP_PARITY.CP_PARITY_MARK:
                    result = "Mark";
                    break;
                case CP_PARITY.CP_PARITY_ODD:
                    result = "Odd";
                    break;
                case CP_PARITY.CP_PARITY_SPACE:
                    result = "Space";
                    break;
                default:
                    result = "Undef";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Unknown stop bit values show as "Undef".
        /// </summary>
        private static string FormatStopbits(CP_STOPBITS stopbits)
        {
            string result;

            switch (stopbits)
            {
                case CP_STOPBITS.CP_STOPBITS_1:
                    result = "1";
                    break;
                case CP_STOPBITS.CP_STOPBITS_15:
                    result = "15";
                    break;
                case CP_STOPBITS.CP_STOPBITS_2:
                    result = "2";
                    break;
                default:
                    result = "Undef";
                    break;
            }

            return result;
        }

        #endregion

        #region Toolbars Methods

        /// <summary>
        /// Toolbar buttons and popup menu items are dispatched by key; the connections list's
        /// context menu entry shares the TOOL_REMOTE_CLEAR key with the toolbar button, so both
        /// clear the log here.
        /// </summary>
        private void toolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if ((e.Tool == null) || (e.Tool.Key == null))
                return;

            switch (e.Tool.Key)
            {
                case "TOOL_REMOTE_CLEAR":
                    this.OnClearEvents();
                    break;
                case "TOOL_REMOTE_SCROLLTO":
                    this.OnScrollEnable();
                    break;
            }
        }

        #endregion
    }
}
