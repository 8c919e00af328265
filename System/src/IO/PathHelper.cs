using System.Win32;

namespace System.IO {
    /// <summary>
    /// Finds the paths of the shell's special folders.
    /// </summary>
    public static class PathHelper {
        /// <summary>
        /// Gets the path of a special folder; empty if the system has no such folder. The CSIDL
        /// values of <see cref="Win32Native.ShellSpecialFolders"/> are those of
        /// <see cref="Environment.SpecialFolder"/>.
        /// </summary>
        public static string GetFolderPath(Win32Native.ShellSpecialFolders folder) {
            return Environment.GetFolderPath((Environment.SpecialFolder)folder);
        }
    }
}
