using System;
using System.Net.Sockets;

namespace BELNEZO.DeviceManager.IO
{
    /// <summary>
    /// Event arguments for connection established event.
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ConnectedEvent class.
        /// </summary>
        /// <param name="socket">The connected socket that triggered connection
        /// established event.</param>
        public ConnectedEventArgs( Socket socket )
        {
            // The socket is stored as given, with no null check. The field is readonly, so it is
            // fixed after construction.
            this.socket = socket;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the socket used during the connection process.
        /// </summary>
        public Socket Socket
        {
            // This always returns the instance passed to the constructor. Handlers share that
            // socket and do not get a copy.
            get 
            {
                return socket;
            }
        }

        #endregion

        #region Fields

        private readonly Socket socket;

        #endregion
    }
}
