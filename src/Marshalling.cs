/*
 * Declares the sequential-layout structs and delegate signatures that are handed to native window
 * calls. Misc fills WINDOWINFO and RECT through NativeMethods and converts RECT into a
 * System.Drawing.Rectangle, and EnumDelegate is the callback shape Misc supplies when it
 * enumerates desktop windows.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ScreenSharp
{
    static class Marshalling
    {
        #region Structs
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;

            public Rectangle ToDrawingRect()
            {
                // Converts edge coordinates to origin plus size. For example, Left 10, Top 20,
                // Right 110 and Bottom 70 give Rectangle(10, 20, 100, 50).
                return new Rectangle(this.Left, this.Top, this.Right - this.Left, this.Bottom - this.Top);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct WINDOWINFO
        {
            public uint cbSize;
            public RECT rcWindow;
            public RECT rcClient;
            public uint dwStyle;
            public uint dwExStyle;
            public uint dwWindowStatus;
            public uint cxWindowBorders;
            public uint cyWindowBorders;
            public ushort atomWindowType;
            public ushort wCreatorVersion;

            /// <summary>
            /// The dummy argument (callers pass null) provides a way to run code at construction:
            /// this() zeroes every field, then cbSize is set to the marshalled size of the struct.
            /// </summary>
            public WINDOWINFO(Boolean? filler): this()   //Allows automatic initialization of "cbSize"
            {
                cbSize = (UInt32)(Marshal.SizeOf(typeof(WINDOWINFO)));
            }
        }
        #endregion

        #region Delegates

        internal delegate Boolean EnumDelegate(IntPtr hWnd, Int32 lParam);

        internal delegate IntPtr LowLevelProc(Int32 nCode, IntPtr wParam, IntPtr lParam);
        #endregion

        internal struct WindowPlacement
        {
            public int Length;
            public int Flags;
            public int ShowCmd;
            public Point MinPosition;
            public Point MaxPosition;
            public Rectangle NormalPositionRect;
        }
    }
}
