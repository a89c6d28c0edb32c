/*
 * Bit flags for held modifier keys; Ctrl | Shift combines to 6.
 */
using System;

namespace ScreenSharp.HotKeying {
    [Flags]
    public enum Modifiers : int {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4
    }
}
