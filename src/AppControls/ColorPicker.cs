/*
 * A Windows Forms control draws its text on the left and a swatch of the selected color on the
 * right, and a left click picks a new color through a full color dialog. Setting SelectedColor
 * repaints the control and raises SelectedColorChanged. OnPaint draws into an off-screen buffer
 * that UpdateGraphicsBuffer reallocates whenever the size changes, then copies it to the screen.
 * Hovering swaps the text brush between two greens and plays a sound.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ScreenSharp.MiscClasses;

namespace ScreenSharp.AppControls
{
	public class ColorPicker : Control
	{
		Color _selectedColor = Color.YellowGreen;

		public event EventHandler SelectedColorChanged;

		BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;
		/// <summary>
		/// Stays null until UpdateGraphicsBuffer runs while the control has a positive width and
		/// height; OnPaint draws into it.
		/// </summary>
		BufferedGraphics _bufGFX;

		/// <summary>
		/// Its color is swapped on mouse enter and leave; it is only used while the control is
		/// enabled.
		/// </summary>
		SolidBrush _textBrush = new SolidBrush(_GREEN);

		static readonly Color _ILLUM_GREEN = Color.FromArgb(237, 255, 179);
		static readonly Color _GREEN = Color.FromArgb(187, 216, 129);

		public ColorPicker()
		{
			Cursor = Cursors.Hand;
			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and
			// ResizeRedraw repaints after every resize.
			SetStyle(ControlStyles.UserPaint |
					 ControlStyles.ResizeRedraw |
					 ControlStyles.AllPaintingInWmPaint |
					 ControlStyles.OptimizedDoubleBuffer, true);
			Font = new Font("Arial", 11.25f, FontStyle.Bold);
			Padding = new Padding(5);
			BackColor = Color.FromArgb(70, 70, 70);
			UpdateGraphicsBuffer();
		}

		void OnSelectedColorChanged()
		{
			if (SelectedColorChanged != null) {
				SelectedColorChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			Misc.PlaySoundAsync(Properties.Resources.Navigation);
			_textBrush.Color = _ILLUM_GREEN;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left) {
				using (ColorDialog dialog = new ColorDialog()) {
					dialog.Color = _selectedColor;
					dialog.FullOpen = true;
					if (dialog.ShowDialog() == DialogResult.OK) {
						SelectedColor = dialog.Color;
					}
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_textBrush.Color = _GREEN;
			Invalidate();
		}

		void UpdateGraphicsBuffer()
		{
			if (Width > 0 && Height > 0) {
				// The maximum buffer is kept one pixel larger than the control, and the old buffer
				// is disposed so each resize keeps just one.
				_bufContext.MaximumBuffer = new Size(Width + 1, Height + 1);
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
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}
		protected override void OnPaint(PaintEventArgs e)
		{			
			_bufGFX.Graphics.Clear(BackColor);
		
			//Draw the border around the control
			_bufGFX.Graphics.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);

			//Draw the text on to the control
			float y = (Height / 2f) - (GetTextSize().Height / 2f);
			// Centers the measured text vertically: with Height 30 and a text height of 18, y = 15
			// - 9 = 6.
			PointF p = new PointF(Padding.Left, y); 
			if (Enabled) {
				_bufGFX.Graphics.DrawString(Text, Font, _textBrush, p);
			} else {
				_bufGFX.Graphics.DrawString(Text, Font, Brushes.Silver, p);
			}
			// The swatch is drawn after the text, so any text that runs into the right part is
			// covered.
			DrawColorBox();
			
			//Draw the dividing line between the text and the color box
			Point start = new Point(this.Width - (this.Height * 2), 0);
			Point end = new Point(this.Width - (this.Height * 2), this.Height);
			_bufGFX.Graphics.DrawLine(Pens.Black, start, end);

			_bufGFX.Render(e.Graphics);
		}

		void DrawColorBox()
		{
			// The swatch starts at Width - 2*Height: with Width 200 and Height 30 it fills x 140
			// to 198 and y 1 to 28, inside the border.
			int width = Width - (Height * 2);
			int boxWidth = Width - width - 1;
			int boxHeight = Height - 2;
			using (var brush = new SolidBrush(_selectedColor))
				_bufGFX.Graphics.FillRectangle(brush, width, 1, boxWidth, boxHeight);
		}

		SizeF GetTextSize()
		{
			using (Graphics g = this.CreateGraphics()) {
				return g.MeasureString(Text, Font);
			}
		}
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Invalidate();
		}
		protected override void OnPaddingChanged(EventArgs e)
		{
			base.OnPaddingChanged(e);
			Invalidate();
		}

		public Color SelectedColor {
			get { return _selectedColor; }
			// The setter repaints and raises the event even when the value is unchanged.
			set { 
				_selectedColor = value; 
				Invalidate();
				OnSelectedColorChanged();
			}
		}
	}
}
