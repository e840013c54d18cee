using System.Configuration;

namespace SeviceLayer
{
    /// <summary>Reads the program's app.config appSettings.</summary>
    public static class SettingsHelper
    {
        /// <summary>The value of the key, or null when it is not set.</summary>
        public static string ReadSetting(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
