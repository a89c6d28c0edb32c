using ScreenSharp.Forms;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using MouseKeyboardActivityMonitor;

namespace ScreenSharp
{
    /// <summary>
    /// Manages the capturing of windows through windows such as beam capturing and location capturing
    /// </summary>
    public partial class WindCapManager : IDisposable
    {
        public event WindowClickedEventHandler Clicked;
        public delegate void WindowClickedEventHandler(object obj, WindowClickedEventArgs e);
        public CaptureMode CaptureMode { get; set; }
        public bool Canceled { get; set; }

        /// <summary>
        /// Loads a new instance of window capturing
        /// </summary>
        public WindCapManager()
        {
            // Closing the outline form (Tab or Escape) ends the session. Clicked is raised with
            // the last _clickType set, None if nothing was clicked yet, and then this manager
            // disposes itself.
            _frmOutline.FormClosed += delegate
            {
                Canceled = true;
                this.OnClicked();
                this.Dispose();
            }; // Dispose this class when outline form closes

            _frmOutline.KeyDown += _frmOutline_KeyDown;

            _frmFreeze.UseMagnifier = false;
            _frmFreeze.Cursor = Cursors.Hand;
            _frmFreeze.TopForms.Add(_frmOutline);
            SetupMouseHooks();
        }
        private MouseKeyboardActivityMonitor.MouseHookListener _mouseHook;

        private void SetupMouseHooks()
        {
            // Note: Global hooks work for outside of the application, 
            //      provided application has appropriate permissions
            MouseKeyboardActivityMonitor.WinApi.AppHooker GbHooker = new MouseKeyboardActivityMonitor.WinApi.AppHooker();

            // Only MouseUp is handled, so a click acts once, after the button is released.
            _mouseHook = new MouseKeyboardActivityMonitor.MouseHookListener(GbHooker);

            //Using this library to perform the mouse up function for clicking, only 
            // left and right clicks are handled
            _mouseHook.MouseUp += MouseHook_ButtonDown;

            //need to intercept the mouse movemnt, to update the hovered window
            _mouseHook.MouseMove += MouseHook_MouseMove;

            //start all the hook interception
            _mouseHook.Start();

        }
        // find the hovered window index in the array of all windows
        private int GetHoveredWindowIndex()
        {
            // WindowInfo.Equals compares handle, IsScreen and bounds, so a fresh WindowInfo for the
            // same window still matches while it has not moved.
            for (int i = 0; i < _allWindows.Length; i++)
            {
                if (_allWindows[i].Equals(_hoveredWindow))
                {
                    return i;
                }
            }
            // The desktop fallback from GetHoveredWindow is never in _allWindows, so hovering
            // nothing maps to index 0.
            return 0; //something went wrong!
        }

        
        /// <summary>
        /// Left and Right step through _allWindows and wrap around. Return and Space click the
        /// hovered window. The cursor is then moved to the centre of the chosen window so the
        /// mouse-move hook outlines it.
        /// </summary>
        void _frmOutline_KeyDown(object sender, KeyEventArgs e)
        {
            //set flag to stop other code from replacing _windowsIndex
            _keyNaving = true;
            bool update = false;
            switch (e.KeyCode)
            {
                case Keys.Left:
                    _windowsIndex = _windowsIndex - 1;
                    update = true;

                    break;
                case Keys.Right:
                    _windowsIndex = _windowsIndex + 1;
                    update = true;
                    break;

                case Keys.Return:
                    ClickWindow();
                    // update is also set after a click, so the cursor is re-centred on the window
                    // at _windowsIndex.
                    update = true;
                    break;

                case Keys.Space:
                    ClickWindow();
                    update = true;
                    break;

                case Keys.Up:
                    break;
            }
            if (update)
            {
                // Wrap example with 4 windows: index 3 plus Right gives 4, which becomes 0. Index
                // 0 plus Left gives -1, which becomes 3. Centre example: bounds (100,50,400,300)
                // put the cursor at (300,200).
                if (_windowsIndex > _allWindows.Length - 1) _windowsIndex = 0;
                else if (_windowsIndex < 0) _windowsIndex = _allWindows.Length - 1;
                
                //get the bounds of the window to navigate to
                Rectangle dpb = _allWindows[_windowsIndex].Bounds;
                
                //create the point, where we will be moving the mouse to
                Point screenMovePoint = new Point(dpb.X + dpb.Width/2, dpb.Y + dpb.Height/2);
                
                //move the mouse
                //note this saves the state of the mouse, when the keyboard returns
                //to the app, because the mouse is already there, it ignores, giving
                //the best of both, when you click the window you get the window
                //when you scroll with left and right keys, you also get the window 
                //which under cursor when mouse is not used
                _navPoint = screenMovePoint;
                Cursor.Position = screenMovePoint;
                
            }
            else
            {
                // Nothing moved, so the mouse leads again.
                _keyNaving = false;
            }


        }

