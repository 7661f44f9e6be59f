/*
 * Empty Windows form whose constructor only builds the designer-defined layout.
 */
using System.Windows.Forms;

namespace dravalio.schoolmaster.weekmain_hwp
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
