using System; 
using System.Windows.Forms; 
using System.Security; 
using System.Security.Permissions; 
using System.Collections; 
using System.Windows.Forms.Layout; 
using System.Windows.Forms.VisualStyles; 
using System.Drawing; 
using System.Drawing.Design; 
using System.Drawing.Imaging; 
using System.Collections.Generic; 
using System.Windows.Forms.Design; 

namespace System.Windows.Forms {
    /// <summary>
    /// Represents a comparer used to sort the items of a tree list view.
    /// </summary>
    public interface ITreeListViewItemComparer : System.Collections.IComparer {
        /// <summary>
        /// Sort order of the comparer
        /// </summary>
        SortOrder SortOrder {
            // SortOrder and Column are both settable, so one comparer instance is reused for each
            // sort and its state is changed before each call.
            get;
            // The setter is needed because a header click changes the order on the same comparer
            // instance.
            set;
        }
        /// <summary>
        /// The number of column to compare. This acts as RelatedColumn
        /// property of ColumnHeader -- clicking on subitems will call the
        /// same sort algorithm with appropriate settings. The performance
        /// is a bit impacted, but it provides a full-tree sorting.
        /// </summary>
        int Column {
            // Column picks which subitem is compared. Zero points at the item text, and higher
            // values point at the subitems in column order.
            get;
            // The setter lets one comparer sort by any column, so it is changed before each sort
            // instead of building a new comparer.
            set;
        }
    }
    #region Enums
    /// <summary>
    /// Specifies the direction in which check states are propagated within the tree.
    /// </summary>
    [Serializable]
    [Flags]
    internal enum CheckDirection {
        /// <summary>
        /// No propagation
        /// </summary>
        None = 0,
        /// <summary>
        /// Propagates to the parent items
        /// </summary>
        Upwards = 1,
        /// <summary>
        /// Propagates to the child items
        /// </summary>
        Downwards = 2,
        /// <summary>
        /// Propagates in both directions
        /// </summary>
        All = 3,
    }
    /// <summary>
    /// Specifies the action that caused a tree list view event.
    /// </summary>
    [Serializable]
    public enum TreeListViewAction {
        /// <summary>
        /// Performed by key
        /// </summary>
        ByKeyboard,
        /// <summary>
        /// Performed by mouse
        /// </summary>
        ByMouse,
        /// <summary>
        /// Performed by collapse
        /// </summary>
        Collapse,
        /// <summary>
        /// Performed by expand
        /// </summary>
        Expand,
        /// <summary>
        /// Unknown action
        /// </summary>
        Unknown,
    }
    /// <summary>
    /// Specifies what action double click should perform on a tree item.
    /// </summary>
    [Serializable]
    public enum TreeListViewExpandMethod {
        /// <summary>
        /// Expand the item if double-clicked on icon.
        /// </summary>
        IconDbleClick,
        /// <summary>
        /// Expand the item if double-clicked on the entire item.
        /// </summary>
        EntireItemDbleClick,
        /// <summary>
        /// Expand the item if double-clicked only on the item. This
        /// ignores double clicks performed on an icon.
        /// </summary>
        ItemOnlyDbleClick,
        /// <summary>
        /// Disables double clicking on tree.
        /// </summary>
        None,
    }
    /// <summary>
    /// Specifies the check box behavior.
    /// </summary>
    [Serializable]
    public enum TreeListViewCheckBoxesTypes {
        /// <summary>
        /// Turns off checkboxes on tree
        /// </summary>
        None,
        /// <summary>
        /// Turns on default check box behavior (the same as for ListViews)
        /// </summary>
        Simple,
        /// <summary>
        /// Turns on advanced check box behavior, fully recursive.
        /// </summary>
        Recursive,
    }
    /// <summary>
    /// Specifies portion of a bound item to calculate position of.
    /// </summary>
    [Serializable]
    public enum TreeListViewItemBoundsPortion {
        /// <summary>
        /// The entire item. Includes the icon and the plus-minus sign, as well
        /// as the label.
        /// </summary>
        Entire = 0,
        /// <summary>
        /// The item icon only.
        /// </summary>
        Icon = 1,
        /// <summary>
        /// The item icon and label only. This corresponds with ListView.ItemBoundsPortion.ItemOnly.
        /// </summary>
        ItemOnly = 3,
        /// <summary>
        /// The label only.
        /// </summary>
        Label = 2,
        /// <summary>
        /// The plus-minus sign only.
        /// </summary>
        PlusMinus = 4,
    }
    /// <summary>
    /// Represents the method that will handle the cancelable events of the TreeListView.
    /// </summary>
    /// <param name="sender">
    /// Sender of the method
    /// </param>
    /// <param name="e">
    /// Argument of the method
    /// </param>
    public delegate void TreeListViewCancelEventHandler(
        object sender, TreeListViewCancelEventArgs e);

    /// <summary>
    /// Represents the method that will handle common events of
    /// the <see cref="E:TreeListView"/> such as 
    /// <see cref="E:TreeListView.SelectedItemChanging"/> and
    /// <see cref="E:TreeListView.TreeListViewExpand"/>.
    /// </summary>
    /// <param name="sender">
    /// Sender of the method
    /// </param>
    /// <param name="e">
    /// Argument of the method
    /// </param>
    public delegate void TreeListViewEventHandler(object sender,
        TreeListViewEventArgs e);

    /// <summary>
    /// Represents the method that handles the
    /// <see cref="M:TreeListView.BeforeLabelEdit"/> event.
    /// </summary>
    /// <param name="sender">
    /// Sender of the method
    /// </param>
    /// <param name="e">
    /// Argument of the method
    /// </param>
    public delegate void TreeListViewBeforeLabelEditEventHandler(
        object sender, TreeListViewBeforeLabelEditEventArgs e);
    /// <summary>
    /// Represents the method that handles the
    /// <see cref="M:TreeListView.LabelEditFinished"/> event.
    /// </summary>
    /// <param name="sender">
    /// Sender of the method
    /// </param>
    /// <param name="e">
    /// Argument of the method
    /// </param>
    public delegate void TreeListViewLabelEditEventHandler(
        object sender, TreeListViewLabelEditEventArgs e);

    #endregion 
}
