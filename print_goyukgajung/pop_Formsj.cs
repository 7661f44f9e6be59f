// The term and subject of the weekly unit plan (hml_sjjindo2_12hak / simple_hy "vsj2"): subjects of orid.ini [subjlong] for the user's grade, with A and B.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public class pop_Formsj : Form
    {
        /// <summary>
        /// The term radio buttons share the form as parent, so exactly one stays checked, starting
        /// with 1학기.
        /// </summary>
        RadioButton radioButton_1hak, radioButton_2hak;
        ComboBox comboBox_subj;
        /// <summary>
        /// These flags are read only in the Load handler, so Ee_hakja_a and Ee_hakja_b must be set
        /// before the dialog is shown.
        /// </summary>
        bool hakja_a, hakja_b;

        public pop_Formsj()
        {
            Text = "주별 교과지도계획";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);
            radioButton_1hak = new RadioButton { Text = "1학기", Checked = true, AutoSize = true, Location = new Point(16, 16) };
            radioButton_2hak = new RadioButton { Text = "2학기", AutoSize = true, Location = new Point(86, 16) };
            comboBox_subj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(160, 14), Size = new Size(124, 20) };
            // Both buttons close the dialog through their DialogResult, and AcceptButton and
            // CancelButton map Enter and Esc onto them.
            Button ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Location = new Point(126, 62), Size = new Size(90, 25) };
            Button no = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Location = new Point(222, 62), Size = new Size(66, 25) };
            Controls.AddRange(new Control[] { radioButton_1hak, radioButton_2hak, comboBox_subj, ok, no });
            AcceptButton = ok; CancelButton = no;
            Load += (s, e) =>
            {
                // The usd.ini [login] ayear value is the key into orid.ini [subjlong], whose list
                // is split on commas; for example, "국어,,창체,수학" adds 국어 and 수학, because empty items
                // and 창체 are skipped.
                foreach (string sj in inicls.IniControl.getIni(".\\orid.ini", "subjlong", inicls.IniControl.getIni(".\\usd.ini", "login", "ayear")).Split(','))
                    if (sj != "" && sj != "창체") comboBox_subj.Items.Add(sj);
                if (hakja_a) comboBox_subj.Items.Add("A");
                if (hakja_b) comboBox_subj.Items.Add("B");
                // Selecting the first item keeps Ee_hh from returning "" unless there is no
                // subject at all, not even A or B.
                if (comboBox_subj.Items.Count > 0) comboBox_subj.SelectedIndex = 0;
            };
        }

        public bool Ee_hakja_a { set { hakja_a = value; } }
        public bool Ee_hakja_b { set { hakja_b = value; } }
        /// <summary>The term, "1" or "2"; "" when no subject is chosen.</summary>
        public string Ee_hh { get { return comboBox_subj.SelectedIndex < 0 ? "" : radioButton_2hak.Checked ? "2" : "1"; } }
        /// <summary>The subject.</summary>
        public string Ee_nn { get { return comboBox_subj.Text; } }
    }
}
