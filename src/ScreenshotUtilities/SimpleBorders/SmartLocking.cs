using System;

namespace ScreenSharp.ScreenshotUtilities.SimpleBorders {
    /// <summary>
    /// Each slider has its own flag; All is Left | Middle | Right.
    /// </summary>
    [Flags]
    public enum SmartLocking {
        None    = 0x0,
        Left    = 0x1,
        Middle  = 0x2,
        Right   = 0x4,
        All     = 0x7,
    }
}
