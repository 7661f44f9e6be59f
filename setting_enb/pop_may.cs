// The grade-1 March hours window (pop_may): 자율-통합-국어 hours in sett.ini [set] maychang2.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.setting_enb
{
    public class pop_may : Form
    {
        NumericUpDown[] nu = new NumericUpDown[3];

        public pop_may()
        {
            Text = "1학년 3월 교과 시수 지정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(220, 150);
            // The saved value holds three hyphen-joined hours. For example, "34-40-50" fills 자율
            // 34, 통합 40 and 국어 50.
            string[] v = IniControl.getIni(".\\sett.ini", "set", "maychang2").Split('-');
            string[] names = { "자율", "통합", "국어" };
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = names[i], Location = new Point(20, 22 + i * 30), AutoSize = true });
                nu[i] = new NumericUpDown { Location = new Point(80, 20 + i * 30), Width = 80, Maximum = 999, Value = 30 };
                // A box takes its saved number only when there are at least three parts and that
                // part is a whole number from 0 to 999, the box's range. Otherwise it keeps 30, so
                // one bad part leaves just that box at 30.
                if (v.Length >= 3 && int.TryParse(v[i], out int n) && n >= 0 && n <= 999) nu[i].Value = n;
                Controls.Add(nu[i]);
            }
            Button ok = new Button { Text = "확 인", Location = new Point(80, 112) };
            ok.Click += (s, e) =>
            {
                // Written back in the same hyphen-joined form and order.
                IniControl.setIni(".\\sett.ini", "set", "maychang2", string.Join("-", nu.Select(x => x.Value.ToString())));
                // Setting DialogResult closes the modal window with OK.
                DialogResult = DialogResult.OK;
            };
            Controls.Add(ok);
        }
    }
}
