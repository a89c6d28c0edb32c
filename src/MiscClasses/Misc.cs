/*
 * Shared helpers for the capture app: Win32 interop structures and delegates, the per-user
 * configuration folder and file names, window enumeration and filtering, rectangle union,
 * key-state checks, default hotkey sets, and sound and update checks gated by settings. The
 * configuration folder is resolved once in the static constructor, before any member of Misc is
 * used. Window helpers collect visible handles through enumeration callbacks, can filter them, and
 * convert them to screen rectangles.
 */
using System;
using System.IO;
using System.Linq;
using System.Media;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Collections.Generic;
using ScreenSharp.HotKeying;
using ScreenSharp.WindowCapture;

namespace ScreenSharp.MiscClasses
{
    #region Marshalling
    internal static class Marshalling
    {
        #region RECT

        /// <summary>
        /// Sequential layout matches the Win32 RECT, so the struct can be passed to native calls.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        internal struct RECT
        {
            public int Left;        // x position of upper-left corner
            public int Top;         // y position of upper-left corner
            public int Right;       // x position of lower-right corner
            public int Bottom;      // y position of lower-right corner
            /// <summary>
            /// Win32 stores right and bottom edges, so width and height are differences: Left 10
            /// and Right 110 give width 100.
            /// </summary>
            public Rectangle ToDrawingRect()
            {
                return new Rectangle(Left, Top, Right - Left, Bottom - Top);
            }
        }

        #endregion

