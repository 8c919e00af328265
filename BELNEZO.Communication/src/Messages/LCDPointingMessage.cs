/*
 * Sends a pointing event to the target: GetData writes a copy of the stored dcp_lcd_pointing into
 * network order, with ID and action swapped as 32-bit values and x and y as 16-bit values.
 * Incoming data is not decoded; SetData only raises the change notification.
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
  public class LCDPointingMessage : AbstractMessage
  {
    private int dataToSendLength;
    private ComProxyNative.dcp_lcd_pointing info;

    public LCDPointingMessage()
    {
    }

    public LCDPointingMessage(IConnectionCtx connection) : base(connection)
    {
    }

    public override object Message
    {
      get { return this.info; }
      set
      {
        this.info = (ComProxyNative.dcp_lcd_pointing) value;
        this.dataToSendLength = Marshal.SizeOf(this.info);
      }
    }

    public override ComProxyNative.DCP_MESSAGES MessageCode { get { return ComProxyNative.DCP_MESSAGES.LCD_POINTING; } }

    public override int MessageLength { get { return this.dataToSendLength; } }

    public override MessageData GetData()
		{
			// Sized from MessageLength, which stays 0 until Message has been set.
			MessageData buffer = new MessageData(this.MessageLength);
			
			try
			{
				ComProxyNative.dcp_lcd_pointing data = new ComProxyNative.dcp_lcd_pointing();
				data.ID =       (uint) IPAddress.HostToNetworkOrder((int)    this.info.ID);
				data.action =   (uint) IPAddress.HostToNetworkOrder((int)    this.info.action);
				data.x =         (ushort) IPAddress.HostToNetworkOrder((short)  this.info.x);
				data.y =         (ushort) IPAddress.HostToNetworkOrder((short)  this.info.y);
        
				Marshal.StructureToPtr(data , buffer, true);
				this.dataToSendLength = Marshal.SizeOf(this.info);
			}
			catch
			{
				// Any failure cleans up the buffer, which is still returned.
				buffer.CleanUp();
			}

			return buffer;
		}

		public override void SetData(IntPtr Data, int length) 
		{
			this.OnMessageChanged();
		}
  }
}
