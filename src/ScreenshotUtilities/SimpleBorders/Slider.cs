/*
 * A general horizontal slider. Value is clamped to Minimum..Maximum and mapped linearly to the
 * knob's x position, and mouse presses and drags map x back to Value through SetValueFromX.
 * KnobBounds provides the geometry for both painting and the hover test. ValueChanged fires only
 * when the clamped value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenSharp.ScreenshotUtilities.SimpleBorders
{
    /// <summary>
    /// A knob dragged along a bar, setting Value between Minimum and Maximum. Derived classes
    /// draw the bar; the knob is drawn with KnobImage, or KnobRolloverImage while the mouse is on it.
    /// </summary>
    internal class Slider : Control
    {
        int _minimum;
        int _maximum = 100;
        int _value;
        bool _overKnob;
        bool _dragging;

        public event EventHandler ValueChanged;

        public Slider()
        {
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Bitmap KnobImage { get; set; }

        public Bitmap KnobRolloverImage { get; set; }

        public bool UseHandCursorForKnob { get; set; }

        public int Minimum
        {
            get { return _minimum; }
            // Reassigning Value clamps it to the new range and raises ValueChanged if the clamp
            // moves it.
            set { _minimum = value; Value = _value; }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Value = _value; }
        }

        /// <summary>
        /// Kept within Minimum..Maximum.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                // If Minimum is above Maximum, Math.Max wins and the value becomes Minimum.
                int val = Math.Max(_minimum, Math.Min(_maximum, value));
                if (val == _value) return;
                _value = val;
                Invalidate();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        int KnobWidth
        {
            get { return KnobImage == null ? 0 : KnobImage.Width; }
        }

        Rectangle KnobBounds
        {
            get
            {
                // At least 1, so equal Minimum and Maximum don't divide by zero; the knob then
                // stays at the left.
                int range = Math.Max(1, _maximum - _minimum);
                // The long cast keeps the product from overflowing. For example, Width 190, a knob
                // 10 wide, range 0..50 and Value 5 give x = 180 * 5 / 50 = 18.
                int x = (int)((long)(Width - KnobWidth) * (_value - _minimum) / range);
                int height = KnobImage == null ? Height : KnobImage.Height;
                // Centred vertically; with no knob image the knob is zero wide and full height.
                return new Rectangle(x, (Height - height) / 2, KnobWidth, height);
            }
        }

        protected virtual void DrawBar(Graphics GFX)
        {
            GFX.DrawLine(Pens.Gray, 0, Height / 2, Width, Height / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            DrawBar(e.Graphics);
            // The rollover image is used only while the cursor is over the knob and that image is
            // set.
            Bitmap knob = _overKnob && KnobRolloverImage != null ? KnobRolloverImage : KnobImage;
            if (knob != null)
                e.Graphics.DrawImage(knob, KnobBounds);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            _dragging = true;
            SetValueFromX(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Value is updated before the hover test, so the hit test uses the knob's new
            // position.
            if (_dragging)
                SetValueFromX(e.X);

            bool over = KnobBounds.Contains(e.Location);
            if (over != _overKnob)
            {
                _overKnob = over;
                Cursor = over && UseHandCursorForKnob ? Cursors.Hand : Cursors.Default;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing any button ends a drag.
            _dragging = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _overKnob = false;
            Invalidate();
        }

        /// <summary>
        /// Puts the knob's centre at x.
        /// </summary>
        void SetValueFromX(int x)
        {
            // x is shifted by half the knob width so the knob's centre lands under the cursor.
            // With the numbers above, x = 23 gives round(18 * 50 / 180) = 5. The Value setter
            // clamps results beyond either end.
            int track = Math.Max(1, Width - KnobWidth);
            Value = _minimum + (int)Math.Round((double)(x - KnobWidth / 2) * (_maximum - _minimum) / track);
        }
    }
}
