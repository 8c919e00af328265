using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Core.Log;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.DeviceManager.KDWP;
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

        /// <summary>The window's tool strips and the context menus of its controls.</summary>
        private static IEnumerable<ToolStrip> Strips(Control window)
        {
            return new[] { window }.Concat(DeviceManagerFixture.Controls(window))
                .SelectMany(control => new[] { control as ToolStrip, control.ContextMenuStrip }).Where(strip => strip != null);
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

        /// <summary>Sends the phone's vendor command 128/command count times through the KDP port, as
        /// the KDP agent does (128/1 is its handshake); the stand-in answers each, so every command and
        /// its reply become two rows of KDWP packets.</summary>
        private void Send(byte command, int count = 1)
        {
            KdpAgent.Ask(dm, 1, 128, command, new byte[] { 0, 0, 0, 4, (byte)'t', (byte)'e', (byte)'s', (byte)'t', 1, 0 }, count);
        }

        /// <summary>The row of 128/command, a vendor command that the Log tool has no name for.</summary>
        private static string CommandText(byte command)
        {
            return "Command Set: Unknown (128), Command: Unknown (" + command + ")";
        }

        /// <summary>Waits until the list shows count rows at least and returns the rows.</summary>
        private string[] Rows(LogTool log, int count)
        {
            string[] rows = null;
            DeviceManagerFixture.WaitFor(() => (rows = Rows(log)).Length >= count, count + " rows in the log");
            return rows;
        }

        /// <summary>The pattern of a packet's line in a saved view, a log file or the clipboard.</summary>
        private static string Line(bool fromPhone, string text)
        {
            return @"^\d\d-\d\d-\d{4} \d\d:\d\d:\d\d KDWP +" + (fromPhone ? ">" : "<") + " +" + Regex.Escape(text) + "$";
        }

        [Fact]
        public void TheLiveLogShowsKdwpPackets()
        {
            LogTool log = Open();
            Send(1);
            // Without a Java VM the stand-in also logs a warning before its reply; the EDA filter
            // starts off, so only the two packets are shown.
            string[] rows = Rows(log, 2);
            Assert.Equal(2, rows.Length);
            Assert.Equal(new[] { "KDWP Packet", "KDWP Packet" }, rows.Select(r => r.Split('|')[0]));
            DateTime.ParseExact(rows[0].Split('|')[1], LogEvent.DateTimeFormat, null);
            Assert.Equal("Command Set: VendorSpecific (128), Command: Handshake (1)", rows[0].Split('|')[2]);
            Assert.StartsWith("Error Code: ", rows[1].Split('|')[2]);
            // Selecting a row shows its packet in the grid.
            JdwpPacket shown = dm.OnUi(() =>
            {
                List(log).Items[1].Selected = true;
                return (JdwpPacket)((PropertyGrid)log.Controls.Find("propertyGrid", true)[0]).SelectedObject;
            });
            Assert.Equal(new object[] { 1, 0x80 }, new object[] { shown.Id, (int)shown.flags });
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
            Send(2);
            Click(log, "TOOL_LOG_PAUSE_RESUME");
            Send(3);
            Assert.Equal(new[] { CommandText(3), "Error Code: NOT_IMPLEMENTED" }, Rows(log, 2).Select(r => r.Split('|')[2]));

            // Auto-scroll brings each new line into view; switched off, the view stays where it is.
            Send(2, 30);
            Rows(log, 62);
            int top = dm.OnUi(() => List(log).TopItem.Index);
            Assert.NotEqual(0, top);
            Click(log, "TOOL_LOG_SCROLL_ENABLED");
            Send(2, 20);
            Rows(log, 102);
            Assert.Equal(top, dm.OnUi(() => List(log).TopItem.Index));
            Click(log, "TOOL_LOG_SCROLL_ENABLED");
            // Cleared while scrolled down, the list shows the next rows from its top.
            Click(log, "TOOL_LOG_CLEAR");
            Assert.Empty(Rows(log));
            Send(3);
            Rows(log, 2);
            dm.OnUi(() =>
            {
                VirtualListView list = List(log);
                Assert.Equal(0, list.TopItem.Index);
                Rectangle row = list.GetItemRect(0);
                Assert.InRange(row.Top, 0, list.ClientSize.Height - row.Height);
            });
            dm.OnUi(() => log.Close());
        }

        [Fact]
        public void SaveTheViewToAFile()
        {
            LogTool log = Open();
            Send(2);
            Rows(log, 2);
            string file = Path.Combine(dm.Home, "view.txt");
            // The menu item opens the save dialog; the test types the file name there and presses Save.
            ToolStripItem saveAs = dm.OnUi(() => ToolWindow.Item(log, "TOOL_LOG_SAVE_AS"));
            log.BeginInvoke(new Action(saveAs.PerformClick));
            Form dialog = null;
            DeviceManagerFixture.WaitFor(() => (dialog = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Save View As"))) != null, "the save dialog");
            dm.OnUi(() =>
            {
                Control[] controls = DeviceManagerFixture.Controls(dialog).ToArray();
                controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".log")).Text = file;
                controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            });
            DeviceManagerFixture.WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains("NOT_IMPLEMENTED"), "the saved view");
            string[] lines = File.ReadAllLines(file).Select(l => l.TrimStart('\uFEFF')).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.Matches(Line(false, CommandText(2)), lines[0]);
            Assert.Matches(Line(true, "Error Code: NOT_IMPLEMENTED"), lines[1]);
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
                Send(2);
                DeviceManagerFixture.WaitFor(() => File.ReadAllText(file).Contains("NOT_IMPLEMENTED"), "the packets in the file");
                Click(log, "TOOL_LOG_LOGGING_START_STOP");
                string[] lines = File.ReadAllLines(file);
                Assert.Contains("on User manually.", lines[0]);
                Assert.Contains(lines, l => l.EndsWith(CommandText(2)));
                Assert.StartsWith("LOG file closed at", lines.Last());

                // With auto-save on handset connection and disconnection, the file follows the link.
                dm.OnUi(() =>
                {
                    options.AutoSave = AutoSaveEvent.HandsetConnectionDisconnection;
                    options.AutoSaveEnabled = true;
                });
                dm.Disconnect();
                ToolWindow.Connect(dm);
                Send(3);
                dm.Disconnect();
                DeviceManagerFixture.WaitFor(() => File.ReadAllText(file).Contains("on Handset disconnection."), "the file to close");
                lines = File.ReadAllLines(file);
                Assert.Contains("on Handset connection.", lines[0]);
                Assert.Contains(lines, l => l.EndsWith(CommandText(3)));
                Assert.DoesNotContain(lines, l => l.EndsWith(CommandText(2)));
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
            Send(2);
            Send(3);
            Rows(log, 4);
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
                list.Items[Array.FindIndex(Rows(log), r => r.EndsWith("|" + CommandText(3)))].Selected = true;
                list.ContextMenuStrip.Show(list, Point.Empty);
                copy = ToolWindow.Item(log, "TOOL_LOG_COPY");
                Assert.True(copy.Enabled);
                copy.PerformClick();
                list.ContextMenuStrip.Close();
                return Clipboard.GetText();
            });
            Assert.Matches(Line(false, CommandText(3)), copied);
            dm.OnUi(() => log.Close());
        }
    }
}
