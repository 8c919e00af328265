using System;

using Infragistics.Win;
using Infragistics.Win.UltraWinListView;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Extends UltraListView functionality.
	/// </summary>
	public static class UltraListViewUtils
	{
		#region Static methods
		
		/// <summary>
		/// Create <see cref="UltraListViewMainColumn"/>.
		/// </summary>
		/// <param name="mainColumn">Column has to be added to this UltraListView</param>
		/// <param name="key">Column key</param>
		/// <param name="text">Column text - it is mandatory</param>
		/// <param name="dataType">Supported set of data type for UltraListViewMainColumn is [string, int, datetime, timespan, bool].
		/// If this parameter is equal null dataType will be setted from dataSet</param>
		/// <param name="allowSorting">By default: <c>DefaultableBoolean.False</c>.</param>
		/// <param name="allowSizing">By default: <c>DefaultableBoolean.True</c>.</param>
		/// <param name="width">Width.</param>
		/// <param name="headerHAlign">Text align in header.</param>
		/// <param name="textHAlign">Text align in column rows.</param>
		/// <returns>New <see cref="UltraListViewMainColumn"/>.</returns>
		public static UltraListViewMainColumn CreateListViewMainColumn(UltraListViewMainColumn mainColumn,
			string key, string text, Type dataType, DefaultableBoolean allowSorting, DefaultableBoolean allowSizing,
			int width, HAlign headerHAlign, HAlign textHAlign)
		{
			// The passed column is configured in place and returned, so the caller's instance and
			// the result are the same object; mainColumn must not be null or the first assignment
			// throws.
			UltraListViewMainColumn result = mainColumn;
			
			// Column
			result.Key = key; //The column's key is used to identify it programmatically.
			result.Text = text; //This text is shown in the column header.
			// A null dataType leaves the column type unset here; sorting comparisons and editing
			// follow whatever type the column ends up with.
			result.DataType = dataType; //By setting the DataType property the editor knows what kind of editing operation is supported for this column and it also affects the comparisons used in sorting this column.
			result.AllowSorting = allowSorting; // set this parameter in <c>DefaultableBoolean.True</c> if you would like allow sorting
			result.AllowSizing = allowSizing;
			result.HeaderAppearance.TextHAlign = headerHAlign;
			result.ItemAppearance.TextHAlign = textHAlign;
			result.Width = width;

			return result;
		}

		/// <summary>
		/// Create <see cref="UltraListViewSubItemColumn"/>.
		/// </summary>
		/// <param name="key">Column key.</param>
		/// <param name="text">Column text - it is mandatory.</param>
		/// <param name="dataType">Supported set of data type for UltraListViewMainColumn is [string, int, datetime, timespan, bool].
		/// If this parameter is equal null dataType will be setted from dataSet.</param>
		/// <param name="allowSorting">By default: <c>DefaultableBoolean.False</c>.</param>
		/// <param name="allowSizing">By default: <c>DefaultableBoolean.True</c>.</param>
		/// <param name="width">Width.</param>
		/// <param name="headerHAlign">Text align in header.</param>
		/// <param name="textHAlign">Text align in column rows.</param>
		/// <returns>New UltraListViewSubItemColumn</returns>
		public static UltraListViewSubItemColumn CreateListViewSubItemColumn(
			string key, string text, Type dataType, DefaultableBoolean allowSorting, DefaultableBoolean allowSizing,
			int width, HAlign headerHAlign, HAlign textHAlign)
		{
			// Delegates with a null format, which the full overload treats as "keep the column's
			// default format".
			return CreateListViewSubItemColumn(key, text, dataType, null, allowSorting, allowSizing, width, headerHAlign, textHAlign);
		}

		/// <summary>
		/// Create UltraListViewSubItemColumn.
		/// </summary>
		/// <param name="key">Column key.</param>
		/// <param name="text">Column text - it is mandatory.</param>
		/// <param name="dataType">Supported set of data type for UltraListViewMainColumn is [string, int, datetime, timespan, bool].
		/// If this parameter is equal null dataType will be setted from dataSet.</param>
		/// <param name="format">The display format string.</param>
		/// <param name="allowSorting">By default: <c>DefaultableBoolean.False</c>.</param>
		/// <param name="allowSizing">By default: <c>DefaultableBoolean.True</c>.</param>
		/// <param name="width">Width.</param>
		/// <param name="headerHAlign">Text align in header.</param>
		/// <param name="textHAlign">Text align in column rows.</param>
		/// <returns>New <see cref="UltraListViewSubItemColumn"/>.</returns>
		public static UltraListViewSubItemColumn CreateListViewSubItemColumn(
			string key, string text, Type dataType, string format, DefaultableBoolean allowSorting, DefaultableBoolean allowSizing,
			int width, HAlign headerHAlign, HAlign textHAlign)
		{
			UltraListViewSubItemColumn result = new UltraListViewSubItemColumn();

			result.Key = key;
			result.Text = text;
			result.DataType = dataType;
			result.AllowSorting = allowSorting;
			result.AllowSizing = allowSizing;
			// An empty or null format is skipped so the column keeps its default instead of being
			// given a blank format string.
			if (!string.IsNullOrEmpty(format))
				result.Format = format;
			result.HeaderAppearance.TextHAlign = headerHAlign;
			result.SubItemAppearance.TextHAlign = textHAlign;
			result.Width = width;

			return result;
		}

		/// <summary>
		/// Returns the <see cref="UltraListViewSubItemColumn"/> with the specified key.
		/// </summary>
		/// <param name="listview">An instance <see cref="UltraListView"/>.</param>
		/// <param name="key">The <see cref="UltraListViewSubItemColumn"/> key.</param>
		/// <returns>If <c>null</c> - return <c>null</c>, else - returns the <see cref="UltraListViewSubItemColumn"/> with the specified key or <c>null</c> if none exists.</returns>
		public static UltraListViewSubItemColumn GetListViewSubItemColumn(UltraListView listview, string key)
		{
			UltraListViewSubItemColumn result = null;

			// Both guards return null instead of letting the indexer throw on a null control or
			// key.
			if (listview != null && key != null)
				result = listview.SubItemColumns[key];

			return result;
		}

		/// <summary>
		/// Returns a <see cref="UltraListViewSubItem"/> in the collection which is associated with the specified <see cref="UltraListViewSubItemColumn"/> column.
		/// </summary>
		/// <param name="item">An instance <see cref="UltraListViewItem"/>.</param>
		/// <returns>If <c>null</c> - return <c>null</c>, else - returns a <see cref="UltraListViewSubItem"/> in the collection which is associated with the specified <see cref="UltraListViewSubItemColumn"/> column or <c>null</c> if one does not exists</returns>
		public static UltraListViewSubItem GetListViewSubItem(UltraListViewItem item, UltraListViewSubItemColumn column)
		{
			UltraListViewSubItem result = null;

			// A null item or column yields null, so callers can chain the lookups without checking
			// each step.
			if (item != null && column != null) 
				result = item.SubItems[column];

			return result;
		}

		/// <summary>
		/// Gets the value of the item.
		/// </summary>
		/// <param name="subitem">An instance <see cref="UltraListViewSubItem"/>.</param>
		/// <returns>If <c>subitem</c> it is <c>null</c> - return <c>null</c>, else - gets the value of the item.</returns>
		public static object GetListViewSubItemValue(UltraListViewSubItem subitem)
		{
			object result = null;

			if (subitem != null)
				result = subitem.Value;

			return result;
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="subitem">An instance <see cref="UltraListViewSubItem"/>.</param>
		/// <param name="value">A new value for subitem.</param>
		/// <remarks>If <c>subitem</c> it is <c>null</c> - return <c>void</c>.</remarks>
		public static void SetListViewSubItemValue(UltraListViewSubItem subitem, object value)
		{
			// With null appearances the value is set but the subitem appearance is left untouched.
			SetListViewSubItemValue(subitem, value, (Appearance)null, (Appearance)null);
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="subitem">An instance <see cref="UltraListViewSubItem"/>.</param>
		/// <param name="value">Any object value.</param>
		/// <param name="defaultAppearanceKey">Appearance key for default subitem appearance.</param>
		/// <param name="changedAppearanceKey">Appearance key for appearance subitem when value is changed.</param>
		public static void SetListViewSubItemValue(UltraListViewSubItem subitem, object value, string defaultAppearanceKey, string changedAppearanceKey)
		{
			// Nothing happens, not even setting the value, unless both appearance keys exist in
			// the owning control; a missing key silently drops the update.
			if (subitem != null && subitem.Item != null && subitem.Item.Control != null
				&& subitem.Item.Control.Appearances.Exists(defaultAppearanceKey)
				&& subitem.Item.Control.Appearances.Exists(changedAppearanceKey))
				SetListViewSubItemValue(subitem, value, subitem.Item.Control.Appearances[defaultAppearanceKey], subitem.Item.Control.Appearances[changedAppearanceKey]);
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="subitem">An instance <see cref="UltraListViewSubItem"/>.</param>
		/// <param name="value">A new value for subitem.</param>
		/// <param name="defaultAppearance">Default subitem appearance.</param>
		/// <param name="changedAppearance">Appearance subitem when value is changed.</param>
		public static void SetListViewSubItemValue(UltraListViewSubItem subitem, object value, Appearance defaultAppearance, Appearance changedAppearance)
		{
			if (subitem != null)
			{
				// The text is compared before and after assignment, so a change is judged by the
				// displayed text, not by the raw value.
				string oldText = subitem.Text;

				subitem.Value = value;

				string newText = subitem.Text;

				if (defaultAppearance != null && changedAppearance != null)
					subitem.Appearance = (oldText != null && oldText == newText) ? defaultAppearance : changedAppearance;
			}
        }

		/// <summary>
		/// Copy the specified <see cref="UltraListViewItem"/> to the clipboard.
		/// </summary>
		public static void CopyListViewItemToClipboard(UltraListViewItem item)
		{
			if (item != null && item.Control != null)
			{
				string str = string.Empty;

				// An empty main text adds no leading tab, so the copied line starts with the first
				// visible subitem.
				if (!string.IsNullOrEmpty(item.Text))
					str += item.Text + "\t";

				foreach (UltraListViewSubItem subitem in item.SubItems)
					if (subitem.Column.VisibleInDetailsView != DefaultableBoolean.False) 
						str += subitem.Text + "\t"; 
				
				// Drops the single trailing separator, e.g. "A\tB\t" becomes "A\tB"; an item with
				// no text and no visible subitems copies an empty string.
				if (str.EndsWith("\t"))
					str = str.Remove(str.Length - 1);

				try 
				{
					// SetText throws on an empty string and when the clipboard is held by another
					// process, which is why the fallback exists.
					System.Windows.Forms.Clipboard.SetText(str);
				} 
				catch 
				{
					try 
					{
						// The fallback retries up to 100 times, 100 ms apart, and keeps the data
						// after the application exits; any further failure is swallowed so copying
						// never raises.
						System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.Text, str), true, 100, 100);
					}
					catch (Exception)
					{}
				}
			}
		}
        #endregion
    }
}
