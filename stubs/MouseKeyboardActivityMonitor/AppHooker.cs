// Stand-in for the outside MouseKeyboardActivityMonitor library (no registry serves it): the
// members ScreenSharp calls, hooking the program's own thread through a message filter.
using System.Windows.Forms;

namespace MouseKeyboardActivityMonitor
{
    /// <summary>
    /// Hooks the message loop of the program's own thread.
    /// </summary>
    public class AppHooker
    {
        internal void Subscribe(IMessageFilter filter)
        {
            Application.AddMessageFilter(filter);
        }

        internal void Unsubscribe(IMessageFilter filter)
        {
            Application.RemoveMessageFilter(filter);
        }
    }
}
