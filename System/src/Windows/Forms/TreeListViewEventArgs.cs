using System;

namespace System.Windows.Forms
{
	/// <summary>
	/// TreeListview event argument class
	/// </summary>
	[Serializable()]
	public class TreeListViewEventArgs : EventArgs
	{
		/// <summary>
		/// Both values are set once by the constructor and exposed read-only, so handlers cannot
		/// change what the event reports.
		/// </summary>
		private TreeListViewItem _item;
		private TreeListViewAction _action;

        /// <summary>
        /// Event treelistview item 
        /// </summary>
        public TreeListViewItem Item
		{
			get
			{
				return _item;
			}
		}
        /// <summary>
        /// Event treelistview action 
        /// </summary>
        public TreeListViewAction Action
		{
			get
			{
				return _action;
			}
		}

        /// <summary>
        ///  Class constructor
        /// </summary>
        /// <param name="item"></param>
        /// <param name="action"></param>
		public TreeListViewEventArgs(TreeListViewItem item, TreeListViewAction action)
		{
			_item = item;
			_action = action;
		}
	}
}
