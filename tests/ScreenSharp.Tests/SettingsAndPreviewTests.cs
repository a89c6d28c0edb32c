/*
 * Exercises the settings dialog, the save preview form and the file-type and next-name helpers by
 * showing real forms and pumping their message loop. Controls are reached by name with Find or as
 * private fields, and private handlers are invoked by reflection in place of clicks.
 * Settings.Default is shared by every test in the process, so OpenSettings and Preview overwrite
 * the values their forms depend on, and some tests set values back afterwards. Message boxes and
 * save dialogs are answered by TestHelpers timers that run while the tested code waits.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ScreenSharp.AppControls;
using ScreenSharp.Forms;
using ScreenSharp.HotKeying;
using ScreenSharp.MiscClasses;
using ScreenSharp.Properties;
using Xunit;

namespace ScreenSharp.Tests
{
    public class SettingsAndPreviewTests
    {
        /// <summary>
        /// Searches the whole control tree and takes the first match; a missing name throws on the
        /// index, and a control of another type throws on the cast.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static SettingsForm OpenSettings(HotKeyManager manager)
        {
            // Starts each dialog from the same save mode and an empty auto-save folder, whatever
            // an earlier test left in the shared settings.
            Settings.Default.SaveModeIndex = 0;
            Settings.Default.AutoSavePath = "";
            var form = new SettingsForm(manager);
            form.Show();
            TestHelpers.Pump(200);
            return form;
        }

        [Fact]
        public void SettingsDialogStoresChangedValuesWhenClosed()
        {
            Settings.Default.PlaySounds = false;
            var form = OpenSettings(new HotKeyManager());
            Find<NumericUpDown>(form, "nudPaintTime").Value = 750;
            Find<NumericUpDown>(form, "nudZoomLevel").Value = 6;
            Find<CheckBox>(form, "chkTopMost").Checked = true;
            Find<RadioButton>(form, "radioDialog").Checked = true;
            Find<RadioButton>(form, "radioUseColorMask").Checked = true;
            Find<ColorPicker>(form, "clrPkrOutline").SelectedColor = Color.Red;
            // Closing is what writes the controls back, so the asserts below read the shared
            // settings rather than the controls.
            form.Close();

            Assert.Equal(750, Settings.Default.PaintTime);
            Assert.Equal(6, Settings.Default.ZoomLevel);
            Assert.True(Settings.Default.TopMost);
            // Checking radioDialog is stored as save mode 1.
            Assert.Equal(1, Settings.Default.SaveModeIndex);
            Assert.True(Settings.Default.UseColorMask);
            Assert.Equal(Color.Red.ToArgb(), Settings.Default.OutlineColor.ToArgb());
            // These two are set back because later tests share the same settings object.
            Settings.Default.TopMost = false;
            Settings.Default.UseColorMask = false;
        }

        [Fact]
        public void AutoSaveWithoutAFolderRefusesToClose()
        {
            using (var boxes = new TestHelpers.MessageBoxWatcher())
            using (var form = OpenSettings(new HotKeyManager()))
            {
                // Auto-save with an empty folder makes the close fail: the form stays visible, and
                // the watcher records the message, which must match the dialog's text exactly.
                Find<RadioButton>(form, "radioAutoSave").Checked = true;
                Find<PathPickLabel>(form, "pathPickAutoSave").FullPath = "";
                form.Close();
                Assert.True(form.Visible);
                Assert.Contains("You must specify a auto-save path to use the auto-save feature", boxes.Messages);
                // Leaves the dialog in a mode that needs no folder before the using block disposes
                // it.
                Find<RadioButton>(form, "radioPrevAndDlg").Checked = true;
            }
        }

        [Fact]
        public void TypedHotKeyIsRegisteredOnCloseAndADuplicateIsRefused()
        {
            // The owner form supplies the window handle the hot key manager registers against.
            using (var owner = new Form())
            using (var boxes = new TestHelpers.MessageBoxWatcher())
            {
                var manager = new HotKeyManager(owner.Handle);
                Misc.SetDefaultHotKeys2(manager);
                var form = OpenSettings(manager);
                var region = Find<HotKeyPicker>(form, "hkPickRegion");
                var appWindows = Find<HotKeyPicker>(form, "hkPickAppWindows");
                using (var picker = new HotKeyPicker())
                    Assert.Equal(picker.ForeColor.ToArgb(), TestHelpers.Field<SolidBrush>(picker, "_textBrush").Color.ToArgb());

                // Typing Ctrl+R into the app-windows picker is simulated through OnKeyDown. It
                // collides with a sequence already in use, so a message box is shown and the
                // picker keeps Ctrl+Alt+A.
                TestHelpers.Call(appWindows, "OnKeyDown", new KeyEventArgs(Keys.R | Keys.Control));
                Assert.True(TestHelpers.Pump(2000, () => boxes.Messages.Contains("Key sequence already exists")));
                Assert.Equal(new KeySequence(Keys.A, Modifiers.Ctrl | Modifiers.Alt), appWindows.Sequence);

                // The first defaults button puts Ctrl+Print Screen (Keys.Snapshot) back on the
                // region picker.
                Find<AppControls.RolloverButton>(form, "btnHKDefaults1").PerformClick();
                Assert.Equal(new KeySequence(Keys.Snapshot, Modifiers.Ctrl), region.Sequence);
                // The region picker gets focus, and then the shared clear button is clicked with
                // the real pointer at its centre in screen coordinates, which empties that picker.
                region.Focus();
                var clear = Find<AppControls.RolloverButton>(form, "btnClear");
                var centre = clear.PointToScreen(new Point(clear.Width / 2, clear.Height / 2));
                TestHelpers.Xdotool("mousemove " + centre.X + " " + centre.Y + " sleep 0.2 click 1");
                TestHelpers.Pump(300);
                Assert.Equal(KeySequence.Empty, region.Sequence);

                // After the close handler runs, the manager must answer Ctrl+Shift+Q for Region.
                region.Sequence = new KeySequence(Keys.Q, Modifiers.Ctrl | Modifiers.Shift);
                TestHelpers.Call(form, "btnClose_LeftMouseClick", null, EventArgs.Empty);
                form.Close();
                try
                {
                    Assert.Equal(new KeySequence(Keys.Q, Modifiers.Ctrl | Modifiers.Shift), manager.GetSequenceFromName("Region"));
                    // A second manager on the same window fails to register the same sequence,
                    // which shows that the first manager holds the key after closing.
                    Assert.Throws<System.ComponentModel.Win32Exception>(() => new HotKeyManager(owner.Handle) { HotKeys = new[] { new HotKey("Region", manager.GetSequenceFromName("Region")) } }.RegisterAll());
                }
                finally
                {
                    // Unregistering in finally keeps the key free for later code even when an
                    // assertion fails.
                    manager.UnregisterAll();
                }

                // Opening and closing again without changes must register the sequences once more,
                // as the second Throws checks.
                OpenSettings(manager).Close();
                try
                {
                    Assert.Throws<System.ComponentModel.Win32Exception>(() => new HotKeyManager(owner.Handle) { HotKeys = new[] { new HotKey("Region", manager.GetSequenceFromName("Region")) } }.RegisterAll());
                }
                finally
                {
                    manager.UnregisterAll();
                }
            }
        }

        static SaveImageForm Preview(Bitmap bitmap)
        {
            // Fixed so that the preview is sized the same whatever was stored before; a 400 by 300
            // bitmap fits inside 1024 by 768.
            Settings.Default.MaxPreviewSize = new Size(1024, 768);
            var form = new SaveImageForm(bitmap) { DesiredName = "Preview" };
            form.Show();
            TestHelpers.Pump(200);
            return form;
        }

        [Fact]
        public void PreviewCropIsUndoneAndRedoneWithCtrlZAndCtrlY()
        {
            using (var form = Preview(new Bitmap(400, 300)))
            {
                var box = TestHelpers.Field<PictureCropBox>(form, "pictureBox");
                var whole = box.CroppingRectangle;
                // Each MouseUp call records the current crop rectangle as a step, first the whole
                // image and then the crop 10 pixels in at half size. Ctrl+Z returns to the whole
                // rectangle, and Ctrl+Y moves forward to the crop again.
                TestHelpers.Call(form, "pictureBox_MouseUp", box, null);
                var cropped = new RectangleF(whole.X + 10, whole.Y + 10, whole.Width / 2, whole.Height / 2);
                box.CroppingRectangle = cropped;
                TestHelpers.Call(form, "pictureBox_MouseUp", box, null);

                TestHelpers.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Z | Keys.Control));
                Assert.Equal(whole, box.CroppingRectangle);
                TestHelpers.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Y | Keys.Control));
                Assert.Equal(cropped, box.CroppingRectangle);
                Assert.True(box.IsCropped);
            }
        }

        [Fact]
        public void PreviewAcceptSavesTheCroppedImageInTheTypeChosenInTheDialog()
        {
            // The stored filter is 1 (Bmp), but the dialog is answered with 2 (Png), so a PNG file
            // shows that the dialog's choice is used.
            Settings.Default.SaveFilterIndex = 1;
            string file = Path.Combine(TestHelpers.NewFolder(), "accepted.png");
            var form = Preview(new Bitmap(400, 300));
            var box = TestHelpers.Field<PictureCropBox>(form, "pictureBox");
            var whole = box.CroppingRectangle;
            box.CroppingRectangle = new RectangleF(whole.X, whole.Y, whole.Width / 2, whole.Height / 2);
            Size cropped = box.GetCroppedBitmap().Size;

            // The timer answers the modal Save As dialog that the accept handler opens.
            using (TestHelpers.AnswerSaveDialog(file, 2))
                TestHelpers.Call(form, "btnAccept_LeftMouseClick", null, EventArgs.Empty);

            using (var image = Image.FromFile(file))
            {
                Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
                Assert.Equal(cropped, image.Size);
            }
            Assert.True(form.IsDisposed || !form.Visible);

            using (var boxes = new TestHelpers.MessageBoxWatcher())
            using (form = Preview(new Bitmap(400, 300)))
            {
                // A path below an existing file cannot be created, so the save fails: a message
                // box appears and the preview stays open.
                using (TestHelpers.AnswerSaveDialog(Path.Combine(file, "inside-a-file.png"), 2))
                    TestHelpers.Call(form, "btnAccept_LeftMouseClick", null, EventArgs.Empty);
                Assert.NotEmpty(boxes.Messages);
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void PreviewCopiesTheImageAndDiscardClosesWithoutAFile()
        {
            var form = Preview(new Bitmap(120, 80));
            TestHelpers.Call(form, "tsmiCopy_Click", null, EventArgs.Empty);
            Assert.True(TestHelpers.ClipboardHasImage());
            TestHelpers.Call(form, "btnDiscard_LeftMouseClick", null, EventArgs.Empty);
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void CropTouchingTheRightAndBottomEdgesStaysInsideTheImage()
        {
            // The box is 40 by 40 and the bitmap 100 by 100, a scale of 2.5. The rectangle from 1
            // to 40 spans 2.5 to 100 in the image, touching its right and bottom edges, and 97 is
            // 39 × 2.5 = 97.5 with the fraction dropped.
            using (var box = new PictureCropBox { Size = new Size(40, 40) })
            {
                box.Bitmap = new Bitmap(100, 100);
                box.CroppingRectangle = new RectangleF(1, 1, 39, 39);
                using (var cropped = box.GetCroppedBitmap())
                    Assert.Equal(new Size(97, 97), cropped.Size);
            }
        }

        /// <summary>
        /// Indexes 1 to 4 give Bmp, Png, Gif and Jpeg, and 0 also gives Bmp. SaveFilter alternates
        /// descriptions and patterns, so 1-based index i has its pattern at i*2-1; for example,
        /// index 2 reads element 3, which must hold *.png. Index 0 has no pair to check.
        /// </summary>
        [Theory]
        [InlineData(1, "Bmp")]
        [InlineData(2, "Png")]
        [InlineData(3, "Gif")]
        [InlineData(4, "Jpeg")]
        [InlineData(0, "Bmp")]
        public void FilterIndexGivesTheFormatTheFilterNames(int index, string format)
        {
            Assert.Equal(format, ImageFileType.FilterIndexToImageFormat(index).ToString());
            if (index > 0)
                Assert.Contains(format == "Jpeg" ? "*.jpg" : "*." + format.ToLower(), ImageFileType.SaveFilter.Split('|')[index * 2 - 1]);
        }

        [Fact]
        public void NextNameCountsUpFromOneAndSkipsTakenNames()
        {
            string dir = TestHelpers.NewFolder();
            string name = Path.Combine(dir, "shot.png");
            // When no file exists, the first name is shot1.png, with the number placed before the
            // extension.
            Assert.Equal(Path.Combine(dir, "shot1.png"), SharpPathing.GetNextName(name, false));
            File.WriteAllText(Path.Combine(dir, "shot1.png"), "");
            File.WriteAllText(Path.Combine(dir, "shot2.png"), "");
            // With shot1.png and shot2.png taken, the next name is shot3; passing true returns the
            // name without folder or extension.
            Assert.Equal("shot3", SharpPathing.GetNextName(name, true));
            File.WriteAllText(Path.Combine(dir, "shot1"), "");
            // For a name without an extension, only the extensionless shot1 counts as taken, so
            // the result is the full path of shot2.
            Assert.Equal(Path.Combine(dir, "shot2"), SharpPathing.GetNextName(Path.Combine(dir, "shot"), false));
        }
    }
}