        #region WINDOWINFO

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        internal struct WINDOWINFO
        {
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;

            /// <summary>
            /// The parameter is unused. This constructor zeroes all fields and sets cbSize to the
            /// marshalled struct size, which GetWindowInfo expects.
            /// </summary>
            public WINDOWINFO(bool? filler)
                : this()
            {
                cbSize = (UInt32)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(WINDOWINFO)));
            }
        }    	
        #endregion

        #region Delegates
        /// <summary>
        /// Returning true from the callback continues the enumeration.
        /// </summary>
        internal delegate bool EnumDelegate(IntPtr hWnd, int lParam);

        internal delegate IntPtr LowLevelProc(int nCode, IntPtr wParam, IntPtr lParam);
        #endregion

        internal struct WindowPlacement
        {
            public int Length;
            public int Flags;
            public int ShowCmd;
            public System.Drawing.Point MinPosition;
            public System.Drawing.Point MaxPosition;
            public Rectangle NormalPositionRect;
        }
    }
    #endregion

    internal static class Misc
    {
        private const uint WS_MAXIMIZE = 0x01000000;
        private const uint WS_MINIMIZE = 0x20000000;

        public static string ConfigDir
        {
            get;
            private set;
        }

        /// <summary>
        /// Uses the folder of the per-user roaming-and-local config file and creates it if missing.
        /// If creation throws, the application's startup folder is used instead.
        /// </summary>
        static Misc()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            string configDir = Path.GetDirectoryName(config.FilePath);

            if(!Directory.Exists(configDir))
            {
                try
                {
                    Directory.CreateDirectory(configDir);
                }

                catch
                {
                    configDir = Application.StartupPath;
                }
            }

            ConfigDir = configDir;
        }

        /// <summary>
        /// Does nothing unless the CheckForUpdates setting is on.
        /// </summary>
        public static void CheckForUpdates()
        {
            if (Properties.Settings.Default.CheckForUpdates)
            {
                AppLevel.UpdateChecker checker =
                    new AppLevel.UpdateChecker(Properties.Resources.DownloadLink, Properties.Resources.UpdatePage);

                checker.BeginChecking(true);
            }
        }

        #region Window Handling

        /// <summary>
        /// Reads each window's style and border sizes through GetWindowInfo and keeps the windows
        /// that pass the check below. The stack returns them in reverse input order.
        /// </summary>
        public static IntPtr[] FilterAppWindowHandles(IntPtr[] handles)
        {
            Stack<IntPtr> validHWNDs = new Stack<IntPtr>();

            foreach(IntPtr handle in handles)
            {
                Marshalling.WINDOWINFO info = new Marshalling.WINDOWINFO(null);

                NativeMethods.GetWindowInfo(handle, ref info);

                // window must not be maximized, minimized or borderless
                if ((info.dwStyle & WS_MAXIMIZE) == WS_MAXIMIZE || 
                    (info.dwStyle & WS_MINIMIZE) == WS_MINIMIZE || 
                     info.cxWindowBorders == 0 ||
                     info.cyWindowBorders == 0 
                   ) continue;       
                
 
                validHWNDs.Push(handle);
            }

            return validHWNDs.ToArray();
        }

        /// <summary>
        /// Builds one rectangle per handle, in reverse order because of the stack.
        /// </summary>
        public static Rectangle[] GetRectanglesFromWindows(IntPtr[] handles)
        {
            Stack<Rectangle> rects = new Stack<Rectangle>();

            foreach(IntPtr handle in handles)
                rects.Push(GetWindowRectangle(handle));

            return rects.ToArray();
        }

        #endregion

        public static void ShowError(string message)
        {
            MessageBox.Show(message, Application.ProductName, 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// SoundPlayer.Play returns at once and plays on another thread. Nothing plays when the
        /// PlaySounds setting is off.
        /// </summary>
        public static void PlaySoundAsync(UnmanagedMemoryStream resource)
        {
            if (Properties.Settings.Default.PlaySounds)
            {
                SoundPlayer sPlayer = new SoundPlayer(resource);
                sPlayer.Play();
            }
        }

        /// <summary>
        /// The rectangle is in screen coordinates, converted from the Win32 edge form.
        /// </summary>
        public static Rectangle GetWindowRectangle(IntPtr handle)
        {
            Marshalling.RECT windowRect;
            NativeMethods.GetWindowRect(handle, out windowRect);

            return windowRect.ToDrawingRect();
        }

        /// <summary>
        /// The first default scheme uses Print Screen with different modifiers plus
        /// Ctrl+Alt+Shift+A, and replaces whatever array the manager held. These names are the ones
        /// GetHotKeyName returns.
        /// </summary>
        public static void SetDefaultHotKeys1(HotKeyManager hkManager)
        {
            KeySequence seq = new KeySequence(Keys.Snapshot, Modifiers.None);
            HotKey FSHK = new HotKey("FullScreen", seq);


            KeySequence seq1 = new KeySequence(Keys.Snapshot, Modifiers.Ctrl);
            HotKey RGHK = new HotKey("Region", seq1);

            KeySequence seq2 = new KeySequence(Keys.Snapshot, (Modifiers.Alt | Modifiers.Ctrl));
            HotKey ASHK = new HotKey("AllScreens", seq2);

            KeySequence seq3 = new KeySequence(Keys.Snapshot, Modifiers.Shift);
            HotKey WHK = new HotKey("Window", seq3);

            KeySequence seq4 = new KeySequence(Keys.A, (Modifiers.Alt | Modifiers.Ctrl | Modifiers.Shift));
            HotKey AAW = new HotKey("AllAppWindows", seq4);


            hkManager.HotKeys = new HotKey[] { FSHK, RGHK, ASHK, WHK, AAW };
        }

        /// <summary>
        /// The second default scheme uses Ctrl with letters. AllScreens (Ctrl+A) and AllAppWindows
        /// (Ctrl+Alt+A) share the A key and differ only in modifiers.
        /// </summary>
        public static void SetDefaultHotKeys2(HotKeyManager hkManager)
        {
            KeySequence seq = new KeySequence(Keys.F, Modifiers.Ctrl);
            HotKey FSHK = new HotKey("FullScreen", seq);

            KeySequence seq1 = new KeySequence(Keys.R, Modifiers.Ctrl);
            HotKey RGHK = new HotKey("Region", seq1);

            KeySequence seq2 = new KeySequence(Keys.A, Modifiers.Ctrl);
            HotKey ASHK = new HotKey("AllScreens", seq2);

            KeySequence seq3 = new KeySequence(Keys.W, Modifiers.Ctrl);
            HotKey WHK = new HotKey("Window", seq3);

            KeySequence seq4 = new KeySequence(Keys.A, (Modifiers.Alt | Modifiers.Ctrl));
            HotKey AAW = new HotKey("AllAppWindows", seq4);

            hkManager.HotKeys = new HotKey[] { FSHK, RGHK, ASHK, WHK, AAW };
        }

        /// <summary>
        /// Enumerates top-level windows of the calling thread's desktop and keeps the visible ones.
        /// The lambda fills the captured list, and the call is synchronous, so the list is complete
        /// on return.
        /// </summary>
        internal static IntPtr[] GetVisibleDesktopWindowHandles()
        {
            List<IntPtr> handles = new List<IntPtr>();

            Marshalling.EnumDelegate del = (hWnd, lParam) =>
            {
                if (NativeMethods.IsWindowVisible(hWnd))
                    handles.Add(hWnd);

                return true;
            };

            NativeMethods.EnumDesktopWindows(IntPtr.Zero, del, IntPtr.Zero);
            return handles.ToArray();
        }

        /// <summary>
        /// Works the same way for the child windows of the given window.
        /// </summary>
        internal static IntPtr[] GetVisibleChildWindowHandles(IntPtr handle)
        {
            List<IntPtr> handles = new List<IntPtr>();

            NativeMethods.Win32Callback del = (hWnd, lParam) =>
            {
                if (NativeMethods.IsWindowVisible(hWnd))
                    handles.Add(hWnd);

                return true;
            };

            NativeMethods.EnumChildWindows(handle, del, IntPtr.Zero);
            return handles.ToArray();
        }

        /// <summary>
        /// Computes the bounding box of all window bounds. For example, (0,0,10,10) and
        /// (5,-5,10,10) give maxX 15, maxY 10, minX 0 and minY -5, so the result is (0,-5,15,15).
        /// The result is meaningful only for non-empty input; with none, the loop never runs and
        /// the extremes stay at their int limits.
        /// </summary>
        public static Rectangle UniteRects(this List<WindowInfo> infos)
        {
            int minX = int.MaxValue;
            int minY = int.MaxValue;
            int maxX = int.MinValue;
            int maxY = int.MinValue;

            foreach(Rectangle rect in infos.Select(info => info.Bounds))
            {
                if (rect.Right > maxX)
                    maxX = rect.Right;

                if (rect.Bottom > maxY)
                    maxY = rect.Bottom;

                if (rect.X < minX)
                    minX = rect.X;

                if (rect.Y < minY)
                    minY = rect.Y;
            }

            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Same bounding-box computation over a plain array.
        /// </summary>
        public static Rectangle UniteRects(Rectangle[] rects)
        {
            int minX = int.MaxValue;
            int minY = int.MaxValue;
            int maxX = int.MinValue;
            int maxY = int.MinValue;

            foreach (Rectangle rect in rects)
            {
                if (rect.Right > maxX)
                    maxX = rect.Right;

                if (rect.Bottom > maxY)
                    maxY = rect.Bottom;

                if (rect.X < minX)
                    minX = rect.X;

                if (rect.Y < minY)
                    minY = rect.Y;
            }

            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// GetKeyState sets the high bit while the key is down and the low bit for toggle state. 0
        /// and 1 mean up, with toggle off or on. Any value with the high bit set, e.g. 0x8000 or
        /// 0x8001, is negative as a short and counts as pressed.
        /// </summary>
        public static bool IsKeyPressed(Keys testKeys)
        {
            short result = NativeMethods.GetKeyState(testKeys);

            switch(result)
            {
                case 0:
                    return false;

                case 1:
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Keys.ControlKey is the generic Ctrl code, so either Ctrl key counts.
        /// </summary>
        public static bool Controlling
        {
            get
            {
                return IsKeyPressed(Keys.ControlKey);
            }
        }

        public static bool Shifting
        {
            get
            {
                return IsKeyPressed(Keys.ShiftKey);
            }
        }

        /// <summary>
        /// Both file names sit in ConfigDir, which the static constructor sets.
        /// </summary>
        public static string AppStateFileName
        {
            get
            {
                return Path.Combine(ConfigDir, "ScreenSharp_AppState.ini");
            }
        }

        public static string HotKeysFileName
        {
            get
            {
                return Path.Combine(ConfigDir, "HotKeys.DAT");
            }
        }
    }
}
