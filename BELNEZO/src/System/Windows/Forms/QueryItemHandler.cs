/*
 * Callback shapes that take an item index, sometimes also a subitem index, and hand back a list
 * view item, image index, indent or text through an out parameter.
 */
namespace System.Windows.Forms
{
  public delegate void QueryItemHandler(
    int idx,
    out global::System.Windows.Forms.ListViewItem item
    );

  public delegate void QueryItemImageHandler(
    int item,
    int subItem,
    out int imageIndex
    );

  public delegate void QueryItemIndentHandler(
    int item,
    out int itemIndent
    );

  public delegate void QueryItemTextHandler(
    int item,
    int subItem,
    out string text
    );
}
