/*
 * Adds to Form1 a window-handle constant and three delegate types that carry message strings to
 * handlers.
 */
using System;
using System.Collections.Generic;

namespace dravalio.schoolmaster.school_schedule
{
    partial class Form1
    {
        /// <summary>
        /// Handle value 1 is the Win32 marker for the bottom of the window Z order.
        /// </summary>
        private static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        public delegate void ShowMessage(string message);
        public delegate void event_ecothred(string mess);
        public delegate void event_webthred(List<string> msg,string info);

    }
}
