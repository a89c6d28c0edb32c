/*
 * A panel with four toggle buttons, one in each corner, that edits a Corners flag value. Toggling
 * a button rebuilds the flags from all four buttons and raises SelectedCornersChanged. Setting
 * SelectedCorners updates the buttons instead and raises the event once. The _changingVal flag
 * keeps these two paths from feeding each other, and the buttons are placed against the edges when
 * the control is created, resized or given a new CornerDimension.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;

namespace ScreenSharp.ScreenshotUtilities.CornerCutter
{
    [DefaultEvent("SelectedCornersChanged")]
    class CornerPicker : Panel
    {
        #region Private Data

        /// <summary>
        /// True while the SelectedCorners setter updates the buttons; their CheckedChanged handlers
        /// then do nothing.
        /// </summary>
        bool _changingVal;
        Corners _corners;

        readonly ToggleButton _topLeft = new ToggleButton();
        readonly ToggleButton _topRight = new ToggleButton();
        readonly ToggleButton _bottomLeft = new ToggleButton();
        readonly ToggleButton _bottomRight = new ToggleButton();

        #endregion

        #region Constructors

        public CornerPicker()
        {
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.FromArgb(70, 70, 70);

            _topLeft.CheckedChanged += ToggleButton_CheckedChanged;
            _topRight.CheckedChanged += ToggleButton_CheckedChanged;
            _bottomLeft.CheckedChanged += ToggleButton_CheckedChanged;
            _bottomRight.CheckedChanged += ToggleButton_CheckedChanged;
        }
        #endregion

        #region Visual Overrides

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Positions depend on Width and Height, so they are set again once the control is
            // created.
            PositionToggles();
        }

        void ToggleButton_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while the setter runs, because the buttons are then only partly updated and
            // the event would fire up to four times.
            if (!this._changingVal)
            {
                // The flags are built from scratch from every button, not just the one that
                // changed; for example, top-left and bottom-right checked gives TopLeft |
                // BottomRight.
                Corners corners = Corners.None;

                if (_topLeft.Checked)
                    corners |= Corners.TopLeft;
                if (_topRight.Checked)
                    corners |= Corners.TopRight;
                if (_bottomLeft.Checked)
                    corners |= Corners.BottomLeft;
                if (_bottomRight.Checked)
                    corners |= Corners.BottomRight;

                this._corners = corners;
                this.OnSelectedCornersChanged();
            }
        }
        #endregion

        #region Events

        public event EventHandler SelectedCornersChanged;
        protected virtual void OnSelectedCornersChanged()
        {
            if (SelectedCornersChanged != null)
                SelectedCornersChanged(this, EventArgs.Empty);
        }
        #endregion

        #region Instance Functions

        void PositionToggles()
        {
            // One-pixel insets keep the buttons inside the black border drawn in OnPaint. With the
            // designer's 100 by 96 size and 24-pixel buttons, the bottom-right button sits at (75,
            // 71).
            _topLeft.Location = new Point(1, 1);
            _topRight.Location = new Point(Width - _topRight.Width - 1, 1);
            _bottomLeft.Location = new Point(1, Height - _bottomLeft.Height - 1);
            int x = Width - _bottomRight.Width - 1;
            int y = Height - _bottomRight.Height - 1;
            _bottomRight.Location = new Point(x, y);

            SuspendLayout();

            Controls.Add(_topLeft);
            Controls.Add(_topRight);
            Controls.Add(_bottomRight);
            Controls.Add(_bottomLeft);
            ResumeLayout();
        }
        #endregion


        #region DesignTime Overrides

        /// <summary>
        /// The toggles are repositioned on every resize, after the base raises SizeChanged.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PositionToggles();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn after the base paint so that it sits on top of the background.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
        }
        
        #endregion

        #region Properties

        [Category("Layout")]
        public int CornerDimension
        {
            // All four buttons share one size, so the top-left width stands for it.
            get { return _topLeft.Width; }
            set
            {
                _topLeft.Size =
                        new System.Drawing.Size(value, value);
                _topRight.Size =
                        new System.Drawing.Size(value, value);
                _bottomLeft.Size =
                        new System.Drawing.Size(value, value);
                _bottomRight.Size =
                        new System.Drawing.Size(value, value);
                // The right and bottom positions depend on button size, so they are recalculated.
                PositionToggles();
            }
        }

        public Corners SelectedCorners
        {
            get { return _corners; }
            set 
            {
                // The flag is stored first and then mirrored onto the buttons while their handler
                // is muted.
                _corners = value;
                _changingVal = true;
                _bottomLeft.Checked = (_corners & Corners.BottomLeft) == Corners.BottomLeft;
                _bottomRight.Checked = (_corners & Corners.BottomRight) == Corners.BottomRight;
                _topLeft.Checked = (_corners & Corners.TopLeft) == Corners.TopLeft;
                _topRight.Checked = (_corners & Corners.TopRight) == Corners.TopRight;
                _changingVal = false;
                // Raised on every set, even when the value has not changed.
                this.OnSelectedCornersChanged();
            }
        }
        #endregion
    }
}
