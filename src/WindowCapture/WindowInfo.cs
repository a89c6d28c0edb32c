/*
 * Describes one capture target: a window read through its handle, a whole screen, or a bare
 * rectangle such as a screen's working area. Handle-based instances read placement and bounds once
 * when constructed, while ContainsCursor, ChildWindows and Text query current state on each
 * access. Equality over handle, screen flag and bounds lets WindCapManager notice when the hovered
 * target changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ScreenSharp.MiscClasses;
using System.Windows.Forms;
using System.Drawing;

namespace ScreenSharp.WindowCapture {
    public class WindowInfo {
        /// <summary>
        /// Gets the Handle (hWnd) of the window.
        /// </summary>
        public IntPtr Handle {
            get;
            private set;
        }

        /// <summary>
        /// Gets the bounds of the window.
        /// </summary>
        public Rectangle Bounds {
            get;
            private set;
        }

        /// <summary>
        /// Gets the size of the window.
        /// </summary>
        public Size Size {
            get { return this.Bounds.Size; }
        }

        public FormWindowState WindowState {
            get;
            private set;
        }

        /// <summary>
        /// Set only by the Screen constructor, so instances built from a rectangle report IsScreen
        /// false.
        /// </summary>
        private readonly Screen _screen;

        public bool ContainsCursor {
            get { return this.Bounds.Contains(Cursor.Position); }
        }

        public bool IsScreen {
            get { return this._screen != null; }
        }

        /// <summary>
        /// A screen yields one rectangle entry for its working area, with no handle; a window
        /// yields its visible children in reverse enumeration order, with maximized ones left out.
        /// </summary>
        public WindowInfo[] ChildWindows {
            get {
                if(this.IsScreen) {
                    return new WindowInfo[] {
                        new WindowInfo(_screen.WorkingArea)
                    };
                }

                Stack<WindowInfo> children = new Stack<WindowInfo>();

                IntPtr[] windows = Misc.GetVisibleChildWindowHandles(this.Handle);

                foreach(IntPtr handle in windows) {
                    WindowInfo info = new WindowInfo(handle);

                    if(info.WindowState != FormWindowState.Maximized) {
                        children.Push(info);
                    }
                }

                return children.ToArray();
            }
        }

        public string Text {
            get {
                int len = NativeMethods.GetWindowTextLength(this.Handle);

                // One extra slot leaves room for the terminating null that GetWindowText counts in
                // its limit.
                StringBuilder builder = new StringBuilder(len + 1);

                NativeMethods.GetWindowText(this.Handle, builder, builder.Capacity);

                return builder.ToString();
            }
        }

        /// <summary>
        /// State is read before bounds because SetBounds depends on WindowState.
        /// </summary>
        public WindowInfo(IntPtr handle) {
            this.Handle = handle;

            SetWindowState();
            SetBounds();
        }
        /// <summary>
        /// Handle stays zero and WindowState keeps its default, Normal.
        /// </summary>
        public WindowInfo(Screen screen) {
            this.Bounds = screen.Bounds;
            this._screen = screen;
        }
        public WindowInfo(Rectangle screen) {
            this.Bounds = screen;
        }

        private void SetWindowState() {
            Marshalling.WindowPlacement info;
            NativeMethods.GetWindowPlacement(Handle, out info);

            const int SW_SHOWNORMAL = 1;
            const int SW_SHOWMINIMIZED = 2;
            const int SW_SHOWMAXIMIZED = 3;

            switch(info.ShowCmd) {
            case SW_SHOWNORMAL:
                this.WindowState = FormWindowState.Normal;
                break;
            case SW_SHOWMINIMIZED:
                this.WindowState = FormWindowState.Minimized;
                break;
            case SW_SHOWMAXIMIZED:
                this.WindowState = FormWindowState.Maximized;
                break;
            // Any other show command leaves WindowState at its default, Normal.
            default:

                break;
            }

        }

        private void SetBounds() {
            Marshalling.RECT rect;
            NativeMethods.GetWindowRect(Handle, out rect);
            Rectangle bounds = rect.ToDrawingRect();

            // A maximized window takes the working area of the screen that holds the largest part
            // of its rectangle, in place of the raw rectangle.
            if(this.WindowState == FormWindowState.Maximized) {
                this.Bounds = Screen.GetWorkingArea(bounds);
            } else {
                this.Bounds = bounds;
            }
        }

        /// <summary>
        /// Each screen pushes itself and then its working-area entry, which ChildWindows always
        /// supplies for a screen; the stack reverses the order, so screens S1 and S2 give W2, S2,
        /// W1, S1.
        /// </summary>
        public static WindowInfo[] GetScreenWindows() {
            Stack<WindowInfo> result = new Stack<WindowInfo>();

            foreach(WindowInfo info in Screen.AllScreens.Select(screen => new WindowInfo(screen))) {
                result.Push(info);

                WindowInfo[] children = info.ChildWindows;

                if(children.Length > 0)
                    result.Push(children[0]);
            }

            return result.ToArray();
        }

        public override int GetHashCode() {
            // Equal instances share handle and screen flag, so their hashes agree; bounds are left
            // out of the hash.
            return this.Handle.ToInt32() ^ BoolToInt(this.IsScreen);
        }

        static int BoolToInt(bool b) {
            return (b) ? 1 : 0;
        }

        public override bool Equals(object obj) {
            // The same handle, kind and bounds; screens and working areas share a zero handle, so
            // their bounds tell them apart.
            var info = obj as WindowInfo;
            return info != null && info.Handle == this.Handle && info.IsScreen == this.IsScreen && info.Bounds == this.Bounds;
        }

        public override string ToString() {
            string format = "Text=\"{0}\", Bounds={1}, Screen={2}, WindowState={3}, Handle={4}";
            return String.Format(format, Text, this.Bounds, IsScreen, WindowState, Handle);
        }

    }
}
