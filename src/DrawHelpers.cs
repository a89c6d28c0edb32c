/*
 * Screen-capture and bitmap helpers built on static state: the static constructor fixes the pixel
 * format for new bitmaps and records the union of all screen bounds as DisplayBounds. The capture
 * methods copy screen pixels into new bitmaps, and CaptureAllAppWindows and CaptureAllScreens both
 * end in CaptureRegion. The mask helpers fill the area outside a shape and then either keep that
 * fill colour or make it transparent. The coordinate helpers shift desktop coordinates so that the
 * top-left of DisplayBounds becomes (0,0).
 */
namespace ScreenSharp
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Resources;
    using System.Xml.Linq;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    static class DrawHelpers
    {
        /// <summary>
        /// Runs once before first use, so every member sees a set pixel format and DisplayBounds;
        /// DisplayBounds is set only here, so screens added or moved later are not reflected.
        /// </summary>
        static DrawHelpers()
        {
            DrawHelpers.PixelFormat = PixelFormat.Format32bppArgb;
            SetDisplayBounds();
        }

        private static void SetDisplayBounds()
        {
            // Starts from an empty rectangle at (0,0), so the union also spans the origin: a
            // single screen at (100,0,800,600) gives (0,0,900,600).
            Rectangle bounds = new Rectangle();
            foreach (Screen scr in Screen.AllScreens) {
                bounds = Rectangle.Union (bounds, scr.Bounds);
            }
            DrawHelpers.DisplayBounds = bounds;
        }

        /// <summary>
        /// Used for every bitmap the capture methods create and for the clone in CropImage; because
        /// it can be set, a change affects only later captures.
        /// </summary>
        public static PixelFormat PixelFormat { get; set; }

        public static Rectangle DisplayBounds { get; private set; }

        public static Bitmap CropImage(Image img, Rectangle cropArea)
        {
            try {
                // Copies the source into a temporary bitmap, clones the crop area from it in
                // PixelFormat, and then disposes the copy; a crop area outside the image makes
                // Clone throw and ends in the catch.
                using (var bmp = new Bitmap(img))
                    return bmp.Clone(cropArea, DrawHelpers.PixelFormat);
            } catch (Exception Ex) {
                Misc.ShowError(Ex.Message);
            }
            return (Bitmap)img;
        }

        public static void ApplyCircularMask(Bitmap bitmap)
        {
            using (GraphicsPath path = new GraphicsPath()) {
                Rectangle rect = new Rectangle(Point.Empty, bitmap.Size);
                // The path holds the rectangle plus the ellipse, and the default alternate fill
                // mode fills only the corners outside the ellipse, so the pixels inside the circle
                // stay as they are.
                path.AddRectangle(rect);
                path.AddEllipse(rect);
                DrawHelpers.ApplyMask(bitmap, path);
            }
        }

        public static Bitmap CaptureAllAppWindows()
        {
            // Narrows the visible desktop windows to app windows, then merges their rectangles
            // into one bounding box.
            var hwnds = Misc.GetVisibleDesktopWindowHandles();
            var hwnds2 = Misc.FilterAppWindowHandles(hwnds);
            var rects = Misc.GetRectanglesFromWindows(hwnds2);
            var rect = Misc.UniteRects(rects);

            // The box is clipped to the desktop; if nothing is left (zero width or height), the
            // whole desktop is captured instead.
            rect.Intersect(DisplayBounds);
            if (rect.Width == 0 | rect.Height == 0)
                rect = DisplayBounds;

            return CaptureRegion(rect);
        }

        public static void ApplyMask(Bitmap bitmap, GraphicsPath GP )
        {
            using (Graphics g = Graphics.FromImage(bitmap)) {
                // With a colour mask, the path is filled smoothly in the configured colour.
                // Otherwise it is filled with magenta without smoothing, so the edge pixels are
                // pure magenta, and MakeTransparent clears every magenta pixel in the bitmap.
                if (Properties.Settings.Default.UseColorMask) {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.InterpolationMode = InterpolationMode.High;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    using (var brush = new SolidBrush(Properties.Settings.Default.MaskColor))
                        g.FillPath(brush, GP);
                } else {
                    g.SmoothingMode = SmoothingMode.None;
                    g.FillPath(Brushes.Magenta, GP);
                    bitmap.MakeTransparent(Color.Magenta);
                }
            }
        }

        public static Bitmap GetAllScreensButtonImage(bool rollEffects)
        {
            // On a setup with two screens the label reads "X2".
            string text = "X" + Screen.AllScreens.Length.ToString();

            Color color = default(Color);
            Bitmap bitmap = null;
            if (rollEffects) {
                color = Color.FromArgb(237, 255, 179);
                bitmap = Properties.Resources.FullScreenIllum;
            } else {
                color = Color.FromArgb(187, 216, 129);
                bitmap = Properties.Resources.FullScreen;
            }

            using (SolidBrush brush = new SolidBrush(color)) {
                using (Font font = new Font("Arial", 11, FontStyle.Bold)) {
                    using (Graphics g = Graphics.FromImage(bitmap)) {
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        SizeF size = g.MeasureString(text, font);

                        // Centres the label on the point (24,24): a label measuring 30 by 18 is
                        // drawn from (9,15).
                        float x = 24 - size.Width / 2;
                        float y = 24 - size.Height / 2;

                        g.DrawString(text, font, brush, new PointF(x, y));
                    }
                }
            }

            return bitmap;
        }

        public static Bitmap CaptureFullScreen(int screenIndex)
        {
            // The index must fall within Screen.AllScreens or the array access throws; the capture
            // covers the screen's full bounds.
            Rectangle rect = Screen.AllScreens[screenIndex].Bounds;
            Bitmap bmp = new Bitmap(rect.Width, rect.Height, DrawHelpers.PixelFormat);
            using (Graphics g = Graphics.FromImage(bmp))
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            return bmp;
        }

        public static Bitmap CaptureScreenWorkingArea(int screenIndex)
        {
            // WorkingArea leaves out taskbars and docked bars, unlike the full bounds used by
            // CaptureFullScreen.
            Rectangle rect = Screen.AllScreens[screenIndex].WorkingArea;
            Bitmap bmp = new Bitmap(rect.Width, rect.Height, DrawHelpers.PixelFormat);
            using (Graphics g = Graphics.FromImage(bmp))
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            return bmp;
        }

        public static Bitmap CaptureRegion(Rectangle rect)
        {
            // The rectangle is in desktop coordinates and the caller owns the returned bitmap; a
            // zero width or height makes the Bitmap constructor throw.
            Bitmap bmp = new Bitmap(rect.Width, rect.Height, DrawHelpers.PixelFormat);
            using (Graphics g = Graphics.FromImage(bmp)) {
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            }
            return bmp;
        }

        public static void CaptureAllDesktopWindows()
        {
            var handles = Misc.GetVisibleDesktopWindowHandles();
            return;
        }

        public static Rectangle InflateCentered(this Rectangle rect, int amount)
        {
            // Grows the rectangle by amount on every side, so width and height each grow by twice
            // amount: (10,10,50,20) with 5 becomes (5,5,60,30).
            return new Rectangle(rect.X - amount, rect.Y - amount, rect.Width + amount * 2, rect.Height + amount * 2);
        }

        public static Rectangle RectToClient(Rectangle rect)
        {
            // Makes the coordinates relative to the top-left of DisplayBounds, which is where
            // RegionForm places itself; with a left screen at x = -1920, desktop x 0 becomes 1920.
            Rectangle displayBounds = DrawHelpers.DisplayBounds;
            int x = rect.X - displayBounds.X;
            int y = rect.Y - displayBounds.Y;
            return new Rectangle(x, y, rect.Width, rect.Height);
        }

        public static Point PointToClient(Point pos)
        {
            Rectangle displayBounds = DrawHelpers.DisplayBounds;
            int x = pos.X - displayBounds.X;
            int y = pos.Y - displayBounds.Y;
            return new Point(x, y);
        }

        public static Bitmap CaptureAllScreens()
        {
            // Returns one bitmap laid out like the whole desktop, covering every screen.
            return DrawHelpers.CaptureRegion(DrawHelpers.DisplayBounds);
        }
    }
}
