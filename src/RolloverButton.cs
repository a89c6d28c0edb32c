using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp
{
    /// <summary>
    /// A rollover button that implements enter and leave images.
    /// </summary>
    [DefaultEvent("LeftMouseClick")]
    class RolloverButton : Control, IButtonControl
    {
        private bool _mouseOver = false;
        /// <summary>
        /// Off-screen buffer sized to the control. It is allocated only once Width and Height are
        /// positive, and OnPaint assumes it exists.
        /// </summary>
        private BufferedGraphics _bufGFX;

        private Image _mouseLeaveImage;
        private Image _mouseEnterImage;

        /// <summary>
        /// Occurs when the control is clicked with the left mouse button.
        /// </summary>
        public event EventHandler LeftMouseClick;

        /// <summary>
        /// Gets or sets a value indicating whether to draw a border around the control.
        /// </summary>
        /// <value><c>true</c> if the button should draw a border; otherwise, <c>false</c>.</value>
        public bool DrawBorder { get; set; }

        /// <summary>
        /// Normal text color. _textColorIllum is used instead while hovering.
        /// </summary>
        private Color _textColor = Color.FromArgb(187, 216, 129);
        private Color _textColorIllum = Color.FromArgb(237, 255, 179);
        /// <summary>
        /// Shared, application-wide buffer context.
        /// </summary>
        private BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;

        public RolloverButton()
        {
            this.Cursor = Cursors.Hand;

            //buffered paint mode
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Allocates nothing while the size is still zero; OnSizeChanged allocates the buffer
            // later.
            this.UpdateGraphicsBuffer();
        }


        ///<summary>
        ///Raises the <see cref="E:LeftMouseClick"/> event.
        ///</summary>
        ///<param name="e">The instance containing the event data.</param>
        private void OnLeftMouseClick(MouseEventArgs e)
        {
            //call event handlers
            if (this.LeftMouseClick != null)
                LeftMouseClick(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:MouseClick"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only left clicks raise LeftMouseClick. The ordinary MouseClick event still fires for
            // every button through the base call.
            if (e.Button == MouseButtons.Left)
                OnLeftMouseClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _mouseOver = true;
            this.Invalidate();
            // Hover sound. It is silent when the PlaySounds setting is off.
            Misc.PlaySoundAsync(Properties.Resources.Navigation);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _mouseOver = false;
            this.Invalidate();
        }

        private void UpdateGraphicsBuffer()
        {
            //validate width and height
            if (this.Width > 0 && this.Height > 0)
            {
                // Setting the context's limit to the control size keeps the allocation in its
                // reusable buffer rather than a temporary one.
                _bufContext.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
                // Rebuilt on every resize so the buffer always covers the client area; the old one
                // is released, and the Graphics it is made from is needed only here.
                if (_bufGFX != null) _bufGFX.Dispose();
                using (Graphics target = this.CreateGraphics())
                    _bufGFX = _bufContext.Allocate(target, this.ClientRectangle);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateGraphicsBuffer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //clear
            this._bufGFX.Graphics.Clear(this.BackColor);

            if (_mouseOver)
            {
                if (this._mouseEnterImage != null)
                    this._bufGFX.Graphics.DrawImage(this._mouseEnterImage, this.ClientRectangle);
            }
            else
            {
                if (this._mouseLeaveImage != null)
                    this._bufGFX.Graphics.DrawImage(this._mouseLeaveImage, this.ClientRectangle);
            }

            //draw text if no mouse leave image
            if (this.Text.Length > 0 && this._mouseLeaveImage == null)
            {
                // Text is drawn only when there is no leave image, even while an enter image is
                // showing. It is measured on the screen Graphics and drawn into the buffer.
                SizeF size = e.Graphics.MeasureString(this.Text, this.Font);

                //center the text
                float x = this.Width / 2f - size.Width / 2f;
                float y = this.Height / 2f - size.Height / 2f;

                if (_mouseOver)
                {
                    using (SolidBrush brush = new SolidBrush(this._textColorIllum))
                        this._bufGFX.Graphics.DrawString(this.Text, this.Font, brush, new PointF(x, y));
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(this._textColor))
                        this._bufGFX.Graphics.DrawString(this.Text, this.Font, brush, new PointF(x, y));
                }
            }

            // Everything here is drawn into the buffer. Render then copies it to the screen in one
            // step, which avoids flicker.
            if (this.DrawBorder)
            {
                ControlPaint.DrawBorder(this._bufGFX.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            }

            //render buffer to display
            this._bufGFX.Render(e.Graphics);
        }


        #region IButtonControl Members

        public void NotifyDefault(bool value)
        {
        }

        public DialogResult DialogResult
        {
            get;
            set;
        }

        /// <summary>
        /// Generates a Click event for a control.
        /// </summary>
        public void PerformClick()
        {
            // CanSelect is false while the control or a parent is hidden or disabled, so then
            // nothing is raised.
            if (this.CanSelect)
            {
                // Handlers get MouseButtons.None and position 0,0 from this call, so they must not
                // depend on the button or the location.
                var eventArgs = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
                this.OnLeftMouseClick(eventArgs);
            }
        }

        #endregion


        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        public Image MouseLeaveImage
        {
            get { return _mouseLeaveImage; }
            set
            {
                _mouseLeaveImage = value;
                this.Invalidate();
            }
        }

        public Image MouseEnterImage
        {
            get { return _mouseEnterImage; }
            set
            {
                _mouseEnterImage = value;
                this.Invalidate();
            }
        }
    }
}
