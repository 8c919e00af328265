/*
 * Checks the DCP message classes against big-endian byte images built by hand. Replies go through
 * Receive into a message's SetData and are read back from its Message property. A request is set
 * on Message and its bytes are pulled from GetData. BE32, BE16 and Name build every field, so each
 * offset and length in the tests follows from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using Xunit;
using static BELNEZO.Communication.ComProxyNative;

namespace DeviceManager.Tests
{
    /// <summary>
    /// DCP messages of 003 fed and read as ConnectionCtx does: a reply is copied into a CtxMessage
    /// and handed to SetData; a request is read from GetData for MessageLength bytes.
    /// </summary>
    public class MessageTests
    {
        /// <summary>
        /// Most significant byte first: BE32(0x12345678) gives 12 34 56 78.
        /// </summary>
        private static byte[] BE32(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        private static byte[] BE16(ushort v) { return new[] { (byte)(v >> 8), (byte)v }; }

        /// <summary>DCP name: BE32 length with the NUL, the bytes, the NUL, zero padding to 4.</summary>
        private static byte[] Name(string s)
        {
            byte[] text = Encoding.ASCII.GetBytes(s + "\0");
            // The outer % 4 keeps an already aligned name from getting four pad bytes. "/" has 2
            // text bytes and 2 pad bytes, 8 bytes in all, while "tmp" has 4 text bytes and no
            // padding.
            return BE32((uint)text.Length).Concat(text).Concat(new byte[(4 - text.Length % 4) % 4]).ToArray();
        }

        private static void Receive(IMessage message, DCP_MESSAGES code, byte[] reply)
        {
            // SetData takes a pointer and a length, so the reply is copied into unmanaged memory
            // first. The buffer is freed on return, yet every caller reads message.Message
            // afterwards, so the message must already hold what it checks.
            IntPtr native = Marshal.AllocHGlobal(reply.Length);
            try
            {
                Marshal.Copy(reply, 0, native, reply.Length);
                CtxMessage ctxMessage = new CtxMessage((int)code, native, reply.Length);
                message.SetData(ctxMessage.data, ctxMessage.len);
            }
            finally
            {
                Marshal.FreeHGlobal(native);
            }
        }

        [Fact]
        public void DeviceInfoReplyParses()
        {
            byte[] reply = new byte[520];
            // Fields sit at fixed offsets in a zeroed 520-byte image, so each string field stops
            // at the zero after its text.
            BE32(0x22).CopyTo(reply, 0);                           // hw_capability_mask: NAND + TV
            Encoding.ASCII.GetBytes("ARM926").CopyTo(reply, 12);   // cpu_name
            BE32(208000).CopyTo(reply, 28);                        // cpu_mclk_khz
            BE16(0x0102).CopyTo(reply, 140);                       // os_ver
            Encoding.ASCII.GetBytes("SIMPHONE").CopyTo(reply, 148); // model
            BE32(0x0EFF).CopyTo(reply, 388);                       // eda_func_mask
            Encoding.ASCII.GetBytes("/app").CopyTo(reply, 392);    // app_path

            DeviceInfoMessage message = new DeviceInfoMessage();
            Receive(message, DCP_MESSAGES.DEV_INFO, reply);

            dcp_dev_info info = Assert.IsType<dcp_dev_info>(message.Message);
            Assert.Equal("SIMPHONE", info.model);
            Assert.Equal("ARM926", info.cpu_name);
            Assert.Equal("/app", info.app_path);
            Assert.Equal(208000u, info.cpu_mclk_khz);
            Assert.Equal((ushort)0x0102, info.os_ver);
            Assert.True(info.NAND_FLASH && info.TV && info.EFS && info.LCD);
            Assert.Equal(CharSet.Ansi, info.Encoding);
        }

        [Fact]
        public void DirectoryListReplyParsesIntoNames()
        {
            List<byte> reply = new List<byte>();
            reply.AddRange(BE16(DCP_MSG_LAST));
            // The entry count comes before the parent's name, and each entry then carries two BE16
            // values and its name.
            reply.AddRange(BE16(3));
            reply.AddRange(Name("/"));
            string[] names = { "audio", "pictures", "tmp" };
            for (int i = 0; i < names.Length; i++)
            {
                reply.AddRange(BE16((ushort)(i + 1)));
                reply.AddRange(BE16((ushort)(10 * i)));
                reply.AddRange(Name(names[i]));
            }

            EFSDirListMessage message = new EFSDirListMessage();
            Receive(message, DCP_MESSAGES.EFS_DIRLIST, reply.ToArray());

            dcp_efs_dir_list list = Assert.IsType<dcp_efs_dir_list>(message.Message);
            Assert.Equal(DCP_MSG_LAST, list.info.msg_no);
            Assert.Equal("/", list.parent.name);
            // Name wrote 2 for "/", yet name_len reads 1, so the parsed length leaves out the NUL;
            // the same holds for 5, 8 and 3 below.
            Assert.Equal(1u, list.parent.info.name_len);
            Assert.Equal(names, list.dirs.Select(d => d.name));
            Assert.Equal(new[] { 5u, 8u, 3u }, list.dirs.Select(d => d.info.name_len));
            Assert.Equal(new[] { 0, 10, 20 }, list.dirs.Select(d => (int)d.info.num_files));
            // An entry's first BE16 is num_dirs and its second is num_files: for "tmp", i is 2,
            // which gives 3 and 20.
            Assert.Equal(3, list.dirs[2].info.num_dirs);
        }

        [Fact]
        public void FileGetRequestSerialises()
        {
            dcp_efs_file_get request = new dcp_efs_file_get();
            request.info.handle = 0x12345678;
            request.f_name.name = "/a/b.txt";
            // Eight characters without the NUL, yet the expected bytes carry Name's length of 9.
            request.f_name.info.name_len = (uint)request.f_name.name.Length;

            EFSFileGetMessage message = new EFSFileGetMessage();
            message.Message = request;
            byte[] sent = new byte[message.MessageLength];
            Marshal.Copy(message.GetData(), sent, 0, sent.Length);

            Assert.Equal(BE32(0x12345678).Concat(Name("/a/b.txt")), sent);
        }

        [Fact]
        public void TruncatedRepliesAreRefused()
        {
            // The third word says 100, while only 10 bytes follow it.
            byte[] reply = BE32(7).Concat(BE32(0)).Concat(BE32(100)).Concat(new byte[10]).ToArray();

            EFSFileDataMessage message = new EFSFileDataMessage();
            Assert.Throws<ArgumentOutOfRangeException>(() => Receive(message, DCP_MESSAGES.EFS_FILEDATA, reply));
            // Data is still null after the throw, so no part of the short reply is kept.
            Assert.Null(((dcp_efs_file_data)message.Message).data);

            // A folder tree's entries, each cut inside its name.
            byte[] entry = BE32(7).Concat(Name("docs/a.txt")).Take(12).ToArray();
            // The twelve bytes hold the 7, a name length of 11 and only "docs", so the name ends 7
            // bytes early, and the file and folder entry parsers both refuse it.
            Assert.Throws<ArgumentException>(() => Receive(new EFSFileEntryGetMessage(), DCP_MESSAGES.DCP_EFS_FILEENTRY, entry));
            Assert.Throws<ArgumentException>(() => Receive(new EFSDirEntryGetMessage(), DCP_MESSAGES.DCP_EFS_DIRENTRY, entry));
        }
    }
}
