/*
 * Fetches the TRK memory map. The request has no payload: GetData returns an unallocated
 * MessageData, MessageLength stays 0 and assignments to Message are ignored. SetData decodes the
 * reply, a dcp_mem_info header followed by info.num dcp_mem_block_data entries packed back to
 * back. It converts each field from network to host order, and Message then returns the decoded
 * list.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
	/// <summary>
	/// This is the message designed to fetch Memory Map entries from TRK.
	/// </summary>
	public class MemMapListGetMessage : AbstractMessage
	{
		#region private data
		/// <summary>
		/// No member assigns this private field, so it stays 0.
		/// </summary>
		private int dataToSendLength = 0;// Length of data to be sent
		ComProxyNative.dcp_mem_info input_list;

		#endregion // private data

		#region ctor/dtor

		public MemMapListGetMessage() : base()
		{}

		public MemMapListGetMessage(IConnectionCtx connection) : base(connection)
		{}

		#endregion // ctor/dtor

		#region overrides

		public override object Message
		{
			get {return input_list;}
			set
			{}
		}

		public override ComProxyNative.DCP_MESSAGES MessageCode
		{
			get	{ return ComProxyNative.DCP_MESSAGES.MEM_MAP;}
		}

		public override int MessageLength
		{
			get {return dataToSendLength;}
		}

		public override MessageData GetData()
		{
			return new MessageData(0);
		}

		public override void SetData(IntPtr Data, int length)
		{
			try
			{
				input_list        = new BELNEZO.Communication.ComProxyNative.dcp_mem_info();

				// The length check comes before reading the header, so a block shorter than the
				// header is rejected rather than read past its end.
				int headerSize = Marshal.SizeOf(input_list.info);
				if (length < headerSize)
				{
					throw new ArgumentOutOfRangeException("length");
				}

				Marshal.PtrToStructure(Data, input_list.info);
				// Entries start immediately after the header, so the pointer is advanced by
				// exactly the header's marshalled size.
				Data = new IntPtr(Data.ToInt64() + Marshal.SizeOf(input_list.info));
				input_list.info.msg_no      = (ushort)IPAddress.NetworkToHostOrder((Int16)input_list.info.msg_no);
				input_list.info.num         = (ushort)IPAddress.NetworkToHostOrder((Int16)input_list.info.num);

				int entrySize = Marshal.SizeOf(typeof(BELNEZO.Communication.ComProxyNative.dcp_mem_block_data));
				// The count is checked only after its byte swap, because the raw value is
				// big-endian. For instance, with length 100, an 8-byte header and 20-byte entries,
				// 92 / 20 = 4 entries fit, so a num of 5 throws.
				if (input_list.info.num > (length - headerSize) / entrySize)
				{
					throw new ArgumentOutOfRangeException("length");
				}
				input_list.mem_c            = new BELNEZO.Communication.ComProxyNative.dcp_mem_block_data[input_list.info.num];

				// Each pass reads one entry, advances the pointer by that entry's size and swaps
				// its five fields to host order.
				for (int i=0; i < input_list.info.num; i++)
				{
					input_list.mem_c[i]= new BELNEZO.Communication.ComProxyNative.dcp_mem_block_data();

					Marshal.PtrToStructure(Data, input_list.mem_c[i]);
					Data = new IntPtr(Data.ToInt64() + Marshal.SizeOf(input_list.mem_c[i]));

					input_list.mem_c[i].type     = (uint) IPAddress.NetworkToHostOrder((Int32)input_list.mem_c[i].type);
					input_list.mem_c[i].v_addr   = (uint) IPAddress.NetworkToHostOrder((Int32)input_list.mem_c[i].v_addr);
					input_list.mem_c[i].p_addr   = (uint) IPAddress.NetworkToHostOrder((Int32)input_list.mem_c[i].p_addr);
					input_list.mem_c[i].size     = (uint) IPAddress.NetworkToHostOrder((Int32)input_list.mem_c[i].size);
					input_list.mem_c[i].access   = (uint) IPAddress.NetworkToHostOrder((Int32)input_list.mem_c[i].access);
				}
			}
			finally
			{
				// Raised even when a length check throws. In that case input_list holds a new
				// object that may be only partly filled.
				OnMessageChanged();
			}
		}	
		#endregion // overrides
	}
}
