// The school-day times window (pop_timeset): one period a line, saved 'ロ'-joined in weektable.ini [weektable] timeset.
using System;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.setting_enb
{
    public class pop_timeset : Form
    {
        public pop_timeset()
        {
            Text = "일과시간 설정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(220, 300);
            // getIni is read once when the dialog is built, so the box shows the value from that
            // moment.
            string t = IniControl.getIni(".\\weektable.ini", "weektable", "timeset");
            TextBox tb = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(200, 245) };
            // A stored value of "error" shows an empty box. Otherwise each 'ロ' becomes a line
            // break, so "1교시ロ2교시" shows as two lines.
            tb.Text = t == "error" ? "" : t.Replace("ロ", "\r\n");
            Button ok = new Button { Text = "확 인", Location = new Point(70, 265) };
            ok.Click += (s, e) =>
            {
                // Carriage returns are dropped before splitting on '\n', so each line becomes one
                // entry. Blank lines stay as empty entries: "a\r\nb\r\n" is saved as "aロbロ".
                IniControl.setIni(".\\weektable.ini", "weektable", "timeset", string.Join("ロ", tb.Text.Replace("\r", "").Split('\n')));
                // Setting DialogResult closes the dialog when it was opened with ShowDialog.
                DialogResult = DialogResult.OK;
            };
            Controls.Add(tb);
            Controls.Add(ok);
        }
    }
}
