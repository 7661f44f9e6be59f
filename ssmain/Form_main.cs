using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ssmain
{
    // The main window: hosts the weekly screen and opens each module that nothing else in the code opens.
    public class Form_main : Form
    {
        readonly bool adm;
        readonly FlowLayoutPanel menu = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };

        public Form_main(bool adm)
        {
            this.adm = adm;
            Text = adm ? "SchoolMaster (교육과정 담당)" : "SchoolMaster";
            Width = 1024;
            Height = 720;
            Controls.Add(menu);
            AddButton("기초시간표", () => new time_table.time_table_form().ShowDialog(this));
        }

        // Starts another of the programs by its file name, the way the modules start ssmain.dll, and closes this one.
        internal void StartProgram(string file)
        {
            Process.Start(new ProcessStartInfo(file) { UseShellExecute = false });
            Close();
        }

        void AddButton(string text, Action open)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += (s, e) => open();
            menu.Controls.Add(b);
        }
    }
}
