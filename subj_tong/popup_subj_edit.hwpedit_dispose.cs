/*
 * Runs when the HWP edit button is clicked: the form hides, opens a pop_edit_hwp dialog seeded
 * with the term and year, and reads its results back. If the dialog returns a non-empty Ee_nn, the
 * database is backed up for undo and the returned info is passed to load_tonghap_jujae_nae_do. On
 * success, it shows apply_alldata.Form1(508), reloads the subject data and reselects the matching
 * comboBox1 item. Dispose releases the components container, then the base form.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.apply_alldata;

namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        private void button_hwpedit_Click(object sender, EventArgs e)
        {
            string str1 = this.comboBox1.Text;
            string str2 = "";
            Cursor.Current = Cursors.WaitCursor;
            string ee_ano = "";
            if (str2 != "")
                ee_ano = this.anoc;
            // The form stays hidden while the modal dialog runs, and it is shown again afterward
            // whatever the dialog returned.
            this.Visible = false;
            pop_edit_hwp popEditHwp = new pop_edit_hwp()
            {
                Ee_ano = ee_ano,
                Ee_hakgi = this.get_hakgi(),
                Ee_ayear = this.ayear
            };
            Cursor.Current = Cursors.Default;
            int num1 = (int) ((Form) popEditHwp).ShowDialog();
            string ee_nn1 = popEditHwp.Ee_nn;
            string ee_hakgi = popEditHwp.Ee_hakgi;
            string ee_nn2 = popEditHwp.Ee_nn;
            string ee_info = popEditHwp.Ee_info;
            this.Visible = true;
            List<string> stringList1 = new List<string>();
            List<string> stringList2 = new List<string>();
            // These two lists run in parallel, so the single key "1" is paired with the info
            // string the dialog returned.
            stringList1.Add("1");
            stringList2.Add(ee_info);
            // An empty Ee_nn leaves nothing to apply, so no backup or load takes place.
            if (ee_nn1 != "")
            {
                // The backup is taken before the load so the change can be undone.
                this.backup_db_undoredo();
                if (this.load_tonghap_jujae_nae_do(ee_hakgi, ee_nn2, stringList1, stringList2))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    int num2 = (int) new dravalio.schoolmaster.apply_alldata.Form1(508).ShowDialog();
                    // stok stays false while comboBox1 and bigTitleAnoList are cleared and
                    // rebuilt, and it is set back to true afterward.
                    this.stok = false;
                    this.anoc = "";
                    this.comboBox1.Items.Clear();
                    this.bigTitleAnoList.Clear();
                    // Only the first character of comboBox2's text is passed; an empty text would
                    // throw here.
                    this.load_data_sj(this.comboBox2.Text[0].ToString(), true);
                    this.get_all_subj_junggam();
                    this.stok = true;
                    try
                    {
                        // ee_info is "0" + term + sep + title + ...: "01학기" + sep + "봄" becomes "1학기 - 봄".
                        string[] strArray = stringList2[0].Split(new char[1]
                        {
                            '\x30EC'
                        });
                        // TrimStart removes every leading zero. If no item matches, IndexOf
                        // returns -1 and the current selection is kept.
                        int index = this.comboBox1.Items.IndexOf((object) (strArray[0].TrimStart(new char[1]
                        {
                            '0'
                        }) + " - " + strArray[1]));
                        if (index != -1)
                            this.comboBox1.SelectedIndex = index;
                    }
                    catch
                    {
                        // If Split yields fewer than two parts, strArray[1] throws, and the code
                        // falls back to the first item when there is one.
                        if (this.comboBox1.Items.Count > 0)
                            this.comboBox1.SelectedIndex = 0;
                    }
                    Cursor.Current = Cursors.Default;
                    this.dataGridView2.Focus();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }
    }
}
