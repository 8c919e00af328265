/*
 * A memory range stored as a start address and a length, with the end address derived as start
 * plus length. Each setter raises change notifications for every property it affects. Custom
 * serialization stores only the address and the length, and always resets Tag to null.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BELNEZO.Memory
{
	/// <summary>
	/// Represents address range in memory.
	/// </summary>
	[Serializable]
	public class MemoryRange : Entity, ISerializable
	{
		private uint address;
		private int length;
		private object tag;

		/// <summary>
		/// Rejects zero and negative lengths.
		/// </summary>
		public MemoryRange(uint address, int length)
		{
			if (length <= 0)
				throw new ArgumentOutOfRangeException("length", "Can't be less than 0.");
			this.address = address;
			this.length = length;
			tag = null;
		}

		/// <summary>
		/// Length is end minus start: (0x1000, 0x1010) gives 16, and equal addresses give 0.
		/// </summary>
		public MemoryRange(uint startAddress, uint endAddress)
		{
			if (endAddress < startAddress)
				throw new ArgumentOutOfRangeException("endAddress", "Can't be less than startAddress.");
			address = startAddress;
			length = (int)(endAddress - startAddress);
			tag = null;
		}

		protected MemoryRange(System.Runtime.Serialization.SerializationInfo serializationInfo, 
					         System.Runtime.Serialization.StreamingContext context)
		{
			Deserialize(serializationInfo, context);
		}

		#region ISerializable Members

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
							   System.Runtime.Serialization.StreamingContext context)
		{
			Serialize(info, context);
		}

		#endregion

		[XmlAttribute()]
		public uint StartingAddress
		{
			get { return address; }
			set
			{
				if (address != value)
				{
					address = value;
					RaisePropertyChanged("StartingAddress");
					RaisePropertyChanged("EndingAddress");
				}
			}
		}

		[XmlIgnore()]
		public uint EndingAddress
		{
			// The sum is cast back to uint, so start 0xFFFFFFF0 with length 0x20 wraps to 0x10.
			get { return (uint)(address + length); }
			set
			{
				if (EndingAddress != value)
				{
					// The start is kept and only the length changes, e.g. start 0x100 and end
					// 0x180 give length 0x80.
					length = (int)(value - address);
					RaisePropertyChanged("EndingAddress");
					RaisePropertyChanged("Length");
				}
			}
		}

		[XmlAttribute()] 
		public int Length
		{
			get { return length; }
			set
			{
				if (length != value)
				{
					length = value;
					RaisePropertyChanged("Length");
					RaisePropertyChanged("EndingAddress");
				}
			}
		}

		[Browsable(false)]
		[XmlIgnore()]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag
		{
			get { return tag; }
			set
			{
				// Tag raises no change notification and is left out of both XML and binary
				// serialization.
				if (tag != value)
				{
					tag = value;
				}
			}
		}

		protected virtual void Serialize(System.Runtime.Serialization.SerializationInfo info,
								          System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			info.AddValue("Address", address);
			info.AddValue("Length", length);
		}

		protected virtual void Deserialize(System.Runtime.Serialization.SerializationInfo info,
									     System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			address = info.GetUInt32("Address");
			length = info.GetInt32("Length");
			tag = null;
		}

		const string DESCRIPTION = "Address: {0}; Size(bytes): {1}.";

		public override string ToString()
		{
			string text = string.Empty;
			try
			{
				// If formatting fails, the base ToString is returned instead.
				text = string.Format(DESCRIPTION, HexConvert.ToString(address), length.ToString());
			}
			catch // fallback
			{
				text = base.ToString();
			}
			return text;
		}
	}
}
