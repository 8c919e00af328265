/*
 * Holds the state of one file transfer: source and destination paths, an open stream, a total size
 * and a progress offset that the caller advances, plus an opaque caller object. Size starts as the
 * stream's length (0 when no stream is given) and can be replaced later through SetSize.
 */
using System.IO;

namespace BELNEZO.Core.EFS
{
	public class EFSFileOperation
	{
		private uint handle;
		private string sourcePath; // source
		private string destinationPath; // dest
		private FileStream stream;
		private uint size;
		private uint offset;
		private object userState;

		public EFSFileOperation(string sourcePath, string destinationPath, FileStream stream, object userState)
		{
			// The handle is this object's hash code cast to uint, fixed for the life of the
			// operation.
			this.handle = (uint)GetHashCode();

			this.sourcePath = sourcePath;
			this.destinationPath = destinationPath;
			this.stream = stream;
			this.size = (uint)((stream != null) ? stream.Length : 0);
			this.offset = 0;
			this.userState = userState;
		}

		public uint Handle
		{
			get { return handle; }
		}
		public string SourcePath
		{
			get { return sourcePath; }
		}
		public string DestinationPath
		{
			get { return destinationPath; }
		}
		public FileStream Stream
		{
			get { return stream; }
		}
		public uint Size
		{
			get { return size; }
		}
		public uint Offset
		{
			get { return offset; }
			set
			{
				if (offset != value)
				{
					this.offset = value;
				}
			}
		}
		public object UserState
		{
			get { return userState; }
		}
		public void SetSize(uint size)
		{
			this.size = size;
		}
	}
}
