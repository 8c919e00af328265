/*
 * Extends an asynchronous data object so that drag-and-drop and clipboard consumers see virtual
 * files. It always lists the ANSI and Unicode file-descriptor formats and the file-contents
 * format, and it builds their data on demand through two events. For a descriptor request,
 * RequestFileGroupDescriptor supplies the file list, which is packed into a FILEGROUPDESCRIPTOR
 * byte image. For a contents request, RequestFileContents supplies a stream for the file index
 * taken from the FORMATETC saved by the COM GetData entry point. Every other format falls through
 * to the base class.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BELNEZO.Core.EFS
{
    [ClassInterface(ClassInterfaceType.None)]
    public class EFSDataObject : AsyncDataObject, System.Runtime.InteropServices.ComTypes.IDataObject
    {
        private object tag;

        /// <summary>
        /// Raised for each descriptor request. A handler fills FileDescriptors or sets Cancel. A
        /// cancelled, null or empty result makes the request fall through to the base data.
        /// </summary>
        public event EventHandler<RequestFileGroupDescriptorEventArgs> RequestFileGroupDescriptor;
        /// <summary>
        /// Raised for a file-contents request with the requested file index. The handler's
        /// FileStream is returned as it is, even when null.
        /// </summary>
        public event EventHandler<RequestFileContentsEventsArgs> RequestFileContents;

        public EFSDataObject()
        {
            tag = null;
        }

        public EFSDataObject(System.Runtime.InteropServices.ComTypes.IDataObject data)
            : base(data)
        {
            tag = null;
        }

        public EFSDataObject(string format, object data)
            : base(format, data)
        {
            tag = null;
        }

        /// <summary>
        /// These formats are appended to whatever the base reports, so all three are always listed
        /// and always reported present, whether or not a handler is attached.
        /// </summary>
        private string[] dataFileFormats = new string[] 
        {
            ClipboardFormats.FileDescriptorA,
            ClipboardFormats.FileDescriptorW,
            ClipboardFormats.FileContents
        };

        /// <summary>
        /// Holds the last FORMATETC received through the COM GetData. Only its lindex is read, by
        /// the FileContents branch, to tell which file is being asked for.
        /// </summary>
        FORMATETC formatGetData;

        private delegate void GetDataDelegate(ref FORMATETC format, out STGMEDIUM medium);

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        void System.Runtime.InteropServices.ComTypes.IDataObject.GetData(ref FORMATETC format, out STGMEDIUM medium)
        {
            // Saved before dispatch so the FileContents branch of GetData(string, bool) can pass
            // lindex to the handler.
            formatGetData = format;
            // Builds a delegate to the IDataObject.GetData implementation of the runtime type's
            // direct base class, using an uninitialized instance of that class only to resolve the
            // method. The call below rebinds that method to this object and invokes it, so the
            // base implementation runs with this instance's state.
            GetDataDelegate GetDataInvitation = new GetDataDelegate(((System.Runtime.InteropServices.ComTypes.IDataObject)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(base.GetType().BaseType)).GetData);
            if (GetDataInvitation == null)
            {
                Marshal.ThrowExceptionForHR(unchecked((int)0x80004001));
            }
            ((GetDataDelegate)Delegate.CreateDelegate(typeof(GetDataDelegate), this, GetDataInvitation.Method))(ref format, out medium);
        }

        public override string[] GetFormats()
        {
            return GetFormats(true);
        }

        public override string[] GetFormats(bool autoConvert)
        {
            List<string> fmts = new List<string>(); 
            // Base formats come first. The three file formats follow without de-duplication, so a
            // format the base already reports appears twice.
            string[] formats = base.GetFormats(autoConvert);

            if (formats != null)
            {
                fmts.AddRange(formats);
            }
            if (dataFileFormats != null)
            {
                fmts.AddRange(dataFileFormats);
            }

            return fmts.ToArray();
        }

        public override bool GetDataPresent(string format, bool autoConvert)
        {
            // The base is checked first. A format not found there is matched against the three
            // file formats by exact, case-sensitive comparison.
            if (base.GetDataPresent(format, autoConvert))
            {
                return true;
            }

            foreach (string fmt in dataFileFormats)
            {
                if (format.Equals(fmt))
                {
                    return true;
                }
            }
            return false;
        }

        public override object GetData(string format, bool autoConvert)
        {
            // The ANSI and Unicode branches are identical except for the descriptor struct types.
            // If the handler cancels or supplies no descriptors, control leaves the if chain and
            // base.GetData answers instead.
            if (String.Equals(format, ClipboardFormats.FileDescriptorA))
            {
                RequestFileGroupDescriptorEventArgs args = new RequestFileGroupDescriptorEventArgs();
                OnRequestFileGroupDescriptor(args);

                if (!args.Cancel && args.FileDescriptors != null && args.FileDescriptors.Length > 0)
                {
                    FILEGROUPDESCRIPTORA Fgd = new FILEGROUPDESCRIPTORA();
                    Fgd.info.cItems = (uint)args.FileDescriptors.Length;
                    Fgd.fgd = new FILEDESCRIPTORA[Fgd.info.cItems];
                    int I;
                    for (I = 0; I < args.FileDescriptors.Length; I++)
                    {
                        Fgd.fgd[I] = args.FileDescriptors[I].ToFILEDESCRIPTORA();
                    }
                    // The unmanaged buffer holds the group header followed by the descriptors back
                    // to back, so GetSize must cover the header plus cItems descriptors. For two
                    // files, the writes land at offset 0 (header), then at the header size, then
                    // at the header size plus one descriptor size.
                    int sizeOfFgd = Fgd.GetSize();
                    IntPtr ptr = Marshal.AllocHGlobal(sizeOfFgd);
                    byte[] bytes = new byte[sizeOfFgd];
                    int offset = 0;
                    Marshal.StructureToPtr(Fgd.info, ptr, true);
                    offset += Marshal.SizeOf(Fgd.info);
                    for (int i = 0; i < Fgd.info.cItems; ++i)
                    {
                        Marshal.StructureToPtr(Fgd.fgd[i], new IntPtr(ptr.ToInt64() + offset), true);
                        offset += Marshal.SizeOf(Fgd.fgd[i]);
                    }
                    // The packed bytes are copied into managed memory and the unmanaged block is
                    // freed, so the returned MemoryStream owns its data.
                    Marshal.Copy(ptr, bytes, 0, sizeOfFgd);
                    Marshal.FreeHGlobal(ptr);
                    ptr = IntPtr.Zero;

                    return new MemoryStream(bytes);
                }
            }
            else if (string.Equals(format, ClipboardFormats.FileDescriptorW))
            {
                RequestFileGroupDescriptorEventArgs args = new RequestFileGroupDescriptorEventArgs();
                OnRequestFileGroupDescriptor(args);

                if (!args.Cancel && args.FileDescriptors != null && args.FileDescriptors.Length > 0)
                {
                    FILEGROUPDESCRIPTORW Fgd = new FILEGROUPDESCRIPTORW();
                    Fgd.info.cItems = (uint)args.FileDescriptors.Length;
                    Fgd.fgd = new FILEDESCRIPTORW[Fgd.info.cItems];
                    int I;
                    for (I = 0; I < args.FileDescriptors.Length; I++)
                    {
                        Fgd.fgd[I] = args.FileDescriptors[I].ToFILEDESCRIPTORW();
                    }
                    int sizeOfFgd = Fgd.GetSize();
                    IntPtr ptr = Marshal.AllocHGlobal(sizeOfFgd);
                    byte[] bytes = new byte[sizeOfFgd];
                    int offset = 0;
                    Marshal.StructureToPtr(Fgd.info, ptr, true);
                    offset += Marshal.SizeOf(Fgd.info);
                    for (int i = 0; i < Fgd.info.cItems; ++i)
                    {
                        Marshal.StructureToPtr(Fgd.fgd[i], new IntPtr(ptr.ToInt64() + offset), true);
                        offset += Marshal.SizeOf(Fgd.fgd[i]);
                    }
                    Marshal.Copy(ptr, bytes, 0, sizeOfFgd);
                    Marshal.FreeHGlobal(ptr);
                    ptr = IntPtr.Zero;

                    return new MemoryStream(bytes);
                }
            }
            else if (string.Equals(format, ClipboardFormats.FileContents))
            { 
                // lindex from the saved FORMATETC selects the file. If no COM GetData call came
                // first, the struct is still default and lindex is 0.
                RequestFileContentsEventsArgs args = new RequestFileContentsEventsArgs(formatGetData.lindex);
                OnRequestFileContents(args);
                
                return args.FileStream;
            }

            return base.GetData(format, autoConvert);
        }

        public object Tag
        {
            get
            {
                return tag;
            }
            set
            {
                if (tag != value)
                {
                    tag = value;
                }
            }
        }

        public virtual int SetDragLoopMode(bool doDragLoop)
        {
            // Stores the flag as an int, 1 or 0, under the InDragLoop format. The return value is
            // always 0.
            this.SetData(ClipboardFormats.InDragLoop, doDragLoop ? 1 : 0);
            return 0;
        }

        /// <summary>
        /// Returns true only when the InDragLoop data is a boxed int other than zero. Missing data
        /// or any other type reads as false.
        /// </summary>
        public virtual bool InDragLoop()
        {
            bool inDragLoop = false;
            object o = GetData(ClipboardFormats.InDragLoop);
            if (o != null)
            {
                if (o is int && ((int)o) != 0)
                {
                    inDragLoop = true;
                }
            }
            return inDragLoop;
        }

        private void OnRequestFileGroupDescriptor(RequestFileGroupDescriptorEventArgs args)
        {
            // With no subscriber, the event args stay as constructed and the caller's checks
            // decide the outcome.
            if (RequestFileGroupDescriptor != null)
            {
                RequestFileGroupDescriptor(this, args);
            }
        }

        private void OnRequestFileContents(RequestFileContentsEventsArgs args)
        {
            if (RequestFileContents != null)
            {
                RequestFileContents(this, args);
            }
        }
    }
}
