using System;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication
{
	/// <summary>
	/// Holds a copy of a message data block in unmanaged memory.
	/// </summary>
	public class CtxMessage
	{
		public int     code = 0;	// code of message from MessageCode
		public IntPtr  data = IntPtr.Zero;	// pointer to block of data
		public int     len = 0;		// length of data
		
  	    /// <summary>
		/// Initializes a new <see cref="CtxMessage"/> instance.
		/// </summary>
		/// <param name="code">code of message</param>
		/// <param name="data">pointer to data to be copied</param>
		/// <param name="len">length of data</param>
		public CtxMessage(int code, IntPtr data, Int32 len)
		{
			this.code     = code;			
			this.len      = len;
			// Own copy, so the caller may release the source block once the constructor returns.
			this.data     = Marshal.AllocHGlobal(len);
			byte[] byte_data = new byte[len];
			Marshal.Copy(data, byte_data, 0, (len));
			Marshal.Copy(byte_data , 0 , this.data , len );
		}

		~CtxMessage()
		{
			// The block belongs to this instance; callers must not free data themselves.
			Marshal.FreeHGlobal(data);
		}
	}

}
