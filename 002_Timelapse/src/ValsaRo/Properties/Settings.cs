/*
 * Keeps the main window's state, size and position, and the splash window's position and size, per
 * user through the .NET application settings system. One shared instance, reached through Default,
 * serves the whole program.
 */
namespace ValsaRo.Properties
{
    /// <summary>
    /// The user's window state and places, kept between runs.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so its settings can be read and written from several
        /// threads.
        /// </summary>
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// User-scoped settings are read from and written to the user's config file. Changes stay
        /// in memory until Save is called on the instance.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Normal")]
        public global::System.Windows.Forms.FormWindowState MyState
        {
            // The indexer returns object, so each getter unboxes the value to its type.
            get { return (global::System.Windows.Forms.FormWindowState)this["MyState"]; }
            set { this["MyState"] = value; }
        }

        /// <summary>
        /// The default text goes through the type's converter, so "1024, 600" becomes a Size of
        /// 1024 by 600, and "0, 0" below becomes the point at the origin.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1024, 600")]
        public global::System.Drawing.Size MySize
        {
            get { return (global::System.Drawing.Size)this["MySize"]; }
            set { this["MySize"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point MyLoc
        {
            get { return (global::System.Drawing.Point)this["MyLoc"]; }
            set { this["MyLoc"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0, 0")]
        public global::System.Drawing.Point SplashLoc
        {
            get { return (global::System.Drawing.Point)this["SplashLoc"]; }
            set { this["SplashLoc"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("300, 200")]
        public global::System.Drawing.Size SplashSize
        {
            get { return (global::System.Drawing.Size)this["SplashSize"]; }
            set { this["SplashSize"] = value; }
        }
    }
}
