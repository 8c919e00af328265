/*
 * Decodes an incoming execution-point notice that the target sends on its own. SetData copies the
 * raw structure out of unmanaged memory and swaps every multi-byte field from network to host
 * order: the address, length, debug flag, task ID, the two halves of the time stamp, and each
 * register of the saved processor context. A private flag records whether the last decode
 * succeeded. Message returns the record only while that flag is set, and ignores assignments. The
 * message has no outgoing content, so MessageLength is 0 and GetData returns an empty buffer.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for ExecPointMessage.
	/// </summary>
   public class ExecPointMessage : AbstractMessage
	{
      // It is not done with usual field since first bytes are first byte of address 
      // field (IP !!!) and not message code.

	   private bool isMarshaled = false;

      /// <summary>
      /// Holds the decoded record; SetData replaces it with a new object on every call.
      /// </summary>
      private ComProxyNative.dcp_exec_point exec_point;

      public ExecPointMessage() {}
      public ExecPointMessage(IConnectionCtx connection) : base (connection) {}

      public override Object Message
      {
         get {
            // Until a SetData call has finished without an exception, callers get null here rather
            // than a half-converted record.
            if (! isMarshaled)
               return null;
            return exec_point;
         }
         // Assignments are discarded, because the record is only ever filled from received data.
         set {}
      }

      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.EXEC_POINT;}
      }

      /// <summary>
      /// Zero means nothing is sent after the message code.
      /// </summary>
      public override int MessageLength
      {
         get { return 0; }
      }

      public override MessageData GetData() 
      {
         return new MessageData(0);
      }

      /// <summary>
      /// Data must point to at least the marshaled size of dcp_exec_point. That many bytes are read
      /// no matter what length says.
      /// </summary>
      public override void SetData(IntPtr Data, int length) 
      {
         // The flag is cleared first, so if the decode below throws, the getter returns null
         // instead of the previous record.
         isMarshaled = false;
         try
         {
            exec_point = new ComProxyNative.dcp_exec_point();
            // The bytes are copied into the new object in wire order. Every field below is then
            // swapped in place exactly once; swapping one twice would put it back in network
            // order.
            Marshal.PtrToStructure(Data, exec_point);

            // Network to host order convertion...
            
            exec_point.addr            = (uint)IPAddress.NetworkToHostOrder((int)exec_point.addr);
            // The 16-bit fields go through short, so only two bytes are swapped: on a
            // little-endian host, a wire value read as 0x0100 becomes 1.
            exec_point.len             = (ushort)IPAddress.NetworkToHostOrder((short)exec_point.len);
            exec_point.is_debug        = (ushort)IPAddress.NetworkToHostOrder((short)exec_point.is_debug);
            exec_point.task_id         = (uint)IPAddress.NetworkToHostOrder((int)exec_point.task_id);
            exec_point.time_low        = (uint)IPAddress.NetworkToHostOrder((int)exec_point.time_low);
            exec_point.time_high       = (uint)IPAddress.NetworkToHostOrder((int)exec_point.time_high);

            // Fill register info
            exec_point.context.r0      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r0);
            // The registers are 32-bit, so each goes through int: on a little-endian host,
            // 0x78563412 as read becomes 0x12345678.
            exec_point.context.r1      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r1);
            exec_point.context.r2      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r2);
            exec_point.context.r3      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r3);
            exec_point.context.r4      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r4);
            exec_point.context.r5      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r5);
            exec_point.context.r6      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r6);
            exec_point.context.r7      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r7);
            exec_point.context.r8      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r8);
            exec_point.context.r9      = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r9);
            exec_point.context.r10     = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r10);
            exec_point.context.r11     = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r11);
            exec_point.context.r12     = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.r12);
            // The banked registers of each processor mode follow the general registers and are
            // converted the same way, one field at a time.
            exec_point.context.svc_sp  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.svc_sp);
            exec_point.context.svc_lr  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.svc_lr);
            exec_point.context.svc_spsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.svc_spsr);
            exec_point.context.sys_sp  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.sys_sp);
            exec_point.context.sys_lr  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.sys_lr);
            exec_point.context.sys_spsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.sys_spsr);
            exec_point.context.irq_sp  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.irq_sp);
            exec_point.context.irq_lr  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.irq_lr);
            exec_point.context.irq_spsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.irq_spsr);
            exec_point.context.abt_sp  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.abt_sp);
            exec_point.context.abt_lr  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.abt_lr);
            exec_point.context.abt_spsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.abt_spsr);
            exec_point.context.udf_sp  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.udf_sp);
            exec_point.context.udf_lr  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.udf_lr);
            exec_point.context.udf_spsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.udf_spsr);				
            exec_point.context.fiq_r8  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_r8);
            exec_point.context.fiq_r9  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_r9);
            exec_point.context.fiq_r10 = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_r10);
            exec_point.context.fiq_r11 = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_r11);
            exec_point.context.fiq_r12 = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_r12);
            exec_point.context.fiq_sp  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_sp);
            exec_point.context.fiq_lr  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_lr);
            exec_point.context.fiq_spsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.fiq_spsr);
            // The current program counter and status register are the last fields of the context.
            exec_point.context.cur_pc  = (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.cur_pc);
            exec_point.context.cur_cpsr= (uint)IPAddress.NetworkToHostOrder((int)exec_point.context.cur_cpsr);

         }
         catch
         {
            // On any exception the method returns early: the flag stays false and no change
            // notification is raised.
            isMarshaled = false;
            return;  
         }
         // The flag is set before listeners are notified, so a handler that reads Message already
         // sees the record.
         isMarshaled = true;
         OnMessageChanged();
      }
	}
}
