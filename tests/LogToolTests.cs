using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Core.Log;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.Log;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace DeviceManager.Tests
{
    /// <summary>The toolbar, menu and context menu items of a tool window, found by their tool's key.</summary>
    internal static class ToolWindow
    {
        /// <summary>Connects and waits until the main window shows the phone's model, that is until
        /// the connection's device info has come back.</summary>
        public static void Connect(DeviceManagerFixture dm)
        {
            dm.Connect();
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => dm.MainForm.Controls.Find("labelPhone", true)[0].Text) == "TestPhone 100", "the phone's model");
        }

        public static ToolStripItem Item(Control window, string key)
        {
            return Strips(window).SelectMany(strip => DeviceManagerFixture.Items(strip.Items)).FirstOrDefault(item => item.Tag is ToolBase && ((ToolBase)item.Tag).Key == key);
        }

        private static IEnumerable<ToolStrip> Strips(Control control)
        {
            if (control is ToolStrip)
                yield return (ToolStrip)control;
            if (control.ContextMenuStrip != null)
                yield return control.ContextMenuStrip;
            foreach (Control child in control.Controls)
                foreach (ToolStrip strip in Strips(child))
                    yield return strip;
        }

    }

    [Collection("Device Manager")]
    public class LogToolTests
    {
        private readonly DeviceManagerFixture dm;

        public LogToolTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        private LogTool Open()
        {
            ToolWindow.Connect(dm);
            dm.Click("LOG");
            LogTool log = dm.WaitForForm<LogTool>();
            Click(log, "TOOL_LOG_CLEAR");
            return log;
        }

        private void Click(LogTool log, string key)
        {
            dm.OnUi(() => ToolWindow.Item(log, key).PerformClick());
        }

        private static VirtualListView List(LogTool log)
        {
            return (VirtualListView)log.Controls.Find("listView", true)[0];
        }

        /// <summary>The rows as the list shows them, columns joined by "|".</summary>
        private string[] Rows(LogTool log)
        {
            return dm.OnUi(() =>
            {
                VirtualListView list = List(log);
                return Enumerable.Range(0, list.VirtualListSize).Select(i =>
                    string.Join("|", list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
            });
        }

        /// <summary>Presses a key on the phone; the phone logs it.</summary>
        private void PressKey(byte key)
        {
            dm.OnUi(() =>
            {
                IConnectionCtx connection = ApplicationManager.Tools.GetTool<SettingsTool>().Phone.Connection;
                connection.SendMessage(new SysKeyEventMessage(connection)
                {
                    Message = new ComProxyNative.dcp_sys_event { key_event = (byte)ComProxyNative.DCP_KEY_EVENT.KEYPRESS, key = key }
                });
            });
        }

        private LogEvent Add(LogTool log, string text)
        {
            LogEvent logEvent = new LogEvent(LogStream.Debug, LogStreamLevel.Notice, DateTime.Now, text);
            dm.OnUi(() => log.AddLogEvent(logEvent, true));
            return logEvent;
        }

        [Fact]
        public void TheLiveLogShowsThePhonesLines()
        {
            LogTool log = Open();
            PressKey(5);
            string row = null;
            DeviceManagerFixture.WaitFor(() => (row = Rows(log).FirstOrDefault(r => r.Contains("key press KEY_5 (0x05)"))) != null, "the key in the log");
            string[] columns = row.Split('|');
            Assert.Equal("EDA Log", columns[0]);
            DateTime.ParseExact(columns[1], LogEvent.DateTimeFormat, null);
            // Selecting the row shows its stream and level in the grid.
            LogEvent shown = dm.OnUi(() =>
            {
                List(log).Items[Array.IndexOf(Rows(log), row)].Selected = true;
                return (LogEvent)((PropertyGrid)log.Controls.Find("propertyGrid", true)[0]).SelectedObject;
            });
            Assert.Equal(LogStream.Debug, shown.Stream);
            Assert.Equal(LogStreamLevel.Information, shown.Level);
            dm.OnUi(() => log.Close());
        }

        [Fact]
        public void PhoneTextNamingASourceLineIsSplit()
        {
            string message = "queue full, efs_task.c (212)";
            string file;
            int line;
            Assert.True(LogTool.TryParseLogMessage(ref message, out file, out line));
            Assert.Equal(new object[] { "queue full", "efs_task.c", 212 }, new object[] { message, file, line });
            message = "key press KEY_5 (0x05)";
            Assert.False(LogTool.TryParseLogMessage(ref message, out file, out line));
        }

        [Fact]
        public void PauseResumeAutoScrollAndClear()
        {
            LogTool log = Open();
            Click(log, "TOOL_LOG_PAUSE_RESUME");
            Add(log, "while paused");
            Click(log, "TOOL_LOG_PAUSE_RESUME");
            Add(log, "after resume");
            // A level that the stream's mask leaves out is not shown.
            dm.OnUi(() => log.AddLogEvent(new LogEvent(LogStream.Kernel, LogStreamLevel.Error, DateTime.Now, "kernel"), true));
            string[] texts = Rows(log).Select(r => r.Split('|')[2]).ToArray();
            Assert.Contains("after resume", texts);
            Assert.DoesNotContain("while paused", texts);
            Assert.DoesNotContain("kernel", texts);

            // Auto-scroll brings each new line into view; switched off, the view stays where it is.
            for (int i = 0; i < 60; i++)
                Add(log, "line " + i);
            int top = dm.OnUi(() => List(log).TopItem.Index);
            Assert.NotEqual(0, top);
            Click(log, "TOOL_LOG_SCROLL_ENABLED");
            for (int i = 0; i < 60; i++)
                Add(log, "more " + i);
            Assert.Equal(top, dm.OnUi(() => List(log).TopItem.Index));
            Click(log, "TOOL_LOG_SCROLL_ENABLED");
            Click(log, "TOOL_LOG_CLEAR");
            Assert.Empty(Rows(log));
            dm.OnUi(() => log.Close());
        }

        [Fact]
        public void SaveTheViewToAFile()
        {
            LogTool log = Open();
            LogEvent first = Add(log, "first");
            LogEvent second = Add(log, "second");
            string file = Path.Combine(dm.Home, "view.txt");
            // The menu item opens the save dialog; the test types the file name there and presses Save.
            ToolStripItem saveAs = dm.OnUi(() => ToolWindow.Item(log, "TOOL_LOG_SAVE_AS"));
            log.BeginInvoke(new Action(saveAs.PerformClick));
            Form dialog = null;
            DeviceManagerFixture.WaitFor(() => (dialog = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Save View As"))) != null, "the save dialog");
            dm.OnUi(() =>
            {
                Control[] controls = All(dialog).ToArray();
                controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".log")).Text = file;
                controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            });
            DeviceManagerFixture.WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains(" second"), "the saved view");
            Assert.Equal(new[] { first.ToString(), second.ToString() }, File.ReadAllLines(file).Select(l => l.TrimStart('\uFEFF')).Where(l => l.EndsWith(" first") || l.EndsWith(" second")));
            dm.OnUi(() => log.Close());
        }

        [Fact]
        public void LogToAFileWhileRunning()
        {
            LogTool log = Open();
            LogProperties options = ApplicationManager.Tools.GetTool<SettingsTool>().LogProperties;
            string folder = options.OutputFolder;
            string file = Path.Combine(dm.Home, "running.log");
            dm.OnUi(() =>
            {
                options.OutputFolder = dm.Home;
                options.FileName = "running.log";
                options.UseFilePostfixName = false;
            });
            try
            {
                Click(log, "TOOL_LOG_LOGGING_START_STOP");
                PressKey(7);
                DeviceManagerFixture.WaitFor(() => File.ReadAllText(file).Contains("key press KEY_7 (0x07)"), "the key in the file");
                Click(log, "TOOL_LOG_LOGGING_START_STOP");
                string[] lines = File.ReadAllLines(file);
                Assert.Contains("on User manually.", lines[0]);
                Assert.StartsWith("LOG file closed at", lines.Last());

                // With auto-save on handset connection and disconnection, the file follows the link.
                dm.OnUi(() =>
                {
                    options.AutoSave = AutoSaveEvent.HandsetConnectionDisconnection;
                    options.AutoSaveEnabled = true;
                });
                dm.Disconnect();
                ToolWindow.Connect(dm);
                PressKey(8);
                DeviceManagerFixture.WaitFor(() => File.ReadAllText(file).Contains("KEY_8"), "the key in the file");
                dm.Disconnect();
                DeviceManagerFixture.WaitFor(() => File.ReadAllText(file).Contains("on Handset disconnection."), "the file to close");
                lines = File.ReadAllLines(file);
                Assert.Contains("on Handset connection.", lines[0]);
                Assert.DoesNotContain(lines, l => l.Contains("KEY_7"));
            }
            finally
            {
                dm.OnUi(() =>
                {
                    options.AutoSaveEnabled = false;
                    options.UseFilePostfixName = true;
                    options.FileName = "dm_msg.log";
                    options.OutputFolder = folder;
                    log.Close();
                });
            }
        }

        [Fact]
        public void CopyALine()
        {
            LogTool log = Open();
            Add(log, "first");
            LogEvent second = Add(log, "second");
            Add(log, "third");
            ToolStripItem copy = dm.OnUi(() =>
            {
                List(log).ContextMenuStrip.Show(List(log), Point.Empty);
                return ToolWindow.Item(log, "TOOL_LOG_COPY");
            });
            // Without a selected line there is nothing to copy.
            Assert.False(dm.OnUi(() => copy.Enabled));
            string copied = dm.OnUi(() =>
            {
                VirtualListView list = List(log);
                list.ContextMenuStrip.Close();
                list.Items[Array.FindIndex(Rows(log), r => r.EndsWith("|second"))].Selected = true;
                list.ContextMenuStrip.Show(list, Point.Empty);
                copy = ToolWindow.Item(log, "TOOL_LOG_COPY");
                Assert.True(copy.Enabled);
                copy.PerformClick();
                list.ContextMenuStrip.Close();
                return Clipboard.GetText();
            });
            Assert.Equal(second.ToString(), copied);
            dm.OnUi(() => log.Close());
        }

        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }
    }
}
