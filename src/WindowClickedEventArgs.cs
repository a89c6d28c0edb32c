/*
 * Carries the click function and capture mode that WindCapManager passes to its Clicked handlers,
 * both fixed at construction.
 */
using System;

namespace ScreenSharp
{
    public class WindowClickedEventArgs : EventArgs
    {

        public ClickFunction ClickType { get; private set; }
        public CaptureMode CaptureMode { get; private set; }

        public WindowClickedEventArgs(ClickFunction func, CaptureMode mode)
        {
            this.ClickType = func;
            this.CaptureMode = mode;
        }
    }
}
