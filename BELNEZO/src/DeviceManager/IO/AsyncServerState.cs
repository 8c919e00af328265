/*
 * Holds the state for one client's asynchronous socket read: the client socket, a 512-byte receive
 * buffer, the accumulated data and the expected message size.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace BELNEZO.DeviceManager.IO
{
	#region Helper classes used to hold state object

	internal class AsyncServerState
	{
		public AsyncServerState()
		{
		}

		public int DataSize = 0;
		public bool DataSizeReceived = false;
		public byte[] Buffer = new byte[512];
		public Socket Client;
		public MemoryStream Data = new MemoryStream();
		public SocketAsyncEventArgs ReadEventArgs = new SocketAsyncEventArgs();
	}
	#endregion
}
