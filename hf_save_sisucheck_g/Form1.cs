// Stand-in for the horizontal school calendar (가로양식 학사일정표) of a grade: no part makes this document yet (014 makes the vertical one), so it makes none.
using System.Windows.Forms;

namespace dravalio.schoolmaster.hf_save_sisucheck_g
{
    public class Form1 : Form
    {
        public Form1(string ayear) { }
    }
}
