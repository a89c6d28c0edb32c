/*
 * Shows a small set of colours as equal-width vertical stripes, newest on the left, and reports
 * the colour under a click. The colours are kept in a RecentList, a List<T> whose Add and
 * AddToStart drop an item from the far end once Count reaches Capacity. Painting goes to an
 * off-screen bitmap that is rebuilt on each resize and then copied to the screen. Clicks read
 * pixels from that same bitmap, so ClickedColor is whatever colour was last painted at that point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ScreenSharp.ScreenshotUtilities.ColorPicker
{
    class RecentColorsPanel : Control
    {
        #region Instance Data
        Bitmap _canvas;
        Graphics _GFX;
        /// <summary>
        /// Holds the colours newest first; index 0 is the leftmost stripe.
        /// </summary>
        readonly RecentList<Color> _colors = new RecentList<Color>();
        #endregion

        public RecentColorsPanel() : base()
        {
            // Five stripes by default; MaxColors changes this.
            _colors.Capacity = 5;
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            UpdateGraphics();
        }


        #region Visual Overrides

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Clicks on the one-pixel edge are ignored, since DrawBorder paints it black and it
            // stands for no stored colour.
            if (e.X == Width  - 1 ||
                e.Y == Height - 1 ||
                e.X == 0          ||
                e.Y == 0) return;

            // ClickedColor is set before the base raises MouseClick, so handlers read the new
            // value.
            ClickedColor = _canvas.GetPixel(e.X, e.Y);
            base.OnMouseClick(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateGraphics();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The canvas is cleared first, so colours that have gone leave no stripes behind.
            _GFX.Clear(BackColor);
            // Each stripe is Width / Count wide. With 100 pixels and 3 colours, stripes start at
            // 0, 33.3 and 66.7 and are 33.3 wide. With no colours the loop doesn't run and only
            // the border is drawn.
            float w = (float)Width / _colors.Count;
            for (int i = 0; i < _colors.Count; i++)
            {
                float pct = (float)i / _colors.Count;
                float x = Width * pct;
                RectangleF rect = new RectangleF(x, 0, w, Height);

                using (var brush = new SolidBrush(_colors[i]))
                    _GFX.FillRectangle(brush, rect);
            }


            ControlPaint.DrawBorder(_GFX, ClientRectangle, 
                Color.Black, ButtonBorderStyle.Solid);

            // The finished canvas is copied to the screen unscaled, and it stays as the source
            // that OnMouseClick reads.
            e.Graphics.DrawImageUnscaled(_canvas, Point.Empty);
        }

        #endregion

        #region Instance Functions

        public void PushColor(Color color)
        {
            // A colour already in the list is left where it is and is not moved to the front.
            for (int i = 0; i < _colors.Count; i++)
            {
                if (color == _colors[i]) return;
            }

            // New colours go in at the left; when the list is full, the rightmost and oldest one
            // is dropped.
            _colors.AddToStart(color);
            Invalidate();
        }

        public void ClearColors()
        {
            _colors.Clear();
            Invalidate();
        }

        #endregion

        #region Helper Routines

        void UpdateGraphics()
        {
            // A Bitmap can't be made with a zero size, so a collapsed control keeps its old
            // canvas.
            if (Width > 0 && Height > 0)
            {
                if (_canvas != null)
                {
                    // The old Graphics and bitmap are freed before they are replaced.
                    _GFX.Dispose();
                    _canvas.Dispose();
                }
                _canvas = new Bitmap(Width, Height);
                _GFX = Graphics.FromImage(_canvas);
            }
        }

        #endregion

        #region Properties

        [Description("Getsor sets the maximum amount of colors to have and show")]
        public int MaxColors
        {
            get { return _colors.Capacity; }
            set
            {
                // The oldest colours, at the end, go when there are more than the new maximum.
                if (_colors.Count > value)
                    _colors.RemoveRange(value, _colors.Count - value);
                // List<T> refuses a Capacity below Count, which is why the excess is removed
                // first.
                _colors.Capacity = value;
            }
        }

        [Browsable(false)]
        public System.Drawing.Color[] Colors
        {
            get { return _colors.ToArray(); }
            set
            {
                // The colours held are replaced. Each incoming colour goes to the front, so the
                // array ends up shown in reverse order.
                _colors.Clear();
                foreach (Color c in value)
                    _colors.AddToStart(c);
                Invalidate();
            }
        }

        [Browsable(false)]
        public Color ClickedColor { get; private set; }

        #endregion
    }

    /// <summary>
    /// Uses Capacity as a cap on length: Add drops from the front and AddToStart drops from the
    /// back once the list is full.
    /// </summary>
    class RecentList<T> : List<T>
    {
        #region Constructors

        public RecentList()
        {
            Capacity = 10;
        }

        public RecentList(IEnumerable<T> items)
        {
            // The list's own AddRange keeps every item; the capped one would drop all but the last
            // few while the capacity grows.
            base.AddRange(items);
            this.TrimExcess();
        }

        #endregion

        public new void Add(T item)
        {
            // When full, the oldest item at the front goes before the new one is appended. The
            // Count check keeps RemoveAt from running on an empty list when Capacity is zero.
            if (Count == Capacity &&
                Count != 0)
                this.RemoveAt(0);
            base.Add(item);
        }

        public void AddToStart(T item)
        {
            // With Capacity 5, [A,B,C,D,E] followed by AddToStart(F) gives [F,A,B,C,D].
            if (Count == Capacity &&
                Count != 0)
                this.RemoveAt(Count - 1);
            base.Insert(0, item);
        }

        public new void AddRange(IEnumerable<T> items)
        {
            // Each item goes through the capped Add, so only the last Capacity items stay.
            foreach (T item in items)
                Add(item);
        }

    }
}
