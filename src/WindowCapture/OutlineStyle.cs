/*
 * Style that WindCapManager passes unchanged to its outline form.
 */
namespace ScreenSharp.WindowCapture {
    public enum OutlineStyle {
        OutlineOuter,
        OutlineInner,
        OutlineCenter,
        Spotlight
    }
}
