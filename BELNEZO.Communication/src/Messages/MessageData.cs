using System;
using System.Runtime.InteropServices;

namespace BELNEZO.Communication.Messages
{
	/// <summary>
	/// Contains a pointer to heap memory.
	/// Allocated in constructor by AllocHGlobal.
	/// Data pointer can be obtained by operator of converting to IntPtr.
	/// Heap is freed by desctructor.
	/// </summary>
	public class MessageData
	{
        #region Data
        /// <summary>
        /// Stores length of memory fragment.
        /// </summary>
        private int dataLength;

        /// <summary>
        /// Stores pointer to memory fragment.
        /// </summary>
        private IntPtr dataHGlobal = IntPtr.Zero;
        #endregion // Data

		#region ctor/dtor

		/// <summary>
		/// Allocates memory for message data. Fills memory with zero.
		/// </summary>
		/// <param name="DataLength">Length of memory to be allocated in bytes.</param>
		public MessageData(int DataLength)
		{
			if (DataLength>0)
			{
				// Save DataLength to member variable.
				this.dataLength = DataLength;

				// Allocate memory.
				dataHGlobal = Marshal.AllocHGlobal(dataLength);

				// Fill memory with zeros.
				for (long i=dataHGlobal.ToInt64(); i<dataHGlobal.ToInt64()+dataLength; i++)
				{
					Marshal.WriteByte((IntPtr)i, 0);
				}
			}
		}


		/// <summary>
		/// Frees allocated data.
		/// </summary>
		~MessageData()
		{
			CleanUp();
		}

		#endregion // ctor/dtor

		#region callable methods

		/// <summary>
		/// Frees data pointer. May Be called safely many times.
		/// </summary>
		public void CleanUp()
		{
			if (dataHGlobal != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(dataHGlobal);
			}

			// Set member data to default values.
			dataLength  = 0;
			dataHGlobal = IntPtr.Zero;
		}


		/// <summary>
		/// Gets data pointer.
		/// </summary>
		/// <returns>Pointer to data.</returns>
		public IntPtr ToIntPtr()
		{
			return dataHGlobal;
		}


		/// <summary>
		/// Converts class to data pointer.
		/// </summary>
		/// <param name="msgdata">Object to be converted.</param>
		/// <returns>Pointer to data.</returns>
		public static implicit operator IntPtr(MessageData msgdata)
		{
			return msgdata.ToIntPtr();
		}

		#endregion // callable methods
	}
}
