/*
 * Serves as the IComparer for a ListView's rows and also draws a sort-direction icon in the sorted
 * column's header. SetSortColumn records the column and order, then sends native set-column
 * messages that move the icon. Compare reads that shared state to order rows by the sorted
 * column's subitem text.
 */
using System;
using System.Collections;
using static System.Win32.Win32Native;
using System.Windows.Forms;


namespace System.Windows.Forms
{
	/// <summary>
	/// Summary description for ListViewSortHelper.
	/// </summary>
	public class ListViewSortHelper : IComparer
	{
		private ListView listview;
		private int ascSortIconIndex;
		private int descSortIconIndex;
		private int sortColumnIndex;
		private SortOrder columnSortOrder;

		public ListViewSortHelper(ListView listView, int ascIcon, int descIcon)
		{
			listview = listView;
			ascSortIconIndex = ascIcon;
			descSortIconIndex = descIcon;
			sortColumnIndex = 0;
			columnSortOrder = SortOrder.None;
		}

		public SortOrder Sorting
		{
			get { return columnSortOrder; }
		}

		public int Column
		{
			get { return sortColumnIndex; }
		}

		public void SetSortColumn(int Column, SortOrder sortOrder) 
		{
			if(listview == null)
			{
				return; 
			}
			SetSortColumn(listview.Columns[Column], sortOrder);
		}

		public void SetSortColumn(ColumnHeader columnHeader, SortOrder sortOrder)
		{
			if(listview == null || columnHeader == null)
			{
				return; 
			}
			columnSortOrder = sortOrder;
			// Clears the icon from the previously sorted column only when the column changes;
			// picking the same column again just swaps its image.
			if(sortColumnIndex != columnHeader.Index)
			{
				SetColumnImage(sortColumnIndex, -1);
			}
			sortColumnIndex = columnHeader.Index;
			// -1 means no image, so SortOrder.None removes the header icon but still records the
			// column.
			int imageIndex = -1;
			if(sortOrder == SortOrder.Ascending) 
			{
				imageIndex = ascSortIconIndex;
			}
			else if(sortOrder == SortOrder.Descending) 
			{
				imageIndex = descSortIconIndex;
            }
			SetColumnImage(columnHeader, imageIndex);
		}

		public int Compare(Object x, Object y)
		{
			// .. Are we sorting?
			if (columnSortOrder == SortOrder.None)
			{ 			
				return 0; 
			}
			ListViewItem itemx = (ListViewItem)x;
			ListViewItem itemy = (ListViewItem)y;

			if(itemx == null || itemy == null)
			{				
				return 0;
			}
			// A row with fewer subitems than the sort column index compares equal to anything,
			// which keeps CompareItems from indexing past the end.
			if(this.sortColumnIndex >= itemx.SubItems.Count || this.sortColumnIndex >= itemy.SubItems.Count)
			{				
				return 0;
			}
			if(this.columnSortOrder == SortOrder.Ascending)
			{
				return CompareItems(itemx, itemy);
			}
			else
			{ 
				// Swapping the arguments gives Descending order without a second comparison
				// routine.
				return CompareItems(itemy, itemx);
			}
		}
		
		/// <summary>
		/// Compares the sort column's subitems as text, not as numbers, so "10" sorts before "9";
		/// override this to sort other kinds of values.
		/// </summary>
		protected virtual int CompareItems(ListViewItem x, ListViewItem y)
		{
			return String.Compare(x.SubItems[sortColumnIndex].Text, 
				y.SubItems[sortColumnIndex].Text);
		}
		

		private void SetColumnImage(int columnIndex, int imageIndex)
		{
			if(listview == null)
			{
				return; 
			}
			SetColumnImage(listview.Columns[columnIndex], imageIndex);
		}

		private void SetColumnImage(ColumnHeader columnHeader, int imageIndex)
		{
			if(columnHeader == null)
			{
				return; 
			}
			LVCOLUMN lvcol = new LVCOLUMN();
			
			// .. Only the format is set, starting from 0 so the
			// .. column header is rebuilt from the settings below
			lvcol.mask = LVCF_FMT;
			lvcol.fmt = 0;

			// .. Set new image
			if(imageIndex != -1)
			{
				// .. Show the image on the right side of the header
				lvcol.fmt = (uint)((LVCOLUMNFORMAT.IMAGE | LVCOLUMNFORMAT.BITMAP_ON_RIGHT));
				// Adding the image flag to the mask makes the control read iImage; without it only
				// fmt is applied, which clears any icon.
				lvcol.mask |= (uint)(LVCOLFLAGS.IMAGE);
			}

			// .. Set the text alignment
			switch(columnHeader.TextAlign)
			{
				case HorizontalAlignment.Left:
					lvcol.fmt |= (uint)LVCOLUMNFORMAT.LEFT;
					break;
				case HorizontalAlignment.Center:
					lvcol.fmt |= (uint)LVCOLUMNFORMAT.CENTER;
					break;
				case HorizontalAlignment.Right:
					lvcol.fmt |= (uint)LVCOLUMNFORMAT.RIGHT;
					break;
			}

			lvcol.iImage = imageIndex;
			lvcol.pszText = (IntPtr)0;
			lvcol.cchTextMax = 0;
			lvcol.cx = 0;
			lvcol.iSubItem = 0;
			lvcol.iOrder = 0;
			// Uses the header's own index, so only that column's format and image change.
			User32.SendMessage(listview.Handle, 
				ListViewMessages.SETCOLUMN, 
				columnHeader.Index, ref lvcol);
		}	
	}
}
