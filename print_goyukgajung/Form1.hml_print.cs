/*
 * Print-related buttons and menu items on the main form each hand the current year in ayearr to
 * another form that builds the output. The hml_prt flag picks the route: sm_hml_maker.Form1 when
 * set, and otherwise simple_hy.Form1 or a context menu. Several handlers first show a selection
 * dialog and go on only when it returns OK or yields a non-empty value. The file also writes one
 * checkbox's state to printhml.ini and disposes the designer components.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public partial class Form1 : Form
    {
        #region HML_PRINT
        private void button12_MouseUp(object sender, MouseEventArgs e)
        {
            if (hml_prt)
            {
                sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1(1);
                f1.h_subj_sisu2(ayearr, "0");
            }
            else
            {
                Button a = (Button)sender;
                // Places the context menu 7 pixels right of and 15 pixels above the mouse-up
                // point, relative to the button.
                Point p = new Point(e.X + 7, e.Y - 15);
                contextMenuStrip7.Show(a, p);
            }
        }

        private void 우리반ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            gc_sisupo_my2();
        }

        private void 동학년ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Blocks the same-grade output with a message when gaein is set, before any other
            // work.
            if (gaein == true)
            {
                MessageBox.Show("개인사용자는 본 기능은 지원되지 않습니다.");
                return;
            }
            gc_sisupo_dong2();
        }
        #endregion

        private void button13_Click(object sender, EventArgs e)
        {
            pop_jindo_Form2 f1 = new pop_jindo_Form2();
            f1.Ee_view_mhangsa = true;
            // Nothing happens unless the dialog returns OK.
            if (f1.ShowDialog() == DialogResult.OK)
            {
                if (hml_prt)
                {
                    sm_hml_maker.Form1 f3 = new sm_hml_maker.Form1(1);
                    f3.h_sjjindo_allsubj_allweek(ayearr, "0");
                }
                else
                {
                    simple_hy.Form1 f4 = new simple_hy.Form1("sjaweek")
                    {
                        Text = "전교과 진도표(주별)",
                        Pjj_arg_hakgi = "0",
                        Pjj_arg_year = ayearr
                    };
                    f4.ShowDialog();
                    // The form is disposed here because closing a form shown with ShowDialog does
                    // not dispose it.
                    f4.Dispose();
                }
            }
        }

        private void button14_Click(object sender, EventArgs e)
        {
            subj_tong.pop_print f1 = new subj_tong.pop_print();
            f1.ShowDialog();
        }

        private void button16_Click(object sender, EventArgs e)
        {
            string gg = "";
            pop_jujae_hakgisisu_Form f1 = new pop_jujae_hakgisisu_Form();
            if (f1.ShowDialog() == DialogResult.OK)
            {
                gg = f1.Ee_jj;
            }
            // gg stays empty when the dialog is cancelled or Ee_jj is empty, so neither route
            // runs.
            if (gg != "")
            {
                if (hml_prt)
                {
                    sm_hml_maker.Form1 f2 = new sm_hml_maker.Form1(1);
                    f2.hml_jujaea_hakgi_sisu(ayearr, "", gg, "");
                }
                else
                {
                    simple_hy.Form1 f3 = new simple_hy.Form1();
                    // The form is shown modelessly before p_jujaea_hakgi_sisu is called on it.
                    f3.Show();
                    f3.p_jujaea_hakgi_sisu(ayearr, "", gg, "");
                }
            }
        }
        private void hml_prt_jungbogongsi(string hakgi)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<string> chked = new List<string>();
            // Adds the label of each box in subj_checkbox1, whatever its Checked state, skipping
            // only "창체" and "통합".
            foreach (CheckBox c1 in subj_checkbox1)
            {
                string s1 = c1.Text;
                if (s1 != "창체" && s1 != "통합")
                {
                    chked.Add(s1);
                }
            }
            string nyear = ayearr;
            Cursor.Current = Cursors.Default;
            sm_hml_maker.Form1 f1 = new sm_hml_maker.Form1();
            f1.prt_suh_gongsi(chked, hakgi, nyear);
        }
        private void checkBox_nohak_Click(object sender, EventArgs e)
        {
            // A checked box writes "0" and an unchecked box writes "1" to the nohakgisisu key, in
            // the file's printform section.
            if (checkBox_nohak.Checked)
            {
                IniControl.setIni(".\\printhml.ini", "printform", "nohakgisisu", "0");
            }
            else
            {
                IniControl.setIni(".\\printhml.ini", "printform", "nohakgisisu", "1");
            }
        }

        /// <summary>
        /// Frees the designer's components only when disposing is true, then runs the base Form
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
