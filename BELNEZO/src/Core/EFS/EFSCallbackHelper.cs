using System.IO;
using System.Windows.Forms;


namespace BELNEZO.Core.EFS
{
    /// <summary>
    /// File buffering control
    /// </summary>
    public enum EFSFileBuffering
    {
        /// <summary>
        /// Unknown is 0, the default value of each enum here, so an unset field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Allow = 1,
        Prohibit = 2
    }

    /// <summary>
    /// File File cleanup control
    /// </summary>
    public enum EFSFileCleanup
    {
        Unknown = 0,
        Close = 1,
        Discard = 2,
        Truncate = 3,
        Revert = 4
    }


    /// <summary>
    /// Efs file attributes.
    /// </summary>
    public enum EFSFileAttributes
    {
        /// <summary>
        /// Sequential codes, not flags, so attributes cannot be combined.
        /// </summary>
        Unknown = 0,
        Unrestricted = 1,
        ReadOnly = 2,
        Permanent = 3,
        SystemPermanent = 4,
        Link = 5
    }
}
