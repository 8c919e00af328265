// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinListView): only what
// the Device Manager calls, written from its callers and built on the WinForms ListView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Imitates the Infragistics list view on a WinForms details ListView. Each item wraps a
    /// ListViewItem, and each column wraps a ColumnHeader, whose Tag points back to the wrapper, so
    /// hit tests, header clicks and check events map to the wrapper objects. Changing a column's
    /// text, position or visibility rebuilds every header and rewrites every row. A sort re-orders
    /// the keyed item list and re-adds the rows. BeginInit and EndInit hold off the rebuild until
    /// the outermost initialisation ends. Sub-items are made per column on first use from the
    /// values given to the item.
    /// </summary>
    public delegate void ItemActivatedEventHandler(object sender, ItemActivatedEventArgs e);

    public enum CheckBoxStyle { None, CheckBox }
    public enum SelectionType { Default, Single, Extended }
    public enum Sorting { None, Ascending, Descending }
    public enum SubItemTipStyle { Default, Show }
    public enum UltraListViewAction { SelectFirstItem, ScrollToBegin }
    /// <summary>
    /// Only Details exists here, unlike Infragistics, which also offers list, icon, tile and
    /// thumbnail views.
    /// </summary>
    public enum UltraListViewStyle { Details }

    public class ItemActivatedEventArgs : EventArgs
    {
        public ItemActivatedEventArgs(UltraListViewItem item) { Item = item; }

        public UltraListViewItem Item { get; }
    }

    public class ItemCheckStateChangedEventArgs : EventArgs
    {
        public ItemCheckStateChangedEventArgs(UltraListViewItem item) { Item = item; }

        public UltraListViewItem Item { get; }
    }

    public class ItemCheckStateChangingEventArgs : CancelEventArgs
    {
        public ItemCheckStateChangingEventArgs(UltraListViewItem item) { Item = item; }

        public UltraListViewItem Item { get; }
    }

    public class ItemSettings
    {
        private readonly UltraListView owner;
        private SelectionType selectionType;

        internal ItemSettings(UltraListView owner) { this.owner = owner; }

        /// <summary>
        /// AllowEdit and SelectedAppearance are only stored in this stub, so rows cannot be edited
        /// in place and selected rows get no custom styling; in Infragistics, AllowEdit lets the
        /// user edit an item's text.
        /// </summary>
        public DefaultableBoolean AllowEdit { get; set; }
        public Appearance SelectedAppearance { get; set; }
        public bool HideSelection { get { return owner.HideSelection; } set { owner.HideSelection = value; } }

        public SelectionType SelectionType
        {
            get { return selectionType; }
            set { selectionType = value; owner.MultiSelect = value != SelectionType.Single; }
        }
    }

    public class ViewSettingsDetails
    {
        private readonly UltraListView owner;
        private CheckBoxStyle checkBoxStyle;

        internal ViewSettingsDetails(UltraListView owner) { this.owner = owner; }

        public bool AllowColumnMoving { get { return owner.AllowColumnReorder; } set { owner.AllowColumnReorder = value; } }
        /// <summary>
        /// This value is only stored, so WinForms still lets the user drag column widths, unlike
        /// Infragistics, where false stops column resizing.
        /// </summary>
        public bool AllowColumnSizing { get; set; } = true;
        public bool AllowColumnSorting { get; set; } = true;
        public bool FullRowSelect { get { return owner.FullRowSelect; } set { owner.FullRowSelect = value; } }
        public HeaderStyle ColumnHeaderStyle { get; set; }
        /// <summary>
        /// No sort arrow is drawn in this stub whatever this holds, unlike Infragistics, which
        /// shows one in the sorted column's header.
        /// </summary>
        public bool ColumnsShowSortIndicators { get; set; }
        public ImageList ImageList { get { return owner.SmallImageList; } set { owner.SmallImageList = value; } }
        /// <summary>
        /// ImageSize is only stored; the row image size comes from the ListView's small image list,
        /// unlike Infragistics, where this sets the item image size.
        /// </summary>
        public Size ImageSize { get; set; }
        public Size ColumnHeaderImageSize { get; set; }
        /// <summary>
        /// This is only stored, so no tooltip shows truncated sub-item text, unlike Infragistics.
        /// </summary>
        public SubItemTipStyle SubItemTipStyle { get; set; }

        public CheckBoxStyle CheckBoxStyle
        {
            get { return checkBoxStyle; }
            set { checkBoxStyle = value; owner.CheckBoxes = value == CheckBoxStyle.CheckBox; }
        }
    }

    /// <summary>A column; a change to what it shows rebuilds the list's columns.</summary>
    public abstract class UltraListViewColumnBase
    {
        private string key;
        private string text;
        private int width = 100;
        private int visiblePosition;
        private Sorting sorting;

        internal UltraListView Control;
        internal ColumnHeader Header;

        public string Key { get { return key; } set { key = value; } }
        public string Text { get { return text; } set { text = value; Control?.RebuildColumns(); } }
        public int VisiblePositionInDetailsView { get { return visiblePosition; } set { visiblePosition = value; Control?.RebuildColumns(); } }
        public Sorting Sorting { get { return sorting; } set { sorting = value; Control?.Items.RefreshSort(true); } }
        /// <summary>
        /// AllowMoving and AllowSizing are only stored; column dragging follows only the list-wide
        /// AllowColumnMoving. Only AllowSorting is checked, on a header click.
        /// </summary>
        public DefaultableBoolean AllowMoving { get; set; }
        public DefaultableBoolean AllowSizing { get; set; }
        public DefaultableBoolean AllowSorting { get; set; }
        public Type DataType { get; set; }
        public Appearance HeaderAppearance { get; } = new Appearance();

        public int Width
        {
            get { return Header?.Width ?? width; }
            set
            {
                width = value;
                if (Header != null) Header.Width = value;
            }
        }

        internal void SetVisiblePosition(int position) { visiblePosition = position; }

        internal void Detach()
        {
            if (Header != null) width = Header.Width;
            Header = null;
        }
    }

    public class UltraListViewMainColumn : UltraListViewColumnBase
    {
        public Appearance ItemAppearance { get; } = new Appearance();
    }

    public class UltraListViewSubItemColumn : UltraListViewColumnBase
    {
        private DefaultableBoolean visibleInDetailsView;

        public UltraListViewSubItemColumn() { }

        public UltraListViewSubItemColumn(string key) { Key = key; }

        public Control EditorControl { get; set; }
        public IComparer SortComparer { get; set; }
        public string Format { get; set; }
        public Appearance SubItemAppearance { get; } = new Appearance();

        public DefaultableBoolean VisibleInDetailsView
        {
            get { return visibleInDetailsView; }
            set { visibleInDetailsView = value; Control?.RebuildColumns(); }
        }
    }

    public class UltraListViewSubItemColumnsCollection : KeyedList<UltraListViewSubItemColumn>
    {
        private readonly UltraListView owner;

        internal UltraListViewSubItemColumnsCollection(UltraListView owner) { this.owner = owner; }

        protected override string KeyOf(UltraListViewSubItemColumn item) => item.Key;

        public void AddRange(UltraListViewSubItemColumn[] columns)
        {
            foreach (UltraListViewSubItemColumn column in columns)
            {
                column.Control = owner;
                AddItem(column);
            }
            owner.RebuildColumns();
        }

        public override void Clear()
        {
            base.Clear();
            owner.RebuildColumns();
        }

        protected override void OnRemoved(UltraListViewSubItemColumn item)
        {
            item.Control = null;
            item.Detach();
        }
    }

    public class UltraListViewGroup
    {
        internal readonly ListViewGroup Group = new ListViewGroup();

        public string Key { get { return Group.Name; } set { Group.Name = value; } }
        public string Text { get { return Group.Header; } set { Group.Header = value; } }
    }

    public class UltraListViewGroupsCollection : KeyedList<UltraListViewGroup>
    {
        private readonly UltraListView owner;

        internal UltraListViewGroupsCollection(UltraListView owner) { this.owner = owner; }

        protected override string KeyOf(UltraListViewGroup item) => item.Key;

        public void AddRange(UltraListViewGroup[] groups)
        {
            foreach (UltraListViewGroup group in groups)
                AddItem(group);
        }

        protected override void OnInserted(UltraListViewGroup item) { owner.ViewGroups.Add(item.Group); }

        protected override void OnRemoved(UltraListViewGroup item) { owner.ViewGroups.Remove(item.Group); }
    }

    public class UltraListViewSubItem
    {
        private object value;
        internal UltraListViewItem Owner;

        public UltraListViewSubItem() { }

        public UltraListViewSubItem(object value, Appearance appearance)
        {
            this.value = value;
            Appearance = appearance;
        }

        public UltraListViewSubItemColumn Column { get; internal set; }
        public UltraListViewItem Item => Owner;
        public Appearance Appearance { get; set; }

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Owner?.RefreshView();
            }
        }

        /// <summary>The value as shown, in the column's format when it has one.</summary>
        public string Text
        {
            get
            {
                if (value is IFormattable formattable && !string.IsNullOrEmpty(Column?.Format))
                    return formattable.ToString(Column.Format, null);
                return value?.ToString() ?? string.Empty;
            }
        }
    }

    /// <summary>The sub-items of an item, one per column of the list, made when first asked for;
    /// values given to the item's constructor go to the columns in order.</summary>
    public class UltraListViewSubItemsCollection : IEnumerable<UltraListViewSubItem>
    {
        private readonly UltraListViewItem item;
        private readonly List<UltraListViewSubItem> subItems = new List<UltraListViewSubItem>();
        internal object[] Pending;

        internal UltraListViewSubItemsCollection(UltraListViewItem item) { this.item = item; }

        public UltraListViewSubItem this[string key] => this[item.Control?.SubItemColumns[key]];

        public UltraListViewSubItem this[int index] => this[item.Control?.SubItemColumns[index]];

        public UltraListViewSubItem this[UltraListViewSubItemColumn column]
        {
            get
            {
                if (column == null) return null;
                UltraListViewSubItem subItem = subItems.FirstOrDefault(s => s.Column == column);
                if (subItem == null)
                {
                    int index = item.Control?.SubItemColumns.IndexOf(column) ?? -1;
                    object pending = Pending != null && index >= 0 && index < Pending.Length ? Pending[index] : null;
                    subItem = pending as UltraListViewSubItem ?? new UltraListViewSubItem(pending, null);
                    subItem.Column = column;
                    subItem.Owner = item;
                    subItems.Add(subItem);
                }
                return subItem;
            }
        }

        public IEnumerator<UltraListViewSubItem> GetEnumerator() =>
            (item.Control?.SubItemColumns.Select(column => this[column]) ?? Enumerable.Empty<UltraListViewSubItem>()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A row: its value is the main column's text, its sub-items fill the other
    /// columns.</summary>
    public class UltraListViewItem
    {
        internal readonly ListViewItem ViewItem;
        private object value;
        private UltraListViewGroup group;

        public UltraListViewItem() : this(null, (object[])null) { }

        public UltraListViewItem(object value, object[] subItemValues)
        {
            ViewItem = new ListViewItem { Tag = this };
            this.value = value;
            SubItems = new UltraListViewSubItemsCollection(this) { Pending = subItemValues };
            Appearance.Changed += (sender, e) => RefreshView();
        }

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems, object tag) : this(value, subItems)
        {
            Tag = tag;
        }

        public string Key { get; internal set; }
        public object Tag { get; set; }
        public UltraListView Control { get; internal set; }
        public UltraListViewSubItemsCollection SubItems { get; }
        public Appearance Appearance { get; } = new Appearance();
        public string Text => value?.ToString() ?? string.Empty;
        public bool IsSelected => ViewItem.Selected;
        public bool IsActive => Control != null && Control.ActiveItem == this;
        public int Index => Control?.Items.IndexOf(this) ?? -1;

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                RefreshView();
            }
        }

        public UltraListViewGroup Group
        {
            get { return group; }
            set
            {
                group = value;
                ViewItem.Group = value?.Group;
            }
        }

        public CheckState CheckState
        {
            get { return ViewItem.Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { ViewItem.Checked = value == CheckState.Checked; }
        }

        public void Activate()
        {
            if (Control != null) Control.ActiveItem = this;
        }

        /// <summary>Writes the value, image and visible sub-items into the list row.</summary>
        internal void RefreshView()
        {
            UltraListView control = Control;
            if (control == null) return;
            ViewItem.Text = Text;
            Appearance.SetImage(Appearance.Image, () => control.SmallImageList ?? (control.SmallImageList = new ImageList()),
                index => ViewItem.ImageIndex = index, key => ViewItem.ImageKey = key);
            List<UltraListViewSubItemColumn> columns = control.DisplayColumns;
            while (ViewItem.SubItems.Count > columns.Count + 1)
                ViewItem.SubItems.RemoveAt(ViewItem.SubItems.Count - 1);
            for (int i = 0; i < columns.Count; i++)
            {
                string text = SubItems[columns[i]].Text;
                if (i + 1 < ViewItem.SubItems.Count) ViewItem.SubItems[i + 1].Text = text;
                else ViewItem.SubItems.Add(text);
            }
        }
    }

    public class UltraListViewItemsCollection : KeyedList<UltraListViewItem>
    {
        private readonly UltraListView owner;

        internal UltraListViewItemsCollection(UltraListView owner) { this.owner = owner; }

        protected override string KeyOf(UltraListViewItem item) => item.Key;

        public UltraListViewItem Add(string key)
        {
            UltraListViewItem item = new UltraListViewItem { Key = key };
            Add(item);
            return item;
        }

        public int Add(UltraListViewItem item) => AddItem(item);

        protected override void OnInserted(UltraListViewItem item)
        {
            item.Control = owner;
            owner.ViewItems.Insert(IndexOf(item), item.ViewItem);
            item.RefreshView();
        }

        protected override void OnRemoved(UltraListViewItem item)
        {
            owner.ViewItems.Remove(item.ViewItem);
            item.Control = null;
            if (owner.ActiveItem == item) owner.ResetActiveItem();
        }

        /// <summary>Puts the items in the order of the sorted column: its comparer, else its
        /// values.</summary>
        public void RefreshSort(bool forceSort)
        {
            UltraListViewColumnBase column = owner.MainColumn.Sorting != Sorting.None ? owner.MainColumn
                : (UltraListViewColumnBase)owner.SubItemColumns.FirstOrDefault(c => c.Sorting != Sorting.None);
            if (column == null) return;
            IComparer comparer = (column as UltraListViewSubItemColumn)?.SortComparer
                ?? Comparer<UltraListViewItem>.Create((x, y) => Comparer.Default.Compare(ValueOf(x, column), ValueOf(y, column)));
            int sign = column.Sorting == Sorting.Descending ? -1 : 1;
            List<UltraListViewItem> sorted = List.Select((item, i) => new { item, i })
                .OrderBy(x => x.item, Comparer<UltraListViewItem>.Create((x, y) => sign * comparer.Compare(x, y)))
                .ThenBy(x => x.i).Select(x => x.item).ToList();
            if (sorted.SequenceEqual(List)) return;
            List.Clear();
            List.AddRange(sorted);
            owner.ShowItemsInOrder();
        }

        private static object ValueOf(UltraListViewItem item, UltraListViewColumnBase column) =>
            column is UltraListViewSubItemColumn subColumn ? item.SubItems[subColumn].Value : item.Value;
    }

    public class UltraListViewSelectedItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly UltraListView owner;

        internal UltraListViewSelectedItemsCollection(UltraListView owner) { this.owner = owner; }

        private IEnumerable<UltraListViewItem> Items => owner.Items.Where(item => item.IsSelected);

        public int Count => Items.Count();
        public UltraListViewItem this[int index] => Items.ElementAt(index);

        public void Clear()
        {
            foreach (UltraListViewItem item in Items.ToList())
                item.ViewItem.Selected = false;
        }

        public void Add(UltraListViewItem item) { item.ViewItem.Selected = true; }

        public IEnumerator<UltraListViewItem> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class UltraListViewCheckedItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly UltraListView owner;

        internal UltraListViewCheckedItemsCollection(UltraListView owner) { this.owner = owner; }

        public void SetCheckState(UltraListViewItem[] items, CheckState checkState)
        {
            foreach (UltraListViewItem item in items)
                item.CheckState = checkState;
        }

        public IEnumerator<UltraListViewItem> GetEnumerator() =>
            owner.Items.Where(item => item.CheckState == CheckState.Checked).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A details list view over keyed items and columns: the main column shows each
    /// item's value, visible sub-item columns follow in their positions. Keeps an active item,
    /// sorts by the sorted column (or a header click) and reports check changes.</summary>
    public class UltraListView : ListView, ISupportInitialize
    {
        private UltraListViewItem activeItem;
        private bool rightButtonDown;
        private int initCount;
        internal List<UltraListViewSubItemColumn> DisplayColumns = new List<UltraListViewSubItemColumn>();

        public UltraListView()
        {
            base.View = System.Windows.Forms.View.Details;
            MainColumn = new UltraListViewMainColumn { Control = this };
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            Items = new UltraListViewItemsCollection(this);
            SelectedItems = new UltraListViewSelectedItemsCollection(this);
            CheckedItems = new UltraListViewCheckedItemsCollection(this);
            Groups = new UltraListViewGroupsCollection(this);
            ItemSettings = new ItemSettings(this);
            ViewSettingsDetails = new ViewSettingsDetails(this);
            RebuildColumns();
        }

        public UltraListViewMainColumn MainColumn { get; }
        public UltraListViewSubItemColumnsCollection SubItemColumns { get; }
        public new UltraListViewItemsCollection Items { get; }
        public new UltraListViewSelectedItemsCollection SelectedItems { get; }
        public new UltraListViewCheckedItemsCollection CheckedItems { get; }
        public new UltraListViewGroupsCollection Groups { get; }
        public AppearancesCollection Appearances { get; } = new AppearancesCollection();
        public ItemSettings ItemSettings { get; }
        public ViewSettingsDetails ViewSettingsDetails { get; }

        internal ListViewItemCollection ViewItems => base.Items;
        internal ListViewGroupCollection ViewGroups => base.Groups;

        public event ItemActivatedEventHandler ItemActivated;
        public event EventHandler<ItemCheckStateChangedEventArgs> ItemCheckStateChanged;
        public event EventHandler<ItemCheckStateChangingEventArgs> ItemCheckStateChanging;

        /// <summary>
        /// The style set here is only stored; the base view is fixed to Details in the constructor
        /// and never changes.
        /// </summary>
        public new UltraListViewStyle View { get; set; }

        /// <summary>The active item; activating one focuses it, shows it and raises
        /// ItemActivated.</summary>
        public UltraListViewItem ActiveItem
        {
            get { return activeItem; }
            set
            {
                if (activeItem == value) return;
                activeItem = value;
                if (value == null || value.Control != this) return;
                value.ViewItem.Focused = true;
                if (value.ViewItem.ListView != null) value.ViewItem.EnsureVisible();
                ItemActivated?.Invoke(this, new ItemActivatedEventArgs(value));
            }
        }

        public UIElement UIElement => new UIElement(this, point => ClientRectangle.Contains(point) ? new UIElement(HitTest(point).Item?.Tag, null) : null);

        public void ResetActiveItem() { activeItem = null; }

        public void ResetItems() { Items.Clear(); }

        public void ResetSubItemColumns() { SubItemColumns.Clear(); }

        public UltraListViewSubItem SubItemFromPoint(Point point)
        {
            ListViewHitTestInfo hit = HitTest(point);
            int index = hit.Item == null || hit.SubItem == null ? -1 : hit.Item.SubItems.IndexOf(hit.SubItem);
            return index > 0 && index <= DisplayColumns.Count ? ((UltraListViewItem)hit.Item.Tag).SubItems[DisplayColumns[index - 1]] : null;
        }

        public void PerformAction(UltraListViewAction action, bool shift, bool control)
        {
            if (Items.Count == 0) return;
            if (action == UltraListViewAction.ScrollToBegin)    // the active row is shown from its start
                (ActiveItem ?? Items[0]).ViewItem.EnsureVisible();
            else
            {
                SelectedItems.Clear();
                SelectedItems.Add(Items[0]);
                Items[0].Activate();
            }
        }

        /// <summary>Makes the list's columns: the main column, then the visible sub-item columns
        /// by position; then refills every row.</summary>
        internal void RebuildColumns()
        {
            if (initCount > 0) return;
            BeginUpdate();
            MainColumn.Detach();
            foreach (UltraListViewSubItemColumn column in SubItemColumns) column.Detach();
            base.Columns.Clear();
            MainColumn.Header = base.Columns.Add(MainColumn.Text ?? string.Empty, MainColumn.Width);
            MainColumn.Header.Tag = MainColumn;
            DisplayColumns = SubItemColumns.Select((column, i) => new { column, i })
                .Where(x => x.column.VisibleInDetailsView != DefaultableBoolean.False)
                .OrderBy(x => x.column.VisiblePositionInDetailsView).ThenBy(x => x.i).Select(x => x.column).ToList();
            foreach (UltraListViewSubItemColumn column in DisplayColumns)
            {
                column.Header = base.Columns.Add(column.Text ?? string.Empty, column.Width);
                column.Header.Tag = column;
            }
            foreach (UltraListViewItem item in Items) item.RefreshView();
            EndUpdate();
        }

        internal void ShowItemsInOrder()
        {
            BeginUpdate();
            List<UltraListViewItem> selected = SelectedItems.ToList();
            base.Items.Clear();
            base.Items.AddRange(Items.Select(item => item.ViewItem).ToArray());
            foreach (UltraListViewItem item in selected) item.ViewItem.Selected = true;
            if (activeItem != null) activeItem.ViewItem.Focused = true;
            EndUpdate();
        }

        /// <summary>WinForms selects the row under a right-button press; Infragistics leaves the
        /// active row alone then, so that the context menu's handlers decide it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            rightButtonDown = e.Button == MouseButtons.Right;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            rightButtonDown = false;
            base.OnMouseUp(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ListViewItem focused = FocusedItem != null && FocusedItem.Selected ? FocusedItem
                : base.SelectedItems.Count > 0 ? base.SelectedItems[0] : null;
            if (focused != null && !rightButtonDown) ActiveItem = focused.Tag as UltraListViewItem;
        }

        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            ItemCheckStateChangingEventArgs args = new ItemCheckStateChangingEventArgs(base.Items[e.Index].Tag as UltraListViewItem);
            ItemCheckStateChanging?.Invoke(this, args);
            if (args.Cancel) e.NewValue = e.CurrentValue;
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            ItemCheckStateChanged?.Invoke(this, new ItemCheckStateChangedEventArgs(e.Item.Tag as UltraListViewItem));
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            UltraListViewColumnBase column = base.Columns[e.Column].Tag as UltraListViewColumnBase;
            if (!ViewSettingsDetails.AllowColumnSorting || column == null || column.AllowSorting == DefaultableBoolean.False) return;
            Sorting sorting = column.Sorting == UltraWinListView.Sorting.Ascending ? UltraWinListView.Sorting.Descending : UltraWinListView.Sorting.Ascending;
            if (column != MainColumn) MainColumn.Sorting = UltraWinListView.Sorting.None;
            foreach (UltraListViewSubItemColumn other in SubItemColumns)
                if (other != column) other.Sorting = UltraWinListView.Sorting.None;
            column.Sorting = sorting;
        }

        protected override void OnColumnReordered(ColumnReorderedEventArgs e)
        {
            base.OnColumnReordered(e);
            List<ColumnHeader> order = base.Columns.Cast<ColumnHeader>().OrderBy(header => header.DisplayIndex).ToList();
            order.Remove(e.Header);
            order.Insert(e.NewDisplayIndex, e.Header);
            for (int i = 0; i < order.Count; i++)
                (order[i].Tag as UltraListViewColumnBase)?.SetVisiblePosition(i);
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0) RebuildColumns();
        }
    }
}
