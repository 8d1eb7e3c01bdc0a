/*
 * Keeps per-user values through ApplicationSettingsBase: each property reads and writes the base
 * indexer under a key that must match its own name, falling back to its DefaultSettingValue when
 * nothing is stored. Default is one shared instance used by every caller. A value set on it stays
 * in memory until Save writes it, and Reload reads the stored copy back, which is how the tests
 * act out a restart.
 */
namespace Jego3DbConvert.Properties
{
    /// <summary>
    /// User settings: the sign-in and the main window's last state.
    /// </summary>
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes through the indexer are
        /// serialized across threads.
        /// </summary>
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string LoginID
        {
            get { return (string)this["LoginID"]; }
            set { this["LoginID"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string LoginPasswd
        {
            get { return (string)this["LoginPasswd"]; }
            set { this["LoginPasswd"] = value; }
        }

        /// <summary>
        /// The default is the text "False"; the base class converts it to the property's bool type
        /// before the getter casts it.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("False")]
        public bool LoginPasswdSaved
        {
            get { return (bool)this["LoginPasswdSaved"]; }
            set { this["LoginPasswdSaved"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string RecentCsID1
        {
            get { return (string)this["RecentCsID1"]; }
            set { this["RecentCsID1"] = value; }
        }

        /// <summary>
        /// The default 0 is the local-to-CS direction, and 1 the reverse, as the main window tests
        /// use them.
        /// </summary>
        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("0")]
        public int RecentConvKind
        {
            get { return (int)this["RecentConvKind"]; }
            set { this["RecentConvKind"] = value; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("")]
        public string RecentFindText
        {
            get { return (string)this["RecentFindText"]; }
            set { this["RecentFindText"] = value; }
        }
    }
}
