/*
 * Wraps one XML element so callers can read and write typed values as its inner text, find or
 * append named child elements, and round-trip IXmlSerializable objects. Typed getters turn the
 * caller's default into text, read the element's InnerText through the string overload, and parse
 * it back, falling back to the default when parsing fails. Typed setters convert values to text
 * and pass them to the string setter. GetSettingValue overloads combine GetSetting with the
 * matching GetValue, and AddSetting overloads append a new child in the owner document before
 * writing its value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

namespace BELNEZO.Configaration
{
	/// <summary>
	/// Holds no copy of the data: every read and write goes straight to the wrapped element, so
	/// changes show up in its owner document at once.
	/// </summary>
	public class XmlSetting
	{
		/// <summary>
		/// Set once by the constructor, which rejects null, and never reassigned.
		/// </summary>
		private XmlElement element;

		/// <summary>
		/// Keyed by both target type and root name because a serializer built with an
		/// XmlRootAttribute only accepts that root element; the cache is static, shared by all
		/// instances and never emptied.
		/// </summary>
		private static readonly Dictionary<Tuple<Type, string>, XmlSerializer> serializerCache = new Dictionary<Tuple<Type, string>, XmlSerializer>();

		private static XmlSerializer GetSerializer(Type type, string rootName)
		{
			// Locking the dictionary itself makes the lookup and the insert one step, so
			// concurrent callers cannot corrupt the dictionary or store two serializers for the
			// same key.
			lock (serializerCache)
			{
				Tuple<Type, string> key = Tuple.Create(type, rootName);
				XmlSerializer serializer;
				if (!serializerCache.TryGetValue(key, out serializer))
				{
					// The root override lets the serializer accept whatever tag name the settings
					// file uses instead of the type's own root name.
					serializer = new XmlSerializer(type, new XmlRootAttribute(rootName));
					serializerCache[key] = serializer;
				}

				return serializer;
			}
		}

		public XmlSetting(XmlElement element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// The owner document is needed later by AddSetting to create child elements.
			if (element.OwnerDocument == null)
			{
				throw new ArgumentException("element.OwnerDocument");
			}

			this.element = element;
		}

		public string Name
		{
			get { return element.Name; }
		}

		public XmlSettingList ChildNodes
		{
			// Builds a new wrapper on each access over the element's live ChildNodes collection.
			get { return new XmlSettingList(element.ChildNodes); }
		}

		public void RemoveAll()
		{
			// Removes the element's attributes and children, including its text, but leaves the
			// element under its parent.
			element.RemoveAll();
		}

		/// <summary>
		/// Shared pattern of the typed getters: the default is formatted to text only to satisfy
		/// the string overload, which returns InnerText whenever the element exists. Example:
		/// InnerText "42" with default 7 gives 42; "abc" or empty text gives 7.
		/// </summary>
		public char GetValue(char _default)
		{
			char result = _default;
			// char.TryParse succeeds only for exactly one character, so "ab" or an empty element
			// yields the default.
			if (!char.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				// TryParse writes zero or its equivalent to the out value on failure, so the
				// default must be assigned again here.
				result = _default;
			}

			return result;
		}
		
		public bool GetValue(bool _default)
		{
			bool result = _default;
			// bool.TryParse accepts "True" and "False" in any case, which matches what
			// Convert.ToString(bool) writes in SetValue(bool).
			if (!bool.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}
		
		public sbyte GetValue(sbyte _default)
		{
			sbyte result = _default;
			if (!sbyte.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public short GetValue(short _default)
		{
			short result = _default;
			if (!short.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public int GetValue(int _default)
		{
			int result = _default;
			// Out-of-range text fails rather than wrapping: "3000000000" returns the default, not
			// a negative number.
			if (!int.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public long GetValue(long _default)
		{
			long result = _default;
			if (!long.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public byte GetValue(byte _default)
		{
			byte result = _default;
			// "256" or "-1" is out of byte range and returns the default.
			if (!byte.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public ushort GetValue(ushort _default)
		{
			ushort result = _default;
			if (!ushort.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public uint GetValue(uint _default)
		{
			uint result = _default;
			if (!uint.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public ulong GetValue(ulong _default)
		{
			ulong result = _default;
			if (!ulong.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public float GetValue(float _default)
		{
			float result = _default;
			// Both Convert.ToString in the setters and this parse follow the current culture, so
			// text is read with the culture active at read time, not the one it was written under.
			if (!float.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public double GetValue(double _default)
		{
			double result = _default;
			if (!double.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public decimal GetValue(decimal _default)
		{
			decimal result = _default;
			if (!decimal.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public DateTime GetValue(DateTime _default)
		{
			DateTime result = _default;
			// Uses the current culture's date formats, the same ones Convert.ToString(DateTime)
			// uses in SetValue(DateTime).
			if (!DateTime.TryParse(GetValue(Convert.ToString(_default)), out result))
			{
				result = _default;
			}

			return result;
		}

		public string GetValue(string _default)
		{
			string result = _default;
			// The default is returned only when element is null; an existing element with no text
			// returns an empty string, which the numeric overloads then fail to parse.
			if (element != null)
			{
				result = element.InnerText;
			}

			return result;
		}

		public Enum GetValue(Enum _default)
		{
			Enum result = _default;
			try
			{
				// Enum.Parse accepts member names, comma-separated flag names and numeric strings;
				// a number parses even if no member has that value. Unknown names and empty text
				// land in the catch and return the default.
				result = (Enum)Enum.Parse(_default.GetType(), GetValue(_default.ToString()));
			}
			catch
			{
				result = _default;
			}

			return result;
		}

		public T GetValue<T>() where T : IXmlSerializable
		{
			T result = default(T);

			// OuterXml includes the element's own tag, which is why GetSerializer is given
			// element.Name as the root name to expect.
			using (StringReader reader = new StringReader(element.OuterXml))
			{
				using (XmlTextReader xmlDataReader = new XmlTextReader(reader))
				{
					XmlSerializer xmlSerializer = GetSerializer(typeof(T), element.Name);

					result = (T)xmlSerializer.Deserialize(xmlDataReader);
				}
			}

			return result;
		}

		/// <summary>
		/// The value setters convert with Convert.ToString, which uses the current culture, and
		/// store the result through SetValue(string).
		/// </summary>
		public void SetValue(char value)
		{
			this.SetValue(Convert.ToString(value));
		}
		
		public void SetValue(bool value)
		{
			this.SetValue(Convert.ToString(value));
		}
		
		public void SetValue(sbyte value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(short value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(int value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(long value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(byte value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(ushort value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(uint value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(ulong value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(float value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(double value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(decimal value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(DateTime value)
		{
			this.SetValue(Convert.ToString(value));
		}

		public void SetValue(string value)
		{
			// Null is stored as empty text; setting InnerText replaces all existing children of
			// the element with one text node.
			element.InnerText = value != null ? value : string.Empty;
		}

		public void SetValue(Enum value)
		{
			this.SetValue(value.ToString());
		}

		/// <summary>
		/// Picked only when no more specific overload matches the argument's compile-time type.
		/// </summary>
		public void SetValue(Object value)
		{
			this.SetValue(value.ToString());
		}

		public void SetValue(IXmlSerializable value)
		{
			using (StringWriter writer = new StringWriter())
			{
				using (XmlTextWriter xmlDataWriter = new XmlTextWriter(writer))
				{
					// By the IXmlSerializable convention WriteXml emits only the object's content,
					// so it becomes the element's children and the element's own tag serves as the
					// root on read.
					value.WriteXml(xmlDataWriter);
				}

				// Read after the inner using block so the XML writer has flushed everything into
				// the StringWriter; setting InnerXml parses the text and throws XmlException if it
				// is not well-formed.
				element.InnerXml = writer.ToString();
			}
		}

		public XmlSetting GetSetting(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			
			XmlSetting result = null;

			// The indexer returns the first child element with that name or null, so only the
			// first of several same-named children is ever found.
			if ((element != null) &&
				element.HasChildNodes &&
				element[name] != null)
			{
				result = new XmlSetting(element[name]);
			}

			return result;
		}

		public char GetSettingValue(string name, char _default)
		{
			char result = _default;

			// Two paths lead to the default: no child with that name, or a child whose text fails
			// to parse. Example: child <Port>abc</Port> with default 80 gives 80.
			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public bool GetSettingValue(string name, bool _default)
		{
			bool result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public sbyte GetSettingValue(string name, sbyte _default)
		{
			sbyte result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public short GetSettingValue(string name, short _default)
		{
			short result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public int GetSettingValue(string name, int _default)
		{
			int result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public long GetSettingValue(string name, long _default)
		{
			long result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public byte GetSettingValue(string name, byte _default)
		{
			byte result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public ushort GetSettingValue(string name, ushort _default)
		{
			ushort result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public uint GetSettingValue(string name, uint _default)
		{
			uint result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public ulong GetSettingValue(string name, ulong _default)
		{
			ulong result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public float GetSettingValue(string name, float _default)
		{
			float result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public double GetSettingValue(string name, double _default)
		{
			double result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public decimal GetSettingValue(string name, decimal _default)
		{
			decimal result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public DateTime GetSettingValue(string name, DateTime _default)
		{
			DateTime result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public string GetSettingValue(string name, string _default)
		{
			string result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				// An existing but empty child returns an empty string here, not the default.
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public Enum GetSettingValue(string name, Enum _default)
		{
			Enum result = _default;

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				result = childSetting.GetValue(_default);
			}

			return result;
		}

		public T GetSettingValue<T>(string name) where T : IXmlSerializable
		{
			T result = default(T);

			XmlSetting childSetting = GetSetting(name);
			if (childSetting != null)
			{
				// When the child is missing the result stays default(T), which is null for
				// reference types.
				result = childSetting.GetValue<T>();
			}

			return result;
		}

		public XmlSetting AddSetting(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			XmlSetting result = null;

			if ((element != null) && (element.OwnerDocument != null))
			{
				// A node can only be appended to elements of the document that created it, hence
				// CreateElement on the owner document. Nothing checks for duplicates, so adding a
				// name twice creates two siblings and GetSetting returns only the first.
				result = new XmlSetting(element.AppendChild(element.OwnerDocument.CreateElement(name)) as XmlElement);
			}

			return result;
		}

		public XmlSetting AddSetting(string name, char value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}
		
		public XmlSetting AddSetting(string name, bool value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}
		
		public XmlSetting AddSetting(string name, sbyte value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, short value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, int value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, long value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, byte value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, ushort value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, uint value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, ulong value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, float value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, double value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, decimal value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, DateTime value)
		{
			return this.AddSetting(name, Convert.ToString(value));
		}

		public XmlSetting AddSetting(string name, string value)
		{
			XmlSetting result = this.AddSetting(name);
			if (result != null)
			{
				result.element.InnerText = value;
			}

			return result;
		}

		public XmlSetting AddSetting(string name, Enum value)
		{
			return this.AddSetting(name, value.ToString());
		}

		public XmlSetting AddSetting(string name, Object value)
		{
			return this.AddSetting(name, value.ToString());
		}

		public XmlSetting AddSetting(string name, IXmlSerializable value)
		{
			XmlSetting result = this.AddSetting(name);
			if (result != null)
			{
				using (StringWriter writer = new StringWriter())
				{
					using (XmlTextWriter xmlDataWriter = new XmlTextWriter(writer))
					{
						value.WriteXml(xmlDataWriter);
					}

					// Same as SetValue(IXmlSerializable), except the content goes into the newly
					// appended child.
					result.element.InnerXml = writer.ToString();
				}
			}

			return result;
		}
	}
}
