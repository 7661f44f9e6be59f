// The print options of the annual timetable (035's 출력, 017 and 018): the subject to show (Ee_nn, "" all) and the layout (Ee_jj "1" vertical, "0" the usual one).
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace year_main
{
    public class pop_print : Form
    {
        /// <summary>
        /// Protected so the same-grade dialog can reuse the list; item 0 is always 전체.
        /// </summary>
        protected readonly ComboBox subj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 40), Width = 90 };
        readonly CheckBox tall = new CheckBox { Text = "세로형", Location = new Point(90, 70), AutoSize = true };

        public pop_print()
        {
            Text = "연간시간표 출력";
            ClientSize = new Size(200, 135);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var ok = new Button { Text = "확인", Location = new Point(60, 100), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { new Label { Text = "과목", Location = new Point(10, 43), AutoSize = true }, subj, tall, ok });
            AcceptButton = ok;
        }

        /// <summary>The grade, whose subjects (orid.ini [subj]) the list offers.</summary>
        public virtual string Ee_ayear
        {
            get { return ayear; }
            set
            {
                ayear = value;
                subj.Items.Clear();
                subj.Items.Add("전체");
                // A lookup result of "error" counts as no subjects, leaving only 전체 in the list.
                string s = IniControl.getIni(@".\orid.ini", "subj", value);
                if (s != "error") subj.Items.AddRange(s.Split(','));
                // Selecting 전체 makes Ee_nn return "" until the user picks a subject.
                subj.SelectedIndex = 0;
            }
        }
        string ayear;
        /// <summary>
        /// Any index above 0 returns that subject's name, which comes from the orid.ini list.
        /// </summary>
        public string Ee_nn { get { return subj.SelectedIndex > 0 ? subj.SelectedItem.ToString() : ""; } }
        public string Ee_jj { get { return tall.Checked ? "1" : "0"; } }
    }

    /// <summary>The same-grade timetable's choice (035's 동학년연간시간표, 017): the grade (Ee_ayear) and the subject (Ee_nn).</summary>
    public class pop_dongprint : pop_print
    {
        /// <summary>
        /// Limits the grade to 1 through 6, starting at 1.
        /// </summary>
        readonly NumericUpDown grade = new NumericUpDown { Minimum = 1, Maximum = 6, Location = new Point(90, 10), Width = 60 };

        public pop_dongprint()
        {
            Text = "동학년 연간시간표";
            Controls.Add(new Label { Text = "학년", Location = new Point(10, 13), AutoSize = true });
            Controls.Add(grade);
            // Refills the subject list through the base setter whenever the spinner moves.
            grade.ValueChanged += (s, e) => base.Ee_ayear = grade.Value.ToString();
            string y = IniControl.getIni(@".\usd.ini", "login", "ayear");
            // The list is filled here directly because the next line fires ValueChanged only if
            // the login grade differs from the spinner's current value of 1.
            base.Ee_ayear = y;
            Ee_ayear = y;
        }

        public override string Ee_ayear
        {
            // Reads the spinner, so the grade returned always lies between 1 and 6.
            get { return grade.Value.ToString(); }
            // A non-numeric or out-of-range grade leaves the spinner unchanged.
            set { int g; if (int.TryParse(value, out g) && g >= 1 && g <= 6) grade.Value = g; }
        }
    }
}
