/*
 * Drives the Remote Access tool window in the shared program: Open clicks its menu item, waits for
 * the form and clears its event list, so each test counts only the events it causes. Click finds a
 * toolbar or context menu item by its tool key through ToolWindow.Item and clicks it on the UI
 * thread. Rows reads a list's items on the UI thread with columns joined by "|", and Events
 * narrows the connections list to its port, state and status columns. The tests cause events by
 * connecting and disconnecting the phone.
 */
using System.Linq;
using System.Windows.Forms;
using BELNEZO.DeviceManager.Forms.Tools;
using Xunit;

namespace DeviceManager.Tests
{
    [Collection("Device Manager")]
    public class RemoteAccessToolTests
    {
        private readonly DeviceManagerFixture dm;

        public RemoteAccessToolTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        private RemoteAccessTool Open()
        {
            dm.Click("TOOL_REMOTE_ACCESS");
            RemoteAccessTool tool = dm.WaitForForm<RemoteAccessTool>();
            // Without this clear, events left from an earlier test would break the exact counts
            // waited for below.
            Click(tool, "TOOL_REMOTE_CLEAR");
            return tool;
        }

        private void Click(RemoteAccessTool tool, string key)
        {
            dm.OnUi(() => ToolWindow.Item(tool, key).PerformClick());
        }

        private static ListView List(RemoteAccessTool tool, string name)
        {
            return (ListView)tool.Controls.Find(name, true)[0];
        }

        /// <summary>The rows of a list as it shows them, columns joined by "|".</summary>
        private string[] Rows(RemoteAccessTool tool, string name)
        {
            return dm.OnUi(() => List(tool, name).Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
        }

        /// <summary>The port, state and status columns of the connection events.</summary>
        private string[] Events(RemoteAccessTool tool)
        {
            return Rows(tool, "connectionsListView").Select(r => string.Join("|", r.Split('|').Skip(2).Take(3))).ToArray();
        }

        [Fact]
        public void SharedPortsAndTheirConnections()
        {
            // Starts with no phone connected, so the connect below opens a new link and the ports
            // list is read in a known state.
            dm.Disconnect();
            RemoteAccessTool tool = Open();
            string[] ports = Rows(tool, "portsListView");
            Assert.Contains(ports, r => r.Contains("COM3|Example|USB Modem"));
            Assert.Contains(ports, r => r.Contains("COM4|Example|USB Diagnostics Port"));

            ToolWindow.Connect(dm);
            dm.Disconnect();
            // One connect and one disconnect give exactly three events, opened, connected and
            // closed, in that order.
            DeviceManagerFixture.WaitFor(() => Events(tool).Length == 3, "three connection events");
            Assert.Equal(new[] { "3/4|Opened|OK", "3/4|Connected|OK", "3/4|Closed|Disconnecting" }, Events(tool));
            Assert.StartsWith("127.0.0.1:", Rows(tool, "connectionsListView")[0].Split('|')[1]);
            dm.OnUi(() => tool.Close());
        }

        [Fact]
        public void ClearTheEventsAndToggleAutoScroll()
        {
            dm.Disconnect();
            RemoteAccessTool tool = Open();
            // A short window leaves too little room for every row, so the list has to scroll and
            // its top item can move away from 0.
            dm.OnUi(() => tool.Height = 250);
            // Auto-scroll on: the newest event is brought into view.
            Click(tool, "TOOL_REMOTE_SCROLLTO");
            ToolWindow.Connect(dm);
            dm.Disconnect();
            DeviceManagerFixture.WaitFor(() => Events(tool).Length == 3, "three connection events");
            int top = dm.OnUi(() => List(tool, "connectionsListView").TopItem.Index);
            Assert.NotEqual(0, top);

            // Auto-scroll off: the view stays where it is.
            Click(tool, "TOOL_REMOTE_SCROLLTO");
            ToolWindow.Connect(dm);
            dm.Disconnect();
            // Six events: three from each connect and disconnect cycle since Open's clear.
            DeviceManagerFixture.WaitFor(() => Events(tool).Length == 6, "three more connection events");
            Assert.Equal(top, dm.OnUi(() => List(tool, "connectionsListView").TopItem.Index));
            Click(tool, "TOOL_REMOTE_CLEAR");
            Assert.Empty(Events(tool));
            dm.OnUi(() => tool.Close());
        }
    }
}
