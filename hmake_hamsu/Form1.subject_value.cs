/*
 * Opens an HWP file in the control and refreshes the title and bookmarks for it.
 */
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
        void open_hwpfile(string fname)
        {
            // An empty name leaves the current document and state untouched.
            if (fname == "")
                return;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // The stored path is what set_htext, the backup and the uploads read, so it is set
            // before Open.
            if(open_gy_pathfilename != fname)
                open_gy_pathfilename = fname;

            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(open_gy_pathfilename);
            
            set_htext();

            load_sm_bookmark();

            axHwpCtrl1.Focus();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        
    }
}
