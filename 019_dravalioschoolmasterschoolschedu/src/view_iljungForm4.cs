// Stand-in for the missing event viewer: shows the record's fields, one a line.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class view_iljungForm4 : Form
    {
        readonly TextBox nae = new TextBox { Multiline = true, ReadOnly = true, Height = 240, ScrollBars = ScrollBars.Vertical };

        public view_iljungForm4()
        {
            ss_dlg.Lay(this, "내용 보기", "닫 기", null, "", nae);
        }

        public string Ee_nn { set { nae.Text = value.Replace("レ", "\r\n"); } }
        public string Ee_hakyundo { get; set; }
        public string Ee_hak_sno { get; set; }
        public string Ee_name { get; set; }
        public bool Ee_load_reply { get; set; }
        public List<string> Ee_reply_all { get; set; }
        public List<string> Ee_reply_sno { get; set; }
        public bool Ee_changed { get { return false; } }
    }
}
