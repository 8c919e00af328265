/*
 * Declares shell file-descriptor validity bits and a COM interface for asynchronous data
 * extraction. The interface is imported by its GUID and is IUnknown-based, so its methods map to
 * the native vtable in declaration order and must not be reordered.
 */
using System; 
using System.Runtime.InteropServices; 
using System.Windows.Forms; 

namespace System.Runtime.InteropServices.ComTypes {
    /// <summary>
    /// Specifies which members of a file descriptor are valid.
    /// </summary>
    [Flags]
    public enum FD_FLAGS : uint {
        /// <summary>
        /// Each flag is a single bit, so flags combine with OR; for example FD_ATTRIBUTES |
        /// FD_FILESIZE gives 0x44.
        /// </summary>
        FD_CLSID = 0x00000001,
        FD_SIZEPOINT = 0x00000002,
        FD_ATTRIBUTES = 0x00000004,
        FD_CREATETIME = 0x00000008,
        FD_ACCESSTIME = 0x00000010,
        FD_WRITESTIME = 0x00000020,
        FD_FILESIZE = 0x00000040,
        FD_PROGRESSUI = 0x00004000,
        FD_LINKUI = 0x00008000,
        /// <summary>
        /// These aliases share the values of their prefixed members, so either name tests the same
        /// bit.
        /// </summary>
        ATTRIBUTES = FD_ATTRIBUTES,
        FILESIZE = FD_FILESIZE,
        PROGRESSUI = FD_PROGRESSUI,
    }

    /// <summary>
    /// Allows a data object to support asynchronous data extraction.
    /// </summary>
    [ComImport]
    [Guid("3D8B0590-F691-11d2-8EA9-006097DF5BD4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAsyncOperation {
        /// <summary>
        /// PreserveSig returns the raw HRESULT as an int instead of throwing on failure, so callers
        /// must check it.
        /// </summary>
        [PreserveSig]
        int SetAsyncMode([MarshalAs(UnmanagedType.VariantBool)] bool DoOpAsync);
        /// <summary>
        /// VariantBool marshals the out value as a VARIANT_BOOL rather than a four-byte BOOL.
        /// </summary>
        [PreserveSig]
        int GetAsyncMode([MarshalAs(UnmanagedType.VariantBool)] out bool IsOpAsync);
        [PreserveSig]
        int StartOperation(IBindCtx bcReserved);
        [PreserveSig]
        int InOperation([MarshalAs(UnmanagedType.VariantBool)] out bool InAsyncOp);
        [PreserveSig]
        int EndOperation(uint hResult, IBindCtx bcReserved, DragDropEffects Effects);
    }
}
