/*
 * Wraps the TRK application-start request and its reply. A caller assigns a dcp_app_msg through
 * Message. GetData copies it into a zeroed unmanaged MessageData buffer, converting the three
 * parameters to network byte order. SetData later parses the reply block into a dcp_app_info and
 * converts every numeric field back to host order. Message therefore returns a different type than
 * it accepts: reading it gives the last parsed reply, not the request.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
	/// <summary>
	/// This is the message designed start TRK application.
	/// </summary>
	public class AppStartMessage : AbstractMessage
	{
		#region private data
		/// <summary>
		/// Set only by the Message setter, to the marshalled size of the outgoing struct; until
		/// then it is 0 and GetData gets a buffer with no allocation.
		/// </summary>
		private int dataToSendLength = 0; // Length of data to be sent
		private ComProxyNative.dcp_app_info recv_info;
		private ComProxyNative.dcp_app_msg send_info;
		#endregion // private data

		#region ctor/dtor

		public AppStartMessage() : base()
		{}

		public AppStartMessage(IConnectionCtx connection) : base(connection)
		{}

		#endregion // ctor/dtor

		#region overrides

		public override object Message
		{
			get {return recv_info;}
			set 
			{
				// A value of any other type throws InvalidCastException here, leaving the previous
				// request and length in place.
				send_info = (ComProxyNative.dcp_app_msg) value;
				dataToSendLength = Marshal.SizeOf(send_info);
			}
		}
		
		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get	{ return ComProxyNative.DCP_MESSAGES.APP_START;}
		}

		public override int MessageLength
		{
			get {return dataToSendLength;}
		}

		public override MessageData GetData()
		{
			MessageData  data = new MessageData(MessageLength);
			lock (this)
			{
				try
				{
					// A separate copy is filled so send_info stays in host order and repeated
					// GetData calls produce the same bytes.
					ComProxyNative.dcp_app_msg internal_send_info = new ComProxyNative.dcp_app_msg();
					internal_send_info.name = send_info.name;
					// The uint-to-int cast keeps the bits. On a little-endian host
					// HostToNetworkOrder reverses them, e.g. 1 becomes 0x01000000, so the wire
					// bytes read 00 00 00 01. name is copied unchanged.
					internal_send_info.param1  = (uint)IPAddress.HostToNetworkOrder((int)send_info.param1);
					internal_send_info.param2  = (uint)IPAddress.HostToNetworkOrder((int)send_info.param2);
					internal_send_info.param3  = (uint)IPAddress.HostToNetworkOrder((int)send_info.param3);
					Marshal.StructureToPtr(internal_send_info, (IntPtr)data, true);
				}
				catch
				{
					// Any failure is swallowed: the buffer is freed and the caller receives a
					// MessageData whose pointer and length are zero.
					data.CleanUp();
				}
			}
			return data;
		}

		public override void SetData(IntPtr Data, int length)
		{
			try
			{
				lock (this)
				{
					recv_info = new ComProxyNative.dcp_app_info();
					// The raw copy leaves every field big-endian, so each one is swapped in place
					// below before the reply is exposed through Message.
					Marshal.PtrToStructure(Data, recv_info);
					recv_info.handle             = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.handle);
					recv_info.code_area          = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.code_area);
					recv_info.code_size          = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.code_size);
					recv_info.data_area          = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.data_area);
					recv_info.data_size          = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.data_size);
					recv_info.init_area          = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.init_area);
					recv_info.init_size          = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.init_size);
					recv_info.run_addr           = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.run_addr);
					recv_info.priority           = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.priority);
					recv_info.parent             = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.parent);
					recv_info.child              = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.child);
					recv_info.sibling            = (uint) IPAddress.NetworkToHostOrder((Int32)recv_info.sibling);
				}
			}
			finally
			{
				// Listeners are notified even when parsing throws, although the exception still
				// propagates to the caller.
				OnMessageChanged();
			}
		}
		#endregion // overrides
	}
}
