// Stand-in for the missing duty record dialog: the layout of a record the server takes is unknown, so it only closes.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_add_bokmu : Form
    {
        public pop_add_bokmu()
        {
            ss_dlg.Lay(this, "복무 추가", "닫 기", null).DialogResult = DialogResult.Cancel;
        }

        public string Ee_writer { get; set; }
        public string Ee_haksno { get; set; }
        public string Ee_hakyundo { get; set; }
        public List<string> Ee_userlist { get; set; }
        public Dictionary<string, string> Ee_group_user { get; set; }
        public string Ee_gijun_yymmdd { get; set; }
        public string Ee_nae { get; set; }
    }
}
