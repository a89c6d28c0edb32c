namespace ScreenSharp.Properties
{
    /// <summary>
    /// The user's settings, stored in user.config by the settings provider and saved on exit.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoOpenPath
        {
            get { return ((string)(this["AutoOpenPath"])); }
            set { this["AutoOpenPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("png")]
        public string AutoSaveFormat
        {
            get { return ((string)(this["AutoSaveFormat"])); }
            set { this["AutoSaveFormat"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoSavePath
        {
            get { return ((string)(this["AutoSavePath"])); }
            set { this["AutoSavePath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSaveDir
        {
            get { return ((string)(this["LastSaveDir"])); }
            set { this["LastSaveDir"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForUpdates
        {
            get { return ((bool)(this["CheckForUpdates"])); }
            set { this["CheckForUpdates"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CopyToClipboard
        {
            get { return ((bool)(this["CopyToClipboard"])); }
            set { this["CopyToClipboard"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PlaySounds
        {
            get { return ((bool)(this["PlaySounds"])); }
            set { this["PlaySounds"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TopMost
        {
            get { return ((bool)(this["TopMost"])); }
            set { this["TopMost"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseColorMask
        {
            get { return ((bool)(this["UseColorMask"])); }
            set { this["UseColorMask"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MainFormPos
        {
            get { return ((global::System.Drawing.Point)(this["MainFormPos"])); }
            set { this["MainFormPos"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color MaskColor
        {
            get { return ((global::System.Drawing.Color)(this["MaskColor"])); }
            set { this["MaskColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GreenYellow")]
        public global::System.Drawing.Color OutlineColor
        {
            get { return ((global::System.Drawing.Color)(this["OutlineColor"])); }
            set { this["OutlineColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024, 768")]
        public global::System.Drawing.Size MaxPreviewSize
        {
            get { return ((global::System.Drawing.Size)(this["MaxPreviewSize"])); }
            set { this["MaxPreviewSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int PaintTime
        {
            get { return ((int)(this["PaintTime"])); }
            set { this["PaintTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int SaveFilterIndex
        {
            get { return ((int)(this["SaveFilterIndex"])); }
            set { this["SaveFilterIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SaveModeIndex
        {
            get { return ((int)(this["SaveModeIndex"])); }
            set { this["SaveModeIndex"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int ZoomLevel
        {
            get { return ((int)(this["ZoomLevel"])); }
            set { this["ZoomLevel"] = value; }
        }
    }
}
