// The user pick of a school: the user's own password (from susd.smd) and the user's sign-in on the school's web server.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    /// <summary>
    /// Holds the picked user for the school in Ee_haksno and year Ee_hakyundo. Both must be set
    /// before OK is pressed, because login sends them to the server.
    /// </summary>
    public class Form_ss_usetlistview : Form
    {
        readonly ListBox users = new ListBox { Height = 150 };
        readonly TextBox pass = new TextBox { UseSystemPasswordChar = true };
        /// <summary>
        /// Holds each full entry. The list box shows only the part before the first 'レ', in the
        /// same order, so users.SelectedIndex also indexes dblist.
        /// </summary>
        List<string> dblist = new List<string>();

        public Form_ss_usetlistview()
        {
            Button ok = ss_dlg.Lay(this, "사용자 로그인", "로그인", "취 소", "사용자", users, "비밀번호", pass);
            // With None the click does not close the dialog. login sets OK only when every check
            // passes, so a wrong password or an unknown user keeps it open.
            ok.DialogResult = DialogResult.None;
            ok.Click += (s, e) => login();
            users.DoubleClick += (s, e) => pass.Focus();
        }

        public string Ee_hakyundo { get; set; }
        public string Ee_haksno { get; set; }
        public string Ee_hakname { set { Text = value + " - 사용자 로그인"; } }
        public List<string> Ee_dblist
        {
            set
            {
                dblist = value;
                // Items are appended, so the list should be set once, before the dialog is shown.
                foreach (string d in value) users.Items.Add(d.Split('レ')[0]);
            }
        }
        public string Ee_user_sno { get; private set; } = "";
        public string Ee_user_name { get; private set; } = "";

        // An entry is "name(grade-class)レレpasswordレsp2"; the user must also be signed up on the school's server.
        void login()
        {
            if (users.SelectedIndex < 0) return;
            string[] d = dblist[users.SelectedIndex].Split('レ');
            // The password is checked only when the entry has a third field that is not empty; for
            // "kimレレ" any password passes.
            if (d.Length > 2 && d[2] != "" && d[2] != pass.Text)
            {
                ss_dlg.Say(this, "비밀번호가 맞지 않습니다.");
                return;
            }
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            string sno = "";
            // Each server row is split on 'レ' and read as "snoレname…". The last row whose name
            // equals the picked name gives sno.
            foreach (string r in w.ss_select_userlist_name(Ee_haksno, Ee_hakyundo).Split('ヲ'))
            {
                string[] f = r.Split('レ');
                if (f.Length > 1 && f[1] == d[0]) sno = f[0];
            }
            // With no sno found, "ロ" holds no 'レ', so the user is refused without a second server
            // call.
            string reg = sno == "" ? "ロ" : w.ss_select_userpass2(sno + "レ" + d[0] + "レ" + Ee_haksno, Ee_hakyundo);
            w.Dispose();
            if (!reg.Contains("レ"))
            {
                ss_dlg.Say(this, "학교 서버에 등록된 사용자가 아닙니다.");
                return;
            }
            // The caller reads these after the OK result.
            Ee_user_sno = sno;
            Ee_user_name = d[0];
            DialogResult = DialogResult.OK;
        }
    }
}
