using ScreenSharp.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MouseKeyboardActivityMonitor;

namespace ScreenSharp
{
    /// <summary>
    /// VisibleWindows offers desktop windows and their direct children. Screens offers each screen
    /// and its working area.
    /// </summary>
    public enum CaptureMode
    {
        VisibleWindows,
        Screens
    }
    partial class WindCapManager // Properties
    {
        #region Private Members

        /// <summary>
        /// True from the first Ctrl-click until a right-click clears it. While set, outlines and
        /// captures use the combined rectangle.
        /// </summary>
        bool _lockSelection = false;

        //this is true while keyboard navigation moves the cursor
        //this stops the _windowsIndex from being updated based on position
        //of mouse cursor
        bool _keyNaving = false;
        Point _navPoint;


        int _windowsIndex = 0;
        WindowInfo _hoveredWindow;
        /// <summary>
        /// Filled each time Enabled becomes true, so windows opened later are not seen until the
        /// next enable.
        /// </summary>
        WindowInfo[] _allWindows;

        int _thickness = 5;
        OutlineForm _frmOutline = new OutlineForm();
        FreezeForm _frmFreeze = new FreezeForm();
        List<WindowInfo> _selectedWindows = new List<WindowInfo>();
        OutlineStyle _style = OutlineStyle.Center;
        ClickFunction _clickType;

        #endregion

        #region Propeties

        /// <summary>
        /// Determines whether window capturing is active
        /// </summary>
        [Description("Determines whether window capturing is active")]
        public bool Enabled
        {
            get
            {
                // Reflects the outline form's visibility, not the hook state.
                return _frmOutline.Visible;
            }
            set
            {
                if (value) //Enable all!!! 
                {

                    //show the freeze form
                    _frmFreeze.Show();

                    //enables the mouse hooks
                    _mouseHook.Enabled = true;

                    #region Choose between VisableWindows and Screens as windows to capture

                    // Retrieve windows accoring to CaptureMode                    
                    if (this.CaptureMode.Equals(CaptureMode.VisibleWindows))
                    {
                        // CapaptureMode is set to capture visible windows
                        _allWindows = GetWindowInfos();
                    }
                    else
                    {
                        // Capture mode is set to capture only screens
                        _allWindows = WindowInfo.GetScreenWindows();
                    }

                    #endregion

                    // _allWindows must be filled first, because GetHoveredWindow searches it.
                    var window = GetHoveredWindow();

                    _hoveredWindow = window;

                    UpdateOutlineFormRegion();

                    _frmOutline.Show();

                    // The form spans the whole display so the region's display-relative
                    // coordinates line up with the screen.
                    _frmOutline.Bounds = DrawHelpers.DisplayBounds;

                    // The form is designed with opacity 0, so it stays invisible until the first
                    // enable.
                    if (_frmOutline.Opacity.Equals(0))
                        _frmOutline.Opacity = 1;
                }
                else //Disable all!!!
                {
                    _frmFreeze.Hide(); //remove the freezeframe

                    _mouseHook.Enabled = false; //disable the mouse hooks

                    _frmOutline.Visible = false; //hide the outline form
                }
            }
        }

        /// <summary>
        /// Gets or sets the window/content hovering thickness around the outline
        /// </summary>
        [DefaultValue(5)]
        public int OutlineThickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        /// <summary>
        /// Gets or sets the outline's drawing style
        /// </summary>
        [DefaultValue(OutlineStyle.Outer)]
        public OutlineStyle OutlineStyle
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// Determines the outline color of all outlined regions
        /// </summary>
        [Description("Determines the outline color of all outlined regions"),
            DefaultValue(typeof(Color), "YellowGreen")]
        public Color OutlineColor
        {
            get
            {
                return _frmOutline.BackColor;
            }
            set
            {
                // The icon is a 16x16 square in the outline colour with a 12x12 Control-coloured
                // body, leaving a 2-pixel coloured border.
                _frmOutline.BackColor = value;

                // Create a 16x16 default icon
                Bitmap iconBitmap = new Bitmap(16, 16);

                // Wrap it inside a graphics
                using (Graphics graph = Graphics.FromImage(iconBitmap))
                {
                    graph.CompositingQuality = CompositingQuality.HighQuality;
                    // Draw the outline color as the window icon's border
                    graph.FillRectangle(new SolidBrush(value), 0, 0, 16, 16);

                    // Uses generic system color to represent
                    // the original windows border
                    Color winColor = Color.FromKnownColor(KnownColor.Control);
                    // Draw the body of the window icon
                    graph.FillRectangle(new SolidBrush(winColor), 2, 2, 12, 12);
                }

                // Assign the icon from the bitmap
                _frmOutline.Icon = Icon.FromHandle(iconBitmap.GetHicon());

            }
        }

        #endregion

        #region Utilities

        /// <summary>
        /// returns one single rectangle that represents the summed area of the selected
        /// windows and the hovered window
        /// </summary>
        private Rectangle SelectedWindowsRect
        {
            get
            {
                // The hovered window is added only when Equals finds it missing, so it is never
                // listed twice.
                List<WindowInfo> unionThese = new List<WindowInfo>(_selectedWindows);
                if (!_selectedWindows.Contains(_hoveredWindow))
                {
                    unionThese.Add(_hoveredWindow);
                }

                return Misc.UniteRects(unionThese);
            }
        }

        #endregion
    }

}
