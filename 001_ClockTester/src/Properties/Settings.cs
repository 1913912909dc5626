/*
 * Extends the partial Settings class with a parameterless constructor and two empty handlers
 * matching the settings changing and saving event signatures.
 */
namespace ClockTester.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// The static Default instance is built through this constructor and wrapped by
        /// Synchronized.
        /// </summary>
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }
    }
}
