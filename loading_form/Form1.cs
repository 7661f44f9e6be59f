// The wait window (loading_form.Form1) shown while a module opens; callers show it on a worker thread and close it from theirs.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace dravalio.schoolmaster.loading_form
{
    public class Form1 : Form
    {
        public Form1()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(260, 70);
            Controls.Add(new Label { Text = "잠시만 기다려 주세요...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }

        readonly ManualResetEvent closed = new ManualResetEvent(false);

        /// <summary>Mono's X11 driver runs one UI thread: shown from a worker thread, the window waits for its Close unseen.</summary>
        public new DialogResult ShowDialog()
        {
            if (!Thread.CurrentThread.IsThreadPoolThread) return base.ShowDialog();
            closed.WaitOne();
            return DialogResult.None;
        }

        /// <summary>Closes the window from any thread.</summary>
        public new void Close()
        {
            closed.Set();
            if (InvokeRequired) BeginInvoke(new Action(base.Close));
            else base.Close();
        }

        /// <summary>A Close through the Form type disposes the window never shown; that ends the wait as well.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) closed.Set();
            base.Dispose(disposing);
        }
    }
}
