/*
 * Checks, in the running program shared by the "Device Manager" collection, that its services and
 * tools come up initialized and owned by the main window, that the View menu items follow the
 * connection state, and that Settings and About open from the menus. Every read or change of a
 * window goes through dm.OnUi, and each wait for a window to appear or close goes through WaitFor,
 * so the test thread never touches controls directly.
 */
using System.Linq;
using System.Windows.Forms;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.Forms.Pads;
using Xunit;

namespace DeviceManager.Tests
{
    [Collection("Device Manager")]
    public class MainWindowTests
    {
        private readonly DeviceManagerFixture dm;

        public MainWindowTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        [Fact]
        public void ServicesAndToolsComeUp()
        {
            // Disconnects first so the menu states checked below are those without a phone,
            // whatever an earlier test in the shared collection left connected.
            dm.Disconnect();
            foreach (ITool tool in new ITool[] {
                ApplicationManager.Tools.GetTool<VirtualKeypadTool>(), ApplicationManager.Tools.GetTool<VirtualScreenTool>(),
                ApplicationManager.Tools.GetTool<EFSExplorerTool>(), ApplicationManager.Tools.GetTool<DeviceInfoTool>(),
                ApplicationManager.Tools.GetTool<TerminalTool>(), ApplicationManager.Tools.GetTool<RemoteAccessTool>(),
                ApplicationManager.Tools.GetTool<LogTool>(), ApplicationManager.Tools.GetTool<SettingsTool>() })
            {
                // The tool's type name is the failure message, so a failing run names the tool
                // that was not initialized.
                Assert.True(tool.IsInitialized, tool.GetType().Name);
                Assert.Same(dm.MainForm, tool.ParentForm);
            }
            // Before a phone is connected, the View menu's tools are off, and Remote Access is on.
            Assert.False(dm.OnUi(() => dm.MenuItem("FS_EXPLORER").Enabled));
            Assert.False(dm.OnUi(() => dm.MenuItem("DEVICE_INFO").Enabled));
            Assert.True(dm.OnUi(() => dm.MenuItem("TOOL_REMOTE_ACCESS").Enabled));
        }

        [Fact]
        public void SettingsAndAboutOpenFromTheMenus()
        {
            dm.Click("SETTINGS");
            SettingsTool settings = dm.WaitForForm<SettingsTool>();
            dm.OnUi(() => settings.Close());
            // Close is asked on the UI thread; the wait then reads Visible there until it turns
            // false, so About is opened only after Settings is gone.
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => settings.Visible), "Settings to close");

            dm.Click("ABOUT");
            AboutDialog about = dm.WaitForForm<AboutDialog>();
            // Gathers the text of the dialog's controls, one per line, so the checks below can
            // find a word in any label of the dialog.
            string text = dm.OnUi(() => string.Join("\n", DeviceManagerFixture.Controls(about).Select(c => c.Text)));
            dm.OnUi(() => about.Close());
            // The text is lowered first, so this check ignores case.
            Assert.Contains("demo", text.ToLowerInvariant());
            // The product and version come from the program's assembly attributes.
            System.Reflection.Assembly program = typeof(ApplicationManager).Assembly;
            Assert.Contains(program.GetCustomAttributes(false).OfType<System.Reflection.AssemblyProductAttribute>().Single().Product, text);
            Assert.Contains("Version " + program.GetName().Version, text);
        }

    }
}
