/*
 * Wraps each node of an XmlNodeList in an XmlSetting once, in the constructor, and serves those
 * settings by enumeration or by index.
 */
namespace BELNEZO.Configaration
{
	using System.Collections.Generic;
	using System.Xml;

	public class XmlSettingList : IEnumerable<XmlSetting>
	{
		List<XmlSetting> list;

		public XmlSettingList(XmlNodeList list)
		{
			this.list = new List<XmlSetting>();

			foreach (XmlNode node in list)
			{
				// A node that isn't an XmlElement becomes a null argument, since the as cast
				// yields null instead of throwing.
				this.list.Add(new XmlSetting(node as XmlElement));
			}
		}

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion

		#region IEnumerable<XmlSetting> Members

		IEnumerator<XmlSetting> IEnumerable<XmlSetting>.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		#endregion

		public XmlSetting this[int index]
		{
			get
			{
				return list[index];
			}
		}
	}
}
