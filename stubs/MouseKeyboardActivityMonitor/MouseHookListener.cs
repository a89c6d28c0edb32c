// Stand-in for the outside MouseKeyboardActivityMonitor library (no registry serves it): the
// members ScreenSharp calls. It sees the mouse messages of the program's own windows.
using System;
using System.Windows.Forms;

namespace MouseKeyboardActivityMonitor
{
    /// <summary>
    /// Raises MouseMove, MouseDown and MouseUp for the mouse messages of the hooked thread, with
    /// the location in screen coordinates. The messages go on to their windows.
    /// </summary>
    public class MouseHookListener : IMessageFilter, IDisposable
    {
        const int WM_MOUSEMOVE = 0x200;
        const int WM_LBUTTONDOWN = 0x201;
        const int WM_LBUTTONUP = 0x202;
        const int WM_RBUTTONDOWN = 0x204;
        const int WM_RBUTTONUP = 0x205;
        const int WM_MBUTTONDOWN = 0x207;
        const int WM_MBUTTONUP = 0x208;

        readonly AppHooker _hooker;
        bool _enabled;

        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public MouseHookListener(AppHooker hooker)
        {
            _hooker = hooker;
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                if (value)
                    _hooker.Subscribe(this);
                else
                    _hooker.Unsubscribe(this);
            }
        }

        public void Start()
        {
            Enabled = true;
        }

        public void Stop()
        {
            Enabled = false;
        }

        public void Dispose()
        {
            Stop();
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_MOUSEMOVE: Raise(MouseMove, MouseButtons.None, 0); break;
                case WM_LBUTTONDOWN: Raise(MouseDown, MouseButtons.Left, 1); break;
                case WM_LBUTTONUP: Raise(MouseUp, MouseButtons.Left, 1); break;
                case WM_RBUTTONDOWN: Raise(MouseDown, MouseButtons.Right, 1); break;
                case WM_RBUTTONUP: Raise(MouseUp, MouseButtons.Right, 1); break;
                case WM_MBUTTONDOWN: Raise(MouseDown, MouseButtons.Middle, 1); break;
                case WM_MBUTTONUP: Raise(MouseUp, MouseButtons.Middle, 1); break;
            }
            return false;
        }

        void Raise(MouseEventHandler handler, MouseButtons button, int clicks)
        {
            if (handler != null && _enabled)
            {
                var pos = Control.MousePosition;
                handler(this, new MouseEventArgs(button, clicks, pos.X, pos.Y, 0));
            }
        }
    }
}
