/*
 * Carries a packet held in a dcp_java_kdwppkt in both directions: a header of packet number, size,
 * sequence number and payload length, plus a payload byte array. GetData writes a network-order
 * copy of the header followed by plen payload bytes; SetData reads them back into a fresh object
 * and converts the header to host order. Setting Message fixes the outgoing length from the header
 * size and the payload array length.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
  /// <remarks>
  /// All get accesses are Acknowleged or Rejected by the BELNEZO.Target
  /// </remarks>
  public class JavaKDWPMessage : AbstractMessage
  {
    private int dataToSendLength;
    private ComProxyNative.dcp_java_kdwppkt info;

    public JavaKDWPMessage()
    {
    }

    public JavaKDWPMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.JAVA_KDWPPKT; } }

    public override object Message 
    {
      get { return this.info; } 
      set 
      {
        this.info = (ComProxyNative.dcp_java_kdwppkt) value; 
        // For example, if the header marshals to 12 bytes and data holds 20 bytes, MessageLength
        // becomes 32; a null payload counts as 0.
        this.dataToSendLength = Marshal.SizeOf(this.info.info) + ((this.info.data != null) ? this.info.data.Length : 0);
      } 
    }

    public override int MessageLength { get { return this.dataToSendLength; } }

    public override MessageData GetData()
    {
			MessageData buffer = new MessageData(this.dataToSendLength);
      lock(this)
      {
        try
        {
          IntPtr tempBuff = buffer;
          // The header is converted into a separate copy so the stored info stays in host order
          // after sending.
          ComProxyNative.dcp_java_kdwppkt data = new ComProxyNative.dcp_java_kdwppkt();

          data.info.pktn = (uint)         IPAddress.HostToNetworkOrder((int)   this.info.info.pktn);
          data.info.size = (uint)         IPAddress.HostToNetworkOrder((int)   this.info.info.size);
          data.info.seqn = (ushort)       IPAddress.HostToNetworkOrder((short) this.info.info.seqn);
          data.info.plen = (ushort)       IPAddress.HostToNetworkOrder((short) this.info.info.plen);
      
          // The returned count is added to the pointer so the payload is written directly after
          // the header.
          tempBuff = new IntPtr(tempBuff.ToInt64() + MarshalHelper.StructureToPtr(data.info, tempBuff));
          // plen, not data.Length, decides how many payload bytes are written, so the two must
          // agree with the length fixed in the Message setter.
          tempBuff = new IntPtr(tempBuff.ToInt64() + MarshalHelper.ArrayToPtr(this.info.data, (int) this.info.info.plen, tempBuff));
        }
        catch
        {
          // On failure the buffer is cleaned up but still returned to the caller.
          buffer.CleanUp();
        }
      }

      return buffer;
		}

    public override void SetData(IntPtr Data, int length) 
    {
      this.info = new ComProxyNative.dcp_java_kdwppkt();

      try
      {
        IntPtr tempBuff = Data;
        int headerLength = Marshal.SizeOf(this.info.info);
        // Too short for a header: info keeps its defaults and the finally block still notifies.
        if (length < headerLength)
          return;

        tempBuff = new IntPtr(tempBuff.ToInt64() + MarshalHelper.PtrToStructure(tempBuff, this.info.info));
   
        this.info.info.pktn = (uint)   IPAddress.NetworkToHostOrder((int)   this.info.info.pktn);
        this.info.info.size = (uint)   IPAddress.NetworkToHostOrder((int)   this.info.info.size);
        this.info.info.seqn = (ushort) IPAddress.NetworkToHostOrder((short) this.info.info.seqn);
        this.info.info.plen = (ushort) IPAddress.NetworkToHostOrder((short) this.info.info.plen);

        // A plen larger than the bytes left after the header stops here, leaving data unread.
        if ((int) this.info.info.plen > length - headerLength)
          return;

        tempBuff = new IntPtr(tempBuff.ToInt64() + MarshalHelper.PtrToArray(tempBuff, ref this.info.data, (int) this.info.info.plen));
      }
      finally 
      {
        // Runs on every exit, including the early returns and any exception, which still
        // propagates.
        OnMessageChanged();
      }
    }
	}
}
