/*
 * A clickable label that holds a file or folder path: clicking opens a folder or file dialog and
 * stores the choice in FullPath, which sets Text to the whole path or just its last segment. While
 * no path is set, Text shows "..." whatever value it is given. Painting centres the text when it
 * fits. When it doesn't fit, the text is right-aligned so its start is cut off, and a gradient
 * over the left 60 pixels fades that cut edge into the background.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;

namespace ScreenSharp.AppControls
{
    class PathPickLabel : Control
    {
        public PathPickLabel()
        {
            this.Cursor = Cursors.Hand;
            BackColor = Color.FromArgb(70, 70, 70);
            this.ForeColor = Color.FromArgb(237, 255, 179);
        }

        /// <summary>
        /// Gradient from BackColor to transparent across x 1 to 60. It is built in OnSizeChanged,
        /// so it exists only after the first size change, and it keeps the BackColor in use at that
        /// moment.
        /// </summary>
        LinearGradientBrush _LGB;
        string _path = string.Empty;
        readonly SolidBrush _textBrush = new SolidBrush(Color.FromArgb(237, 255, 179));

        /// <summary>
        /// Only an OK result assigns FullPath. Cancelling leaves the current path and text
        /// unchanged. Each dialog is disposed once it closes.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (UseFolderDialog)
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        FullPath = dialog.SelectedPath;
                }
            }
            else
            {
                using (var dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                        FullPath = dialog.FileName;
                }
            }
        }

        /// <summary>
        /// The text is drawn before the border, so the one-pixel border stays visible over any text
        /// that overflows.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            DrawString(e.Graphics);
            if (Enabled == false)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
            }
            else
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Example: with Width 200 and text 120 wide, 125 &lt; 200, so the text is centred at x =
        /// 100 - 60 = 40. With Width 100, x = 100 - 120 - Padding.Right, which is below zero, so
        /// the left end is clipped and the fade is painted.
        /// </summary>
        void DrawString(Graphics GFX)
        {
            var textSize = GFX.MeasureString(Text, Font);
            var x = (Width - textSize.Width) - Padding.Right;
            var center = ((textSize.Width + 5) < Width);
            if (center)
            {
                x = (Width / 2f) - (textSize.Width / 2f);
            }
            var y = (Height / 2f) - (textSize.Height / 2f);
            if (Enabled)
            {
                GFX.DrawString(Text, Font, _textBrush, x, y);
            }
            else
            {
                GFX.DrawString(Text, Font, Brushes.Gray, x, y);
            }
            if (!center)
            {
                // Painted over the text so the clipped left edge fades out. It is left inside the
                // border by starting at 1 and using Height-2.
                GFX.FillRectangle(_LGB, 1, 1, 60, Height-2);
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            // The previous brush is released before it is replaced, so each resize holds only one
            // gradient brush.
            if (_LGB != null) _LGB.Dispose();
            _LGB = new LinearGradientBrush(new Point(1, 1), new Point(60,1), BackColor, Color.Transparent);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            Invalidate();
        }

        bool _showFullPath = true;
        public bool ShowFullPath
        {
            get { return _showFullPath; }
            set { _showFullPath = value; }
        }

        /// <summary>
        /// _path is assigned before Text because the Text setter checks _path to choose the "..."
        /// placeholder. Example: with ShowFullPath false, a path ending in "b.txt" displays
        /// "b.txt", and an empty path displays "...".
        /// </summary>
        public string FullPath
        {
            get { return _path; }
            set
            {
                _path = value;
                if (_showFullPath)
                    Text = _path;
                else
                    Text = Path.GetFileName(_path);
                Invalidate();
            }
        }

        public bool UseFolderDialog { get; set; }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The check is on the stored path, not on value, so setting Text directly shows
                // "..." until a path is set.
                base.Text = _path.Length == 0 ? "..." : value;
            }
        }
    }
}
