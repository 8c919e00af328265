// Stand-in for ComponentAce ZipForge (the zip component): only what the Device Manager calls,
// written from its callers. Archives are opened and read by System.IO.Compression.
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using ComponentAce.Compression.Archiver;
using CompressionLevel = ComponentAce.Compression.Archiver.CompressionLevel;

namespace ComponentAce.Compression.Archiver
{
    public enum CompressionLevel { Fastest }

    public enum CompressionMethod { Deflate }

    public enum EncryptionAlgorithm { None }

    public enum SpanningMode { None }

    public enum Zip64Mode { Auto }
}

namespace ComponentAce.Compression.ZipForge
{
    /// <summary>
    /// One zip archive on disk, named by FileName. OpenArchive opens it; ExtractFiles writes the
    /// entries whose names match a mask below BaseDir, keeping their folders.
    /// </summary>
    public class ZipForge : Component
    {
        private ZipArchive archive;

        /// <summary>True while an archive is open. Setting false closes it.</summary>
        public bool Active
        {
            get { return archive != null; }
            set
            {
                if (value && archive == null)
                    OpenArchive(FileMode.Open);
                else if (!value)
                    CloseArchive();
            }
        }

        public string BaseDir { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;

        // Options the designer sets. The archives read here are plain deflate ones, so they
        // are kept but change nothing.
        public CompressionLevel CompressionLevel { get; set; }
        public CompressionMethod CompressionMethod { get; set; }
        public int CompressionMode { get; set; }
        public EncryptionAlgorithm EncryptionAlgorithm { get; set; }
        public bool ExtractCorruptedFiles { get; set; }
        public bool InMemory { get; set; }
        public bool OpenCorruptedArchives { get; set; }
        public string Password { get; set; }
        public string SFXStub { get; set; }
        public SpanningMode SpanningMode { get; set; }
        public bool StoreNTFSTimeStamps { get; set; }
        public string TempDir { get; set; }
        public bool UnicodeFilenames { get; set; }
        public Zip64Mode Zip64Mode { get; set; }

        /// <summary>
        /// Opens FileName with the given mode, closing any archive opened before. FileMode.Open
        /// reads an existing archive; the other modes open it for update.
        /// </summary>
        public void OpenArchive(FileMode mode)
        {
            CloseArchive();
            var stream = new FileStream(FileName, mode, mode == FileMode.Open ? FileAccess.Read : FileAccess.ReadWrite);
            try
            {
                archive = new ZipArchive(stream, mode == FileMode.Open ? ZipArchiveMode.Read : ZipArchiveMode.Update);
            }
            catch
            {
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Extracts every file whose name matches the mask (* and ?; "*.*" means every file) to
        /// BaseDir, creating folders and overwriting files already there.
        /// </summary>
        public void ExtractFiles(string fileMask)
        {
            if (archive == null)
                throw new InvalidOperationException("The archive is not open.");

            string pattern = fileMask == "*.*" ? "*" : fileMask;
            var match = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                                  RegexOptions.IgnoreCase);
            string baseDir = Path.GetFullPath(BaseDir);
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                string relative = entry.FullName.Replace('\\', '/');
                string target = Path.GetFullPath(Path.Combine(baseDir, relative));

                if (relative.EndsWith("/"))
                {
                    Directory.CreateDirectory(target);
                    continue;
                }
                if (!match.IsMatch(entry.Name))
                    continue;

                Directory.CreateDirectory(Path.GetDirectoryName(target));
                entry.ExtractToFile(target, true);
            }
        }

        private void CloseArchive()
        {
            if (archive != null)
            {
                archive.Dispose();
                archive = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CloseArchive();
            base.Dispose(disposing);
        }
    }
}
