using System.ComponentModel;

namespace System.Collections.Generic {
    /// <summary>
    /// A <see cref="BindingList{T}"/> that also reports every change, with the items it touched,
    /// through <see cref="ExtendedListChanged"/>.
    /// </summary>
    [Serializable]
    public class ExtendedBindingList<T> : BindingList<T>, IExtendedBindingList {
        // The items that the running remove or clear takes out. The ListChanged that follows is
        // raised after they have left the list.
        [NonSerialized]
        private List<ListChangedItem> removedItems;
        [NonSerialized]
        private bool settingItem;

        /// <summary>
        /// Raised after the list or an item in it has changed.
        /// </summary>
        [field: NonSerialized]
        public event ExtendedListChangedEventHandler ExtendedListChanged;

        /// <summary>
        /// Initializes a new empty list.
        /// </summary>
        public ExtendedBindingList() {
        }

        /// <summary>
        /// Initializes a new list that holds a copy of the given items.
        /// </summary>
        public ExtendedBindingList(IList<T> list)
            : base(new List<T>(list)) {
        }

        protected override void RemoveItem(int index) {
            removedItems = new List<ListChangedItem>();
            removedItems.Add(new ListChangedItem(ExtendedListItemChangeType.Deleted, this[index], index, -1));
            try {
                base.RemoveItem(index);
            } finally {
                removedItems = null;
            }
        }

        protected override void ClearItems() {
            removedItems = new List<ListChangedItem>();
            for (int i = 0; i < Count; i++) {
                removedItems.Add(new ListChangedItem(ExtendedListItemChangeType.Clear, this[i], i, -1));
            }
            try {
                base.ClearItems();
            } finally {
                removedItems = null;
            }
        }

        protected override void SetItem(int index, T item) {
            settingItem = true;
            try {
                base.SetItem(index, item);
            } finally {
                settingItem = false;
            }
        }

        /// <summary>
        /// Raises ListChanged, then ExtendedListChanged with the same change and its items. Changes
        /// of the item type's properties (schema changes) touch no item and raise only ListChanged.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e) {
            List<ListChangedItem> items = removedItems ?? new List<ListChangedItem>();
            removedItems = null;
            base.OnListChanged(e);

            ExtendedListChangeType changeType;
            switch (e.ListChangedType) {
                case ListChangedType.ItemAdded:
                    changeType = ExtendedListChangeType.ItemsAdded;
                    items.Add(new ListChangedItem(ExtendedListItemChangeType.Added, this[e.NewIndex], -1, e.NewIndex));
                    break;
                case ListChangedType.ItemDeleted:
                    changeType = ExtendedListChangeType.ItemsDeleted;
                    break;
                case ListChangedType.ItemMoved:
                    changeType = ExtendedListChangeType.ItemsMoved;
                    items.Add(new ListChangedItem(ExtendedListItemChangeType.Moved, this[e.NewIndex], e.OldIndex, e.NewIndex));
                    break;
                case ListChangedType.ItemChanged:
                    // SetItem puts another item in the place; otherwise a property of the item
                    // changed.
                    changeType = ExtendedListChangeType.ItemsChanged;
                    items.Add(new ListChangedItem(settingItem ? ExtendedListItemChangeType.IdentityChanged : ExtendedListItemChangeType.Update,
                        this[e.NewIndex], e.NewIndex, e.NewIndex));
                    break;
                case ListChangedType.Reset:
                    changeType = ExtendedListChangeType.Reset;
                    break;
                default:
                    return;
            }
            OnExtendedListChanged(new ExtendedListChangedEventArgs(changeType, items));
        }

        protected virtual void OnExtendedListChanged(ExtendedListChangedEventArgs e) {
            if (ExtendedListChanged != null) {
                ExtendedListChanged(this, e);
            }
        }
    }
}
