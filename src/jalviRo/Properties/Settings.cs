/*
 * Gives the program one shared, thread-synchronized application settings object through a static
 * property.
 */
namespace jalviRo.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once at type initialization; the Synchronized wrapper guards concurrent access
        /// to its settings values.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            // Every caller gets this same instance, never a new one.
            get {
                return defaultInstance;
            }
        }
    }
}
