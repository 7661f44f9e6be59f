// The school share room's password check: Yes when the typed password is the one set for the school.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.pw_sisuhak
{
    public class Form1 : Form
    {
        public Form1(string pw)
        {
            Text = "학교 공유방 비밀번호";
            ClientSize = new Size(280, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            TextBox tb = new TextBox { Location = new Point(10, 12), Width = 260, UseSystemPasswordChar = true };
            // The cancel button needs no handler, because its DialogResult closes the dialog with
            // Cancel.
            Button ok = new Button { Text = "확 인", Location = new Point(110, 45) }, no = new Button { Text = "취 소", Location = new Point(195, 45), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                // The match is an exact, case-sensitive string comparison. On a mismatch
                // DialogResult is left unset, so the dialog stays open for another try.
                if (tb.Text == pw) DialogResult = DialogResult.Yes;
                else MessageBox.Show("비밀번호가 맞지 않습니다.");
            };
            Controls.AddRange(new Control[] { tb, ok, no });
            // Enter runs the same check as clicking 확 인, and Escape cancels.
            AcceptButton = ok;
            CancelButton = no;
        }
    }
}
