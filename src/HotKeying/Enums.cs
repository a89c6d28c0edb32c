/*
 * Declares the small enums shared across three namespaces; Corners and SmartLocking are bit flags
 * whose values combine with OR.
 */
using System;

namespace HotKeying
{
    public enum Modifiers
    {
        None = 0,
        Alt = 1,
        Ctrl = 2,
        Shift = 4
    }
}

namespace Plugin_Template
{
    public enum DisplayMode
    {
        Normal = 0,
        Fill = 1,
        Center = 2,
        Stretch = 3,
        Zoomable = 4
    }
}

namespace ScreenSharp
{
    public enum ClickFunction
    {
        None = 0,
        Capture = 1,
        Cancel = 2,
        Clear = 3
    }

    [Flags]
    public enum Corners
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        /// <summary>
        /// All is the OR of the four corners: 1|2|4|8 = 15.
        /// </summary>
        All = 15
    }

    public enum OutlineStyle
    {
        Outer = 0,
        Inner = 1,
        Center = 2
    }

    [Flags]
    public enum SmartLocking
    {
        None = 0,
        Left = 1,
        Middle = 2,
        Right = 4,
        /// <summary>
        /// All is 1|2|4 = 7, all three positions combined.
        /// </summary>
        All = 7
    }
}