        /// <summary>
        /// The index is taken from the window hovered after this move. The moves that bring the
        /// cursor where the arrow keys put it arrive only after they are handled, so they keep
        /// that index; once the mouse moves on, it leads again.
        /// </summary>
        private void MouseHook_MouseMove(object sender, MouseEventArgs e)
        {
            //find the new hovered window, and compare against old
            WindowInfo window = GetHoveredWindow();
            // The outline is rebuilt only when the hovered handle changes, not on every mouse
            // move.
            bool windowFocusChanged = !window.Equals(_hoveredWindow);

            //update the outlines, only if something has changed 
            if (windowFocusChanged)
            {
                //the hovered window has changed, so redraw the outline
                _hoveredWindow = window;
                UpdateOutlineFormRegion();

            }

            //if not using the key we have a mouse so update _windowsIndex
            if (_keyNaving && e.Location != _navPoint) _keyNaving = false;
            if (!_keyNaving) _windowsIndex = GetHoveredWindowIndex();
        }
        
        
        /// <summary>
        /// Gives the hovered window's position in _selectedWindows. It returns -1 both when the
        /// window is absent and when it is the last one added, so clicking that window again adds
        /// it once more.
        /// </summary>
        private int GetHoveredWindowIndex2()
        {
            for (int i = 0; i < _selectedWindows.Count; i++)
            {
                if (_selectedWindows[i].Equals(_hoveredWindow))
                {
                    if (i == _selectedWindows.Count - 1) //if already clicked last window
                    {
                        break; //we want to select _lockedHoveredWin and return to main logic;
                    }

                    return i;
                }
            }

            return -1; //not found in the list
        }
        /// <summary>
        /// Captures the hovered window, or while control is held adds it
        /// to the locked multi-window selection.
        /// 
        /// Controlling -  combines windows into multicapture
        /// Afterwards - captures the combined selection
        /// </summary>

        private void ClickWindow()
        {
            var winIndex = GetHoveredWindowIndex2();
            // With Misc.Controlling, clicks only lock and grow the selection. Nothing is captured
            // until a click without it.
            if (Misc.Controlling)
            {
                _lockSelection = true;
                if (winIndex == -1)
                {
                    _selectedWindows.Add(_hoveredWindow);
                }

            }

            else
            {

                // When a selection is locked, the window under the final click joins it before
                // capturing. Unlocked, only _hoveredWindow is used.
                if (_lockSelection && winIndex == -1)
                {
                    _selectedWindows.Add(_hoveredWindow);
                }

                //since we are not _controlling and are _enabled -> we are capturing
                _clickType = ClickFunction.Capture;
                this.OnClicked();

            }



        }
        
        /// <summary>
        /// Wired to MouseUp. Buttons other than left and right are ignored.
        /// </summary>
        private void MouseHook_ButtonDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {         
                ClickWindow();
            }
            else if (e.Button == MouseButtons.Right)
            {
                // With a selection, a right-click clears it and capturing continues. Without one,
                // it disables capturing and reports a cancel.
                if (_selectedWindows.Count > 0)
                {
                    UnlockSelection();
                }
                else
                {
                    // The forms are hidden and the hook disabled before subscribers see Cancel.
                    Enabled = false;
                    Canceled = true;
                    _clickType = ClickFunction.Cancel;
                }
                this.OnClicked();
            }
        }

        // Unselects the _selectedWindows list by removing all Bounds
        private void UnlockSelection()
        {
            // Set first so the Clicked event raised after this reports Clear.
            _clickType = ClickFunction.Clear;
            _selectedWindows.Clear();
            _hoveredWindow = GetHoveredWindow();
            // Must be false before the region update so the outline follows the single hovered
            // window again.
            _lockSelection = false; // Enable unlocked single window selection
            UpdateOutlineFormRegion();
        }
        /// <summary>
        /// Disposes the current instance of WindCapManager
        /// </summary>
        public virtual void Dispose()
        {
            // The hook is disposed only while enabled. Both forms are always disposed.
            if (_mouseHook.Enabled) _mouseHook.Dispose();
            _frmFreeze.Dispose();
            _frmOutline.Dispose();
        }

