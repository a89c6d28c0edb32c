/*
 * Runs an interactive picker over visible windows or whole screens. Setting Enabled true shows the
 * freeze and outline forms, snapshots the targets into _allWindows and turns on the mouse hook
 * that the constructor already started; mouse moves then track the hovered target and redraw the
 * outline, while arrow keys cycle targets by moving the cursor. A click, Return or Space captures,
 * or with Misc.Controlling true adds the target to a locked multi-selection; right-click clears
 * that selection or cancels. Outcomes reach callers through Clicked, and Capture hides the picker
 * and crops the freeze form's bitmap to the chosen bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ScreenSharp.Forms;
using System.Windows.Forms;
using MouseKeyboardActivityMonitor;
using ScreenSharp.MiscClasses;
using MouseKeyboardActivityMonitor.WinApi;

namespace ScreenSharp.WindowCapture {
    public class WindCapManager : IDisposable {
        private readonly OutlineForm _frmOutline = new OutlineForm();
        private readonly FreezeForm _frmFreeze = new FreezeForm();
        /// <summary>
        /// Windows added while the selection is locked; with the hovered window they make up the
        /// locked outline and capture area.
        /// </summary>
        private readonly List<WindowInfo> _selectedWindows = new List<WindowInfo>();

        /// <summary>
        /// Set by the first click made while Misc.Controlling is true and cleared only by
        /// UnlockSelection; while set, the outline and the capture use SelectedWindowsRect.
        /// </summary>
        private bool _lockSelection;
        private bool _keyNaving;
        /// <summary>
        /// Cursor position the arrow keys last set; a mouse move anywhere else ends key navigation.
        /// </summary>
        private Point _navPoint;
        private int _windowsIndex;
        private WindowInfo _hoveredWindow;
        /// <summary>
        /// Snapshot taken each time Enabled is set true, null before that; when several entries
        /// contain the cursor, the last one wins.
        /// </summary>
        private WindowInfo[] _allWindows;
        private MouseHookListener _mouseHook;
        private ClickFunction _clickType;

        public event EventHandler<WindowClickedEventArgs> Clicked;
        
        public WindCapManager() {
            // Closing the outline form reports a cancel and then disposes the whole manager, hook
            // and both forms included.
            _frmOutline.FormClosed += (object o, FormClosedEventArgs s) => {
                Canceled = true;
                _clickType = ClickFunction.Cancel;
                OnClicked();
                Dispose();
            };

            _frmOutline.KeyDown += _frmOutline_KeyDown;
            
            _frmFreeze.UseMagnifier = false;
            _frmFreeze.Cursor = Cursors.Hand;

            _frmFreeze.TopForms.Add(_frmOutline);

            SetupMouseHooks();
        }

        private void SetupMouseHooks() {
            AppHooker hooker = new AppHooker();
            _mouseHook = new MouseHookListener(hooker);
            _mouseHook.MouseUp += MouseHook_ButtonUp;
            _mouseHook.MouseMove += MouseHook_MouseMove;
            _mouseHook.Start();
        }

        /// <summary>
        /// Falls back to 0 when the hovered window is absent, as with the desktop result of
        /// GetHoveredWindow, so the arrow keys then start from the first entry.
        /// </summary>
        private int GetHoveredWindowIndex() {
            for (int i = 0; i < _allWindows.Length; i++) {
                if (_allWindows[i].Equals(_hoveredWindow)) {
                    return i;
                }
            }
            
            return 0;
        }

        void _frmOutline_KeyDown(object sender, KeyEventArgs e) {
            // The flag stops the mouse-move handler from resetting the index while the cursor stays
            // where the code below moves it; a key that moves nothing clears it again.
            _keyNaving = true;

            bool managed = false;

            // Return and Space click the hovered window and then also pass through the block
            // below, which re-centres the cursor on the indexed entry.
            switch (e.KeyCode) {
                case Keys.Left:
                    _windowsIndex--;
                    managed = true;
                    break;
                case Keys.Right:
                    _windowsIndex++;
                    managed = true;
                    break;
                case Keys.Return:
                    ClickWindow();
                    managed = true;
                    break;
                case Keys.Space:
                    ClickWindow();
                    managed = true;
                    break;
            }

            if (managed) {
                // Wraps at both ends: with five entries, Right from 4 gives 5 and becomes 0, and
                // Left from 0 gives -1 and becomes 4.
                if (_windowsIndex > _allWindows.Length - 1)
                    _windowsIndex = 0;
                else if (_windowsIndex < 0)
                    _windowsIndex = _allWindows.Length - 1;

                Rectangle bounds = _allWindows[_windowsIndex].Bounds;
                // Integer centre: bounds at (100, 50) sized 300 by 200 give (250, 150); the hook's
                // move to that point then selects and outlines the target.
                Point pos = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                _navPoint = pos;
                Cursor.Position = pos;
            } else {
                _keyNaving = false;
            }
        }

        private void MouseHook_MouseMove(object sender, MouseEventArgs e) {
            // The hook runs from construction, but there are no windows to follow until the
            // picker is enabled.
            if (_allWindows == null)
                return;

            WindowInfo newInfo = GetHoveredWindow();
            bool regionUpdate = !newInfo.Equals(_hoveredWindow);

            if (regionUpdate) {
                _hoveredWindow = newInfo;
                UpdateOutlineFormRegion();
            }

            // Outside key navigation the index follows the mouse, taken after the hovered window is
            // updated, so the arrow keys continue from it. The moves that bring the cursor where
            // the arrow keys put it arrive only after they are handled, and keep their index; once
            // the mouse moves on, it leads again.
            if (_keyNaving && e.Location != _navPoint)
                _keyNaving = false;
            if (!_keyNaving)
                _windowsIndex = GetHoveredWindowIndex();
        }

        /// <summary>
        /// Position of the hovered window in _selectedWindows, or -1 when absent; a match in the
        /// last slot also returns -1, so clicking the most recently added window appends it again.
        /// </summary>
        private int GetHoveredSelectedIndex() {
            for (int i = 0; i < _selectedWindows.Count; i++) {
                if (_selectedWindows[i].Equals(_hoveredWindow)) {
                    if (i != _selectedWindows.Count - 1) {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// With Misc.Controlling true, a click locks the selection and adds the hovered window
        /// unless an earlier slot holds it, raising nothing. Otherwise a locked selection gains the
        /// hovered window and Capture is reported, so Controlling-clicks on A and B followed by a
        /// plain click on C select all three.
        /// </summary>
        private void ClickWindow() {
            int hoveredIndex = GetHoveredSelectedIndex();

            if (Misc.Controlling) {
                _lockSelection = true;

                if (hoveredIndex == -1) {
                    _selectedWindows.Add(_hoveredWindow);
                }
            } else {
                if (_lockSelection) // Previously toggled lock selection
                    if (hoveredIndex == -1) // Original control wasn't held
                        _selectedWindows.Add(_hoveredWindow);

                _clickType = ClickFunction.Capture;
                OnClicked();
            }
        }

        /// <summary>
        /// The left button clicks; the right button clears a non-empty selection and reports Clear
        /// while the picker stays open, or else hides the picker and reports Cancel. Other buttons
        /// do nothing.
        /// </summary>
        private void MouseHook_ButtonUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left)
                ClickWindow();
            else if (e.Button == MouseButtons.Right) {
                if (_selectedWindows.Count > 0) {
                    UnlockSelection();
                } else {
                    Enabled = false;
                    Canceled = true;
                    _clickType = ClickFunction.Cancel;
                }

                OnClicked();
            }
        }

        private void UnlockSelection() {
            _clickType = ClickFunction.Clear;
            _selectedWindows.Clear();
            _hoveredWindow = GetHoveredWindow();
            _lockSelection = false;
            UpdateOutlineFormRegion();
        }

        public bool Enabled {
            get { return _frmOutline.Visible; }
            set {
                if (value) {
                    // The freeze form is already showing when the targets are listed, and
                    // GetWindowInfos skips its handle; each enable rebuilds the list.
                    _frmFreeze.Show();

                    _mouseHook.Enabled = true;

                    if (CapMode == CaptureMode.VisibleWindows) {
                        _allWindows = GetWindowInfos();
                    } else {
                        _allWindows = WindowInfo.GetScreenWindows();
                    }

                    _hoveredWindow = GetHoveredWindow();
                    UpdateOutlineFormRegion();

                    _frmOutline.Show();
                    _frmOutline.Bounds = DrawHelpers.DisplayBounds;
                    
                    if (_frmOutline.Opacity.Equals(0.0))
                        _frmOutline.Opacity = 1.0;
                } else {
                    _frmFreeze.Hide();
                    _mouseHook.Enabled = false;
                    _frmOutline.Visible = false;
                }
            }
        }

        public int OutlineThickness {
            get { return _frmOutline.OutlineThickness; }
            set { _frmOutline.OutlineThickness = value; }
        }

        public OutlineStyle OutlineStyle {
            get { return _frmOutline.OutlineStyle; }
            set { _frmOutline.OutlineStyle = value; }
        }

        public Color OutlineColor {
            get { return _frmOutline.BackColor; }
            // Also builds a 16 by 16 icon: the colour fills the whole square, then a 12 by 12
            // Control-coloured square from (2, 2) leaves a two-pixel frame.
            set {
                _frmOutline.BackColor = value;

                using (Bitmap bmp = new Bitmap(16, 16)) {
                    using(Graphics g = Graphics.FromImage(bmp)) {
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                        g.FillRectangle(new SolidBrush(value), 0, 0, 16, 16);
                        Color backColor = Color.FromKnownColor(KnownColor.Control);
                        g.FillRectangle(new SolidBrush(backColor), 2, 2, 12, 12);
                    }

                    _frmOutline.Icon = Icon.FromHandle(bmp.GetHicon());
                }
            }
        }

        /// <summary>
        /// Works on a copy, so _selectedWindows is left untouched; the hovered window joins the
        /// union only when it is not already selected, so selected A plus hovered B unites A and B.
        /// </summary>
        private Rectangle SelectedWindowsRect {
            get {
                List<WindowInfo> lst = new List<WindowInfo>(_selectedWindows);
                if (!_selectedWindows.Contains(_hoveredWindow))
                    lst.Add(_hoveredWindow);

                return lst.UniteRects();
            }
        }

        public CaptureMode CapMode {
            get;
            set;
        }

        /// <summary>
        /// Set true on a cancel by right-click or by closing the outline form; this class never
        /// sets it back to false.
        /// </summary>
        public bool Canceled {
            get;
            set;
        }

        /// <summary>
        /// Hides the picker first, then crops the freeze form's bitmap to the locked union or to
        /// the hovered bounds, converted by DrawHelpers.RectToClient.
        /// </summary>
        public Bitmap Capture() {
            Enabled = false;

            Rectangle bounds = _lockSelection ? SelectedWindowsRect : _hoveredWindow.Bounds;
            Rectangle fixedBounds = DrawHelpers.RectToClient(bounds);

            return _frmFreeze.GetBitmapPortion(fixedBounds);
        }

        private void OnClicked() {
            if (Clicked != null) {
                WindowClickedEventArgs args = new WindowClickedEventArgs(_clickType, CapMode);
                Clicked.Invoke(this, args);
            }
        }

        private void UpdateOutlineFormRegion() {
            if (_lockSelection)
                _frmOutline.SetOutline(SelectedWindowsRect);
            else if (_hoveredWindow != null)
                _frmOutline.SetOutline(_hoveredWindow.Bounds);

            
        }

        /// <summary>
        /// Checks if a window is the full size of a screen and not maximized.
        /// </summary>
        private static bool IsBloatedWindow(WindowInfo info) {
            bool isMaximized = (info.WindowState == FormWindowState.Maximized);
            // True at the first screen whose bounds equal the window's exactly, unless the window
            // is maximized: a normal window at (0, 0) sized 1920 by 1080 on such a screen is
            // dropped.
            foreach (Screen scr in Screen.AllScreens) {
                bool isFullScreenSize = (scr.Bounds == info.Bounds);

                if (!(isMaximized)) {
                    if (isFullScreenSize) {
                        return true;
                    }
                }
            }

            return false;
        }

        private WindowInfo[] GetWindowInfos() {
            // Because this is a stack, ToArray returns the entries in reverse handle order, so the
            // first handle listed ends up last, the position GetHoveredWindow prefers among
            // matches.
            Stack<WindowInfo> list = new Stack<WindowInfo>();

            IntPtr[] windows = Misc.GetVisibleDesktopWindowHandles();
            IntPtr desktopWindow = NativeMethods.GetDesktopWindow();

            foreach (IntPtr handle in windows) {
                bool isOutline = _frmOutline.Handle == handle;
                bool isDesktop = handle == desktopWindow;
                bool isFreezeForm = handle == _frmFreeze.Handle;

                if (!(isOutline || isDesktop || isFreezeForm)) {
                    WindowInfo info = new WindowInfo(handle);
                    bool isBloatedWindow = IsBloatedWindow(info);

                    if (!isBloatedWindow)
                        if (info.Size.Width > 0)
                            if (info.Size.Height > 0)
                                if (info.WindowState != FormWindowState.Minimized)
                                    list.Push(info);
                }
            }

            return list.ToArray();
        }

        private WindowInfo GetHoveredWindow() {
            List<WindowInfo> hovered = new List<WindowInfo>();
            foreach (WindowInfo info in _allWindows) {
                // Entries with exactly the primary screen's bounds are skipped; in Screens mode
                // that drops the primary screen's own entry and leaves its working-area entry when
                // that differs.
                if (info.Bounds != Screen.PrimaryScreen.Bounds) {
                    if (info.ContainsCursor)
                        hovered.Add(info);
                }
            }

            // With no match the desktop window is returned; each call builds a fresh instance, but
            // Equals makes them match, so the outline is not redrawn.
            if (hovered.Count == 0)
                return new WindowInfo(NativeMethods.GetDesktopWindow());

            var result = hovered[hovered.Count - 1];

            if (CapMode == CaptureMode.VisibleWindows) {
                // In VisibleWindows mode the first child containing the cursor, in ChildWindows
                // order, is preferred over its parent.
                foreach (WindowInfo child in result.ChildWindows)
                    if (child.ContainsCursor)
                        return child;
            }

            return result;
        }

        #region IDisposable Members

        public virtual void Dispose() {
            if (_mouseHook.Enabled)
                _mouseHook.Dispose();

            _frmFreeze.Dispose();
            _frmOutline.Dispose();
        }

        #endregion
    }
}
