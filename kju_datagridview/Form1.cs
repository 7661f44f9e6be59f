// The grid helper form (kju_datagridview.Form1): 006 only makes one; nothing of it is used.
using System.Windows.Forms;

namespace dravalio.kju_datagridview
{
    public class Form1 : Form
    {
        public Form1(int cc) { }
    }
}
