// What the specialist/special-room timetable shows (hml_jundam_tuk_dmaim's ee_tj_jj): [0] "1" my class, "0" the grade; [1] teachers; [2] rooms.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public class pop_tjundam_jj : Form
    {
        /// <summary>
        /// Only 우리반 is kept as a field; 동학년 is read as this button being unchecked.
        /// </summary>
        RadioButton radioButton_my;
        CheckBox checkBox_tj, checkBox_tuk;

        public pop_tjundam_jj()
        {
            Text = "전담-특별실 배정 시간표";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 110);
            radioButton_my = new RadioButton { Text = "우리반", Checked = true, AutoSize = true, Location = new Point(16, 14) };
            // Both radio buttons are added to the form's Controls together, so they exclude each
            // other.
            RadioButton dong = new RadioButton { Text = "동학년", AutoSize = true, Location = new Point(100, 14) };
            // The two check boxes are independent of each other and of the radio buttons, and both
            // start checked.
            checkBox_tj = new CheckBox { Text = "전담", Checked = true, AutoSize = true, Location = new Point(16, 42) };
            checkBox_tuk = new CheckBox { Text = "특별실", Checked = true, AutoSize = true, Location = new Point(100, 42) };
            Button ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Location = new Point(126, 74), Size = new Size(90, 25) };
            Button no = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Location = new Point(222, 74), Size = new Size(66, 25) };
            Controls.AddRange(new Control[] { radioButton_my, dong, checkBox_tj, checkBox_tuk, ok, no });
            AcceptButton = ok; CancelButton = no;
        }

        /// <summary>
        /// Builds three characters in a fixed order: class, then teachers, then rooms. For example,
        /// 동학년 with only 특별실 checked gives "0"+"0"+"1" = "001". Both boxes may be unchecked, giving
        /// "100" or "000".
        /// </summary>
        public string Ee_nn { get { return (radioButton_my.Checked ? "1" : "0") + (checkBox_tj.Checked ? "1" : "0") + (checkBox_tuk.Checked ? "1" : "0"); } }
    }
}
