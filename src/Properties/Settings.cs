using System.ComponentModel;
using System.Configuration;

namespace VirtualCamera.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        /// <summary>
        /// Mono's settings provider writes an empty value for a setting that still holds its
        /// default, and that empty value is read back on the next start. Assigning each loaded
        /// value to itself makes the provider write its text.
        /// </summary>
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            foreach (SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
        }
    }
}
