/*
 * Decodes the target's LCD description: a 32-bit capture-codec value, a 32-bit display count, then
 * that many dcp_lcd_descr records, each with its 32-bit and 16-bit fields swapped to host order.
 * Decoding runs under a lock on the instance and replaces info with a new object before reading.
 * Outgoing, only the length from the Message setter is tracked; GetData returns an empty buffer.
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
  public class LCDInfoMessage : AbstractMessage
  {
    private int dataToSendLength;
    private ComProxyNative.dcp_lcd_info info;

    public LCDInfoMessage()
    {
    }

    public LCDInfoMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override object Message
    {
      get { return this.info; }
      set
      {
        this.info = (ComProxyNative.dcp_lcd_info) value;
        this.dataToSendLength = Marshal.SizeOf(this.info);
      }
    }

    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.LCD_INFO; } }

    public override int MessageLength { get { return this.dataToSendLength; } }

    public override MessageData GetData()
    {
      return new MessageData(0);
    }

    public override void SetData(IntPtr Data, int length) 
    {
      int tempoffset = 0;

      try
      {
        lock(this)
        {
          this.info = new ComProxyNative.dcp_lcd_info();

          // The codec and count words need 8 bytes; a shorter buffer throws, and because there is
          // no catch the exception reaches the caller after the finally notification.
          if(length < 2 * Marshal.SizeOf(typeof(uint)))
            throw new ArgumentOutOfRangeException("length");

          // The codec word is swapped as a whole int and then cast to the enum, so the enum value
          // is compared in host order.
          this.info.codecs = (ComProxyNative.DCP_LCD_CAPTURE) IPAddress.NetworkToHostOrder(Marshal.ReadInt32(Data, tempoffset));
          tempoffset += 4;

          this.info.num = (uint)Marshal.ReadInt32(Data, tempoffset);
          this.info.num = (uint) IPAddress.NetworkToHostOrder((int)    this.info.num);                       
          tempoffset += Marshal.SizeOf(this.info.num);               

          // With num = 2 the buffer must hold 8 + 2 × the descriptor size bytes; the long
          // arithmetic keeps a large count from wrapping.
          if((long) length < tempoffset + (long) this.info.num * Marshal.SizeOf(typeof(ComProxyNative.dcp_lcd_descr)))
            throw new ArgumentOutOfRangeException("length");

          this.info.disp_lst = new ComProxyNative.dcp_lcd_descr[this.info.num];                                
          for(int idx = 0; idx < this.info.num; ++idx)
          { 
            this.info.disp_lst[idx] = 
              (ComProxyNative.dcp_lcd_descr) Marshal.PtrToStructure(
              new IntPtr(Data.ToInt64() + tempoffset), 
              typeof(ComProxyNative.dcp_lcd_descr));              
            this.info.disp_lst[idx].buf_addr = (uint)   IPAddress.NetworkToHostOrder((int) this.info.disp_lst[idx].buf_addr);
            this.info.disp_lst[idx].color =    (ushort) IPAddress.NetworkToHostOrder((short)this.info.disp_lst[idx].color);
            this.info.disp_lst[idx].height =   (ushort) IPAddress.NetworkToHostOrder((short)this.info.disp_lst[idx].height);
            this.info.disp_lst[idx].ID =       (uint)   IPAddress.NetworkToHostOrder((int) this.info.disp_lst[idx].ID);
            this.info.disp_lst[idx].type =     (ushort) IPAddress.NetworkToHostOrder((short) this.info.disp_lst[idx].type);
            this.info.disp_lst[idx].width =    (ushort) IPAddress.NetworkToHostOrder((short)this.info.disp_lst[idx].width);

            // Steps by the descriptor's marshaled size, matching the bound check above.
            tempoffset += Marshal.SizeOf(this.info.disp_lst[idx]);
          }
        }
      }
      finally 
      {
        // Listeners are notified even while a range exception is leaving the method; info is then
        // a new object that may be only partly filled.
        OnMessageChanged();
      }
    }
  }
}
