// The print options of the annual timetable (035's 출력, 017 and 018): which of the seven ranges (Ee_nn "1,2,…") and the page layout (Ee_jj "1" portrait, "0" landscape).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace year_main
{
    public class pop_print : Form
    {
        readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        readonly CheckBox tall = new CheckBox { Text = "세로 방향", Dock = DockStyle.Bottom };

        public pop_print()
        {
            Text = "연간시간표 출력";
            ClientSize = new Size(220, 230);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            for (int i = 1; i <= 7; i++) list.Items.Add(i + "구간", true);
            var ok = new Button { Text = "출력", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(list);
            Controls.Add(tall);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public string Ee_ayear { get; set; }
        public string Ee_nn { get { return string.Join(",", list.CheckedIndices.Cast<int>().Select(i => (i + 1).ToString())); } }
        public string Ee_jj { get { return tall.Checked ? "1" : "0"; } }
    }

    /// <summary>The same-grade timetable's choice (035's 동학년연간시간표, 017): the grade (Ee_ayear) and its number of classes (Ee_nn).</summary>
    public class pop_dongprint : Form
    {
        readonly NumericUpDown grade = new NumericUpDown { Minimum = 1, Maximum = 6, Location = new Point(90, 10), Width = 60 };
        readonly NumericUpDown bans = new NumericUpDown { Minimum = 1, Maximum = 20, Value = 4, Location = new Point(90, 40), Width = 60 };

        public pop_dongprint()
        {
            Text = "동학년 연간시간표";
            ClientSize = new Size(200, 110);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "확인", Location = new Point(60, 75), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { new Label { Text = "학년", Location = new Point(10, 13), AutoSize = true }, grade, new Label { Text = "학급 수", Location = new Point(10, 43), AutoSize = true }, bans, ok });
            AcceptButton = ok;
        }

        public string Ee_ayear { get { return grade.Value.ToString(); } set { int g; if (int.TryParse(value, out g) && g >= 1 && g <= 6) grade.Value = g; } }
        public string Ee_nn { get { return bans.Value.ToString(); } }
    }
}