        /// <summary>
        /// Returns a bitmap of the last captured window/rectangle
        /// </summary>
        /// <returns></returns>
        public Bitmap Capture()
        {
            // Disable window capturing
            this.Enabled = false;

            // Retrieve rectangle boundaries depending on situation
            Rectangle bounds = _lockSelection ? this.SelectedWindowsRect : _hoveredWindow.Bounds;

            // Convert the bounds into client coordinates
            Rectangle clientBounds = DrawHelpers.RectToClient(bounds);

            // Use the bounds from the selected window(s) to retrieve a chunk of image
            return _frmFreeze.GetBitmapPortion(clientBounds);
        }

        #region Event Handlers

        /// <summary>
        /// The args carry _clickType as last set and the current CaptureMode.
        /// </summary>
        void OnClicked()
        {
            if (Clicked != null)
            {
                WindowClickedEventArgs args = new WindowClickedEventArgs(_clickType, this.CaptureMode);
                Clicked(this, args);
            }
        }
        #endregion

        #region Cool Shit

        // Updates the outline form's region to be the size of _hoveredWindow
        private void UpdateOutlineFormRegion()
        {
            // Locked: the outline covers selected plus hovered windows. Unlocked: only the hovered
            // one. Nothing is drawn while _hoveredWindow is null.
            if (_lockSelection)
            {
                using (GraphicsPath GP = GetOutline(this.SelectedWindowsRect))
                {
                    _frmOutline.UpdateRegion(GP);
                }
            }
            else if (_hoveredWindow != null)
            {
                using (GraphicsPath GP = GetOutline(_hoveredWindow.Bounds))
                {
                    _frmOutline.UpdateRegion(GP);
                }
            }
        }

        // Returns an array of all visible windows
        private WindowInfo[] GetWindowInfos()
        {
            // Stack.ToArray returns items in reverse push order, so handles [A,B,C] give [C,B,A].
            // GetHoveredWindow picks the last match, which is the earliest handle in windHands
            // under the cursor.
            Stack<WindowInfo> returnStack = new Stack<WindowInfo>();

            // Get window handles
            var windHands = Misc.GetVisibleDesktopWindowHandles();

            for (int i = 0; i < windHands.Length; i++)
            {
                // Push to the stack if it's not the outlining form
                var isThis1 = _frmOutline.Handle.Equals(windHands[i]);
                // The desktop, outline and freeze windows cover the display, so they are kept out
                // of hover testing.
                var isThis2 = windHands[i].Equals(NativeMethods.GetDesktopWindow());
                var isThis3 = windHands[i].Equals(_frmFreeze.Handle);

                if (!isThis1 && !isThis2 && !isThis3)
                {
                    returnStack.Push(new WindowInfo(windHands[i]));
                }
            }

            return returnStack.ToArray();
        }

        private WindowInfo GetHoveredWindow()
        {
            // Put all windows under the cursor into a list.
            List<WindowInfo> windsUnderCursor = new List<WindowInfo>();
            for (int i = 0; i < _allWindows.Length; i++)
            {
                Size screenSize = _allWindows[i].Bounds.Size;
                // Any window exactly the primary screen's size is skipped, on any monitor; with a
                // 1920x1080 primary, a 1920x1080 window elsewhere is ignored. In Screens mode such
                // a screen falls through to its working-area entry.
                if (!screenSize.Equals(Screen.PrimaryScreen.Bounds.Size))
                {
                    // We ignore any WindInfos that are the size of the screen
                    if (_allWindows[i].ContainsCursor)
                    {
                        windsUnderCursor.Add(_allWindows[i]);
                    }
                }
            }

            // If we have found at least one window under the cursor
            if (!windsUnderCursor.Count.Equals(0))
            {
                // Take the last window found under the cursor
                var hover = windsUnderCursor[windsUnderCursor.Count - 1];

                // Only direct children are checked. Their order is reversed from
                // Misc.GetVisibleChildWindowHandles, as ChildWindows also uses a stack.
                if (this.CaptureMode.Equals(CaptureMode.VisibleWindows))
                {
                    foreach (var win in hover.ChildWindows)
                    {
                        if (win.ContainsCursor)
                        {
                            // The first child window found under the cursor is
                            // preselected in capture mode visible windows
                            return win;
                        }
                    }
                }

                // Screens mode returns the match without looking at children.
                return hover;
            }
            else
            {
                // No window is under the cursor, so fall back to the desktop window
                return new WindowInfo(NativeMethods.GetDesktopWindow());
            }
        }

