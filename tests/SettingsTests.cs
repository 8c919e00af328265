/*
 * These tests drive the running program's File → Settings dialogs from the test thread. Every
 * control is read or set through dm.OnUi, which runs the code on the UI thread. A click that opens
 * a modal dialog is queued with Post, because a blocking call would not return until that dialog
 * closed; the test then waits for the new form to show. Ok and Cancel close a form and wait until
 * it is hidden. Results are checked against the program's PhoneService, the saved settings in SS,
 * the registry, files on disk and a remoting proxy. Phones a test adds are removed before its
 * assertions, so the shared program keeps its phone list.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.Configaration;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.DeviceManager.Services;
using BELNEZO.Log;
using CommonInterfaces;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.Win32;
using Xunit;
using static DeviceManager.Tests.DeviceManagerFixture;
using static BELNEZO.Communication.ComProxyNative;

namespace DeviceManager.Tests
{
    /// <summary>File → Settings and the dialogs it opens: phones, a phone, ports, port settings,
    /// general options, device profiles and the Log View options.</summary>
    [Collection("Device Manager")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The fixture is shared by every test in the "Device Manager" collection. It holds one
        /// running program, so each test has to leave it with no dialog open and no phone of its
        /// own.
        /// </summary>
        private readonly DeviceManagerFixture dm;

        /// <summary>
        /// xUnit creates this class once per test and passes in the collection's fixture, so
        /// Dispose runs after every test.
        /// </summary>
        public SettingsTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        /// <summary>Cancels what a failed test left open, the topmost window first, so that the
        /// program stays usable for the next test.</summary>
        public void Dispose()
        {
            Form open;
            // The last visible modal form or message box in OpenForms is taken as the topmost. The
            // query runs again after each close, so nested dialogs close from the inside out, and
            // the loop ends once none is left.
            while ((open = dm.OnUi(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && (f.Modal || f.GetType().Name == "MessageBoxForm")))) != null)
            {
                // Setting DialogResult ends the form's modal loop. The call is queued rather than
                // awaited, and the wait below confirms that it took effect.
                Post(() => open.DialogResult = DialogResult.Cancel);
                DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => open.Visible), open.Name + " to close");
            }
        }

        [Fact]
        public void TheDotsButtonChoosesTheTargetPhoneInThePhonesList()
        {
            dm.Disconnect();
            IPhone phone = AddPhone(new SerialPhone(CP_COMM.CP_COMM_GSM, 5, 6) { Model = "Chosen 1" });
            SettingsTool settings = OpenSettings();
            PhonesListDialog list = OpenPhonesList(settings);
            // The row's Tag is the phone object itself, so == finds the row by reference.
            // Activating the row makes it the phone that OK hands back.
            dm.OnUi(() => Find<UltraListView>(list, "ulvPhones").Items.Cast<UltraListViewItem>().First(i => i.Tag == phone).Activate());
            Ok(list);
            // Same, not Equal: the settings must hold the very instance that was added, not an
            // equal copy.
            Assert.Same(phone, dm.OnUi(() => settings.Phone));
            Assert.Equal("Chosen 1 (5/6)", dm.OnUi(() => Find<UltraComboEditor>(settings, "ucePhone").Text));
            Ok(settings);
            // Removed so that later tests see the program's original phone list.
            RemovePhone(phone);
        }

        [Fact]
        public void ThePhonesListTestsAPhoneShowsAllColumnsAndRemovesAPhone()
        {
            dm.Disconnect();
            IPhone phone = AddPhone(new SerialPhone(CP_COMM.CP_COMM_GSM, 3, 4) { Model = "Listed" });
            SettingsTool settings = OpenSettings();
            PhonesListDialog list = OpenPhonesList(settings);
            UltraListView phones = Find<UltraListView>(list, "ulvPhones");
            // The active row is the phone that the AT command below is sent to.
            dm.OnUi(() => phones.Items.Cast<UltraListViewItem>().First(i => i.Tag == phone).Activate());

            // The simulated phone answers an AT command.
            Assert.Contains("Model: TestPhone 100", TestAtCommand(list, "ati"));

            // The visibility property has three states (True, False, Default), so only an explicit
            // True counts as shown.
            Assert.False(dm.OnUi(() => phones.SubItemColumns["INFORMATION"].VisibleInDetailsView == Infragistics.Win.DefaultableBoolean.True));
            dm.OnUi(() => ClickMenuTool(phones, "SHOW_ALL_COLUMNS"));
            Assert.True(dm.OnUi(() => phones.SubItemColumns["INFORMATION"].VisibleInDetailsView == Infragistics.Win.DefaultableBoolean.True));

            dm.OnUi(() =>
            {
                // Activation and the click run in one UI call, so Remove acts on this phone's row.
                phones.Items.Cast<UltraListViewItem>().First(i => i.Tag == phone).Activate();
                Find<UltraButton>(list, "ubRemovePhone").PerformClick();
            });
            // The phone must be gone both from the service and from the rows of the dialog's list.
            Assert.DoesNotContain(phone, Phones());
            Assert.DoesNotContain(dm.OnUi(() => phones.Items.Cast<UltraListViewItem>().ToList()), i => i.Tag == phone);
            Ok(list);
            Ok(settings);
        }

        [Fact]
        public void PhonesAreSavedAndThereAfterARestart()
        {
            // No Disconnect is needed here: the phones go into a separate PhoneService, never into
            // the running program's own.
            SerialPhone serial = new SerialPhone(CP_COMM.CP_COMM_EVDO, 7, 8) { Model = "Saved serial" };
            // Baud rate and read interval are set away from what a new phone gets, so the round
            // trip proves they were saved.
            serial.PhoneAddress.modemPort.baudrate = CP_BAUDRATE.CP_BAUDRATE_9600;
            serial.PhoneAddress.modemPort.readIntervalTimeout = 10;
            RemotePhone remote = new RemotePhone(CP_COMM.CP_COMM_GSM, ComProxyNative.Convert.ToRemoteAddress(IPAddress.Loopback), 5001, 9, 10) { Model = "Saved remote" };
            PhoneService saving = new PhoneService();
            saving.AddPhone2(serial);
            saving.AddPhone2(remote);
            IPhone[] back = dm.OnUi(() =>
            {
                // The separate service writes its phones into SS, Save writes them to disk, and
                // Reload reads the file back, so the values below come from disk and not from
                // memory.
                saving.SaveServiceSettings();
                SS.Save();
                SS.Reload();
                // Read back as PhoneService reads its phones at the next start.
                IPhone[] phones = SS.GetUserSetting("PhoneService").GetSetting("Phones").ChildNodes.Cast<XmlSetting>()
                    .Select(p => p.Name == "SerialPhone" ? (IPhone)p.GetValue<SerialPhone>() : p.GetValue<RemotePhone>()).ToArray();
                // The program's own service then writes its phones over the test ones and saves,
                // so the file keeps the real phone list.
                ApplicationManager.GetService<PhoneService>().SaveServiceSettings();
                SS.Save();
                return phones;
            });
            // Single by Id: exactly one phone must come back for each phone that was saved.
            IPhone serialBack = back.Single(p => p.Id == serial.Id);
            IPhone remoteBack = back.Single(p => p.Id == remote.Id);

            Assert.IsType<SerialPhone>(serialBack);
            Assert.Equal("Saved serial", serialBack.Model);
            Assert.Equal(CP_COMM.CP_COMM_EVDO, serialBack.PhoneAddress.ctype);
            Assert.Equal(new[] { 7, 8 }, new[] { serialBack.PhoneAddress.modemPort.line, serialBack.PhoneAddress.dataPort.line });
            Assert.Equal(CP_BAUDRATE.CP_BAUDRATE_9600, serialBack.PhoneAddress.modemPort.baudrate);
            Assert.Equal(10, serialBack.PhoneAddress.modemPort.readIntervalTimeout);
            Assert.IsType<RemotePhone>(remoteBack);
            // A RemotePhone's address reads back with the TCP port type.
            Assert.Equal(CP_PORT.CP_PORT_TCP, remoteBack.PhoneAddress.type);
            Assert.Equal(remote.PhoneAddress.remoteAddr, remoteBack.PhoneAddress.remoteAddr);
            Assert.Equal(5001, remoteBack.PhoneAddress.remotePort);
        }

        [Fact]
        public void ThePhoneDialogRejectsABadAddressThenTestsAndAddsARemotePhone()
        {
            dm.Disconnect();
            IPhone[] before = Phones();
            SettingsTool settings = OpenSettings();
            PhonesListDialog list = OpenPhonesList(settings);
            PhoneDialog dialog = OpenPhoneDialog(list);
            // Taken as a plain Control because only its Text is used.
            Control ip = Find<Control>(dialog, "umeRemoteIPAddress");
            UltraNumericEditor port = Find<UltraNumericEditor>(dialog, "uneRemotePort");
            // With this box checked, the dialog asks for the remote fields and builds a
            // RemotePhone, as the type asserted at the end shows.
            dm.OnUi(() => Find<UltraCheckEditor>(dialog, "uceRemoteDebug").Checked = true);

            UltraComboEditor modem = Find<UltraComboEditor>(dialog, "uceModemPort");
            UltraComboEditor data = Find<UltraComboEditor>(dialog, "uceDataPort");
            // Each Error call starts from the state the one before it left. Port 0 is rejected
            // first.
            Assert.Equal("You must specify a TCP port number for remote host.", Error(dialog, port, () => port.Value = 0));
            // Port 5000 clears the first error. The modem port is then set to the data port's
            // value.
            Assert.Equal("Modem and data ports must be different.", Error(dialog, data, () => { port.Value = 5000; modem.Value = data.Value; }));
            // With no item selected and "COM" typed with no number, the modem port is rejected.
            Assert.Equal("Incorrect modem port specified.", Error(dialog, modem, () => { modem.SelectedIndex = -1; modem.Text = "COM"; }));
            Assert.Equal("Incorrect IP address specified.", Error(dialog, ip, () => { modem.Value = 3; data.Value = 4; ip.Text = "300.1.1.1"; }));

            // A remote address is a setting: the test points it at this machine.
            dm.OnUi(() =>
            {
                ip.Text = "127.0.0.1";
                // Test validates the fields and reaches the simulated phone; its result comes as a
                // message box, closed below.
                Find<UltraButton>(dialog, "ubTest").PerformClick();
            });
            // The text is the box's caption, then ": ", then its message, as CloseMessageBox
            // builds it.
            Assert.Equal("Information: Device TestPhone 100 found. Please press OK button to save phone settings.", CloseMessageBox());
            Ok(dialog);

            // Except against the earlier snapshot: exactly one phone must have appeared after OK.
            IPhone added = Phones().Except(before).Single();
            Ok(list);
            Ok(settings);
            // Removed before the assertions, so a failing assertion does not leave the phone in
            // the program.
            RemovePhone(added);
            Assert.IsType<RemotePhone>(added);
            Assert.Equal("TestPhone 100", added.Model);
            Assert.Equal(ComProxyNative.Convert.ToRemoteAddress(IPAddress.Loopback), added.PhoneAddress.remoteAddr);
            Assert.Equal(new[] { 5000, 3, 4 }, new[] { added.PhoneAddress.remotePort, added.PhoneAddress.modemPort.line, added.PhoneAddress.dataPort.line });
        }

        [Fact]
        public void ThePhoneDialogsTestOpensTheLinkOnceAndTheNewPhoneConnectsAtOnce()
        {
            dm.Disconnect();
            IPhone[] before = Phones();
            // The simulated phone writes its log in the fixture's PhoneDir.
            string log = Path.Combine(dm.PhoneDir, "phone.log");
            // Lines already in the log are counted and skipped later, so only what this test
            // causes is checked; the count is 0 when there is no log yet.
            int seen = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            SettingsTool settings = OpenSettings();
            PhonesListDialog list = OpenPhonesList(settings);
            PhoneDialog dialog = OpenPhoneDialog(list);
            dm.OnUi(() =>
            {
                Find<UltraComboEditor>(dialog, "uceModemPort").Value = 3;
                Find<UltraComboEditor>(dialog, "uceDataPort").Value = 4;
                Find<UltraButton>(dialog, "ubTest").PerformClick();
            });
            Assert.StartsWith("Information: Device TestPhone 100 found.", CloseMessageBox());
            Ok(dialog);
            IPhone added = Phones().Except(before).Single();
            // Activating the new phone makes OK set it as the settings phone, which is the phone
            // CONNECT uses below.
            dm.OnUi(() => Find<UltraListView>(list, "ulvPhones").Items.Cast<UltraListViewItem>().First(i => i.Tag == added).Activate());
            Ok(list);
            Ok(settings);
            // The test's link is opened, connected and closed once; the dialogs leave none open.
            Assert.Equal(new[] { "opened", "connected", "closed" }, File.ReadAllLines(log).Skip(seen)
                .Where(l => l.Contains(" link ")).Select(l => l.Split(' ')[3]).ToArray());

            dm.Click("CONNECT");
            // The status label is a private field, read by reflection; the wait ends when it reads
            // "Connected".
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Field<Control>(dm.MainForm, "labelStatus").Text) == "Connected", "the phone to connect");
            // Disconnected before the phone is removed, since it is the connected phone.
            dm.Disconnect();
            RemovePhone(added);
        }

        [Fact]
        public void ThePortsListShowsThePresentPortsAndGivesTheChosenOnes()
        {
            dm.Disconnect();
            SettingsTool settings = OpenSettings();
            PhonesListDialog list = OpenPhonesList(settings);
            PhoneDialog dialog = OpenPhoneDialog(list);
            // Queued, because the ports dialog is modal and a blocking click would not return
            // until it closed.
            Post(() => Find<UltraButton>(dialog, "ubChooseFromList").PerformClick());
            PortsListDialog ports = dm.WaitForForm<PortsListDialog>();
            UltraListView view = Find<UltraListView>(ports, "ulvPorts");
            // The ports are filled in after the dialog shows, so the test waits for exactly the
            // simulated phone's two.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => view.Items.Count) == 2, "the simulated phone's ports");
            // The cast works because this list view is a WinForms ListView. Sub-item 3 holds the
            // port name.
            Assert.Equal(new[] { "COM3", "COM4" }, dm.OnUi(() => ((ListView)view).Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray()));

            dm.OnUi(() =>
            {
                // A click in column 1 on COM3 and in column 2 on COM4 makes them the modem and
                // data ports; the check after OK expects 3 and 4.
                ClickCell(view, "COM3", 1);
                ClickCell(view, "COM4", 2);
                // Opened from the keyboard, the menu has the mouse off the list: no row is under it.
                Cursor.Position = view.PointToScreen(new Point(-5, -5));
                // Refresh runs after the ports are chosen; the choices still reach the phone
                // dialog, as the check after OK shows.
                ClickMenuTool(view, "REFRESH");
                // A right click on a row makes it the one that Copy copies.
                view.ResetActiveItem();
                Cursor.Position = view.PointToScreen(Center(Row(view, "COM4").Bounds));
                RightClick(view);
                ClickMenuTool(view, "COPY");
            });
            Assert.Contains("COM4", dm.OnUi(() => Clipboard.GetText()));
            Ok(ports);
            // OK hands the chosen ports back to the phone dialog as line numbers: COM3 becomes 3
            // and COM4 becomes 4.
            Assert.Equal(new object[] { 3, 4 }, dm.OnUi(() => new[] { Find<UltraComboEditor>(dialog, "uceModemPort").Value, Find<UltraComboEditor>(dialog, "uceDataPort").Value }));
            // Cancel, so this test adds no phone.
            Cancel(dialog);
            Ok(list);
            Ok(settings);
        }

        [Fact]
        public void PortSettingsReachThePhonesAddress()
        {
            dm.Disconnect();
            IPhone[] before = Phones();
            SettingsTool settings = OpenSettings();
            PhonesListDialog list = OpenPhonesList(settings);
            PhoneDialog dialog = OpenPhoneDialog(list);
            dm.OnUi(() =>
            {
                Find<UltraComboEditor>(dialog, "uceModemPort").Value = 3;
                Find<UltraComboEditor>(dialog, "uceDataPort").Value = 4;
            });
            // Queued, because the port settings dialog is modal.
            Post(() => Find<UltraButton>(dialog, "ubModemPortConfigure").PerformClick());
            // Found by type name, since the test refers to this dialog only as a Form.
            Form portSettings = WaitForFormNamed("PortSettingsDialog");
            dm.OnUi(() =>
            {
                // Each value differs from the data port's, so the checks below can tell the two
                // ports apart.
                Find<UltraComboEditor>(portSettings, "uceBaudRate").Value = CP_BAUDRATE.CP_BAUDRATE_9600;
                Find<UltraComboEditor>(portSettings, "uceParity").Value = CP_PARITY.CP_PARITY_EVEN;
                Find<UltraCheckEditor>(portSettings, "uceControlBitsTRSorCTS").Checked = true;
                Find<UltraNumericEditor>(portSettings, "uneReadIntervalTimeout").Value = 10;
            });
            Ok(portSettings);
            // Test succeeds with the changed modem port settings before OK adds the phone.
            dm.OnUi(() => Find<UltraButton>(dialog, "ubTest").PerformClick());
            Assert.StartsWith("Information: Device TestPhone 100 found.", CloseMessageBox());
            Ok(dialog);

            IPhone added = Phones().Except(before).Single();
            Ok(list);
            Ok(settings);
            RemovePhone(added);
            Assert.Equal(CP_BAUDRATE.CP_BAUDRATE_9600, added.PhoneAddress.modemPort.baudrate);
            Assert.Equal(CP_PARITY.CP_PARITY_EVEN, added.PhoneAddress.modemPort.parity);
            // Checking the control-bits box gives some value other than NONE; the test checks no
            // particular value.
            Assert.NotEqual(CP_CTRLBITS.NONE, added.PhoneAddress.modemPort.controlBits);
            Assert.Equal(10, added.PhoneAddress.modemPort.readIntervalTimeout);
            // The data port keeps 115200 baud, so settings made for the modem port do not reach
            // it.
            Assert.Equal(CP_BAUDRATE.CP_BAUDRATE_115200, added.PhoneAddress.dataPort.baudrate);
        }

        [Fact]
        public void GeneralOptionsAreSavedAndReadBackByTheActivatorAndTheKdpServer()
        {
            dm.Disconnect();
            // A port that nothing listens on, so the TCP connect below can succeed only once the
            // program listens there.
            int kdpPort = FreePort();
            // The key an installation makes; the program only writes into it.
            const string remoteAccessKey = @"Software\RalleFen Inc\Source-Level Debugger";
            // Recorded so that the key is deleted afterwards only if this test created it.
            bool keyExisted = Registry.CurrentUser.OpenSubKey(remoteAccessKey) != null;
            // The key must exist before OK, because the program writes ServerPort into it.
            Registry.CurrentUser.CreateSubKey(remoteAccessKey).Close();
            SettingsTool settings = OpenSettings();
            ShowTab(settings, "Connection");
            dm.OnUi(() =>
            {
                Find<UltraNumericEditor>(settings, "uneRemotePort").Value = kdpPort;
                Find<UltraNumericEditor>(settings, "uneVerboseLevel").Value = 5;
                Find<UltraCheckEditor>(settings, "checkEditorMVMMode").Checked = false;
            });
            ShowTab(settings, "General");
            dm.OnUi(() =>
            {
                Find<UltraCheckEditor>(settings, "runMinimizedCheckEditor").Checked = true;
                Find<UltraNumericEditor>(settings, "remoteAccessServerPortControl").Value = 5050;
            });
            // OK applies the values, sets them in the activator and writes the server port into
            // the registry.
            Ok(settings);

            // Read as the Emulator reads them, over remoting.
            int activatorPort = Math.Abs("Test".GetHashCode() / 2) % 31743 + 1024;
            // Connect returns a proxy; the remote calls happen only when its properties are read.
            IMainFormActivator activator = (IMainFormActivator)RemotingServices.Connect(typeof(IMainFormActivator), "tcp://localhost:" + activatorPort + "/Test");
            // The three values set on the Connection tab must read back in the same order: port,
            // verbose level, MVM mode.
            Assert.Equal(new object[] { kdpPort, 5, false }, new object[] { activator.Port, activator.KdpVerboseLevel, activator.MVMMode });
            dm.Connect();
            // The TcpClient constructor connects at once and throws if nothing listens, so the
            // empty using block is the check that the server runs on kdpPort.
            using (new TcpClient("127.0.0.1", kdpPort))
            {
            }
            dm.Disconnect();

            // The tool's settings are saved, then its node is taken from SS.
            XmlSetting saved = dm.OnUi(() =>
            {
                settings.SaveToolSettings();
                return SS.GetUserSetting("SettingsTool");
            });
            // The value is stored in the registry as a number and unboxed to int.
            int savedServerPort = (int)Registry.CurrentUser.OpenSubKey(remoteAccessKey).GetValue("ServerPort");
            dm.OnUi(() =>
            {
                // The live values are changed after saving, and no save follows, so the checks
                // below read what was saved and not the tool's current state.
                settings.KdpPort = 5999;
                settings.KdpVerboseLevel = 3;
                settings.MVMMode = true;
                settings.RunMinimized = false;
            });
            // Only the tree the test created is deleted, and before the assertions so that a
            // failure does not leave it behind.
            if (!keyExisted)
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\RalleFen Inc");
            Assert.Equal(kdpPort, saved.GetSettingValue("kdpPort", 0));
            Assert.Equal(5, saved.GetSettingValue("KdpVerboseLevel", 0));
            Assert.False(saved.GetSettingValue("MVMMode", true));
            Assert.True(saved.GetSettingValue("RunMinimized", false));
            Assert.Equal(5050, savedServerPort);
        }

        [Fact]
        public void DeviceProfilesComeFromTheMakersSiteAndAreInstalled()
        {
            // The maker's site, stood in for by a server on this machine: a list and a zip made here.
            string site = Directory.CreateDirectory(Path.Combine(dm.Home, "site", "atom_xml")).Parent.FullName;
            // The package list names two models, each with an archive link, an image and a publish
            // date.
            File.WriteAllText(Path.Combine(site, "atom_xml", "mdn_oddpackage.xml"),
                "<oddpackage><model name=\"TD100\"><link>http://developer.vendor.example/devices/TD100.zip</link>" +
                "<modelImage>http://developer.vendor.example/devices/TD100.png</modelImage><pubDate>20261201 120000</pubDate></model>" +
                "<model name=\"TD200\"><link>http://developer.vendor.example/devices/TD200.zip</link><modelImage>http://developer.vendor.example/devices/TD200.png</modelImage><pubDate>20261201 120000</pubDate></model></oddpackage>");
            Directory.CreateDirectory(Path.Combine(site, "devices"));
            // TD100's archive holds one properties file giving its platform as the number of
            // CP_COMM_GSM.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(site, "devices", "TD100.zip"), ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("TD100.properties").Open()))
                writer.Write("TD100.platform=" + (int)CP_COMM.CP_COMM_GSM + "\n");
            // The update of TD200 is broken, a file and a folder share a name, and can't be unpacked.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(site, "devices", "TD200.zip"), ZipArchiveMode.Create))
            {
                // An entry "icon.png" and an entry "icon.png/" share a name, so unpacking cannot
                // create both.
                zip.CreateEntry("icon.png");
                zip.CreateEntry("icon.png/");
            }
            // The devices folder sits beside the program, in the OnDeviceDebug folder next to the
            // folder of its assembly; GetFullPath resolves the "..".
            string devices = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ApplicationManager).Assembly.Location), "..", "OnDeviceDebug", "devices"));
            // TD200 is installed; the list also names a device whose folder is gone.
            Directory.CreateDirectory(Path.Combine(devices, "TD200"));
            // The installed TD200 has its own properties file, which must survive the failed
            // update.
            File.WriteAllText(Path.Combine(devices, "TD200", "TD200.properties"), "TD200.platform=" + (int)CP_COMM.CP_COMM_GSM + "\n");
            string devicesList = Path.Combine(devices, "devicesList.properties");
            // A comment line, then installed devices with their dates: TD200, plus OldPhone, which
            // has no folder.
            File.WriteAllText(devicesList, "# Devices installed from the maker's site\nTD200=20200101 000000\nOldPhone=20200101 000000\n");
            // Reads the list file fresh on each call, so every check sees what is on disk at that
            // moment.
            Func<JavaProperties> installed = () =>
            {
                JavaProperties properties = new JavaProperties();
                using (FileStream stream = File.OpenRead(devicesList))
                    properties.Load(stream);
                return properties;
            };
            int port = FreePort();
            // DefaultWebProxy is process-wide, so the old proxy is restored in finally.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // As the exe's config does, web requests go through a proxy on this machine.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                using (new DeviceSite.DeviceSite(site, port))
                {
                    SettingsTool settings = OpenSettings();
                    ShowTab(settings, "Devices");
                    UltraListView list = Find<UltraListView>(settings, "devicesListView");
                    // The update button is enabled once the installed devices have been read.
                    DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Find<UltraButton>(settings, "updateButton").Enabled), "the devices list");
                    // Reading the installed devices drops OldPhone, whose folder is gone, from the
                    // list file; only TD200 remains.
                    Assert.Equal(new[] { "TD200" }, installed().Keys.ToArray());
                    dm.OnUi(() => Find<UltraButton>(settings, "updateButton").PerformClick());
                    // The wait ends when there are three rows and the list is enabled again after
                    // the update.
                    DeviceManagerFixture.WaitFor(() => dm.OnUi(() => list.Items.Count == 3 && list.Enabled), "the package list");
                    dm.OnUi(() => { foreach (UltraListViewItem item in list.Items) item.CheckState = CheckState.Checked; });
                    dm.OnUi(() => Find<UltraButton>(settings, "installButton").PerformClick());
                    // TD200's archive cannot be unpacked, so installing ends with this message.
                    // TD100 still installs, as the wait below shows.
                    Assert.EndsWith("Unable to install device package.", CloseMessageBox());
                    // Installing continues after the message box, so the test waits for TD100 to
                    // appear among the installed phones.
                    DeviceManagerFixture.WaitFor(() => dm.OnUi(() => settings.InstalledPhones.ContainsKey("TD100")), "the package to install", 30);
                    // The downloaded archive is closed once unpacked.
                    Assert.False(Field<ComponentAce.Compression.ZipForge.ZipForge>(settings, "zipManager").Active);
                    // The installed row moves into the DEVICES_INSTALLED group.
                    Assert.Equal("DEVICES_INSTALLED", dm.OnUi(() => list.Items.First(item => item.Text == "TD100").Group.Key));
                    Ok(settings);
                    // The platform is read from TD100.properties: the number written for
                    // CP_COMM_GSM.
                    Assert.Equal(CP_COMM.CP_COMM_GSM, settings.InstalledPhones["TD100"]);
                }
                // The new entry takes its date from the site's pubDate.
                Assert.Equal("20261201 120000", installed().GetProperty("TD100"));
                // TD200 keeps its old date because its update failed.
                Assert.Equal("20200101 000000", installed().GetProperty("TD200"));
                Assert.True(File.Exists(Path.Combine(devices, "TD100", "TD100.properties")));
                // The TD200 that was installed stays.
                Assert.True(File.Exists(Path.Combine(devices, "TD200", "TD200.properties")));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                // Removes the whole OnDeviceDebug folder, the parent of devices.
                Directory.Delete(Path.GetDirectoryName(devices), true);
            }
        }

        [Fact]
        public void LogViewOptionsAreSavedAndTheLogToolFollowsThem()
        {
            dm.Disconnect();
            // The output folder is made under the fixture's Home, so the log file written below is
            // the only file in it.
            string folder = Directory.CreateDirectory(Path.Combine(dm.Home, "logs")).FullName;
            SettingsTool settings = OpenSettings();
            ShowTab(settings, "Log View");
            UltraTextEditor outputFolder = Find<UltraTextEditor>(settings, "defOutpuFolderUTE");
            // "ab" has 2 characters and is rejected by the length check.
            Assert.Equal("Length of a output folder name must be longer then 3.", Error(settings, outputFolder, () => outputFolder.Text = "ab"));
            // OK with the rejected folder keeps the dialog open.
            dm.OnUi(() => settings.AcceptButton.PerformClick());
            // The dialog is still shown after OK, so the rejected folder blocked it.
            Assert.True(dm.OnUi(() => settings.Visible));
            dm.OnUi(() =>
            {
                Find<UltraNumericEditor>(settings, "maxViewLinesCountUNE").Value = 50;
                Find<UltraCheckEditor>(settings, "clearViewLinesOnHndConUCE").Checked = true;
                outputFolder.Text = folder;
                Find<UltraCheckEditor>(settings, "useFilePostfixNameUCE").Checked = true;
                Find<UltraCheckEditor>(settings, "autoSaveUCE").Checked = true;
                Find<RadioButton>(settings, "handsetConDisconRB").Checked = true;
                // Validating again clears the folder error, so the OK below can close the dialog.
                settings.ValidateChildren();
            });
            Ok(settings);

            LogTool log = ApplicationManager.GetTool<LogTool>();
            VirtualListView view = Find<VirtualListView>(log, "listView");
            dm.OnUi(() =>
            {
                // 60 events go in while the view is limited to 50, so it must show exactly 50.
                for (int i = 0; i < 60; i++)
                    log.AddLogEvent(new LogEvent(LogStream.Unknown, LogStreamLevel.Notice, DateTime.Now, "line " + i), true);
            });
            Assert.Equal(50, dm.OnUi(() => view.ItemCount));
            // Connecting clears the view because of the clear-on-connection option, and auto-save
            // writes the lines out on the handset connection chosen with the radio button.
            dm.Connect();
            Assert.True(dm.OnUi(() => view.ItemCount) < 50);
            // Single: connecting writes exactly one file into the empty folder.
            string file = Directory.GetFiles(folder).Single();
            // The file name is dm_msg_, six digits, _, six digits, then .log.
            Assert.Matches(@"dm_msg_\d{6}_\d{6}\.log$", file);
            Assert.Contains("on Handset connection.", File.ReadAllText(file));
            dm.Disconnect();

            XmlSetting saved = dm.OnUi(() =>
            {
                settings.SaveToolSettings();
                // The live values are changed after saving, so the checks below read what was
                // saved.
                settings.LogProperties.MaxViewLinesCount = 1000;
                settings.LogProperties.AutoSaveEnabled = false;
                settings.LogProperties.OutputFolder = @"C:\TEMP";
                return SS.GetUserSetting("SettingsTool");
            });
            Assert.Equal(50, saved.GetSettingValue("MaxViewLinesCount", 0));
            // The folder is saved as the full path that was typed.
            Assert.Equal(folder, saved.GetSettingValue("OutputFolder", string.Empty));
            Assert.True(saved.GetSettingValue("AutoSaveEnabled", false));
        }

        // ---- helpers ----

        private SettingsTool OpenSettings()
        {
            dm.Click("SETTINGS");
            // Returns once the Settings form shows.
            return dm.WaitForForm<SettingsTool>();
        }

        private PhonesListDialog OpenPhonesList(SettingsTool settings)
        {
            ShowTab(settings, "Connection");
            // The combo's first embedded Button opens the phones list. The click is queued because
            // that list is modal.
            Post(() => Find<UltraComboEditor>(settings, "ucePhone").Controls.OfType<Button>().First().PerformClick());
            return dm.WaitForForm<PhonesListDialog>();
        }

        private PhoneDialog OpenPhoneDialog(PhonesListDialog list)
        {
            // Queued, because the phone dialog is modal.
            Post(() => Find<UltraButton>(list, "ubAddPhone").PerformClick());
            return dm.WaitForForm<PhoneDialog>();
        }

        /// <summary>Brings the Settings tab with this title to the front, as a click on it does.</summary>
        private void ShowTab(SettingsTool settings, string title)
        {
            dm.OnUi(() =>
            {
                TabControl tabs = Find<TabControl>(settings, "ultraTabControl");
                // First throws when no page has this title.
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(page => page.Text == title);
            });
        }

        private string TestAtCommand(PhonesListDialog list, string command)
        {
            UltraTextEditor respond = Find<UltraTextEditor>(list, "ueModemRespond");
            dm.OnUi(() =>
            {
                Find<TextBox>(list, "tbATCommand").Text = command;
                // The answer box is cleared first, so the wait below ends only on a new answer.
                respond.Text = string.Empty;
                Find<UltraButton>(list, "testPhoneButton").PerformClick();
            });
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => respond.Text.Length > 0), "the phone's answer");
            // Trimmed, so callers can match the answer without its surrounding white space.
            return dm.OnUi(() => respond.Text.Trim());
        }

        /// <summary>Sets a value, validates the dialog as OK and Test do, and returns the error
        /// its validator gave the control.</summary>
        private string Error(Form dialog, Control control, Action set)
        {
            // Setting the value, validating and reading the error happen in one UI call. GetError
            // returns an empty string for a control with no error.
            return dm.OnUi(() =>
            {
                set();
                dialog.ValidateChildren();
                return Field<ErrorProvider>(dialog, "errorProvider").GetError(control);
            });
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; Stop releases it again so the program can
            // bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private IPhone[] Phones()
        {
            return dm.OnUi(() => List(ApplicationManager.GetService<PhoneService>()));
        }

        private static IPhone[] List(PhoneService service)
        {
            // PhoneService is enumerated into an array, so callers compare fixed snapshots, for
            // example with Except.
            System.Collections.Generic.List<IPhone> phones = new System.Collections.Generic.List<IPhone>();
            foreach (IPhone phone in service)
                phones.Add(phone);
            return phones.ToArray();
        }

        private IPhone AddPhone(IPhone phone)
        {
            // Returns whatever AddPhone returns, and the tests use that later to find and remove
            // the phone.
            return dm.OnUi(() => ApplicationManager.GetService<PhoneService>().AddPhone(phone));
        }

        private void RemovePhone(IPhone phone)
        {
            dm.OnUi(() => ApplicationManager.GetService<PhoneService>().RemovePhone(phone));
        }

        private void Post(Action action)
        {
            // BeginInvoke queues the action on the UI thread and returns at once. An action that
            // shows a modal dialog needs this, because a call that waits would not return until
            // the dialog closed.
            dm.MainForm.BeginInvoke(action);
        }

        private void Ok(Form form)
        {
            // The form's AcceptButton runs its own OK handling, including validation. The wait
            // fails if the form stays open.
            Post(() => form.AcceptButton.PerformClick());
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => form.Visible), form.Name + " to close");
        }

        private void Cancel(Form form)
        {
            // Same as Ok, but through the form's CancelButton.
            Post(() => form.CancelButton.PerformClick());
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => form.Visible), form.Name + " to close");
        }

        private Form WaitForFormNamed(string name)
        {
            Form form = null;
            // The assignment inside the condition keeps the form that the last successful poll
            // found.
            DeviceManagerFixture.WaitFor(() => (form = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == name))) != null, name);
            return form;
        }

        /// <summary>Waits for a message box, closes it and returns its caption and text.</summary>
        private string CloseMessageBox()
        {
            Form box = null;
            // Matched by type name, the same way Dispose finds open message boxes.
            DeviceManagerFixture.WaitFor(() => (box = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm"))) != null, "a message box");
            // The message is a private field of the box, read by reflection.
            string text = dm.OnUi(() => box.Text + ": " + Field<string>(box, "msgbox_text"));
            // The box is closed directly, without pressing one of its buttons.
            dm.OnUi(() => box.Close());
            return text;
        }

        /// <summary>Opens the control's context menu as a right click does and clicks the tool
        /// with this key in it or in one of its submenus.</summary>
        internal static void ClickMenuTool(Control control, string key)
        {
            ContextMenuStrip menu = control.ContextMenuStrip;
            // Showing the menu at client point (1, 1) builds its items as a right click does.
            menu.Show(control, new Point(1, 1));
            // Items also walks the submenus; the tool is matched by the Key of the ToolBase in
            // each item's Tag. First throws if no item matches.
            ToolStripItem item = DeviceManagerFixture.Items(menu.Items).First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key);
            item.PerformClick();
            // The menu is closed after the click, so it does not stay open for the next step.
            menu.Close();
        }


        private static ListViewItem Row(UltraListView view, string port)
        {
            // Column 3 holds the port name; First throws when no row has it.
            return ((ListView)view).Items.Cast<ListViewItem>().First(i => i.SubItems[3].Text == port);
        }

        private static Point Center(Rectangle bounds)
        {
            // Integer division: bounds at (10, 20) with size 31×15 give the point (25, 27).
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        /// <summary>Presses and releases the right button at the cursor through the list's own mouse
        /// handling, which Mono's ListView does in a child control.</summary>
        private static void RightClick(UltraListView view)
        {
            // The rows are drawn by a private child control, which is the one that has to get the
            // mouse events.
            Control rows = Field<Control>(view, "item_control");
            // The cursor's screen position is turned into the child's client coordinates.
            Point point = rows.PointToClient(Cursor.Position);
            // A press then a release at the same point, the two halves of a right click.
            foreach (string on in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(rows, new object[] { new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0) });
        }

        /// <summary>Clicks the cell in column (0 = the main column) of the row whose port is port.</summary>
        private static void ClickCell(UltraListView view, string port, int column)
        {
            // The left click goes to the list view itself, at the centre of the cell's bounds.
            Point point = Center(Row(view, port).SubItems[column].Bounds);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }
    }
}
