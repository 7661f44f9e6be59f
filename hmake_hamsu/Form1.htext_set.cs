/*
 * Sets the window title from the cloud document name or from the open file's name and folder, then
 * pads it with a long run of spaces.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using System.Web;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;
using HWPCONTROLLib;
using AxHWPCONTROLLib;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.inicls;


namespace dravalio.schoolmaster.hmake_hamsu
{
    public partial class Form1 : Form
    {
        void set_htext()
        {
            if (webedit)
                this.Text = "클라우드 편집 《 " + w_text + " 》";
            else
            {
                string filename = Path.GetFileName(open_gy_pathfilename);
                string dirname = Path.GetFullPath(open_gy_pathfilename);
                dirname = Path.GetDirectoryName(dirname) + "\\";

                // htext_default gets the unpadded title, and only in local mode; in cloud mode it
                // keeps its earlier value.
                htext_default = this.Text = filename + " [" + dirname + "] - " + "스쿨마스터 교육과정편집";
            }
            string tt = "                                                                                                                                                                        .";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 5; i++)
            {
                sb.Append(tt);
            }
            // Appends five copies of the space run, each ending in a dot, then an exclamation
            // mark.
            this.Text = this.Text + sb.ToString() + "!";
        }
    }
}
