using System.Text;

namespace BELNEZO.DeviceManager.KDWP.Utilites
{
	/// <summary>
	/// Big endian type reader
	/// </summary>
	public class BigEndianReader
	{
		private readonly byte[] data;
		private int position;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BigEndianReader"/> class.
		/// </summary>
		/// <param name="data">The data from which it is necessary to read.</param>
		public BigEndianReader(byte[] data)
		{
			this.data = data;
		}
		
		/// <summary>
		/// Reads a byte from the buffer.
		/// </summary>
		/// <returns></returns>
		public byte ReadByte()
		{
			return data[position++];
		}

		/// <summary>
		/// Reads a int16 from the buffer.
		/// </summary>
		/// <returns></returns>
		public short ReadInt16()
		{
			// C# evaluates operands left to right, so the first post-increment reads the high
			// byte. Bytes 0x12 0x34 give 0x1234.
			return (short)(((data[position++] & 0xff) << 8) | (data[position++] & 0xff));
		}

		/// <summary>
		/// Reads a int32 from the buffer.
		/// </summary>
		/// <returns></returns>
		public int ReadInt32()
		{
			return ((data[position++]  & 0xff) << 24) |
				   ((data[position++]  & 0xff) << 16) |
				   ((data[position++]  & 0xff) << 8) | 
				    (data[position++]  & 0xff);
		}

		/// <summary>
		/// Reads a int64 from the buffer.
		/// </summary>
		/// <returns></returns>
		public long ReadInt64()
		{
			long high = ReadInt32();
			// Casting to uint first stops sign extension from filling the high half. For example,
			// the low word 0xFFFFFFFF stays 0x00000000FFFFFFFF.
			long low = (uint)ReadInt32();
			return (high << 32) | low;
		}

		/// <summary>
		/// Reads a KDWP string from the buffer.
		/// </summary>
		/// <returns></returns>
		public string ReadKDWPString()
		{
			// The length prefix counts bytes, not characters. A negative length makes GetString
			// throw before the position moves.
			int length = ReadInt32();
			string val = Encoding.UTF8.GetString(data, position, length);
			position += length;
			return val;
		}

		/// <summary>
		/// Reads a object ID from the buffer.
		/// </summary>
		/// <returns></returns>
		public ObjectID ReadObjectID()
		{
			// Object IDs are read as 4 bytes here, while field IDs below take 8 bytes.
			return new ObjectID(this.ReadInt32());
		}

		/// <summary>
		/// Reads a field ID from the buffer.
		/// </summary>
		/// <returns></returns>
		public FieldID ReadFieldID()
		{
			return new FieldID(this.ReadInt64());
		}

		/// <summary>
		/// Reads a location data from the buffer.
		/// </summary>
		/// <returns></returns>
		public LocationData ReadLocationData()
		{
			TypeTag type = (TypeTag)ReadByte();
			ObjectID classID = ReadObjectID();
			ObjectID methodID = ReadObjectID();
			long index = ReadInt64();

			return new LocationData(type, classID, methodID, index);
		}

		/// <summary>
		/// Reads a tagged value from the buffer.
		/// </summary>
		/// <returns></returns>
		public object ReadTaggedValue()
		{
			// For an unknown tag, only the tag byte is consumed and null is returned. The reader
			// is then out of step with whatever follows.
			Tag tag = (Tag)ReadByte();

			switch (tag)
			{
				case Tag.BYTE: return ReadByte();
				case Tag.INT: return ReadInt32();
				case Tag.LONG: return ReadInt64();
				case Tag.SHORT: return ReadInt16();
				// VOID carries no payload, so nothing more is read and an empty array stands for
				// the value.
				case Tag.VOID: return new byte[] { };
				case Tag.BOOLEAN: return ReadByte() != 0;
				case Tag.ARRAY: return this.ReadObjectID(); 
				case Tag.OBJECT:	
				case Tag.THREAD_GROUP:	
				case Tag.CLASS_OBJECT:
				case Tag.CLASS_LOADER: return this.ReadObjectID(); 
				case Tag.STRING: return this.ReadObjectID(); 
				case Tag.THREAD: return this.ReadObjectID(); 
				default: return null;
			}
		}

