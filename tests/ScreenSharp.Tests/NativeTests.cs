/*
 * These tests exercise the code that talks to the windowing system. They cover hot keys registered
 * on a form's handle and received in WndProc, the error when a second manager takes keys already
 * registered, the visible desktop window list read through WindowInfo, and the Shift and Control
 * state from Misc. Keys are pressed with xdotool. Each test that registers hot keys releases them
 * in a finally block, so later tests can register the same combinations.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ScreenSharp.HotKeying;
using ScreenSharp.MiscClasses;
using ScreenSharp.WindowCapture;
using Xunit;

namespace ScreenSharp.Tests
{
    public class NativeTests
    {
        /// <summary>
        /// Records the name that HotKeyManager gives to a received message.
        /// </summary>
        class HotKeyForm : Form
        {
            public HotKeyManager Manager;
            public string Pressed;

            protected override void WndProc(ref Message m)
            {
                // The form is shown before Manager is set, so early messages must pass the null
                // check. Only messages with this one number are handed to the manager.
                if (Manager != null && m.Msg == 0x0312)
                    Pressed = Manager.GetHotKeyName(m);
                // Every message still goes to the base handler.
                base.WndProc(ref m);
            }
        }

        [Fact]
        public void PressedHotKeyReachesWndProcUnderItsName()
        {
            using (var form = new HotKeyForm())
            {
                form.Show();
                // The manager is bound to this form's handle, so key presses arrive in its
                // WndProc.
                var manager = new HotKeyManager(form.Handle);
                Misc.SetDefaultHotKeys2(manager);
                form.Manager = manager;
                manager.RegisterAll();
                try
                {
                    TestHelpers.Xdotool("key ctrl+r");
                    Assert.True(TestHelpers.Pump(3000, () => form.Pressed != null));
                    // In the second default set, Ctrl+R is named Region and Ctrl+Alt+A is named
                    // AllAppWindows.
                    Assert.Equal("Region", form.Pressed);

                    form.Pressed = null;
                    TestHelpers.Xdotool("key ctrl+alt+a");
                    Assert.True(TestHelpers.Pump(3000, () => form.Pressed != null));
                    Assert.Equal("AllAppWindows", form.Pressed);
                }
                finally
                {
                    manager.UnregisterAll();
                }
            }
        }

        [Fact]
        public void KeyTakenByAnotherHotKeyIsReportedAndFreedByUnregister()
        {
            using (var form = new Form())
            {
                var first = new HotKeyManager(form.Handle);
                var second = new HotKeyManager(form.Handle);
                Misc.SetDefaultHotKeys1(first);
                Misc.SetDefaultHotKeys1(second);
                first.RegisterAll();
                try
                {
                    // The second manager's keys are already taken, so registering fails with a
                    // message that starts with MsgRegisterFail and names FullScreen.
                    var error = Assert.Throws<Win32Exception>(() => second.RegisterAll());
                    Assert.StartsWith(Properties.Resources.MsgRegisterFail, error.Message);
                    Assert.Contains("FullScreen", error.Message);
                }
                finally
                {
                    first.UnregisterAll();
                }
                // Once the first manager unregisters, the same keys register on the second without
                // error.
                second.RegisterAll();
                second.UnregisterAll();
            }
        }

        [Fact]
        public void WindowListHoldsAShownWindowWithItsBoundsAndTitle()
        {
            using (var form = new Form { Text = "Listed Window", FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(70, 80, 250, 150) })
            {
                form.Show();
                TestHelpers.Pump(500);

                var infos = Misc.GetVisibleDesktopWindowHandles().Select(h => new WindowInfo(h)).ToArray();
                var listed = infos.Single(info => info.Text == "Listed Window");
                // The listed bounds must equal the borderless form's bounds, and its state is
                // Normal.
                Assert.Equal(form.Bounds, listed.Bounds);
                Assert.Equal(FormWindowState.Normal, listed.WindowState);

                form.Hide();
                TestHelpers.Pump(300);
                // Once hidden, the handle no longer appears in the visible window list.
                Assert.DoesNotContain(listed.Handle, Misc.GetVisibleDesktopWindowHandles());
            }
        }

        [Fact]
        public void ShiftAndControlStateFollowTheKeyboard()
        {
            // The test requires that no Shift key is down when it starts.
            Assert.False(Misc.Shifting);
            TestHelpers.Xdotool("keydown shift");
            try
            {
                Assert.True(Misc.Shifting);
                Assert.False(Misc.Controlling);
            }
            finally
            {
                // Shift is released even on failure, so later input is not shifted.
                TestHelpers.Xdotool("keyup shift");
            }
            Assert.False(Misc.Shifting);
        }
    }
}
