/*
 * Pairs a REX_TASKDATA request with its reply. The Message setter stores an outgoing
 * dcp_rex_task_cmd, while the getter returns the dcp_rex_task_descr decoded by SetData. GetData
 * marshals a command with only task_id set, in network order, into a buffer sized by the setter.
 * SetData reads the reply structure and converts task_id, func_addr, descr_addr, stack_addr and
 * stack_size to host order.
 */
using System;


namespace BELNEZO.Communication.Messages
{
	public class RexTaskDataMessage : AbstractMessage
	{
		private int dataToSendLength;
		private ComProxyNative.dcp_rex_task_cmd messageToSend;
		private ComProxyNative.dcp_rex_task_descr messageToReceive;

		public RexTaskDataMessage()
            : base()
		{
		}

		public RexTaskDataMessage(BELNEZO.Communication.IConnectionCtx connection)
			: base(connection)
		{
		}

		public override object Message
		{
			get
			{
				return this.messageToReceive;
			}

			set
			{
				// A value of any other type becomes null here, and Marshal.SizeOf then throws.
				this.messageToSend = value as ComProxyNative.dcp_rex_task_cmd;
				this.dataToSendLength = System.Runtime.InteropServices.Marshal.SizeOf(this.messageToSend);
			}
		}

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return ComProxyNative.DCP_MESSAGES.REX_TASKDATA;
            }
        }

		public override int MessageLength
		{
			get
			{
				return this.dataToSendLength;
			}
		}

		/// <summary>
		/// Transforma la información del DCP_Message asociado a un MessageData.
		/// Solicita la memoria necesaria a BELNEZO_Communication.
		/// </summary>
		public override MessageData GetData()
		{
			// The buffer is sized from MessageLength, which is 0 until Message is set.
			MessageData dataout = new MessageData(this.MessageLength);

			lock (this)
			{
				try
				{
					ComProxyNative.dcp_rex_task_cmd _message = new ComProxyNative.dcp_rex_task_cmd();

					// The other command fields keep their default values.
					_message.task_id = (uint)System.Net.IPAddress.HostToNetworkOrder((int)this.messageToSend.task_id);
					System.Runtime.InteropServices.Marshal.StructureToPtr(_message, dataout, true);
				}
				catch
				{
					dataout.CleanUp();
				}
			}
			return dataout;
		}

		public override void SetData(System.IntPtr Data, int length)
		{
			try
			{
				// Replaces any earlier reply. No length check is made, so Data must hold a whole
				// dcp_rex_task_descr, and OnMessageChanged fires even if reading fails.
				this.messageToReceive = new ComProxyNative.dcp_rex_task_descr();
				System.Runtime.InteropServices.Marshal.PtrToStructure(Data, this.messageToReceive);
				this.messageToReceive.task_id = (uint)System.Net.IPAddress.NetworkToHostOrder((int)this.messageToReceive.task_id);
				this.messageToReceive.func_addr = (uint)System.Net.IPAddress.NetworkToHostOrder((int)this.messageToReceive.func_addr);
				this.messageToReceive.descr_addr = (uint)System.Net.IPAddress.NetworkToHostOrder((int)this.messageToReceive.descr_addr);
				this.messageToReceive.stack_addr = (uint)System.Net.IPAddress.NetworkToHostOrder((int)this.messageToReceive.stack_addr);
				this.messageToReceive.stack_size = (uint)System.Net.IPAddress.NetworkToHostOrder((int)this.messageToReceive.stack_size);
			}
			finally
			{
                this.OnMessageChanged();
			}
		}
	}
}
