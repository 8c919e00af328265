using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;

namespace System.Windows.Forms {
    /// <summary>
    /// Asks a handler for the descriptors of the files a data object offers; the handler fills in
    /// FileDescriptors or sets Cancel.
    /// </summary>
    public class RequestFileGroupDescriptorEventArgs : CancelEventArgs {
        private FILEDESCRIPTOR[] fileDescriptors;

        public FILEDESCRIPTOR[] FileDescriptors {
            get { return fileDescriptors; }
            set { fileDescriptors = value; }
        }
    }
}
