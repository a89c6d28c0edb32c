/*
 * Lets the user drag out a rectangular or elliptical screen region over a frozen full-desktop
 * image and returns that region as a bitmap. The constructor installs a mouse hook and shows a
 * FreezeForm beneath this borderless, topmost form, which spans every screen. Before a press, each
 * hook move event turns `_regionRect` into a zero-size rectangle at the pointer. After a left
 * press, later moves resize it through SetRegionBounds, and the form's Region is rebuilt as a
 * one-pixel outline. Releasing a button closes the form and sets Cancelled, and the caller then
 * reads the pixels through GetCapture.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MouseKeyboardActivityMonitor;
using MouseKeyboardActivityMonitor.WinApi;
using ScreenSharp.MiscClasses;
using ScreenSharp.Properties;

namespace ScreenSharp.Forms
{
	/// <summary>
	/// Borderless topmost form whose visible area is only the selection outline, painted in the
	/// configured outline colour.
	/// </summary>
	public class RegionForm : Form
	{
		/// <summary>
		/// Set by the first left press and never cleared, so it separates tracking the pointer from
		/// resizing the selection.
		/// </summary>
		bool _panning;
		private readonly bool _useEllipse;
		/// <summary>
		/// Selection in screen coordinates, which can be negative on multi-monitor layouts.
		/// </summary>
		private Rectangle _regionRect;
		/// <summary>
		/// Anchor for resizing: the left-press point, or the moved top-left after a Ctrl-move.
		/// </summary>
		private Point _lastPos;
		private readonly FreezeForm _frmFreeze = new FreezeForm();
		private MouseHookListener _mouseHook;
		private IContainer components;
		private readonly GraphicsPath _path = new GraphicsPath();
		/// <summary>
		/// The hook starts before the form is shown, and the initial Region comes from an empty
		/// path, so the form stays invisible until the first drag rebuilds `_path`.
		/// </summary>
		public RegionForm(bool useEllipse)
		{
			_useEllipse = useEllipse;
			InitializeComponent();
			BackColor = Settings.Default.OutlineColor;
			SetupMouseHooking();
			Bounds = DrawHelpers.DisplayBounds;
			_regionRect = new Rectangle(Cursor.Position, Size.Empty);
			_frmFreeze.TopForms.Add(this);
			_frmFreeze.Cursor = Cursors.Cross;
			_frmFreeze.UseMagnifier = true;
			_frmFreeze.Show();
			UpdateFormRegion();
			Region = new Region(_path);
		}
		public bool Cancelled { get; set; }
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Tab) //Tab for my keyboard.
			{
				Cancelled = true;
				Close();
			}
		}
		/// <summary>
		/// Maps the screen rectangle into the frozen image's client space before cropping, and
		/// masks the corners when the ellipse shape is used.
		/// </summary>
		public Bitmap GetCapture()
		{
			var capClient = DrawHelpers.RectToClient(_regionRect);
			var bmp = _frmFreeze.GetBitmapPortion(capClient);
			if (_useEllipse)
			{
				DrawHelpers.ApplyCircularMask(bmp);
			}
			return bmp;
		}

		/// <summary>
		/// Hooks mouse events through MouseHookListener rather than form events, so moves are seen
		/// over the whole desktop, including points outside the form's current Region.
		/// </summary>
		private void SetupMouseHooking()
		{
			var winHooker = new AppHooker();
			_mouseHook = new MouseHookListener(winHooker);
			_mouseHook.MouseMove += MouseHook_Move;
			_mouseHook.MouseDown += MouseHook_ButtonDown;
			_mouseHook.MouseUp += MouseHook_ButtonUp;
			_mouseHook.Start();
		}
		private void MouseHook_ButtonUp(object sender, MouseEventArgs e)
		{
			if (!_mouseHook.Enabled) return;
			if (e.Button == MouseButtons.Left)
			{
				_mouseHook.Stop();
				// Counts as cancelled when the button is released where it was pressed, or when
				// either side is 3 pixels or less.
				Cancelled = (_lastPos == e.Location || _regionRect.Width <= 3 || _regionRect.Height <= 3);
				Close();
			}
			else if (e.Button == MouseButtons.Right)
			{
				_mouseHook.Stop();
				Cancelled = true;
				Close();
			}
		}
		private void MouseHook_Move(object sender, MouseEventArgs e)
		{
			// Each handler checks Enabled, so events arriving after Stop do nothing.
			if (!_mouseHook.Enabled) return;
			if (_panning)
				SetRegionBounds(e.Location);
			else
				_regionRect = new Rectangle(e.Location, Size.Empty);
			_frmFreeze.AvoidRect = _regionRect;
			UpdateFormRegion();
			_frmFreeze.UpdateMagnifier(_regionRect);
		}
		private void MouseHook_ButtonDown(object sender, MouseEventArgs e)
		{
			if (!_mouseHook.Enabled) return;
			if (e.Button == MouseButtons.Left)
			{
				_lastPos = e.Location;
				if (!_panning)
				{
					_panning = true;
					SetRegionBounds(e.Location);
				}
			}
		}
		/// <summary>
		/// Adds an outer and an inner shape one pixel smaller; the path's default alternate fill
		/// keeps only the one-pixel band between them. For example, capRect (10,10,100,50) gives
		/// inner (11,11,98,48).
		/// </summary>
		private void UpdateFormRegion()
		{
			if (_panning)
			{
				_path.Reset();
				var capRect = DrawHelpers.RectToClient(_regionRect);
				if (_useEllipse)
				{
					_path.AddEllipse(capRect);
					var innerRect = new Rectangle(capRect.X + 1, capRect.Y + 1, capRect.Width - 2, capRect.Height - 2);
					_path.AddEllipse(innerRect);
				}
				else
				{
					var innerRect = new Rectangle(capRect.X + 1, capRect.Y + 1, capRect.Width - 2, capRect.Height - 2);
					_path.AddRectangle(innerRect);
					_path.AddRectangle(capRect);
				}
				Region = new Region(_path);
			}
		}
		/// <summary>
		/// Keeps the press point as a fixed corner: moving right or down grows the size from the
		/// rectangle's origin, while moving left or up moves the origin to the pointer. Example:
		/// rect (100,100,0,0), anchor (100,100), pointer (60,130) gives (60,100,40,30).
		/// </summary>
		private void SetRegionBounds(Point pos)
		{
			var h = _regionRect.Height;
			var w = _regionRect.Width;
			var x = _regionRect.X;
			var y = _regionRect.Y;
			var square = Misc.Shifting;
			if (square)
			{
				h = w;
			}
			// With Misc.Controlling set and the pointer below-right of the anchor, the rectangle
			// keeps its size and moves so its bottom-right corner sits at the pointer.
			if (Misc.Controlling && pos.X > _lastPos.X && pos.Y > _lastPos.Y)
			{
				x = pos.X - _regionRect.Width;
				y = pos.Y - _regionRect.Height;
				_regionRect.Location = new Point(x, y);
				_lastPos = new Point(_regionRect.Left, _regionRect.Top);
				return;
			}
			if (pos.X > _lastPos.X)
				w = square ? (pos.Y - _regionRect.Y) : (pos.X - _regionRect.X);
			else
			{
				x = pos.X;
				w = _lastPos.X - pos.X;
			}
			if (pos.Y > _lastPos.Y)
				h = pos.Y - _regionRect.Y;
			else
			{
				y = pos.Y;
				h = _lastPos.Y - pos.Y;
			}
			_regionRect = new Rectangle(x, y, w, h);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The hook is disposed only while it is still running.
				if (_mouseHook.Enabled)
				{
					_mouseHook.Dispose();
				}
				_path.Dispose();
				_frmFreeze.Dispose();
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionForm));
			SuspendLayout();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			BackColor = Color.GreenYellow;
			ClientSize = new Size(10, 11);
			Cursor = Cursors.Cross;
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Name = "RegionForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Region Capture";
			TopMost = true;
			ResumeLayout(false);
		}
	}
}
