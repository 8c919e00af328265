using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages 
{
	/// <summary>
	/// This message is used to notify the target that through a call to MemWrite() that the 
	/// transferred  memory content is to be interpreted as register content, so the registers are reloaded.
	/// </summary>
	/// <remarks>
	/// All set accesses are Acknowleged or Rejected by the BELNEZO.Target
	/// </remarks>
  public class RegInfoSetMessage : AbstractMessage
	{
		private int dataToSendLength;
		private ComProxyNative.dcp_registers_msg info;

		public RegInfoSetMessage()
    {
    }

    public RegInfoSetMessage(IConnectionCtx connection) : base(connection)
    {
    }

		
		/// <summary>
		/// Gets or sets the message data as an object.
		/// </summary>
		public override object Message 
		{
			get
			{
				return this.info;
			}

			set 
			{
				info = (ComProxyNative.dcp_registers_msg) value;
				dataToSendLength = Marshal.SizeOf(info);
			}
		}

		/// <summary>
		/// The byte type of the message. A call to MessageCode is equal to calling Message.MessageCode
		/// </summary>
		public override ComProxyNative.DCP_MESSAGES MessageCode 
		{
			get { return ComProxyNative.DCP_MESSAGES.REG_SET; }
		}

		/// <summary>
		/// The length of the message data. A call to MessageLength is equal to calling Message.MessageLength
		/// </summary>
		public override int MessageLength 
		{
			get { return dataToSendLength; }
		}

		/// <summary>
		/// Marshals the internal data to a byte-array
		/// </summary>
		/// <returns>The message data</returns>
		public override MessageData GetData()
		{
            MessageData buffer = new MessageData(MessageLength);

			lock(this) 
			{
				try 
				{
					// Save register data byte order
					ComProxyNative.dcp_registers_msg data = new ComProxyNative.dcp_registers_msg();

					data.taskID =           (uint) IPAddress.HostToNetworkOrder((int)   info.taskID);

					data.context.r0 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r0);        
					data.context.r1 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r1);        
					data.context.r2 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r2);        
					data.context.r3 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r3);        
					data.context.r4 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r4);        
					data.context.r5 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r5);        
					data.context.r6 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r6);        
					data.context.r7 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r7);        
					data.context.r8 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r8);        
					data.context.r9 =       (uint) IPAddress.HostToNetworkOrder((int)   info.context.r9);        
					data.context.r10 =      (uint) IPAddress.HostToNetworkOrder((int)   info.context.r10);      
					data.context.r11 =      (uint) IPAddress.HostToNetworkOrder((int)   info.context.r11);      
					data.context.r12 =      (uint) IPAddress.HostToNetworkOrder((int)   info.context.r12);      

					data.context.svc_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.svc_sp);      
					data.context.svc_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.svc_lr);      
					data.context.svc_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.svc_spsr);    

					data.context.sys_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.sys_sp);      
					data.context.sys_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.sys_lr);      
					data.context.sys_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.sys_spsr);    
            
					data.context.irq_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.irq_sp);      
					data.context.irq_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.irq_lr);      
					data.context.irq_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.irq_spsr);    

					data.context.abt_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.abt_sp);      
					data.context.abt_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.abt_lr);      
					data.context.abt_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.abt_spsr);    

					data.context.udf_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.udf_sp);      
					data.context.udf_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.udf_lr);      
					data.context.udf_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.udf_spsr);    
            
					data.context.fiq_r8 =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_r8);      
					data.context.fiq_r9 =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_r9);      
					data.context.fiq_r10 =  (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_r10);     
					data.context.fiq_r11 =  (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_r11);     
					data.context.fiq_r12 =  (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_r12);     
					data.context.fiq_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_sp);      
					data.context.fiq_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_lr);      
					data.context.fiq_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.fiq_spsr);    
            
					data.context.jva_sp =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.jva_sp);      
					data.context.jva_lr =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.jva_lr);      
					data.context.jva_spsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.jva_spsr);    
            
					data.context.cur_cpsr = (uint) IPAddress.HostToNetworkOrder((int)   info.context.cur_cpsr);    
					data.context.cur_pc =   (uint) IPAddress.HostToNetworkOrder((int)   info.context.cur_pc);

					Marshal.WriteInt32(buffer, (int) data.taskID);
					IntPtr tempBuff = buffer;
					tempBuff = new IntPtr(tempBuff.ToInt64() + Marshal.SizeOf(data.taskID));

					Marshal.StructureToPtr(data.context, tempBuff, true);
					dataToSendLength = Marshal.SizeOf(data);
				} 
				catch 
				{
					buffer.CleanUp();
				}
			}
  
			return buffer;
		}
    
    /// <summary>
    /// Unmarshals the byte-data to information objects
    /// </summary>
    /// <param name="Data">A pointer to the (BELNEZO.Target) allocated data</param>
    /// <param name="length">The length of the data pointed to by Data</param>
      public override void SetData(IntPtr Data, int length) 
		{
			lock(this) 
			{
				OnMessageChanged();
			}        
		}
	}
}
