using System.Configuration;

namespace PMTool.Properties
{
    /// <summary>The program's settings; their defaults are in app.config.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>The one instance the program uses.</summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>The base URL of the REST server, read by every service when it is made.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://localhost:5080")]
        public string BaseApiUrl
        {
            get { return (string)this["BaseApiUrl"]; }
            set { this["BaseApiUrl"] = value; }
        }
    }
}
