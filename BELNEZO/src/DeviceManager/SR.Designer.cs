namespace BELNEZO.DeviceManager {
    internal sealed class SR : BELNEZO.DeviceManager.Properties.Resources {
        internal static string GetString(string text, params object[] args) {
            return string.Format(text, args);
        }
    }
}
