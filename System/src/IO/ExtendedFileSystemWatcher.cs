namespace System.IO {
    /// <summary>
    /// A <see cref="FileSystemWatcher"/> that carries an object of the caller's choice.
    /// </summary>
    public class ExtendedFileSystemWatcher : FileSystemWatcher {
        private object tag;

        public object Tag {
            get { return tag; }
            set { tag = value; }
        }
    }
}
