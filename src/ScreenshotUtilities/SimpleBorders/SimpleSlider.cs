/*
 * Gives the slider a flat look. The constructor draws the knob as two plain 15×30 bitmaps, one in
 * the normal colour and a lighter one for rollover. DrawBar paints the track as a dark gray strip
 * with a gray outline, centred vertically.
 */
namespace ScreenSharp.ScreenshotUtilities.SimpleBorders
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class SimpleSlider : Slider
    {
        #region settings
        private readonly Color _knobColor = Color.FromArgb(187, 216, 129);
        private readonly Color _knobColorIllum = Color.FromArgb(237, 255, 179);
        private readonly SolidBrush _backBrush = new SolidBrush(Color.FromArgb(70, 70, 70));
        #endregion

        #region constructor
        public SimpleSlider()
        {
            KnobImage = GetKnobBitmap(false);
            KnobRolloverImage = GetKnobBitmap(true);
            UseHandCursorForKnob = true;
        }
        #endregion

        #region private
        protected override void DrawBar(Graphics GFX)        {
            GFX.SmoothingMode = SmoothingMode.None;

            // The bar is half the knob's width tall (15 / 2 = 7 pixels) and is shifted so its
            // middle sits at half the control's height. With Height 30 that gives offset 15 - 3 =
            // 12.
            int tHeight = KnobImage.Width / 2;
            int offset = Height / 2 - tHeight / 2;
            var barRect = new Rectangle(0, offset, Width, tHeight);
            GFX.FillRectangle(_backBrush, barRect);
            GFX.DrawRectangle(Pens.Gray, barRect);
        }

        #endregion

        #region public

        public Bitmap GetKnobBitmap(bool rollover)
        {
            var knobImage = new Bitmap(15, 30);

            using (var G = Graphics.FromImage(knobImage))
            {
                if (rollover)
                    G.Clear(_knobColorIllum);
                else
                    G.Clear(_knobColor);

                // The outline is one pixel smaller than the bitmap, so its right and bottom edges
                // land on the last pixel column and row and stay inside the image.
                G.DrawRectangle(Pens.Black, new Rectangle(0, 0, knobImage.Width - 1, knobImage.Height - 1));
            }

            return knobImage;
        }

        #endregion
    }
}
