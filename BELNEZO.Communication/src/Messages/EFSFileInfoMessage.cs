/*
 * Serializes and parses one file-information message: a fixed structure of file attributes
 * followed by the file name as a zero-terminated string in the message's CharSet. Assigning
 * Message stores the structure and precomputes the wire length, which GetData then uses to size
 * the buffer it fills. Multi-byte numeric fields are converted between host and network byte order
 * in both directions. SetData is the inverse of GetData and raises OnMessageChanged whether or not
 * parsing succeeds.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;

namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for EFSFileInfoMessage.
	/// </summary>
   public class EFSFileInfoMessage : EFSBaseMessage
	{
      private int dataToSendLength = 0;
      private ComProxyNative.dcp_efs_file_info info;

      public EFSFileInfoMessage() {}
      public EFSFileInfoMessage(IConnectionCtx connection) : base (connection) {}

      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.EFS_FILEINFO; }
      }

		public override Object Message
		{
			get { return info;	}
			set 
			{ 
            info = (ComProxyNative.dcp_efs_file_info)value;
				// Wire length is the structure size plus the terminated name's byte size, rounded
				// up to a multiple of 4.
				dataToSendLength = Marshal.SizeOf(info.info) + 
               MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(info.name), CharSet));
			} 
		}

      public override int MessageLength
      {
         get {return dataToSendLength;}
      }

      public override MessageData GetData()
      {
         MessageData tempBuf = new MessageData(dataToSendLength);
         // GetData runs under a lock on this instance.
         Monitor.Enter(this);
         try
         {
            IntPtr dest = (IntPtr)tempBuf;

            ComProxyNative.dcp_efs_file_info outInfo = new ComProxyNative.dcp_efs_file_info();

            // Convert all the necessary fields from host to network order

            outInfo.info.handle      = (uint)IPAddress.HostToNetworkOrder((int)info.info.handle);
            outInfo.info.size        = (uint)IPAddress.HostToNetworkOrder((int)info.info.size);
            outInfo.info.mode        = (uint)IPAddress.HostToNetworkOrder((int)info.info.mode);
            // Single-byte-style fields are copied as they are, with no byte-order conversion.
            outInfo.info.attributes  = info.info.attributes;
            outInfo.info.bufferable  = info.info.bufferable;
            outInfo.info.cleanup     = info.info.cleanup;
            outInfo.info.num_links   = info.info.num_links;
            outInfo.info.create_time = (uint)IPAddress.HostToNetworkOrder((int)info.info.create_time);
            outInfo.info.modify_time = (uint)IPAddress.HostToNetworkOrder((int)info.info.modify_time);
            outInfo.info.access_time = (uint)IPAddress.HostToNetworkOrder((int)info.info.access_time);
            // On the wire this counts bytes including the terminator, e.g. name_len 5 with 2-byte
            // chars gives (5+1)*2 = 12, while 0 stays 0.
            outInfo.info.name_len    = (uint)IPAddress.HostToNetworkOrder((int)(info.info.name_len + Convert.ToInt32(info.info.name_len != 0))*MarshalHelper.GetCharSize(CharSet));
            
            dest = (IntPtr)((long)dest + MarshalHelper.StructureToPtr(outInfo.info, dest));
            // The string is padded to a 4-byte boundary, matching the length computed in the
            // Message setter.
            dest = (IntPtr)((long)dest + MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(info.name), dest)));
         }
         catch
         {
            // Any exception is swallowed here, and the freed, empty buffer is still returned.
            tempBuf.CleanUp();
         }
         finally
         {
            Monitor.Exit(this);
         }
         return tempBuf;
		}

		public override void SetData(IntPtr Data, int length)
		{
			info = new ComProxyNative.dcp_efs_file_info();
         try
         {
            IntPtr dest = Data;
            // The input must hold at least the whole fixed structure before anything is read.
            if (length < Marshal.SizeOf(info.info))
               throw new ArgumentException("length");

            dest = (IntPtr)((long)dest + MarshalHelper.PtrToStructure(dest, info.info));

            // Network to host order convertion...
            info.info.handle         = (uint)IPAddress.NetworkToHostOrder((int)info.info.handle);
            info.info.size           = (uint)IPAddress.NetworkToHostOrder((int)info.info.size);
            info.info.mode           = (uint)IPAddress.NetworkToHostOrder((int)info.info.mode);
            info.info.create_time    = (uint)IPAddress.NetworkToHostOrder((int)info.info.create_time);
            info.info.modify_time    = (uint)IPAddress.NetworkToHostOrder((int)info.info.modify_time);
            info.info.access_time    = (uint)IPAddress.NetworkToHostOrder((int)info.info.access_time);
            // Reverses GetData's length: 12 bytes with 2-byte chars gives 12/2-1 = 5, and a wire
            // value of 0 clamps to 0 instead of -1.
            info.info.name_len       = (uint)Math.Max(IPAddress.NetworkToHostOrder((int)info.info.name_len)/MarshalHelper.GetCharSize(CharSet)-1,0);
            // The name is read only if a terminator lies within the remaining bytes, so the read
            // cannot run past the buffer.
            if (!HasTerminator(dest, length - (int)((long)dest - (long)Data), MarshalHelper.GetCharSize(CharSet)))
               throw new ArgumentException("length");
            dest = (IntPtr)((long)dest + MarshalHelper.AlignBy4(MarshalHelper.PtrToString(dest, CharSet, ref info.name)));
         }
         finally
         {
            OnMessageChanged();
         }
		}

      /// <summary>
      /// Checks only whole characters inside the span, e.g. bytes 5 with charSize 2 tests offsets 0
      /// and 2; any charSize other than 1 is read as 16-bit.
      /// </summary>
      internal static bool HasTerminator(IntPtr p, int bytes, int charSize)
      {
         for (int i = 0; i + charSize <= bytes; i += charSize)
         {
            if ((charSize == 1 ? Marshal.ReadByte(p, i) : Marshal.ReadInt16(p, i)) == 0)
               return true;
         }
         return false;
      }
	}
}
