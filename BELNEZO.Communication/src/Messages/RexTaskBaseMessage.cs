/*
 * Shared by REX task commands whose body is a single dcp_rex_task_cmd holding a task_id;
 * RexTaskKillMessage only supplies the REX_TASKKILL code. The base class stores the command
 * assigned to Message together with its marshalled size. GetData writes a fresh struct carrying
 * only task_id in network order. SetData reads the struct back, converts task_id to host order,
 * and raises OnMessageChanged even when reading fails.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
    public class RexTaskKillMessage : RexTaskBaseMessage
	{
        
        
        public RexTaskKillMessage()
			: base()
		{
		}

        public RexTaskKillMessage(IConnectionCtx connection) : base(connection) { }


        public override ComProxyNative.DCP_MESSAGES MessageCode
		{
            get { return ComProxyNative.DCP_MESSAGES.REX_TASKKILL; }
		}
	}

    abstract public class RexTaskBaseMessage : AbstractMessage
    {
        int dataToSendLength = 0;
        ComProxyNative.dcp_rex_task_cmd msg;

        public RexTaskBaseMessage()
            : base()
        {
        }
        public RexTaskBaseMessage(IConnectionCtx connection) : base(connection) { }


        public override object Message
        {
            get { return this.msg; }
            // A value that is not a dcp_rex_task_cmd makes msg null, and Marshal.SizeOf on the
            // next line then throws.
            set { this.msg = value as ComProxyNative.dcp_rex_task_cmd;
            dataToSendLength = Marshal.SizeOf(msg);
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
            MessageData data = new MessageData(MessageLength);
            // This local shadows the field; this.msg below refers to the stored command.
            ComProxyNative.dcp_rex_task_cmd msg;

            lock (this)
            {
                try
                {
                    msg = new ComProxyNative.dcp_rex_task_cmd();

                    msg.task_id = (uint)IPAddress.HostToNetworkOrder((int)this.msg.task_id);

                    Marshal.StructureToPtr(msg, data, true);
                }
                catch
                {
                    data.CleanUp();
                }
            }
            return data;

        }

        public override void SetData(System.IntPtr Data, int length)
        {
            try
            {
                msg = new ComProxyNative.dcp_rex_task_cmd();

                // PtrToStructure fills the existing msg object in place, which needs a reference
                // type, as the "as" cast in the setter also requires.
                Marshal.PtrToStructure(Data, msg);
                msg.task_id = (uint)IPAddress.NetworkToHostOrder((int)msg.task_id);
            }
            finally
            {
                OnMessageChanged();
            }

        }
    }

}
