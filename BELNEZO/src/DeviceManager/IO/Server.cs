using System;
using System.Net;
using System.Net.Sockets;
using BELNEZO.Core;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.Forms.Pads;

using System.IO;

namespace BELNEZO.DeviceManager.IO
{
    /// <summary>
    /// Represents the server which listens for the Kdp request from the DM.
    /// </summary>
    internal class Server
    {
        /// <summary>
        /// The size of the prefix for the incoming KdpMessage.
        /// </summary>
        private const int PrefixSize = 4;

        /// <summary>
        /// Indicates whether the Server is off or on.
        /// </summary>
        private bool shutdown;

        /// <summary>
        /// Represents the setting tool to use for listening to.
        /// </summary>
        private readonly SettingsTool settingsTool;

        /// <summary>
        /// Represents the socket in which the server uses to listen for the Kdp requests.
        /// </summary>
        private Socket listeningSocket;
        
        /// <summary>
        /// Represents the listening address to use for the socket.
        /// </summary>
        private IPEndPoint listeningAddress;

        /// <summary>
        /// Represents the socket in which Dm connects to.
        /// </summary>
        private Socket clientSocket;

        /// <summary>
        /// Represents a buffer into which the message data is stored.
        /// </summary>
        private byte[] message;

        /// <summary>
        /// Represents the socket event args which are used to accept a connection.
        /// </summary>
        private SocketAsyncEventArgs acceptEvtArgs;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Server"/> class.
        /// </summary>
        public Server()
        {
            settingsTool = ApplicationManager.Tools.GetTool<SettingsTool>();
            acceptEvtArgs = new SocketAsyncEventArgs();
            acceptEvtArgs.Completed += Accept_Completed;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the server accepting connections.
        /// </summary>
        public void Start()
        {
            shutdown = false;
			listeningAddress = new IPEndPoint(IPAddress.Any, settingsTool.KdpPort);
			listeningSocket = new Socket(listeningAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			listeningSocket.Bind(listeningAddress);
            listeningSocket.Listen(1);

            ProcessAccept(acceptEvtArgs);
		}

        /// <summary>
        /// Stops the Server accepting the connection.
        /// </summary>
        public void Stop() 
        {
            shutdown = true;
            if (listeningSocket != null)
			{
                listeningSocket.Close();
			}
            CloseConnection(clientSocket);
        }

        /// <summary>
        /// Sends the specified data.
        /// </summary>
        /// <param name="data">The data to send.</param>
        public void Send(byte[] data)
        {
            try
            {
                clientSocket.Send(data);
            }
            catch
            {
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Processes the accepting of the connection
        /// </summary>
        /// <param name="e">The <see cref="System.Net.Sockets.SocketAsyncEventArgs"/> instance containing the event data.</param>
        private void ProcessAccept(SocketAsyncEventArgs e)
        {
            e.AcceptSocket = null;

            if (!listeningSocket.AcceptAsync(acceptEvtArgs))
            {
                Accept_Completed(null, acceptEvtArgs);
            }
        }

        /// <summary>
        /// Invoked when the accepting of the socket is completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Net.Sockets.SocketAsyncEventArgs"/> instance containing the event data.</param>
        private void Accept_Completed(object sender, SocketAsyncEventArgs e)
        {
			if (e.SocketError != SocketError.Success)
			{
                return;
			}

            clientSocket = e.AcceptSocket;
            AsyncServerState asyncState = new AsyncServerState();
            asyncState.ReadEventArgs.AcceptSocket = clientSocket;
            asyncState.ReadEventArgs.Completed += IO_Completed;
            asyncState.ReadEventArgs.UserToken = asyncState;
            asyncState.Client = clientSocket;
			asyncState.ReadEventArgs.SetBuffer(asyncState.Buffer, 0, asyncState.Buffer.Length);

            OnRaiseConnected(clientSocket);
			if (!clientSocket.ReceiveAsync(asyncState.ReadEventArgs))
			{
                ProcessReceive(asyncState.ReadEventArgs);
			}
        }

        /// <summary>
        /// Invoked when receive or send operation is completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Net.Sockets.SocketAsyncEventArgs"/> instance containing the event data.</param>
        private void IO_Completed(object sender, SocketAsyncEventArgs e)
        {
            switch (e.LastOperation)
            {
                case SocketAsyncOperation.Receive:
                    ProcessReceive(e);
                    break;
                case SocketAsyncOperation.Send:
                    ProcessSend(e);
                    break;
            }
        }

        /// <summary>
        /// Handles the result of the sending the message.
        /// </summary>
        /// <param name="e">The <see cref="System.Net.Sockets.SocketAsyncEventArgs"/> instance containing the event data.</param>
        private void ProcessSend(SocketAsyncEventArgs e)
        {
        }

        /// <summary>
        /// Handles the result of the receiving the message.
        /// </summary>
        /// <param name="e">The <see cref="System.Net.Sockets.SocketAsyncEventArgs"/> instance containing the event data.</param>
        private void ProcessReceive(SocketAsyncEventArgs e)
        {
            AsyncServerState state = e.UserToken as AsyncServerState;
            
			if (e.BytesTransferred <= 0 || e.SocketError != SocketError.Success)
			{
                CloseConnection(e);
			}

            int totalBytes = e.BytesTransferred;
            int offset = 0;
            int dataCount = 0;
            while (totalBytes > 0)
            {
                if (!state.DataSizeReceived)
                {
                    // Get the prefix size first.
                    if (state.Data.Length > 0)
                    {
                        dataCount = Math.Min(PrefixSize - (int)state.Data.Length, totalBytes);
                        state.Data.Write(state.Buffer, offset, dataCount);
                        totalBytes -= dataCount;
                        offset += dataCount;
                    }
                    else
                    {
                        if (totalBytes >= PrefixSize)
                        {
                            state.Data.Write(state.Buffer, offset, PrefixSize);
                            totalBytes -= PrefixSize;
                            offset += PrefixSize;
                        }
                        else
                        {
                            state.Data.Write(state.Buffer, offset, totalBytes);
                            offset += totalBytes;
                            totalBytes = 0;
                        }
                    }

                    if (state.Data.Length == PrefixSize)
                    {
                        byte[] bytes = state.Data.GetBuffer();
                        state.DataSize = (bytes[0] & 0xFF) << 24 | (bytes[1] & 0xFF) << 16 | (bytes[2] & 0xFF) << 8 | bytes[3] & 0xFF; 
                        if (state.DataSize == 1245992784)
                        {
                            LogViewerPad.AddInternalInformationEvent("Server", "Run kdp without -p option.");
                            CloseConnection(e);
                            return;
                        }

                        if (state.DataSize > 1048576)
                        {
                            LogViewerPad.AddInternalInformationEvent("Server", "Message length > 1mb.");
                            CloseConnection(e);
                            return;
                        }

                        if (state.DataSize < PrefixSize)
                        {
                            LogViewerPad.AddInternalInformationEvent("Server", "Message length < prefix size.");
                            CloseConnection(e);
                            return;
                        }

                        message = new byte[state.DataSize];
                        Array.Copy(bytes, message, PrefixSize);
                        state.DataSize -= PrefixSize;
                        state.DataSizeReceived = true;
                        state.Data.Position = 0;
                        state.Data.SetLength(0);
                    }
                    else
                    {
                        if (!state.Client.ReceiveAsync(state.ReadEventArgs))
                        {
                            ProcessReceive(state.ReadEventArgs);
                        }

                        return;
                    }
                }

                if (state.Data.Length + totalBytes >= state.DataSize)
                {
                    dataCount = state.DataSize - (int)state.Data.Length;
                    state.Data.Write(state.Buffer, offset, dataCount);
                    Array.Copy(state.Data.GetBuffer(), 0, message, PrefixSize, (int)state.Data.Length);
                    offset += dataCount;
                    totalBytes -= dataCount;
                    OnRaiseDataReceive(message);
                    state.Data.SetLength(0);
                    state.Data.Position = 0;

                    state.DataSizeReceived = false;
                    state.DataSize = 0;
                    if (totalBytes == 0)
                    {
                        if (!state.Client.ReceiveAsync(state.ReadEventArgs))
                        {
                            ProcessReceive(state.ReadEventArgs);
                        }

                        return;
                    }
                }
                else
                {
                    state.Data.Write(state.Buffer, offset, totalBytes);
                    if (!state.Client.ReceiveAsync(state.ReadEventArgs))
                    {
                        ProcessReceive(state.ReadEventArgs);
                    }

                    totalBytes = 0;
                }
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="e">The <see cref="System.Net.Sockets.SocketAsyncEventArgs"/> instance containing the event data.</param>
        private void CloseConnection(SocketAsyncEventArgs e)
        {
            if (shutdown)
            {
                return;
            }

            AsyncServerState state = e.UserToken as AsyncServerState;

            if (state != null)
            {
                CloseConnection(state.Client);
            }

            ProcessAccept(acceptEvtArgs);
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="socket">The socket.</param>
        private void CloseConnection(Socket socket)
        {
            if (socket != null)
            {
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch(Exception)
                {
                }

                socket.Close();
            }

            OnRaiseDisconnected(shutdown);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when a new connection is made, and the new socket is accepted.
        /// </summary>
        public event EventHandler<ConnectedEventArgs> Connected;

        /// <summary>
        /// Raises the <see cref="E:Connected"/> event.
        /// </summary>
        /// <param name="acceptedSocket">The accepted socket.</param>
        private void OnRaiseConnected(Socket acceptedSocket)
        {
            if (Connected != null)
            {
                Connected(this, new ConnectedEventArgs(acceptedSocket));
            }
        }

        /// <summary>
        /// Raised when the client gets disconnected.
        /// </summary>
        public event EventHandler<ServerDisconnectedEventArgs> Disconnected;

        /// <summary>
        /// Raises the <see cref="E:Disconnected"/> event.
        /// </summary>
        /// <param name="shutdown">If set to <c>true</c> indicates that the server is shutdown.</param>
        private void OnRaiseDisconnected(bool shutdown)
        {
            if (Disconnected != null)
            {
                Disconnected(this, new ServerDisconnectedEventArgs(shutdown));
            }
        }

        /// <summary>
        /// Raised when the Server receives a new message.
        /// </summary>
        public event EventHandler<DataReceivedEventArgs> DataReceived;

        /// <summary>
        /// Raises the <see cref="E:DataReceived"/> event.
        /// </summary>
        /// <param name="data">The data.</param>
        private void OnRaiseDataReceive(byte[] data)
        {
            if (DataReceived != null)
            {
                DataReceived(this, new DataReceivedEventArgs(data));
            }
        }
        #endregion
    }
}
