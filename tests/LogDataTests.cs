/*
 * Unit tests for two parsing paths, with no running process. JDWP packets are built by hand and
 * decoded through JdwpPacket and PacketFactory. A small set of caret-separated text tables is
 * imported into a QXDMDatabase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELNEZO.DeviceManager.KDWP;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.Log;
using Xunit;

namespace DeviceManager.Tests
{
    public class LogDataTests
    {
        /// <summary>
        /// Builds a JDWP packet: a 4-byte length, a 4-byte id, a flags byte, then the body. The int
        /// fields are reversed into big-endian on a little-endian host. For example, a 6-byte body
        /// gives length 15, written as 00 00 00 0F.
        /// </summary>
        private static byte[] Packet(int id, byte flags, params byte[] body)
        {
            var bytes = new List<byte>();
            int length = 9 + body.Length;
            bytes.AddRange(BitConverter.GetBytes(length).Reverse());
            bytes.AddRange(BitConverter.GetBytes(id).Reverse());
            bytes.Add(flags);
            bytes.AddRange(body);
            return bytes.ToArray();
        }

        [Fact]
        public void KdwpCommandAndReplyDecodeThroughThePacketFactory()
        {
            // ThreadReference.Name (11/1) for thread 0x101, and its reply "main".
            var command = (JdwpCommandPacket)JdwpPacket.fromBytes(Packet(7, 0, 11, 1, 0, 0, 1, 1));
            command.myFromBytes();
            Assert.Equal(0x101, Assert.IsType<ThreadReferenceName>(command.DataProcessor).ThreadID.ID);

            // The reply body is error code 0, then a string with the 4-byte length 4 and the
            // characters "main".
            var reply = (JdwpReplyPacket)JdwpPacket.fromBytes(Packet(7, 0x80, 0, 0, 0, 0, 0, 4, (byte)'m', (byte)'a', (byte)'i', (byte)'n'));
            // A reply carries no command set, so its decoder is looked up from the matching
            // command. A new instance is made so the reply doesn't reuse the command's processor.
            IProcessor processor = PacketFactory.GetProcessors(command.commandSet, command.command).Value;
            reply.DataProcessor = (IProcessor)Activator.CreateInstance(processor.GetType());
            reply.myFromBytes();
            Assert.Equal("main", ((ThreadReferenceNameReplyData)reply.DataProcessor).ThreadName);
            Assert.Equal("ThreadReference", PacketFactory.GetDescriptions(11, 1).Key);

            // The length field declares 40 bytes but only 11 follow; for that, fromBytes is
            // expected to return null.
            Assert.Null(JdwpPacket.fromBytes(new byte[] { 0, 0, 0, 40, 0, 0, 0, 7, 0, 11, 1 }));

            // EventRequest.Set (15/1) of a step, as a debugger sends it: Step (thread 0x101, size
            // LINE, depth OVER), Count 1, then ClassMatch "app.*".
            var step = (JdwpCommandPacket)JdwpPacket.fromBytes(Packet(8, 0, 15, 1, 1, 2, 0, 0, 0, 3,
                10, 0, 0, 1, 1, 0, 0, 0, 1, 0, 0, 0, 1,
                1, 0, 0, 0, 1,
                5, 0, 0, 0, 5, (byte)'a', (byte)'p', (byte)'p', (byte)'.', (byte)'*'));
            step.myFromBytes();
            EventRequestSetEmptyData[] modifiers = Assert.IsType<EventRequestSet>(step.DataProcessor).InternalData;
            Assert.Equal(new[] { ModKind.STEP, ModKind.COUNT, ModKind.CLASS_MATCH }, modifiers.Select(m => m.ModKind).ToArray());
            Assert.Equal("app.*", ((EventRequestSetClassMatchData)modifiers[2]).ClassPattern);
        }

        [Fact]
        public void QxdmDatabaseImportsItsTablesAndRejectsADuplicate()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(folder, "LogCategory.txt"), "1^\"Common\"^-1^-1\n");
            File.WriteAllText(Path.Combine(folder, "LogItem.txt"), "0x1098^\"RLC UL\"^\"1\"^1\n0x10C0^\"Event\"^\"1\"^0\n");
            File.WriteAllText(Path.Combine(folder, "MessageCategory.txt"), "2^\"Legacy\"^-1^-1\n");
            File.WriteAllText(Path.Combine(folder, "MessageLevel.txt"), "5^2^\"High\"^\"2\"^1\n");
            var database = new QXDMDatabase();

            database.Import(folder);

            QXDMDatabase.LogItem item = database.GetLogItemByCode(0x10C0);
            Assert.Equal("Event", item.Name);
            Assert.False(database.GetLogItemByCode(0x1098).InUse);
            Assert.Equal("High", database.GetMsgLevelBySSIDAndLevel(5, 2).Name);

            // Adds a second entry for code 0x10C0, written in lower-case hex. Re-importing must
            // throw, and afterwards HasData must be false.
            File.AppendAllText(Path.Combine(folder, "LogItem.txt"), "0x10c0^\"Again\"^\"1\"^0\n");
            Assert.ThrowsAny<Exception>(() => database.Import(folder));
            Assert.False(database.HasData);
            Directory.Delete(folder, true);
        }
    }
}
