using System.Configuration;
using System.Xml;

namespace BELNEZO.DeviceManager.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsLoaded += this.SettingsLoadedEventHandler;
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        /// <summary>
        /// Mono's settings provider keeps the indentation of user.config as whitespace nodes in
        /// XmlData, where .NET drops them; XmlSettingList expects elements only. The document is
        /// parsed again without them.
        /// </summary>
        private void SettingsLoadedEventHandler(object sender, SettingsLoadedEventArgs e) {
            XmlDocument xmlData = this.XmlData;
            if (xmlData != null) {
                XmlDocument document = new XmlDocument();
                document.LoadXml(xmlData.OuterXml);
                this.XmlData = document;
            }
        }
        
        /// <summary>
        /// Mono's settings provider writes a user setting only if it was assigned since it was
        /// loaded; a value that is only read, or an XmlData changed in place as SS.GetUserSetting
        /// does, is saved empty. Assigning each user setting to itself before the save writes
        /// their current values.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            foreach (SettingsProperty property in this.Properties) {
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null) {
                    this[property.Name] = this[property.Name];
                }
            }
        }
    }
}
