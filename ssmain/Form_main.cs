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
            AddButton("학교 일정", () => StartProgram("school_schedule.exe", false));
            AddButton("환경 설정", () => { using (var f = new dravalio.schoolmaster.setting_enb.Form1()) f.ShowDialog(this); });
        }

        // Starts another of the programs by its file name, the way the modules start ssmain.dll; a program that
        // starts ssmain.dll again when it closes expects this one to have closed.
        void StartProgram(string file, bool close)
        {
            Process.Start(new ProcessStartInfo(file) { UseShellExecute = false });
            if (close) Close();
        }

        void AddButton(string text, Action open)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += (s, e) => open();
            menu.Controls.Add(b);
        }
    }
}
