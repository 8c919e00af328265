namespace BELNEZO.DeviceManager.KDWP.Resources
{
    /// <summary>
    /// Texts shared by the attributes of the KDWP data classes.
    /// </summary>
    internal static class ResourceHelper
    {
        /// <summary>
        /// The property grid category of the command data.
        /// </summary>
        public const string Category = "Command Data";
    }
}
