/*
 * A Windows Forms control that shows a bitmap scaled to fit its client area, keeping its aspect
 * ratio and centring it, and draws a movable, resizable crop frame over it. Mouse moves with no
 * button held pick a drag mode from where the cursor sits in the frame. Moves with the left button
 * held apply the cursor offset to the frame under that mode, keep the frame inside the shown
 * image, raise the size or location events and repaint. The frame is kept in control coordinates,
 * so GetCroppedBitmap maps it back through the shown image bounds to source pixels. Drawing goes
 * through an off-screen buffer, which is allocated again on each resize along with a pre-scaled
 * copy of the bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ScreenSharp.AppControls
{
    internal class PictureCropBox : Control
    {
        /// <summary>
        /// Extra pixels of grab area added to the border width at each corner, and to the corner
        /// triangle size; with the default border of 3, a corner hot zone and a triangle leg are
        /// both 13 pixels.
        /// </summary>
        private const int _CORNER_GREED = 10;

        [Description("Occurs when the cropper size is changed")]
        public event EventHandler CropperSizeChanged;
        [Description("Occurs when the cropper location is changed")]
        public event EventHandler CropperLocationChanged;

        #region Private Fields

        /// <summary>
        /// Set by SetDragMode while the mouse moves with no button held, and read by
        /// PlaceCroppingRect while the left button is held, so the mode stays fixed for a whole
        /// drag.
        /// </summary>
        private DragMode _dragMode;
        /// <summary>
        /// Shown image bounds in control coordinates, computed by SetImageBounds; the frame is
        /// clamped to them and GetCroppedBitmap measures against them.
        /// </summary>
        private float _imageX;
        private float _imageY;
        private float _imageWidth;
        private float _imageHeight;
        /// <summary>
        /// The crop frame in control coordinates, not bitmap pixels.
        /// </summary>
        private RectangleF _cropRect;
        /// <summary>
        /// Off-screen surface that OnPaint draws into and then copies to the screen in one step.
        /// </summary>
        private BufferedGraphics _bufGraphics;
        private readonly Pen _cropperPen;
        private readonly SolidBrush _cropperBrush;
        /// <summary>
        /// Cursor position at the last mouse-down or the last applied drag step; PlaceCroppingRect
        /// measures its offsets from it.
        /// </summary>
        private Point _lastCursorPos;
        /// <summary>
        /// Rounded location and exact size after the last drag step; PlaceCroppingRect compares
        /// against them to decide which change events to raise.
        /// </summary>
        private Point _lastLocation;
        private SizeF _lastSize;
        private int _cropBorderWidth = 3;
        /// <summary>
        /// Leg length of the corner triangles; the constructor and CropBorderWidth keep it equal to
        /// the border width plus _CORNER_GREED.
        /// </summary>
        private int _triRad = 20;
        private bool _cropRectVisible = true;
        private bool _showBorder = true;
        private Color _borderColor = Color.Black;
        /// <summary>
        /// Copy of _bitmap scaled to the shown image size, so OnPaint can draw it without scaling
        /// on every paint.
        /// </summary>
        private Bitmap _preSizedBitmap;
        private Bitmap _bitmap;
        /// <summary>
        /// Smallest frame a drag can leave; PlaceCroppingRect applies it after each step.
        /// </summary>
        private Size _minSize = new Size(30, 30);

        #endregion Private Fields

        #region Constructor

        public PictureCropBox()
        {
            // Assigning through the property runs CheckCropBoundaries. The frame is later replaced
            // by the full image bounds when a bitmap is set or the control is created.
            CroppingRectangle = new RectangleF(0f, 0f, 100f, 100f);
            _cropperBrush = new SolidBrush(Color.YellowGreen);
            _triRad = _cropBorderWidth + _CORNER_GREED;
            _cropperPen = new Pen(Color.YellowGreen, _cropBorderWidth);
            // Inset alignment keeps the stroke inside the frame rectangle, so the drawn border
            // lies in the band that SetDragMode treats as the edges.
            _cropperPen.Alignment = PenAlignment.Inset;
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and
            // ResizeRedraw repaints the whole control after a resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            // This does nothing while the control has no area; OnSizeChanged calls it again once
            // the control is given a size.
            UpdateGraphicsBuffer();
        }

        #endregion Constructor

        #region Control Methods

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Resets the frame to cover the whole shown image once the control is created.
            ExpandCropRect();
        }

        #endregion Control Methods

        #region Static Helper Methods

        /// <summary>
        /// Returns a new bitmap of the requested size with the whole source stretched into it. The
        /// Graphics is disposed on return, but the bitmap is not: the caller owns it.
        /// </summary>
        private static Bitmap ResizeBitmap(Image bitmap, int newWidth, int newHeight)
        {
            var result = new Bitmap(newWidth, newHeight);
            using (var g = Graphics.FromImage(result))
            {
                g.DrawImage(bitmap, 0, 0, newWidth, newHeight);
                return result;
            }
        }


        #endregion Static Helper Methods

        #region Control Events

        /// <summary>
        /// Order matters here. The buffer must match the new size before the next paint. The image
        /// bounds must be computed again before the scaled copy is rebuilt from them, and before
        /// the frame is reset to them. With no bitmap, only the clamp and the buffer update run.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CheckCropBoundaries();
            UpdateGraphicsBuffer();
            if (_bitmap == null)
                return;
            SetImageBounds();
            SetPresizedImage();
            ExpandCropRect();
        }

        /// <summary>
        /// Layers go into the buffer in order: background, image, frame with its four corner
        /// triangles, then border, so each layer covers the ones before it. The buffer is then
        /// copied to the screen in one Render call. The whole buffer is drawn again even when only
        /// part of the control was invalidated.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            _bufGraphics.Graphics.Clear(BackColor);

            if (_preSizedBitmap != null)
            {
                _bufGraphics.Graphics.DrawImageUnscaled(_preSizedBitmap, ImageBounds);
            }

            if (_cropRectVisible)
            {
                _bufGraphics.Graphics.DrawRectangle(_cropperPen, _cropRect.X, _cropRect.Y,
                    _cropRect.Width, _cropRect.Height);
                DrawUpperLeftTriangle();
                DrawUpperRightTriangle();
                DrawLowerLeftTriangle();
                DrawLowerRightTriangle();
            }

            if (ShowBorder)
            {
                ControlPaint.DrawBorder(_bufGraphics.Graphics, ClientRectangle, BorderColor,
                    ButtonBorderStyle.Solid);
            }

            _bufGraphics.Render(e.Graphics);
        }

        /// <summary>
        /// With no button held, the cursor only selects a drag mode and a cursor shape; with the
        /// left button held, the drag is applied. Nothing happens while the frame is hidden.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_cropRectVisible)
                return;

            if (e.Button.Equals(MouseButtons.Left))
            {
                PlaceCroppingRect(e.Location);
            }
            else
            {
                SetDragMode(e.Location);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Records where the drag starts; the mode was already chosen during the button-less
            // moves before it.
            _lastCursorPos = e.Location;
        }

        #endregion Control Events

        #region Helper Methods

        /// <summary>
        /// Applies the cursor movement since the last step to the frame according to _dragMode. It
        /// then enforces the minimum size and the image bounds, raises change events, and repaints
        /// only the area the old and new frames cover. Drags on the left or top edge move the
        /// origin and shrink the size by the same amount, so the opposite edge stays put; a frame
        /// at X 50, width 100, dragged left by dx 10, becomes X 60, width 90.
        /// </summary>
        private void PlaceCroppingRect(Point pos)
        {
            // How much has the cursor moved?
            int dx = pos.X - _lastCursorPos.X;
            int dy = pos.Y - _lastCursorPos.Y;

            // Taken before the change, so the repaint also covers where the frame used to be.
            var oldRect = RectFToRect(_cropRect);

            switch (_dragMode)
            {
                case DragMode.Left:
                    _cropRect = new RectangleF(_cropRect.X + dx, _cropRect.Y, _cropRect.Width - dx,
                        _cropRect.Height);
                    // Only the width is capped here; CheckCropBoundaries fixes the position
                    // afterwards.
                    if (_cropRect.Width > _imageWidth)
                        _cropRect.Width = _imageWidth;
                    break;
                case DragMode.Right:
                    _cropRect.Width += dx;
                    if (_cropRect.Width > _imageWidth)
                        _cropRect.Width = _imageWidth;
                    break;
                case DragMode.Top:
                    _cropRect = new RectangleF(_cropRect.X, _cropRect.Y + dy, _cropRect.Width,
                        _cropRect.Height - dy);
                    if (_cropRect.Height > _imageHeight)
                        _cropRect.Height = _imageHeight;
                    break;
                case DragMode.Bottom:
                    _cropRect.Height += dy;
                    if (_cropRect.Height > _imageHeight)
                        _cropRect.Height = _imageHeight;
                    break;
                case DragMode.TopLeft:
                    _cropRect = new RectangleF(_cropRect.X + dx, _cropRect.Y + dy,
                        _cropRect.Width - dx, _cropRect.Height - dy);
                    if (_cropRect.Height > _imageHeight)
                        _cropRect.Height = _imageHeight;
                    if (_cropRect.Width > _imageWidth)
                        _cropRect.Width = _imageWidth;
                    break;
                case DragMode.TopRight:
                    _cropRect = new RectangleF(_cropRect.X, _cropRect.Y + dy, _cropRect.Width + dx,
                        _cropRect.Height - dy);
                    if (_cropRect.Height > _imageHeight)
                        _cropRect.Height = _imageHeight;
                    if (_cropRect.Width > _imageWidth)
                        _cropRect.Width = _imageWidth;
                    break;
                case DragMode.BottomRight:
                    _cropRect = new RectangleF(_cropRect.X, _cropRect.Y, _cropRect.Width + dx,
                        _cropRect.Height + dy);
                    if (_cropRect.Height > _imageHeight)
                        _cropRect.Height = _imageHeight;
                    if (_cropRect.Width > _imageWidth)
                        _cropRect.Width = _imageWidth;
                    break;
                case DragMode.BottomLeft:
                    _cropRect = new RectangleF(_cropRect.X + dx, _cropRect.Y, _cropRect.Width - dx,
                        _cropRect.Height + dy);
                    if (_cropRect.Height > _imageHeight)
                        _cropRect.Height = _imageHeight;
                    if (_cropRect.Width > _imageWidth)
                        _cropRect.Width = _imageWidth;
                    break;
                // Moves the frame without resizing it; the added offset is the same dx and dy.
                case DragMode.All:
                    var x = _cropRect.X + pos.X - _lastCursorPos.X;
                    var y = _cropRect.Y + pos.Y - _lastCursorPos.Y;
                    _cropRect.Location = new PointF(x, y);
                    break;
            }
            // The minimum size is applied after the switch, so it holds whatever the mode.
            if (_cropRect.Width < _minSize.Width)
                _cropRect.Width = _minSize.Width;
            if (_cropRect.Height < _minSize.Height)
                _cropRect.Height = _minSize.Height;

            // Clamping comes after the minimum-size step, so the frame is pushed back inside the
            // image with its size kept.
            CheckCropBoundaries();

            // Location is compared after rounding to whole pixels, so sub-pixel shifts raise no
            // CropperLocationChanged; size is compared exactly.
            Point p = PointFToPoint(_cropRect.Location);
            bool moved = !_lastLocation.Equals(p);
            bool sized = !_lastSize.Equals(_cropRect.Size);

            if (moved && CropperLocationChanged != null)
                CropperLocationChanged(this, EventArgs.Empty);

            if (sized && CropperSizeChanged != null)
                CropperSizeChanged(this, EventArgs.Empty);

            // The stored state is updated after the events fire; handlers still read the new frame
            // through CroppingRectangle, which returns _cropRect.
            _lastSize = _cropRect.Size;
            _lastCursorPos = pos;
            _lastLocation = PointFToPoint(_cropRect.Location);

            var newRect = RectFToRect(_cropRect);
            // Repainting the union of the old and new rectangles erases the old frame and draws
            // the new one without invalidating the whole control.
            Rectangle u = Rectangle.Union(newRect, oldRect);
            Invalidate(u);
        }

        private static Rectangle RectFToRect(RectangleF rectF)
        {
            // Truncates the origin and pads width and height by 1.5 before truncating, so the
            // integer rectangle covers the whole float frame. For example, X 10.7 and width 20.2
            // give X 10 and width 21, reaching pixel 31.
            return new Rectangle((int)rectF.X, (int)rectF.Y, (int)(rectF.Width + 1.5),
                (int)(rectF.Height + 1.5));
        }

        private static Point PointFToPoint(PointF pos)
        {
            // Rounds to the nearest pixel by adding 0.5 before truncating; 3.6 gives 4 and 3.4
            // gives 3.
            return new Point((int)(pos.X + 0.5f), (int)(pos.Y + 0.5f));
        }

        /// <summary>
        /// Shifts the frame so it lies inside the shown image. A frame past the left or top edge
        /// moves to that edge; otherwise a frame past the right or bottom edge moves back until its
        /// far side touches it. For example, with the image at X 0 and width 200, a frame at X 150
        /// with width 80 moves to X 120. With a bitmap set, a frame larger than the image on an
        /// axis is then cut to the image size and placed at its origin.
        /// </summary>
        private void CheckCropBoundaries()
        {
            if (_cropRect.X < _imageX)
            {
                _cropRect.X = _imageX;
            }
            else
            {
                if (_cropRect.X + _cropRect.Width > _imageX + _imageWidth)
                {
                    _cropRect.X = (_imageX + _imageWidth) - _cropRect.Width;
                }
            }

            if (_cropRect.Y < _imageY)
            {
                _cropRect.Y = _imageY;
            }
            else
            {
                if (_cropRect.Y + _cropRect.Height > _imageY + _imageHeight)
                {
                    _cropRect.Y = (_imageY + _imageHeight) - _cropRect.Height;
                }
            }

            if (_bitmap == null)
                return;
            // Assigning CroppingRectangle here runs this method again and raises the change
            // events; the inner pass finds the width in range, so it does not loop.
            if (CropWidth > _imageWidth)
            {
                CroppingRectangle = new RectangleF(_imageX, CroppingRectangle.Y, _imageWidth,
                    CroppingRectangle.Height);
            }
            if (CropHeight > _imageHeight)
            {
                CroppingRectangle = new RectangleF(CroppingRectangle.X, _imageY,
                    CroppingRectangle.Width, _imageHeight);
            }
        }

        /// <summary>
        /// Picks the drag mode from where pos lies in the frame. The four corner zones are tested
        /// first, then the edge bands, and the rest of the inside means a move; a point outside the
        /// frame gives None. Corner zones reach the border width plus _CORNER_GREED into the frame,
        /// edge bands only the border width. With the defaults, a point 5 pixels in from the
        /// top-left corner selects TopLeft, while a point 5 pixels in from the middle of the left
        /// edge selects All.
        /// </summary>
        private void SetDragMode(Point pos)
        {
            if (_cropRect.Contains(pos))
            {
                // Corners are tested before edges, so a point near a corner gets the diagonal mode
                // rather than the edge it also lies on.
                if (pos.X >= _cropRect.X && pos.X <= _cropRect.X + _cropBorderWidth + _CORNER_GREED &&
                    pos.Y >= _cropRect.Y && pos.Y <= _cropRect.Y + _cropBorderWidth + _CORNER_GREED)
                {
                    _dragMode = DragMode.TopLeft;
                    Cursor = Cursors.SizeNWSE;
                }
                else if (pos.X < _cropRect.X + _cropRect.Width &&
                         pos.X > _cropRect.X + _cropRect.Width - _cropBorderWidth - _CORNER_GREED &&
                         pos.Y > _cropRect.Y && pos.Y < _cropRect.Y + _cropBorderWidth + _CORNER_GREED)
                {
                    _dragMode = DragMode.TopRight;
                    Cursor = Cursors.SizeNESW;
                }
                else if (pos.X < _cropRect.X + _cropRect.Width + _CORNER_GREED &&
                         pos.X > _cropRect.X + _cropRect.Width - _cropBorderWidth - _CORNER_GREED &&
                         pos.Y > _cropRect.Y + _cropRect.Height - _cropBorderWidth - _CORNER_GREED &&
                         pos.Y < _cropRect.Y + _cropRect.Height)
                {
                    _dragMode = DragMode.BottomRight;
                    Cursor = Cursors.SizeNWSE;
                }
                else if (pos.X > _cropRect.X && pos.X < _cropRect.X + _cropBorderWidth + _CORNER_GREED &&
                         pos.Y > _cropRect.Y + _cropRect.Height - _cropBorderWidth - _CORNER_GREED &&
                         pos.Y < _cropRect.Y + _cropRect.Height)
                {
                    _dragMode = DragMode.BottomLeft;
                    Cursor = Cursors.SizeNESW;
                }
                else if (pos.X >= _cropRect.X && pos.X <= _cropRect.X + _cropBorderWidth && pos.Y > _cropRect.Y &&
                         pos.Y < _cropRect.Y + _cropRect.Height)
                {
                    _dragMode = DragMode.Left;
                    Cursor = Cursors.SizeWE;
                }
                else if (pos.X >= _cropRect.X + _cropRect.Width - _cropBorderWidth && pos.X <= _cropRect.X +
                         _cropRect.Width)
                {
                    _dragMode = DragMode.Right;
                    Cursor = Cursors.SizeWE;
                }
                else if (pos.Y >= _cropRect.Y && pos.Y <= _cropRect.Y + _cropBorderWidth)
                {
                    _dragMode = DragMode.Top;
                    Cursor = Cursors.SizeNS;
                }
                else if (pos.Y >= _cropRect.Y + _cropRect.Height - _cropBorderWidth && pos.Y <= _cropRect.Y +
                         _cropRect.Height)
                {
                    _dragMode = DragMode.Bottom;
                    Cursor = Cursors.SizeNS;
                }
                else
                {
                    _dragMode = DragMode.All;
                    Cursor = Cursors.SizeAll;
                }
            }
            else
            {
                _dragMode = DragMode.None;
                Cursor = Cursors.Default;
            }
        }

        private void UpdateGraphicsBuffer()
        {
            if (Width > 0 && Height > 0)
            {
                var bufco = BufferedGraphicsManager.Current;
                // The buffer context is sized one pixel larger than the control, and the buffer
                // matches the client area. When either dimension is zero, nothing changes and any
                // earlier buffer stays.
                bufco.MaximumBuffer = new Size(Width + 1, Height + 1);
                // A new buffer is allocated on every resize and the old one released. The Graphics
                // it is built from is needed only here, since OnPaint renders to the paint Graphics.
                if (_bufGraphics != null) _bufGraphics.Dispose();
                using (var target = CreateGraphics())
                    _bufGraphics = bufco.Allocate(target, ClientRectangle);
                // High-speed smoothing and no pixel offset favour drawing speed over antialiasing.
                _bufGraphics.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                _bufGraphics.Graphics.PixelOffsetMode = PixelOffsetMode.None;
            }
        }

        /// <summary>
        /// Fits the bitmap into the control keeping its aspect ratio. The larger of the two
        /// source-to-control ratios sets the scale, and the other axis is shrunk and centred. For
        /// example, a 400 by 100 bitmap in a 200 by 200 control gives ratios 2 and 0.5, so it is
        /// shown 200 by 50 at Y 75. Equal ratios fill the control. It reads _bitmap with no null
        /// check, and its callers run it only when a bitmap is set.
        /// </summary>
        private void SetImageBounds()
        {
            _imageWidth = Width;
            _imageHeight = Height;
            _imageX = 0f;
            _imageY = 0f;
            var widthRatio = (float)_bitmap.Width / Width;
            var heightRatio = (float)_bitmap.Height / Height;
            if (widthRatio > heightRatio)
            {
                _imageHeight = _bitmap.Height / widthRatio;
                _imageY = Height / 2f - (_imageHeight / 2);
            }
            else if (heightRatio > widthRatio)
            {
                _imageWidth = _bitmap.Width / heightRatio;
                _imageX = Width / 2f - (_imageWidth / 2);
            }
            // A frame narrower than one pixel, such as an empty one, is replaced by the full image
            // bounds.
            if (_cropRect.Width < 1)
                _cropRect = new RectangleF(_imageX, _imageY, _imageWidth, _imageHeight);
        }

        private void SetPresizedImage()
        {
            // Rounds the shown size to whole pixels and disposes the old scaled copy before
            // building its replacement.
            var width = (int)(_imageWidth + 0.5);
            var height = (int)(_imageHeight + 0.5);
            if (_preSizedBitmap != null) _preSizedBitmap.Dispose();
            _preSizedBitmap = ResizeBitmap(_bitmap, width, height);
        }

        /// <summary>
        /// Each corner marker is a right triangle with legs of _triRad pixels, filled inside the
        /// frame at that corner.
        /// </summary>
        private void DrawLowerRightTriangle()
        {
            PointF[] points = {
                new PointF(_cropRect.X + _cropRect.Width - _triRad, _cropRect.Y + _cropRect.Height),
                new PointF(_cropRect.X + _cropRect.Width, _cropRect.Y + _cropRect.Height - _triRad),
                new PointF(_cropRect.X + _cropRect.Width, _cropRect.Y + _cropRect.Height)
            };
            _bufGraphics.Graphics.FillPolygon(_cropperBrush, points);
        }

        private void DrawLowerLeftTriangle()
        {
            PointF[] points = {
                new PointF(_cropRect.X, _cropRect.Y + _cropRect.Height - _triRad),
                new PointF(_cropRect.X, _cropRect.Y + _cropRect.Height),
                new PointF(_cropRect.X + _triRad, _cropRect.Y + _cropRect.Height)
            };
            _bufGraphics.Graphics.FillPolygon(_cropperBrush, points);
        }

        private void DrawUpperRightTriangle()
        {
            PointF[] points = {
                new PointF(_cropRect.Location.X + _cropRect.Width - _triRad, _cropRect.Location.Y),
                new PointF(_cropRect.Location.X + _cropRect.Width, _cropRect.Location.Y),
                new PointF(_cropRect.Location.X + _cropRect.Width, _cropRect.Location.Y + _triRad)
            };
            _bufGraphics.Graphics.FillPolygon(_cropperBrush, points);
        }

        private void DrawUpperLeftTriangle()
        {
            PointF[] points = {
                new PointF(_cropRect.Location.X, _cropRect.Location.Y),
                new PointF(_cropRect.Location.X + _triRad, _cropRect.Location.Y),
                new PointF(_cropRect.Location.X, _cropRect.Location.Y + _triRad)
            };
            _bufGraphics.Graphics.FillPolygon(_cropperBrush, points);
        }

        /// <summary>
        /// Maps the frame from control coordinates to source pixels. The offset from the image
        /// origin and the frame size are divided by the shown size to give fractions, which are
        /// scaled by the bitmap size and rounded. For example, with an 800-pixel-wide bitmap shown
        /// 200 wide at X 0, a frame at X 50 with width 100 gives fractions 0.25 and 0.5, and so
        /// crops X 200 with width 400. The result is a new bitmap owned by the caller.
        /// </summary>
        public Bitmap GetCroppedBitmap()
        {
            // The location of the cropping rectangle is relative to the 
            // image display bounds, so we need to rebase it to the 
            // picture bounds.
            var floatCropX = (_cropRect.X - _imageX) / _imageWidth;
            var floatCropY = (_cropRect.Y - _imageY) / _imageHeight;
            var floatCropWidth = _cropRect.Width / _imageWidth;
            var floatCropHeight = _cropRect.Height / _imageHeight;

            int cropX = (int)((_bitmap.Width * floatCropX) + 0.5);
            int cropY = (int)((_bitmap.Height * floatCropY) + 0.5);
            int cropWidth = (int)((_bitmap.Width * floatCropWidth) + 0.5);
            int cropHeight = (int)((_bitmap.Height * floatCropHeight) + 0.5);

            var cropArea = new Rectangle(cropX, cropY,
                cropWidth, cropHeight);
            // Rounding can push a frame at the right or bottom edge one pixel past the bitmap.
            cropArea.Intersect(new Rectangle(Point.Empty, _bitmap.Size));

            // DontCare has the same value as the Undefined default, so by default the cut keeps
            // the bitmap's own pixel format.
            PixelFormat outputformat = (OutputFormat == PixelFormat.DontCare) ? _bitmap.PixelFormat :
                OutputFormat;

            return _bitmap.Clone(cropArea, outputformat);
        }

        public void ExpandCropRect()
        {
            // Sets the field directly rather than through CroppingRectangle, so no change events
            // are raised and no repaint is requested.
            _cropRect = new RectangleF(_imageX, _imageY, _imageWidth, _imageHeight);
        }

        #endregion Helper Methods

        #region Public Properties

        [Browsable(false)]
        public bool IsCropped
        {
            // True once the frame size differs from the shown image size; position is not
            // compared, and the float sizes must match exactly.
            get { return _cropRect.Size != new SizeF(_imageWidth, _imageHeight); }
        }

        [Browsable(false)]
        public Rectangle ImageBounds
        {
            get
            {
                // The shown image bounds rounded to whole pixels; OnPaint draws the pre-scaled
                // bitmap at this spot.
                return new Rectangle(
                    (int)(_imageX + .5),
                    (int)(_imageY + .5),
                    (int)(_imageWidth + .5),
                    (int)(_imageHeight + .5));
            }
        }

        [Description("The bitmap to display on the control")]
        [Category("Appearance")]
        public Bitmap Bitmap
        {
            get
            {
                return _bitmap;
            }
            set
            {
                // Setting a bitmap computes the fit again, rebuilds the scaled copy and resets the
                // frame to the whole image, in that order, since each step reads the result of the
                // one before. The control keeps a reference and this setter does not dispose the
                // previous bitmap.
                _bitmap = value;
                if (_bitmap != null)
                {
                    SetImageBounds();
                    SetPresizedImage();
                    ExpandCropRect();
                }
                Invalidate(false);
            }
        }

        [Category("Cropper")]
        [Description("Determines whether to cropper control is visible")]
        public bool CropRectVisible
        {
            get
            {
                return _cropRectVisible;
            }
            set
            {
                _cropRectVisible = value;
                Invalidate(false);
            }
        }

        [Category("Cropper")]
        public Color CropperColor
        {
            get
            {
                return _cropperPen.Color;
            }
            set
            {
                // Pen and brush share the colour, so the frame border and corner triangles match.
                _cropperPen.Color = value;
                _cropperBrush.Color = value;
                Invalidate(false);
            }
        }

        [Description("Determines the width of the cropping borders")]
        [Category("Cropper")]
        public int CropBorderWidth
        {
            get
            {
                return _cropBorderWidth;
            }
            set
            {
                // Also resizes the corner triangles and widens the zones SetDragMode uses for
                // edges and corners.
                _cropBorderWidth = value;
                _triRad = _cropBorderWidth + _CORNER_GREED;
                _cropperPen.Width = _cropBorderWidth;
                _cropperPen.Alignment = PenAlignment.Inset;
                Invalidate(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public RectangleF CroppingRectangle
        {
            get
            {
                return _cropRect;
            }
            set
            {
                // Whether the frame was sized or moved is judged against the value before
                // assignment, but the events are raised after CheckCropBoundaries. A value that
                // the clamp moves back still reports a move, and handlers see the clamped frame.
                // Here the size event fires before the location event, the reverse of a drag.
                bool sized = (value.Size != _cropRect.Size);
                bool moved = (value.Location != _cropRect.Location);
                _cropRect = value;
                CheckCropBoundaries();
                if (sized && CropperSizeChanged != null)
                    CropperSizeChanged(this, EventArgs.Empty);
                if (moved && CropperLocationChanged != null)
                    CropperLocationChanged(this, EventArgs.Empty);

                Invalidate(false);
            }
        }

        [Description("Determines the height of cropper")]
        [Category("Cropper")]
        public int CropWidth
        {
            get
            {
                return (int)_cropRect.Width;
            }
            set
            {
                // Goes through CroppingRectangle, so the new width is clamped and the size event
                // is raised.
                CroppingRectangle = new RectangleF(CroppingRectangle.X, CroppingRectangle.Y, value,
                    CroppingRectangle.Height);
            }
        }

        [Description("Determines the width of cropper")]
        [Category("Cropper")]
        public int CropHeight
        {
            get
            {
                return (int)_cropRect.Height;
            }
            set
            {
                CroppingRectangle = new RectangleF(CroppingRectangle.X, CroppingRectangle.Y,
                    CroppingRectangle.Width, value);
            }
        }

        [DefaultValue(PixelFormat.Undefined)]
        [Description("Determines the pixel format for the output bitmap, "
                     + "set to DontCare for original format")]
        public PixelFormat OutputFormat { get; set; }

        [Category("Appearance")]
        [DefaultValue(true)]
        public bool ShowBorder
        {
            get
            {
                return _showBorder;
            }
            set
            {
                _showBorder = value;
                // Invalidates the whole control because the border runs along the entire client
                // edge.
                Invalidate();
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Black")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Which part of the frame a drag changes: one edge, one corner, the whole frame, or
        /// nothing.
        /// </summary>
        private enum DragMode
        {
            None = 0,
            Left = 1,
            Right = 2,
            Bottom = 3,
            Top = 4,
            TopLeft = 5,
            TopRight = 6,
            BottomRight = 7,
            BottomLeft = 8,
            All = 9
        }
    }
}
