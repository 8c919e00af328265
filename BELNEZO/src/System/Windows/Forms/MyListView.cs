using System.Windows.Forms;

namespace System.Windows.Forms
{
    /// <summary>
    /// Control that fixes listview icon/text flicker when updating an item collection.
    /// </summary>
    public class MyListView : ListView
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public MyListView() : base()
        {
            // This turns on double buffering at the .NET level and significantly reduces flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer |
                ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
