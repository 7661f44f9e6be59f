// The print-form settings of the weekly plan (weektable.ini weekset and timeset, 'ロ'-separated).
using System;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace weekmain_com
{
    public class pop_printform : Form
    {
        /// <summary>
        /// Both boxes hold the stored strings as they are, without parsing the 'ロ' separators.
        /// </summary>
        TextBox set = new TextBox(), time = new TextBox();

        public pop_printform()
        {
            Text = "주간학습 인쇄 양식";
            ClientSize = new System.Drawing.Size(520, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "양식", Left = 8, Top = 12, Width = 60 });
            Controls.Add(new Label { Text = "시간", Left = 8, Top = 42, Width = 60 });
            set.SetBounds(70, 8, 440, 22);
            time.SetBounds(70, 38, 440, 22);
            // Read once when the dialog is built, from weektable.ini in the working directory.
            set.Text = IniControl.getIni(".\\weektable.ini", "weektable", "weekset");
            time.Text = IniControl.getIni(".\\weektable.ini", "weektable", "timeset");
            Button ok = new Button { Text = "확인", Left = 350, Top = 74, DialogResult = DialogResult.OK };
            Button no = new Button { Text = "취소", Left = 432, Top = 74, DialogResult = DialogResult.Cancel };
            // Enter reaches this too, through AcceptButton. Cancel and Escape save nothing.
            ok.Click += (s, e) =>
            {
                IniControl.setIni(".\\weektable.ini", "weektable", "weekset", set.Text);
                IniControl.setIni(".\\weektable.ini", "weektable", "timeset", time.Text);
            };
            Controls.AddRange(new Control[] { set, time, ok, no });
            AcceptButton = ok;
            CancelButton = no;
        }
        /// <summary>
        /// After Cancel these still return the edited text, which was not written to the ini file.
        /// </summary>
        public string Week_print_set { get { return set.Text; } }
        public string Week_print_set_time { get { return time.Text; } }
    }
}
