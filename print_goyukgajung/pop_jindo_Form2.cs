// Options of the all-subject progress table (printhml.ini [set] nusisu, [printform] monh_sjallweek) and, for 018's disclosure file, its layout.
using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public partial class pop_jindo_Form2 : Form
    {
        public pop_jindo_Form2()
        {
            InitializeComponent();
        }
        /// <summary>Shows the monthly school-event option (weekly table).</summary>
        public bool Ee_view_mhangsa { set { checkBox_mhangsa.Visible = value; } }
        /// <summary>Shows the layout choice read back by Ee_jj.</summary>
        public bool Ee_view_jj { set { groupBox_jj.Visible = value; } }
        /// <summary>"0": all-subject table, "1": one page a semester.</summary>
        public string Ee_jj { get { return radioButton_jj1.Checked ? "1" : "0"; } }

        private void pop_jindo_Form2_Load(object sender, EventArgs e)
        {
            checkBox_nusisu.Checked = inicls.IniControl.getIni(".\\printhml.ini", "set", "nusisu") == "1";
            checkBox_mhangsa.Checked = inicls.IniControl.getIni(".\\printhml.ini", "printform", "monh_sjallweek") == "1";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            inicls.IniControl.setIni(".\\printhml.ini", "set", "nusisu", checkBox_nusisu.Checked ? "1" : "0");
            if (checkBox_mhangsa.Visible)
                inicls.IniControl.setIni(".\\printhml.ini", "printform", "monh_sjallweek", checkBox_mhangsa.Checked ? "1" : "0");
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
