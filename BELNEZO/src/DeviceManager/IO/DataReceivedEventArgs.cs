/*
 * Wraps a byte array of received data as event arguments for handlers to read.
 */
using System;

namespace BELNEZO.DeviceManager.IO
{
    public class DataReceivedEventArgs : EventArgs
    {
        // data read
        private readonly byte[] data;
        public DataReceivedEventArgs(byte[] data)
        {
            // Stores the caller's array, not a copy, so later changes to it show through Data.
            this.data = data;
        }
        public byte[] Data
        {
            get { return data; }
        }
    }
}
