/*
 * Encodes an outgoing directory-delete request carrying one entry descriptor. Setting Message
 * stores the descriptor and works out the byte count. GetData then writes the info header, with
 * its name length in network byte order, followed by the name as a terminated string padded to a
 * multiple of 4. SetData ignores the incoming bytes and only raises the change notification.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for EFSDirDeleteMessage.
	/// </summary>
   public class EFSDirDeleteMessage : EFSBaseMessage
	{
      private int dataToSendLength = 0;

      private ComProxyNative.dcp_efs_entry_descr output_entry;

      public EFSDirDeleteMessage() {}
      public EFSDirDeleteMessage(IConnectionCtx connection) : base (connection) {}

      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.EFS_DIRDELETE; }
      }

		public override Object Message
		{
			get {	return output_entry;}
			set 
			{ 
				output_entry = value as ComProxyNative.dcp_efs_entry_descr;

         // The total is the header size plus the terminated name's encoded size rounded up to 4,
         // which matches what GetData writes. Message must therefore be set before GetData is
         // called.
         dataToSendLength = Marshal.SizeOf(output_entry.info) +
            MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(output_entry.name), CharSet));
			} 
		}

      public override int MessageLength
      {
         get {return dataToSendLength;}
      }

      public override MessageData GetData()
      {
         MessageData tempBuf = new MessageData(MessageLength);
         lock(this)
         {
            try 
            {
               IntPtr dest = (IntPtr)tempBuf;

               // Only name_len is converted, and it goes into this copy, so the stored descriptor
               // stays in host order and GetData gives the same bytes each time. A non-zero
               // name_len gets one extra character for the terminator and is then scaled to bytes:
               // 5 characters in a two-byte charset give (5+1)*2 = 12, while 0 stays 0.
               ComProxyNative.dcp_efs_entry_descr outEntry = new ComProxyNative.dcp_efs_entry_descr();

               // Convert all the necessary fields from host to network order
               outEntry.info.name_len  = (uint)IPAddress.HostToNetworkOrder((int)(output_entry.info.name_len + Convert.ToInt32(output_entry.info.name_len != 0))*MarshalHelper.GetCharSize(CharSet));
            
               dest = (IntPtr)((long)dest + MarshalHelper.StructureToPtr(outEntry.info, dest));
               // Each helper returns the number of bytes it wrote, and dest moves forward by that
               // count. Padding the string to 4 keeps the bytes written equal to MessageLength.
               dest = (IntPtr)((long)dest + MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(output_entry.name), dest)));

            }
            catch
            {
               // After any exception the buffer is cleaned up, but it is still returned below.
               tempBuf.CleanUp();
            }
         }
         return tempBuf;
		}


		public override void SetData(IntPtr Data, int length)
		{      
         OnMessageChanged();
		}
	}
}
