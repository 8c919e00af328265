using System;

namespace BELNEZO.Communication
{
    /// <summary>
    /// Defines new connection type states
    /// </summary>
    [Serializable]
    public enum CtxStates:int
    {
        /// <summary>
        /// Connection is opened
        /// </summary>
        Open = 1,
        /// <summary>
        /// Probe on
        /// </summary>
        Probe,
        /// <summary>
        /// Connection established and remote side responded properly
        /// </summary>
        Connect,
        /// <summary>
        /// Connection is closed
        /// </summary>
        Close,
        /// <summary>
        /// Remote side seems to be unresponsive, so connection should be restarted
        /// </summary>
        Restart,
        /// <summary>
        /// Send, Recieve and Async follow Restart, so their values are 6, 7 and 8. Error is 9.
        /// </summary>
        Send,
        Recieve,
        Async,
        /// <summary>
        /// Invalid data block detected on reception
        /// </summary>
        Error        
    }
}
