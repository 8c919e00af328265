using System.Collections.Generic;

namespace System.ComponentModel {
    /// <summary>
    /// Provides data for the <see cref="ExtendedListChangedEventHandler"/>: the kind of change
    /// and the items it touched.
    /// </summary>
    public class ExtendedListChangedEventArgs : EventArgs {
        /// <summary>
        /// A reset of the list with no item details.
        /// </summary>
        public static new readonly ExtendedListChangedEventArgs Empty =
            new ExtendedListChangedEventArgs(ExtendedListChangeType.Reset, new ListChangedItem[0]);

        private readonly ExtendedListChangeType changeType;
        private readonly ListChangedItemCollection changedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedListChangedEventArgs"/> class.
        /// </summary>
        public ExtendedListChangedEventArgs(ExtendedListChangeType changeType, IEnumerable<ListChangedItem> changedItems) {
            this.changeType = changeType;
            this.changedItems = new ListChangedItemCollection(changedItems);
        }

        /// <summary>
        /// Gets the kind of change.
        /// </summary>
        public ExtendedListChangeType ChangeType {
            get { return changeType; }
        }

        /// <summary>
        /// Gets the items that changed.
        /// </summary>
        public ListChangedItemCollection ChangedItems {
            get { return changedItems; }
        }
    }
}
