/*
 * Event arguments that ask a handler for one file's contents. FileDescriptorIndex is fixed at
 * construction and says which file descriptor is meant. FileStream starts null, and the handler
 * can set it to supply the data.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
#endregion

namespace System.Windows.Forms
{
	/// <summary>
	/// Summary description for RequestFileContentsEventsArgs.
	/// </summary>
	public class RequestFileContentsEventsArgs : EventArgs 
	{
		#region Constructors
		public RequestFileContentsEventsArgs(
			int FileDescriptorIndex
			) 
		{
			this.fileStream = null;
			fileDescriptorIndex = FileDescriptorIndex;
		}
		#endregion 
		#region Private Vars
		private int fileDescriptorIndex;
		private MemoryStream fileStream;
		#endregion
		#region Public methods
		public MemoryStream FileStream
		{
			get { return fileStream; }
			set { fileStream = value; }
		}
		public int FileDescriptorIndex
		{
			get { return fileDescriptorIndex; }
		}
        #endregion
    }
}
