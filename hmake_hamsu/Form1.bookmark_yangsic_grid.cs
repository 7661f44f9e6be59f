/*
 * Manages named bookmarks in the embedded HWP editor (axHwpCtrl1) and fills the template grids
 * dataGridView_g1 and dataGridView_g2 from the hdb and hdbg tables. Bookmark lookups walk the
 * editor's control chain from HeadCtrl through Next and match "bokm" controls by the Name inside
 * their CtrlData set. Every add, rename, delete, undo and redo ends with load_sm_bookmark, so the
 * list grid is rebuilt after each document change. load_yangsic_gridview_nae expands each template
 * row by year, semester and subject through input_subj_yangsic, then mirrors the g1 grid into the
 * parallel g1_yangsic_* lists. set_yangsic_color_ingridview then marks rows whose ids appear in
 * the sm_yangsic_flist_* lists; the shared fields ayear, ayear2 and the hakja_* flags drive both
 * the grids and those ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        /// <summary>
        /// Adds a bookmark at the caret after asking the user for its name. The text up to the line
        /// end is copied to the clipboard before the name dialog opens. The bookmark goes in
        /// wherever the caret sits after the second MovePos. The dialog receives the current
        /// sm_bookmark list through Bmarklist. On OK, a successful insert rebuilds the list grid
        /// and a failed one shows a warning popup. Cancel inserts nothing.
        /// </summary>
        private void set_sm_bookmark()
        {
            axHwpCtrl1.MovePos(22);
            axHwpCtrl1.Run("MoveSelLineEnd");
            axHwpCtrl1.Run("Copy");
            axHwpCtrl1.MovePos(22);

            pop_bookmarknae f2 = new pop_bookmarknae();
            f2.Bmarklist = sm_bookmark;

            if (f2.ShowDialog() == DialogResult.OK)
            {
                string nae = f2.Nae;
                if (insert_smboomark(nae) == true)
                {
                    load_sm_bookmark();
                }
                else
                {
                    show_popup_message("바로가기를 입력하는 데 실패했습니다.", kjuclass.Form1.image_selection.Warning);
                }
            }
            // Runs on every path, including Cancel, so keyboard focus goes back to the document
            // after the modal dialog closes.
            axHwpCtrl1.Focus();
        }

        private bool insert_smboomark(string bmarkname)
        {
            // Overload that targets the main editor. The second overload lets the same action run
            // against another AxHwpCtrl instance.
            return insert_smboomark(bmarkname, axHwpCtrl1);
        }

        private bool insert_smboomark(string bmarkname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Runs the editor's "Bookmark" action with Type 0 and Command 0 at the current caret.
            // The result is true only when Execute returns 1; any other return value gives false
            // and shows no message.
            HWPCONTROLLib.DHwpAction Act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("Bookmark");
            HWPCONTROLLib.DHwpParameterSet ParSet = (HWPCONTROLLib.DHwpParameterSet)Act.CreateSet();
            ParSet.SetItem("Type", 0);
            ParSet.SetItem("Name", bmarkname);
            ParSet.SetItem("Command", 0);

            if (Act.Execute(ParSet) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool insert_smboomark_block(string bmarkname)
        {
            return insert_smboomark_block(bmarkname, axHwpCtrl1);
        }

        /// <summary>
        /// Same as insert_smboomark except that the parameter set carries Type 1. The success rule
        /// is the same: Execute must return 1.
        /// </summary>
        private bool insert_smboomark_block(string bmarkname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction Act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("Bookmark");
            HWPCONTROLLib.DHwpParameterSet ParSet = (HWPCONTROLLib.DHwpParameterSet)Act.CreateSet();
            ParSet.SetItem("Type", 1);
            ParSet.SetItem("Name", bmarkname);
            ParSet.SetItem("Command", 0);

            if (Act.Execute(ParSet) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Dispatches clicks on the bookmark list grid. A header click (RowIndex -1) calls
        /// set_heid_gotomenu. A click on row 0 starts adding a new bookmark. Exceptions from either
        /// handler are swallowed and the method returns. Other rows act on the row of the first
        /// selected cell, which is not taken from e.RowIndex. A left click jumps to the bookmark
        /// named in column 1. A right click opens the edit/delete context menu.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex == -1)
                {
                    set_heid_gotomenu();
                    return;
                }
            }
            catch { }

            try
            {
                if (e.RowIndex == 0)
                {
                    set_sm_bookmark();
                    return;
                }
            }
            catch { }

            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }
            // The row comes from the selection rather than from the event. The grid's own
            // selection update is what ties this to the clicked row.
            int row_index = dataGridView1.SelectedCells[0].RowIndex;
            if (row_index < 0)
            {
                return;
            }

            string nae = "";
            try
            {
                // A null cell makes ToString throw; the catch leaves nae as "", and the check
                // below then returns without acting.
                nae = dataGridView1[1, row_index].Value.ToString();
            }
            catch { }

            if (nae == "")
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                goto_bookmark(nae);
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Row 0 is the "add" entry, so the context menu is offered only for real bookmark
                // rows (index 1 and above).
                if (row_index >= 1)
                {
                    // Opens the menu 5 px to the right of and 15 px above the screen cursor
                    // position.
                    Point p1 = new Point(Control.MousePosition.X + 5, Control.MousePosition.Y - 15);
                    contextMenuStrip1.Show(p1);
                }
            }
        }

        private void goto_bookmark(string bmarkname)
        {
            // Jumps to the bookmark and then scrolls up twice by default, so a couple of lines
            // above the target stay visible.
            goto_bookmark(bmarkname, 2);
        }

        /// <summary>
        /// Walks the control list from HeadCtrl and stops at the first "bokm" control whose
        /// CtrlData Name equals bmarkname. It sets the caret to that control's anchor, applies
        /// MovePos(27), and then runs MoveScrollUp scrollupnum times. When no name matches, the
        /// loop simply ends and no message appears. The not-found popup appears only when a COM
        /// call throws during the walk.
        /// </summary>
        private void goto_bookmark(string bmarkname, int scrollupnum)
        {
            try
            {
                HWPCONTROLLib.DHwpCtrlCode ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl1.HeadCtrl;
                while (ctrl != null)
                {
                    if (ctrl.ctrlid == "bokm")
                    {
                        HWPCONTROLLib.DHwpParameterSet anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        if (anchor.ItemExist("CtrlData"))
                        {
                            // Names are compared exactly with ==, so matching is case-sensitive.
                            // When several bookmarks share a name, only the first in document
                            // order is used.
                            if ((string)((HWPCONTROLLib.DHwpParameterSet)anchor.Item("CtrlData")).Item("Name") == bmarkname)
                            {
                                anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.GetAnchorPos(0);
                                axHwpCtrl1.SetPosBySet((object)anchor);
                                axHwpCtrl1.MovePos(27);
                                for (int i = 0; i < scrollupnum; i++)
                                {
                                    axHwpCtrl1.Run("MoveScrollUp");
                                }
                                
                                axHwpCtrl1.Focus();

                                break;
                            }
                        }
                    }
                    // Advances to the next control; the loop ends when Next returns null.
                    ctrl = (HWPCONTROLLib.DHwpCtrlCode)ctrl.Next;
                }
            }
            catch
            {
                show_popup_message("지정한 위치를 찾지 못했습니다.", kjuclass.Form1.image_selection.Information);
            }
        }

        /// <summary>
        /// Jumps by running the "Bookmark" action with Command 1 instead of walking controls. An
        /// Execute result of 1 means success and only refocuses the editor. Any other result shows
        /// the not-found popup.
        /// </summary>
        private void goto_bookmark2(string bmarkname)
        {
            HWPCONTROLLib.DHwpAction Act = (HWPCONTROLLib.DHwpAction)axHwpCtrl1.CreateAction("Bookmark");
            HWPCONTROLLib.DHwpParameterSet ParSet = (HWPCONTROLLib.DHwpParameterSet)Act.CreateSet();
            ParSet.SetItem("Type", 0);
            ParSet.SetItem("Name", bmarkname);
            ParSet.SetItem("Command", 1);

            if (Act.Execute(ParSet) == 1)
            {
                axHwpCtrl1.Focus();
            }
            else
            {
                show_popup_message("지정한 위치를 찾지 못했습니다.", kjuclass.Form1.image_selection.Information);
            }
        }

        private bool dell_bookmark(string bmarkname, bool show_failmessage)
        {
            return dell_bookmark(bmarkname, show_failmessage, axHwpCtrl1);
        }

        /// <summary>
        /// Removes the first "bokm" control whose CtrlData Name matches and returns true. Later
        /// bookmarks with the same name are left in place. If nothing matches, or any COM call
        /// throws, it returns false. In that case the failure popup appears only when
        /// show_failmessage is true, so callers can run it silently.
        /// </summary>
        private bool dell_bookmark(string bmarkname, bool show_failmessage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                HWPCONTROLLib.DHwpCtrlCode ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl;
                while (ctrl != null)
                {
                    if (ctrl.ctrlid == "bokm")
                    {
                        HWPCONTROLLib.DHwpParameterSet anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        if (anchor.ItemExist("CtrlData"))
                        {
                            if ((string)((HWPCONTROLLib.DHwpParameterSet)anchor.Item("CtrlData")).Item("Name") == bmarkname)
                            {
                                anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.GetAnchorPos(0);
                                // The control is removed directly with DeleteCtrl, so the caret is
                                // not moved to the bookmark before deletion.
                                axHwpCtrl.DeleteCtrl(ctrl);
                                return true;
                            }
                        }
                    }
                    ctrl = (HWPCONTROLLib.DHwpCtrlCode)ctrl.Next;
                }

                if (show_failmessage == true)
                {
                    show_popup_message("바로가기를 삭제하는 데 실패했습니다.", kjuclass.Form1.image_selection.Information);
                }
                return false;
            }
            catch
            {
                if (show_failmessage == true)
                {
                    show_popup_message("바로가기를 삭제하는 데 실패했습니다.", kjuclass.Form1.image_selection.Information);
                }
                return false;
            }
        }

        /// <summary>
        /// Renames a bookmark by deleting it and inserting a new one at the same place. The caret
        /// is moved to the old bookmark's anchor before DeleteCtrl, and insert_smboomark then
        /// creates the new name at that caret. The result is therefore the result of that insert; a
        /// failed insert returns false without a popup. A missing name or an exception shows the
        /// edit-failed popup and returns false.
        /// </summary>
        private bool edit_bookmark(string bmarkname, string bmarkname_new)
        {
            try
            {
                bool success = false;
                HWPCONTROLLib.DHwpCtrlCode ctrl = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl1.HeadCtrl;
                while (ctrl != null)
                {
                    if (ctrl.ctrlid == "bokm")
                    {
                        HWPCONTROLLib.DHwpParameterSet anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.Properties;
                        if (anchor.ItemExist("CtrlData"))
                        {
                            if ((string)((HWPCONTROLLib.DHwpParameterSet)anchor.Item("CtrlData")).Item("Name") == bmarkname)
                            {
                                anchor = (HWPCONTROLLib.DHwpParameterSet)ctrl.GetAnchorPos(0);
                                // This step must come before DeleteCtrl. Once the control is
                                // deleted its anchor cannot be read, and the new bookmark would
                                // land wherever the caret was.
                                axHwpCtrl1.SetPosBySet((object)anchor);
                                axHwpCtrl1.DeleteCtrl(ctrl);
                                success = true;
                                break;
                            }
                        }
                    }
                    ctrl = (HWPCONTROLLib.DHwpCtrlCode)ctrl.Next;
                }

                if (success)
                {
                    // By this point the old bookmark is already gone. If this insert fails, the
                    // document is left with no bookmark under either name.
                    return insert_smboomark(bmarkname_new);
                }
                else
                {
                    show_popup_message("바로가기를 수정하는 데 실패했습니다.", kjuclass.Form1.image_selection.Information);
                    return false;
                }
            }
            catch
            {
                show_popup_message("바로가기를 수정하는 데 실패했습니다.", kjuclass.Form1.image_selection.Information);
                return false;
            }
        }


        /// <summary>
        /// Context-menu rename for the selected row. It reads the bookmark name from column 1 and
        /// pre-fills the name dialog through Nae_com. The list is rebuilt only when edit_bookmark
        /// reports success. An empty or unreadable name returns silently; an empty selection shows
        /// a prompt first.
        /// </summary>
        private void 수정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("먼저 수정할 항목을 선택해 주세요.", kjuclass.Form1.image_selection.Information);
                return;
            }
            int row_index = dataGridView1.SelectedCells[0].RowIndex;
            if (row_index < 0)
            {
                return;
            }

            string nae = "";
            try
            {
                nae = dataGridView1[1, row_index].Value.ToString();
            }
            catch { }

            if (nae == "")
            {
                return;
            }

            pop_bookmarknae f2 = new pop_bookmarknae();
            f2.Nae_com = nae;

            if (f2.ShowDialog() == DialogResult.OK)
            {
                string nae_new = f2.Nae;
                if (edit_bookmark(nae, nae_new) == true)
                {
                    load_sm_bookmark();
                }
            }
        }

        /// <summary>
        /// Context-menu delete for the selected row. Column 0 supplies the text shown in the
        /// confirmation. Column 1 supplies the actual bookmark name passed to dell_bookmark. Only
        /// the Yes button continues, and a successful delete rebuilds the list and refocuses the
        /// editor.
        /// </summary>
        private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                show_popup_message("먼저 삭제할 항목을 선택해 주세요.", kjuclass.Form1.image_selection.Information);
                return;
            }
            int row_index = dataGridView1.SelectedCells[0].RowIndex;
            if (row_index < 0)
            {
                return;
            }

            string nae = "";
            try
            {
                nae = dataGridView1[0, row_index].Value.ToString();
            }
            catch { }

            if (nae == "")
            {
                return;
            }

            // Shortens long labels for the question text. A label of 20 characters keeps its first
            // 13 and gains "...", giving 16 characters in total. Labels of exactly 15 characters
            // are shown whole.
            if (nae.Length > 15)
            {
                nae = nae.Substring(0, 13) + "...";
            }

            // Builds a three-button custom message box with a question icon, positioned using this
            // form's location and size.
            kjuclass.Form1 f2 = new kjuclass.Form1(2, true, "『" + nae + "』바로가기를 삭제할까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);
            f2.kju_margin_x = 20;
            f2.kju_image_view = true;
            f2.kju_image_size = new Size(40, 40);
            f2.kju_image = kjuclass.Form1.image_selection.Question;
            f2.kju_Parent_location = this.Location;
            f2.kju_Parent_size = this.Size;
            f2.kju_X_move = -10;

            DialogResult dr = f2.ShowDialog();
            switch (dr)
            {
                case DialogResult.Yes:
                    break;
                case DialogResult.No:
                    return;
                case DialogResult.Cancel:
                    return;
            }
            f2.Dispose();
            string BookmarkName = "";
            try
            {
                // Any exception from reading the cell or deleting is swallowed here. dell_bookmark
                // already shows its own failure popup because it is called with true.
                BookmarkName = dataGridView1[1, row_index].Value.ToString();
                if (BookmarkName != "")
                {
                    if (dell_bookmark(BookmarkName, true) == true)
                    {
                        load_sm_bookmark();
                        axHwpCtrl1.Focus();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gives the hovered button keyboard focus; leaving the button hands focus back to the
        /// editor.
        /// </summary>
        private void button_g1_MouseEnter(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            bt.Focus();
        }

        private void button_g1_MouseLeave(object sender, EventArgs e)
        {
            axHwpCtrl1.Focus();
            Button bt = (Button)sender;
            // Buttons whose name contains "_g" keep their colour. Other buttons return to the
            // system colour unless they are Khaki, the colour this file also uses to mark
            // highlighted grid rows.
            if (bt.Name.Contains("_g") == false)
            {
                if (bt.BackColor != Color.Khaki)
                {
                    bt.BackColor = SystemColors.Control;
                }
            }
        }

        private void flowLayoutPanel1_MouseLeave(object sender, EventArgs e)
        {
            axHwpCtrl1.Focus();
        }

        /// <summary>
        /// Toggles the grid group that belongs to the clicked group button.
        /// </summary>
        private void button_g1_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            set_containbutton(bt);
        }

        /// <summary>
        /// Toggles one group of grids. The group key is the second underscore part of the button
        /// name: "button_g1" gives "_g1". Every DataGridView in panel1 whose name contains that key
        /// is shown or hidden. The button's Tag holds the state: "0" means hidden and is flipped to
        /// "1" with the minus image, and "1" is flipped back to "0" with the plus image. The images
        /// are loaded from the relative "imag" folder, so the working directory matters.
        /// </summary>
        private void set_containbutton(Button bt)
        {
            string expname = "_" + bt.Name.Split('_')[1];

            bool set_visiable = false;
            if (bt.Tag.ToString() == "0")
            {
                set_visiable = true;
            }
            foreach (Control C in panel1.Controls)
            {
                try
                {
                    if (C.GetType() == typeof(DataGridView))
                    {
                        if (C.Name.Contains(expname))
                        {
                            C.Visible = set_visiable;
                        }
                    }
                }
                catch { }
            }

            if (set_visiable)
            {
                bt.Image = Image.FromFile("imag\\minus");
                bt.Tag = "1";
            }
            else
            {
                bt.Image = Image.FromFile("imag\\plus");
                bt.Tag = "0";
            }
        }

        /// <summary>
        /// Calls the toggle once per group button. Each group is therefore flipped, not forced to
        /// one state.
        /// </summary>
        private void sett_all_containbutton()
        {
            foreach (Button C in container_buttons)
            {
                set_containbutton(C);
            }
        }

        /// <summary>
        /// Rebuilds container_buttons from the Buttons in panel1 whose second underscore part
        /// starts with 'g'. For example, "button_g2" is included and "button_x" is not. A name with
        /// an empty second part makes the indexing throw, and that button is skipped through the
        /// catch. The list is cleared first, so repeated calls do not collect duplicates.
        /// </summary>
        private void set_containerbutton_list()
        {
            container_buttons.Clear();
            foreach (Control C in panel1.Controls)
            {
                try
                {
                    if (C.GetType() == typeof(Button))
                    {
                        string[] nae_2 = C.Name.Split('_');
                        if (nae_2.Length >= 2)
                        {
                            if (nae_2[1][0].ToString() == "g")
                            {
                                container_buttons.Add((Button)C);
                            }
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Sets the hakja_* flags used when g1 subject rows are expanded. It skips everything when
        /// ayear is "0". Otherwise it asks g_siilsu_get for four counts for the year. Indexes 0 and
        /// 1 feed the A and B flags for semester 1, and indexes 2 and 3 feed the same flags for
        /// semester 2. A count above zero sets its flag. This method only ever sets flags to true
        /// and never clears them.
        /// </summary>
        private void set_hakja_psisu()
        {
            if (ayear == "0")
            {
                return;
            }

            dravalio.schoolmaster.g_siilsu_get.Form1 f1 = new g_siilsu_get.Form1(1);
            int[] figure = f1.hakgi_hakja_sisu2(this.ayear);
            if (figure[0] > 0)
            {
                hakja_a_1 = true;
            }
            if (figure[1] > 0)
            {
                hakja_b_1 = true;
            }
            if (figure[2] > 0)
            {
                hakja_a_2 = true;
            }
            if (figure[3] > 0)
            {
                hakja_b_2 = true;
            }
        }

        /// <summary>
        /// Reloads every grid.
        /// </summary>
        private void load_yangsic_gridview_nae()
        {
            load_yangsic_gridview_nae("");
        }

        /// <summary>
        /// jj selects what to reload: "" means all grids, and "g1", "g2" or "g3" means just that
        /// grid. A database connection is opened only for "", "g1" and "g2". The edit_no_* lists
        /// are filled on the first such call and then gated by edit_load_yangsic_jj. The g3 grid is
        /// loaded by load_yangsic_g3 after this connection is closed. Tooltips are set last, once
        /// the grids are populated.
        /// </summary>
        private void load_yangsic_gridview_nae(string jj)
        {
            set_hakja_psisu();
            OleDbConnection con_h = new OleDbConnection(ConStrh);

            if (jj == "" || jj == "g1" || jj == "g2")
            {
                con_h.Open();


                if (edit_load_yangsic_jj == false)
                {
                    load_edit_no_yangsic(con_h);
                }
            }

            // Per-year column name. For example, ayear2 "3" reads column y3, while the checkbox
            // can switch to y8 or y7.
            string py = "y" + ayear2;

            if (jj == "" || jj == "g1")
            {
                dataGridView_g1.Rows.Clear();
                string[] sn;

                string InsertString = "";
                // Reader indexes used below: 0 yname, 1 pjj, 2 yid, 3 sul, 4 the year column, 5
                // hakgi, 6 allyear, 7 sub, 8 subt, 9 subc, 10 fname, 11 myy, 12 ha. Only rows with
                // vy '1' and a non-empty yname are read, ordered by sun and then yname.
                string cupdate_db = "Select yname, pjj, yid, sul, " + py + ", hakgi, allyear, sub, subt, subc, fname, myy, ha From hdb Where vy = '1' and yname <> '' order by sun, yname";
                OleDbCommand comm = new OleDbCommand(cupdate_db, con_h);
                OleDbDataReader reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    bool show_all_years = false;
                    // A myy value of "0" makes the template year-independent. Its ids then drop
                    // the "@year" part for the "0" year and for the current ayear.
                    string myy = reader[11].ToString();
                    if (myy == "0")
                    {
                        show_all_years = true;
                    }

                    string dbfname = reader[10].ToString();
                    bool jundam_sugang = false;
                    string subject_haed = reader[12].ToString();
                    if (subject_haed == "1")
                    {
                        jundam_sugang = true;
                    }

                    string openfile = Path.Combine("hdb", dbfname);

                    InsertString = reader[0].ToString();
                    string yy = reader[4].ToString();
                    string aay = reader[6].ToString();
                    string hg = reader[5].ToString();
                    string subs = reader[7].ToString();
                    string pjjc = reader[2].ToString();

                    // The year column holds a comma list of years, and each entry becomes its own
                    // set of rows. For example, "1,2" produces rows "name-1학년" and "name-2학년". A
                    // value of "9" empties the list, so that template produces no rows at all.
                    sn = yy.Split(',');
                    List<string> snl = new List<string>(sn);

                    if (yy == "9")
                    {
                        snl.Clear();
                    }

                    foreach (string s in snl)
                    {
                        string syear = s;
                        string namew = InsertString + "-" + s + "학년";
                        // Year "0" is shown as the bare name when allyear is "0"; otherwise it
                        // gets the "-전학년" suffix. For a year-independent template (myy "0"), syear
                        // is blanked so get_yid omits the year.
                        if (s == "0")
                        {
                            if (aay == "0")
                            {
                                namew = InsertString;
                            }
                            else
                            {
                                namew = InsertString + "-전학년";
                            }
                            if (show_all_years)
                            {
                                syear = "";
                            }
                        }
                        else if (s == "")
                        {
                            namew = InsertString;
                        }
                        else if (s == ayear && show_all_years)
                        {
                            namew = InsertString;
                            syear = "";
                        }

                        string openfile_2 = openfile;
                        // Per-year files append the loop year. For example, "hdb\\abc" with s "2"
                        // becomes "hdb\\abc2".
                        if (jundam_sugang)
                        {
                            openfile_2 = openfile_2 + s;
                        }
                        // hakgi decides how many rows each year yields. "" gives one row with no
                        // semester. "1" or "2" gives that semester only. "3" gives both semesters.
                        // "0" gives three rows: -연간, -1학기 and -2학기. For yid "Y1", year "2" and
                        // hakgi "1", the id becomes "Y1@2^1".
                        if (hg == "")
                        {
                            input_subj_yangsic(subs, reader[8].ToString(), reader[9].ToString(), namew, reader[3].ToString(), get_yid(pjjc, syear, ""), openfile_2, reader[1].ToString(), namew, InsertString, s, "");
                        }
                        if (hg == "0")
                        {
                            input_subj_yangsic(subs, reader[8].ToString(), reader[9].ToString(), namew + "-연간", reader[3].ToString(), get_yid(pjjc, syear, "0"), openfile_2, reader[1].ToString(), namew + "-연간", InsertString, s, "0");
                        }
                        if (hg == "1" || hg == "3" || hg == "0")
                        {
                            input_subj_yangsic(subs, reader[8].ToString(), reader[9].ToString(), namew + "-1학기", reader[3].ToString(), get_yid(pjjc, syear, "1"), openfile_2, reader[1].ToString(), namew + "-1학기", InsertString, s, "1");
                        }
                        if (hg == "2" || hg == "3" || hg == "0")
                        {
                            input_subj_yangsic(subs, reader[8].ToString(), reader[9].ToString(), namew + "-2학기", reader[3].ToString(), get_yid(pjjc, syear, "2"), openfile_2, reader[1].ToString(), namew + "-2학기", InsertString, s, "2");
                        }
                    }
                }
                reader.Close();
                try
                {
                    if (dataGridView_g1.Rows.Count > 0)
                    {
                        // Clears the grid's default selection of the first cell, so no row looks
                        // selected after loading.
                        dataGridView_g1[0, 0].Selected = false;
                    }
                }
                catch { }
                set_datagridview_auto_height(dataGridView_g1);
                // Must run after the g1 grid is filled, because it copies the grid's columns into
                // the g1_yangsic_* lists.
                input_gibon_list();
            }

            if (jj == "" || jj == "g2")
            {
                dataGridView_g2.Rows.Clear();
                // hdbg rows are chosen by the year column equal to '1', not by a year list, so
                // each template yields one row. Reader indexes used: 0 yname, 1 pjj, 2 yid, 3 sul,
                // 6 fname, 7 ha.
                string cupdate_db = "Select yname, pjj, yid, sul, allyear, myy, fname, ha From hdbg Where " + py + " = '1' and vy = '1' and yname <> ''";
                OleDbCommand comm = new OleDbCommand(cupdate_db, con_h);
                OleDbDataReader reader = comm.ExecuteReader();

                string InsertString = "";
                while (reader.Read())
                {
                    string dbfname = reader[6].ToString();
                    string subject_haed = reader[7].ToString();
                    string openfile = Path.Combine("hdbg", dbfname);
                    if (subject_haed == "1")
                    {
                        // Per-year files append ayear2 directly; for example, "hdbg\\abc" becomes
                        // "hdbg\\abc3".
                        openfile = openfile + ayear2;
                    }

                    InsertString = reader[0].ToString();
                    // Uses the same nine-column layout as g1 rows: name, sul, yid, file, pjj,
                    // name, name, year and semester. The year is ayear2 and the semester is fixed
                    // at "0".
                    dataGridView_g2.Rows.Add(InsertString, reader[3].ToString(), reader[2].ToString(), openfile, reader[1].ToString(), InsertString, InsertString, ayear2, "0");
                }
                reader.Close();

                try
                {
                    if (dataGridView_g2.Rows.Count > 0)
                    {
                        dataGridView_g2[0, 0].Selected = false;
                    }
                }
                catch { }
                set_datagridview_auto_height(dataGridView_g2);
            }

            if (con_h != null)
            {
                con_h.Close();
            }
            if (jj == "" || jj == "g3")
            {
                load_yangsic_g3();
            }

            if (jj == "" || jj == "g1")
            {
                // Column 1 holds the sul value. When it is non-empty, it is appended to the row
                // name after " ▶" as the tooltip.
                for (int i = 0; i < dataGridView_g1.Rows.Count; i++)
                {
                    string openfile = dataGridView_g1[1, i].Value.ToString();
                    if (openfile != "")
                    {
                        dataGridView_g1[0, i].ToolTipText = dataGridView_g1[0, i].Value.ToString() + " ▶" + openfile;
                    }
                }
            }
            if (jj == "" || jj == "g2")
            {
                for (int i = 0; i < dataGridView_g2.Rows.Count; i++)
                {
                    string openfile = dataGridView_g2[1, i].Value.ToString();
                    if (openfile != "")
                    {
                        dataGridView_g2[0, i].ToolTipText = dataGridView_g2[0, i].Value.ToString() + " ▶" + openfile;
                    }
                }
            }
            if (jj == "" || jj == "g3")
            {
                for (int i = 0; i < dataGridView_g3.Rows.Count; i++)
                {
                    string openfile = dataGridView_g3[1, i].Value.ToString();
                    if (openfile != "")
                    {
                        dataGridView_g3[0, i].ToolTipText = dataGridView_g3[0, i].Value.ToString() + " ▶" + openfile;
                    }
                }
            }
        }

        /// <summary>
        /// Reads every hdb row once and records the yid in edit_no_all, edit_no_nae or
        /// edit_no_tablehead for each flag column equal to "1". A single yid can land in several
        /// lists. The lists are appended to and not cleared here, and setting edit_load_yangsic_jj
        /// stops the next grid load from running this again.
        /// </summary>
        private void load_edit_no_yangsic(OleDbConnection Connhdb)
        {
            string cupdate_db = "Select yid, prenoall, prenonae, prenohead, prenot1, prenot0 From hdb";
            OleDbCommand comm = new OleDbCommand(cupdate_db, Connhdb);
            OleDbDataReader reader = comm.ExecuteReader();
            while (reader.Read())
            {
                if (reader[1].ToString() == "1")
                {
                    edit_no_all.Add(reader[0].ToString());
                }
                if (reader[2].ToString() == "1")
                {
                    edit_no_nae.Add(reader[0].ToString());
                }
                if (reader[3].ToString() == "1")
                {
                    edit_no_tablehead.Add(reader[0].ToString());
                }
            }
            reader.Close();

            edit_load_yangsic_jj = true;
        }

        /// <summary>
        /// Adds g1 rows for one template, year and semester. An empty sub adds one row with no
        /// subject. Otherwise a subject list is built in four steps: base subjects from sub,
        /// integrated subjects for years 1 and 2 from subt, activity entries from subc, and then an
        /// optional jundam filter. Each subject becomes a row named "name-subject" whose id gets
        /// "_" plus the subject's first character.
        /// </summary>
        private void input_subj_yangsic(string sub, string subt, string subc, string yname, string sul, string yid, string fname, string pjj, string namew, string namew2, string syear, string hakgi)
        {
            if (sub == "" )
            {
                dataGridView_g1.Rows.Add(yname, sul, yid, fname, pjj, namew, namew2, syear, hakgi);
                return;
            }

            List<string> subjlist = new List<string>();
            if (sub == "1") //모든창체
            {
                // Years "0" and "7" get no base subjects from the ini file. subt and subc can
                // still add entries below.
                if (syear != "0" && syear != "7")
                {
                    string isub = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);
                    // Reads the year's subject list from orid.ini (section subjlong, key syear)
                    // and removes ",창체" before splitting. For example, "국어,수학,창체" becomes 국어 and
                    // 수학.
                    string[] add_subjects = isub.Replace(",창체", "").Split(',');
                    foreach (string C in add_subjects)
                    {
                        subjlist.Add(C);
                    }


                    // Extra subjects A and B are added per semester according to the hakja_* flags
                    // set by set_hakja_psisu. Annual rows (hakgi "0") get neither.
                    if (hakgi == "1")
                    {
                        if (hakja_a_1)
                        {
                            subjlist.Add("A");
                        }
                        if (hakja_b_1)
                        {
                            subjlist.Add("B");
                        }
                    }
                    else if (hakgi == "2")
                    {
                        if (hakja_a_2)
                        {
                            subjlist.Add("A");
                        }
                        if (hakja_b_2)
                        {
                            subjlist.Add("B");
                        }
                    }
                }
            }
            else if (sub != "0")
            {
                foreach (string C in sub.Split(','))
                {
                    subjlist.Add(C);
                }
            }

            if (syear == "1" || syear == "2")
            {
                if (subt != "")
                {
                    if (subt == "1")
                    {
                        subjlist.Add("통합");
                    }
                    else if (subt == "2")
                    {
                        subjlist.Add("통합");
                        // Removes only the first occurrence of each listed subject after "통합" has
                        // been added.
                        string[] removevalue = { "바생", "슬생", "즐생" };
                        foreach (string V in removevalue)
                        {
                            int indexss = subjlist.IndexOf(V);
                            if (indexss != -1)
                            {
                                subjlist.RemoveAt(indexss);
                            }
                        }
                    }
                    else
                    {
                        foreach (string C in subt.Split(','))
                        {
                            subjlist.Add(C);
                        }
                    }
                }
            }

            if (subc != "")
            {
                if (subc == "1")
                {
                    subjlist.Add("창체");
                }
                else if (subc == "2")
                {
                    // The branch is chosen by the form's ayear, not by the row's syear. Years 1 to
                    // 4 get three activity entries, and other years also get 봉사.
                    if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                    {
                        subjlist.Add("자율");
                        subjlist.Add("동아리");
                        subjlist.Add("진로");
                    }
                    else
                    {
                        subjlist.Add("자율");
                        subjlist.Add("동아리");
                        subjlist.Add("봉사");
                        subjlist.Add("진로");
                    }
                }
                else if (subc == "3")
                {
                    subjlist.Add("창체");

                    if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                    {
                        subjlist.Add("자율");
                        subjlist.Add("동아리");
                        subjlist.Add("진로");
                    }
                    else
                    {
                        subjlist.Add("자율");
                        subjlist.Add("동아리");
                        subjlist.Add("봉사");
                        subjlist.Add("진로");
                    }
                }
                else
                {
                    foreach (string S in subc.Split(','))
                    {
                        subjlist.Add(S);
                    }
                }
            }

            // When isjundam is set, only subjects whose "hakgi-syear-subject" key is in jundamlist
            // survive. For example, semester "1", year "3" and subject 국어 is checked as "1-3-국어".
            if (isjundam)
            {
                List<string> jundamed = new List<string>();

                foreach (string S in subjlist)
                {
                    string jundamcom = hakgi + "-" + syear + "-" + S;
                    if (jundamlist.Contains(jundamcom))
                    {
                        jundamed.Add(S);
                    }
                }

                subjlist = jundamed;
            }

            foreach (string C in subjlist)
            {
                // The id suffix is just the first character, so for example "Y1@3^1" with 국어
                // becomes "Y1@3^1_국".
                dataGridView_g1.Rows.Add(yname + "-" + C, sul, yid + "_" + C[0], fname, pjj, namew + "-" + C, namew2, syear, hakgi);
            }
        }

        /// <summary>
        /// Copies each g1 row into six parallel lists in the same row order. yid comes from column
        /// 2, display name from 5, year from 7, semester from 8, pjj from 4 and file from 3. A row
        /// whose cell throws stops adding at that cell.
        /// </summary>
        private void input_gibon_list()
        {
            g1_yangsic_yid.Clear();
            g1_yangsic_name.Clear();
            g1_yangsic_hakyun.Clear();
            g1_yangsic_hakgi.Clear();
            g1_yangsic_pjj.Clear();
            g1_yangsic_fname.Clear();

            for (int i = 0; i < dataGridView_g1.Rows.Count; i++)
            {
                try
                {
                    g1_yangsic_yid.Add(dataGridView_g1[2, i].Value.ToString());
                    g1_yangsic_name.Add(dataGridView_g1[5, i].Value.ToString());
                    g1_yangsic_hakyun.Add(dataGridView_g1[7, i].Value.ToString());
                    g1_yangsic_hakgi.Add(dataGridView_g1[8, i].Value.ToString());
                    g1_yangsic_pjj.Add(dataGridView_g1[4, i].Value.ToString());
                    g1_yangsic_fname.Add(dataGridView_g1[3, i].Value.ToString());
                }
                catch { }
            }
        }



        private void set_yangsic_color_ingridview()
        {
            set_yangsic_color_ingridview("");
        }

        /// <summary>
        /// Colours rows by membership. A row whose yid (column 2) is in the matching
        /// sm_yangsic_flist_* list gets a Khaki background and a "●" prefix; other rows get white
        /// and the plain name. The text is rebuilt from column 5 each time, so repeated calls never
        /// stack markers. jj picks one grid or all of them, as in load_yangsic_gridview_nae.
        /// </summary>
        private void set_yangsic_color_ingridview(string jj)
        {
            if (jj == "" || jj == "g1")
            {
                for (int i = 0; i < dataGridView_g1.Rows.Count; i++)
                {
                    string val = dataGridView_g1[2, i].Value.ToString();
                    if (sm_yangsic_flist_g1.Contains(val))
                    {
                        dataGridView_g1.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                        dataGridView_g1[0, i].Value = "●" + dataGridView_g1[5, i].Value.ToString();
                    }
                    else
                    {
                        dataGridView_g1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        dataGridView_g1[0, i].Value = dataGridView_g1[5, i].Value.ToString();
                    }
                }
            }

            if (jj == "" || jj == "g2")
            {
                for (int i = 0; i < dataGridView_g2.Rows.Count; i++)
                {
                    string val = dataGridView_g2[2, i].Value.ToString();
                    if (sm_yangsic_flist_g2.Contains(val))
                    {
                        dataGridView_g2.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                        dataGridView_g2[0, i].Value = "●" + dataGridView_g2[5, i].Value.ToString();
                    }
                    else
                    {
                        dataGridView_g2.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        dataGridView_g2[0, i].Value = dataGridView_g2[5, i].Value.ToString();
                    }
                }
            }

            if (jj == "" || jj == "g3")
            {
                for (int i = 0; i < dataGridView_g3.Rows.Count; i++)
                {
                    try
                    {
                        // Only the g3 loop guards each row with try, so a bad g3 cell skips just
                        // that row.
                        string val = dataGridView_g3[2, i].Value.ToString();
                        if (sm_yangsic_flist_g3.Contains(val))
                        {
                            dataGridView_g3.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                            dataGridView_g3[0, i].Value = "●" + dataGridView_g3[5, i].Value.ToString();
                        }
                        else
                        {
                            dataGridView_g3.Rows[i].DefaultCellStyle.BackColor = Color.White;
                            dataGridView_g3[0, i].Value = dataGridView_g3[5, i].Value.ToString();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }



        /// <summary>
        /// Convenience overload that opens its own connection to hdb.mdb for a single lookup and
        /// closes it afterwards.
        /// </summary>
        public string[] get_yid_dbfname_from_pjj(string pjj, string syear, string hakgi)
        {
            OleDbConnection Conn_hdb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=hdb.mdb");
            Conn_hdb.Open();
            string[] putdata = get_yid_dbfname_from_pjj(pjj, syear, hakgi, Conn_hdb);
            Conn_hdb.Close();
            return putdata;
        }

        /// <summary>
        /// Looks up hdb by pjj using a parameterised query. If several rows match, the last one
        /// read wins. It returns the id composed by get_yid, the file name and the display name.
        /// With no match, all three strings are empty, because get_yid returns "" for an empty id.
        /// </summary>
        public string[] get_yid_dbfname_from_pjj(string pjj, string syear, string hakgi, OleDbConnection Conn_hdb)
        {
            string yid = "", dbfname = "", nae = "";
            string cupdate_db = "Select yid, fname, yname From hdb Where pjj = ?";
            OleDbCommand comm = new OleDbCommand(cupdate_db, Conn_hdb);
            comm.Parameters.AddWithValue("?", pjj);
            OleDbDataReader reader = comm.ExecuteReader();
            while (reader.Read())
            {
                yid = reader[0].ToString();
                dbfname = reader[1].ToString();
                nae = reader[2].ToString();
            }
            reader.Close();

            string retv = get_yid(yid, syear, hakgi);
            string[] putdata = { retv, dbfname, nae };
            return putdata;
        }

        /// <summary>
        /// Composes a template id with optional year and semester parts. For example, "Y1" with
        /// year "3" and semester "2" gives "Y1@3^2", and with year "" and semester "1" it gives
        /// "Y1^1". An empty id stays empty whatever else is passed.
        /// </summary>
        public string get_yid(string yid, string syear, string hakgi)
        {
            if (yid == "")
            {
                return "";
            }

            if (syear != "")
            {
                yid = yid + "@" + syear;
            }
            if (hakgi != "")
            {
                yid = yid + "^" + hakgi;
            }
            return yid;
        }

        /// <summary>
        /// Switches the year column used for loading. Checked uses "8". Unchecked uses "7" for
        /// admins and the user's own ayear otherwise. It then reloads all grids and reapplies the
        /// highlight colours in that order, because the colours are written onto freshly loaded
        /// rows.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                ayear2 = "8";
            }
            else
            {
                if (isadmin)
                {
                    ayear2 = "7";
                }
                else
                {
                    ayear2 = ayear;
                }
            }

            load_yangsic_gridview_nae();
            set_yangsic_color_ingridview();
        }


        public void clear_hwp()
        {
            axHwpCtrl1.Clear(1);
        }

        /// <summary>
        /// The bookmark list is rebuilt after the step, since undoing or redoing can add or remove
        /// bookmark controls. The wait cursor covers the reload.
        /// </summary>
        private void undo()
        {
            Cursor.Current = Cursors.WaitCursor;
            axHwpCtrl1.Run("Undo");
            load_sm_bookmark();
            axHwpCtrl1.Focus();
            Cursor.Current = Cursors.Default;
        }

        private void redo()
        {
            Cursor.Current = Cursors.WaitCursor;
            axHwpCtrl1.Run("Redo");
            load_sm_bookmark();
            axHwpCtrl1.Focus();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Clears cell names in a document by round-tripping it through HWPML XML. The document is
        /// saved to bin\tempsavefile.hml and loaded as XML. The Name attribute is removed from
        /// every CELL except names longer than 3 characters that start with "$#". The XML is then
        /// written back, reopened, saved over openfile, and optionally opened again for editing.
        /// For example, "$#ab" is kept, while "$#a" and "abcd" are removed.
        /// </summary>
        private void dell_fields(string openfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, bool reopen)
        {
            string sFileName = "bin\\tempsavefile.hml";
            // Removes a leftover temp file before the export; a failed delete is ignored and
            // SaveAs then writes to the same path.
            if (File.Exists(sFileName))
            {
                try
                {
                    File.Delete(sFileName);
                }
                catch { }
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the XML load does not fetch external resources referenced by the
            // document.
            xmlDoc.XmlResolver = null;
            if (openfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(openfile);
            }
            axHwpCtrl.SaveAs(sFileName, "HWPML2X", "setcurdir:false");
            xmlDoc.Load(sFileName);

            string attname = "Name";
            string expname = "//CELL[@" + attname + "]";

            XmlNodeList references = xmlDoc.SelectNodes(expname);

            foreach (XmlNode reference in references)
            {
                try
                {
                    string value_name = reference.Attributes[attname].Value;
                    if (value_name.Length > 3)
                    {
                        if (value_name.Substring(0, 2) == "$#")
                        {
                            continue;
                        }
                    }
                    reference.Attributes.RemoveNamedItem(attname);
                }
                catch { }
            }

            // The edited XML overwrites the temp file, which the editor then opens as the new
            // content before saving to openfile.
            StreamWriter sw = new StreamWriter(sFileName);
            sw.Write(xmlDoc.OuterXml);
            sw.Close();

            axHwpCtrl.Open(sFileName);
            axHwpCtrl.SaveAs(openfile);

            if (reopen == true)
            {
                axHwpCtrl.Open(openfile);
            }
        }

        /// <summary>
        /// Sends a key-down and then a key-up (the 0x2 key-up flag of Win32 keybd_event) for
        /// virtual key 13, 10 ms apart.
        /// </summary>
        private void enter_press()
        {
            keybd_event(13, 0, 0, 0);
            Thread.Sleep(10);
            keybd_event(13, 0, 0x2, 0);
        }

        /// <summary>
        /// Sizes a grid to fit its rows. The height is the sum of the row heights plus 1 px per
        /// row, with a minimum of 30. From 30 rows up, one template row height is subtracted per
        /// full 30 rows. For example, 40 rows of 22 px with a 22 px template give 920, then 920 -
        /// 22 = 898.
        /// </summary>
        private void set_datagridview_auto_height(DataGridView dg)
        {
            int get_height = 0;
            foreach (DataGridViewRow row in dg.Rows)
            {
                get_height = get_height + row.Height + 1;
            }
            if (get_height < 30)
            {
                get_height = 30;
            }
            if (dg.Rows.Count >= 30)
            {
                int dtcount = dg.Rows.Count / 30;
                get_height = get_height - (dtcount * dg.RowTemplate.Height);
            }
            dg.Height = get_height;
        }
    }
}
