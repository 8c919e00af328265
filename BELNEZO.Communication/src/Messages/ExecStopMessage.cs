/*
 * Decodes an execution-stop event from the target: SetData copies the raw buffer into a
 * dcp_exec_event, then converts the stop address, debug flag, reason, task id, length and every
 * saved register in the context from network to host order. An event can also be stored directly
 * through the Message setter, and a later SetData call with a zero pointer and zero length then
 * only raises the change notification. Message returns null until a complete event is held.
 * Nothing is sent from this side: MessageLength is 0 and GetData returns an empty buffer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
  public class ExecStopMessage : AbstractMessage
  {
    /// <summary>
    /// Tells the Message getter whether exec_event holds a complete host-order event; set by a
    /// successful SetData or by assigning a dcp_exec_event to Message.
    /// </summary>
    private bool isMarshaled;
    private ComProxyNative.dcp_exec_event exec_event;

    public ExecStopMessage()
    {
    }

    public ExecStopMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override object Message 
    {
      get 
      {
        if(this.isMarshaled == false)
          return null;

        return this.exec_event;
      } 
      set 
      { 
        // Values of any other type, and null, are ignored and leave both the stored event and the
        // flag unchanged.
        if(value is ComProxyNative.dcp_exec_event)
        {
          this.exec_event = value as ComProxyNative.dcp_exec_event;
          this.isMarshaled = (this.exec_event == null) ? false : true;
        }
      } 
    }

    /// <summary>
    /// The integer type of the message.
    /// </summary>
    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.EXEC_STOP; } }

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
      // Shortcut for an event stored through Message: a zero pointer with length 0, equal to
      // MessageLength, only re-raises the notification so listeners can pick up the stored event
      // without a buffer.
      if(this.isMarshaled && (Data == IntPtr.Zero) && (length == this.MessageLength))
      {
        OnMessageChanged();
        return;
      }

      // Cleared before decoding so that a failure below leaves Message returning null.
      this.isMarshaled = false;

			try
			{
				this.exec_event = new ComProxyNative.dcp_exec_event();
				// Fills the new instance in place from the buffer, which the caller must supply
				// with at least a whole event's worth of bytes; length is not consulted on this
				// path.
				Marshal.PtrToStructure(Data, this.exec_event);

				// Each 32-bit field is swapped through int and each 16-bit field through short,
				// then cast back to unsigned; the swap keeps the bit pattern, so 0xFFFFFFFF stays
				// 0xFFFFFFFF.
				this.exec_event.addr =            (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.addr);
				this.exec_event.is_debug =        (ushort)IPAddress.NetworkToHostOrder((short) this.exec_event.is_debug);
				this.exec_event.reason =          (ushort)IPAddress.NetworkToHostOrder((short) this.exec_event.reason);
				this.exec_event.task_id =         (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.task_id);
				this.exec_event.len =             (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.len);

				// General registers r0 to r12 come first, then the stack pointer, link register
				// and saved status of each banked mode, the fiq bank, and finally the current pc
				// and cpsr; each is a 32-bit value in network order.
				this.exec_event.context.r0 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r0);        
				this.exec_event.context.r1 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r1);        
				this.exec_event.context.r2 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r2);        
				this.exec_event.context.r3 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r3);        
				this.exec_event.context.r4 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r4);        
				this.exec_event.context.r5 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r5);        
				this.exec_event.context.r6 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r6);        
				this.exec_event.context.r7 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r7);        
				this.exec_event.context.r8 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r8);        
				this.exec_event.context.r9 =        (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r9);        
				this.exec_event.context.r10 =       (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r10);      
				this.exec_event.context.r11 =       (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r11);      
				this.exec_event.context.r12 =       (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.r12);      

				this.exec_event.context.svc_sp =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.svc_sp);      
				this.exec_event.context.svc_lr =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.svc_lr);      
				this.exec_event.context.svc_spsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.svc_spsr);    

				this.exec_event.context.sys_sp =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.sys_sp);      
				this.exec_event.context.sys_lr =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.sys_lr);      
				this.exec_event.context.sys_spsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.sys_spsr);    
            
				this.exec_event.context.irq_sp =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.irq_sp);      
				this.exec_event.context.irq_lr =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.irq_lr);      
				this.exec_event.context.irq_spsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.irq_spsr);    

				this.exec_event.context.abt_sp =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.abt_sp);      
				this.exec_event.context.abt_lr =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.abt_lr);      
				this.exec_event.context.abt_spsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.abt_spsr);    

				this.exec_event.context.udf_sp =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.udf_sp);      
				this.exec_event.context.udf_lr =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.udf_lr);      
				this.exec_event.context.udf_spsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.udf_spsr);    
            
				this.exec_event.context.fiq_r8 =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_r8);      
				this.exec_event.context.fiq_r9 =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_r9);      
				this.exec_event.context.fiq_r10 =   (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_r10);     
				this.exec_event.context.fiq_r11 =   (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_r11);     
				this.exec_event.context.fiq_r12 =   (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_r12);     
				this.exec_event.context.fiq_sp =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_sp);      
				this.exec_event.context.fiq_lr =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_lr);      
				this.exec_event.context.fiq_spsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.fiq_spsr);    
            
				this.exec_event.context.cur_pc =    (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.cur_pc);
				this.exec_event.context.cur_cpsr =  (uint)IPAddress.NetworkToHostOrder((int) this.exec_event.context.cur_cpsr);    
			} 
			catch
			{
				// On any exception the flag stays false and the method returns without notifying
				// listeners, unlike the success path.
				this.isMarshaled =false;
				return;
			}

			this.isMarshaled = true;

			// Listeners are notified only after the flag is set, so Message is non-null inside
			// their handlers.
			OnMessageChanged();
		}
	}
}
