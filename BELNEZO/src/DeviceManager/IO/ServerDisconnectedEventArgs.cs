using System;

namespace BELNEZO.DeviceManager.IO
{
    /// <summary>
    /// Carried with the server disconnect notice so handlers can tell whether the client asked for
    /// the shutdown.
    /// </summary>
    public class ServerDisconnectedEventArgs : EventArgs
    {
        private readonly bool isSutdown;

        public ServerDisconnectedEventArgs(bool isSutdown)
        {
            // Fixed at construction, so every handler of one event sees the same value.
            this.isSutdown = isSutdown;
        }

        /// <summary>
        /// Gets if the server was shutdown at client request
        /// </summary>
        /// <value><c>true</c> if the server was shutdown at client request; otherwise, <c>false</c>.</value>
        public bool IsSutdown
        {
            get
            {
                return isSutdown;
            }
        }
    }
}
