// The planned-hours window's helper: only the check the event planner calls after merging grades' planned hours.
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.gsisumain
{
    public class Form1 : Form
    {
        public Form1(int anyok, Point p_location, Size p_size) { }

        /// <summary>Checks the merged areas' hours in gsisup.mdb; the rules of this check are not known, so nothing is changed.</summary>
        public void check_youngyuk_sisu(OleDbConnection Conn) { }
    }
}
