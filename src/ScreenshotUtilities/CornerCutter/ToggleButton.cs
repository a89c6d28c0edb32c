/*
 * A small square that flips Checked on each left click, repaints itself light green while checked,
 * and reports each actual change through CheckedChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp.ScreenshotUtilities.CornerCutter
{
    /// <summary>
    /// A square that a click turns on or off; it is filled while checked.
    /// </summary>
    class ToggleButton : Control
    {
        bool _checked;
        readonly Color _onColor = Color.FromArgb(187, 216, 129);

        public event EventHandler CheckedChanged;

        public ToggleButton()
        {
            Cursor = Cursors.Hand;
            Size = new Size(24, 24);
            BackColor = Color.FromArgb(70, 70, 70);
            // User-painted and double-buffered, with a redraw on resize, so the fill and border
            // repaint without flicker.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                // Assigning the current value does nothing, so CheckedChanged fires only when the
                // state really changes.
                if (_checked == value) return;
                _checked = value;
                Invalidate();
                if (CheckedChanged != null)
                    CheckedChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks with other buttons are ignored.
            if (e.Button == MouseButtons.Left)
                Checked = !Checked;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The border is drawn after the fill, so it shows in both states.
            e.Graphics.Clear(_checked ? _onColor : BackColor);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
        }
    }
}
