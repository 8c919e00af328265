using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Services;
using Infragistics.Win.UltraWinEditors;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeviceManager.Tests
{
    /// <summary>
    /// Starts the Device Manager through its own ApplicationManager.Main on a UI thread of its own,
    /// against the comproxy stand-in and a simulated phone in a temporary folder. Tests drive it
    /// through the main window's menus and the program's tools, on the UI thread.
    /// </summary>
    public sealed class DeviceManagerFixture : IDisposable
    {
        public readonly string Home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dm-" + Guid.NewGuid().ToString("N"))).FullName;
        public readonly string PhoneDir;
        private readonly Thread ui;
        private static Exception failure;

        public DeviceManagerFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            PhoneDir = Path.Combine(Home, "phone");
            Directory.CreateDirectory(Path.Combine(PhoneDir, "efs", "docs"));
            File.WriteAllText(Path.Combine(PhoneDir, "device-info.txt"), "model = TestPhone 100\nsw_ver = 1.2.3\nmanufacturer = Example\n");
            File.WriteAllText(Path.Combine(PhoneDir, "efs", "docs", "readme.txt"), "hello phone");
            Environment.SetEnvironmentVariable("COMPROXY_PHONE_DIR", PhoneDir);

            ui = new Thread(() =>
            {
                // Run as the program's own start, so that it is this domain's entry assembly.
                try { AppDomain.CurrentDomain.ExecuteAssembly(typeof(ApplicationManager).Assembly.Location); }
                catch (Exception ex) { failure = ex; }
            }) { IsBackground = true, Name = "Device Manager UI" };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            WaitFor(() => ApplicationManager.Context != null && ApplicationManager.Context.MainForm != null
                && ApplicationManager.Context.MainForm.IsHandleCreated, "the main window");
            WaitFor(() => OnUi(() => MainForm.Visible), "the main window to show");
            // Until its first idle pass the main window shows the designer's states: all tools on.
            WaitFor(() => !OnUi(() => MenuItem("DISCONNECT").Enabled), "the main window's first update");
        }

        public Form MainForm
        {
            get { return ApplicationManager.Context.MainForm; }
        }

        /// <summary>Runs f on the program's UI thread and returns its result.</summary>
        public T OnUi<T>(Func<T> f)
        {
            return (T)MainForm.Invoke(f);
        }

        public void OnUi(Action a)
        {
            MainForm.Invoke(a);
        }

        public static void WaitFor(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (failure != null)
                    throw new InvalidOperationException("The Device Manager failed", failure);
                if (DateTime.Now > end)
                    throw new TimeoutException("Timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>The menu or toolbar item of the main window whose tool has this key.</summary>
        public ToolStripItem MenuItem(string key)
        {
            return OnUi(() => Controls(MainForm).OfType<ToolStrip>().SelectMany(s => Items(s.Items))
                .FirstOrDefault(i => i.Tag is Infragistics.Win.UltraWinToolbars.ToolBase && ((Infragistics.Win.UltraWinToolbars.ToolBase)i.Tag).Key == key));
        }

        /// <summary>Clicks the main window's menu item for key as a user would. The click is posted,
        /// so a modal window that it opens does not block the caller.</summary>
        public void Click(string key)
        {
            ToolStripItem item = MenuItem(key);
            Assert.NotNull(item);
            MainForm.BeginInvoke(new Action(item.PerformClick));
        }

        /// <summary>
        /// Makes the simulated phone the target in File → Settings (adding it to the phone list as
        /// the phone dialog would, if it is not there yet), then connects through File → Connect and
        /// waits until the View menu's tools are on.
        /// </summary>
        public void Connect()
        {
            if (OnUi(() => MenuItem("FS_EXPLORER").Enabled))
                return;
            OnUi(() =>
            {
                PhoneService phones = ApplicationManager.GetService<PhoneService>();
                if (phones.GetPhoneByAddress(3, 4) == null)
                    phones.AddPhone(new SerialPhone(ComProxyNative.CP_COMM.CP_COMM_USB, 3, 4));
            });
            Click("SETTINGS");
            SettingsTool settings = WaitForForm<SettingsTool>();
            OnUi(() =>
            {
                UltraComboEditor phone = (UltraComboEditor)settings.Controls.Find("ucePhone", true)[0];
                phone.SelectedIndex = 0;
                settings.AcceptButton.PerformClick();
            });
            WaitFor(() => !OnUi(() => settings.Visible), "Settings to close");
            Click("CONNECT");
            WaitFor(() => OnUi(() => MenuItem("FS_EXPLORER").Enabled), "the phone to connect");
        }

        /// <summary>Disconnects through File → Disconnect when a phone is connected.</summary>
        public void Disconnect()
        {
            if (!OnUi(() => MenuItem("DISCONNECT").Enabled))
                return;
            Click("DISCONNECT");
            WaitFor(() => !OnUi(() => MenuItem("FS_EXPLORER").Enabled), "the phone to disconnect");
        }

        /// <summary>Waits for an open window of type T and returns it.</summary>
        public T WaitForForm<T>() where T : Form
        {
            T form = null;
            WaitFor(() => (form = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible))) != null, typeof(T).Name);
            return form;
        }

        /// <summary>Every control below control, depth first.</summary>
        internal static System.Collections.Generic.IEnumerable<Control> Controls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }

        /// <summary>The control with this name below root, looked up on root's thread.</summary>
        internal static T Find<T>(Control root, string name) where T : Control
        {
            Func<Control> find = () => root.Controls.Find(name, true)[0];
            return (T)(root.InvokeRequired ? root.Invoke(find) : find());
        }

        /// <summary>The value of target's field with this name, public or not, declared on its type
        /// or a base type.</summary>
        internal static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        internal static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem)
                    foreach (ToolStripItem child in Items(((ToolStripDropDownItem)item).DropDownItems))
                        yield return child;
            }
        }

        public void Dispose()
        {
            MainForm.BeginInvoke(new Action(Application.Exit));
            // Should the program still run, its comproxy module is ended here: the stand-in's thread
            // then leaves, else this domain's unload at the end of the run waits for it forever.
            if (!ui.Join(20000))
                ComProxyNative.CP_DoneModule();
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                ChannelServices.UnregisterChannel(channel);
            LetGoOfTheInstanceMutex();
        }

        /// <summary>The program keeps its named mutex to the end: it is let go of here, so that
        /// the next start in this process finds no other instance.</summary>
        internal static void LetGoOfTheInstanceMutex()
        {
            ((Mutex)typeof(ApplicationManager).GetField("Mutex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))?.Close();
        }
    }

    [CollectionDefinition("Device Manager")]
    public class DeviceManagerCollection : ICollectionFixture<DeviceManagerFixture>
    {
    }
}
