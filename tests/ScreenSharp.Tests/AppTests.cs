/*
 * Runs the built program as separate mono processes to check what a second start does. Each
 * process gets its own HOME and proxy setting. The main window is found by its title in the
 * visible desktop window list. The second start must exit, the first must come to the foreground
 * and keep running, and the finally block kills the first process and the web server process even
 * when an assert fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.MiscClasses;
using ScreenSharp.WindowCapture;
using Xunit;

namespace ScreenSharp.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Starts the program as a user does, with its own settings folder, the update check going
        /// to the stand-in (which offers the same version, so no message).
        /// </summary>
        static Process StartProgram(string home, int port)
        {
            // The executable is expected next to the test assembly.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(AppTests).Assembly.Location), "ScreenSharp.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false };
            info.EnvironmentVariables["HOME"] = home;
            // Lets Mono resolve the program's backslash and mixed-case paths on the Unix file
            // system.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Routes the program's HTTP requests through the local server on the given port.
            info.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + port;
            return Process.Start(info);
        }

        static WindowInfo MainWindow()
        {
            // Returns null while no visible window has the title "ScreenSharp".
            return Misc.GetVisibleDesktopWindowHandles().Select(h => new WindowInfo(h)).FirstOrDefault(w => w.Text == "ScreenSharp");
        }

        [Fact]
        public void SecondStartBringsTheRunningProgramForward()
        {
            string home = TestHelpers.NewFolder();
            int port;
            var server = TestHelpers.StartWebStandIn(home, out port);
            var first = StartProgram(home, port);
            try
            {
                Assert.True(TestHelpers.Pump(20000, () => MainWindow() != null));
                using (var other = new Form { Text = "Other" })
                {
                    other.Show();
                    TestHelpers.Pump(300);
                    // Another window is brought in front first, so a foreground change seen at the
                    // assert below can only come from the second start.
                    NativeMethods.SetForegroundWindow(other.Handle);
                    TestHelpers.Pump(300);

                    var second = StartProgram(home, port);
                    Assert.True(second.WaitForExit(20000));
                    // MainWindow is queried again on each poll, until the foreground handle
                    // matches it or five seconds pass.
                    Assert.True(TestHelpers.Pump(5000, () => NativeMethods.GetForegroundWindow() == MainWindow().Handle));
                    Assert.False(first.HasExited);
                }
            }
            finally
            {
                if (!first.HasExited) first.Kill();
                server.Kill();
            }
        }
    }
}
