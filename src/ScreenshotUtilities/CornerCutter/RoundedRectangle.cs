using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ScreenSharp.ScreenshotUtilities.CornerCutter
{
    /// <summary>
    /// Builds rectangles whose chosen corners are rounded.
    /// </summary>
    static class RoundedRectangle
    {
        /// <summary>
        /// The same flag values as Corners, so one casts to the other.
        /// </summary>
        [Flags]
        public enum RectangleCorners
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
            All = TopLeft | TopRight | BottomLeft | BottomRight
        }

        /// <summary>
        /// A closed figure along rect whose chosen corners are quarter circles of the given radius.
        /// </summary>
        public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners corners)
        {
            int d = radius * 2;
            int right = rect.Right;
            int bottom = rect.Bottom;
            var path = new GraphicsPath();

            if ((corners & RectangleCorners.TopLeft) != 0)
                path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            else
                path.AddLine(rect.X, rect.Y, rect.X, rect.Y);

            if ((corners & RectangleCorners.TopRight) != 0)
                path.AddArc(right - d, rect.Y, d, d, 270, 90);
            else
                path.AddLine(right, rect.Y, right, rect.Y);

            if ((corners & RectangleCorners.BottomRight) != 0)
                path.AddArc(right - d, bottom - d, d, d, 0, 90);
            else
                path.AddLine(right, bottom, right, bottom);

            if ((corners & RectangleCorners.BottomLeft) != 0)
                path.AddArc(rect.X, bottom - d, d, d, 90, 90);
            else
                path.AddLine(rect.X, bottom, rect.X, bottom);

            path.CloseFigure();
            return path;
        }
    }
}
