// Confirmation before the one-page all-subject progress table is made (it takes no options).
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    /// <summary>
    /// A fixed-size confirmation dialog with no inputs; a caller can learn only whether it closed
    /// with OK or Cancel.
    /// </summary>
    public class pop_jindo_Form3 : Form
    {
        public pop_jindo_Form3()
        {
            Text = "전과목 진도표";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(324, 90);
            Controls.Add(new Label { Text = "한 쪽에 한 학기씩 전과목 진도표를 만듭니다.", AutoSize = true, Location = new Point(16, 18) });
            // Because the button has a DialogResult, clicking it closes a modally shown form with
            // that result, so no Click handler is needed.
            Button ok = new Button { Text = "확 인", DialogResult = DialogResult.OK, Location = new Point(150, 54), Size = new Size(90, 25) };
            Button no = new Button { Text = "취 소", DialogResult = DialogResult.Cancel, Location = new Point(246, 54), Size = new Size(66, 25) };
            Controls.Add(ok); Controls.Add(no);
            // These let Enter act as 확 인 and Esc act as 취 소.
            AcceptButton = ok; CancelButton = no;
        }
    }
}
