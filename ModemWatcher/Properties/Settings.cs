namespace ModemWatcher.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the one shared instance so that reads and writes from several threads
        /// go through a lock; Default always returns this instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The modem's address.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string Modem_TCPIP
        {
            // The key must match the property name exactly; an unknown key makes the indexer
            // throw. A set value lives in memory only until Save is called, and is stored per
            // user.
            get { return ((string)(this["Modem_TCPIP"])); }
            set { this["Modem_TCPIP"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23")]
        public int Modem_Port
        {
            // The stored value is boxed as an int, so the cast unboxes it. The setter takes any
            // int, with no check on the port range.
            get { return ((int)(this["Modem_Port"])); }
            set { this["Modem_Port"] = value; }
        }

        /// <summary>
        /// The modem's factory password.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1234")]
        public string Modem_PW
        {
            get { return ((string)(this["Modem_PW"])); }
            set { this["Modem_PW"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseADSLAutoRestart
        {
            // Defaults to False, so auto restart stays off until the user turns it on and the
            // settings are saved.
            get { return ((bool)(this["UseADSLAutoRestart"])); }
            set { this["UseADSLAutoRestart"] = value; }
        }

        /// <summary>
        /// Minutes a line may stay down before it is reset.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ADSLAutoRestartPeriod_Min
        {
            // Nothing here bounds the value, so zero or a negative number is accepted as given.
            get { return ((int)(this["ADSLAutoRestartPeriod_Min"])); }
            set { this["ADSLAutoRestartPeriod_Min"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimiseToTray
        {
            get { return ((bool)(this["MinimiseToTray"])); }
            set { this["MinimiseToTray"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimiseOnClose
        {
            get { return ((bool)(this["MinimiseOnClose"])); }
            set { this["MinimiseOnClose"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimiseOnRun
        {
            get { return ((bool)(this["MinimiseOnRun"])); }
            set { this["MinimiseOnRun"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RunAtStartup
        {
            get { return ((bool)(this["RunAtStartup"])); }
            set { this["RunAtStartup"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckForUpdates
        {
            get { return ((bool)(this["CheckForUpdates"])); }
            set { this["CheckForUpdates"] = value; }
        }
    }
}
