/*
 * A grip that resizes its form by the distance the cursor moves in screen space while the left
 * button is held, and paints three diagonal ridges.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp.ScreenshotUtilities.CornerCutter
{
    /// <summary>
    /// Grip at a form's bottom right corner; dragging it resizes the form.
    /// </summary>
    class ResizeNode : Control
    {
        Point _lastPos;

        public ResizeNode()
        {
            Cursor = Cursors.SizeNWSE;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Screen coordinates are used because the node moves as the form grows, so positions
            // relative to the node would drift.
            _lastPos = Cursor.Position;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form form = FindForm();
            if (e.Button != MouseButtons.Left || form == null) return;

            Point pos = Cursor.Position;
            form.Size = new Size(form.Width + pos.X - _lastPos.X, form.Height + pos.Y - _lastPos.Y);
            // Storing the new position means each move adds only its own delta.
            _lastPos = pos;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            for (int i = 1; i <= 3; i++)
            {
                // On a 16 by 16 node the offsets are 4, 8 and 12, so the lines run (4,15)-(15,4),
                // (8,15)-(15,8) and (12,15)-(15,12).
                int offset = i * Width / 4;
                e.Graphics.DrawLine(Pens.Black, offset, Height - 1, Width - 1, offset);
            }
        }
    }
}
