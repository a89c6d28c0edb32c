/*
 * Shows a path as its text; when clicked, it lets the user choose a folder or a file whose path
 * replaces it. FullPath stores the path and puts either the whole path or just its file name into
 * Text, whose override shows "..." while the path is empty. When the text fits, painting centres
 * it. Otherwise it right-aligns the text and fades the cut-off left edge with a gradient brush
 * rebuilt on each resize.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace ScreenSharp
{
    /// <summary>
    /// A label that shows a file path and lets the user click to show
    /// an open file dialog.
    /// </summary>
    class PathPickLabel : Control
    {
        private String _path = string.Empty;

        private bool _showFullPath = true;

        private Pen _borderPen = new Pen(Color.FromArgb(187, 216, 129), 2f);
        private Pen _rollPen = new Pen(Color.Silver, 2f);
        private SolidBrush _textBrush = new SolidBrush(Color.FromArgb(237, 255, 179));
        private LinearGradientBrush _LGB;

        public bool UseFolderDialog { get; set; }

        public PathPickLabel()
        {
            this.Cursor = Cursors.Hand;
            this.BackColor = Color.FromArgb(70, 70, 70);
            this.ForeColor = Color.FromArgb(237, 255, 179);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Either dialog is disposed after use, and cancelling leaves FullPath unchanged.
            if (this.UseFolderDialog)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.FullPath = dlg.SelectedPath;
                    }
                }
            }
            else
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.FullPath = dlg.FileName;
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);

            this.DrawString(e.Graphics);

            // The border and text turn gray while the control is disabled.
            if (!this.Enabled)
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
            }
            else
            {
                ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
            }
        }

        private void DrawString(Graphics GFX)
        {
            var size = GFX.MeasureString(this.Text, this.Font);

            //align to the right, respecting the right padding
            float x = Width - size.Width - this.Padding.Right;

            //check if we have enough space to not cut the text
            bool non_cuttable = size.Width + 5 < this.Width;
            // With Width 200, a 150-wide text passes 155 < 200 and is centred at 100 - 75 = 25. A
            // 250-wide text fails the test and stays at 200 - 250 - Padding.Right, so with zero
            // padding it starts at -50 and its beginning is cut off.
            if (non_cuttable)
            {
                // Width / 2 is integer division, so an odd width rounds down before centring.
                x = (Width / 2) - (size.Width / 2);
            }

            float y = Height / 2f - size.Height / 2f;

            if (this.Enabled)
            {
                GFX.DrawString(this.Text, Font, _textBrush, x, y);
            }
            else
            {
                GFX.DrawString(this.Text, Font, Brushes.Gray, x, y);
            }

            //only cut with gradient if we cant fit everything
            if (!non_cuttable)
                GFX.FillRectangle(_LGB, 1, 1, 60, this.Height - 2);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (_LGB != null) _LGB.Dispose();
            // The brush fades from the current BackColor to transparent over x 1 to 60, the same
            // strip DrawString fills. It is rebuilt here, so it takes the back colour in effect at
            // the last resize.
            _LGB = new LinearGradientBrush(new Point(1, 1), new Point(60, 1), this.BackColor, Color.Transparent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        /// <summary>
        /// Changing this affects only how the next FullPath assignment sets Text; the current text
        /// is not refreshed.
        /// </summary>
        public bool ShowFullPath
        {
            get { return _showFullPath; }
            set { _showFullPath = value; }
        }

        public string FullPath
        {
            get { return _path; }
            set
            {
                _path = value;

                if (_showFullPath)
                {
                    Text = _path;
                }
                else
                {
                    // Only the last path component is shown; for example, "C:\shots\a.png" gives
                    // "a.png".
                    Text = Path.GetFileName(_path);
                }

                this.Invalidate();
            }
        }


        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <returns>
        /// The text associated with this control.
        /// </returns>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                //if we have no path associated with the label return "..."
                if (_path.Length == 0)
                {
                    // Any value assigned while no path is set is replaced by "...", including the
                    // assignment FullPath makes for an empty path.
                    base.Text = "...";
                    return;
                }

                //be default, just set our text to the value
                base.Text = value;
            }
        }
    }
}
