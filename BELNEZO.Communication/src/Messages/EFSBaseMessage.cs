/*
 * Shared base for the EFS messages, supplying the character set used to size, write and read file
 * names.
 */
using System.Text;

namespace BELNEZO.Communication.Messages
{
	public abstract class EFSBaseMessage : AbstractMessage
	{
		/// <summary>
		/// Character encoding of filenames
		/// </summary>
		public virtual System.Runtime.InteropServices.CharSet CharSet
		{
			get
			{
				// Falls back to Ansi when there is no connection, no device info, or the device
				// reports CharSet.None.
				System.Runtime.InteropServices.CharSet currentCharset = System.Runtime.InteropServices.CharSet.None;
				if (this.connection != null && this.connection.DeviceInfo != null)
				{
					currentCharset = this.connection.DeviceInfo.Encoding;
				}
				return currentCharset == System.Runtime.InteropServices.CharSet.None ? System.Runtime.InteropServices.CharSet.Ansi : currentCharset;
			}
		}

		public EFSBaseMessage()
			: base()	 
		{
		}

		public EFSBaseMessage(BELNEZO.Communication.IConnectionCtx connection)
			: base(connection)
		{
		}
	}
}
