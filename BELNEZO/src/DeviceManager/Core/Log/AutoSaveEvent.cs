namespace BELNEZO.DeviceManager.Core.Log
{
    /// <summary>
    /// Describes log events that may cause auto-save operation.
    /// </summary>
    public enum AutoSaveEvent
    {
        /// <summary>
        /// Event triggered when application starts up and initialization is finished;
        /// </summary>
        ApplicationStartFinish = 0,

        /// <summary>
        /// Event triggered when handset is disconnected from phone.
        /// Occurs whenever different software communicates to MR - phone point, connection is established and is then terminated.
        /// </summary>
        HandsetConnectionDisconnection = 2
    }
}
