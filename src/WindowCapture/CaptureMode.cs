/*
 * Chooses whether the picker lists visible windows or whole screens as targets.
 */
namespace ScreenSharp.WindowCapture {
    public enum CaptureMode {
        VisibleWindows,
        Screens
    }
}
