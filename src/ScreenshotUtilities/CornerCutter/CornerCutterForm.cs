/*
 * Lets the user cut the corners of a bitmap, either rounded or as straight triangles, and fills
 * the cut-away area with a solid colour or makes it transparent. The original bitmap is only read.
 * Every change to a control redraws a copy from it in UpdateBitmap, builds a path for the selected
 * corners and radius, and fills that path on the copy. The copy is shown in the picture box and
 * exposed as OutputBitmap, which becomes null on Discard. Control settings are restored from
 * AppState when the form opens and saved when it closes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using ScreenSharp.AppLevel;

namespace ScreenSharp.ScreenshotUtilities.CornerCutter
{
	public partial class CornerCutterForm : ScreenSharp.Forms.StyledForm
    {
        #region Instance Data

        /// <summary>
        /// Source for every redraw; the output starts from it each time, so earlier masks don't
        /// pile up.
        /// </summary>
        readonly Bitmap _origBitmap;
		/// <summary>
		/// Drawing surface on OutputBitmap, replaced on each redraw.
		/// </summary>
		Graphics _graphics;

        #endregion

        #region Constructors

        public CornerCutterForm(Bitmap bitmap)
        {
            AppState.SectionName = "Corner Cutter Form";
            
            // The controls must exist before the picture box and option controls below are used.
            InitializeComponent();

            this._origBitmap = bitmap;
            // A copy, so the masks drawn on it leave the original untouched.
            this.OutputBitmap = new Bitmap(bitmap);
            this.pictureBox.Image = OutputBitmap;

            if(!DesignMode){
                UpdateBitmap();
                // Setting SelectedCorners here raises SelectedCornersChanged, which is wired to
                // UpdateBitmapHandler, so the restored settings get drawn.
                RestoreLastState();
            }            
        }

        #endregion

        #region Control Events

        void btnDiscard_LeftMouseClick(object sender, System.EventArgs e)
        {
            // A null OutputBitmap tells the caller nothing was accepted; UpdateBitmap also stops
            // on it.
            this.OutputBitmap = null;
            this.Close();
        }

        void UpdateBitmapHandler(object sender, System.EventArgs e)
        {
            UpdateBitmap();
        }

        void btnAccept_LeftMouseClick(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown modally; Close is not called here.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Helper Routines

        private void RestoreLastState()
        {
            AppState.Retrieve.RestoreNumericUpDown(nudRadius);
            AppState.Retrieve.RestoreContainer(grpStyle);
            AppState.Retrieve.RestoreCheckBox(chkUseTrans);
            AppState.Retrieve.RestoreColorPicker(clrPickerFill);

            // Corners are stored as an int flag value, with All used when nothing was saved.
            int corner = AppState.Retrieve.GetInt("SelectedCorners", (int)Corners.All);
            cornerPicker.SelectedCorners = (Corners)corner;
        }

        private void SaveCurrentState()
        {
            AppState.Modify.SubmitNumericUpDown(nudRadius);
            AppState.Modify.SubmitContainer(grpStyle);
            AppState.Modify.SubmitCheckBox(chkUseTrans);
            AppState.Modify.SubmitColorPicker(clrPickerFill);
            AppState.Modify.SetSimpleType("SelectedCorners", (int)cornerPicker.SelectedCorners);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // State is saved on every close, whether the result was accepted or discarded.
            SaveCurrentState();
            base.OnClosing(e);
        }

        private void UpdateBitmap()
        {
            if (this.OutputBitmap == null) return;

            // The old Graphics is freed before a new one is made on the same bitmap.
            if (_graphics != null) _graphics.Dispose();
            _graphics = Graphics.FromImage(OutputBitmap);
            // The original is drawn back over the whole output first, which erases the previous
            // mask before the new one is applied.
            _graphics.DrawImageUnscaled(_origBitmap, Point.Empty);


            GraphicsPath path = null;

            if (radioRounded.Checked)
                path = GetRoundedRect();
            else
                path = GetTruncatedRect();

            ApplyMask(path);
            path.Dispose();

            // The picture box holds OutputBitmap itself, so an Invalidate is enough to show the
            // new pixels.
            pictureBox.Invalidate();
        }

        GraphicsPath GetRoundedRect()
        {
            Corners corner   = cornerPicker.SelectedCorners;
            // The cast maps Corners onto RoundedRectangle's own corner flags by numeric value.
            RoundedRectangle.RectangleCorners roundCorners =
                (RoundedRectangle.RectangleCorners)corner;
            GraphicsPath path = RoundedRectangle.Create(BitmapRect, (int)nudRadius.Value, roundCorners);

            Rectangle rect = BitmapRect;
            // The path holds the rounded shape plus a rectangle 10 pixels bigger on each side.
            // With the path's default alternate fill mode, the inside of the rounded shape stays
            // unfilled and only the ring around it is filled, which includes the cut corners. A
            // 200 by 100 bitmap gets an outer rectangle from (-10,-10) that is 220 by 120.
            rect.Inflate(10, 10);
            path.AddRectangle(rect);
            return path;
        }

        GraphicsPath GetTruncatedRect()
        {
            // Each cut is a right triangle whose two legs run radius pixels along the edges; with
            // radius 25 the top-left one is (0,0), (25,0), (0,25). With no corners selected the
            // path is empty and nothing is filled.
            int radius = ((int)this.nudRadius.Value);

            GraphicsPath path = new GraphicsPath();
            Point[] points;
            Corners corner = cornerPicker.SelectedCorners;

#region TopLeft
            if ((corner & Corners.TopLeft) == Corners.TopLeft)
            {
                points = new Point[] 
                {
                    new Point(0, 0),
                    new Point(radius, 0),
                    new Point(0, radius)
                };
                path.AddPolygon(points);
            }
#endregion
#region TopRight
            if ((corner & Corners.TopRight) == Corners.TopRight)
            {
                points = new Point[] 
                {
                    new Point(_origBitmap.Width - radius, 0),
                    new Point(_origBitmap.Width, 0),
                    new Point(_origBitmap.Width, radius)
                };
                path.AddPolygon(points);
            }
#endregion
#region BottomLeft
            if ((corner & Corners.BottomLeft) == Corners.BottomLeft)
            {
                points = new Point[] 
                {
                    new Point(0, _origBitmap.Height - radius),
                    new Point(radius, _origBitmap.Height),
                    new Point(0, _origBitmap.Height)
                };
                path.AddPolygon(points);
            }
#endregion
#region BottomRight
            if ((corner & Corners.BottomRight) == Corners.BottomRight)
            {
                points = new Point[] 
                {
                    new Point(_origBitmap.Width, _origBitmap.Height - radius),
                    new Point(_origBitmap.Width, _origBitmap.Height),
                    new Point(_origBitmap.Width - radius, _origBitmap.Height)
                };
                path.AddPolygon(points);
            }
#endregion

            return path;
        }

        void ApplyMask(GraphicsPath GP)
        {
            if (!chkUseTrans.Checked)
            {
                // Anti-aliasing smooths the edge between fill and image when a solid colour is
                // used.
                _graphics.SmoothingMode =
                    SmoothingMode.AntiAlias;
                _graphics.PixelOffsetMode =
                    PixelOffsetMode.HighQuality;
                using (var brush = new SolidBrush(clrPickerFill.SelectedColor))
                    _graphics.FillPath(brush, GP);
            }
            else
            {
                // Without anti-aliasing every filled pixel is pure magenta, so MakeTransparent
                // catches the whole cut and leaves no blended fringe.
                _graphics.SmoothingMode = SmoothingMode.None;
                _graphics.FillPath(Brushes.Magenta, GP);
                OutputBitmap.MakeTransparent(Color.Magenta);
            }
        }

        Rectangle BitmapRect
        {
            get
            {
                // The original's size at the origin, which matches OutputBitmap because the output
                // was copied from the original.
                return new Rectangle(Point.Empty, _origBitmap.Size);
            }
        }

        #endregion

        #region Properties

        public Bitmap OutputBitmap { get; private set; }

        #endregion
    }
}
