using System;
using System.Xml;

namespace BELNEZO.DeviceManager.Communication
{
	/// <summary>
	/// Reads the elements that XmlWriterWrapper writes. Each call skips whitespace to the next
	/// element, which must have the given name, and leaves the reader after its end tag.
	/// </summary>
	public class XmlReaderWrapper
	{
		private readonly XmlReader reader;

		public XmlReaderWrapper(XmlReader reader)
		{
			this.reader = reader;
		}

		public XmlReader Reader
		{
			get { return reader; }
		}

		public string ReadElementContentAsString(string localName)
		{
			reader.MoveToContent();
			return reader.ReadElementContentAsString(localName, string.Empty);
		}

		public int ReadElementContentAsInt32(string localName)
		{
			return XmlConvert.ToInt32(ReadElementContentAsString(localName));
		}

		public uint ReadElementContentAsUInt32(string localName)
		{
			return XmlConvert.ToUInt32(ReadElementContentAsString(localName));
		}

		public ushort ReadElementContentAsUInt16(string localName)
		{
			return XmlConvert.ToUInt16(ReadElementContentAsString(localName));
		}

		public bool ReadElementContentAsBoolean(string localName)
		{
			return XmlConvert.ToBoolean(ReadElementContentAsString(localName));
		}

		public object ReadElementContentAsEnum(string localName, Type enumType)
		{
			return Enum.Parse(enumType, ReadElementContentAsString(localName));
		}
	}
}
