/*
 * A Windows Forms control that draws a bitmap scaled to fit and centred, overlays a movable,
 * resizable selection rectangle, and returns the selected region cut from the bitmap at full
 * resolution. Setting Bitmap or resizing the control runs SetImageDimensions, which computes where
 * the image sits on screen and, while the selection is still narrower than one pixel, makes the
 * selection cover the whole image. Moving the mouse with no left button picks a drag mode and
 * cursor from the pointer's place in the selection. Mouse down records a start point, and each
 * left-button move then shifts or resizes the selection by the step since the last point, clamps
 * it to the image and raises CropperSizeChanged if its size changed. Painting goes into an
 * off-screen buffer, rebuilt on every size change, which is then copied to the paint surface.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp
{
    /// <summary>
    /// A <see cref="Control"/> which show a <see cref="Bitmap"/> and gives tyhe possibility to select a part of it.
    /// </summary>
    class CroppablePictureBox : Control
    {
        /// <summary>
        /// Handles the resizing of the mouse cropping selection.
        /// </summary>
        public enum DragMode
        {
            /// <summary>
            /// Set when the pointer is outside the selection; a left-button drag in this mode
            /// changes nothing in the switch, but the minimum-size and bounds clamps after it still
            /// apply.
            /// </summary>
            None,
            Left,
            Right,
            Bottom,
            Top,
            TopLeft,
            TopRight,
            BottomRight,
            BottomLeft,
            /// <summary>
            /// Moves the whole rectangle without resizing it; chosen when the pointer is inside the
            /// selection but outside every corner zone and edge band.
            /// </summary>
            All
        }

        #region events declaration

        /// <summary>
        /// Raised from PlaceCroppingRect when a drag step leaves the selection with a different
        /// size than before it; assigning CroppingRectangle does not raise it.
        /// </summary>
        public event EventHandler CropperSizeChanged;

        #endregion

        #region private fields

        /// <summary>
        /// Border thickness in pixels; it is also the width of the edge bands that SetDragMode
        /// treats as resize handles, and it feeds _triRad.
        /// </summary>
        private int _cropWidth = 5;
        /// <summary>
        /// Extra reach added to _cropWidth for the corner zones in SetDragMode, so corners are
        /// easier to grab than plain edges.
        /// </summary>
        private int _cornerGreed = 10;
        /// <summary>
        /// Leg length of the filled corner triangles; the constructor and CropWidth keep it at
        /// _cropWidth + _cornerGreed, so this 20 is replaced by 15 at construction.
        /// </summary>
        private int _triRad = 20;
        private bool _cropRectVisible = true;
        /// <summary>
        /// Smallest selection a drag may leave; PlaceCroppingRect raises width or height to these
        /// values after each step.
        /// </summary>
        private Size _minSize = new Size(30, 30);
        /// <summary>
        /// The selection in control coordinates, not bitmap pixels; a width below 1 is what lets
        /// SetImageDimensions reset it to the full image.
        /// </summary>
        private RectangleF _cropper = RectangleF.Empty;
        /// <summary>
        /// The application-wide buffer context; UpdateGraphicsBuffer enlarges its maximum buffer to
        /// fit this control.
        /// </summary>
        private BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;

        /// <summary>
        /// Written by SetDragMode only while no left button is held and read by PlaceCroppingRect,
        /// so the mode stays fixed for the length of a drag.
        /// </summary>
        private DragMode _dragMode;

        /// <summary>
        /// Rectangle the bitmap is drawn into, in control coordinates, set by SetImageDimensions;
        /// the selection is clamped to it and CroppedBitmap maps through it.
        /// </summary>
        private float _imageX;
        private float _imageY;
        private float _imageWidth;
        private float _imageHeight;

        private Bitmap _bitmap;
        /// <summary>
        /// Off-screen surface OnPaint draws into; it stays null until UpdateGraphicsBuffer runs
        /// with a positive width and height.
        /// </summary>
        private BufferedGraphics _bufGFX;
        private Pen _cropperPen;
        private SolidBrush _cropperBrush;
        /// <summary>
        /// Pointer position at the last mouse down or drag step; drag deltas are measured from it.
        /// </summary>
        private Point _lastPos;

        #endregion

        #region public methods and properties

        /// <summary>
        /// Gets a value that indicates whether an actual cropping-rectangle - which is smaller than the actual image - 
        /// has been created.
        /// </summary>
        [Browsable(false)]
        public bool IsCropped { get; set; }

        /// <summary>
        /// Gets or sets the Bitmap to be shown in the <see cref="CroppablePictureBox"/>.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return _bitmap;
            }

            set
            {
                // Assigning null keeps the old image rectangle and selection and only repaints;
                // OnPaint then skips drawing the image.
                _bitmap = value;
                if (_bitmap != null)
                {
                    SetImageDimensions();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the cropped part of the bitmap.
        /// </summary>
        [Browsable(false)]
        public Bitmap CroppedBitmap
        {
            get
            {
                // The selection becomes fractions of the displayed image, then bitmap pixels; e.g.
                // image shown 400 wide at X 50 for a 1600-pixel bitmap, selection X 150 and width
                // 100 give 0.25 and 0.25, so the crop starts at pixel 400 and is 400 wide.
                float x = (_cropper.X - _imageX) / _imageWidth;
                float y = (_cropper.Y - _imageY) / _imageHeight;
                float width = _cropper.Width / _imageWidth;
                float height = _cropper.Height / _imageHeight;

                // Adding 0.5 before the int cast rounds non-negative values to the nearest pixel,
                // so 399.6 becomes 400.
                int xValue = (int)(_bitmap.Width * x + 0.5);
                int yValue = (int)(_bitmap.Height * y + 0.5);
                int widthValue = (int)(_bitmap.Width * width + 0.5);
                int heightValue = (int)(_bitmap.Height * height + 0.5);

                Rectangle cropRect = new Rectangle(xValue, yValue, widthValue, heightValue);
                // Clone yields a new Bitmap with the source pixel format on each read of this
                // property.
                return _bitmap.Clone(cropRect, _bitmap.PixelFormat);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates wether the Cropping-rectangle is visible or not.
        /// </summary>
        [Category("Appearance")]
        public bool CropRectVisible
        {
            get
            {
                return _cropRectVisible;
            }
            set
            {
                _cropRectVisible = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of the cropping-rectangle.
        /// </summary>
        [Category("Appearance")]
        public Color CropperColor
        {
            get
            {
                // Only the pen is read back; the setter keeps pen and brush the same colour so
                // border and corner triangles match.
                return _cropperPen.Color;
            }
            set
            {
                _cropperPen.Color = value;
                _cropperBrush.Color = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the width of the cropping-rectangle border.
        /// </summary>
        [Category("Layout")]
        [Description("Determines the width of the cropping borders")]
        public int CropWidth
        {
            get
            {
                return _cropWidth;
            }
            set
            {
                _cropWidth = value;
                // Keeps the corner triangles in step with the border; a width of 8 makes them 18
                // long.
                _triRad = _cropWidth + _cornerGreed;
                _cropperPen.Width = _cropWidth;
                // Inset alignment draws the pen inside the rectangle, so a thick border stays
                // within the selection's bounds.
                _cropperPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the dimensions of the cropping rectangle.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RectangleF CroppingRectangle
        {
            get
            {
                return _cropper;
            }

            set
            {
                // Stored as given, with no clamping and no CropperSizeChanged; the next drag step
                // clamps it through CheckLocationBounds.
                _cropper = value;
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CroppablePictureBox"/> class.
        /// </summary>
        public CroppablePictureBox()
        {
            _cropperBrush = new SolidBrush(Color.YellowGreen);
            // Derives the triangle size from the default border width and corner reach.
            _triRad = _cropWidth + _cornerGreed;
            _cropperPen = new Pen(Color.YellowGreen, _cropWidth);
            _cropperPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, and
            // ResizeRedraw repaints the whole control on every size change.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                    true);

            // Allocates only if the control already has a positive size; otherwise the first
            // OnSizeChanged does it.
            UpdateGraphicsBuffer();
        }

        /// <summary>
        /// Raises the <see cref="CropperSizeChanged"/> event.
        /// </summary>
        private void OnCropperSizeChanged()
        {
            if (this.CropperSizeChanged != null)
            {
                CropperSizeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.SizeChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // The buffer must match the new client area before the next paint, and the image
            // rectangle is refitted; the selection keeps its control coordinates unless it is
            // still empty.
            UpdateGraphicsBuffer();

            if (_bitmap != null)
            {
                SetImageDimensions();
            }
        }

        /// <summary>
        /// Fires the Paint event manually and draws all existent stuff on the Control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // START DRAWING PROCEDURE
            _bufGFX.Graphics.Clear(this.BackColor);

            // draw the image first
            if (_bitmap != null)
            {
                // The image goes down first so the border and triangles are drawn over it.
                DrawImageCentered();
            }

            if (_cropRectVisible)
            {
                DrawCropper();
            }
            // Copies the finished frame to the screen in one step, so no half-drawn frame is
            // shown.
            _bufGFX.Render(e.Graphics);
        }

        private void PlaceCroppingRect(Point pos)
        {
            // Saved so the size-changed event fires only when this step really altered the size.
            SizeF oldSize = _cropper.Size;
            if (!_lastPos.Equals(pos))
            {
                // Any step with movement sets the flag, including a pure move or one undone by
                // clamping.
                IsCropped = true;
            }

            // _lastPos is updated at the end of every call, so each step applies only the movement
            // since the previous mouse event.
            int xDif = pos.X - _lastPos.X;
            int yDif = pos.Y - _lastPos.Y;
            switch (_dragMode)
            {
                case DragMode.Left:
                    {
                        // The left edge moves by xDif and the width shrinks by the same amount,
                        // keeping the right edge fixed; dragging 10 right from X 100, width 200
                        // gives X 110, width 190.
                        _cropper = new RectangleF(_cropper.X + xDif, _cropper.Y, _cropper.Width - xDif, _cropper.Height);

                        // Width is capped at the image width here; the position is brought back
                        // inside later by CheckLocationBounds.
                        if (_cropper.Width > _imageWidth)
                        {
                            _cropper.Width = _imageWidth;
                        }
                    }
                    break;

                case DragMode.Right:
                    {
                        // Only the width changes, so the left edge stays put.
                        _cropper.Width += xDif;

                        if (_cropper.Width > _imageWidth)
                        {
                            _cropper.Width = _imageWidth;
                        }
                    }
                    break;

                case DragMode.Top:
                    {
                        // Same as Left on the vertical axis: the bottom edge stays fixed while the
                        // top follows the pointer.
                        _cropper = new RectangleF(_cropper.X, _cropper.Y + yDif, _cropper.Width, _cropper.Height - yDif);
                        if (_cropper.Height > _imageHeight)
                        {
                            _cropper.Height = _imageHeight;
                        }
                    }
                    break;

                case DragMode.Bottom:
                    {
                        _cropper.Height += yDif;
                        if (_cropper.Height > _imageHeight)
                        {
                            _cropper.Height = _imageHeight;
                        }
                    }
                    break;

                case DragMode.TopLeft:
                    {
                        // Combines Left and Top: the origin moves by both deltas and the size
                        // shrinks by them, keeping the bottom-right corner fixed.
                        _cropper = new RectangleF(_cropper.X + xDif, _cropper.Y + yDif, _cropper.Width - xDif, _cropper.Height - yDif);
                        if (_cropper.Height > _imageHeight)
                        {
                            _cropper.Height = _imageHeight;
                        }
                        if (_cropper.Width > _imageWidth)
                        {
                            _cropper.Width = _imageWidth;
                        }
                    }
                    break;

                case DragMode.TopRight:
                    {
                        // Top edge moves with yDif while the right edge grows by xDif; the left
                        // and bottom edges stay fixed.
                        _cropper = new RectangleF(_cropper.X, _cropper.Y + yDif, _cropper.Width + xDif, _cropper.Height - yDif);
                        if (_cropper.Height > _imageHeight)
                        {
                            _cropper.Height = _imageHeight;
                        }
                        if (_cropper.Width > _imageWidth)
                        {
                            _cropper.Width = _imageWidth;
                        }
                    }
                    break;

                case DragMode.BottomRight:
                    {
                        // Only the size grows or shrinks, so the top-left corner stays fixed.
                        _cropper = new RectangleF(_cropper.X, _cropper.Y, _cropper.Width + xDif, _cropper.Height + yDif);
                        if (_cropper.Height > _imageHeight)
                        {
                            _cropper.Height = _imageHeight;
                        }
                        if (_cropper.Width > _imageWidth)
                        {
                            _cropper.Width = _imageWidth;
                        }
                    }
                    break;

                case DragMode.BottomLeft:
                    {
                        // Left edge moves with xDif while the bottom grows by yDif; the right and
                        // top edges stay fixed.
                        _cropper = new RectangleF(_cropper.X + xDif, _cropper.Y, _cropper.Width - xDif, _cropper.Height + yDif);
                        if (_cropper.Height > _imageHeight)
                        {
                            _cropper.Height = _imageHeight;
                        }
                        if (_cropper.Width > _imageWidth)
                        {
                            _cropper.Width = _imageWidth;
                        }
                    }
                    break;


                case DragMode.All:
                    // Only the origin shifts; CheckLocationBounds then pushes it back inside the
                    // image.
                    _cropper.X += pos.X - _lastPos.X;
                    _cropper.Y += pos.Y - _lastPos.Y;
                    break;
            }

            // Applied after the switch for every mode, including None and All.
            if (_cropper.Width < _minSize.Width)
            {
                _cropper.Width = _minSize.Width;
            }
            if (_cropper.Height < _minSize.Height)
            {
                _cropper.Height = _minSize.Height;
            }

            // Runs after the size caps so a selection capped to the image size fits exactly.
            CheckLocationBounds();
            if (_cropper.Size != oldSize)
                OnCropperSizeChanged();
            // Becomes the baseline for the next drag step.
            _lastPos = pos;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // With the selection hidden, mouse moves leave the drag mode and cursor untouched.
            if (!_cropRectVisible) return;

            // Equals is true only when Left is the sole button held; with other buttons as well,
            // the hover branch runs.
            if (e.Button.Equals(MouseButtons.Left))
            {
                this.PlaceCroppingRect(e.Location);
                // Passing false repaints this control without its child controls.
                this.Invalidate(false);
            }
            else
            {
                // Hovering decides the mode before the button goes down, so a drag uses the zone
                // the press started in.
                SetDragMode(e.Location);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Baseline for the first drag step; without it the first delta would be measured from
            // where the previous drag ended.
            _lastPos = e.Location;
        }

        private void CheckLocationBounds()
        {
            // Far edges are clamped first and near edges last, so a selection larger than the
            // image is pinned to the image's top-left corner.
            if (_cropper.X + _cropper.Width > _imageX + _imageWidth)
            {
                _cropper.X = _imageX + _imageWidth - _cropper.Width;
            }

            if (_cropper.Y + _cropper.Height > _imageY + _imageHeight)
            {
                _cropper.Y = _imageY + _imageHeight - _cropper.Height;
            }

            if (_cropper.Y < _imageY)
            {
                _cropper.Y = _imageY;
            }

            if (_cropper.X < _imageX)
            {
                _cropper.X = _imageX;
            }

        }

        /// <summary>
        /// Corner zones, squares of side _cropWidth + _cornerGreed (15 by default) inside the
        /// selection, are tested before the edge bands, so points near a corner pick a diagonal
        /// mode.
        /// </summary>
        private void SetDragMode(Point pos)
        {
            if (_cropper.Contains(pos))
            {
                // Example with defaults: for a selection at (100,100) sized 200x150, pointer
                // (110,108) lies within 100 to 115 on both axes, giving TopLeft.
                if (pos.X >= _cropper.X && pos.X <= _cropper.X + _cropWidth + _cornerGreed &&
                    pos.Y >= _cropper.Y && pos.Y <= _cropper.Y + _cropWidth + _cornerGreed)
                {
                    _dragMode = DragMode.TopLeft;
                    Cursor = Cursors.SizeNWSE;
                }
                else if (pos.X < _cropper.X + _cropper.Width && pos.X > _cropper.X + _cropper.Width - _cropWidth - _cornerGreed &&
                    pos.Y > _cropper.Y && pos.Y < _cropper.Y + _cropWidth + _cornerGreed)
                {
                    _dragMode = DragMode.TopRight;
                    Cursor = Cursors.SizeNESW;
                }
                else if (pos.X < _cropper.X + (_cropper.Width + _cornerGreed) && pos.X > _cropper.X + _cropper.Width - _cropWidth - _cornerGreed &&
                    pos.Y > _cropper.Y + _cropper.Height - _cropWidth - _cornerGreed && pos.Y < _cropper.Y + _cropper.Height)
                {
                    _dragMode = DragMode.BottomRight;
                    Cursor = Cursors.SizeNWSE;
                }
                else if (pos.X > _cropper.X && pos.X < _cropper.X + _cropWidth + _cornerGreed &&
                    pos.Y > _cropper.Y + _cropper.Height - _cropWidth - _cornerGreed && pos.Y < _cropper.Y + _cropper.Height)
                {
                    _dragMode = DragMode.BottomLeft;
                    Cursor = Cursors.SizeNESW;
                }
                else if (pos.X >= _cropper.X && pos.X <= _cropper.X + _cropWidth &&
                    pos.Y > _cropper.Y && pos.Y < _cropper.Y + _cropper.Height)
                {
                    // The edge bands are only _cropWidth wide; points in corner zones were already
                    // matched above.
                    _dragMode = DragMode.Left;
                    Cursor = Cursors.SizeWE;
                }
                else if (pos.X >= _cropper.X + _cropper.Width - _cropWidth && pos.X <= _cropper.X + _cropper.Width)
                {
                    // Needs no Y test, because Contains bounds Y and the corners were handled
                    // first.
                    _dragMode = DragMode.Right;
                    Cursor = Cursors.SizeWE;
                }
                else if (pos.Y >= _cropper.Y && pos.Y <= _cropper.Y + _cropWidth)
                {
                    _dragMode = DragMode.Top;
                    Cursor = Cursors.SizeNS;
                }
                else if (pos.Y >= _cropper.Y + _cropper.Height - _cropWidth && pos.Y <= _cropper.Y + _cropper.Height)
                {
                    _dragMode = DragMode.Bottom;
                    Cursor = Cursors.SizeNS;
                }
                else
                {
                    // Inside the selection but clear of every band and zone.
                    _dragMode = DragMode.All;
                    Cursor = Cursors.SizeAll;
                }
            }
            else
            {
                // Outside the selection, so a drag that starts here does not move or resize it.
                _dragMode = DragMode.None;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Creates a new BufferedGraphicsContext for drawing
        /// </summary>
        private void UpdateGraphicsBuffer()
        {
            // At zero width or height nothing is allocated and any existing buffer is kept.
            if (this.Width > 0 && this.Height > 0)
            {
                _bufContext.MaximumBuffer = new Size(this.Width + 1, this.Height + 1);
                // The earlier buffer is released; the Graphics it was made from is needed only
                // while allocating, since OnPaint renders to the paint Graphics.
                if (_bufGFX != null) _bufGFX.Dispose();
                // The temporary Graphics is disposed right after allocation; the buffer covers the
                // client rectangle.
                using (Graphics target = this.CreateGraphics())
                    _bufGFX = _bufContext.Allocate(target, this.ClientRectangle);

                // Speed is favoured over quality because the buffer is redrawn on every repaint,
                // including each drag step.
                _bufGFX.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                _bufGFX.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
                _bufGFX.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.None;
            }
        }

        /// <summary>
        /// Draws the Image to the center
        /// </summary>
        private void DrawImageCentered()
        {
            // DrawImage stretches the bitmap into the rectangle computed by SetImageDimensions.
            _bufGFX.Graphics.DrawImage(_bitmap, _imageX, _imageY, _imageWidth, _imageHeight);
        }

        /// <summary>
        /// Fits the bitmap while keeping its aspect ratio; e.g. 1600x900 in an 800x600 control
        /// gives quotients 2 and 1.5, so height is 450 and Y is 300 - 225 = 75, at full width from
        /// X 0.
        /// </summary>
        private void SetImageDimensions()
        {
            _imageWidth = Width;
            _imageHeight = Height;
            _imageX = 0;
            _imageY = 0;

            float xQuotient = (float)_bitmap.Width / (float)Width;
            float yQuotient = (float)_bitmap.Height / (float)Height;

            // The larger quotient decides the limiting axis; equal quotients keep the full control
            // size, and bitmaps smaller than the control are scaled up.
            if (xQuotient > yQuotient)
            {
                _imageHeight = _bitmap.Height / xQuotient;
                _imageY = Height / 2f - (_imageHeight / 2f);
            }

            else if (yQuotient > xQuotient)
            {
                _imageWidth = _bitmap.Width / yQuotient;
                _imageX = Width / 2f - (_imageWidth / 2f);
            }

            // Only an empty selection is reset, so a selection that already exists survives
            // resizes and new bitmaps.
            if (_cropper.Width < 1)
            {
                _cropper = new RectangleF(_imageX, _imageY, _imageWidth, _imageHeight);
            }
        }

        /// <summary>
        /// Draws the border first, then the four corner triangles, each with legs _triRad long
        /// along the two edges meeting at its corner.
        /// </summary>
        private void DrawCropper()
        {
            // draw the actual rectangle
            _bufGFX.Graphics.DrawRectangle(
                _cropperPen,
                _cropper.X,
                _cropper.Y,
                _cropper.Width,
                _cropper.Height);

            // draw each corner its own triangle since there's an issue with smoothing at windows 7
            this.DrawUpperLeftTriangle();
            this.DrawUpperRightTriangle();
            this.DrawLowerLeftTriangle();
            this.DrawLowerRightTriangle();
        }

        private void DrawLowerRightTriangle()
        {
            // Points on the bottom edge, on the right edge, and the corner; a selection ending at
            // (300,250) with _triRad 15 gives (285,250), (300,235), (300,250).
            float X1 = _cropper.X + _cropper.Width - _triRad;
            float Y1 = _cropper.Y + _cropper.Height;
            float X2 = _cropper.X + _cropper.Width;
            float Y2 = _cropper.Y + _cropper.Height - _triRad;
            float X3 = _cropper.X + _cropper.Width;
            float Y3 = _cropper.Y + _cropper.Height;
            PointF[] pointArr = { new PointF(X1, Y1), new PointF(X2, Y2), new PointF(X3, Y3) };
            _bufGFX.Graphics.FillPolygon(_cropperBrush, pointArr);
        }

        private void DrawLowerLeftTriangle()
        {
            // Points on the left edge _triRad above the bottom-left corner, the corner itself, and
            // on the bottom edge _triRad to its right.
            float X1 = _cropper.X;
            float Y1 = _cropper.Y + _cropper.Height - _triRad;
            float X2 = _cropper.X;
            float Y2 = _cropper.Y + _cropper.Height;
            float X3 = _cropper.X + _triRad;
            float Y3 = _cropper.Y + _cropper.Height;
            PointF[] pointArr1 = { new PointF(X1, Y1), new PointF(X2, Y2), new PointF(X3, Y3) };
            _bufGFX.Graphics.FillPolygon(_cropperBrush, pointArr1);
        }

        private void DrawUpperRightTriangle()
        {
            // Points on the top edge _triRad left of the top-right corner, the corner itself, and
            // on the right edge _triRad below it.
            float X1 = _cropper.Location.X + _cropper.Width - _triRad;
            float Y1 = _cropper.Location.Y;
            float X2 = _cropper.Location.X + _cropper.Width;
            float Y2 = _cropper.Location.Y;
            float X3 = _cropper.Location.X + _cropper.Width;
            float Y3 = _cropper.Location.Y + _triRad;

            PointF[] pointArr = { new PointF(X1, Y1), new PointF(X2, Y2), new PointF(X3, Y3) };
            _bufGFX.Graphics.FillPolygon(_cropperBrush, pointArr);
        }

        /// <summary>
        /// Fills the triangle between the top-left corner and the points _triRad along the top and
        /// left edges.
        /// </summary>
        private void DrawUpperLeftTriangle()
        {
            // and draw the little corners
            PointF[] pointArr = {
                                    new PointF(_cropper.Location.X, _cropper.Location.Y),
                                    new PointF(_cropper.Location.X + _triRad, _cropper.Location.Y),
                                     new PointF(_cropper.Location.X, _cropper.Location.Y + _triRad)
                                };
            _bufGFX.Graphics.FillPolygon(_cropperBrush, pointArr);
        }

    }
}
