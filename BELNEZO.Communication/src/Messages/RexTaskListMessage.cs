/*
 * Decodes the target's task list: a big-endian 16-bit message number and 16-bit count, then that
 * many dcp_rex_task_descr records whose id, function, descriptor and stack fields are swapped to
 * host order. Any failure leaves Message returning null, and listeners are notified after every
 * SetData call. Nothing is sent: the setter is ignored, MessageLength is 0 and GetData returns an
 * empty buffer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages 
{
  public class RexTaskListMessage : AbstractMessage 
	{
    private ComProxyNative.dcp_rex_task_list msg;

		public RexTaskListMessage()
    {
    }

    public RexTaskListMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override object Message 
    {
			get { return this.msg; } 
      set 
      { 
      } 
    }

    /// <summary>
    /// The integer type of the message.
    /// </summary>
    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.REX_TASKLIST; } }

    /// <summary>
    /// The integer length of the message data
    /// </summary>
    public override int MessageLength
    {
      get
      {
        return 0;
      }
    }

    public override MessageData GetData()
    {
      return new MessageData(0);
    }

    public override void SetData(IntPtr Data, int length) 
    {
      try
      {
				this.msg = new ComProxyNative.dcp_rex_task_list();
				int tempOffset = 0;

				// The two header shorts need 4 bytes before anything is read.
				if(length < 2 * Marshal.SizeOf(typeof(ushort)))
					throw new ArgumentOutOfRangeException("length");

        this.msg.msg_no = (ushort)Marshal.ReadInt16(Data, tempOffset);
				this.msg.msg_no = (ushort)IPAddress.NetworkToHostOrder((short) this.msg.msg_no);
				tempOffset += Marshal.SizeOf(this.msg.msg_no);

        this.msg.num = (ushort)Marshal.ReadInt16(Data, tempOffset);
        this.msg.num = (ushort)IPAddress.NetworkToHostOrder((short) this.msg.num);
				tempOffset += Marshal.SizeOf(this.msg.num);

				// For num = 5 the buffer must hold 4 + 5 × the record size bytes; a shortfall
				// throws into the catch below.
				if((long) length < tempOffset + (long) this.msg.num * Marshal.SizeOf(typeof(ComProxyNative.dcp_rex_task_descr)))
					throw new ArgumentOutOfRangeException("length");

				this.msg.task = new ComProxyNative.dcp_rex_task_descr[this.msg.num];
				for(int idx = 0; idx < this.msg.num; ++idx)
				{
				  this.msg.task[idx] = (ComProxyNative.dcp_rex_task_descr)Marshal.PtrToStructure(new IntPtr(Data.ToInt64() + tempOffset), typeof(ComProxyNative.dcp_rex_task_descr));

				  this.msg.task[idx].task_id =			(uint)IPAddress.NetworkToHostOrder((int) this.msg.task[idx].task_id);
				  this.msg.task[idx].func_addr =		(uint)IPAddress.NetworkToHostOrder((int) this.msg.task[idx].func_addr);
				  this.msg.task[idx].descr_addr =		(uint)IPAddress.NetworkToHostOrder((int) this.msg.task[idx].descr_addr);
				  this.msg.task[idx].stack_addr =		(uint)IPAddress.NetworkToHostOrder((int) this.msg.task[idx].stack_addr);
				  this.msg.task[idx].stack_size =		(uint)IPAddress.NetworkToHostOrder((int) this.msg.task[idx].stack_size);
				  
				  // Steps by the record's marshaled size, the same size used in the bound check.
				  tempOffset += Marshal.SizeOf(this.msg.task[idx]);
				}
			}
      catch
      {
        // Discards any partly built list so handlers see null instead of a half-decoded one.
        this.msg = null;
      }

      OnMessageChanged();
    }
	}
}
