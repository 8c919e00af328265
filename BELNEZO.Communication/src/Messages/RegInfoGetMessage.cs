/*
 * Handles the register-read request for one task. The outgoing side is a single task ID: setting
 * Message stores it, and GetData writes it as a 4-byte big-endian integer. The incoming side is
 * handled by SetData, which checks the length, reads the task ID and then the register context,
 * and converts each field from network to host order. The Message getter returns that decoded
 * reply, not the task ID that was set. SetData runs under the instance lock and always ends by
 * raising the change notification, including after an early return or an exception.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
   /// <summary>
	/// Summary description for RegInfoGetMessage.
	/// </summary>
   public class RegInfoGetMessage : AbstractMessage
	{
      private int dataToSendLength = 0;
      /// <summary>
      /// The decoded reply. It is replaced with a new object on each SetData call.
      /// </summary>
      private ComProxyNative.dcp_registers_msg info;		
      /// <summary>
      /// The task ID that GetData sends. It is kept separately from the reply's own task ID.
      /// </summary>
      private uint taskID;

      public RegInfoGetMessage() {}
      public RegInfoGetMessage(IConnectionCtx connection) : base (connection) {}

      public override Object Message
      {
         // Returns the last decoded reply, or null if SetData has not run yet.
         get { return info; }
         set 
         { 
            // The value must be a boxed uint; any other type, including a boxed int, throws
            // InvalidCastException.
            taskID = (uint)value; 
            // The outgoing size is 4, the size of the uint task ID.
            dataToSendLength = Marshal.SizeOf(taskID);
         }
      }

      public override ComProxyNative.DCP_MESSAGES MessageCode
      {
         get { return ComProxyNative.DCP_MESSAGES.REG_GET; }
      }

      public override int MessageLength
      {
         get {return dataToSendLength;}
      }

      public override MessageData GetData()
      {
         // Marshal.SizeOf of an int is 4, so the buffer holds exactly the one task ID whatever
         // dataToSendLength holds.
         MessageData tempBuf = new MessageData(Marshal.SizeOf(dataToSendLength));
         lock(this)
         {
            try
            {
               // The task ID is written big-endian: on a little-endian host, task 1 goes out as
               // the bytes 00 00 00 01.
               Marshal.WriteInt32((IntPtr)tempBuf, IPAddress.HostToNetworkOrder((int)taskID));
            }
            catch
            {
               // On failure the buffer is cleaned up but is still returned.
               tempBuf.CleanUp();
            }
         }
         return tempBuf;
      }


      public override void SetData(IntPtr Data, int length)
      {
         // The lock covers the whole decode and the notification, so concurrent SetData calls on
         // one instance run one after another.
         lock(this)
         {
            // A fresh reply is created before any checks, so a short input leaves listeners with
            // an empty structure, not the previous reply.
            info = new ComProxyNative.dcp_registers_msg();
            try
            {
               // If the input cannot hold the task ID plus the full context, the method returns
               // early. The finally block still raises the notification.
               if (length < Marshal.SizeOf(info.taskID) + Marshal.SizeOf(info.context))
                  return;
               // The ID is read raw, in wire order, and converted further down.
               info.taskID        = (uint)Marshal.ReadInt32(Data);
               // Data moves past the 4-byte task ID, so the context is read from the bytes that
               // follow it.
               Data = (IntPtr)((long)Data + Marshal.SizeOf(info.taskID));

               // The context object is filled in place from the following bytes, still in network
               // order.
               Marshal.PtrToStructure(Data, info.context);

               // Network to host order convertion...
            
               info.taskID           = (uint)IPAddress.NetworkToHostOrder((int)info.taskID);

               // Each register is a 32-bit swap through int: on a little-endian host, 0x78563412
               // as read becomes 0x12345678.
               info.context.r0       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r0);
               info.context.r1       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r1);
               info.context.r2       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r2);
               info.context.r3       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r3);
               info.context.r4       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r4);
               info.context.r5       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r5);
               info.context.r6       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r6);
               info.context.r7       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r7);
               info.context.r8       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r8);
               info.context.r9       = (uint)IPAddress.NetworkToHostOrder((int)info.context.r9);
               info.context.r10      = (uint)IPAddress.NetworkToHostOrder((int)info.context.r10);
               info.context.r11      = (uint)IPAddress.NetworkToHostOrder((int)info.context.r11);
               info.context.r12      = (uint)IPAddress.NetworkToHostOrder((int)info.context.r12);
               info.context.svc_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.svc_sp);
               info.context.svc_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.svc_lr);
               info.context.svc_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.svc_spsr);
               info.context.sys_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.sys_sp);
               info.context.sys_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.sys_lr);
               info.context.sys_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.sys_spsr);
               info.context.irq_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.irq_sp);
               info.context.irq_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.irq_lr);
               info.context.irq_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.irq_spsr);
               info.context.abt_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.abt_sp);
               info.context.abt_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.abt_lr);
               info.context.abt_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.abt_spsr);
               info.context.udf_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.udf_sp);
               info.context.udf_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.udf_lr);
               info.context.udf_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.udf_spsr);				
               info.context.fiq_r8   = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_r8);
               info.context.fiq_r9   = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_r9);
               info.context.fiq_r10  = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_r10);
               info.context.fiq_r11  = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_r11);
               info.context.fiq_r12  = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_r12);
               info.context.fiq_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_sp);
               info.context.fiq_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_lr);
               info.context.fiq_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.fiq_spsr);
               // This context also carries a jva_ register bank, which is converted the same way
               // as the other modes.
               info.context.jva_sp   = (uint)IPAddress.NetworkToHostOrder((int)info.context.jva_sp);
               info.context.jva_lr   = (uint)IPAddress.NetworkToHostOrder((int)info.context.jva_lr);
               info.context.jva_spsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.jva_spsr);
               // The status register and program counter are the last two fields converted.
               info.context.cur_cpsr = (uint)IPAddress.NetworkToHostOrder((int)info.context.cur_cpsr);
               info.context.cur_pc   = (uint)IPAddress.NetworkToHostOrder((int)info.context.cur_pc);
            }
            finally
            {
               // Raised after every path, including the early return and any exception, which then
               // propagates once listeners have run.
               OnMessageChanged();
            }
         }
      }
	}
}
