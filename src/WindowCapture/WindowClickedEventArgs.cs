/*
 * Gives Clicked handlers the outcome and the capture mode that was active when the event was
 * raised, both fixed at construction.
 */
using System;

namespace ScreenSharp.WindowCapture {
    public class WindowClickedEventArgs : EventArgs {
        public ClickFunction ClickType { get; private set; }
        public CaptureMode CaptureMode { get; private set; }

        public WindowClickedEventArgs(ClickFunction func, CaptureMode mode) {
            this.ClickType = func;
            this.CaptureMode = mode;
        }
    }

}
