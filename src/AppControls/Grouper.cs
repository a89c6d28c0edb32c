using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp.AppControls
{
    /// <summary>
    /// Captioned group box: a bordered BackColor surface with Text drawn in Font and ForeColor
    /// CaptionIndent pixels from the left edge.
    /// </summary>
    class Grouper : Control
    {
        public Grouper()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int CaptionIndent { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            using (var brush = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(Text, Font, brush, CaptionIndent, 0);
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
