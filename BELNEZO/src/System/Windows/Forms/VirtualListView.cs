using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

/// <summary>
/// Allows virtual list view to be drawn with images and indents
/// </summary>
namespace System.Windows.Forms
{
    /// <summary>
    /// ListView that acts as a virtual listview, but with support for
    /// images and indents.
    /// </summary>
    public class VirtualListView
        : ListView
    {
        /// <summary>
        /// Reflected WM_NOTIFY message.
        /// </summary>
        private const int OcmNotify = 0x204E;

        #region Events
        /// <summary>
        /// Item text is needed
        /// </summary>
        [Category("Data")]
        public event QueryItemTextHandler QueryItemText;

        /// <summary>
        /// Image is needed
        /// </summary>
        [Category("Data")]
        public event QueryItemImageHandler QueryItemImage;

        /// <summary>
        /// Indent is needed
        /// </summary>
        [Category("Data")]
        public event QueryItemIndentHandler QueryItemIndent;
        #endregion Events

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        public VirtualListView()
            : base()
        {
            this.View = View.Details;
            this.Sorting = SortOrder.None;
            this.VirtualMode = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer |
                ControlStyles.AllPaintingInWmPaint, true);
        }
        #endregion Initialization

        #region Properties
        private int itemCount;

        /// <summary>
        /// Number of virtual items
        /// </summary>
        [
            Category("Behavior"),
            Description("Gets/sets the sets the virtual number of items to be displayed"),
        ]
        public int ItemCount
        {
            get
            {
                return this.itemCount;
            }
            set
            {
                this.itemCount = value;

                if (!this.IsHandleCreated)
                    return;

                //set the number of items

                this.SetVirtualItemCount();
            }
        }

        private bool doubleBuffering = false;

        /// <summary>
        /// Get/sets double-buffering setting
        /// </summary>
        [
            Category("Behavior"),
            Description("Gets/sets double-buffering"),
        ]
        public bool DoubleBuffering
        {
            get
            {
                return this.doubleBuffering;
            }
            set
            {
                if (this.doubleBuffering == value)
                {
                    return;
                }

                this.doubleBuffering = value;

                if (!this.IsHandleCreated)
                {
                    return;
                }

                //get the extended style, add the double buffer bit, then set it

                this.SetExtStyles(Win32Native.ListViewExtendedStyles.LVS_EX_DOUBLEBUFFER |
                    this.GetExtStyles());
            }
        }

        /// <summary>
        /// View mode for list view
        /// </summary>
        new public View View
        {
            get
            {
                return base.View;
            }
            set
            {
                if (value == View.SmallIcon || value == View.LargeIcon)
                {
                    throw new ArgumentException("Icon views are invalid for virtual ListViews", "View");
                }

                base.View = value;
            }
        }

        /// <summary>
        /// Create parameters
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                // LVS_OWNERDATA
                cp.Style |= 0x1000;
                cp.ExStyle |= 0x2;

                return cp;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Selects or deselects an item in the ListView
        /// </summary>
        /// <param name="index"></param>
        /// <param name="selected"></param>
        public void SelectItem(int index, bool selected)
        {
        }

        #region Virtual Item Count Handling
        private void SetVirtualItemCount()
        {
            this.SetVirtualItemCount(false, false);
        }

        private void SetVirtualItemCount(bool NoInvalidateAll, bool NoScroll)
        {
            Win32Native.ListViewStylesICF Flags = (Win32Native.ListViewStylesICF)0;

            if (NoInvalidateAll)
                Flags |= Win32Native.ListViewStylesICF.LVSICF_NOINVALIDATEALL;

            if (NoScroll)
                Flags |= Win32Native.ListViewStylesICF.LVSICF_NOSCROLL;

            // Mono keeps the scroll offset of a list emptied here, so it goes back to the top first.
            if (this.itemCount == 0 && this.VirtualListSize > 0)
                base.EnsureVisible(0);
            this.VirtualListSize = this.itemCount;
        }
        #endregion Virtual Item Count Handling

