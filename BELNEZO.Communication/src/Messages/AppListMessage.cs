/*
 * Decodes the target's application list: SetData reads a big-endian header of a 16-bit message
 * number and a 16-bit count, then that many dcp_app_info records laid end to end, swapping each
 * 32-bit field to host order. Message exposes the list only after a complete decode, so readers
 * see either the whole list or null. The message is receive-only: its setter is ignored,
 * MessageLength is 0 and GetData returns an empty buffer. Listeners are notified after every
 * SetData call, whether decoding succeeded or not.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;

namespace BELNEZO.Communication.Messages
{
  /// <summary>
  /// Received from the target to inform the UserInterface of all the loaded modules/applications.
  /// </summary>
  public class AppListMessage : AbstractMessage
  {
    // msg is not to be changed by the user, so no private property for the system
    // (the UserInterface needs to change this, so no readonly).
    private ComProxyNative.dcp_app_list list;
    /// <summary>
    /// True only after SetData has decoded the whole buffer; the Message getter checks it so a
    /// half-filled list is never handed out.
    /// </summary>
    private bool isMarshaled;

    public AppListMessage()
    {
    }

    public AppListMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override object Message
    {
      get 
      {
        if(this.isMarshaled == false)
          return null;

        return this.list;
      }
      set
      {
      }
    }

    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.APP_LIST; } }

    public override int MessageLength { get { return 0; } }
    
    public override MessageData GetData()
    { 
      return new MessageData(0);
    }

    public override void SetData(IntPtr Data, int length)
    {
      // Cleared first so the list stays hidden while it is rebuilt and after any failure.
      this.isMarshaled = false;

      try 
      {
				list = new ComProxyNative.dcp_app_list();
				int tempOffset;

				// Both header shorts must fit before they are read, so at least 4 bytes are
				// required.
				if(length < 2 * Marshal.SizeOf(typeof(ushort)))
					throw new ArgumentOutOfRangeException("length");
      
				this.list.msg_no = (ushort) Marshal.ReadInt16(Data, 0);
				// ReadInt16 reads in host order, so wire bytes 00 05 give 0x0500 on a
				// little-endian host, and the swap turns that back into 5.
				this.list.msg_no = (ushort)IPAddress.NetworkToHostOrder((short) this.list.msg_no);
				tempOffset = Marshal.SizeOf(this.list.msg_no);

				this.list.num         = (ushort) Marshal.ReadInt16(Data, tempOffset);
				this.list.num         = (ushort) IPAddress.NetworkToHostOrder((short)    this.list.num);
				tempOffset += Marshal.SizeOf(this.list.num);
      
				// Every record must fit before any is read: with num = 3 the buffer needs at least
				// 4 + 3 × the record size bytes, and the product is taken as long so it cannot
				// wrap.
				if((long) length < tempOffset + (long) this.list.num * Marshal.SizeOf(typeof(ComProxyNative.dcp_app_info)))
					throw new ArgumentOutOfRangeException("length");

				this.list.module = new ComProxyNative.dcp_app_info[this.list.num];
      
				for(int idx = 0; idx < this.list.num; ++idx) 
				{
				  this.list.module[idx] = (ComProxyNative.dcp_app_info) Marshal.PtrToStructure(new IntPtr(Data.ToInt64() + tempOffset),                                 typeof(ComProxyNative.dcp_app_info));

				  this.list.module[idx].handle     =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].handle);
				  this.list.module[idx].code_area  =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].code_area);
				  this.list.module[idx].code_size  =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].code_size);
				  this.list.module[idx].data_area  =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].data_area);
				  this.list.module[idx].data_size  =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].data_size);
				  this.list.module[idx].init_area  =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].init_area);
				  this.list.module[idx].init_size  =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].init_size);
				  this.list.module[idx].run_addr   =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].run_addr);
				  this.list.module[idx].priority   =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].priority);
				  this.list.module[idx].parent     =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].parent);
				  this.list.module[idx].child      =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].child);
				  this.list.module[idx].sibling    =  (uint)   IPAddress.NetworkToHostOrder((int)    this.list.module[idx].sibling);

				  // Advances by the same record size used in the bound check above, so the reads
				  // stay within length.
				  tempOffset += Marshal.SizeOf(this.list.module[idx]);
				}

				this.isMarshaled = true;
			} 
			catch 
			{
				// Any exception, including the range checks above, ends here, and the flag hides
				// whatever was partly decoded.
				this.isMarshaled = false;
			}

      // Raised on both outcomes, so handlers should read Message and treat null as a failed
      // decode.
      OnMessageChanged();
    }
	}
}
