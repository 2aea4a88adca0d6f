using Newtonsoft.Json;
using IxlaTra.Common;
using System.IO;
using System.Linq;
using UnityEngine;

namespace IxlaTra.UI
{
    /// <summary>
    /// Holds the preferences that are loaded at startup and saved back to the settings file as
    /// JSON.
    /// </summary>
    class SettingsManager : Singleton<SettingsManager>
    {
        public class AppSettings
        {
            public string Language { get; set; }
            /// <summary>
            /// Nullable so that a value absent from the file stays null instead of a default, which
            /// marks setup as incomplete.
            /// </summary>
            public FontsizeSetting? Fontsize { get; set; }
            public int? ColorschemeID { get; set; }
        }

        /// <summary>
        /// Null until Start has run, true only when all three preferences were read from the file.
        /// </summary>
        public bool? IsInitialized { get; private set; }

        /// <summary>
        /// App Settings might be set to default, if no serialied settings could be loaded.
        /// If settings are not initialized, a settings menu should be displayed to finalize inistialization
        /// </summary>
        public AppSettings Settings { get; private set; }
        
        public void Start()
        {
            // Load settings from file, if any
            if (File.Exists(PathHelper.SettingsFilePath))
            {
                var settingsString = File.ReadAllText(PathHelper.SettingsFilePath);
                this.Settings = JsonConvert.DeserializeObject<AppSettings>(settingsString) ?? new AppSettings();
                this.IsInitialized = true;
                // Each preference found is applied on its own, even when the others are missing.
                if (this.Settings.Language != null)
                {
                    Singleton<LanguageManager>.Instance.CurrentLanguageKey = this.Settings.Language;
                }
                if (this.Settings.ColorschemeID != null)
                {
                    Singleton<UIColorSchemeManager>.Instance.SetUiColorScheme(this.Settings.ColorschemeID.Value);
                }

                if (this.Settings.Fontsize != null)
                {
                    Singleton<FontsizeManager>.Instance.CurrentFontsizeSetting = this.Settings.Fontsize.Value;
                }

                // If any setting is missing, settings menu needs to be displayed
                if (this.Settings.Language == null || this.Settings.ColorschemeID == null || this.Settings.Fontsize == null)
                {
                    this.IsInitialized = false;
                }
            }
            // If no settings file has been found, default Settings object will be created. 
            else
            {
                this.Settings = new AppSettings();
                this.IsInitialized = false;
            }
        }

        /// <summary>
        /// Writes the whole object, replacing the file; null preferences are saved as null and flag
        /// setup again on the next start.
        /// </summary>
        public void PersistSettings()
        {
            var settingsString = JsonConvert.SerializeObject(this.Settings);
            File.WriteAllText(PathHelper.SettingsFilePath, settingsString);
        }
    }
}