        /// <summary>
        /// Returns the current outliner shape for the outline form
        /// </summary>
        /// <returns></returns>
        public GraphicsPath GetOutline(Rectangle rect)
        {
            // Create the path to outline with based on the thickness
            GraphicsPath GP = new GraphicsPath();
            // Region coordinates are relative to the outline form, which spans DisplayBounds. With
            // DPB.X = -1920, a window at X = -1800 maps to X = 120.
            Rectangle DPB = DrawHelpers.DisplayBounds; // Get the display bounds

            // Each style adds two nested rectangles. The path's default Alternate fill leaves only
            // the ring between them, and that ring becomes the visible outline. The caller owns
            // and disposes the path.
            switch (_style)
            {
                // Ring outside the window. With rect (100,100,200,150), thickness 5 and origin
                // (0,0): (100,100,200,150) to (95,95,210,160).
                case OutlineStyle.Outer:
                    // Setting the outer size = [(window size) + (thickness)*2]
                    var outerPoint = new Point(rect.X - _thickness - DPB.X, rect.Y - _thickness - DPB.Y);
                    var outerSize = new Size(rect.Width + (_thickness * 2), rect.Height + (_thickness * 2));
                    var rectOf = new Rectangle(outerPoint, outerSize);

                    var minisRect = new Rectangle((rect.X - DPB.X), (rect.Y - DPB.Y), rect.Width, rect.Height);

                    // Add a frame to the graphicspath
                    GP.AddRectangle(minisRect);
                    GP.AddRectangle(rectOf);

                    break;

                // Ring inside the window. With the same numbers: (105,105,190,140) to
                // (100,100,200,150).
                case OutlineStyle.Inner:

                    // Setting the inner size = [(window size) - (thickness)x2]
                    var innerPoint = new Point(rect.X + _thickness - DPB.X, rect.Y + _thickness - DPB.Y);
                    var innerSize = new Size(rect.Width - (_thickness * 2), rect.Height - (_thickness * 2));
                    var rectOn = new Rectangle(innerPoint, innerSize);

                    // Add a frame to the graphicspath
                    GP.AddRectangle(rectOn);
                    var w = rect.X - DPB.X;
                    var h = rect.Y - DPB.Y;
                    var rectangle = new Rectangle(w, h, rect.Width, rect.Height);
                    GP.AddRectangle(rectangle);

                    break;

                // Ring straddling the edge, half inside and half outside. With the same numbers:
                // (102.5,102.5,195,145) to (97.5,97.5,205,155).
                case OutlineStyle.Center:

                    // Setting size and position normal with WindowThicknessEmphasis
                    var x = (rect.X + (_thickness / 2f)) - DPB.X;
                    var y = (rect.Y + (_thickness / 2f)) - DPB.Y;
                    PointF center = new PointF(x, y);
                    SizeF size = new Size(rect.Width - _thickness, rect.Height - _thickness);
                    RectangleF insideOne = new RectangleF(center, size);

                    // Add a frame to the graphicspath
                    GP.AddRectangle(insideOne);

                    // Setting size, vertice and thickness
                    center = new PointF(rect.X - (_thickness / 2f) - DPB.X, rect.Y - (_thickness / 2f) - DPB.Y);
                    size = new SizeF(rect.Width + _thickness, rect.Height + _thickness);
                    RectangleF outsideOne = new RectangleF(center, size);

                    // Add a frame to the graphicspath
                    GP.AddRectangle(outsideOne);

                    break;
            }
            return GP;
        }
        #endregion
    }
    /// <summary>
    /// A window, screen or plain rectangle to outline. Only the handle constructor queries the OS.
    /// The other two leave Handle at zero.
    /// </summary>
    public class WindowInfo
    {
        public FormWindowState WindowState { get; private set; }
        public IntPtr Handle { get; private set; }
        public Rectangle Bounds { get; private set; }

        private Screen _screen;

        public WindowInfo(IntPtr handle)
        {
            this.Handle = handle;
            SetWindowState();
            SetBounds();
        }

        public WindowInfo(Screen screen)
        {
            this.Bounds = screen.Bounds;
            this._screen = screen;
        }

        public WindowInfo(Rectangle screen)
        {
            this.Bounds = screen;
        }

        private void SetWindowState()
        {
            Marshalling.WindowPlacement windowPlacement = new Marshalling.WindowPlacement();

            NativeMethods.GetWindowPlacement(this.Handle, out windowPlacement);

            // Values 1, 2 and 3 are Win32 SW_SHOWNORMAL, SW_SHOWMINIMIZED and SW_SHOWMAXIMIZED.
            // Any other value keeps the default Normal.
            switch (windowPlacement.ShowCmd)
            {
                case 1:
                    this.WindowState = FormWindowState.Normal; // Used for none
                    break;

                case 2:
                    this.WindowState = FormWindowState.Minimized;
                    break;

                case 3:
                    this.WindowState = FormWindowState.Maximized;
                    break;
            }
        }

        private void SetBounds()
        {
            Marshalling.RECT rect;

            NativeMethods.GetWindowRect(this.Handle, out rect);

            // Bounds of the window
            Rectangle windowBounds = rect.ToDrawingRect();

            // A maximized window takes the working area of the screen holding its top-left corner,
            // which excludes the taskbar.
            if (this.WindowState.Equals(FormWindowState.Maximized))
            {
                // Make bounds of the window but don't count the taskbar
                // which is just the work area of the screen
                this.Bounds = Screen.GetWorkingArea(windowBounds.Location);
            }
            else
            {
                // Straight forward bounds of the window
                this.Bounds = rect.ToDrawingRect();
            }
        }

        /// <summary>
        /// Returns an array of WindowInfos for each screen, together
        /// with the first of its child windows.
        /// </summary>
        /// <returns></returns>
        public static WindowInfo[] GetScreenWindows()
        {
            // Each screen is pushed before its working area. A screen's ChildWindows always has
            // one entry. Screens S1, S2 give [W2,S2,W1,S1].
            Stack<WindowInfo> windowStack = new Stack<WindowInfo>();

            foreach (var screen in Screen.AllScreens)
            {
                // Add the screen first
                var winInfo = new WindowInfo(screen);
                windowStack.Push(winInfo);

                var ww = winInfo.ChildWindows;

                if (ww.Length > 0)
                {
                    windowStack.Push(ww[0]);
                }
            }

            return windowStack.ToArray();

        }

        public override int GetHashCode()
        {
            // Screens hash as 1 and rectangle-built infos as 0, since both have a zero handle.
            var handleHash = this.Handle.ToInt32(); // Get hash for pointer
            var isScreenHash = BoolToInt(this.IsScreen); // Get hash for bool
            return handleHash ^ isScreenHash; // Combine hashes
        }

        #region Utilities

        private static int BoolToInt(bool b)
        {
            return (b == false ? 0 : 1);
        }

        #endregion

        /// <summary>
        /// The same handle, kind and bounds; screens and rectangle-built infos share a zero handle,
        /// so their bounds tell them apart.
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = obj as WindowInfo;
            return info != null && info.Handle == this.Handle && info.IsScreen == this.IsScreen && info.Bounds == this.Bounds;
        }

        public bool ContainsCursor
        {
            get
            {
                // Rectangle.Contains excludes the right and bottom edges, so a cursor at X + Width
                // is outside.
                return this.Bounds.Contains(Cursor.Position);
            }
        }

        public bool IsScreen
        {
            get
            {
                return this._screen != null;
            }
        }

        /// <summary>
        /// Built again on every read, with fresh native queries for each child. Nothing is cached.
        /// </summary>
        public WindowInfo[] ChildWindows
        {
            get
            {
                if (this.IsScreen)
                {
                    return new WindowInfo[] { new WindowInfo(_screen.WorkingArea) };
                }
                else
                {
                    var childHandles = Misc.GetVisibleChildWindowHandles(this.Handle);
                    Stack<WindowInfo> s = new Stack<WindowInfo>();
                    foreach (var handle in childHandles)
                    {
                        s.Push(new WindowInfo(handle));
                    }
                    return s.ToArray();
                }
            }
        }
    }
}
