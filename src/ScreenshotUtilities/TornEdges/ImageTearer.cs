/*
 * Cuts a ragged, torn-paper outline into a copy of a bitmap. ApplyTear copies the original, then
 * builds a path from the image's full rectangle plus a zigzag polygon that walks clockwise along
 * the chosen edges. It then fills the band between the two with a solid colour or makes it
 * transparent. The four edge generators step along each side by half the tear width plus random
 * jitter, alternating a random deep point with a fixed shallow one. Close points, mostly at the
 * corners, are then merged. The path is kept between calls, so the same tear can be reapplied to a
 * fresh copy.
 */
namespace ScreenSharp.ScreenshotUtilities.TornEdges
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// A class that generates a path /\/\/\/\/\/\/\/\/\/\/\ for some horizontal line;
    /// Or | | | | | | | | | | | | for a vertical line
    /// </summary>
    internal class ImageTearer
    {
        private readonly Bitmap _oldBitmap;
        private Bitmap _newBitmap;
        private bool _useTransparency;
        /// <summary>
        /// Holds the last generated outline. It is reused across ApplyTear calls until regeneration
        /// is requested, and is disposed before being replaced.
        /// </summary>
        private GraphicsPath _GP;

        private readonly Random _depthRandom = new Random();
        private readonly Random _widthRandom = new Random();

        private readonly SolidBrush _fill = new SolidBrush(Color.White);

        /// <summary>
        /// Defaults in pixels: a tear spans 30 along the edge and reaches 25 deep. Depth is
        /// jittered by up to ±9 and the step by up to ±6. The inset is a multiple of half the tear
        /// width.
        /// </summary>
        private int _tearDepth = 25;
        private int _tearWidth = 30;
        private int _tearDepthRadius = 9;
        private int _tearWidthRadius = 6;
        private float _combineRange = 0.35f;
        private float _inset = 2f;
        private Edges _edges = Edges.All;

        public ImageTearer(Bitmap bitmap)
        {
            this._oldBitmap = bitmap;
        }

        /// <summary>
        /// The copy must exist before GetPath runs, because the path's rectangle is sized from
        /// _newBitmap. Passing false with an existing path reuses the previous outline, so the same
        /// tear shape is applied to the fresh copy.
        /// </summary>
        public void ApplyTear(bool regenPoints)
        {
            this._newBitmap = new Bitmap(_oldBitmap);

            if (regenPoints || _GP == null)
            {
                if (_GP != null)
                    this._GP.Dispose();
                this._GP = GetPath();
            }

            this.ApplyMask(_GP);
        }

        private void ApplyMask(GraphicsPath GP)
        {
            using (var G = Graphics.FromImage(_newBitmap))
            {
                if (this._useTransparency)
                {
                    //the alpha property of a graphics object is busted, so we have to make use of a carefully chosed color and
                    //the MakeTransparent function of the bitmap object
                    G.FillPath(Brushes.Magenta, GP);
                    // MakeTransparent clears every magenta pixel, so any pure magenta already in
                    // the screenshot turns transparent as well.
                    _newBitmap.MakeTransparent(Color.Magenta);
                }
                else
                {
                    // Antialiasing is enabled only for the solid fill. The magenta branch keeps
                    // the default aliased drawing, which leaves no blended near-magenta edge
                    // pixels that MakeTransparent would not match.
                    IncreaseGraphicsQuality(G);
                    G.FillPath(_fill, GP);
                }
            }
        }

        private static void IncreaseGraphicsQuality(Graphics GFX)
        {
            GFX.SmoothingMode = SmoothingMode.AntiAlias;
            GFX.PixelOffsetMode = PixelOffsetMode.HighQuality;
            GFX.InterpolationMode = InterpolationMode.HighQualityBilinear;
            GFX.CompositingQuality = CompositingQuality.HighQuality;
        }

        private GraphicsPath GetPath()
        {
            var GP = new GraphicsPath();

            // The rectangle and the polygon share one path filled with the default alternate fill
            // mode. Only the band between the image border and the polygon is painted, and the
            // polygon's inside keeps the original pixels.
            GP.AddRectangle(new Rectangle(Point.Empty, this._newBitmap.Size));

            // An image too small for a tear gives fewer than three points, too few for a polygon;
            // the path is then left empty, and the image as it is.
            var points = this.GetPoints();
            if (points.Length < 3)
                GP.Reset();
            else
                GP.AddPolygon(points);

            return GP;
        }

        private int GetDepthOffset()
        {
            // Random.Next excludes its upper bound, so a radius of 9 gives an offset in -9..8. A
            // radius of 0 gives Next(0, 0), which returns 0.
            return _depthRandom.Next(_tearDepthRadius * -1, _tearDepthRadius);
        }

        private int GetWidthOffset()
        {
            return this._widthRandom.Next(this._tearWidthRadius * -1, this._tearWidthRadius);
        }

        private Point[] GetPoints()
        {
            var points = new List<Point>();

            //no need to check if they're null because we're simply appending.
            if ((_edges & Edges.All) == Edges.All)
            {
                points.AddRange(GetTopPoints());
                points.AddRange(GetRightPoints());
                points.AddRange(GetBottomPoints());
                points.AddRange(GetLeftPoints());
            }
            else
            {
                // With only one flag set, Horizontal tears the left and right sides and Vertical
                // tears the top and bottom. A value of 0 adds no points, so GetPath empties the
                // path and the image is left as it is.
                if ((_edges & Edges.Horizontal) == Edges.Horizontal)
                {
                    points.AddRange(GetRightPoints());
                    points.AddRange(GetLeftPoints());
                }

                if ((_edges & Edges.Vertical) == Edges.Vertical)
                {
                    points.AddRange(GetTopPoints());
                    points.AddRange(GetBottomPoints());
                }
            }
            // The merge distance is the smaller of tear depth and width, times CombineRange,
            // rounded. With defaults: min(25, 30) = 25, and 25 × 0.35 + 0.5 = 9.25, which
            // truncates to 9.
            var combRange = (int)(this.ClosestParam * this._combineRange + 0.5);

            CombineClosePoints(points, combRange);

            return points.ToArray();
        }

        /// <summary>
        /// Two points closer than range on both axes are merged. One of them, chosen at random,
        /// takes the other's position, and the other is removed from the list. A range of 0 merges
        /// nothing, because no absolute difference is below 0.
        /// </summary>
        private static void CombineClosePoints(List<Point> points, int range)
        {
            var r = new Random();

            //combine close points
            for (int i = 0; i < points.Count; i++)
            {
                for (int j = 0; j < points.Count; j++)
                {
                    if (j == i)
                        continue;

                    if (Math.Abs(points[i].X - points[j].X) < range && Math.Abs(points[i].Y - points[j].Y) < range)
                    {
                        var rI = r.Next(0, 2);

                        if (rI == 0)
                        {
                            points[i] = points[j];
                            points.RemoveAt(j);
                        }
                        else
                        {
                            points[j] = points[i];
                            points.RemoveAt(i);
                        }

                        // Resetting both indices restarts the scan from the first point, because
                        // removal shifted every later index.
                        i = 0; j = 0;
                    }

                }

            }
        }

        private Point[] GetTopPoints()
        {
            var min = false;
            var radius = this._tearWidth / 2;
            var points = new List<Point>();
            // Points run from start = radius × inset to ins = width − radius × inset. With
            // defaults (radius 15, inset 2) and an 800-pixel width, x goes from 30 to at most 770.
            // Each step is 15 plus jitter of -6..5, so 9 to 20 pixels.
            var ins = (int)(_oldBitmap.Width - radius * _inset);
            var start = (int)(radius * _inset);

            for (var i = start; i <= ins;
                i = i + radius + GetWidthOffset())
            {
                // Points alternate between a deep one at 25 plus depth jitter (16..33 with
                // defaults) and a shallow one fixed at the depth radius, 9. This alternation
                // produces the zigzag.
                var realHeight = min ? this._tearDepthRadius : this._tearDepth + GetDepthOffset();

                points.Add(new Point(i, realHeight));

                min = !min;
            }

            return points.ToArray();
        }

        private Point[] GetRightPoints()
        {
            var min = false ;
            var radius = this._tearWidth / 2;
            var points = new List<Point>();
            var ins = (int)(_oldBitmap.Height - radius * _inset);
            var start = (int)(radius * _inset);

            for (var i = start; i <= ins;
                i = i + radius + GetWidthOffset())

            {
                // Same pattern as the top edge, measured inward from the right border: x is width
                // − 9 for shallow points, or width − 25 − jitter for deep ones.
                var realWidth = min
                                    ? this._oldBitmap.Width - this._tearDepthRadius
                                    : _oldBitmap.Width - this._tearDepth - this.GetDepthOffset();

                points.Add(new Point(realWidth, i));

                min = !min;
            }
            return points.ToArray();
        }

        //we use a stack so that we get the proper ordering
        private Point[] GetLeftPoints()
        {
            var max = false;
            var radius = this._tearWidth / 2;
            //Stack !
            var points = new Stack<Point>();
            var ins = (int)(_oldBitmap.Height - radius * _inset);
            var start = (int)(radius * _inset);


            for (var i = start; i <= ins;
                i = i + radius + GetWidthOffset())
            {
                // Depth here is measured from x = 0: shallow points sit at the depth radius, deep
                // ones at tear depth minus jitter.
                var realWidth = max ? this._tearDepthRadius : _tearDepth - GetDepthOffset();

                points.Push(new Point(realWidth, i));

                max = !max;
            }

            // ToArray on a stack returns the points in reverse push order, so this edge runs
            // bottom to top and continues the clockwise walk from the bottom edge.
            return points.ToArray();
        }

        //we use a stack so that we get the proper ordering
        private Point[] GetBottomPoints()
        {
            var min = false;
            var radius = this._tearWidth / 2;
            //Stack !!!
            var points = new Stack<Point>();
            var ins = (int)(_oldBitmap.Width - radius * _inset);
            var start = (int)(radius * _inset);

            for (var i = start; i <= ins;
                i = i + radius + GetWidthOffset())
            {
                var realHeight = min
                                    ? _oldBitmap.Height - this._tearDepthRadius
                                    : _oldBitmap.Height - this._tearDepth - this.GetDepthOffset();

                points.Push(new Point(i, realHeight));

                min = !min;
            }

            // Reversed the same way, the bottom edge's points run right to left, from the right
            // edge's last corner toward the left edge.
            return points.ToArray();
        }

        private int ClosestParam
        {
            get
            {
                //the closest I can possibly point I can move it. Or in other words, which of the parameters is smallest.
                return this._tearDepth < this._tearWidth ? this._tearDepth : this._tearWidth;
            }
        }

        /// <summary>
        /// the width (in pixels) of a single tear /\/\/\
        /// </summary>
        [Category("Appearance"), Description("The width (in pixels) of a single tear /\\")]
        public int TearWidth
        {
            get
            {
                return this._tearWidth;
            }
            set
            {
                // Clamped to the range 4..bitmap width. The minimum of 4 keeps the half-width step
                // radius at 2 or more.
                if (value > _oldBitmap.Width)
                {
                    this._tearWidth = _oldBitmap.Width;
                }
                else if (value < 4)
                {
                    _tearWidth = 4;
                }
                else
                    this._tearWidth = value;
            }
        }

        /// <summary>
        /// the width variable radius (in pixels) of a single tear /\/\/\
        /// </summary>
        [Category("Appearance"), Description("The width variable radius (in pixels) of a single tear /\\")]
        public int TearWidthVarRadius
        {
            get
            {
                return this._tearWidthRadius;
            }
            set
            {
                // Clamped to the range 0..bitmap width. With 0, every step is exactly half the
                // tear width.
                if (value > _oldBitmap.Width)
                {
                    this._tearWidthRadius = _oldBitmap.Width;
                }
                else if (value < 0)
                {
                    _tearWidthRadius = 0;
                }
                else
                    this._tearWidthRadius = value;
            }
        }

        /// <summary>
        /// the depth (in pixels) of a single tear /\/\/\
        /// </summary>
        [Category("Appearance"), Description("The depth (in pixels) of a single tear /\\")]
        public int TearDepth
        {
            get
            {
                return this._tearDepth;
            }
            set
            {
                // Only a lower bound of 2 is enforced; there is no upper limit.
                if (value < 2)
                {
                    this._tearDepth = 2;
                }
                else
                    this._tearDepth = value;
            }
        }

        /// <summary>
        /// the depth variable radius (in pixels) of a single tear /\/\/\
        /// </summary>
        [Category("Appearance"), Description("The depth variable radius (in pixels) of a single tear /\\")]
        public int TearDepthVarRadius
        {
            get
            {
                return this._tearDepthRadius;
            }
            set
            {
                if (value < 0)
                {
                    this._tearDepthRadius = 0;
                }
                else
                    this._tearDepthRadius = value;

            }
        }

        /// <summary>
        /// a multiple factor to inset the startpoint by, from the side. I.e. 1.5f times its usual radius or 2x
        /// </summary>
        [Category("Appearance"), Description("The amount to inset the start of each tear edge from the actual edge")]
        public float InsetMultiplier
        {
            // Not clamped. A larger inset shortens each zigzag run, and once 2 × half-width ×
            // inset exceeds the image's width or height, that edge yields no points.
            get { return _inset; }
            set { _inset = value; }
        }

        /// <summary>
        /// whether to use a transparent mask or solidcolor for fill
        /// </summary>
        [Category("Appearance"), Description("Whether to use a transparent mask or solidcolor for fill")]
        public bool UseTransparency
        {
            get
            {
                return _useTransparency;
            }
            set
            {
                this._useTransparency = value;
            }
        }

        /// <summary>
        /// The output
        /// </summary>
        [Description("Gets the output bitmap with the effects applied"), Browsable(false)]
        public Bitmap NewBitmap
        {
            get
            {
                // Null until ApplyTear first runs. Each call replaces it with a new bitmap.
                return this._newBitmap;
            }
        }

        /// <summary>
        /// The original image
        /// </summary>
        [Description("Gets the old bitmap"), Browsable(false)]
        public Bitmap OriginalImage
        {
            get
            {
                return this._oldBitmap;
            }
        }

        /// <summary>
        /// The range multiplier at which to combine points. Use this to combine close points to clean up the corners of the tearage. 1 virtually combines all where 0 combines nothing
        /// </summary>
        [DefaultValue(0.35f), Category("Appearance")
        , Description(
@"The range multiplier at which to combine points. 
        Use this to combine close points to clean up the corners of the tearage. 
        1 virtually combines all where 0 combines nothing")]
        public float CombineRange
        {
            get
            {
                return this._combineRange;
            }
            set
            {
                if (value < 0)
                    this._combineRange = 0;
                else if (value > 1)
                    this._combineRange = 1;
                else
                    this._combineRange = value;
            }
        }

        [DefaultValue(Edges.All), Category("Appearance"), Description("The edges that will be torn")]
        public Edges Sides
        {
            get { return _edges; }
            // Edge choice and the size properties are read only while the path is built, so a
            // change shows after ApplyTear(true).
            set { _edges = value; }
        }

        public Color FillColor
        {
            get { return _fill.Color; }
            // The brush is read when the mask is applied, so a new colour shows on the next
            // ApplyTear even when the path is reused.
            set { _fill.Color = value; }
        }

        public enum Edges
        {
            /// <summary>
            /// These are flags. All has both bits set, and GetPoints tests for All first, so
            /// setting both gives the full clockwise outline.
            /// </summary>
            Vertical = 0x01,
            Horizontal = 0x02,
            All = Vertical | Horizontal
        }
    }
}
