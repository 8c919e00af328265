using System; 
using System.Windows.Forms; 
using System.Drawing.Design; 
using System.Windows.Forms.Design; 
using System.Windows.Forms.VisualStyles; 
using System.Windows.Forms.Layout; 
using System.Drawing.Text; 

namespace System.Windows.Forms {
    /// <summary>
    /// Represents the method that will handle a <see cref="E:TreeListView.QueryItemImage"/> event.
    /// </summary>
    /// <param name="item">
    /// The item being queried
    /// </param>
    /// <param name="subItem">
    /// A subitem within the item being queried
    /// </param>
    /// <param name="imageIndex">
    /// Receives the image index of the item/subitem being queried
    /// </param>
    public delegate void QueryItemImageHandler(int item, int subItem, out int imageIndex);

    /// <summary>
    /// Represents the method that will handle a <see cref="E:TreeListView.QueryItem"/> event.
    /// </summary>
    /// <param name="idx">
    /// Index of the item to be queried
    /// </param>
    /// <param name="item">
    /// Receives the queried item
    /// </param>
    public delegate void QueryItemHandler(int idx, out ListViewItem item);

    /// <summary>
    /// Represents the method that will handle a <see cref="E:TreeListView.QueryItemIndent"/> event.
    /// </summary>
    /// <param name="item">
    /// The item being queried
    /// </param>
    /// <param name="itemIndent">
    /// Receives the item indent of the item being queried
    /// </param>
    public delegate void QueryItemIndentHandler(
        int item, out int itemIndent);

    /// <summary>
    /// Represents the method that will handle a <see cref="E:TreeListView.QueryItemText"/> event.
    /// </summary>
    /// <param name="item">
    /// The item being queried
    /// </param>
    /// <param name="subItem">
    /// A subitem within the item being queried
    /// </param>
    /// <param name="text">
    /// Receives a readonly text of the item/subitem being queried
    /// </param>
    public delegate void QueryItemTextHandler(int item, int subItem, out string text);
}
