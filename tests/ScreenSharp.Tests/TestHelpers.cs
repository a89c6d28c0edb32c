using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ScreenSharp.Tests
{
    /// <summary>
    /// Drives the program as a user would on the test's X display: xdotool for the mouse and
    /// keyboard, the message loop pumped while waiting, message boxes answered and recorded.
    /// </summary>
    static class TestHelpers
    {
        public static void Xdotool(string args)
        {
            using (var process = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                process.WaitForExit();
            Pump(150);
        }

        /// <summary>
        /// Starts stubs/web/server.py on a free port of this machine, storing uploads in folder.
        /// </summary>
        public static Process StartWebStandIn(string folder, out int port)
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string dir = Path.GetDirectoryName(typeof(TestHelpers).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "stubs", "web", "server.py")))
                dir = Path.GetDirectoryName(dir);
            string server = Path.Combine(dir, "stubs", "web", "server.py");
            var process = Process.Start(new ProcessStartInfo("python3", "\"" + server + "\" " + port + " \"" + folder + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            return process;
        }

        /// <summary>
        /// Runs the message loop for the given time, or until done returns true.
        /// </summary>
        public static bool Pump(int milliseconds, Func<bool> done = null)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (done != null && done()) return true;
                Thread.Sleep(10);
            }
            return done != null && done();
        }

        /// <summary>
        /// Whether the clipboard offers an image, asked with xclip as another program would ask,
        /// while this one answers; the program may take a moment to own the clipboard.
        /// </summary>
        public static bool ClipboardHasImage()
        {
            return AskClipboard("TARGETS", output => output.Contains("PIXMAP")) != null;
        }

        /// <summary>
        /// The clipboard's text, asked the same way (Clipboard.GetText waits for ever under Mono
        /// when no answer comes).
        /// </summary>
        public static string ClipboardText()
        {
            return AskClipboard("UTF8_STRING", output => output.Length > 0);
        }

        static string AskClipboard(string target, Func<string, bool> answered)
        {
            for (int i = 0; i < 10; i++)
            {
                string output = ClipboardOutput(target);
                if (answered(output)) return output;
                Pump(200);
            }
            return null;
        }

        static string ClipboardOutput(string target)
        {
            var info = new ProcessStartInfo("xclip", "-selection clipboard -t " + target + " -o") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                // xclip waits for this process's answer, so it is stopped if none has come.
                if (!Pump(5000, () => process.HasExited && output.IsCompleted) && !process.HasExited) process.Kill();
                return output.Result;
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            var flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            var type = target as Type ?? target.GetType();
            return type.GetMethod(method, flags).Invoke(target is Type ? null : target, args);
        }

        public static T Field<T>(object target, string name)
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            return (T)target.GetType().GetField(name, flags).GetValue(target);
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "screensharp-tests", Path.GetRandomFileName().Replace(".", ""));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Answers the next save dialog as a user would: types the file's path, picks the file
        /// type by its 1-based filter index and presses Save.
        /// </summary>
        public static System.Windows.Forms.Timer AnswerSaveDialog(string path, int filterIndex)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Save As" && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                var boxes = dialog.Controls.OfType<ComboBox>().Where(b => b.GetType() == typeof(ComboBox)).ToArray();
                var types = boxes.Single(b => b.Items.Cast<object>().Any(item => item.ToString() == "JPEG"));
                types.SelectedIndex = filterIndex - 1;
                boxes.Single(b => b != types).Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers every message box shown while the timer runs, keeping its text.
        /// </summary>
        public sealed class MessageBoxWatcher : IDisposable
        {
            readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// Watches message boxes, or the forms of the named type, keeping their labels' text.
            /// </summary>
            public MessageBoxWatcher(string typeName = "MessageBoxForm")
            {
                _timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.GetType().Name != typeName || !form.Visible) continue;
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(text != null ? (string)text.GetValue(form)
                            : string.Join("\n", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.DialogResult = DialogResult.Cancel;
                        form.Close();
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }
    }
}
