/*
 * Bit flags naming corners; All sets all four bits, 0x0F, and None is zero.
 */
using System;

namespace ScreenSharp.ScreenshotUtilities.CornerCutter {
    [Flags]
    public enum Corners {
        None        = 0x00,
        TopLeft     = 0x01,
        TopRight    = 0x02,
        BottomLeft  = 0x04,
        BottomRight = 0x08,
        All         = TopLeft | TopRight | BottomLeft | BottomRight
    }
}
