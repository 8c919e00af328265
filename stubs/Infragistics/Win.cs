// Stand-in for the Infragistics WinForms controls (Infragistics.Win): only what the Device
// Manager calls, written from its callers and built on plain WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Infragistics' VAlign also has a Top value, which this stub leaves out.
    /// </summary>
    public enum Alpha { Default, Transparent, UseAlphaLevel }
    public enum AutoCompleteMode { Default, Suggest }
    public enum ButtonDisplayStyle { Default, Always }
    public enum DefaultableBoolean { Default, True, False }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EditCheckStyle { Default, Check }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Middle, Bottom }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, XPThick }
    public enum ScaleImage { Default, Always, Never }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum ToolTipDisplayStyle { Default }
    public enum ToolTipImage { None, Default }
    public enum UIElementBorderStyle { Default, None, Dotted, Dotted2, Etched, InsetSoft, Raised, Solid }
    public enum UIElementButtonStyle { Default, Button, Button3D, WindowsVistaButton }
    /// <summary>
    /// Infragistics' ValueListSortStyle also offers Descending and by-value orders; this stub has
    /// only None and Ascending, and Sort reorders items only for Ascending.
    /// </summary>
    public enum ValueListSortStyle { None, Ascending }

    /// <summary>Look of an element. Colours, alignment and fonts are kept but not drawn; the
    /// image is shown where the owning control can show one.</summary>
    public class Appearance
    {
        private object image;

        public Appearance() { }

        public Appearance(string key) { Key = key; }

        public string Key { get; set; }
        public object Image { get { return image; } set { image = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public Alpha BorderAlpha { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public string TextHAlignAsString { get; set; }
        public string TextVAlignAsString { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public FontData FontData { get; } = new FontData();

        public void ResetBackColor() { BackColor = Color.Empty; }

        internal event EventHandler Changed;

        /// <summary>Turns an Image value (a picture, an icon, or an index or key into the list)
        /// into a picture.</summary>
        internal static Image ImageOf(object image, ImageList list)
        {
            if (image is Image picture) return picture;
            if (image is Icon icon) return icon.ToBitmap();
            if (list != null && image is int index && index >= 0 && index < list.Images.Count) return list.Images[index];
            if (list != null && image is string key && list.Images.ContainsKey(key)) return list.Images[key];
            return null;
        }

        /// <summary>Shows an Image value on an item of an image-list control: an index or key is
        /// used as it is, a picture is put into the list first.</summary>
        internal static void SetImage(object image, Func<ImageList> list, Action<int> setIndex, Action<string> setKey)
        {
            if (image is int index) { setIndex(index); return; }
            if (image is string key) { setKey(key); return; }
            Image picture = ImageOf(image, null);
            if (picture == null) { setIndex(-1); return; }
            ImageList images = list();
            string pictureKey = "Image" + RuntimeHelpers.GetHashCode(picture);
            if (!images.Images.ContainsKey(pictureKey))
                images.Images.Add(pictureKey, picture);
            setKey(pictureKey);
        }
    }

    public class FontData
    {
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public DefaultableBoolean Bold { get; set; }

        public string BoldAsString
        {
            get { return Bold.ToString(); }
            set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }
    }

    public class AppearancesCollection : KeyedList<Appearance>
    {
        protected override string KeyOf(Appearance item) => item.Key;

        public int Add(Appearance appearance) => AddItem(appearance);
    }

    /// <summary>Holds the nested delegate type of the check editor.</summary>
    public class CheckEditor
    {
        public delegate void AfterCheckStateChangedHandler(object sender, EventArgs e);
    }

    /// <summary>Result of a hit test: the element under a point and the object it shows.</summary>
    public class UIElement
    {
        private readonly Func<Point, UIElement> hitTest;
        private readonly object context;

        internal UIElement(object context, Func<Point, UIElement> hitTest)
        {
            this.context = context;
            this.hitTest = hitTest;
        }

        public UIElement ElementFromPoint(Point point) => hitTest?.Invoke(point);

        public object GetContext(Type type) => context != null && type.IsInstanceOfType(context) ? context : null;
    }

    /// <summary>The +/- sign of a tree node.</summary>
    public class ExpansionIndicatorUIElement : UIElement
    {
        internal ExpansionIndicatorUIElement(object context) : base(context, null) { }
    }

    public class ValueListItem
    {
        private string displayText;

        public ValueListItem() { }

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            this.displayText = displayText;
        }

        public object DataValue { get; set; }

        /// <summary>The text shown; the data value's text when none is set.</summary>
        public string DisplayText
        {
            get { return displayText ?? DataValue?.ToString() ?? string.Empty; }
            set { displayText = value; }
        }

        public Appearance Appearance { get; } = new Appearance();
        public ValueList ValueList { get; internal set; }

        public override string ToString() => DisplayText;
    }

    public class ValueList
    {
        private ValueListSortStyle sortStyle;

        public ValueList() : this(0) { }

        public ValueList(int id)
        {
            Id = id;
            ValueListItems = new ValueListItemsCollection(this);
        }

        public int Id { get; }
        public ValueListItemsCollection ValueListItems { get; }

        public ValueListSortStyle SortStyle
        {
            get { return sortStyle; }
            set { sortStyle = value; ValueListItems.Sort(); }
        }

        public void ResetSortStyle() { SortStyle = ValueListSortStyle.None; }

        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in ValueListItems)
                if (Equals(item.DataValue, dataValue))
                    return item;
            return null;
        }

        public int FindStringExact(string text)
        {
            for (int i = 0; i < ValueListItems.Count; i++)
                if (ValueListItems[i].DisplayText == text)
                    return i;
            return -1;
        }
    }

    /// <summary>Items of a value list, kept in display-text order when the list is sorted.</summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();

        internal ValueListItemsCollection(ValueList valueList) { ValueList = valueList; }

        public ValueList ValueList { get; }
        public int Count => items.Count;
        public ValueListItem this[int index] => items[index];

        internal event EventHandler Changed;

        public ValueListItem Add(object dataValue) => Insert(items.Count, dataValue, null);

        public ValueListItem Add(object dataValue, string displayText) => Insert(items.Count, dataValue, displayText);

        public ValueListItem Add(ValueListItem item) => Insert(items.Count, item);

        public ValueListItem Insert(int index, object dataValue, string displayText) =>
            Insert(index, new ValueListItem(dataValue, displayText));

        public void AddRange(ValueListItem[] newItems)
        {
            foreach (ValueListItem item in newItems)
            {
                item.ValueList = ValueList;
                items.Add(item);
            }
            Sort();
        }

        public void Remove(int index)
        {
            items.RemoveAt(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            items.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public int IndexOf(ValueListItem item) => items.IndexOf(item);

        private ValueListItem Insert(int index, ValueListItem item)
        {
            item.ValueList = ValueList;
            items.Insert(index, item);
            Sort();
            return item;
        }

        internal void Sort()
        {
            if (ValueList.SortStyle == ValueListSortStyle.Ascending)
            {
                ValueListItem[] sorted = items.ToArray();
                int[] order = new int[sorted.Length];
                for (int i = 0; i < order.Length; i++) order[i] = i;
                Array.Sort(order, (a, b) =>
                {
                    int result = string.Compare(sorted[a].DisplayText, sorted[b].DisplayText, StringComparison.CurrentCulture);
                    return result != 0 ? result : a.CompareTo(b);
                });
                items.Clear();
                foreach (int i in order) items.Add(sorted[i]);
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<ValueListItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
