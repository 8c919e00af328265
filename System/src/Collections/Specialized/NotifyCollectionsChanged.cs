using System.Security; 
using System.Security.Permissions; 
using System.Windows.Forms.Design; 
using System.Drawing.Design; 
using System.Collections.Specialized; 

namespace System.Collections.Specialized {
    /// <summary>
    /// Provides the interface for notifying the framework what parts
    /// of what collections have been changed.
    /// </summary>
    public interface INotifyCollectionChanged {
        /// <summary>
        /// Raised when some collection or subcollection changes
        /// </summary>
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }

    /// <summary>
    /// Represents actions that caused <see cref="E:NotifyCollectionChanged"/> event to be raised.
    /// </summary>
    public enum NotifyCollectionChangedAction {
        /// <summary>
        /// Indicates that one or multiple items were added
        /// </summary>
        Add,
        /// <summary>
        /// Indicates that one or multiple items were removed
        /// </summary>
        Remove,
        /// <summary>
        /// Indicates that one or multiple items were replaced by another items
        /// </summary>
        Replace,
        /// <summary>
        /// Indicates that one or multiple items were moved within the collection
        /// </summary>
        Move,
        /// <summary>
        /// Indicates that entire collection was cleared or significantly changed
        /// </summary>
        Reset,
    }

    /// <summary>
    /// Represents a method that will handle <see cref="E:NotifyCollectionChanged"/> events.
    /// </summary>
    /// <param name="sender">Sender of the method</param>
    /// <param name="e">
    /// Arguments passed by the sender, e.g. containing information
    /// what actually changed.
    /// </param>
    public delegate void NotifyCollectionChangedEventHandler(object sender,
        NotifyCollectionChangedEventArgs e);
}
