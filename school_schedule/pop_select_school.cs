// The school registration input: region, school name (without 초등학교) and the school password.
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_select_school : Form
    {
        /// <summary>
        /// Layout and buttons come from ss_dlg.Lay; the caller reads the values below after the
        /// dialog closes.
        /// </summary>
        readonly TextBox jiyuk = new TextBox(), hname = new TextBox(), pass = new TextBox { UseSystemPasswordChar = true };

        public pop_select_school()
        {
            ss_dlg.Lay(this, "학교 등록", "등 록", "취 소", "지역", jiyuk, "학교명", hname, "학교 비밀번호", pass);
        }

        public string Ee_only_hak { get; set; }
        /// <summary>
        /// Always "1", whatever is entered.
        /// </summary>
        public string Ee_jj { get { return "1"; } }
        public string Ee_jiyuk { get { return jiyuk.Text.Trim(); } }
        /// <summary>
        /// The name is trimmed and "초등학교" is removed anywhere in it, e.g. "한빛초등학교" gives "한빛".
        /// </summary>
        public string Ee_hname { get { return hname.Text.Trim().Replace("초등학교", ""); } }
        public string Ee_jname { get { return Ee_hname; } }
        /// <summary>
        /// The password is returned untrimmed, unlike the region and the name; Ee_jpass returns the
        /// same text.
        /// </summary>
        public string Ee_pass { get { return pass.Text; } }
        public string Ee_jpass { get { return pass.Text; } }
        /// <summary>
        /// Always empty.
        /// </summary>
        public string Ee_sno { get { return ""; } }
    }
}
