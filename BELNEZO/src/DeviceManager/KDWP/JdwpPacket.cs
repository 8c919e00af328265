/*
 * Base of the JDWP packets. fromBytes checks a raw buffer's big-endian length prefix, reads the
 * 4-byte id and the 1-byte flags, and picks the command or reply subclass from the flags. It hands
 * that subclass the reader positioned after those 9 bytes. The caller then calls myFromBytes,
 * which each subclass implements to read its own header and payload. Length combines the shared 9
 * bytes with the subclass's header size and the payload count the subclass stores in len.
 */
using System;
using System.ComponentModel;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.KDWP.Utilites;
using BELNEZO.DeviceManager.KDWP.ComponentModel;

namespace BELNEZO.DeviceManager.KDWP
{
	[ReadOnly(true)]
	public abstract class JdwpPacket
	{
		/// <summary>
		/// Bit in the flags byte that marks a reply; fromBytes tests it and the reply constructor
		/// sets it.
		/// </summary>
		protected static int JDWP_FLAG_REPLY = 0x80;

		/// <summary>
		/// Shared by all packet types; the command constructor pre-increments it to assign ids.
		/// </summary>
		protected static int last_id = 0;
		protected static int MINIMUM_SIZE = 9;

		/// <summary>
		/// Payload bytes left after all headers, set by the subclass in myFromBytes; it stays 0
		/// until then.
		/// </summary>
		protected int len;
		protected byte _flags;
		protected int id;
		protected BigEndianReader reader;


		public abstract void myFromBytes();

		#region [=== Constructors ===]
		protected JdwpPacket()
		{
		}

		protected JdwpPacket(JdwpPacket pkt)
		{
			// Copies the id so that a reply carries the id of the packet it answers.
			this.id = pkt.Id;
		}
		#endregion

		#region [=== Public accessors ===]
		[CategoryAttribute("1. Packet Data"),
		 DisplayNameAttribute("ID"),
		 DescriptionAttribute("The id field is used to uniquely identify each packet command/reply pair. A reply packet has the same id as the command packet to which it replies. This allows asynchronous commands and replies to be matched. The id field must be unique among all outstanding commands sent from one source. (Outstanding commands originating from the debugger may use the same id as outstanding commands originating from the target VM.) Other than that, there are no requirements on the allocation of ids."),
		 ReadOnly(true), TypeConverter(typeof(Int32HexConverter))]
		public int Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		[CategoryAttribute("1. Packet Data"),
		 DisplayNameAttribute("Flags"),
		 DescriptionAttribute("Flags are used to alter how any command is queued and processed and to tag command packets that originate from the target VM. There is currently one flag bit defined. Future versions of the protocol may define additional flags."),
		 ReadOnly(true), TypeConverter(typeof(ByteHexConverter))]
		public byte flags
		{
			get { return this._flags; }
			set { this._flags = value; }
		}

		[CategoryAttribute("1. Packet Data"),
		 DisplayNameAttribute("Length"),
		 DescriptionAttribute("The length field is the size, in bytes, of the entire packet, including the length field. The header size is 11 bytes, so a packet with no data would set this field to 11."),
		 ReadOnly(true)]
		public virtual int Length
		{
			get { return JdwpPacket.MINIMUM_SIZE + this.len; }
		}
		#endregion

		public static JdwpPacket fromBytes(byte[] bytes)
		{
			try
			{
				BigEndianReader reader = new BigEndianReader(bytes);

				int length = reader.ReadInt32();
				// A buffer whose length prefix differs from its actual size, for example a prefix
				// of 20 on 15 bytes, yields null.
				if (bytes.Length == length)
				{
					int id = reader.ReadInt32();
					byte flags = reader.ReadByte();
					Type t;

					// Zero flags means a command, and any value with 0x80 set, such as 0x81, is a
					// reply; other values yield null.
					if (flags == 0)
						t = typeof(JdwpCommandPacket);
					else if ((flags & JDWP_FLAG_REPLY) != 0)
						t = typeof(JdwpReplyPacket);
					else
						return null;

					JdwpPacket pkt;
					try
					{
						pkt = (JdwpPacket)Activator.CreateInstance(t);
					}
					catch
					{
						return null;
					}
					
					pkt.Id = id;
					pkt.flags = flags;
					// Hands over the reader past the 9 header bytes, and myFromBytes must be
					// called next to parse the rest.
					pkt.reader = reader;
					return pkt;
				}
			}
			catch {}
			// Reached on a length mismatch or on any exception thrown while reading the header.
			return null;
		}

		public override string ToString()
		{ 
			return String.Format("Length: {0}, ID: {1}, Flags: {2}", Length, id, flags);
		}
	}
}
