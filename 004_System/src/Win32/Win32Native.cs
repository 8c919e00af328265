using System.Runtime.InteropServices;

namespace System.Win32
{
    /// <summary>
    /// Declarations of the Windows API functions, messages, flags and structures that the
    /// controls call.
    /// </summary>
    public static class Win32Native
    {
        /// <summary>
        /// Functions of user32.dll.
        /// </summary>
        public static class User32
        {
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref POINTAPI lParam);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern int SendMessage(IntPtr hWnd, ListViewMessages msg, int wParam, ref LVCOLUMN lParam);

            [DllImport("user32.dll")]
            public static extern IntPtr GetDC(IntPtr hWnd);

            [DllImport("user32.dll")]
            public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        }

        /// <summary>
        /// Functions of gdi32.dll.
        /// </summary>
        public static class Gdi32
        {
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

            [DllImport("gdi32.dll")]
            public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

            [DllImport("gdi32.dll")]
            public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
                IntPtr hdcSrc, int nXSrc, int nYSrc, PatBltTypes dwRop);

            [DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr hObject);
        }

        /// <summary>
        /// Raster operations of BitBlt.
        /// </summary>
        public enum PatBltTypes
        {
            SRCCOPY = 0x00CC0020,
        }

        /// <summary>
        /// Window messages sent to the rich edit control.
        /// </summary>
        public enum WindowsMessages
        {
            EM_GETOPTIONS = 0x0400 + 78,
            EM_SETOPTIONS = 0x0400 + 77,
            EM_GETSCROLLPOS = 0x0400 + 221,
            EM_SETSCROLLPOS = 0x0400 + 222,
        }

        /// <summary>
        /// List view messages.
        /// </summary>
        public enum ListViewMessages
        {
            LVM_SETCOLUMN = 0x1000 + 96,
            SETCOLUMN = LVM_SETCOLUMN,
        }

        /// <summary>
        /// Format flags of LVCOLUMN.fmt.
        /// </summary>
        [Flags]
        public enum LVCOLUMNFORMAT
        {
            LEFT = 0x0000,
            RIGHT = 0x0001,
            CENTER = 0x0002,
            IMAGE = 0x0800,
            BITMAP_ON_RIGHT = 0x1000,
        }

        /// <summary>
        /// Mask flags of LVCOLUMN.mask.
        /// </summary>
        [Flags]
        public enum LVCOLFLAGS
        {
            IMAGE = 0x0010,
        }

        /// <summary>
        /// A point, as EM_GETSCROLLPOS and EM_SETSCROLLPOS pass it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINTAPI
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// A list view column, as LVM_SETCOLUMN takes it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct LVCOLUMN
        {
            public uint mask;
            public uint fmt;
            public int cx;
            public IntPtr pszText;
            public int cchTextMax;
            public int iSubItem;
            public int iImage;
            public int iOrder;
        }
    }
}
