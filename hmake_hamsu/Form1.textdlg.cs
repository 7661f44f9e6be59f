/*
 * Button handlers that call this form's document routines, plus the message helper used by the
 * save routines. button4 reopens the current file, button3 inserts content at the "#ggg1#" marker,
 * and button1 saves with a two-subject list. Buttons 2, 5, 6 and 7 do nothing. show_popup_message
 * builds a kjuclass.Form1 dialog, shows it modally and disposes it; savefile uses it to report
 * success or failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Mail;
using System.Web;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Drawing;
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
        private void button4_Click(object sender, EventArgs e)
        {
            // The path equals open_gy_pathfilename, so open_hwpfile leaves the field as it is but
            // still registers the module, opens the file again and refreshes the title and
            // bookmarks.
            open_hwpfile(open_gy_pathfilename);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            inssert_yangsik_to_gybook("#ggg1#");
        }

        private void button7_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Modal message with an icon, placed by this form's position; the reply is ignored.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 ss = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.LeftTop)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult dr = ss.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after the reply returns.
            ss.Dispose();
        }

        /// <summary>
        /// Saves with a fixed subject list of 국어 and 수학 and default options.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            List<string> aa = new List<string>();
            aa.Add("국어");
            aa.Add("수학");

            save_sisucheck_jindo_nal_hml_selectedsubj_f_hwpctrl(aa, 1, null, false, false, "", false, "", "", "");
        }

        private void button5_Click(object sender, EventArgs e)
        {
            


        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button6_Click(object sender, EventArgs e)
        {
        }
    }
}
