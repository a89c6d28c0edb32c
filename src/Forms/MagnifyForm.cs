/*
 * Shows a borderless, always-on-top window whose canvas paints an enlarged copy of the screen
 * around the cursor, with labels for a rectangle's position and size. A caller feeds rectangles to
 * UpdateGlass, which refreshes the labels and invalidates the canvas. The canvas repaint then
 * grabs a screen patch sized canvas/zoom, scales it into an off-screen buffer and renders it. The
 * form also keeps four corner rectangles, sized to itself and lying inside the startup rect.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ScreenSharp.Forms
{
	/// <summary>Displays a magnified view of the area around your cursor.</summary>
	public class MagnifyForm : Form
	{
        private Label  _lblPos;
        private Label  _lblSize;
        private MagnfyCanvas _magnfyCanvas;
        /// <summary>
        /// Despite its name, this holds the startup rect given to the constructor and never changes
        /// after that.
        /// </summary>
        private readonly Rectangle _screenBounds;
        public Rectangle TopLeftRect { get; set; }
        public Rectangle TopRightRect { get; set; }
        public Rectangle BottomRightRect { get; set; }
        public Rectangle BottomLeftRect { get; set; }

	    /// <summary>Constructor</summary>
	    /// <param name="rect">Magnifier startup rect in screen coordinates</param>
		public MagnifyForm(Rectangle rect)
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
			         ControlStyles.AllPaintingInWmPaint | 
			         ControlStyles.OptimizedDoubleBuffer, true);

            // Setting Location raises OnLocationChanged before _screenBounds is assigned, so those
            // corner rects come from an empty rect; the call below recomputes them from the real
            // one.
            Location = rect.Location;
            _screenBounds = rect;

            // set available positions for being docked at each corner of the screen
            SetDesiredDockBounds();
		}

        /// <summary>
        /// For a rect at (10,20) sized 300x150 the labels read "10, 20" and "300, 150".
        /// Invalidate(false) repaints only the canvas, which captures the screen again around the
        /// current cursor.
        /// </summary>
        public void UpdateGlass(Rectangle rect)
        {
            _lblPos.Text = rect.Left + ", " + rect.Top;
            _lblSize.Text = rect.Width + ", " + rect.Height;

            _magnfyCanvas.Invalidate(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The shared canvas pen is set to Inset, which keeps the stroke inside the form's
            // edges.
            e.Graphics.DrawRectangle(MagnfyCanvas.BorderPen, 0, 0, Width, Height);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MagnifyForm));
            _lblPos = new System.Windows.Forms.Label();
            _lblSize = new System.Windows.Forms.Label();
            _magnfyCanvas = new MagnfyCanvas();
            var position = new System.Windows.Forms.Label();
            var size = new System.Windows.Forms.Label();
            SuspendLayout();

            // position
            position.AutoSize = true;
            position.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            position.ForeColor = System.Drawing.Color.Black;
            position.Location = new System.Drawing.Point(7, 208);
            position.Name = "label1";
            position.Size = new System.Drawing.Size(39, 19);
            position.TabIndex = 1;
            position.Text = "Pos";

            // size
            size.AutoSize = true;
            size.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            size.ForeColor = System.Drawing.Color.Black;
            size.Location = new System.Drawing.Point(7, 231);
            size.Name = "label2";
            size.Size = new System.Drawing.Size(42, 19);
            size.TabIndex = 2;
            size.Text = "Size";

            // pos label
            _lblPos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            _lblPos.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblPos.ForeColor = System.Drawing.Color.Black;
            _lblPos.Location = new System.Drawing.Point(82, 208);
            _lblPos.Name = "_lblPos";
            _lblPos.Size = new System.Drawing.Size(106, 20);
            _lblPos.TabIndex = 3;
            _lblPos.Text = "0, 0";


            // size label
            _lblSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
							| System.Windows.Forms.AnchorStyles.Right)));
            _lblSize.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _lblSize.ForeColor = System.Drawing.Color.Black;
            _lblSize.Location = new System.Drawing.Point(82, 231);
            _lblSize.Name = "_lblSize";
            _lblSize.Size = new System.Drawing.Size(106, 20);
            _lblSize.TabIndex = 4;
            _lblSize.Text = "0, 0";

            // magnify canvas
            _magnfyCanvas.ForeColor = System.Drawing.Color.Black;
            _magnfyCanvas.Location = new System.Drawing.Point(0, 0);
            _magnfyCanvas.Margin = new System.Windows.Forms.Padding(0);
            _magnfyCanvas.Name = "_magnfyCanvas";
            _magnfyCanvas.Size = new System.Drawing.Size(200, 200);
            _magnfyCanvas.TabIndex = 0;
            _magnfyCanvas.ZoomLevel = 4;

            // Form Properties
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.DimGray;
            ClientSize = new System.Drawing.Size(200, 260);
            Controls.Add(_lblSize);
            Controls.Add(_lblPos);
            Controls.Add(size);
            Controls.Add(position);
            Controls.Add(_magnfyCanvas);
            Cursor = System.Windows.Forms.Cursors.Cross;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximumSize = new System.Drawing.Size(600, 600);
            MinimumSize = new System.Drawing.Size(20, 20);
            Name = "MagnifyForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Magnify Window";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            SetDesiredDockBounds();
        }

        /// <summary>
        /// Anchors the form's current size to each corner. For a 0,0,1920,1080 rect and a 200x260
        /// form, TopRight starts at x=1720 and BottomLeft at y=820.
        /// </summary>
        private void SetDesiredDockBounds()
        {
            var rect = _screenBounds;

            TopLeftRect = new Rectangle(rect.Location, Size);
            var x = rect.X + rect.Width - Width;
            TopRightRect = new Rectangle(x, rect.Y, Width, Height);

            var y = rect.Y + rect.Height - Height;
            BottomLeftRect = new Rectangle(rect.X, y, Width, Height);

            BottomRightRect = new Rectangle(x, y, Width, Height);
        }
    }

	internal class MagnfyCanvas : Control
	{
        private BufferedGraphics _bufGraphics;
        private Bitmap _bitmap;
        private readonly BufferedGraphicsContext _bufContext = BufferedGraphicsManager.Current;

		private int _zoomLevel = Properties.Settings.Default.ZoomLevel;
		
        /// <summary>
        /// Static, so every canvas and MagnifyForm.OnPaint draw with this one pen.
        /// </summary>
        private static readonly Pen _borderPen = new Pen(Color.FromArgb(20, 20, 20), 2f);


		public MagnfyCanvas()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | 
			         ControlStyles.OptimizedDoubleBuffer, true);

			_borderPen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

			Size = new Size(250, 250);

			UpdateGraphics();
		}

		private void UpdateGraphics()
        {
            // Source area is the canvas size divided by the zoom level, so 250x250 at zoom 4
            // copies a 62x62 patch (integer division drops the remainder). Zoom is clamped to at
            // least 1 by the setter, which keeps the divisor nonzero when set through the
            // property.
            // The old bitmap and buffer are released; the Graphics the buffer is made from is
            // needed only here, since OnPaint renders to the paint Graphics.
            if (_bitmap != null) _bitmap.Dispose();
            // Recreated on every size change, so the patch always matches the current size and
            // zoom.
            _bitmap = new Bitmap(Width / _zoomLevel, Height / _zoomLevel, PixelFormat.Format32bppRgb);

            _bufContext.MaximumBuffer = new Size(Width + 1, Height + 1);
            if (_bufGraphics != null) _bufGraphics.Dispose();
            using (var target = CreateGraphics())
                _bufGraphics = _bufContext.Allocate(target, ClientRectangle);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateGraphics();
        }

        protected override void OnPaint(PaintEventArgs e)
		{
			// Centres the patch on the cursor. A 50x50 bitmap (200/4) with the cursor at 500,300
			// copies from 475,275.
			var x = Cursor.Position.X - (_bitmap.Width / 2);
			var y = Cursor.Position.Y - (_bitmap.Height / 2);

            using (var gfx = Graphics.FromImage(_bitmap))
            {
                gfx.CopyFromScreen(x, y, 0, 0, _bitmap.Size);
            }
            
            // Draw the magnified stage
            _bufGraphics.Graphics.DrawImage(_bitmap, ClientRectangle);
            // Drawn after the image so the border overlays the magnified pixels.
            _bufGraphics.Graphics.DrawRectangle(_borderPen, 0, 0, Width, Height);

            // Render stage to the supplied graphic
            _bufGraphics.Render(e.Graphics);
        }

        public static Pen BorderPen { get { return _borderPen; } }

        public int ZoomLevel
        {
            get { return _zoomLevel; }
            // Zero or negative values become 1.
            set { _zoomLevel = value < 1 ? 1 : value; }
        }
	}
}
