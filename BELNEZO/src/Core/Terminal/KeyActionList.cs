/*
 * Keeps the terminal's key actions in a bindable list and sets each item's ParentCollection as
 * items are inserted, removed or cleared. Looking up a key code is a linear scan. Sort reorders
 * the backing list directly and then raises a Reset. XML reading and writing store the KeyCode,
 * Action, Argument and Description of each item as attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELNEZO.Core.Terminal
{
    /// <summary>
    /// The terminal's key map: a bindable list of key actions, each knowing the list it is in,
    /// stored in the settings as one KeyAction element per action.
    /// </summary>
    [Serializable]
    public class KeyActionList : BindingList<KeyAction>, IXmlSerializable
    {
        private const string ElementKeyAction = "KeyAction";

        /// <summary>
        /// The first match wins if a key code appears twice, and the method returns -1 when there
        /// is no match.
        /// </summary>
        public int IndexOf(Keys keyCode)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].KeyCode == keyCode)
                    return i;
            }
            return -1;
        }

        public KeyAction GetItemByKeyCode(Keys keyCode)
        {
            int index = IndexOf(keyCode);
            return index < 0 ? null : this[index];
        }

        /// <summary>
        /// Sorts by the named KeyAction property and tells the bound views that the list changed.
        /// </summary>
        public void Sort(string propertyName, ListSortDirection direction)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(KeyAction))[propertyName];
            ((List<KeyAction>)Items).Sort(new KeyActionComparer(property, direction));
            // Sorting Items directly raises no per-item notifications, so this Reset with index -1
            // tells bound views to reload the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void InsertItem(int index, KeyAction item)
        {
            base.InsertItem(index, item);
            // The back-reference is set only after the base insert has already raised its change
            // notification.
            item.ParentCollection = this;
        }

        protected override void RemoveItem(int index)
        {
            // This is cleared before the base removal, while the index still points at the item.
            this[index].ParentCollection = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            // The loop must run before base.ClearItems empties the list, or these items could no
            // longer be reached.
            foreach (KeyAction keyAction in this)
                keyAction.ParentCollection = null;
            base.ClearItems();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // This must be read before ReadStartElement moves past the start tag. An empty list
            // element adds no items and has no end tag to consume.
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmpty)
                return;
            // Every child element is read as an action whatever its name. A missing or unknown
            // KeyCode or Action makes Enum.Parse throw.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                Add(new KeyAction(
                    (Keys)Enum.Parse(typeof(Keys), reader.GetAttribute("KeyCode")),
                    (KeyActionType)Enum.Parse(typeof(KeyActionType), reader.GetAttribute("Action")),
                    reader.GetAttribute("Argument"),
                    reader.GetAttribute("Description")));
                // Skip moves past the whole child element, including any content it has.
                reader.Skip();
            }
            // Consumes the list's closing tag, so the reader is left after the list.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (KeyAction keyAction in this)
            {
                writer.WriteStartElement(ElementKeyAction);
                writer.WriteAttributeString("KeyCode", keyAction.KeyCode.ToString());
                writer.WriteAttributeString("Action", keyAction.Action.ToString());
                writer.WriteAttributeString("Argument", keyAction.Argument);
                writer.WriteAttributeString("Description", keyAction.Description);
                writer.WriteEndElement();
            }
        }
    }
}
