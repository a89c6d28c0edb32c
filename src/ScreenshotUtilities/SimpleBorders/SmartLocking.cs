using System;

namespace ScreenSharp.ScreenshotUtilities.SimpleBorders {
    /// <summary>
    /// Right and All share the value 0x3, which is also Left | Middle.
    /// </summary>
    [Flags]
    public enum SmartLocking {
        None    = 0x0,
        Left    = 0x1,
        Middle  = 0x2,
        Right   = 0x3,
        All     = 0x3,
    }
}
