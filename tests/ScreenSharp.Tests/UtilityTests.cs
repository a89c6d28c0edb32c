/*
 * Checks the image tools on solid-colored bitmaps: corner cutting, rounded rectangles, simple
 * borders, torn edges, the color picker and the recent-colors panel. Tool forms have their private
 * controls set by reflection and are accepted through Accepted. Each OutputBitmap is then judged
 * by its size and by the color or alpha of chosen pixels.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.AppLevel;
using ScreenSharp.ScreenshotUtilities.ColorPicker;
using ScreenSharp.ScreenshotUtilities.CornerCutter;
using ScreenSharp.ScreenshotUtilities.SimpleBorders;
using ScreenSharp.ScreenshotUtilities.TornEdges;
using Xunit;

namespace ScreenSharp.Tests
{
    public class UtilityTests
    {
        static Bitmap Solid(int width, int height, Color color)
        {
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        /// <summary>
        /// Shows the form, lets it lay out, presses its accept button and asserts an OK result,
        /// then returns the same form so its output can be read.
        /// </summary>
        static T Accepted<T>(T form) where T : Form
        {
            form.Show();
            TestHelpers.Pump(200);
            form.AcceptButton.PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            return form;
        }

        [Fact]
        public void CornerCutterMakesTheChosenCornersTransparent()
        {
            // AppState gets a state file in a fresh folder before the form is made.
            AppState.Setup("Global", Path.Combine(TestHelpers.NewFolder(), "state.ini"));
            using (var form = new CornerCutterForm(Solid(100, 80, Color.Red)))
            {
                ((NumericUpDown)form.Controls.Find("nudRadius", true)[0]).Value = 20;
                ((CheckBox)form.Controls.Find("chkUseTrans", true)[0]).Checked = true;
                var picker = TestHelpers.Field<CornerPicker>(form, "cornerPicker");
                // All corners but the top-left are cut at radius 20. Pixel (2,2) therefore keeps
                // full alpha, the sampled right-hand corners go transparent and the centre stays
                // red.
                picker.SelectedCorners = Corners.All & ~Corners.TopLeft;
                // Widening the picker must raise SizeChanged.
                bool resized = false;
                picker.SizeChanged += (s, e) => resized = true;
                picker.Width += 10;
                Assert.True(resized);
                var output = Accepted(form).OutputBitmap;

                Assert.Equal(new Size(100, 80), output.Size);
                Assert.Equal(255, output.GetPixel(2, 2).A);
                Assert.Equal(0, output.GetPixel(97, 2).A);
                Assert.Equal(0, output.GetPixel(97, 77).A);
                Assert.Equal(Color.Red.ToArgb(), output.GetPixel(50, 40).ToArgb());
            }
        }

        [Fact]
        public void RoundedRectangleRoundsOnlyTheChosenCorners()
        {
            // Only the top-left and bottom-right corners are rounded, so (2,2) and (98,98) fall
            // outside the arcs while (98,2) and (2,98) stay inside the square corners.
            var corners = RoundedRectangle.RectangleCorners.TopLeft | RoundedRectangle.RectangleCorners.BottomRight;
            using (var path = RoundedRectangle.Create(new Rectangle(0, 0, 100, 100), 20, corners))
            {
                Assert.False(path.IsVisible(2, 2));
                Assert.True(path.IsVisible(98, 2));
                Assert.False(path.IsVisible(98, 98));
                Assert.True(path.IsVisible(2, 98));
                Assert.True(path.IsVisible(50, 50));
            }
        }

        [Fact]
        public void SimpleBordersGrowTheImageByTwiceTheBorderWidth()
        {
            using (var form = new SimpleBordersForm(Solid(100, 80, Color.Red)))
            {
                // The expected 160 by 140 is 100 + 2 × 30 by 80 + 2 × 30, which matches three
                // bands of 10 per side, so the first slider's value reaches the other two. Pixel
                // (2,2) lies in the outer band, (12,12) in the next band and (80,70) in the image.
                TestHelpers.Field<SimpleSlider[]>(form, "_sliders")[0].Value = 10;
                var output = Accepted(form).OutputBitmap;

                Assert.Equal(new Size(160, 140), output.Size);
                Assert.Equal(Color.Black.ToArgb(), output.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.White.ToArgb(), output.GetPixel(12, 12).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), output.GetPixel(80, 70).ToArgb());
            }
        }

        /// <summary>
        /// Slider 0 is set to 12; with All the other two follow it, while with None, Left or Right
        /// they keep 5.
        /// </summary>
        [Theory]
        [InlineData(SmartLocking.None, 5)]
        [InlineData(SmartLocking.Left, 5)]
        [InlineData(SmartLocking.Right, 5)]
        [InlineData(SmartLocking.All, 12)]
        public void SmartLockingTellsWhichSlidersMoveTogether(SmartLocking locking, int others)
        {
            using (var form = new SimpleBordersForm(Solid(10, 10, Color.Red)) { Locking = locking })
            {
                TestHelpers.Field<SimpleSlider[]>(form, "_sliders")[0].Value = 12;
                Assert.Equal(new[] { 12, others, others }, TestHelpers.Field<SimpleSlider[]>(form, "_sliders").Select(s => s.Value));
            }
        }

        [Fact]
        public void TornEdgesWithTransparencyClearTheTornBorder()
        {
            using (var form = new TornEdgesForm(Solid(200, 150, Color.Red)))
            {
                // With transparency on, the middles of the left and bottom edges have alpha 0 and
                // the centre stays red.
                TestHelpers.Field<CheckBox>(form, "chkUseTrans").Checked = true;
                var output = Accepted(form).OutputBitmap;

                Assert.Equal(new Size(200, 150), output.Size);
                Assert.Equal(0, output.GetPixel(0, 75).A);
                Assert.Equal(0, output.GetPixel(100, 149).A);
                Assert.Equal(Color.Red.ToArgb(), output.GetPixel(100, 75).ToArgb());
            }
        }

        /// <summary>
        /// Tears a 200 by 150 red image on the given sides and returns the distinct alpha values of
        /// row 20 from x 40 to 159.
        /// </summary>
        static int[] TornRowAlpha(ImageTearer.Edges sides)
        {
            var tearer = new ImageTearer(Solid(200, 150, Color.Red)) { Sides = sides, UseTransparency = true };
            tearer.ApplyTear(true);
            return Enumerable.Range(40, 120).Select(x => (int)tearer.NewBitmap.GetPixel(x, 20).A).Distinct().ToArray();
        }

        [Fact]
        public void TearerTearsOnlyTheChosenSides()
        {
            // When torn vertically, the row holds both transparent and opaque pixels; when torn
            // horizontally, it is transparent all along.
            Assert.Equal(new[] { 0, 255 }, TornRowAlpha(ImageTearer.Edges.Vertical).OrderBy(a => a));
            Assert.Equal(new[] { 0 }, TornRowAlpha(ImageTearer.Edges.Horizontal));
            // A 40 by 40 image with the default sides keeps its top-left pixel red.
            var small = new ImageTearer(Solid(40, 40, Color.Red)) { UseTransparency = true };
            small.ApplyTear(true);
            Assert.Equal(Color.Red.ToArgb(), small.NewBitmap.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void ColorPickerSelectsTheClickedPixelAndListsIt()
        {
            var image = Solid(200, 100, Color.Red);
            // The left half is red and the right half blue, so points 40 pixels on either side of
            // the centre land on different colors.
            using (var g = Graphics.FromImage(image)) g.FillRectangle(Brushes.Blue, 100, 0, 100, 100);
            using (var form = new ColorPickerForm(image))
            {
                form.Show();
                TestHelpers.Pump(300);
                var box = TestHelpers.Field<Control>(form, "pictureBox");
                var recent = TestHelpers.Field<RecentColorsPanel>(form, "recentColors");
                Point center = box.PointToScreen(new Point(box.Width / 2, box.Height / 2));

                // The clicks are real ones made with xdotool; the later, blue click is the one
                // shown, and the recent list holds it ahead of red.
                TestHelpers.Xdotool("mousemove " + (center.X - 40) + " " + center.Y + " click 1");
                TestHelpers.Xdotool("mousemove " + (center.X + 40) + " " + center.Y + " click 1");

                Assert.Equal("#0000FF (0, 0, 255)", TestHelpers.Field<TextBox>(form, "txtSelected").Text);
                Assert.Equal(new[] { Color.Blue.ToArgb(), Color.Red.ToArgb() }, recent.Colors.Select(c => c.ToArgb()));
            }
        }

        [Fact]
        public void RecentColorsKeepTheFiveNewestFirstWithoutRepeats()
        {
            using (var panel = new RecentColorsPanel { Size = new Size(100, 20) })
            {
                var colors = new[] { Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Black, Color.White };
                // Pushing six colors into a list of five drops the oldest, red; pushing blue again
                // while it is already listed leaves the order unchanged.
                foreach (Color color in colors) panel.PushColor(color);
                panel.PushColor(Color.Blue);

                Assert.Equal(new[] { Color.White, Color.Black, Color.Yellow, Color.Blue, Color.Green }, panel.Colors);
                panel.MaxColors = 3;
                Assert.Equal(new[] { Color.White, Color.Black, Color.Yellow }, panel.Colors);

                using (var screen = new Bitmap(100, 20))
                using (var g = Graphics.FromImage(screen))
                {
                    var paint = new PaintEventArgs(g, panel.ClientRectangle);
                    // Painting is tried with colors and with none, and after ClearColors a click
                    // reports the panel's back color.
                    TestHelpers.Call(panel, "OnPaint", paint);
                    panel.ClearColors();
                    TestHelpers.Call(panel, "OnPaint", paint);
                    TestHelpers.Call(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                    Assert.Equal(panel.BackColor.ToArgb(), panel.ClickedColor.ToArgb());
                }
            }
            // A RecentList built from six items holds all six.
            Assert.Equal(6, new RecentList<int>(Enumerable.Range(1, 6)).Count);
        }
    }
}
