/*
 * Carries a block of file data in both directions: a header holding handle, offset and length,
 * followed by the raw bytes. When sending, Message stores the structure and sizes the message, and
 * GetData writes the header in network byte order followed by the payload. When receiving, SetData
 * checks the input length, decodes the header into host order, checks that the stated payload fits
 * in what remains, and then copies the payload.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for EFSFileDataMessage.
	/// </summary>
   public class EFSFileDataMessage : AbstractMessage
	{
      private int dataToSendLength = 0;
      private ComProxyNative.dcp_efs_file_data info;
      
      public EFSFileDataMessage() {}
      public EFSFileDataMessage(IConnectionCtx connection) : base (connection) {}
      
      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.EFS_FILEDATA; }
      }

		public override Object Message
		{
			get { return info;	}
			set 
			{ 
				// This is a direct cast, so a value of any other type throws InvalidCastException
				// instead of being stored.
				info = (ComProxyNative.dcp_efs_file_data)value;

				// The size is the header plus the array's actual length. A null array counts as
				// zero bytes.
				dataToSendLength = Marshal.SizeOf(info.info) +
               (info.data == null ? 0 : info.data.Length);		
			} 
		}

      public override int MessageLength
      {
         get {return dataToSendLength;}
      }

      public override MessageData GetData()
      {
         MessageData tempBuf = new MessageData(dataToSendLength);
         lock(this)
         {
            try 
            {
               IntPtr dest = (IntPtr)tempBuf;
               ComProxyNative.dcp_efs_file_data outInfo = new ComProxyNative.dcp_efs_file_data();

               // The three header fields are swapped into the scratch copy, so info keeps its
               // host-order values for later reads.
               outInfo.info.handle  = (uint)IPAddress.HostToNetworkOrder((int)info.info.handle);
               outInfo.info.offset  = (uint)IPAddress.HostToNetworkOrder((int)info.info.offset);
               outInfo.info.length  = (uint)IPAddress.HostToNetworkOrder((int)info.info.length);

               dest = (IntPtr)((long)dest + MarshalHelper.StructureToPtr(outInfo.info, dest));
               // The copy uses the header's length field, while the buffer was sized from
               // data.Length. Callers therefore set both to the same count.
               dest = (IntPtr)((long)dest + MarshalHelper.ArrayToPtr(info.data, (int)info.info.length, dest));

            }
            catch
            {
               tempBuf.CleanUp();
            }
         }
         return tempBuf;
		}


		public override void SetData(IntPtr Data, int length)
		{    
         info = new ComProxyNative.dcp_efs_file_data();
         try
         {
            IntPtr dest = Data;

            // This rejects input too short to hold even the header, before any bytes are read.
            if (length < Marshal.SizeOf(info.info))
               throw new ArgumentOutOfRangeException("length");

            dest = (IntPtr)((long)dest + MarshalHelper.PtrToStructure(dest, info.info));

            info.info.handle  = (uint)IPAddress.NetworkToHostOrder((int)info.info.handle);
            info.info.offset  = (uint)IPAddress.NetworkToHostOrder((int)info.info.offset);
            info.info.length  = (uint)IPAddress.NetworkToHostOrder((int)info.info.length);

            // Remaining counts the bytes after the header: with a 12-byte header and length 20,
            // remaining is 8, so a stated payload length of 9 is rejected.
            int remaining = length - (int)((long)dest - (long)Data);
            // Testing remaining < 0 first keeps the uint cast from turning a negative value into a
            // huge one that every payload length would pass.
            if (remaining < 0 || info.info.length > (uint)remaining)
               throw new ArgumentOutOfRangeException("length");

            // Exactly info.length bytes are copied into info.data.
            dest = (IntPtr)((long)dest + MarshalHelper.PtrToArray(dest, ref info.data, (int)info.info.length));            
         }
         finally
         {
            // Listeners are notified even when a length check throws. In that case info is the
            // fresh structure created above.
            OnMessageChanged();
         }
      }
	}
}
