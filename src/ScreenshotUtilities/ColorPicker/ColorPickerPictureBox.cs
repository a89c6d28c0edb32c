/*
 * A Windows Forms control that draws a bitmap scaled to fit and centered, and reports the bitmap
 * pixel under the mouse as the hover color and the clicked pixel as the selected color. Painting
 * goes through an off-screen buffer that is reallocated whenever the control is resized; OnPaint
 * clears it, draws the image and copies it to the screen. DrawImageCentered stores the drawn
 * rectangle in four fields, and GetColorAt maps cursor positions back through that rectangle, so
 * hit-testing uses the layout from the most recent paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScreenSharp.ScreenshotUtilities.ColorPicker
{
    class ColorPickerPictureBox : Control
    {
        private readonly BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;
        private BufferedGraphics _bufGraphics;
        private Bitmap _bitmap;
        
        private Color _hoverColor;
        private Color _selectedColor;

        private float _imageWidth;
        private float _imageHeight;
        private float _imageX;
        private float _imageY;

        public ColorPickerPictureBox()
        {
            // UserPaint and AllPaintingInWmPaint send all drawing through OnPaint, and
            // ResizeRedraw repaints the whole control on resize, which is needed because the image
            // is rescaled to the new size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // The size may still be zero here, in which case no buffer is allocated until
            // OnSizeChanged runs with a positive size.
            UpdateGraphicsBuffer();
        }

        [DefaultValue(null)]
        [Category("Appearance")]
        public Bitmap Bitmap
        {
            get { return _bitmap; }
            set
            {
                _bitmap = value;
                Invalidate();
            }
        }

        public Color HoverColor
        {
            get { return _hoverColor; }
            set
            {
                // The comparison is made before assigning so the event fires only on a real
                // change; moving across pixels of one color raises nothing.
                bool raiseEvent = _hoverColor != value;
                _hoverColor = value;
                if (raiseEvent)
                {
                    OnHoverColorChanged();
                }
            }
        }

        public Color SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                bool raiseEvent = _selectedColor != value;
                _selectedColor = value;
                if (raiseEvent)
                {
                    OnSelectedColorChanged();
                }
            }
        }

        public event EventHandler HoverColorChanged;
        public event EventHandler SelectedColorChanged;

        private void OnHoverColorChanged()
        {
            if (HoverColorChanged != null)
            {
                HoverColorChanged(this, EventArgs.Empty);
            }
        }

        private void OnSelectedColorChanged()
        {
            if (SelectedColorChanged != null)
            {
                SelectedColorChanged(this, EventArgs.Empty);
            }
        }

        private void UpdateGraphicsBuffer()
        {
            if (Width > 0 && Height > 0)
            {
                // The context's maximum buffer is set just above the control size, so the
                // allocation below can be served from it.
                _bufContext.MaximumBuffer = new Size(Width + 1, Height + 1);
                // The old buffer is released; the Graphics it is made from is needed only here.
                if (_bufGraphics != null) _bufGraphics.Dispose();
                using (var target = CreateGraphics())
                    _bufGraphics = _bufContext.Allocate(target, ClientRectangle);

                _bufGraphics.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            UpdateGraphicsBuffer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing on every paint makes the letterbox bands, and the whole control when there
            // is no bitmap, show BackColor.
            _bufGraphics.Graphics.Clear(BackColor);

            if (_bitmap != null)
            {
                DrawImageCentered();
            }

            _bufGraphics.Render(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            HoverColor = GetColorAt(e.Location);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            SelectedColor = GetColorAt(e.Location);
        }

        private Color GetColorAt(Point cursorPos)
        {
            if (_bitmap == null)
            {
                return BackColor;
            }

            // Example: for an image drawn at x 50 with width 200 from a 100-pixel-wide bitmap,
            // cursor x 149 gives (149 - 50) / 200 = 0.495, times 100 is 49.5, which floors to
            // pixel 49.
            double xLocPercent = ((cursorPos.X) - _imageX) / _imageWidth;
            double yLocPercent = (cursorPos.Y - _imageY) / _imageHeight;
            // Rounding down gives the pixel drawn under the cursor, across the whole of an enlarged
            // pixel.
            int x = (int)Math.Floor(xLocPercent * _bitmap.Width);
            int y = (int)Math.Floor(yLocPercent * _bitmap.Height);

            // Cursor positions in the letterbox bands give indices outside the bitmap and fall
            // back to BackColor, matching what is painted there.
            return x >= 0 && x < _bitmap.Width && y >= 0 && y < _bitmap.Height ? _bitmap.GetPixel(x, y) : BackColor;
        }

        private void DrawImageCentered()
        {
            // The image starts out filling the whole control; only the axis with the smaller ratio
            // is shrunk and centered below.
            _imageWidth = Width;
            _imageHeight = Height;

            _imageX = 0;
            _imageY = 0;

            // Example: a 400x100 bitmap in a 200x200 control gives ratioX 2 and ratioY 0.5, so the
            // height becomes 100 / 2 = 50 and the y offset is 100 - 25 = 75. Equal ratios keep the
            // full size with no offset.
            float ratioX = (float)_bitmap.Width / Width;
            float ratioY = (float)_bitmap.Height / Height;

            if (ratioX > ratioY)
            {
                _imageHeight = _bitmap.Height / ratioX;
                _imageY = Height / 2f - (_imageHeight / 2f);
            }
            else if (ratioY > ratioX)
            {
                _imageWidth = _bitmap.Width / ratioY;
                _imageX = Width / 2f - (_imageWidth / 2f);
            }

            _bufGraphics.Graphics.DrawImage(_bitmap, _imageX, _imageY, _imageWidth, _imageHeight);
        }
    }
}
