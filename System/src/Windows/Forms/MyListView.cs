namespace System.Windows.Forms
{
    public class MyListView : ListView
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public MyListView()
        {
            // Painting goes to an off-screen buffer, and background erasing is skipped, so redraws
            // do not flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
