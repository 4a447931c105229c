/*
 * Supplies the connection string that Database.Fill and Database.Execute use on every call, read
 * from the application's configuration with the attribute's value as fallback.
 */
namespace ModemWatcher.Data.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// A single wrapped instance is shared by all callers, and Synchronized serialises access
        /// to it across threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The database file, beside the program.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=|DataDirectory|ModemWatcher.sdf")]
        public string DatabaseConnectionString
        {
            // Application-scoped, so there is no setter.
            get { return ((string)(this["DatabaseConnectionString"])); }
        }
    }
}
