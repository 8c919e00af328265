using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for EFSFileGetMessage.
	/// </summary>
	public class EFSFileGetMessage : EFSBaseMessage
	{
      private int dataToSendLength = 0;
      private ComProxyNative.dcp_efs_file_get info;
      
      public EFSFileGetMessage() {}
      public EFSFileGetMessage(IConnectionCtx connection) : base (connection) {}
      
      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.EFS_FILEGET; }
      }

		public override Object Message
		{
			get { return info;	}
			set 
			{ 
				info = (ComProxyNative.dcp_efs_file_get)value;  
            
				// Must match GetData: the handle header, the name descriptor, and the AlignBy4
				// size of the terminated name.
				dataToSendLength = Marshal.SizeOf(info.info) +
               Marshal.SizeOf(info.f_name.info) +           
               MarshalHelper.AlignBy4(MarshalHelper.SizeOf(MarshalHelper.ToSZString(info.f_name.name), CharSet));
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

               // Swapping into a fresh struct leaves the stored info in host order.
               ComProxyNative.dcp_efs_file_get outInfo = new ComProxyNative.dcp_efs_file_get();

               // Convert all the necessary fields from host to network order

               outInfo.info.handle = (uint)IPAddress.HostToNetworkOrder((int)info.info.handle);
               
               dest = (IntPtr)((long)dest + MarshalHelper.StructureToPtr(outInfo.info, dest));

               // A byte count including the terminator when the name is non-empty. For example, 3
               // chars with 1-byte chars gives 4, and an empty name gives 0.
               outInfo.f_name.info.name_len  = (uint)IPAddress.HostToNetworkOrder((int)(info.f_name.info.name_len + Convert.ToInt32(info.f_name.info.name_len != 0))*MarshalHelper.GetCharSize(CharSet));
            
               dest = (IntPtr)((long)dest + MarshalHelper.StructureToPtr(outInfo.f_name.info, dest));
               dest = (IntPtr)((long)dest + MarshalHelper.AlignBy4(MarshalHelper.StringToPtr(CharSet, MarshalHelper.ToSZString(info.f_name.name), dest)));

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
         // Nothing is parsed here. Only the change event is raised.
         OnMessageChanged();
		}
	}
}
