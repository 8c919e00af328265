using System.Drawing;
using System.Runtime.InteropServices;

namespace System.Win32
{
    /// <summary>
    /// Declarations of the Windows API functions, messages, flags and structures that the
    /// controls call.
    /// </summary>
    public static class Win32Native
    {
        public const uint LVCF_FMT = 0x0001;
        public const uint LVCF_IMAGE = 0x0010;
        public const uint LVCFMT_IMAGE = 0x0800;
        public const uint LVCFMT_BITMAP_ON_RIGHT = 0x1000;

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

            [DllImport("user32.dll")]
            public static extern bool DestroyIcon(IntPtr hIcon);
        }

        /// <summary>
        /// Functions of shell32.dll.
        /// </summary>
        public static class Shell32
        {
            private const uint SHGFI_ICON = 0x0100;
            private const uint SHGFI_SMALLICON = 0x0001;
            private const uint SHGFI_OPENICON = 0x0002;
            private const uint SHGFI_USEFILEATTRIBUTES = 0x0010;
            private const uint SHGFI_LINKOVERLAY = 0x8000;
            private const uint FILE_ATTRIBUTE_DIRECTORY = 0x0010;
            private const uint FILE_ATTRIBUTE_NORMAL = 0x0080;

            [DllImport("shell32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi,
                uint cbFileInfo, uint uFlags);

            /// <summary>
            /// Gets the shell icon for a file of this name; the file need not exist. Null if the
            /// shell has none.
            /// </summary>
            public static Icon GetFileIcon(string name, bool small, bool linkOverlay)
            {
                return GetIcon(name, FILE_ATTRIBUTE_NORMAL, (small ? SHGFI_SMALLICON : 0) | (linkOverlay ? SHGFI_LINKOVERLAY : 0));
            }

            /// <summary>
            /// Gets the shell icon for a folder, closed or open; the folder need not exist. Null if
            /// the shell has none.
            /// </summary>
            public static Icon GetFolderIcon(string path, bool small, bool open)
            {
                return GetIcon(path, FILE_ATTRIBUTE_DIRECTORY, (small ? SHGFI_SMALLICON : 0) | (open ? SHGFI_OPENICON : 0));
            }

            private static Icon GetIcon(string path, uint attributes, uint flags)
            {
                SHFILEINFO info = new SHFILEINFO();
                SHGetFileInfo(path, attributes, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | flags);
                if (info.hIcon == IntPtr.Zero)
                    return null;
                // The icon is copied so that the shell's handle can be freed at once.
                Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
                User32.DestroyIcon(info.hIcon);
                return icon;
            }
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
            LVM_ENSUREVISIBLE = 0x1000 + 19,
            LVM_SETITEMCOUNT = 0x1000 + 47,
            LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1000 + 54,
            LVM_GETEXTENDEDLISTVIEWSTYLE = 0x1000 + 55,
            /// <summary>
            /// A notification code (WM_NOTIFY), not a message: LVN_FIRST - 77.
            /// </summary>
            LVN_GETDISPINFOW = -100 - 77,
        }

        /// <summary>
        /// Extended list view styles.
        /// </summary>
        [Flags]
        public enum ListViewExtendedStyles
        {
            LVS_EX_DOUBLEBUFFER = 0x00010000,
        }

        /// <summary>
        /// Flags of LVM_SETITEMCOUNT.
        /// </summary>
        [Flags]
        public enum ListViewStylesICF
        {
            LVSICF_NOINVALIDATEALL = 0x0001,
            LVSICF_NOSCROLL = 0x0002,
        }

        /// <summary>
        /// Mask flags of LVITEM.mask.
        /// </summary>
        [Flags]
        public enum ListViewItemFlags
        {
            LVIF_TEXT = 0x0001,
            LVIF_IMAGE = 0x0002,
            LVIF_INDENT = 0x0010,
        }

        /// <summary>
        /// Shell special folders (CSIDL values).
        /// </summary>
        public enum ShellSpecialFolders
        {
            CommonPrograms = 0x0017,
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

        /// <summary>
        /// The header of a WM_NOTIFY message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        /// <summary>
        /// A list view item, as LVN_GETDISPINFO passes it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LVITEM
        {
            public ListViewItemFlags mask;
            public int iItem;
            public int iSubItem;
            public uint state;
            public uint stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public IntPtr lParam;
            public int iIndent;
        }

        /// <summary>
        /// The data of LVN_GETDISPINFO.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMLVDISPINFO
        {
            public NMHDR hdr;
            public LVITEM lvitem;
        }

        /// <summary>
        /// What SHGetFileInfo returns about a file.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
    }
}
