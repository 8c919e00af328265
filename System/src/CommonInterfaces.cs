namespace CommonInterfaces
{
    /// <summary>
    /// What a running Device Manager publishes over .NET Remoting: a second start brings its
    /// window to the front, and the Emulator reads the debugging settings.
    /// </summary>
    public interface IMainFormActivator
    {
        /// <summary>
        /// Brings the running instance's main window to the front.
        /// </summary>
        void OnOtherInstance();

        /// <summary>
        /// The port the Device Manager listens on for the KDP agent.
        /// </summary>
        int Port { get; }

        /// <summary>
        /// The verbose level passed to the KDP agent.
        /// </summary>
        int KdpVerboseLevel { get; }

        /// <summary>
        /// Whether the phone's VM runs several MIDlets at once.
        /// </summary>
        bool MVMMode { get; }
    }
}
