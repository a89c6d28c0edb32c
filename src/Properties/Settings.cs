using System.Configuration;

namespace ScreenSharp.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider writes a setting that still holds its default as an empty
        /// value, which reads back empty; each setting is given its own value before saving, so
        /// every one is written.
        /// </summary>
        public Settings()
        {
            SettingsSaving += (sender, e) =>
            {
                foreach (SettingsProperty property in Properties)
                    this[property.Name] = this[property.Name];
            };
        }
    }
}
