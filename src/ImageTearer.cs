/*
 * Produces a copy of a bitmap whose borders look torn: a jagged polygon is built just inside the
 * image edges, and the band between the image rectangle and that polygon is either painted with a
 * fill color or made transparent. ApplyTear copies the original into NewBitmap, then builds a
 * GraphicsPath from GetPoints or reuses the cached one, and fills it through ApplyMask. GetPoints
 * walks the chosen edges clockwise, alternating deep and shallow points at randomized spacing.
 * CombineClosePoints then merges points that land near each other. The clamping properties only
 * affect the output on the next ApplyTear, and most of them only once the path is regenerated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ScreenSharp
{
    internal class ImageTearer
    {
        private Bitmap _oldBitmap; // The original bitmap
        /// <summary>
        /// Replaced by a fresh copy of the original on every ApplyTear.
        /// </summary>
        private Bitmap _newBitmap; // The new image with the fitlers applied

        private bool _useTransparency; // Whether to draw the filter with a magenta fill and make it transparent or a solid fill

        /// <summary>
        /// Cached tear path, so repeated ApplyTear(false) calls reproduce the same tear shape.
        /// </summary>
        private GraphicsPath _GP;
        /// <summary>
        /// Separate generators for the depth offsets and the width offsets.
        /// </summary>
        private Random _random1 = new Random();
        private Random _random2 = new Random();

        // Re-usable fill brush
        private SolidBrush _fill = new SolidBrush(Color.White);
        //Filter props

        private int _tearDepth = 25;

        /// <summary>
        /// Half of this is the base spacing between consecutive points along an edge, so the
        /// default 30 puts a point about every 15 pixels.
        /// </summary>
        private int _tearWidth = 30;

        private int _tearDepthRadius = 9; // Will cause the depth to be added / subbed by this much 0 = You won't see these tears
        private int _tearWidthRadius = 6; // Will cause the width to be added / subbed by this much

        private float _combineRange = .35f; // When two points are close to each other they will combine
        // Use this to clean up weirdness with two points being really close by

        private float _inset = 2f; // inset the start of the tearing edges

        /// <summary>
        /// Flags choosing which pairs of edges receive points; All tears all four sides.
        /// </summary>
        private Edges _edges = Edges.All; 

        public ImageTearer(Bitmap bitmap)
        {
            _oldBitmap = bitmap;
        }

        /// <summary>
        /// Always starts from a fresh copy of the original, so earlier masks never pile up. The
        /// copy must exist before GetPath runs, because GetPath sizes its rectangle from
        /// _newBitmap.
        /// </summary>
        public void ApplyTear(bool regenPoints)
        {
            _newBitmap = new Bitmap(_oldBitmap);
            if (regenPoints || _GP == null)
            {
                if (_GP != null) _GP.Dispose();
                _GP = this.GetPath();
            }
            this.ApplyMask(_GP);
        }

        /// <summary>
        /// The path holds the full image rectangle plus the inner polygon. With GraphicsPath's
        /// default alternate fill mode, filling it paints only the band between the two shapes and
        /// leaves the polygon's interior untouched.
        /// </summary>
        private void ApplyMask(GraphicsPath GP)
        {
            using (Graphics GFX = Graphics.FromImage(_newBitmap))
            {
                // This branch has no antialiasing, because blended edge pixels would not be
                // exactly magenta and would stay opaque. MakeTransparent also clears any magenta
                // pixels already present in the picture.
                if (_useTransparency)
                {
                    GFX.FillPath(Brushes.Magenta, GP); // Magenta is transparent
                    _newBitmap.MakeTransparent(Color.Magenta);
                }
                else
                {
                    IncreaseGraphicsQuality(GFX);

                    GFX.FillPath(_fill, GP);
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
        /// <summary>
        /// The rectangle must cover the whole image so that the alternate fill reaches out to the
        /// border.
        /// </summary>
        private GraphicsPath GetPath()
        {
            GraphicsPath GP = new GraphicsPath();
            GP.AddRectangle(new Rectangle(Point.Empty, _newBitmap.Size));
            GP.AddPolygon(this.GetPoints());
            return GP;
        }
        /// <summary>
        /// Returns from -radius to radius - 1, because the upper bound of Random.Next is exclusive;
        /// a radius of 0 gives 0.
        /// </summary>
        private int GeDepthOffset()
        {
            return _random1.Next(_tearDepthRadius * -1, _tearDepthRadius);
        }
        private int GetWidthOffset()
        {
            return _random2.Next(_tearWidthRadius * -1, _tearWidthRadius);
        }

        /// <summary>
        /// Edges are appended so that the polygon runs clockwise: top left to right, right top to
        /// bottom, bottom right to left, left bottom to top. With only Horizontal, the polygon is
        /// formed from the right and left points alone; with only Vertical, from the top and bottom
        /// points.
        /// </summary>
        private Point[] GetPoints()
        {
            List<Point> Pts = new List<Point>();
            if ((_edges & Edges.All) == Edges.All)
            {
                Pts.AddRange(this.GetTopPoints());
                Pts.AddRange(this.GetRightPoints());
                Pts.AddRange(this.GetBottomPoints());
                Pts.AddRange(this.GetLeftPoints());
            }
            else
            {
                if ((_edges & Edges.Horizontal) == Edges.Horizontal)
                {
                    Pts.AddRange(this.GetRightPoints());
                    Pts.AddRange(this.GetLeftPoints());
                }

                if ((_edges & Edges.Vertical) == Edges.Vertical)
                {
                    Pts.AddRange(this.GetTopPoints());
                    Pts.AddRange(this.GetBottomPoints());
                }
            }
            // The merge distance is the smaller of depth and width, scaled by CombineRange and
            // rounded to the nearest integer. With the defaults, (int)(25 * .35 + .5) = (int)9.25
            // = 9, so points less than 9 pixels apart on both axes merge.
            int range = (int)((this.ClosestParam * _combineRange) + .5);
            CombineClosePoints(Pts, range);
            return Pts.ToArray();
        }

        /// <summary>
        /// For each close pair, one of the two positions is kept at random and the other entry is
        /// removed, so the list shrinks by one per merge. The scan then restarts from the front and
        /// ends only when a full pass finds no pair within range on both axes. A range of 0 merges
        /// nothing, since no distance is below 0.
        /// </summary>
        private static void CombineClosePoints(List<Point> points, int range)
        {
            Random random = new Random();
            for (int i = 0; i < points.Count; i++)
            {
                for (int x = 0; x < points.Count; x++)
                {
                    if (x != i)
                    {
                        if (Math.Abs(points[i].X - points[x].X) < range && Math.Abs(points[i].Y - points[x].Y) < range)
                        {
                            int rand = random.Next(0, 2);
                            if (rand == 0)
                            {
                                // Moves x's position into slot i and drops entry x.
                                points[i] = points[x];
                                points.RemoveAt(x);
                            }
                            else
                            {
                                // Keeps i's position in slot x and drops entry i.
                                points[x] = points[i];
                                points.RemoveAt(i);
                            }
                            // Resetting both indexes restarts the scan after the list changed; the
                            // inner loop's increment resumes it at x = 1.
                            i = 0;
                            x = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With the defaults, xUnit is 15 and the inset is 2, so x starts at 30, stops by Width -
        /// 30, and advances 9 to 20 pixels per step.
        /// </summary>
        private Point[] GetTopPoints()
        {
            bool down = false; // The juttness
            int xUnit = _tearWidth / 2;

            List<Point> stack = new List<Point>();

            // The casts truncate the float products.
            int maxX = (int)(_oldBitmap.Width - (xUnit * _inset));
            int minX = (int)(xUnit * _inset);

            for (int i = minX; i <= maxX; i += (xUnit + this.GetWidthOffset()))
            {
                // Deep points sit at _tearDepth plus an offset (16 to 33 with the defaults).
                // Shallow points sit at exactly _tearDepthRadius (9), which forms the teeth.
                int y = down ? _tearDepthRadius : _tearDepth + this.GeDepthOffset(); 
                stack.Add(new Point(i, y));
                down = !down;
            }

            return stack.ToArray();
        }
        /// <summary>
        /// Mirrors the top edge down the right side. y runs top to bottom and x is measured inward
        /// from Width, so a deep point lands at Width - 25 minus the offset.
        /// </summary>
        private Point[] GetRightPoints()
        {
            bool left = false; // The juttness
            int yUnit = _tearWidth / 2;

            List<Point> stack = new List<Point>();

            int maxY = (int)(_oldBitmap.Height - (yUnit * _inset));

            int minY = (int)(yUnit * _inset);

            for (int i = minY; i <= maxY; i += (yUnit + this.GetWidthOffset()))
            {
                int x = left ? _oldBitmap.Width - _tearDepthRadius : _oldBitmap.Width - _tearDepth - this.GeDepthOffset(); 
                stack.Add(new Point(x, i));
                left = !left;
            }

            return stack.ToArray();
        }
        /// <summary>
        /// The Stack's ToArray returns points in reverse push order, bottom to top, which continues
        /// the clockwise polygon after the bottom edge.
        /// </summary>
        private Point[] GetLeftPoints()
        {
            bool left = false; // The juttness
            int yUnit = _tearWidth / 2;

            Stack<Point> stack = new Stack<Point>();

            int maxY = (int)(_oldBitmap.Height - (yUnit * _inset));

            int minY = (int)(yUnit * _inset);

            for (int i = minY; i <= maxY; i += (yUnit + this.GetWidthOffset()))
            {
                // The offset is subtracted here, so a deep point's x ranges from 17 to 34 with the
                // defaults.
                int x = left ? _tearDepthRadius : _tearDepth - this.GeDepthOffset();
                stack.Push(new Point(x, i));
                left = !left;
            }

            return stack.ToArray();
        }
        /// <summary>
        /// Stacked for the same reason as the left edge: ToArray yields the points right to left.
        /// </summary>
        private Point[] GetBottomPoints()
        {
            bool up = false; // The juttness
            int xUnit = _tearWidth / 2;

            Stack<Point> stack = new Stack<Point>();

            int maxX = (int)(_oldBitmap.Width - (xUnit * _inset));
            int minX = (int)(xUnit * _inset);

            for (int i = minX; i <= maxX; i += (xUnit + this.GetWidthOffset()))
            {
                // y is measured upward from Height, so a shallow point lands at Height - 9 with
                // the defaults.
                int y = up ? _oldBitmap.Height - _tearDepthRadius : _oldBitmap.Height - _tearDepth - this.GeDepthOffset(); 
                stack.Push(new Point(i, y));
                up = !up;
            }

            return stack.ToArray();
        }

        /// <summary>
        /// The smaller of depth and width, used as the base of the merge distance.
        /// </summary>
        private int ClosestParam
        {
            get
            {
                if (_tearDepth < _tearWidth)
                {
                    return _tearDepth;
                }
                else
                {
                    return _tearWidth;
                }
            }
        }
        private int FarthestParam
        {
            get
            {
                if (_tearDepth > _tearWidth)
                {
                    return _tearDepth;
                }
                else
                {
                    return _tearWidth;
                }
            }
        }

        /// <summary>
        /// Clamped to the range 4 to the bitmap width, so the point spacing base (half the width)
        /// is at least 2.
        /// </summary>
        [Category("Appearance"), Description("The width (in pixels) of a single tear /\\")]
        public int TearWidth
        {
            get
            {
                return _tearWidth;
            }
            set
            {
                if (value > _oldBitmap.Width)
                {
                    _tearWidth = _oldBitmap.Width;
                }
                else if (value < 4)
                {
                    _tearWidth = 4;
                }
                else
                {
                    _tearWidth = value;
                }
            }
        }

        /// <summary>
        /// Clamped to the range 0 to the bitmap width.
        /// </summary>
        [Category("Appearance"), Description("The width variable radius (in pixels) of a single tear /\\")]
        public int TearWidthVarRadius
        {
            get
            {
                return _tearWidthRadius;
            }
            set
            {
                if (value > _oldBitmap.Width)
                {
                    _tearWidthRadius = _oldBitmap.Width;
                }
                else if (value < 0)
                {
                    _tearWidthRadius = 0;
                }
                else
                {
                    _tearWidthRadius = value;
                }
            }
        }
        /// <summary>
        /// Values below 2 are raised to 2.
        /// </summary>
        [Category("Appearance"), Description("The depth (in pixels) of a single tear /\\")]
        public int TearDepth
        {
            get
            {
                return _tearDepth;
            }
            set
            {
                if (value < 2)
                {
                    _tearDepth = 2;
                }
                else
                {
                    _tearDepth = value;
                }
            }
        }

        /// <summary>
        /// Values below 0 become 0, which makes the depth offsets 0.
        /// </summary>
        [Category("Appearance"), Description("The depth variable radius (in pixels) of a single tear /\\")]
        public int TearDepthVarRadius
        {
            get
            {
                return _tearDepthRadius;
            }
            set
            {
                if (value < 0)
                {
                    _tearDepthRadius = 0;
                }
                else
                {
                    _tearDepthRadius = value;
                }
            }
        }

        /// <summary>
        /// Not clamped. It multiplies half the tear width, so the defaults start each edge 30
        /// pixels in.
        /// </summary>
        [Category("Appearance"), Description("The amount to inset the start of each tear edge from the actual edge")]
        public float InsetMultiplier 
        { 
            get 
            {
                return _inset;
            }
            set 
            {
                _inset = value;
            } 
        }

        [Category("Appearance"), Description("Whether to use a transparent mask or solidcolor for fill")]
        public bool UseTransparency
        {
            get
            {
                return _useTransparency;
            }
            set
            {
                _useTransparency = value;
            }
        }

        /// <summary>
        /// Null until ApplyTear is first called.
        /// </summary>
        [Browsable(false)]
        [Description("Gets the output bitmap with the effects applied")]
        public Bitmap NewBitmap
        {
            get
            {
                return _newBitmap;
            }
        }
        [Browsable(false)]
        [Description("Gets the old bitmap")]
        public Bitmap OriginalImage
        {
            get
            {
                return _oldBitmap;
            }
        }
        /// <summary>
        /// Clamped to the range 0 to 1.
        /// </summary>
        [Description(@"The range multiplier at which to combine points. 
        Use this to combine close points to clean up the corners of the tearage. 
        1 virtually combines all where 0 combines nothing")]
        [DefaultValue(.35f)]
        [Category("Appearance")]
        public float CombineRange
        {
            get
            {
                return _combineRange;
            }
            set
            {
                if (value < 0)
                {
                    _combineRange = 0;
                }
                else if (value > 1)
                {
                    _combineRange = 1;
                }
                else
                {
                    _combineRange = value;
                }
            }
        }

        /// <summary>
        /// Takes effect only when the path is regenerated, since ApplyTear otherwise reuses the
        /// cached path.
        /// </summary>
        [Description("The edges that will be torn")]
        [DefaultValue(Edges.All)]
        [Category("Appearance")]
        public Edges Sides
        {
            get
            {
                return _edges;
            }
            set
            {
                _edges = value;
            }
        }
        /// <summary>
        /// Changes the shared brush in place. It is used only when transparency is off.
        /// </summary>
        public Color FillColor
        {
            get
            {
                return _fill.Color;
            }
            set
            {
                _fill.Color = value;
            }
        }

        /// <summary>
        /// Vertical selects the top and bottom edges; Horizontal selects the right and left edges.
        /// </summary>
        public enum Edges
        {
            Vertical = 1,
            Horizontal = 2,
            All = Vertical | Horizontal
        }
    }
}
