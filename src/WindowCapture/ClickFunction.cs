/*
 * Outcome WindCapManager reports with each Clicked event: capture, cancel or clear.
 */
namespace ScreenSharp.WindowCapture {
    public enum ClickFunction {
        None,
        Capture,
        Cancel,
        Clear
    }
}
