// Stand-in for the missing add/edit/copy event dialog: the layout of a record the server takes is unknown, so it only closes.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class Form_add_injung : Form
    {
        public Form_add_injung()
        {
            ss_dlg.Lay(this, "일정 추가", "닫 기", null).DialogResult = DialogResult.Cancel;
        }

        public Form_add_injung(int anyok)
        {
        }

        public string Ee_writer { get; set; }
        public string Ee_haksno { get; set; }
        public string Ee_hakyundo { get; set; }
        public List<string> Ee_userlist { get; set; }
        public Dictionary<string, string> Ee_group_user { get; set; }
        public List<string> Ee_bunryu_list { get; set; }
        public DateTime Ee_dt_maxdate { get; set; }
        public DateTime Ee_dt_mindate { get; set; }
        public string Ee_gijun_yymmdd { get; set; }
        public string Ee_nae { get; set; }
        public bool Ee_copy { get; set; }
        public string Ee_jj { get; private set; } = "";

        // The collection template of record dbsno; none is kept for it here.
        public string down_suhap_file(string yundo, string haksno, string dbsno)
        {
            return "";
        }
    }
}
