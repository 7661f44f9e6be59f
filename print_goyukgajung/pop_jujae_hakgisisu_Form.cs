// Which theme education the per-term hours table counts (hml_jujaea_hakgi_sisu's jong): "1" 범교과, "2" 7대안전, "3" both.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public class pop_jujae_hakgisisu_Form : Form
    {
        /// <summary>
        /// The three choices in display order; a button's index plus one is the code that Ee_jj
        /// returns.
        /// </summary>
        RadioButton[] jong;

        public pop_jujae_hakgisisu_Form()
        {
            Text = "주제 교육 학기별 실시 현황";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 100);
            // All three buttons sit in the form's own Controls, so checking one clears the others.
            // The first button starts checked, so a plain OK gives "1".
            jong = new[] {
                new RadioButton { Text = "범교과", Checked = true, AutoSize = true, Location = new Point(16, 16) },
                new RadioButton { Text = "7대안전", AutoSize = true, Location = new Point(96, 16) },
                new RadioButton { Text = "범교과-7대안전", AutoSize = true, Location = new Point(176, 16) } };
            Button ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Location = new Point(126, 62), Size = new Size(90, 25) };
            Button no = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Location = new Point(222, 62), Size = new Size(66, 25) };
            Controls.AddRange(jong);
            Controls.Add(ok); Controls.Add(no);
            AcceptButton = ok; CancelButton = no;
        }

        /// <summary>
        /// FindIndex locates the checked button and adds one; for example, 7대안전 at index 1 gives
        /// "2". If no button were checked, FindIndex would give -1 and the result would be "0".
        /// </summary>
        public string Ee_jj { get { return (System.Array.FindIndex(jong, r => r.Checked) + 1).ToString(); } }
    }
}
