/*
 * Typed, user-scoped proxy settings: a flag saying whether to use a proxy, plus its scheme, host
 * and port. Each property reads and writes the base class's indexer under its own name. Default is
 * the one shared instance.
 */
namespace FenriVo.Updater.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is synchronized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User scope keeps a separate value per user. Until one is saved, the flag reads False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Proxy_UseProxy
        {
            get { return ((bool)(this["Proxy_UseProxy"])); }
            set { this["Proxy_UseProxy"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Proxy_Scheme
        {
            get { return ((string)(this["Proxy_Scheme"])); }
            set { this["Proxy_Scheme"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Proxy_Host
        {
            get { return ((string)(this["Proxy_Host"])); }
            set { this["Proxy_Host"] = value; }
        }

        /// <summary>
        /// The port is kept as a string, empty by default, so a caller must parse it and handle the
        /// empty case.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Proxy_Port
        {
            get { return ((string)(this["Proxy_Port"])); }
            set { this["Proxy_Port"] = value; }
        }
    }
}
