/*
 * These tests build MainForm in process and call its private handlers and methods by name through
 * TestHelpers.Call, as its buttons and hot keys would. Most check the images written to the test's
 * own folder. The constructor sets Settings.Default before any form exists and starts a watcher
 * that collects message boxes. Dispose unregisters the form's hot keys before disposing it, so the
 * next test's MainForm can take the same keys. Some tests also drive real input with xdotool and
 * wait with TestHelpers.Pump.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.Forms;
using ScreenSharp.HotKeying;
using ScreenSharp.MiscClasses;
using ScreenSharp.Properties;
using Xunit;

namespace ScreenSharp.Tests
{
    /// <summary>
    /// The main window's jobs, each started the way its button or hot key starts it, with the
    /// captures auto-saved (save mode 2) into a folder of the test's.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs for each test instance, so every test gets a fresh, empty
        /// folder.
        /// </summary>
        readonly string _folder = TestHelpers.NewFolder();
        readonly TestHelpers.MessageBoxWatcher _boxes;
        MainForm _main;

        public MainFormTests()
        {
            Settings.Default.CheckForUpdates = false;
            Settings.Default.PlaySounds = false;
            Settings.Default.CopyToClipboard = false;
            Settings.Default.PaintTime = 1;
            Settings.Default.SaveModeIndex = 2;
            Settings.Default.AutoSaveFormat = "png";
            Settings.Default.AutoSavePath = _folder;
            Settings.Default.AutoOpenPath = "";
            // The watcher is created last and collects any message box the test raises until
            // Dispose.
            _boxes = new TestHelpers.MessageBoxWatcher();
        }

        /// <summary>
        /// Keeps the form in _main so Dispose can unregister its hot keys and dispose it.
        /// </summary>
        MainForm Start(params string[] args)
        {
            _main = new MainForm(args);
            return _main;
        }

        public void Dispose()
        {
            if (_main != null)
            {
                TestHelpers.Field<HotKeyManager>(_main, "_hkManager").UnregisterAll();
                _main.Dispose();
            }
            _boxes.Dispose();
        }

        Size Saved(string name)
        {
            // Fails with the file's name when it is missing, then returns the image size,
            // disposing the image to release the file.
            string file = Path.Combine(_folder, name);
            Assert.True(File.Exists(file), name + " was not written");
            using (var image = Image.FromFile(file)) return image.Size;
        }

        [Fact]
        public void AllScreensButtonSavesTheWholeDisplay()
        {
            TestHelpers.Call(Start(), "btnAllScreens_Click", null, EventArgs.Empty);
            // Auto-save names the file from the job's label plus a counter that starts at 1.
            Assert.Equal(DrawHelpers.DisplayBounds.Size, Saved("All Screens Capture1.png"));
        }

        [Fact]
        public void AllScreensPreviewHoldsOffTheHotKeysUntilItCloses()
        {
            // With save mode 0, the capture opens a SaveImageForm preview instead of writing a
            // file.
            Settings.Default.SaveModeIndex = 0;
            var main = Start();
            bool? capturing = null;
            // The click handler does not return while the preview is open. The timer ticks on the
            // UI thread, reads Capturing while the preview is visible and then closes it, which
            // lets the handler return.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    var preview = Application.OpenForms.OfType<SaveImageForm>().FirstOrDefault(f => f.Visible);
                    if (preview == null) return;
                    capturing = (bool)TestHelpers.Call(main, "get_Capturing");
                    preview.Close();
                };
                timer.Start();
                TestHelpers.Call(main, "btnAllScreens_Click", null, EventArgs.Empty);
            }
            // capturing stays null if the preview never appeared, and Assert.True then fails.
            Assert.True(capturing);
            Assert.False((bool)TestHelpers.Call(main, "get_Capturing"));
        }

        [Fact]
        public void FullScreenHotKeySavesThePrimaryScreen()
        {
            TestHelpers.Call(Start(), "CapturePrimaryScreen");
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, Saved("FullScreen Capture1.png"));
        }

        [Fact]
        public void AllAppWindowsButtonSavesTheUnionOfTheWindows()
        {
            using (var window = new Form { BackColor = Color.Lime, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 300, 200) })
            {
                window.Show();
                TestHelpers.Pump(300);
                TestHelpers.Call(Start(), "btnAllAppWindows_Click", null, EventArgs.Empty);
                Size size = Saved("All App Windows Capture1.png");
                // The saved size may lie anywhere from the client size up to the outer size, with
                // one extra pixel of width allowed.
                Assert.InRange(size.Width, window.ClientSize.Width, window.Width + 1);
                Assert.InRange(size.Height, window.ClientSize.Height, window.Height);
                using (var image = new Bitmap(Path.Combine(_folder, "All App Windows Capture1.png")))
                    Assert.Equal(Color.Lime.ToArgb(), image.GetPixel(size.Width / 2, size.Height / 2).ToArgb());
            }
            // The union spans left -300 to right -150+50=-100 and top -200 to bottom -100+50=-50,
            // which gives 200 by 150 at (-300,-200).
            Assert.Equal(new Rectangle(-300, -200, 200, 150), Misc.UniteRects(new[] { new Rectangle(-300, -200, 100, 50), new Rectangle(-150, -100, 50, 50) }));
        }

        [Fact]
        public void DrawnRegionButtonSavesThePolygonCutFromTheFrozenDesktop()
        {
            // The outline is red, so a red pixel on the capture's top edge would mean the outline
            // was saved along with the desktop.
            Settings.Default.OutlineColor = Color.Red;
            TestHelpers.Call(Start(), "btnCustomRegion_Click", null, EventArgs.Empty);
            TestHelpers.Pump(600);
            CaptureTests.DrawTriangle();
            // Waits until the file appears or one second passes; the next assert fails if it is
            // still missing.
            TestHelpers.Pump(1000, () => File.Exists(Path.Combine(_folder, "Region Capture1.png")));

            Assert.Equal(new Size(200, 150), Saved("Region Capture1.png"));
            using (var image = new Bitmap(Path.Combine(_folder, "Region Capture1.png")))
                Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(100, 0).ToArgb());
            Assert.False((bool)TestHelpers.Call(_main, "get_Capturing"));
        }

        [Fact]
        public void AutoSaveNumbersTheFilesInTheChosenFormatAndCopiesToTheClipboard()
        {
            Settings.Default.AutoSaveFormat = "jpg";
            Settings.Default.CopyToClipboard = true;
            Start();
            // Two saves under one label give Shot1.jpg and Shot2.jpg.
            TestHelpers.Call(_main, "SaveImageToFile", new Bitmap(40, 30), "Shot");
            TestHelpers.Call(_main, "SaveImageToFile", new Bitmap(40, 30), "Shot");

            Assert.Equal(new Size(40, 30), Saved("Shot2.jpg"));
            using (var image = Image.FromFile(Path.Combine(_folder, "Shot1.jpg")))
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            Assert.True(TestHelpers.ClipboardHasImage());
        }

        [Fact]
        public void SaveDialogModeWritesTheChosenTypeAndRemembersIt()
        {
            Settings.Default.SaveModeIndex = 1;
            Settings.Default.SaveFilterIndex = 2;
            string file = Path.Combine(_folder, "picked.jpg");
            // The dialog is answered with the file and filter 4, unlike the stored 2, so the
            // asserts show the choice was written back. LastSaveDir becomes the chosen file's
            // folder.
            using (TestHelpers.AnswerSaveDialog(file, 4))
                TestHelpers.Call(Start(), "SaveImageToFile", new Bitmap(40, 30), "Shot");

            using (var image = Image.FromFile(file))
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            Assert.Equal(4, Settings.Default.SaveFilterIndex);
            Assert.Equal(_folder, Settings.Default.LastSaveDir);
        }

        [Fact]
        public void InstantRegionCommandCapturesAndCloses()
        {
            bool closed = false;
            // The drag from (200,200) to (300,260) must save a 100 by 60 region and then close the
            // main form.
            var main = Start("-instant2");
            main.FormClosed += (s, e) => closed = true;
            main.Show();
            TestHelpers.Pump(300);
            TestHelpers.Xdotool("mousemove 200 200");
            TestHelpers.Xdotool("mousedown 1");
            TestHelpers.Xdotool("mousemove 250 230");
            TestHelpers.Xdotool("mousemove 300 260");
            TestHelpers.Xdotool("mouseup 1");
            Assert.True(TestHelpers.Pump(3000, () => closed));
            Assert.Equal(new Size(100, 60), Saved("Region Capture1.png"));
        }

        static void PressEscapeInThePicker()
        {
            // Single fails unless exactly one OutlineForm is open.
            var outline = Application.OpenForms.OfType<OutlineForm>().Single();
            TestHelpers.Call(outline, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Escape));
        }

        [Fact]
        public void EscapeInTheWindowPickerBringsTheMainWindowBack()
        {
            var main = Start();
            main.Show();
            TestHelpers.Call(main, "btnWindow_Click", null, EventArgs.Empty);
            TestHelpers.Pump(300);
            // The main window is hidden while the picker is up.
            Assert.False(main.Visible);
            PressEscapeInThePicker();
            Assert.True(TestHelpers.Pump(2000, () => main.Visible));
            Assert.False((bool)TestHelpers.Call(main, "get_Capturing"));
        }

        [Fact]
        public void InstantWindowCommandKeepsThePickerAfterAClearAndEndsOnEscape()
        {
            bool closed = false;
            var main = Start("-instant0");
            main.FormClosed += (s, e) => closed = true;
            main.Show();
            TestHelpers.Pump(300);
            // After a Ctrl+left click and then a right click, the main form must still be open a
            // second later; only Escape closes it.
            TestHelpers.Xdotool("mousemove 100 700 sleep 0.3 keydown ctrl click 1");
            TestHelpers.Xdotool("keyup ctrl click 3");
            Assert.False(TestHelpers.Pump(1000, () => closed));
            PressEscapeInThePicker();
            Assert.True(TestHelpers.Pump(2000, () => closed));
        }

        [Fact]
        public void InfoButtonShowsNameAndVersion()
        {
            using (var about = new TestHelpers.MessageBoxWatcher("AboutForm"))
            {
                TestHelpers.Call(Start(), "btnInfo_LeftMouseClick", null, EventArgs.Empty);
                // Some collected text must contain "Version " followed by the product version.
                Assert.Contains(about.Messages, text => text.Contains("Version " + Application.ProductVersion));
            }
        }

        [Fact]
        public void MinimizeGoesToTheTrayAndALeftClickOnTheIconComesBack()
        {
            var main = Start();
            main.Show();
            TestHelpers.Call(main, "btnMinimize_Click", null, EventArgs.Empty);
            Assert.False(main.Visible);
            Assert.True(TestHelpers.Field<NotifyIcon>(main, "notifyIcon").Visible);

            // The icon's click handler gets a left click at (0,0).
            TestHelpers.Call(main, "notifyIcon_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(main.Visible);
            Assert.False(TestHelpers.Field<NotifyIcon>(main, "notifyIcon").Visible);
        }

        [Fact]
        public void ExitWritesHotKeysStateAndWindowPosition()
        {
            // The hot keys file is deleted first, so the file read below must come from the exit
            // handler.
            File.Delete(Misc.HotKeysFileName);
            var main = Start();
            main.Show();
            main.Location = new Point(33, 44);
            TestHelpers.Call(main, "Application_ApplicationExit", null, EventArgs.Empty);

            Assert.Equal("Ctrl + R", HotKeyManager.LoadFromFile(Misc.HotKeysFileName).GetSequenceFromName("Region").ToString());
            Assert.True(File.Exists(Misc.AppStateFileName));
            // Reload drops in-memory values and reads the persisted ones, so the position check
            // proves it was saved.
            Settings.Default.Reload();
            Assert.Equal(new Point(33, 44), Settings.Default.MainFormPos);
        }
    }
}
