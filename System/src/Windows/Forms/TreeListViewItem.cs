namespace System.Windows.Forms
{
	/// <summary>
	/// An item of a tree list view: a list view item that the tree events refer to.
	/// </summary>
	[Serializable()]
	public class TreeListViewItem : ListViewItem
	{
	}

	/// <summary>
	/// Arguments of the cancelable tree list view events.
	/// </summary>
	public class TreeListViewCancelEventArgs : TreeListViewEventArgs
	{
		private bool cancel;

		public TreeListViewCancelEventArgs(TreeListViewItem item, TreeListViewAction action)
			: base(item, action)
		{
		}

		/// <summary>
		/// Set by a handler to stop the action.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}

	/// <summary>
	/// Arguments of the event raised before a label of the tree list view is edited.
	/// </summary>
	public class TreeListViewBeforeLabelEditEventArgs : TreeListViewLabelEditEventArgs
	{
		public TreeListViewBeforeLabelEditEventArgs(TreeListViewItem item, int column, string label)
			: base(item, column, label)
		{
		}
	}

	/// <summary>
	/// Arguments of the event raised when a label of the tree list view has been edited.
	/// </summary>
	public class TreeListViewLabelEditEventArgs : TreeListViewCancelEventArgs
	{
		private readonly int column;
		private readonly string label;

		public TreeListViewLabelEditEventArgs(TreeListViewItem item, int column, string label)
			: base(item, TreeListViewAction.Unknown)
		{
			this.column = column;
			this.label = label;
		}

		/// <summary>
		/// The column whose label is edited.
		/// </summary>
		public int ColumnIndex
		{
			get { return column; }
		}

		/// <summary>
		/// The new text of the label.
		/// </summary>
		public string Label
		{
			get { return label; }
		}
	}
}
