/*
 * Runs CmdUtil in process with argument arrays like a user's command line, then opens the written
 * files to check their size and format. The cases are an explicit rectangle, a folder that gets
 * one numbered file per screen switch, a window chosen by title, handing the saved file to
 * xdg-open, and the message for a screen index that does not exist.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScreenSharp.Tests
{
    public class CommandLineTests
    {
        static Size ImageSize(string file)
        {
            // Image.FromFile keeps the file open until disposed, so the image is disposed as soon
            // as its size is read.
            using (var image = Image.FromFile(file)) return image.Size;
        }

        [Fact]
        public void RegionGoesToTheFileInTheFormatOfItsExtension()
        {
            string file = Path.Combine(TestHelpers.NewFolder(), "region.png");
            // Only the .png extension names the format here. The rectangle argument gives a 200 by
            // 100 capture.
            new CmdUtil(new[] { file, "10,20,200,100", "50" }).ProcessCommands();

            Assert.Equal(new Size(200, 100), ImageSize(file));
            Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, Image.FromFile(file).RawFormat.Guid);
        }

        [Fact]
        public void FolderDestinationNumbersOneFilePerScreenSwitch()
        {
            string dir = TestHelpers.NewFolder();
            // The three switches -f, -f0 and -fw each write one file into the folder, numbered 1
            // to 3 in the given extension.
            new CmdUtil(new[] { dir, ".gif", "-f", "-f0", "-fw", "-nomsg", "10" }).ProcessCommands();

            // Directory listing order is not fixed, so the names are sorted before comparing.
            Assert.Equal(new[] { "Screenshot1.gif", "Screenshot2.gif", "Screenshot3.gif" },
                new DirectoryInfo(dir).GetFiles().Select(f => f.Name).OrderBy(n => n));
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, ImageSize(Path.Combine(dir, "Screenshot1.gif")));

            string file = Path.Combine(dir, "slash.png");
            // The slash form "/f" is accepted like "-f", and a full file path may come first.
            new CmdUtil(new[] { "/f", file, "-nomsg" }).ProcessCommands();
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, ImageSize(file));
        }

        [Fact]
        public void WindowTitleCapturesThatWindowsRectangle()
        {
            string file = Path.Combine(TestHelpers.NewFolder(), "window.bmp");
            using (var form = new Form { Text = "Cmd Target Window", FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(50, 60, 320, 180) })
            {
                form.Show();
                TestHelpers.Pump(500);
                // The title is given in different case from the form's text, so the window match
                // must ignore case.
                new CmdUtil(new[] { file, "-w:CMD target window" }).ProcessCommands();
                Assert.Equal(form.Bounds.Size, ImageSize(file));
            }
        }

        [Fact]
        public void OpenHandsTheSavedFileToTheDesktopsOpener()
        {
            string dir = TestHelpers.NewFolder();
            string opened = Path.Combine(dir, "opened.txt");
            // A fake xdg-open script writes its first argument to opened.txt. Putting its folder
            // first on PATH at the next lines makes it win over any system one.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                string file = Path.Combine(dir, "shot.png");
                new CmdUtil(new[] { file, "-open", "-f", "-nomsg" }).ProcessCommands();
                // The opener runs as its own process, so the file is polled until it has content.
                Assert.True(TestHelpers.Pump(3000, () => File.Exists(opened) && new FileInfo(opened).Length > 0));
                Assert.Equal(file, File.ReadAllText(opened).Trim());
                Assert.True(File.Exists(file));
            }
            finally
            {
                // PATH is restored even on failure, so later tests see the normal opener.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void BadScreenIndexShowsItsErrorUnlessSuppressed()
        {
            string dir = TestHelpers.NewFolder();
            using (var boxes = new TestHelpers.MessageBoxWatcher())
            {
                // Index 9 does not exist; with -nomsg the error is silent, without it a message
                // box shows the text checked below.
                new CmdUtil(new[] { dir, "-f9", "-nomsg" }).ProcessCommands();
                Assert.Empty(boxes.Messages);
                new CmdUtil(new[] { dir, "-f9" }).ProcessCommands();
                Assert.Contains("The screen at the index specified does not exist", boxes.Messages);
            }
            // Neither run may write a file.
            Assert.Empty(Directory.GetFiles(dir));
        }
    }
}
