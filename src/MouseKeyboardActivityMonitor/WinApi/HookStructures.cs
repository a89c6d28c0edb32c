/*
 * Mirror native hook records: a keyboard record of five int fields in order, and a mouse record
 * with explicit byte offsets that reads a 16-bit value at byte 10 and a timestamp at byte 16.
 */
using System;
using System.Runtime.InteropServices;

namespace MouseKeyboardActivityMonitor.WinApi
{
    internal struct KeyboardHookStruct
    {
        public int VirtualKeyCode;
        public int ScanCode;
        public int Flags;
        public int Time;
        public int ExtraInfo;
    }

    [StructLayout(LayoutKind.Explicit)]
    internal struct MouseStruct
    {
        [FieldOffset(0)]
        public POINT Point;
        [FieldOffset(10)]
        public Int16 MouseData;
        [FieldOffset(16)]
        public int Timestamp;
    }
}
