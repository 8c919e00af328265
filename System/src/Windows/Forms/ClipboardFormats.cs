using System; 
using System.Drawing.Design; 
using System.Windows.Forms; 
using System.Windows.Forms.Design; 
using Microsoft.Win32; 
using System.Windows.Forms.Layout; 

namespace System.Windows.Forms {
    /// <summary>
    /// A static holder of clipboard format names. The strings are the registered names, so a drop
    /// target matches formats by exact text, and a changed spelling or space makes the format
    /// unreadable to other programs.
    /// </summary>
    public class ClipboardFormats {
        //
        //  Summary:
        //     Specifies a Shell IDList Array.
        public static readonly string ShellIDList = "Shell IDList Array";
        //
        //  Summary:
        //     Specifies a Shell Object Offsets.
        public static readonly string ShellIDListOffset = "Shell Object Offsets";
        //
        //  Summary:
        //     Specifies a Net Resource.
        public static readonly string NetResource = "Net Resource";
        //
        // Summary:
        //     Specifies a file.
        public static readonly string FileDescriptorA = "FileGroupDescriptor";
        /// <summary>
        /// The A and W pairs name the ANSI and Unicode forms of the same data. A source may offer
        /// either or both, so a reader should look for the W name and fall back to the A name.
        /// </summary>
        public static readonly string FileDescriptorW = "FileGroupDescriptorW";
        //
        // Summary:
        //     Specifies a file that is composed of a IStream object and is referenced using
        //     a global memory handle.
        public static readonly string FileContents = "FileContents";
        /// <summary>
        /// Like the descriptor pair, FileNameA and FileNameW differ only by the trailing W that
        /// marks the Unicode form.
        /// </summary>
        public static readonly string FileNameA = "FileName";
        public static readonly string FileNameW = "FileNameW";
        //
        //  Summary:
        //     Specifies a printer friendly name. The printer friendly name is the generic
        //     description of the printer as shown in the Add Printer Wizard, and consists
        //     of the manufacturer and printer name (such as HP LaserJet 3100 Series PCL
        //     (MS)). The maximum length for a printer friendly name is 128 characters.
        public static readonly string PrinterGroup = "PrinterFriendlyName";
        /// <summary>
        /// The same A and W rule applies to the file name map formats.
        /// </summary>
        public static readonly string FileNameMapA = "FileNameMap";
        public static readonly string FileNameMapW = "FileNameMapW";
        //
        //  Summary:
        //     Specifies a URL.
        public static readonly string ShellURL = "UniformResourceLocator";
        /// <summary>
        /// INetURLA reuses the ShellURL string, so both fields name one format and changing
        /// ShellURL changes INetURLA too.
        /// </summary>
        public static readonly string INetURLA = ClipboardFormats.ShellURL;
        /// <summary>
        /// The Unicode URL format has its own name and is not tied to ShellURL.
        /// </summary>
        public static readonly string INetURLW = "UniformResourceLocatorW";
        //
        //  Summary:
        //     A drop effect that indicates the preferred operation is an Move operation.
        public static readonly string PreferredDropEffect = "Preferred DropEffect";
        //
        //  Summary:
        //     A drop effect represent a copied or moved data. The drop source uses this
        //     format to communicate to the target what operation was done. This allows the
        //     source to take the correct action if the operation was by moved rather than
        //     a copy.
        public static readonly string PerformedDropEffect = "Performed DropEffect";
        //
        //  Summary:
        //     A format associated with a Shell drag loop. This format can be used in a data
        //     object to communicate data that is shared between a drop target and a drop
        //     source, but not shared outside of a drag loop..
        public static readonly string PasteSucceeded = "Paste Succeeded";
        //
        //  Summary:
        //     A format associated with a drag loop. This format is placed in a data object
        //     by the default drag handler to indicate whether the drag handler is in a drag
        //     and drop loop.
        public static readonly string InDragLoop = "InShellDragLoop";
        //
        //  Summary:
        //     A format associated with a drag source and a drop target. This format is used
        //     by the default drag handler in conjunction with a cooperating data object
        //     to communicate drag context information between a drop target and a drop source.
        public static readonly string DragContext = "DragContext";
        //
        //  Summary:
        //     A format associated with file system drives. A mounted volume is the root
        //     of a drive mapping or path.
        public static readonly string MountedVolume = "MountedVolume";
        //
        //  Summary:
        //     A format associated with special metadata. This format is used in a data
        //     object to communicate information between a drop target and a data object.
        public static readonly string PersistedDataObject = "PersistedDataObject";
        //
        //  Summary:
        //     A format associated with a drag and drop handler. This format is added to
        //     a data object to indicate the class identifier (CLSID) of the drag handler.
        public static readonly string TargetCLSID = "TargetCLSID";
        //
        //  Summary:
        //     A format that contains feedback from a drop target to the drag source about
        //     the data. This allows the drop target to effectively change the type of the
        //     data passed between them.
        public static readonly string LogicalPerformedDropEffect = "Logical Performed DropEffect";
        //
        //  Summary:
        //     A format associated with a file system drive auto play.
        public static readonly string AutoplayShellIDLists = "Autoplay Enumerated IDList Array";

        /// <summary>
        /// The private constructor stops instances from being made, since every member is static.
        /// </summary>
        private ClipboardFormats() {
        }
    }
}
