/*
 * An owner-drawn button that renders each frame into an offscreen buffer and then copies it to the
 * screen. Hovering switches between two optional images, or between two caption colours when there
 * is no leave image, and plays a navigation sound on entry. Left mouse clicks and
 * IButtonControl.PerformClick both raise LeftMouseClick. The buffer is allocated in the
 * constructor and on every resize through UpdateGraphicsBuffer, and OnPaint draws into that
 * buffer, so the buffer must exist before the first paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace ScreenSharp.AppControls
{
    [DefaultEvent("LeftMouseClick")]
    class RolloverButton : Control, IButtonControl
    {
        /// <summary>
        /// Hover flag set by mouse enter and leave. OnPaint uses it to choose the image and the
        /// caption colour.
        /// </summary>
        bool _mouseOver = false;
        readonly Color _textColor = Color.FromArgb(187, 216, 129);
        readonly Color _textColorIllum = Color.FromArgb(237, 255, 179);
        /// <summary>
        /// A shared context from BufferedGraphicsManager. UpdateGraphicsBuffer sizes its
        /// MaximumBuffer to this control before each allocation.
        /// </summary>
        readonly BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;
        BufferedGraphics _bufGraphics;
        Image _mouseLeaveImage;
        Image _mouseEnterImage;

        public bool DrawBorder { get; set; }

        public event EventHandler LeftMouseClick;

        public RolloverButton()
        {
            Cursor = Cursors.Hand;
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            // A click leaves the focus where it was, e.g. on the hot key picker that Clear clears;
            // PerformClick therefore asks Enabled and Visible rather than CanSelect.
            SetStyle(ControlStyles.Selectable, false);
            UpdateGraphicsBuffer();
        }

        /// <summary>
        /// Raises the event only when a handler is attached, so a click with no subscribers does
        /// nothing.
        /// </summary>
        void OnLeftMouseClick(MouseEventArgs e)
        {
            if (LeftMouseClick != null)
                LeftMouseClick(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Right and middle clicks go only to the base MouseClick event and never reach
            // LeftMouseClick.
            if (e.Button == MouseButtons.Left)
                OnLeftMouseClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            Invalidate();
            MiscClasses.Misc.PlaySoundAsync(Properties.Resources.Navigation);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            Invalidate();
        }

        void UpdateGraphicsBuffer()
        {
            if (Width > 0 && Height > 0)
            {
                // BufferedGraphicsContext hands out buffers larger than MaximumBuffer as temporary
                // ones, so the limit is set one pixel beyond the client size to keep the
                // allocation within the context.
                _bufContext.MaximumBuffer = new Size(Width + 1, Height + 1);
                // The buffer is reallocated at every size change so it always matches
                // ClientRectangle; the old one is released, and the Graphics it is made from is
                // needed only here, since OnPaint renders to the paint Graphics.
                if (_bufGraphics != null) _bufGraphics.Dispose();
                using (var target = CreateGraphics())
                    _bufGraphics = _bufContext.Allocate(target, ClientRectangle);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateGraphicsBuffer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            _bufGraphics.Graphics.Clear(BackColor);
            if (_mouseOver)
            {
                if (_mouseEnterImage != null)
                    _bufGraphics.Graphics.DrawImage(_mouseEnterImage, ClientRectangle);
            }
            else
            {
                if (_mouseLeaveImage != null)
                    _bufGraphics.Graphics.DrawImage(_mouseLeaveImage, ClientRectangle);
            }
            // The caption is drawn only when there is no leave image, so setting that image also
            // hides the text in the hover state. Example: with Width 80 and text 40 wide, x = 40 -
            // 20 = 20.
            if (Text.Length > 0 && _mouseLeaveImage == null)
            {
                // Measured with the paint Graphics but drawn into the buffer. Both are drawing the
                // same control text.
                var textSize = e.Graphics.MeasureString(Text, Font);
                float x = (Width / 2f) - (textSize.Width / 2f);
                float y = (Height / 2f) - (textSize.Height / 2f);
                if (_mouseOver == true)
                {
                    using (var br = new SolidBrush(_textColorIllum))
                        _bufGraphics.Graphics.DrawString(Text, Font, br, new PointF(x, y));
                }
                else
                {
                    using (var br = new SolidBrush(_textColor))
                        _bufGraphics.Graphics.DrawString(Text, Font, br, new PointF(x, y));
                }
            }
            // The border is drawn last so it sits on top of the image and the caption.
            if (DrawBorder)
                ControlPaint.DrawBorder(_bufGraphics.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            // Copies the finished frame to the screen in one step.
            _bufGraphics.Render(e.Graphics);
        }

        /// <summary>
        /// Default-button notifications are ignored, so this control never changes its look as the
        /// form's default button.
        /// </summary>
        public void NotifyDefault(bool value) { }

        public void PerformClick()
        {
            if (Enabled && Visible)
            {
                // The arguments carry MouseButtons.None and position 0,0, so LeftMouseClick
                // handlers can't use Button or Location to tell a real click from this one.
                var me = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
                this.OnLeftMouseClick(me);
            }
        }

        public Image MouseLeaveImage
        {
            get { return _mouseLeaveImage; }
            set
            {
                _mouseLeaveImage = value;
                Invalidate();
            }
        }

        public Image MouseEnterImage
        {
            get { return _mouseEnterImage; }
            set
            {
                _mouseEnterImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only stored. Nothing in this class reads it.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }
    }
}
