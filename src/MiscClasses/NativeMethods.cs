/*
 * Declares the user32 entry points the program calls through platform invoke: finding and
 * enumerating windows, reading a window's rectangle, info, placement, text and visibility, getting
 * and setting the foreground window, reading key state, and registering global hot keys.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ScreenSharp.MiscClasses
{
    /// <summary>
    /// The user32 functions the program calls.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Callback for EnumChildWindows, called once per child window; returning false stops the
        /// enumeration.
        /// </summary>
        internal delegate bool Win32Callback(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        internal static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Passing IntPtr.Zero as the class name matches windows of any class, so only the caption
        /// is compared.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindowByCaption(IntPtr zeroOnly, string lpWindowName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(IntPtr hWnd, out Marshalling.RECT lpRect);

        /// <summary>
        /// Win32 requires the structure's cbSize field to be set before this call.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowInfo(IntPtr hWnd, ref Marshalling.WINDOWINFO pwi);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowPlacement(IntPtr hWnd, out Marshalling.WindowPlacement lpwndpl);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// nMaxCount counts the terminating null, so the buffer needs the length from
        /// GetWindowTextLength plus one.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool EnumDesktopWindows(IntPtr hDesktop, Marshalling.EnumDelegate lpfn, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool EnumChildWindows(IntPtr hWndParent, Win32Callback lpEnumFunc, IntPtr lParam);

        /// <summary>
        /// The result is negative while the key is held down; its low bit holds the toggle state.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern short GetKeyState(Keys nVirtKey);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a registration returned false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
