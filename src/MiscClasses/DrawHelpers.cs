/*
 * Static helpers for screen capture and bitmap masking, shared through one pixel format and one
 * bounding rectangle that covers all screens. The static constructor sets both, so DisplayBounds
 * is fixed on first use. The capture helpers copy screen pixels into new 32-bit ARGB bitmaps, and
 * the mask helpers paint a GraphicsPath onto an existing bitmap. RectToClient and PointToClient
 * turn screen coordinates into coordinates relative to DisplayBounds, which is the client space of
 * forms that span the desktop.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.Properties;

namespace ScreenSharp.MiscClasses
{
	static class DrawHelpers
	{
		static DrawHelpers()
		{
			PixelFormat = PixelFormat.Format32bppArgb;
			SetDisplayBounds();
		}
		public static PixelFormat PixelFormat { get; set; }
		public static Rectangle DisplayBounds { get; private set; }
		//Call this, in the unlikely event that the display configuration changes, and all screens union bounds need to be recalculated.
		private static void SetDisplayBounds()
		{
			var unionized = new Rectangle();
			foreach (var s in Screen.AllScreens)
			{
				// Each screen's bounds are merged into one enclosing rectangle.
				unionized = Rectangle.Union(unionized, s.Bounds);
			}
			DisplayBounds = unionized;
		}
		/// <summary>
		/// Copies the image into a new Bitmap and clones the area in PixelFormat; on an exception
		/// it shows the message and returns the input cast to Bitmap.
		/// </summary>
		public static Bitmap CropImage(Image img, Rectangle cropArea)
		{
			try
			{
				using (var bmpImage = new Bitmap(img))
				{
					return bmpImage.Clone(cropArea, PixelFormat);
				}
			}
			catch (Exception e)
			{
				Misc.ShowError(e.Message);
			}
			return (Bitmap)img;
		}
		/// <summary>
		/// A rectangle plus an inscribed ellipse filled with the default alternate mode paints only
		/// the four corners outside the ellipse.
		/// </summary>
		public static void ApplyCircularMask(Bitmap bitmap)
		{
			using (var path = new GraphicsPath())
			{
				var r = new Rectangle(Point.Empty, bitmap.Size);
				path.AddRectangle(r);
				path.AddEllipse(r);
				ApplyMask(bitmap, path);
			}
		}
		//Captures all windows Sharp captures as app windows, not just those visible.
		//The visibility check has been done in the GetVisibleDesktopWindowHandles method (Misc Class).
		public static Bitmap CaptureAllAppWindows()
		{
			var visibleHandles = Misc.GetVisibleDesktopWindowHandles();
			var appHandles = Misc.FilterAppWindowHandles(visibleHandles);
			var rectangles = Misc.GetRectanglesFromWindows(appHandles);
			var unionized = Misc.UniteRects(rectangles);
			// The union of the windows is clipped to the desktop; if that leaves zero width or
			// height, the whole desktop is captured instead.
			unionized.Intersect(DisplayBounds);
			if (unionized.Width == 0 || unionized.Height == 0) unionized = DisplayBounds;
			return CaptureRegion(unionized);
		}
		/// <summary>
		/// Either fills the path with the configured mask colour, anti-aliased, or fills it with
		/// magenta and then turns magenta transparent. MakeTransparent affects every magenta pixel,
		/// including any that were already in the capture.
		/// </summary>
		public static void ApplyMask(Bitmap bitmap, GraphicsPath path)
		{
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				if (Settings.Default.UseColorMask)
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.PixelOffsetMode = PixelOffsetMode.HighQuality;
					g.InterpolationMode = InterpolationMode.High;
					using (var brush = new SolidBrush(Settings.Default.MaskColor))
						g.FillPath(brush, path);
				}
				else
				{
					g.SmoothingMode = SmoothingMode.None;
					g.FillPath(Brushes.Magenta, path);
					bitmap.MakeTransparent(Color.Magenta);
				}
			}
		}
		/// <summary>
		/// Draws "X" followed by the screen count onto the button image, centred on the point
		/// (24,24) by subtracting half the measured text size.
		/// </summary>
		public static Bitmap GetAllScreensButtonImage(bool rollEffects)
		{
			var labelText = "X" + Screen.AllScreens.Length;
			var textColor = rollEffects ? Color.FromArgb(237, 255, 179) : Color.FromArgb(187, 216, 129);
			var buttonImg = rollEffects ? Resources.FullScreenIllum : Resources.FullScreen;
			using (SolidBrush txtBrush = new SolidBrush(textColor))
			using (Font txtFont = new Font("Arial", 11, FontStyle.Bold))
			using (Graphics g = Graphics.FromImage(buttonImg))
			{
				g.CompositingQuality = CompositingQuality.HighQuality;
				SizeF txtSize = g.MeasureString(labelText, txtFont);
				float xPos = 24 - (txtSize.Width / 2);
				float yPos = 24 - (txtSize.Height / 2);
				g.DrawString(labelText, txtFont, txtBrush, new PointF(xPos, yPos));
			}
			return buttonImg;
		}
		/// <summary>
		/// screenIndex must be a valid index into Screen.AllScreens.
		/// </summary>
		public static Bitmap CaptureFullScreen(int screenIndex)
		{
			var rect = Screen.AllScreens[screenIndex].Bounds;
			var bmpSrc = new Bitmap(rect.Width, rect.Height, PixelFormat);
			using (var g = Graphics.FromImage(bmpSrc))
			{
				g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
			}
			return bmpSrc;
		}
		/// <summary>
		/// Same as CaptureFullScreen, but uses WorkingArea, which leaves out areas reserved for
		/// items such as the taskbar.
		/// </summary>
		public static Bitmap CaptureScreenWorkingArea(int screenIndex)
		{
			var rect = Screen.AllScreens[screenIndex].WorkingArea;
			var bmpSrc = new Bitmap(rect.Width, rect.Height, PixelFormat);
			using (var g = Graphics.FromImage(bmpSrc))
			{
				g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
			}
			return bmpSrc;
		}
		/// <summary>
		/// The Bitmap constructor throws for zero or negative sizes, so rect needs a positive width
		/// and height.
		/// </summary>
		public static Bitmap CaptureRegion(Rectangle rect)
		{
			var capture = new Bitmap(rect.Width, rect.Height, PixelFormat);
			using (var g = Graphics.FromImage(capture))
			{
				g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
			}
			return capture;
		}
		/// <summary>
		/// Grows each side by amount; (10,10,20,20) with 5 gives (5,5,30,30), and a negative amount
		/// shrinks it.
		/// </summary>
		public static Rectangle InflateCentered(this Rectangle rect, int amount)
		{
			return new Rectangle(rect.X - amount, rect.Y - amount, rect.Width + (amount * 2), rect.Height + (amount * 2));
		}
		/// <summary>
		/// Subtracts the desktop origin. With DisplayBounds.X at -1920, a screen X of -1900 becomes
		/// client X 20.
		/// </summary>
		public static Rectangle RectToClient(Rectangle rect)
		{
			var bounds = DisplayBounds;
			var x = rect.X - bounds.X;
			var y = rect.Y - bounds.Y;
			return new Rectangle(x, y, rect.Width, rect.Height);
		}
		public static Point PointToClient(Point pos)
		{
			var bounds = DisplayBounds;
			return new Point(pos.X - bounds.X, pos.Y - bounds.Y);
		}
		public static Bitmap CaptureAllScreens()
		{
			return CaptureRegion(DisplayBounds);
		}
	}
}
