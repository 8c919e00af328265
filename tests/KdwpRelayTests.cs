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
    /// Plays the KDP agent on the Device Manager's KDP port: JDWP commands go through the program's
    /// own Server, MainForm and EFSExplorerTool.SendToDevice (which logs them in the Log tool) to
    /// 0xA0 chunks, and the replies come back through JavaKDWPMessage and
    /// OnJavaKDWPMessageChanged (which logs them) to Server.Send.
    /// </summary>
    internal static class KdpAgent
    {
        public static byte[] Command(int id, byte set, byte command, byte[] data)
        {
            byte[] packet = new byte[11 + data.Length];
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(packet.Length)).CopyTo(packet, 0);
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(id)).CopyTo(packet, 4);
            packet[9] = set;
            packet[10] = command;
            data.CopyTo(packet, 11);
            return packet;
        }

        public static int Int(byte[] b, int at)
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(b, at));
        }

        /// <summary>Sends the command count times (ids id, id + 1, …) to the KDP port, each after the
        /// reply to the one before, and returns the last reply; the VM's own events are skipped. With
        /// a pause, the command goes a byte at a time, that many milliseconds apart.</summary>
        public static byte[] Ask(DeviceManagerFixture dm, int id, byte set, byte command, byte[] data, int count = 1, int pause = 0)
        {
            int port = dm.OnUi(() => ApplicationManager.Tools.GetTool<SettingsTool>().KdpPort);
            TcpClient agent = null;
            DeviceManagerFixture.WaitFor(() => { try { agent = new TcpClient("127.0.0.1", port); } catch (SocketException) { } return agent != null; }, "the KDP server");
            using (agent)
            {
                agent.ReceiveTimeout = 10000;
                agent.NoDelay = true;
                BinaryReader reader = new BinaryReader(agent.GetStream());
                byte[] packet = null;
                for (int last = id + count - 1; id <= last; id++)
                {
                    byte[] sent = Command(id, set, command, data);
                    int step = pause == 0 ? sent.Length : 1;
                    for (int at = 0; at < sent.Length; at += step)
                    {
                        agent.GetStream().Write(sent, at, step);
                        System.Threading.Thread.Sleep(pause);
                    }
                    do
                    {
                        byte[] length = reader.ReadBytes(4);
                        packet = length.Concat(reader.ReadBytes(Int(length, 0) - 4)).ToArray();
                    }
                    while (packet[8] != 0x80 || Int(packet, 4) != id);
                    // The program builds each command (on the server's thread) in the same message
                    // object that its UI thread fills with each reply after forwarding it, so the
                    // next command waits until the UI thread is done with this reply.
                    dm.OnUi(() => { });
                }
                return packet;
            }
        }
    }

    /// <summary>
    /// The KDP agent's JDWP packets through the Device Manager to the phone: the comproxy stand-in
    /// hands them to the JVM, and the replies come back to the agent.
    /// </summary>
    [Collection("Device Manager")]
    public class KdwpRelayTests : IClassFixture<LoopbackJvm>
    {
        private readonly DeviceManagerFixture dm;

        public KdwpRelayTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        [Fact]
        public void VirtualMachineVersionReplyReachesTheAgent()
        {
            dm.Connect();
            dm.Click("LOG");
            byte[] reply = KdpAgent.Ask(dm, 7, 1, 1, new byte[0]);
            Assert.Equal(0, reply[9] << 8 | reply[10]);
            int at = 11 + 4 + KdpAgent.Int(reply, 11);   // description, then jdwpMajor, jdwpMinor, vmVersion, vmName
            Assert.True(KdpAgent.Int(reply, at) >= 1);
            at += 8;
            at += 4 + KdpAgent.Int(reply, at);
            Assert.Contains("VM", Encoding.UTF8.GetString(reply, at + 4, KdpAgent.Int(reply, at)));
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
            byte[] reply = KdpAgent.Ask(dm, 8, 15, 2, new byte[] { 2, 0, 0, 0x30, 0x39 });
            Assert.Equal(11, KdpAgent.Int(reply, 0));
        }

        [Fact]
        public void CommandSentAByteAtATimeIsRelayed()
        {
            dm.Connect();
            // The server reads the length prefix in four pieces.
            byte[] reply = KdpAgent.Ask(dm, 9, 1, 1, new byte[0], pause: 50);
            Assert.Equal(0, reply[9] << 8 | reply[10]);
        }
    }
}
