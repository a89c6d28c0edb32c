// Stand-in for the outside MouseKeyboardActivityMonitor library (no registry serves it).
using System.Runtime.InteropServices;

namespace MouseKeyboardActivityMonitor.WinApi
{
    /// <summary>
    /// A point in screen coordinates, as the native hook data holds it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }
}
