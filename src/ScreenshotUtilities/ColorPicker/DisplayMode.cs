/*
 * Exclusive image display choices: normal, fill, center, stretch or zoomable.
 */
namespace ScreenSharp.ScreenshotUtilities.ColorPicker {
    public enum DisplayMode {
        Normal,
        Fill,
        Center,
        Stretch,
        Zoomable
    }
}
