/*
 * These tests drive the capture forms with real mouse and key input from xdotool and check the
 * bitmaps they return. RegionForm and CustomRegionForm are shown and fed a drag or clicks. Their
 * result is read in the FormClosed handler, and only when Cancelled is false. TestHelpers.Pump
 * keeps messages flowing while a test waits. The WindCapManager tests enable the picker, wait for
 * its Clicked event and then call Capture. One of them reads private fields by name and calls a
 * private handler to send keys. OutlineForm is checked by filling its Region and sampling pixels
 * inside and outside the ring.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ScreenSharp.Forms;
using ScreenSharp.MiscClasses;
using ScreenSharp.Properties;
using ScreenSharp.WindowCapture;
using Xunit;

namespace ScreenSharp.Tests
{
    public class CaptureTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these two settings are switched off again
        /// before every test.
        /// </summary>
        public CaptureTests()
        {
            Settings.Default.UseColorMask = false;
            Settings.Default.PlaySounds = false;
        }

        static void Drag(int x1, int y1, int x2, int y2)
        {
            TestHelpers.Xdotool("mousemove " + x1 + " " + y1);
            TestHelpers.Xdotool("mousedown 1");
            // The move to the midpoint gives the form motion between press and release;
            // Drag(100,120,260,220) passes through (180,170).
            TestHelpers.Xdotool("mousemove " + (x1 + x2) / 2 + " " + (y1 + y2) / 2);
            TestHelpers.Xdotool("mousemove " + x2 + " " + y2);
            TestHelpers.Xdotool("mouseup 1");
        }

        static Bitmap CaptureRegion(bool useEllipse, bool square)
        {
            var form = new RegionForm(useEllipse);
            bool closed = false;
            Bitmap bitmap = null;
            // The capture is taken inside the handler, before the Dispose call further down, and
            // is skipped on cancel.
            form.FormClosed += (s, e) =>
            {
                closed = true;
                if (!form.Cancelled) bitmap = form.GetCapture();
            };
            form.Show();
            TestHelpers.Pump(300);
            // Shift is held for the whole drag and released only after the mouse button.
            if (square) TestHelpers.Xdotool("keydown shift");
            // The drag covers 260-100 by 220-120, so the plain capture is 160 by 100.
            Drag(100, 120, 260, 220);
            if (square) TestHelpers.Xdotool("keyup shift");
            Assert.True(TestHelpers.Pump(2000, () => closed));
            Assert.False(form.Cancelled);
            form.Dispose();
            return bitmap;
        }

        [Fact]
        public void DraggedRectangleIsCapturedAtItsSize()
        {
            using (var bitmap = CaptureRegion(false, false))
                Assert.Equal(new Size(160, 100), bitmap.Size);
        }

        [Fact]
        public void ShiftKeepsTheDraggedRegionSquare()
        {
            using (var bitmap = CaptureRegion(false, true))
                Assert.Equal(bitmap.Width, bitmap.Height);
        }

        [Fact]
        public void EllipseCaptureHasTransparentCorners()
        {
            using (var bitmap = CaptureRegion(true, false))
            {
                // In the 160 by 100 bitmap, (0,0) and (159,99) are corners outside the inscribed
                // ellipse, and (80,50) is its centre.
                Assert.Equal(0, bitmap.GetPixel(0, 0).A);
                Assert.Equal(0, bitmap.GetPixel(159, 99).A);
                Assert.Equal(255, bitmap.GetPixel(80, 50).A);
            }
        }

        [Fact]
        public void ClickWithoutDragCancelsTheRegion()
        {
            using (var form = new RegionForm(false))
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                TestHelpers.Pump(300);
                // The press and release happen at one point with no drag, which the form must
                // treat as a cancel.
                TestHelpers.Xdotool("mousemove 300 300 click 1");
                Assert.True(TestHelpers.Pump(2000, () => closed));
                Assert.True(form.Cancelled);
            }
        }

        /// <summary>
        /// Draws the triangle (100,100), (300,100), (300,250) and finishes it with a double click,
        /// so its capture is 200x150.
        /// </summary>
        internal static void DrawTriangle()
        {
            // Each single click adds a point. The last point gets only a move and then the double
            // click, which ends the polygon. Its bounds run from 100 to 300 and from 100 to 250,
            // which gives 200 by 150.
            TestHelpers.Xdotool("mousemove 100 100 click 1");
            TestHelpers.Xdotool("mousemove 300 100 click 1");
            TestHelpers.Xdotool("mousemove 300 250");
            TestHelpers.Xdotool("click --repeat 2 --delay 80 1");
        }

        [Fact]
        public void DrawnPolygonIsCapturedInItsBoundsWithTheOutsideMasked()
        {
            var form = new CustomRegionForm();
            bool closed = false;
            Bitmap bitmap = null;
            form.FormClosed += (s, e) =>
            {
                closed = true;
                if (!form.Cancelled) bitmap = form.CaptureRegion();
            };
            form.Show();
            TestHelpers.Pump(600);
            DrawTriangle();
            Assert.True(TestHelpers.Pump(2000, () => closed));
            Assert.False(form.Cancelled);
            form.Dispose();

            using (bitmap)
            {
                Assert.Equal(new Size(200, 150), bitmap.Size);
                // Bitmap (5,140) is screen (105,240), below the edge from (100,100) to (300,250),
                // which is only at y 103.75 there, so it lies outside the triangle. Bitmap
                // (190,20) is screen (290,120), above that edge's 242.5, so it lies inside.
                Assert.Equal(0, bitmap.GetPixel(5, 140).A);
                Assert.Equal(255, bitmap.GetPixel(190, 20).A);
            }
            // Two nodes with swapped coordinates must not compare equal, and Equals(null) must
            // return false rather than throw.
            Assert.NotEqual(new DrawnCapture.Node(new Point(10, 20), 8), new DrawnCapture.Node(new Point(20, 10), 8));
            Assert.False(new DrawnCapture.Node(new Point(10, 20), 8).Equals(null));
        }

        [Fact]
        public void RightClickCancelsTheDrawnRegion()
        {
            using (var form = new CustomRegionForm())
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                TestHelpers.Pump(300);
                TestHelpers.Xdotool("mousemove 100 100 click 1");
                // A right click after one placed point ends the drawing as cancelled.
                TestHelpers.Xdotool("mousemove 300 100 click 3");
                Assert.True(TestHelpers.Pump(2000, () => closed));
                Assert.True(form.Cancelled);
            }
        }

        /// <summary>
        /// Subscribes to Clicked before enabling the picker and waits up to two seconds for the
        /// event. The handler stays attached, so each test uses a new manager.
        /// </summary>
        static WindowClickedEventArgs PickWith(WindCapManager manager, string clicks)
        {
            WindowClickedEventArgs clicked = null;
            manager.Clicked += (s, e) => clicked = e;
            manager.Enabled = true;
            TestHelpers.Pump(300);
            TestHelpers.Xdotool(clicks);
            Assert.True(TestHelpers.Pump(2000, () => clicked != null));
            return clicked;
        }

        [Fact]
        public void WindowPickerCapturesTheTopWindowUnderTheCursor()
        {
            using (var lower = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(400, 300, 240, 130) })
            using (var upper = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(430, 330, 100, 80) })
            {
                lower.Show();
                upper.Show();
                TestHelpers.Pump(300);
                var manager = new WindCapManager { OutlineColor = Color.Red, OutlineStyle = OutlineStyle.OutlineCenter };
                // (450,350) lies inside both forms, but the upper one spans 430 to 530 by 330 to
                // 410, so the picked window is 100 by 80. The pause lets the hover register before
                // the click.
                var clicked = PickWith(manager, "mousemove 450 350 sleep 0.3 click 1");

                Assert.Equal(ClickFunction.Capture, clicked.ClickType);
                using (var bitmap = manager.Capture())
                    Assert.Equal(new Size(100, 80), bitmap.Size);
                manager.Dispose();
            }
        }

        [Fact]
        public void ArrowKeysStepOnThroughTheWindowsAndOtherKeysLeaveTheMouseLeading()
        {
            using (var a = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 200, 150) })
            using (var b = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(400, 100, 200, 150) })
            using (var c = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(700, 100, 200, 150) })
            {
                a.Show();
                b.Show();
                c.Show();
                TestHelpers.Pump(300);
                using (var manager = new WindCapManager())
                {
                    // The cursor rests over form a before the picker is enabled.
                    TestHelpers.Xdotool("mousemove 150 150 sleep 0.2 mousemove 160 160");
                    manager.Enabled = true;
                    TestHelpers.Pump(300);
                    TestHelpers.Xdotool("mousemove 200 175");
                    // Private fields and the key handler are reached by name, so renaming them
                    // breaks this test.
                    var outline = TestHelpers.Field<OutlineForm>(manager, "_frmOutline");

                    TestHelpers.Call(manager, "_frmOutline_KeyDown", outline, new KeyEventArgs(Keys.Right));
                    TestHelpers.Pump(300);
                    var first = TestHelpers.Field<WindowInfo>(manager, "_hoveredWindow").Bounds;
                    TestHelpers.Call(manager, "_frmOutline_KeyDown", outline, new KeyEventArgs(Keys.Right));
                    TestHelpers.Pump(300);
                    // A second Right must move the hovered window to different bounds.
                    Assert.NotEqual(first, TestHelpers.Field<WindowInfo>(manager, "_hoveredWindow").Bounds);

                    TestHelpers.Call(manager, "_frmOutline_KeyDown", outline, new KeyEventArgs(Keys.Up));
                    // A key other than an arrow that steps clears _keyNaving, so the mouse
                    // position leads again.
                    Assert.False(TestHelpers.Field<bool>(manager, "_keyNaving"));
                }
            }
        }

        [Fact]
        public void RightClickCancelsThePicker()
        {
            var manager = new WindCapManager();
            var clicked = PickWith(manager, "mousemove 500 500 click 3");
            Assert.Equal(ClickFunction.Cancel, clicked.ClickType);
            Assert.True(manager.Canceled);
            manager.Dispose();
        }

        [Fact]
        public void ScreenPickerCapturesTheWholeScreen()
        {
            var manager = new WindCapManager { CapMode = CaptureMode.Screens };
            var clicked = PickWith(manager, "mousemove 640 400 click 1");
            Assert.Equal(CaptureMode.Screens, clicked.CaptureMode);
            using (var bitmap = manager.Capture())
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, bitmap.Size);
            manager.Dispose();
            // WindowInfo built from rectangles compares by those rectangles, and Equals(null) is
            // false.
            Assert.NotEqual(new WindowInfo(new Rectangle(0, 0, 640, 400)), new WindowInfo(new Rectangle(640, 0, 640, 400)));
            Assert.False(new WindowInfo(new Rectangle(0, 0, 640, 400)).Equals(null));
        }

        /// <summary>
        /// Each row gives a point expected on the ring and a point expected off it, for thickness 5
        /// around x 100 to 300 and y 100 to 250. Outer covers 95 but not 102, inner covers 102 but
        /// not 98, and center covers 99 but not 110. Spotlight covers (20,20) outside the rectangle
        /// and leaves (150,150) inside it empty.
        /// </summary>
        [Theory]
        [InlineData(OutlineStyle.OutlineOuter, 95, 150, 102, 150)]
        [InlineData(OutlineStyle.OutlineInner, 102, 150, 98, 150)]
        [InlineData(OutlineStyle.OutlineCenter, 99, 150, 110, 150)]
        [InlineData(OutlineStyle.Spotlight, 20, 20, 150, 150)]
        public void OutlineRingFollowsItsStyle(OutlineStyle style, int inX, int inY, int outX, int outY)
        {
            using (var outline = new OutlineForm { OutlineThickness = 5, OutlineStyle = style })
            {
                outline.SetOutline(new Rectangle(100, 100, 200, 150));
                using (var ring = new Bitmap(400, 300))
                using (var g = Graphics.FromImage(ring))
                {
                    // A new Bitmap starts fully transparent, so alpha is 255 only where the region
                    // was filled.
                    g.FillRegion(Brushes.Black, outline.Region);
                    Assert.Equal(255, ring.GetPixel(inX, inY).A);
                    Assert.Equal(0, ring.GetPixel(outX, outY).A);
                }
            }
        }
    }
}
