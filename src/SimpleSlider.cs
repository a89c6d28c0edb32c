/*
 * Slider look with a flat dark bar through the middle and a plain rectangular knob, plus a
 * brighter knob bitmap for rollover.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ScreenSharp
{
    class SimpleSlider : Slider
    {
        Color _knobColor = Color.FromArgb(187, 216, 129);
        Color __knobColorIllum = Color.FromArgb(237, 255, 179);
        SolidBrush _backBrush = new SolidBrush(Color.FromArgb(70, 70, 70));
        public SimpleSlider() : base()
        {
            KnobImage = this.GetKnobBitmap(false);
            KnobRolloverImage = GetKnobBitmap(true);
            UseHandCursorForKnob = true;
        }
        protected override void DrawBar(Graphics GFX)
        {
            GFX.SmoothingMode = SmoothingMode.None;
            // The bar height is half the knob width: the 15-pixel knob gives a 7-pixel bar,
            // centered vertically.
            int height = KnobImage.Width / 2;
            int y = (Height / 2) - (height / 2);
            Rectangle rect = new Rectangle(0, y, Width, height);
            GFX.FillRectangle(_backBrush, rect);
            GFX.DrawRectangle(Pens.Gray, rect);
        }
        public Bitmap GetKnobBitmap(bool rollover)
        {
            Bitmap bitmap = new Bitmap(15,30);
            using (Graphics GFX = Graphics.FromImage(bitmap))
            {
                if (rollover)
                {
                    GFX.Clear(__knobColorIllum);
                }
                else
                {
                    GFX.Clear(_knobColor);
                }
                // The outline uses Width - 1 and Height - 1 so its right and bottom lines stay
                // inside the 15x30 bitmap.
                GFX.DrawRectangle(Pens.Black, new Rectangle(0,0, bitmap.Width - 1, bitmap.Height - 1));
            }
            return bitmap;
        }
    }
}
