using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Dialog;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Services;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic.Logging;
using Xunit;

namespace DeviceManager.Tests
{
    /// <summary>The main window's own jobs: feedback, a second start, the tray.</summary>
    [Collection("Device Manager")]
    public class MainWindowJobsTests
    {
        private readonly DeviceManagerFixture dm;

        public MainWindowJobsTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        [Fact]
        public void SendFeedbackHandsItsLinkToTheHostAndLivesWithoutOne()
        {
            // Mono's shell execute first runs the link itself when PATH has a program of that name;
            // this Mono (6.8, Debian) then looks up xdg-open but never runs it. So the host's mail
            // handler, made by the run, is a program named as the link: it writes down its name.
            const string link = "mailto:Device Manager Support<support@example.com>?subject=Device Manager Feedback";
            string bin = Directory.CreateDirectory(Path.Combine(dm.Home, "bin")).FullName;
            string handler = Path.Combine(bin, link);
            string handed = Path.Combine(dm.Home, "handed.txt");
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                File.WriteAllText(handler, "#!/bin/sh\nbasename \"$0\" > '" + handed + "'\n");
                Process.Start("/bin/chmod", "+x '" + handler + "'").WaitForExit();
                dm.Click("SEND_FEEDBACK");
                DeviceManagerFixture.WaitFor(() => File.Exists(handed) && File.ReadAllText(handed).Length > 0, "the mail handler");
                Assert.Equal(link + "\n", File.ReadAllText(handed));

                // Without a handler on the host: the code's own error path writes the failure to the
                // program's log, and the program goes on.
                File.Delete(handler);
                int logged = Log().Length;
                dm.Click("SEND_FEEDBACK");
                DeviceManagerFixture.WaitFor(() => Log().Substring(logged).Contains("MainForm.OnSendFeedback"), "the error in the log");
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void ASecondStartBringsTheFirstWindowToTheFrontAndEnds()
        {
            ToTray();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(ApplicationManager).Assembly.Location + "\"") { UseShellExecute = false };
            using (Process second = Process.Start(start))
            {
                Assert.True(second.WaitForExit(60000), "the second start ends");
                Assert.Equal(0, second.ExitCode);
            }
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => dm.MainForm.Visible && dm.MainForm.WindowState == FormWindowState.Normal), "the first window to come back");
        }

        [Fact]
        public void TheTrayMenuAndADoubleClickOnTheTrayIconBringTheWindowBack()
        {
            NotifyIcon icon = DeviceManagerFixture.Field<NotifyIcon>(dm.MainForm, "notifyIcon");
            ToTray();
            dm.OnUi(() => ClickTrayTool(icon, "SHOW_MAIN_WINDOW"));
            Assert.True(dm.OnUi(() => dm.MainForm.Visible && dm.MainForm.WindowState == FormWindowState.Normal));

            ToTray();
            dm.OnUi(() => typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty }));
            Assert.True(dm.OnUi(() => dm.MainForm.Visible && dm.MainForm.WindowState == FormWindowState.Normal));
        }

        /// <summary>The close box minimizes the window; the window manager's minimize then hides it
        /// (MainForm.OnResize). Xvfb has no window manager, so the hiding is done here.</summary>
        private void ToTray()
        {
            dm.OnUi(() =>
            {
                dm.MainForm.Close();
                dm.MainForm.Hide();
            });
        }

        /// <summary>The program's log file as written so far.</summary>
        private string Log()
        {
            string file = dm.OnUi(() =>
            {
                FileLogTraceListener writer = DeviceManagerFixture.Field<Log>(LogService.Instance, "log").DefaultFileLogWriter;
                writer.Flush();
                return writer.FullLogFileName;
            });
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        internal static void ClickTrayTool(NotifyIcon icon, string key)
        {
            ContextMenuStrip menu = icon.ContextMenuStrip;
            menu.Show(Point.Empty);
            ToolStripItem item = menu.Items.Cast<ToolStripItem>().First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key);
            menu.Close();
            item.PerformClick();
        }
    }

    /// <summary>
    /// The jobs that end the program (a crash, Exit from the tray menu) run it, through its own
    /// start, in an application domain of its own, so the shared one goes on. They are outside the
    /// "Device Manager" collection, so the two never run at the same time.
    /// </summary>
    public class EndingJobsTests
    {
        [Fact]
        public void AnUnhandledExceptionOnTheUiThreadWritesTheCrashReportAndShowsItsDialog()
        {
            string[] result = Run("crash").Split(new[] { '\n' }, 2);
            Assert.EndsWith("has encountered a problem and needs to close: crash test", result[0]);
            Assert.Contains("System.InvalidOperationException", result[1]);
            Assert.Contains("crash test", result[1]);
        }

        [Fact]
        public void ExitFromTheTrayMenuEndsTheProgram()
        {
            Assert.Equal("ended", Run("exit"));
        }

        [Fact]
        public void TheTargetPhoneChosenInSettingsIsTheTargetAfterARestart()
        {
            // The two starts share their settings (XDG_DATA_HOME), not their log file.
            string data = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dm-" + Guid.NewGuid().ToString("N"))).FullName;
            Assert.Equal("ended", Run("choose", data));
            Assert.Equal("Second", Run("chosen", data));
            Directory.Delete(data, true);
        }

        private static string Run(string job, string data = null)
        {
            string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dm-" + Guid.NewGuid().ToString("N"))).FullName;
            string[] names = { "XDG_DATA_HOME", "XDG_CONFIG_HOME" };
            string[] saved = names.Select(Environment.GetEnvironmentVariable).ToArray();
            foreach (string name in names)
                Environment.SetEnvironmentVariable(name, Path.Combine(home, name));
            if (data != null)
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            // Mono's user.config folder is named after the domain, so every start has the same name.
            AppDomain domain = AppDomain.CreateDomain("DeviceManager", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("job", job);
                domain.DoCallBack(RunInOwnDomain);
                return (string)domain.GetData("result");
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    Environment.SetEnvironmentVariable(names[i], saved[i]);
                Directory.Delete(home, true);
            }
        }

        private static void RunInOwnDomain()
        {
            Thread ui = new Thread(() => AppDomain.CurrentDomain.ExecuteAssembly(typeof(ApplicationManager).Assembly.Location)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            string result = "still running";
            try
            {
                DeviceManagerFixture.WaitFor(() => ApplicationManager.Context != null && ApplicationManager.Context.MainForm != null
                    && ApplicationManager.Context.MainForm.IsHandleCreated, "the main window");
                Form main = ApplicationManager.Context.MainForm;
                string ended = "ended";
                if ((string)AppDomain.CurrentDomain.GetData("job") == "crash")
                {
                    // A handler that throws while the UI thread handles a window message. (Mono keeps
                    // what a BeginInvoke'd call throws for EndInvoke, so that would not reach the program.)
                    DateTime start = DateTime.Now.AddSeconds(-1);
                    EventHandler crash = null;
                    crash = (s, e) => { main.Resize -= crash; throw new InvalidOperationException("crash test"); };
                    main.BeginInvoke(new Action(() => { main.Resize += crash; main.Width++; }));
                    UnhandlerExceptionDialog dialog = null;
                    DeviceManagerFixture.WaitFor(() => (dialog = (UnhandlerExceptionDialog)main.Invoke(new Func<UnhandlerExceptionDialog>(() =>
                        Application.OpenForms.OfType<UnhandlerExceptionDialog>().FirstOrDefault(f => f.Visible)))) != null, "the crash dialog");
                    string message = (string)dialog.Invoke(new Func<string>(() =>
                    {
                        DeviceManagerFixture.Find<UltraCheckEditor>(dialog, "uceRestart").Checked = false;
                        return DeviceManagerFixture.Find<Control>(dialog, "ulMessage").Text;
                    }));
                    // The report is written beside the test host, which other runs share: this run's
                    // is the one written since the crash that lists this program's assembly.
                    string report = Directory.GetFiles(Application.StartupPath, "*_crash_report_*.txt").Single(f =>
                        File.GetLastWriteTime(f) >= start && File.ReadAllText(f).Contains(typeof(ApplicationManager).Assembly.CodeBase));
                    ended = message + "\n" + File.ReadAllText(report);
                    File.Delete(report);
                    dialog.BeginInvoke(new Action(() => dialog.CancelButton.PerformClick()));
                }
                else
                {
                    // Two phones, and the one after the first in the Settings list is the target.
                    UltraComboEditor phone = (UltraComboEditor)main.Invoke(new Func<UltraComboEditor>(() =>
                        DeviceManagerFixture.Find<UltraComboEditor>(ApplicationManager.GetTool<SettingsTool>(), "ucePhone")));
                    if ((string)AppDomain.CurrentDomain.GetData("job") == "choose")
                        main.Invoke(new Action(() =>
                        {
                            PhoneService phones = ApplicationManager.GetService<PhoneService>();
                            phones.AddPhone(new SerialPhone(ComProxyNative.CP_COMM.CP_COMM_USB, 3, 4) { Model = "First" });
                            phones.AddPhone(new SerialPhone(ComProxyNative.CP_COMM.CP_COMM_USB, 5, 6) { Model = "Second" });
                            phone.SelectedIndex = 1;
                        }));
                    else if ((string)AppDomain.CurrentDomain.GetData("job") == "chosen")
                        ended = (string)main.Invoke(new Func<string>(() => ApplicationManager.GetTool<SettingsTool>().Phone.Model));
                    NotifyIcon icon = DeviceManagerFixture.Field<NotifyIcon>(main, "notifyIcon");
                    main.BeginInvoke(new Action(() => MainWindowJobsTests.ClickTrayTool(icon, "EXIT")));
                }
                if (ui.Join(30000))
                    result = ended;
            }
            finally
            {
                // Whatever failed, the program is ended. Its domain is not unloaded: Mono then at
                // times crashes in the next domain's start.
                if (ui.IsAlive && ApplicationManager.Context != null && ApplicationManager.Context.MainForm != null)
                    ApplicationManager.Context.MainForm.BeginInvoke(new Action(() =>
                    {
                        foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                            modal.Close();
                        Application.Exit();
                    }));
                // As in the shared fixture: a program that still runs has its comproxy module ended.
                if (!ui.Join(30000))
                    BELNEZO.Communication.ComProxyNative.CP_DoneModule();
                foreach (IChannel channel in ChannelServices.RegisteredChannels)
                    ChannelServices.UnregisterChannel(channel);
                DeviceManagerFixture.LetGoOfTheInstanceMutex();
                AppDomain.CurrentDomain.SetData("result", result);
            }
        }
    }
}
