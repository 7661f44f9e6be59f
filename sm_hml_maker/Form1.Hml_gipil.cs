/*
 * Forwards the subject and save file name to the three-argument overload, passing false.
 */
using System.Windows.Forms;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        public void make_hml_jundam_gipil(string subj, string savefilename)
        {
            make_hml_jundam_gipil(subj, savefilename, false);
        }
    }
}
