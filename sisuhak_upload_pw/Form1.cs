// The password windows (sisuhak_upload_pw): Form1 sets the curriculum-upload password (server hak/sihak_pw), Form2 the coordinator login one (hak/sihak_pw_login).
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace sisuhak_upload_pw
{
    public class Form1 : Form
    {
        private string[] bibuk = { "X", "X", "X", "X", "X", "X", "X", "X", "X", "X", "X", "X" };
        /// <summary>
        /// The three boxes are the old password, the new one and its confirmation, in the same
        /// order as the labels in names.
        /// </summary>
        TextBox[] tb = new TextBox[3];

        /// <summary>oldpw is the password now set, "ロ" when none is.</summary>
        public Form1(string oldpw) : this(oldpw, "sihak_pw", "교육과정 업로드용 패스워드 설정") { }

        /// <summary>
        /// Form1 and Form2 share this constructor. The file argument is used both for the temporary
        /// local file and for the uploaded name, and title becomes the caption.
        /// </summary>
        protected Form1(string oldpw, string file, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 150);
            string[] names = { "기존 암호", "새 암호", "새 암호 확인" };
            for (int i = 0; i < 3; i++)
            {
                Controls.Add(new Label { Text = names[i], Location = new Point(15, 18 + i * 30), AutoSize = true });
                tb[i] = new TextBox { Location = new Point(110, 15 + i * 30), Width = 150, PasswordChar = '*' };
                Controls.Add(tb[i]);
            }
            // "ロ" from the caller means no password is set yet. The old-password box is then
            // disabled, and the check below is skipped.
            tb[0].Enabled = oldpw != "ロ";
            Button ok = new Button { Text = "확 인", Location = new Point(110, 112) };
            ok.Click += (s, e) =>
            {
                if (oldpw != "ロ" && tb[0].Text != oldpw) { popup("기존 암호가 맞지 않습니다."); return; }
                // The new password must be non-empty and typed identically twice; "abc" followed
                // by "abd" is rejected.
                if (tb[1].Text == "" || tb[1].Text != tb[2].Text) { popup("새 암호를 똑같이 두 번 입력하세요."); return; }
                Directory.CreateDirectory(".\\webup");
                // The file is written as UTF-16 (Encoding.Unicode), with a fixed prefix placed
                // before the new password.
                File.WriteAllText(".\\webup\\" + file, "ロヲレ98" + tb[1].Text, Encoding.Unicode);
                string key = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];
                bool ok2 = new dravalio.web_hamsu.Form1(1).up_one_file_zip("hak/", ".\\webup\\" + file, key, file, "", "");
                // The local copy is deleted before the upload result is checked, so it does not
                // remain after either a success or a reported failure.
                File.Delete(".\\webup\\" + file);
                if (!ok2) { popup("암호를 저장하지 못했습니다. 인터넷연결을 확인하신 후 다시 시도해 보세요."); return; }
                popup("암호를 저장했습니다.");
                // The dialog closes only after a successful upload. On any message above, it stays
                // open so the user can try again.
                DialogResult = DialogResult.OK;
            };
            Controls.Add(ok);
        }

        void popup(string aa)
        {
            // The message box is shown modally and disposed once it closes.
            var ff = new dravalio.schoolmaster.kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소");
            ff.ShowDialog();
            ff.Dispose();
        }
    }

    public class Form2 : Form1
    {
        /// <summary>
        /// Form2 differs from Form1 only in the file name and the caption.
        /// </summary>
        public Form2(string oldpw) : base(oldpw, "sihak_pw_login", "교육과정담당자 로그인용 패스워드 설정") { }
    }
}
