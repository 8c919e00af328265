/*
 * Status reply for file-system commands. SetData fills a fresh dcp_efs_status from the buffer
 * through MarshalHelper.PtrToStructure and raises MessageChanged even if that call throws. No
 * byte-order conversion happens here.
 */
using System;
using System.Runtime.InteropServices;
using static BELNEZO.Communication.ComProxyNative;


namespace BELNEZO.Communication.Messages
{
	public class EFSCmdStatusMessage : AbstractMessage
	{
        dcp_efs_status info;
        int dataToSendLength = 0;

		public EFSCmdStatusMessage() : base() { }
		public EFSCmdStatusMessage(IConnectionCtx connection) : base(connection) { }

        public override DCP_MESSAGES MessageCode
        {
            get
            {
                return DCP_MESSAGES.EFS_STATUS;
            }
        }

        public override object Message
        {
            get
            {
                return info;
            }
            set
            {
                info = (dcp_efs_status)value;
                dataToSendLength = Marshal.SizeOf(info);
            }
        }

		public override int MessageLength
		{ 
			get 
			{
                return dataToSendLength;
			}
		}
		public override MessageData GetData()
		{
			// The buffer is sized by MessageLength, which stays 0 until Message is set; nothing is
			// written into it.
			return new MessageData(MessageLength);
		}

		public override void SetData(IntPtr Data, int length)
		{
            // This is replaced before the try, so a failed parse leaves a fresh default instance
            // rather than the previous status.
            info = new dcp_efs_status();

			try
			{
				// info must be exactly the same
				IntPtr ptr = Data;

				ptr += MarshalHelper.PtrToStructure(ptr, info);
			}
			finally
			{
                OnMessageChanged();
			}
		}
	}
}
