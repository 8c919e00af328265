using System;
using System.Xml;

namespace BELNEZO.DeviceManager.Communication
{
	/// <summary>
	/// Writes one element per value, holding the value's invariant text; XmlReaderWrapper reads
	/// it back.
	/// </summary>
	public class XmlWriterWrapper
	{
		private readonly XmlWriter writer;

		public XmlWriterWrapper(XmlWriter writer)
		{
			this.writer = writer;
		}

		/// <summary>
		/// A null string gives an empty element, which reads back as an empty string.
		/// </summary>
		public void WriteElementValue(string localName, string value)
		{
			writer.WriteElementString(localName, value);
		}

		public void WriteElementValue(string localName, int value)
		{
			writer.WriteElementString(localName, XmlConvert.ToString(value));
		}

		public void WriteElementValue(string localName, uint value)
		{
			writer.WriteElementString(localName, XmlConvert.ToString(value));
		}

		public void WriteElementValue(string localName, ushort value)
		{
			writer.WriteElementString(localName, XmlConvert.ToString(value));
		}

		public void WriteElementValue(string localName, bool value)
		{
			writer.WriteElementString(localName, XmlConvert.ToString(value));
		}

		/// <summary>
		/// Enums are written by name ("A, B" for combined flags), as Enum.Parse reads them.
		/// </summary>
		public void WriteElementValue(string localName, Enum value)
		{
			writer.WriteElementString(localName, value.ToString());
		}
	}
}
