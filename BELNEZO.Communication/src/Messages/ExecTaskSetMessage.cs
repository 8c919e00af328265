/*
 * Encodes and decodes the EXEC_SETTASK message around a dcp_bkpt_task. Assigning Message stores
 * the task and its marshaled size. GetData marshals a copy whose task_id is in network order into
 * a buffer of that size, and SetData reads a structure back and converts task_id to host order.
 */
using System;


namespace BELNEZO.Communication.Messages
{
	public class ExecTaskSetMessage : AbstractMessage
	{
		private int dataToSendLength;
		private ComProxyNative.dcp_bkpt_task bkpt_task;

		public ExecTaskSetMessage() : base()
		{
		}

		public ExecTaskSetMessage(BELNEZO.Communication.IConnectionCtx connection) : base(connection)
		{
		}

		public override object Message
		{
			get
			{
				return this.bkpt_task;
			}

			set
			{
				this.bkpt_task = (ComProxyNative.dcp_bkpt_task)value;
				dataToSendLength = System.Runtime.InteropServices.Marshal.SizeOf(this.bkpt_task);
			}
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get
			{
				return ComProxyNative.DCP_MESSAGES.EXEC_SETTASK;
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
			MessageData dataout = new MessageData(this.MessageLength);
			lock (this)
			{
				try
				{
					// Only task_id is copied, so every other field of the sent structure keeps its
					// default value.
					ComProxyNative.dcp_bkpt_task _bkpt_task = new BELNEZO.Communication.ComProxyNative.dcp_bkpt_task();
					_bkpt_task.task_id = (uint)System.Net.IPAddress.HostToNetworkOrder((int)this.bkpt_task.task_id);
					
					System.Runtime.InteropServices.Marshal.StructureToPtr(_bkpt_task, dataout, true);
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
				// GetData locks the same object, so it cannot read bkpt_task while it is being
				// replaced and converted here.
				lock (this)
				{
					this.bkpt_task = new BELNEZO.Communication.ComProxyNative.dcp_bkpt_task();
					// There is no check against length, so Data must hold a full dcp_bkpt_task.
					System.Runtime.InteropServices.Marshal.PtrToStructure(Data, this.bkpt_task);
					this.bkpt_task.task_id = (uint)System.Net.IPAddress.NetworkToHostOrder((int)this.bkpt_task.task_id);
				}
			}
			finally
			{
                this.OnMessageChanged();
			}
		}
	}
}
