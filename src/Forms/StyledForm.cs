/*
 * A borderless form that draws a black frame around its client area. When AllowDrag is set, the
 * user can move it by dragging with the left button on the form or on any Label, Panel or Grouper
 * added directly to it. Mouse-down records the grab point and shows a move cursor, mouse-move with
 * the left button shifts the form by the offset from that point, and mouse-up restores the cursor.
 * TopMost is read from the application settings when the form is built.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScreenSharp.AppControls;

namespace ScreenSharp.Forms
{
    public class StyledForm : Form
    {
        private Point _lastPos;
        private IContainer components;

        /// <summary>
        /// Gets or sets whether the user can drag the form by dragging its child controls
        /// </summary>
        public bool AllowDrag { get; set; }

        public StyledForm()
            : base()
        {
            this.InitializeComponent();
            this.TopMost = Properties.Settings.Default.TopMost;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Only direct children of these types are hooked; controls nested inside them are not.
            if (e.Control is Label || e.Control is Panel || e.Control is Grouper)
            {
                e.Control.MouseMove += StyledForm_MouseMove;
                e.Control.MouseUp += StyledForm_MouseUp;
                e.Control.MouseDown += StyledForm_MouseDown;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Offsets are in the sender's coordinates. The form moves with the cursor, so the grab
        /// point stays under it and _lastPos is not updated during a drag.
        /// </summary>
        private void StyledForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (AllowDrag && e.Button == MouseButtons.Left)
            {
                Left += e.X - _lastPos.X;
                Top += e.Y - _lastPos.Y;
            }
            else
            {
                _lastPos = e.Location;
            }
        }

        private void StyledForm_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void StyledForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (AllowDrag && e.Button == MouseButtons.Left)
            {
                Cursor = Cursors.SizeAll;
                _lastPos = e.Location;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DimGray;
            this.ClientSize = new Size(284, 262);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "StyledForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "StyledForm";
            this.MouseDown += new MouseEventHandler(this.StyledForm_MouseDown);
            this.MouseMove += new MouseEventHandler(this.StyledForm_MouseMove);
            this.MouseUp += new MouseEventHandler(this.StyledForm_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
