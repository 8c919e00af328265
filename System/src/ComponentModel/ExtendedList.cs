using System.ComponentModel; 
using System.Security.Permissions; 
using System.Windows.Forms.Layout; 
using System.Xml.Serialization; 

namespace System.ComponentModel {
    /// <summary>
    /// Describes types of list changes that can happen to an 
    /// <see cref="IExtendedBindingList"/>.
    /// </summary>
    public enum ExtendedListChangeType {
        /// <summary>
        /// The list has been reset, probably cleared.
        /// </summary>
        Reset = 0x00,
        /// <summary>
        /// An item or items have been added to the end of the list.
        /// </summary>
        ItemsAdded = 0x01,
        /// <summary>
        /// An item or items have been deleted from the list.
        /// </summary>
        ItemsDeleted = 0x02,
        /// <summary>
        /// An item or items have been moved within the list.
        /// </summary>
        ItemsMoved = 0x04,
        /// <summary>
        /// An item or items have been changed within the list.
        /// </summary>
        ItemsChanged = 0x08,
        /// <summary>
        /// Represents a mixed list set of changes.
        /// </summary>
        Mixed = 0x0F,
        /// <summary>
        /// The set of items changed: added, deleted or moved.
        /// </summary>
        Schema = ItemsAdded | ItemsDeleted | ItemsMoved,
        /// <summary>
        /// The values of items changed.
        /// </summary>
        Value = ItemsChanged,
    }

    /// <summary>
    /// Describes types of changes that can happen to a single item of an
    /// <see cref="IExtendedBindingList"/>.
    /// </summary>
    public enum ExtendedListItemChangeType {
        /// <summary>
        /// The item has been added.
        /// </summary>
        Added = 0x01,
        /// <summary>
        /// The item has been deleted.
        /// </summary>
        Deleted = 0x02,
        /// <summary>
        /// The item has been moved.
        /// </summary>
        Moved = 0x04,
        /// <summary>
        /// The item has been changed.
        /// </summary>
        Changed = 0x08,
        /// <summary>
        /// The item has been moved and changed.
        /// </summary>
        MovedAndChanged = 0x0C,
        /// <summary>
        /// A property of the item has changed; raised together with <see cref="Changed"/>.
        /// </summary>
        ItemPropertyChanged = 0x10,
        /// <summary>
        /// The item has been removed by clearing the list.
        /// </summary>
        Clear = 0x20,
        Add = Added,
        Insert = Added,
        Delete = Deleted,
        ItemMoved = Moved,
        ItemChanged = Changed,
        /// <summary>
        /// Another item has been put in the item's place.
        /// </summary>
        IdentityChanged = Changed,
        /// <summary>
        /// A property of the item has changed.
        /// </summary>
        Update = Changed | ItemPropertyChanged,
    }

    /// <summary>
    /// Occurs when the list changes or an item in the list changes.
    /// </summary>
    /// <param name="sender">
    /// Sender of the event
    /// </param>
    /// <param name="e">
    /// Event arguments passed by sender
    /// </param>
    [HostProtection(SecurityAction.LinkDemand, SharedState = true)]
    public delegate void ExtendedListChangedEventHandler(object sender,
        ExtendedListChangedEventArgs e);

    /// <summary>
    /// Provides a binding list that reports its changes in detail.
    /// </summary>
    public interface IExtendedBindingList : IBindingList {
        /// <summary>
        /// Raised when the list changes or an item in the list changes
        /// </summary>
        event ExtendedListChangedEventHandler ExtendedListChanged;
    }
}
