using System.IO;

namespace System.Runtime.InteropServices.ComTypes {
    /// <summary>
    /// One file offered through the FileGroupDescriptor formats, as a drag source fills it in.
    /// </summary>
    public class FILEDESCRIPTOR {
        public FD_FLAGS dwFlags;
        public FileAttributes dwFileAttributes;
        public uint nFileSizeLow;
        public string cFileName;

        /// <summary>
        /// Gives the native ANSI descriptor.
        /// </summary>
        public FILEDESCRIPTORA ToFILEDESCRIPTORA() {
            FILEDESCRIPTORA fd = new FILEDESCRIPTORA();
            fd.dwFlags = dwFlags;
            fd.dwFileAttributes = dwFileAttributes;
            fd.nFileSizeLow = nFileSizeLow;
            fd.cFileName = cFileName;
            return fd;
        }

        /// <summary>
        /// Gives the native Unicode descriptor.
        /// </summary>
        public FILEDESCRIPTORW ToFILEDESCRIPTORW() {
            FILEDESCRIPTORW fd = new FILEDESCRIPTORW();
            fd.dwFlags = dwFlags;
            fd.dwFileAttributes = dwFileAttributes;
            fd.nFileSizeLow = nFileSizeLow;
            fd.cFileName = cFileName;
            return fd;
        }
    }

    /// <summary>
    /// The shell's SIZEL.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SIZEL {
        public int cx;
        public int cy;
    }

    /// <summary>
    /// The shell's POINTL.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINTL {
        public int x;
        public int y;
    }

    /// <summary>
    /// The shell's FILEDESCRIPTORA (332 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FILEDESCRIPTORA {
        public FD_FLAGS dwFlags;
        public Guid clsid;
        public SIZEL sizel;
        public POINTL pointl;
        public FileAttributes dwFileAttributes;
        public FILETIME ftCreationTime;
        public FILETIME ftLastAccessTime;
        public FILETIME ftLastWriteTime;
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string cFileName;
    }

    /// <summary>
    /// The shell's FILEDESCRIPTORW (592 bytes).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FILEDESCRIPTORW {
        public FD_FLAGS dwFlags;
        public Guid clsid;
        public SIZEL sizel;
        public POINTL pointl;
        public FileAttributes dwFileAttributes;
        public FILETIME ftCreationTime;
        public FILETIME ftLastAccessTime;
        public FILETIME ftLastWriteTime;
        public uint nFileSizeHigh;
        public uint nFileSizeLow;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string cFileName;
    }

    /// <summary>
    /// The head of FILEGROUPDESCRIPTOR: the number of descriptors that follow it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FILEGROUPDESCRIPTORINFO {
        public uint cItems;
    }

    /// <summary>
    /// The shell's FILEGROUPDESCRIPTORA: the head, then cItems descriptors packed after it.
    /// </summary>
    public struct FILEGROUPDESCRIPTORA {
        public FILEGROUPDESCRIPTORINFO info;
        public FILEDESCRIPTORA[] fgd;

        /// <summary>
        /// Gives the native size in bytes of the head and all its descriptors.
        /// </summary>
        public int GetSize() {
            return Marshal.SizeOf(typeof(FILEGROUPDESCRIPTORINFO)) + (int)info.cItems * Marshal.SizeOf(typeof(FILEDESCRIPTORA));
        }
    }

    /// <summary>
    /// The shell's FILEGROUPDESCRIPTORW: the head, then cItems descriptors packed after it.
    /// </summary>
    public struct FILEGROUPDESCRIPTORW {
        public FILEGROUPDESCRIPTORINFO info;
        public FILEDESCRIPTORW[] fgd;

        /// <summary>
        /// Gives the native size in bytes of the head and all its descriptors.
        /// </summary>
        public int GetSize() {
            return Marshal.SizeOf(typeof(FILEGROUPDESCRIPTORINFO)) + (int)info.cItems * Marshal.SizeOf(typeof(FILEDESCRIPTORW));
        }
    }
}
