using System;
using BELNEZO.DeviceManager.Forms.Tools;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Forms;
using Xunit;

namespace DeviceManager.Tests
{
    /// <summary>
    /// A real JVM on loopback, suspended at its start, with its JDWP agent at the address that the
    /// comproxy stand-in reads from COMPROXY_JDWP_ADDRESS: the phone's VM. Killed at the end; left
    /// alone, it would exit after a minute without a debugger.
    /// </summary>
    public sealed class LoopbackJvm : IDisposable
    {
        private readonly Process java;

        public LoopbackJvm()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("java",
                "-agentlib:jdwp=transport=dt_socket,server=y,suspend=y,timeout=60000,address=127.0.0.1:" + port + " -version");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            java = Process.Start(psi);
            Assert.Contains("Listening for transport dt_socket", java.StandardOutput.ReadLine());
            Environment.SetEnvironmentVariable("COMPROXY_JDWP_ADDRESS", "127.0.0.1:" + port);
        }

        public void Dispose()
        {
            if (!java.HasExited)
                java.Kill();
            java.WaitForExit();
            java.Dispose();
        }
    }

    /// <summary>
    /// Plays the KDP agent on the Device Manager's KDP port, as the agent that the Emulator starts
    /// does: JDWP packets go through the program's own Server, MainForm and
    /// EFSExplorerTool.SendToDevice to 0xA0 chunks, the comproxy stand-in hands them to the JVM,
    /// and the reply comes back as chunks through JavaKDWPMessage, OnJavaKDWPMessageChanged (which
    /// logs it in the Log tool) and Server.Send.
    /// </summary>
    [Collection("Device Manager")]
    public class KdwpRelayTests : IClassFixture<LoopbackJvm>
    {
        private readonly DeviceManagerFixture dm;

        public KdwpRelayTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        private static byte[] Command(int id, byte set, byte command, byte[] data)
        {
            byte[] packet = new byte[11 + data.Length];
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(packet.Length)).CopyTo(packet, 0);
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(id)).CopyTo(packet, 4);
            packet[9] = set;
            packet[10] = command;
            data.CopyTo(packet, 11);
            return packet;
        }

        private static int Int(byte[] b, int at)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(b, at));
        }

        /// <summary>Sends a command to the KDP port and returns its reply; the VM's own events are skipped.</summary>
        private byte[] Ask(int id, byte set, byte command, byte[] data)
        {
            int port = dm.OnUi(() => ApplicationManager.Tools.GetTool<SettingsTool>().KdpPort);
            TcpClient agent = null;
            DeviceManagerFixture.WaitFor(() => { try { agent = new TcpClient("127.0.0.1", port); } catch (SocketException) { } return agent != null; }, "the KDP server");
            using (agent)
            {
                agent.ReceiveTimeout = 10000;
                BinaryReader reader = new BinaryReader(agent.GetStream());
                agent.GetStream().Write(Command(id, set, command, data), 0, 11 + data.Length);
                for (;;)
                {
                    byte[] length = reader.ReadBytes(4);
                    byte[] packet = length.Concat(reader.ReadBytes(Int(length, 0) - 4)).ToArray();
                    if (packet[8] == 0x80 && Int(packet, 4) == id)
                        return packet;
                }
            }
        }

        [Fact]
        public void VirtualMachineVersionReplyReachesTheAgent()
        {
            dm.Connect();
            dm.Click("LOG");
            byte[] reply = Ask(7, 1, 1, new byte[0]);
            Assert.Equal(0, reply[9] << 8 | reply[10]);
            int at = 11 + 4 + Int(reply, 11);   // description, then jdwpMajor, jdwpMinor, vmVersion, vmName
            Assert.True(Int(reply, at) >= 1);
            at += 8;
            at += 4 + Int(reply, at);
            Assert.Contains("VM", Encoding.UTF8.GetString(reply, at + 4, Int(reply, at)));
            // The open Log view lists the command (which has no description) and its decoded reply.
            LogTool log = ApplicationManager.Tools.GetTool<LogTool>();
            ListView list = dm.OnUi(() => (ListView)log.Controls.Find("listView", true)[0]);
            foreach (string row in new[] { "Command Set: Unknown (1), Command: Unknown (1)", "Error Code: NONE" })
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Enumerable.Range(0, list.VirtualListSize)
                    .Any(i => list.Items[i].SubItems[2].Text == row)), "the Log view's row " + row);
            dm.OnUi(() => log.Hide());
        }

        [Fact]
        public void ReplyWithoutDecoderIsForwarded()
        {
            dm.Connect();
            // EventRequest.Clear (15/2) of a breakpoint request: its reply has no decoder in the Log tool.
            byte[] reply = Ask(8, 15, 2, new byte[] { 2, 0, 0, 0x30, 0x39 });
            Assert.Equal(11, Int(reply, 0));
        }
    }
}
