/*
 * Static helpers for the capture app. The static constructor resolves a per-user config folder on
 * first use. The other members map dialog indexes and extensions to image formats, enumerate
 * visible windows and turn their handles into rectangles, and merge rectangles with UniteRects.
 * Misc also plays UI sounds, launches a configured program on a file, and installs default hot key
 * sets. Settings are read on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Configuration;
using HotKeying;

using SSX_Resources = ScreenSharp.Properties.Resources;
using SSX_Settings = ScreenSharp.Properties.Settings;
using System.Diagnostics;
using System.ComponentModel;

namespace ScreenSharp
{
    static class Misc
    {
		/// <summary>
		/// Set only by the static constructor, so it is fixed before any member of Misc is first
		/// used.
		/// </summary>
		public static string ConfigDir { get; private set; }

        public static string AppStateFileName
        {
            get { return ConfigDir + "\\ScreenSharp_AppState.ini"; }
        }

        public static string HotKeysFileName
        {
            get { return ConfigDir + "\\HotKeys.DAT"; }
        }

		/// <summary>
		/// Runs once before Misc is first used. It takes the folder of the per-user
		/// roaming-and-local configuration file and creates it if missing. Any failure while
		/// creating it falls back to the application's startup folder.
		/// </summary>
		static Misc()
		{
			//define our sound player
			Misc._soundPlayer = new SoundPlayer();

			//get our config folder
			Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
			string dir = Path.GetDirectoryName(config.FilePath);


			if (!Directory.Exists(dir))
			{
				try
				{
					//attempt to create the folder automatically
					Directory.CreateDirectory(dir);
				}
				catch
				{
					//failed, let's just use our assembly folder
					dir = Application.StartupPath;
				}
			}

			Misc.ConfigDir = dir;
		}
        #region Methods
        public static void AutoOpenFile(String fileName)
        {
            // An empty AutoOpenPath setting means no program is configured, so nothing is
            // launched.
            if (SSX_Settings.Default.AutoOpenPath.Length > 0)
            {
                try
                {
					// fileName is passed, quoted so spaces in it keep it one argument, to the
					// configured program. Only Win32Exception is caught and shown; any other
					// exception propagates.
					Process.Start(SSX_Settings.Default.AutoOpenPath, "\"" + fileName + "\"");
                }
                catch(Win32Exception e)
                {
                    ShowError(e.Message);
                }
            }
        }

        /// <summary>
        /// Keeps a handle only when dwStyle has neither the 0x01000000 nor the 0x20000000 bit set
        /// and both border sizes are nonzero. The Stack reverses order, so for input [a, b, c] with
        /// all kept, the result is [c, b, a].
        /// </summary>
        public static IntPtr[] FilterAppWindowHandles(IntPtr[] handles)
        {
            Stack<IntPtr> filtered = new Stack<IntPtr>();

            foreach (IntPtr handle in handles)
            {
                // The null argument selects the constructor that fills cbSize before the native
                // call.
                Marshalling.WINDOWINFO info = new Marshalling.WINDOWINFO(null);
                NativeMethods.GetWindowInfo(handle, out info);

                //filter out taskbars, trays and other unwanted windows
                if ((info.dwStyle & ((uint)(0x01000000))) != 0x01000000 &&
                    (info.dwStyle & ((uint)(0x20000000))) != 0x20000000 &&
                    info.cxWindowBorders != 0 &&
                    info.cyWindowBorders != 0)  //cx and cy borders...
                {
                    filtered.Push(handle);
                }
            }  
            
            return filtered.ToArray(); 
        }

        /// <summary>
        /// Expects a 1-based index: 1 Bmp, 2 Png, 3 Gif, 4 Jpeg. Zero, negative or larger values
        /// fall back to Bmp.
        /// </summary>
        public static ImageFormat FilterIndexToImageFormat(int index)
        {
            switch (index)
            {
                case 1: return ImageFormat.Bmp;
                case 2: return ImageFormat.Png;
                case 3: return ImageFormat.Gif;
                case 4: return ImageFormat.Jpeg;
                default: return ImageFormat.Bmp;
            }
        }

        public static ImageFormat ExtensionToImageFormat(string ext)
        {
            // Matching ignores case and strips every leading dot, so ".JPG" becomes "jpg" and maps
            // to Jpeg. Unknown or empty extensions give Bmp.
            ext = ext.ToLower().TrimStart(new char[] { '.' });

            switch (ext)
            {
                case "bmp": return ImageFormat.Bmp;
                case "png": return ImageFormat.Png;
                case "gif": return ImageFormat.Gif;
                case "jpg": return ImageFormat.Jpeg;
                case "jpeg": return ImageFormat.Jpeg;
                default: return ImageFormat.Bmp;
            }
        }

        /// <summary>
        /// The Stack reverses order, so the rectangle for the last handle comes first in the
        /// result.
        /// </summary>
        public static Rectangle[] GetRectanglesFromWindows(IntPtr[] handles)
        {
            Stack<Rectangle> rects = new Stack<Rectangle>();

            foreach (IntPtr handle in handles)
            {
                rects.Push(GetWindowRectangle(handle));
            }

            return rects.ToArray();
        }

        public static void ShowError(String message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Does nothing when the PlaySounds setting is off. The single shared player takes the new
        /// stream on each call, and SoundPlayer.Play does not wait for playback to end.
        /// </summary>
        public static void PlaySoundAsync(UnmanagedMemoryStream resource)
        {
            if (SSX_Settings.Default.PlaySounds)
            {
                _soundPlayer.Stream = resource;
                _soundPlayer.Play();
            }
        }

        public static Rectangle GetWindowRectangle(IntPtr handle)
        {
            Marshalling.RECT rect = new Marshalling.RECT();
            NativeMethods.GetWindowRect(handle, out rect);
            return rect.ToDrawingRect();
        }
        
        /// <summary>
        /// Replaces the manager's whole hot key list with four PrintScreen bindings: plain, Ctrl,
        /// Ctrl+Alt and Shift. SetDefaultHotKeys2 uses the same four names but binds them to Ctrl
        /// with F, R, A and W.
        /// </summary>
        public static void SetDefaultHotKeys1(HotKeyManager hkManager)
        {
            var fullSeq = new KeySequence(Keys.PrintScreen, Modifiers.None);
            var fullHk = new HotKey("FullScreen", fullSeq);

            var regionSeq = new KeySequence(Keys.PrintScreen, Modifiers.Ctrl);
            var regionHk = new HotKey("Region", regionSeq);

            var allSeq = new KeySequence(Keys.PrintScreen, Modifiers.Alt | Modifiers.Ctrl);
            var allHk = new HotKey("AllScreens", allSeq);

            var winSeq = new KeySequence(Keys.PrintScreen, Modifiers.Shift);
            var winHk = new HotKey("Window", winSeq);

            hkManager.HotKeys = new HotKey[] { fullHk, regionHk, allHk, winHk };
        }

        public static void SetDefaultHotKeys2(HotKeyManager hkManager)
        {
            var fullSeq = new KeySequence(Keys.F, Modifiers.Ctrl);
            var fullHk = new HotKey("FullScreen", fullSeq);

            var regionSeq = new KeySequence(Keys.R, Modifiers.Ctrl);
            var regionHk = new HotKey("Region", regionSeq);

            var allSeq = new KeySequence(Keys.A, Modifiers.Ctrl);
            var allHk = new HotKey("AllScreens", allSeq);

            var winSeq = new KeySequence(Keys.W, Modifiers.Ctrl);
            var winHk = new HotKey("Window", winSeq);

            hkManager.HotKeys = new HotKey[] { fullHk, regionHk, allHk, winHk};
        }

        internal static IntPtr[] GetVisibleDesktopWindowHandles()
        {
            List<IntPtr > handles = new List<IntPtr>();

            // Returning true keeps the enumeration going, so every visible top-level window is
            // collected and hidden ones are skipped.
            Marshalling.EnumDelegate filter = delegate(IntPtr hWnd, int lParam)
            {
                if (NativeMethods.IsWindowVisible(hWnd))
                    handles.Add(hWnd);

                return true;
            };
            
            // A zero desktop handle selects the current desktop. The call returns only after every
            // callback has run, so the list is complete here.
            NativeMethods.EnumDesktopWindows(IntPtr.Zero, filter, IntPtr.Zero);

            return handles.ToArray();
        }

        internal static IntPtr[] GetVisibleChildWindowHandles(IntPtr handle)
        {
            //let's only get visible windows
            List<IntPtr> handles = new List<IntPtr>();

            //define our child window callback
            NativeMethods.Win32Callback childProc = delegate(IntPtr hWnd, IntPtr lParam)
            {
                if (NativeMethods.IsWindowVisible(hWnd))
                    handles.Add(hWnd);

                return true;
            };

            // Same visible-only pattern as the desktop enumeration, applied to the windows under
            // handle.
            NativeMethods.EnumChildWindows(handle, childProc, IntPtr.Zero);
            return handles.ToArray();
        }

        //finds a rectangle that holds the windows defined by all window info(s)
        public static Rectangle UniteRects(List<WindowInfo> infos)
        {
            // Starts from extreme values and widens on each rectangle. For example, (0, 0, 100,
            // 50) and (50, 20, 100, 100) give x 0, y 0, right 150 and bottom 120, so the result is
            // Rectangle(0, 0, 150, 120).
            int x = int.MaxValue;
            int y = int.MaxValue;
            int right = int.MinValue;
            int bottom = int.MinValue;

            foreach (var info in infos)
            {
                var r = info.Bounds;

                if (r.Right > right)
                    right = r.Right;

                if (r.Bottom > bottom)
                    bottom = r.Bottom;

                if (r.X < x)
                    x = r.X;

                if (r.Y < y)
                    y = r.Y;
            }

            return new Rectangle(x, y, right - x, bottom - y);
        }

        /// <summary>
        /// Finds a rectangle that holds the windows defined by all window rectangles.
        /// </summary>
        /// <param name="rects">The rectangles.</param>
        /// <returns></returns>
        public static Rectangle UniteRects(Rectangle[] rects)
        {
            int x = int.MaxValue;
            int y = int.MaxValue;
            int right = int.MinValue;
            int bottom = int.MinValue;

            foreach (Rectangle r in rects)
            {
                if (r.Right > right)
                    right = r.Right;

                if (r.Bottom > bottom)
                    bottom = r.Bottom;

                if (r.X < x)
                    x = r.X;

                if (r.Y < y)
                    y = r.Y;
            }

            return new Rectangle(x, y, right - x, bottom - y);
        }

        //detects current pressed state of specified key(s)
        public static bool IsKeyPressed(Keys testKeys)
        {
            // Only state values 0 and 1 count as not pressed; any other value, including negative
            // ones, counts as pressed.
            short state = NativeMethods.GetKeyState(testKeys);

            switch (state)
            {
                case 0: return false;
                case 1: return false;
                default: return true;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each read queries the key state again; nothing is cached.
        /// </summary>
        public static bool Controlling
        {
            get { return IsKeyPressed(Keys.ControlKey); }
        }

        public static bool Shifting
        {
            get { return IsKeyPressed(Keys.ShiftKey); }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Created once in the static constructor and shared by every PlaySoundAsync call.
        /// </summary>
        private static SoundPlayer _soundPlayer;
        #endregion
    }
}
