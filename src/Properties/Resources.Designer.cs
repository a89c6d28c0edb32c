namespace ScreenSharp.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: button images, sounds and strings.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("ScreenSharp.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AppWindow
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AppWindow"))); }
        }

        internal static global::System.Drawing.Bitmap AppWindowIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AppWindowIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Close
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Close"))); }
        }

        internal static global::System.Drawing.Bitmap CloseIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CloseIllum"))); }
        }

        internal static global::System.Drawing.Bitmap ColorPickerIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ColorPickerIcon"))); }
        }

        internal static global::System.Drawing.Bitmap CornerIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("CornerIcon"))); }
        }

        internal static global::System.Drawing.Bitmap Done
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Done"))); }
        }

        internal static global::System.Drawing.Bitmap DoneIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DoneIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Ellipse
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Ellipse"))); }
        }

        internal static global::System.Drawing.Bitmap EllipseIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("EllipseIllum"))); }
        }

        internal static global::System.Drawing.Bitmap FullScreen
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FullScreen"))); }
        }

        internal static global::System.Drawing.Bitmap FullScreenIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("FullScreenIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Handbook
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Handbook"))); }
        }

        internal static global::System.Drawing.Bitmap HandbookIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("HandbookIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Info
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Info"))); }
        }

        internal static global::System.Drawing.Bitmap InfoIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("InfoIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Minimize
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Minimize"))); }
        }

        internal static global::System.Drawing.Bitmap MinimizeIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("MinimizeIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Plugin
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Plugin"))); }
        }

        internal static global::System.Drawing.Bitmap PluginIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PluginIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Poly
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Poly"))); }
        }

        internal static global::System.Drawing.Bitmap PolyIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PolyIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Region
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Region"))); }
        }

        internal static global::System.Drawing.Bitmap RegionIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("RegionIllum"))); }
        }

        internal static global::System.Drawing.Bitmap Settings
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Settings"))); }
        }

        internal static global::System.Drawing.Bitmap SettingsIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SettingsIllum"))); }
        }

        internal static global::System.Drawing.Bitmap SimpleBordersIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SimpleBordersIcon"))); }
        }

        internal static global::System.Drawing.Bitmap TornEdgesIcon
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("TornEdgesIcon"))); }
        }

        internal static global::System.Drawing.Bitmap Upload
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Upload"))); }
        }

        internal static global::System.Drawing.Bitmap UploadIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("UploadIllum"))); }
        }

        internal static global::System.Drawing.Bitmap UploadSmall
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("UploadSmall"))); }
        }

        internal static global::System.Drawing.Bitmap Window
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Window"))); }
        }

        internal static global::System.Drawing.Bitmap WindowIllum
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("WindowIllum"))); }
        }

        internal static global::System.IO.UnmanagedMemoryStream Cancel
        {
            get { return ResourceManager.GetStream("Cancel"); }
        }

        internal static global::System.IO.UnmanagedMemoryStream Click
        {
            get { return ResourceManager.GetStream("Click"); }
        }

        internal static global::System.IO.UnmanagedMemoryStream Navigation
        {
            get { return ResourceManager.GetStream("Navigation"); }
        }

        internal static string DownloadLink
        {
            get { return ResourceManager.GetString("DownloadLink"); }
        }

        internal static string UpdatePage
        {
            get { return ResourceManager.GetString("UpdatePage"); }
        }

        internal static string MsgRegisterFail
        {
            get { return ResourceManager.GetString("MsgRegisterFail"); }
        }

        internal static string UserManuelPath
        {
            get { return ResourceManager.GetString("UserManuelPath"); }
        }
    }
}