        #region Double-Buffering Handling
        private Win32Native.ListViewExtendedStyles GetExtStyles()
        {
            return (Win32Native.ListViewExtendedStyles)Win32Native.User32.SendMessage(this.Handle, (int)
                Win32Native.ListViewMessages.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
        }

        private void SetExtStyles(Win32Native.ListViewExtendedStyles NewExtStyles)
        {
            Win32Native.User32.SendMessage(this.Handle, (int)Win32Native.ListViewMessages.LVM_SETEXTENDEDLISTVIEWSTYLE,
                0, (int)NewExtStyles);
        }
        #endregion Double-Buffering Handling

        #region Notification Handling
        /// <summary>
        /// Handles WM_NOTIFY/LVN_GETDISPINFO messages
        /// </summary>
        /// <param name="m"></param>
        /// <param name="useAnsi"></param>
        protected void OnDispInfoNotice(ref Message m, bool useAnsi)
        {
            Win32Native.NMLVDISPINFO dispInfo = (Win32Native.NMLVDISPINFO)
                m.GetLParam(typeof(Win32Native.NMLVDISPINFO));

            string itemtext = null;

            if (((int)dispInfo.lvitem.mask & (int)Win32Native.ListViewItemFlags.LVIF_TEXT) > 0)
            {
                //get the item text

                if (this.QueryItemText != null)
                {
                    this.QueryItemText(dispInfo.lvitem.iItem,
                        dispInfo.lvitem.iSubItem, out itemtext);

                    if (itemtext != null)
                    {
                        try
                        {
                            int length = Math.Min(dispInfo.lvitem.cchTextMax - 1, itemtext.Length);
                            char[] chars = new char[length + 1];
                            itemtext.CopyTo(0, chars, 0, length);
                            chars[length] = '\0';
                            Marshal.Copy(chars, 0, dispInfo.lvitem.pszText, chars.Length);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            //get the item image
            int itemimage = -1;

            if (this.QueryItemImage != null)
            {
                this.QueryItemImage(dispInfo.lvitem.iItem,
                    dispInfo.lvitem.iSubItem, out itemimage);

                if (itemimage != -1)
                {
                    dispInfo.lvitem.mask |= Win32Native.ListViewItemFlags.LVIF_IMAGE;
                }
            }

            dispInfo.lvitem.iImage = itemimage;

            Marshal.StructureToPtr(dispInfo, m.LParam, false);

            //get the item indent
            if ((dispInfo.lvitem.mask & Win32Native.ListViewItemFlags.LVIF_INDENT) > 0)
            {
                int itemindent = 0;

                if (this.QueryItemIndent != null)
                {
                    this.QueryItemIndent(dispInfo.lvitem.iItem, out itemindent);
                }

                dispInfo.lvitem.iIndent = itemindent;

                Marshal.StructureToPtr(dispInfo, m.LParam, false);
            }

            m.Result = new IntPtr(0);
        }

        /// <summary>
        /// Overridden WndProc to handle notification messages and other mmessages.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            bool handled = false;

            if (m.Msg == OcmNotify)
            {
                Win32Native.NMHDR nmhdr = (Win32Native.NMHDR)m.GetLParam(typeof(Win32Native.NMHDR));

                switch (nmhdr.code)
                {
                    case (int)Win32Native.ListViewMessages.LVN_GETDISPINFOW:
                        this.OnDispInfoNotice(ref m, false);
                        handled = true;
                        break;
                }
            }

            if (!handled)
            {
                try
                {
                    base.WndProc(ref m);
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(string.Format("Message {0} caused an exception: {1}", m, exc.Message));
                }
            }
        }
        #endregion Notification Handling

        #region Query Handling
        /// <summary>
        /// Gives WinForms' virtual mode the row asked for, from the QueryItemText (one call
        /// per column), QueryItemImage and QueryItemIndent events.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            ListViewItem item = new ListViewItem();
            for (int subItem = 0; subItem < Math.Max(1, this.Columns.Count); subItem++)
            {
                string itemtext = null;
                if (this.QueryItemText != null)
                    this.QueryItemText(e.ItemIndex, subItem, out itemtext);
                if (subItem == 0)
                    item.Text = itemtext;
                else
                    item.SubItems.Add(itemtext);
            }

            int itemimage = -1;
            if (this.QueryItemImage != null)
                this.QueryItemImage(e.ItemIndex, 0, out itemimage);
            item.ImageIndex = itemimage;

            int itemindent = 0;
            if (this.QueryItemIndent != null)
                this.QueryItemIndent(e.ItemIndex, out itemindent);
            item.IndentCount = itemindent;

            e.Item = item;
            base.OnRetrieveVirtualItem(e);
        }

        /// <summary>
        /// Gets the ListView item at the given index.
        /// </summary>
        /// <param name="idx">Index.</param>
        /// <returns>Always null.</returns>
        protected ListViewItem GetItem(int idx)
        {
            return null;
        }
        #endregion Query Handling

        #endregion Methods
        #region Overrides
        /// <summary>
        /// Called when the handle is created.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            //call the base class

            base.OnHandleCreated(e);

            //toggle double buffering

            Win32Native.ListViewExtendedStyles NewExtStyles = this.GetExtStyles();

            if (this.DoubleBuffering)
            {
                NewExtStyles |= Win32Native.ListViewExtendedStyles.LVS_EX_DOUBLEBUFFER;
            }
            else
            {
                NewExtStyles &= ~Win32Native.ListViewExtendedStyles.LVS_EX_DOUBLEBUFFER;
            }

            this.SetExtStyles(NewExtStyles);

            //set the number of items, if any

            this.SetVirtualItemCount();
        }

        /// <summary>
        /// Called when the handle is destroyed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            //set item count to zero, unless the handle is being recreated

            if (!this.RecreatingHandle)
                this.ItemCount = 0;

            //call the base class

            base.OnHandleDestroyed(e);
        }
        #endregion Overrides
        #region Public methods

        /// <summary>
        /// Update the total number of items in the virtual ListView.
        /// It sets ListView.VirtualListSize; the SetItemCount() flags are not passed on.
        /// </summary>
        /// <param name="NewCount">The number of items in the virtual ListView.</param>
        /// <param name="NoScroll">Unused: the flag for the windows SetItemCount() method.</param>
        public void UpdateItemCount(int NewCount, bool NoScroll)
        {
            this.itemCount = NewCount;
            this.SetVirtualItemCount(true, NoScroll);
        }

        /// <summary>
        /// Ensures that the item at the specified index is visible.
        /// </summary>
        /// <param name="index">Index of item.</param>
        public void EnsureVisible(int index)
        {
            if (index < 0 || index >= this.ItemCount)
                throw new ArgumentOutOfRangeException("index");

            if (this.Visible == true && this.IsHandleCreated == true)
            {
                base.EnsureVisible(index);
            }
        }
        #endregion Public methods
    }
}
