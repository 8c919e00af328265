/*
 * Carries a task id and priority both ways as a dcp_rex_task_prio of two 32-bit fields. GetData
 * writes a network-order copy of the stored value under a lock on the instance; SetData reads the
 * buffer into a new object and swaps both fields back to host order, notifying listeners even if
 * that fails.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages 
{
	/// <summary>
	/// A Message for setting the priority of a REXOS task
	/// </summary>
  public class RexTaskPrioMessage : AbstractMessage 
	{
    private int dataToSendLength;
    private ComProxyNative.dcp_rex_task_prio msg;

		public RexTaskPrioMessage()
    {
    }

    public RexTaskPrioMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override object Message 
    {
			get { return this.msg; } 
      set 
      { 
        // A value of another type leaves msg null, and Marshal.SizeOf then throws, so only
        // dcp_rex_task_prio instances may be assigned.
        this.msg = value as ComProxyNative.dcp_rex_task_prio; 
        this.dataToSendLength = Marshal.SizeOf(this.msg);
      } 
    }

    /// <summary>
    /// The integer type of the message.
    /// </summary>
    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.REX_TASKPRIO; } }

    /// <summary>
    /// The integer length of the message data
    /// </summary>
    public override int MessageLength
    {
      get
      {
        return this.dataToSendLength;
      }
    }

    public override MessageData GetData()
    {
      MessageData buffer = new MessageData(this.MessageLength);

      lock(this)
      {
        ComProxyNative.dcp_rex_task_prio data;
        // If Message was never set, msg is null, the field access throws and the catch cleans up
        // the zero-length buffer.
        try
        {
          data = new ComProxyNative.dcp_rex_task_prio();
          data.task_id = (uint)IPAddress.HostToNetworkOrder((int)  this.msg.task_id);
          data.prio    = (uint)IPAddress.HostToNetworkOrder((int)  this.msg.prio);

          Marshal.StructureToPtr(data, buffer, true);
        }
        catch
        {
          buffer.CleanUp();
        }
      }

      return buffer;              
    }

    public override void SetData(IntPtr Data, int length) 
    {
      try
      {
        this.msg = new ComProxyNative.dcp_rex_task_prio();
        // The buffer must hold a whole structure, since length is not consulted before reading.
        Marshal.PtrToStructure(Data, this.msg);

        this.msg.task_id =   (uint)IPAddress.NetworkToHostOrder((int) this.msg.task_id);
        this.msg.prio    =   (uint)IPAddress.NetworkToHostOrder((int) this.msg.prio);
      }
      finally 
      {
        OnMessageChanged();
      }
    }
	}
}
