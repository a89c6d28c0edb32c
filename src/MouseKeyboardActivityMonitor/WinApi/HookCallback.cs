/*
 * Delegate shape for hook callbacks: a code, an integer parameter and a pointer.
 */
using System;

namespace MouseKeyboardActivityMonitor.WinApi {
    public delegate int HookCallback(int nCode, int wParam, IntPtr lParam);
}
