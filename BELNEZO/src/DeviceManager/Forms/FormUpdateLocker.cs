using System;
using System.Windows.Forms;
using BELNEZO.Forms.Pads;

namespace BELNEZO.DeviceManager.Forms
{
	/// <summary>
	/// This class used to disable window updates from current scope
	/// </summary>
	public sealed class FormUpdateLocker:IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="T:FormUpdateLocker"/> class.
		/// </summary>
		/// <param name="window">The window.</param>
		public FormUpdateLocker(IWin32Window window)
		{
			// Windows can lock only one window at a time, so dispose promptly, ideally through a
			// using block.
			NativeMethods.LockWindowUpdate(window.Handle);
		}
		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the
		/// <see cref="T:FormUpdateLocker"/> is reclaimed by garbage collection.
		/// </summary>
		~FormUpdateLocker()
		{
			Dispose(false);
		}
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Stops the finalizer from unlocking again later, when another window may hold the
				// lock.
				GC.SuppressFinalize(this);
			}
			// Passing zero releases whichever window is currently locked.
			NativeMethods.LockWindowUpdate(IntPtr.Zero);
		}
	}
}
