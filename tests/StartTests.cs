using System;
using System.Windows.Forms;
using Xunit;

namespace ssmain.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainProgramOpensTheMainWindow()
        {
            TestData.NewFolder();
            Assert.IsType<Form_main>(Program.FormFor("ssmain"));
        }

        // A real click (xdotool) whose handler throws, as Process.Start of a written .hwp file does under Mono, in a window run
        // as the start runs it: WinForms' dialog shows the exception, and after Ignore the window is still open.
        [Fact]
        public void AnExceptionInAClickIsShownAndTheWindowStays()
        {
            TestData.NewFolder();
            var form = new Form();
            var button = new Button { Dock = DockStyle.Fill };
            button.Click += (s, e) => throw new System.ComponentModel.Win32Exception(5);
            form.Controls.Add(button);
            Form shown = null;
            bool open = false;
            DateTime end = DateTime.Now.AddSeconds(30);
            var check = new Timer { Interval = 100 };
            check.Tick += (s, e) =>
            {
                if (shown != null && shown.Visible || shown == null && DateTime.Now < end) return;
                check.Stop();
                open = form.Visible;
                form.Close();
            };
            form.Shown += (s, e) =>
            {
                var p = button.PointToScreen(new System.Drawing.Point(10, 10));
                System.Diagnostics.Process.Start("xdotool", $"mousemove {p.X} {p.Y} click 1");
                check.Start();
            };
            Application.ThreadException += Program.ShowException;   // as Program.Main does before Application.Run
            try { TestData.Answer(() => Application.Run(form), d => { shown = d; return DialogResult.Ignore; }); }
            finally { Application.ThreadException -= Program.ShowException; check.Dispose(); }
            Assert.IsType<ThreadExceptionDialog>(shown);
            Assert.True(open);
        }
    }
}
