// Stand-in for the system-wide mouse hook (027's bulk entry): polls the pointer while hooked, reporting moves and left-button releases in screen coordinates.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace global_mouse_hook
{
    /// <summary>
    /// Polls the pointer every 30 ms between hook and unhook, raising _mouse_event when the screen
    /// position changes and BottonUP when the left button goes from pressed to released.
    /// </summary>
    public class globalMouseHook
    {
        public event MouseEventHandler BottonUP;
        public event MouseEventHandler _mouse_event;
        readonly Timer timer = new Timer { Interval = 30 };
        Point last;
        bool down;

        public bool is_mouse_hooking { get { return timer.Enabled; } }

        public globalMouseHook()
        {
            timer.Tick += delegate
            {
                Point p = Control.MousePosition;
                bool d = (Control.MouseButtons & MouseButtons.Left) != 0;
                if (p != last && _mouse_event != null) _mouse_event(this, new MouseEventArgs(Control.MouseButtons, 0, p.X, p.Y, 0));
                // A release is reported only when the previous tick saw the button down, so a
                // press and release within one interval raise nothing.
                if (down && !d && BottonUP != null) BottonUP(this, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                last = p; down = d;
            };
        }

        /// <summary>
        /// Seeding last and down keeps the first tick from reporting earlier movement or releases.
        /// </summary>
        public void hook() { last = Control.MousePosition; down = false; timer.Start(); }

        public void unhook() { timer.Stop(); }
    }
}
