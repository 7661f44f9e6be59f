// Stand-in for the missing settings dialog: only its way to the special-room types.
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_setting : Form
    {
        public pop_setting()
        {
            Button tb = ss_dlg.Lay(this, "환경 설정", "특별실 설정", "닫 기");
            tb.Click += (s, e) => Ee_donejj = "tb";
        }

        public string Ee_user { get; set; }
        public string Ee_hak_sno { get; set; }
        public string Ee_user_sno { get; set; }
        public string Ee_user_amh { get; set; }
        public string Ee_hakyundo { get; set; }
        public string Ee_user_color { get; set; }
        public string Ee_port { get; set; }
        public bool Ee_portok { get; set; }
        public string Ee_donejj { get; private set; } = "";
        public bool Ee_update_direct { get { return false; } }
        public bool Ea_changed_haksetting { get { return false; } }
        public bool Ea_changed_userbibun { get { return false; } }
        public bool Ea_changed_webdb { get { return false; } }
    }
}
