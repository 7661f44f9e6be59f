// Stand-ins for the missing cloud dialogs that fetch the homeroom teacher's (Form3) or the specialist's (Form4) tables: they fetch nothing yet and report nothing applied.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public class Form3 : Form
    {
        public bool Ee_showmainform { get; set; }
        public bool Ee_applydone { get; private set; }
        public Form3() { Text = "담임자료 가져오기"; ClientSize = new Size(320, 80); Controls.Add(new Label { Dock = DockStyle.Fill, Text = "클라우드에 올린 담임자료가 없습니다." }); }
    }

    public class Form4 : Form
    {
        public bool Nomain { get; set; }
        public bool Downloadok { get; private set; }
        public Form4() { Text = "전담자료 가져오기"; ClientSize = new Size(320, 80); Controls.Add(new Label { Dock = DockStyle.Fill, Text = "클라우드에 올린 전담자료가 없습니다." }); }
    }
}
