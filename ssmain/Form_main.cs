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
            var week = new weekmain_com.weekmain_com { Dock = DockStyle.Fill };
            Controls.Add(week);
            Controls.Add(menu);
            Shown += (s, e) => week.gotop();
            FormClosing += (s, e) => week.hwpctrl_dispose();
            // The modules that start ssmain.dll again when they close expect this window to have closed.
            AddButton("행사 편성", () => OpenAndClose(() => new sm_main.Form_haksa()));
            AddButton("학사일정", () => StartProgram("sm_main_hak.dll", true));
            AddButton("연간시간표", () => { using (var f = new year_main.Form1()) f.ShowDialog(this); });
            AddButton("진도표", () => StartProgram("edjindo2_form.dll", true));
            AddButton("창체 진도표", () => StartProgram("edjindo2_form2.dll", true));
            AddButton("교육과정 출력", () => StartProgram("print_goyukgajung.dll", true));
            if (adm) AddButton("교육과정 출력(담당)", () => OpenAndClose(() => new dravalio.schoolmaster.print_goyukgajung_adm.Form1()));
            AddButton("수행평가", () => OpenAndClose(() => new dravalio.schoolmaster.suh_result.Form1()));
            AddButton("전담 의견", () => { using (var f = new dravalio.schoolmaster.input_sub_jd.inputsub()) f.ShowDialog(this); });
            AddButton("클라우드", () => StartProgram("cloud_sisuhak_form.dll", true));
            AddButton("교육과정 편집", () =>
            {
                using (var d = new OpenFileDialog { Filter = "HWP|*.hwp;*.hml|*|*.*" })
                    if (d.ShowDialog(this) == DialogResult.OK) new dravalio.schoolmaster.hmake_hamsu.Form1(d.FileName).Show(this);
            });
            AddButton("주제 통합", () =>
            {
                using (var f = new dravalio.schoolmaster.subj_tong.popup_subj_edit("주제 통합 학습", "", dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "hakgi"))) f.ShowDialog(this);
            });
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

        void OpenAndClose(Func<Form> module)
        {
            Hide();
            using (Form f = module()) f.ShowDialog();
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
