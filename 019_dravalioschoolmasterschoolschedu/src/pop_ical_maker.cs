// Stand-in for the missing iCalendar export dialog: the server has no events-by-period script, so it gives nothing to export.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_ical_maker : Form
    {
        public pop_ical_maker()
        {
            ss_dlg.Lay(this, "iCalendar 저장", "닫 기", null).DialogResult = DialogResult.Cancel;
        }

        public string Ee_haksno { get; set; }
        public Dictionary<string, string> Ee_group_user { get; set; }
        public string Ee_name { get; set; }
        public string Aa_hakyun { get; set; }
        public string Ee_jj { get { return "0"; } }
        public List<string> Ee_nae { get; } = new List<string>();
    }
}