		/// <summary>
		/// Reads a slot data from the buffer.
		/// </summary>
		/// <returns></returns>
		public SlotData ReadSlotData()
		{
			int slot = ReadInt32();
			Tag sigbyte = (Tag)ReadByte();
			return new SlotData(slot, sigbyte);
		}

		/// <summary>
		/// Reads a frame data from the buffer.
		/// </summary>
		/// <returns></returns>
		public FrameData ReadFrameData()
		{
			ObjectID frameID = ReadObjectID();
			LocationData location = ReadLocationData();

			return new FrameData(frameID, location);
		}

		/// <summary>
		/// Reads a event-data associated with event "Midlet Death" from the buffer.
		/// </summary>
		/// <returns></returns>
		public EventMidletDeathtData ReadMidletDeathData()
		{
			int requestID = ReadInt32();
			string midlet_name = ReadKDWPString();

			return new EventMidletDeathtData(requestID, midlet_name);
		}

		/// <summary>
		/// Reads a event-data associated with event "Class Prepare" from the buffer.
		/// </summary>
		/// <returns></returns>
		public EventClassPrepareData ReadClassPrepareData()
		{
			int requestID = ReadInt32();
			ObjectID threadID = ReadObjectID();
			TypeTag type = (TypeTag)ReadByte();
			ObjectID typeID = ReadObjectID();
			string signature = ReadKDWPString();
			ClassStatus status = (ClassStatus)ReadInt32();

			return new EventClassPrepareData(requestID, threadID, type,
													   typeID, signature, status);
		}

		/// <summary>
		/// Reads a event-data associated with event "Breakpoint" from the buffer.
		/// </summary>
		/// <returns></returns>
		public EventBreakpointData ReadBreakpointData()
		{
			int requestID = ReadInt32();
			ObjectID thread = ReadObjectID();
			LocationData location = ReadLocationData();

			return new EventBreakpointData(requestID, thread, location);
		}

		/// <summary>
		/// Reads a reference type data from the buffer.
		/// </summary>
		/// <returns></returns>
		public ReferenceTypeData ReadReferenceTypeData()
		{
			TypeTag refTypeTag = (TypeTag)ReadByte();
			ObjectID typeID = ReadObjectID();
			string signature = ReadKDWPString();
			ClassStatus status = (ClassStatus)ReadInt32();

			return new ReferenceTypeData(refTypeTag, typeID, signature, status);
		}

		/// <summary>
		/// Reads a class only associated data from the buffer.
		/// </summary>
		/// <returns></returns>
		public Processor.EventRequestSetClassOnlyData ReadClassOnlyData()
		{
			ObjectID refType = ReadObjectID();

			return new Processor.EventRequestSetClassOnlyData(refType);
		}

		/// <summary>
		/// Reads a class match associated data from the buffer.
		/// </summary>
		/// <returns></returns>
		public Processor.EventRequestSetClassMatchData ReadClassMatchData()
		{
			string classPattern = ReadKDWPString();

			return new Processor.EventRequestSetClassMatchData(classPattern);
		}

		/// <summary>
		/// Reads a location only associated data from the buffer.
		/// </summary>
		/// <returns></returns>
		public Processor.EventRequestSetLocationOnlyData ReadLocationOnlyData()
		{
			LocationData location = ReadLocationData();

			return new Processor.EventRequestSetLocationOnlyData(location);
		}

		/// <summary>
		/// Gets count of not readed bytes.
		/// </summary>
		/// <returns></returns>
		public int GetLeftCount()
		{
			// This becomes negative only if a read ran past the end, which already throws.
			// Otherwise it is zero or more.
			return data.Length - position;
		}
	}
}
