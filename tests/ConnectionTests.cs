/*
 * xUnit tests that drive the running Device Manager through its main window's menu items. They
 * share one DeviceManagerFixture through the "Device Manager" collection, so the program, its
 * settings and its connection state carry over from one test to the next. Each test first calls
 * the fixture's Connect or Disconnect, which return at once when the program is already in that
 * state. It then clicks menu keys and polls labels, the tray text or a tool's status panel with
 * WaitFor. Controls are read through OnUi, because they belong to the program's UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Services;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Xunit;
using Resources = BELNEZO.DeviceManager.Properties.Resources;

namespace DeviceManager.Tests
{
    /// <summary>
    /// Joins the collection whose fixture starts the program once, so every test here works on that
    /// one shared instance.
    /// </summary>
    [Collection("Device Manager")]
    public class ConnectionTests
    {
        private readonly DeviceManagerFixture dm;

        public ConnectionTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        [Fact]
        public void ChoosePhoneInSettingsThenConnectAndDisconnect()
        {
            dm.Connect();
            Assert.True(dm.OnUi(() => dm.MenuItem("DISCONNECT").Enabled));
            // The model label fills in only after the phone has answered, so it is polled rather
            // than read once.
            DeviceManagerFixture.WaitFor(() => Label("labelPhone") == "TestPhone 100", "the phone's model");
            Assert.Equal("Connected", Label("labelStatus"));
            Assert.EndsWith("Ports: 3/4 <-> 5999\nState: Connected", Tray());

            dm.Disconnect();
            Assert.Equal("Disconnected", Label("labelStatus"));
            Assert.EndsWith("State: Disconnected", Tray());
            Assert.True(dm.OnUi(() => dm.MenuItem("CONNECT").Enabled && !dm.MenuItem("DEVICE_INFO").Enabled));
        }

        [Fact]
        public void DeviceInfoShowsWhatThePhoneSent()
        {
            dm.Connect();
            dm.Click("DEVICE_INFO");
            DeviceInfoTool tool = dm.WaitForForm<DeviceInfoTool>();
            ListView info = DeviceManagerFixture.Field<ListView>(tool, "lvInfo");
            // Looks up the list row by its first column and gives null when that row is not there
            // yet, so the WaitFor below keeps polling instead of failing.
            Func<string, string> value = name => dm.OnUi(() => info.Items.Cast<ListViewItem>().Where(i => i.Text == name).Select(i => i.SubItems[1].Text).FirstOrDefault());
            DeviceManagerFixture.WaitFor(() => value("Model") == "TestPhone 100", "the model");
            Assert.Equal("1.2.3", value("Software version"));
            dm.OnUi(() => tool.Close());
        }

        [Fact]
        public void ResetPhoneFromTheFileMenu()
        {
            dm.Connect();
            string log = Path.Combine(dm.PhoneDir, "phone.log");
            // Restart lines are counted first because the shared phone log may already hold some
            // from earlier tests, so the wait below looks for exactly one more.
            int restarts = File.ReadAllLines(log).Count(l => l.EndsWith(" restart"));

            dm.Click("TOOL_RESTART");

            DeviceManagerFixture.WaitFor(() => File.ReadAllLines(log).Count(l => l.EndsWith(" restart")) == restarts + 1, "the phone to restart");
            Assert.True(dm.OnUi(() => dm.MenuItem("DISCONNECT").Enabled));
        }

        [Fact]
        public void PhoneOnPortsThatDoNotAnswerCancelThenTimeOut()
        {
            dm.Disconnect();
            PhoneService phones = ApplicationManager.GetService<PhoneService>();
            // The extra phone is added on the UI thread and removed in the finally block. Connect
            // picks the first entry in Settings, so a leftover phone could change what later tests
            // connect to.
            IPhone silent = dm.OnUi(() => phones.AddPhone(new SerialPhone(ComProxyNative.CP_COMM.CP_COMM_USB, 7, 8)));
            EFSExplorerTool efs = ApplicationManager.Tools.GetTool<EFSExplorerTool>();
            Timer timer = DeviceManagerFixture.Field<Timer>(efs, "connectionTimer");
            // Kept so the finally block can restore the tool's own timeout for later tests.
            int interval = timer.Interval;
            try
            {
                ChoosePhone("(7/8)");
                dm.Click("CONNECT");
                // Cancel becomes enabled only while a connect is under way, so waiting for it
                // ensures the cancel click lands mid-connect.
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => dm.MenuItem("CANCEL_CONNECT").Enabled), "File → Cancel");
                dm.Click("CANCEL_CONNECT");
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => dm.MenuItem("CONNECT").Enabled), "File → Connect");
                Assert.Equal(Resources.ConnectionCanceledByUser, Status(efs));

                // The tool's own timeout, shortened from 15 s.
                dm.OnUi(() => timer.Interval = 1000);
                dm.Click("CONNECT");
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => dm.MenuItem("CANCEL_CONNECT").Enabled), "File → Cancel");
                // Nothing is clicked here: Connect coming back on is caused by the connection
                // timer firing.
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => dm.MenuItem("CONNECT").Enabled), "the timeout");
                Assert.Equal(string.Format(Resources.ConnectionFailed, Resources.ConnectionTimeout), Status(efs));
                Assert.Equal("Disconnected", Label("labelStatus"));
            }
            finally
            {
                dm.OnUi(() => timer.Interval = interval);
                // The simulated phone is chosen again before the silent one is removed, so the
                // settings never name a phone that is gone.
                ChoosePhone("(3/4)");
                dm.OnUi(() => phones.RemovePhone(silent));
            }
        }

        /// <summary>Picks the phone in File → Settings, Connection tab, and clicks OK.</summary>
        private void ChoosePhone(string text)
        {
            dm.Click("SETTINGS");
            SettingsTool settings = dm.WaitForForm<SettingsTool>();
            dm.OnUi(() =>
            {
                UltraComboEditor phone = (UltraComboEditor)settings.Controls.Find("ucePhone", true)[0];
                // Matches by substring on the display text; First throws when no entry contains
                // the text, which fails the test.
                phone.SelectedIndex = Enumerable.Range(0, phone.Items.Count).First(i => phone.Items[i].DisplayText.Contains(text));
                settings.AcceptButton.PerformClick();
            });
            // Waits until Settings is hidden, so the next posted menu click does not arrive while
            // that dialog is still open.
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => settings.Visible), "Settings to close");
        }

        private string Label(string name)
        {
            // Field reads the main form's field by name through reflection, so a renamed field
            // fails with MissingFieldException.
            return dm.OnUi(() => DeviceManagerFixture.Field<Control>(dm.MainForm, name).Text);
        }

        private string Tray()
        {
            return dm.OnUi(() => DeviceManagerFixture.Field<NotifyIcon>(dm.MainForm, "notifyIcon").Text);
        }

        private string Status(BaseTool tool)
        {
            // STATUS is the panel key of the tool's status bar, where the cancel and timeout
            // messages appear.
            return dm.OnUi(() => DeviceManagerFixture.Field<UltraStatusBar>(tool, "usbMain").Panels["STATUS"].Text);
        }
    }
}
