using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.MiscClasses;

namespace ScreenSharp.Forms
{
	/// <summary>
	/// Borderless top-most window over the whole display that shows the desktop as it was when the
	/// form was made, so a capture is cut from that frozen image. The forms in TopForms are kept
	/// above it, and the magnifier, when used, follows the cursor.
	/// </summary>
	public class FreezeForm : Form
	{
		private readonly Bitmap _frozen;
		private MagnifyForm _magnifier;

		public FreezeForm()
		{
			_frozen = DrawHelpers.CaptureAllScreens();
			TopForms = new List<Form>();
			AvoidRect = Rectangle.Empty;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			DoubleBuffered = true;
			BackgroundImageLayout = ImageLayout.None;
			BackgroundImage = _frozen;
			Bounds = DrawHelpers.DisplayBounds;
			Text = "Freeze";
		}

		public List<Form> TopForms { get; private set; }

		public bool UseMagnifier { get; set; }

		/// <summary>
		/// Screen rectangle the magnifier must not cover.
		/// </summary>
		public Rectangle AvoidRect { get; set; }

		public void UpdateMagnifier(Rectangle rect)
		{
			if (_magnifier == null) return;
			DockMagnifier();
			_magnifier.BringToFront();
			_magnifier.UpdateGlass(rect);
		}

		/// <summary>
		/// A new bitmap of the frozen image's part at clientRect; parts outside the image stay
		/// empty.
		/// </summary>
		public Bitmap GetBitmapPortion(Rectangle clientRect)
		{
			var bmp = new Bitmap(clientRect.Width, clientRect.Height, DrawHelpers.PixelFormat);
			using (var g = Graphics.FromImage(bmp))
			{
				g.DrawImageUnscaled(_frozen, -clientRect.X, -clientRect.Y);
			}
			return bmp;
		}

		protected override void OnShown(System.EventArgs e)
		{
			base.OnShown(e);
			if (UseMagnifier)
			{
				_magnifier = new MagnifyForm(DrawHelpers.DisplayBounds);
				DockMagnifier();
				_magnifier.Show();
			}
			RaiseTopForms();
		}

		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);
			RaiseTopForms();
		}

		private void RaiseTopForms()
		{
			if (_magnifier != null) _magnifier.BringToFront();
			foreach (Form form in TopForms)
			{
				if (form.Visible) form.Activate();
			}
		}

		/// <summary>
		/// Docks the magnifier at the first of its corner rectangles that neither holds the cursor
		/// nor touches AvoidRect.
		/// </summary>
		private void DockMagnifier()
		{
			var corners = new[] { _magnifier.TopLeftRect, _magnifier.TopRightRect, _magnifier.BottomRightRect, _magnifier.BottomLeftRect };
			foreach (Rectangle corner in corners)
			{
				if (!corner.Contains(Cursor.Position) && !corner.IntersectsWith(AvoidRect))
				{
					_magnifier.Location = corner.Location;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_magnifier != null) _magnifier.Dispose();
				_frozen.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
