/*
 * Carries one list change as an immutable, serializable record: the kind of change, the affected
 * item, and its positions before and after. The constructor sets all four values once, and
 * read-only getters expose them.
 */
using System;

namespace System.ComponentModel
{
	/// <summary>
	/// Summary description for ListChangedItem.
	/// </summary>
	[Serializable()]
	public class ListChangedItem
	{
		private ExtendedListItemChangeType changeType;
		private object item;
		private int oldIndex;
		private int newIndex;

		public ListChangedItem(ExtendedListItemChangeType changeType, object item, int oldIndex, int newIndex)
		{
			this.changeType = changeType;
			this.item = item;
			this.oldIndex = oldIndex;
			this.newIndex = newIndex;

		}

		public ExtendedListItemChangeType ChangeType
		{
			get
			{
				return changeType;
			}
		}
		public object Item
		{
			get
			{
				return item;
			}
		}
		public int OldIndex
		{
			get
			{
				return oldIndex;
			}
		}
		public int NewIndex
		{
			get
			{
				return newIndex;
			}
		}
	}
}
