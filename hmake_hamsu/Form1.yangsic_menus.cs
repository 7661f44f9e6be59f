/*
 * Handles the mouse, button and context-menu events for the form lists shown in dataGridView_g1,
 * dataGridView_g2 and dataGridView_g3, and for the web shared-form window. Shared forms are stored
 * as files named "hdbu\\<id>レ<name>", so code recovers the display name by splitting a path on
 * 'レ'. Copies kept under hdbw\\<id> are used for previews, uploads and as the restore source for
 * g3, while g1 and g2 restore from files under hdb2. Every step that adds, renames or deletes an
 * hdbu file then calls load_yangsic_gridview_nae("g3") and load_sm_bookmark so the list and the
 * bookmarks match the disk. Most actions end by giving focus back to axHwpCtrl1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using dravalio.schoolmaster;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.edit_smyangsic;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Moves a single hover highlight across the grid. previousSelect stores the last hovered
        /// cell with the row index in X and the column index in Y, and it is shared with
        /// dataGridView_11_MouseLeave.
        /// </summary>
        private void dataGridView_11_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            int c = e.ColumnIndex;
            int r = e.RowIndex;

            // Header cells report index -1, so this check leaves hovering over headers out of the
            // highlight logic.
            if ((c >= 0) && (r >= 0) && (r < dg.Rows.Count))
            {
                if (previousSelect.X >= 0)
                {
                    if (previousSelect.Y >= 0)
                    {
                        // The stored cell may no longer exist if the grid was reloaded after it
                        // was recorded, so a failed deselect is ignored.
                        try
                        {
                            dg.Rows[previousSelect.X].Cells[previousSelect.Y].Selected = false;
                        }
                        catch { }
                    }
                }
                dg.Rows[r].Cells[c].Selected = true;
                // The grid takes focus on every hover, including header cells; the MouseLeave
                // handler gives focus back to axHwpCtrl1.
                previousSelect = new Point(r, c);

            }
            ((DataGridView)sender).Focus();
        }

        /// <summary>
        /// Clears the hover highlight left by dataGridView_11_CellMouseEnter and gives focus back
        /// to the editor control.
        /// </summary>
        private void dataGridView_11_MouseLeave(object sender, EventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            try
            {
                if (previousSelect.X >= 0)
                {
                    if (previousSelect.Y >= 0)
                    {
                        dg.Rows[previousSelect.X].Cells[previousSelect.Y].Selected = false;
                    }
                }
            }
            catch { }
            finally
            {
                // This sits in finally so the editor gets focus back even when the stored cell
                // index is out of range.
                axHwpCtrl1.Focus();
            }
        }



        /// <summary>
        /// Does the same as dataGridView_11_CellMouseEnter but keeps its own previousSelect1, so
        /// each grid clears only its own last hovered cell.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            int c = e.ColumnIndex;
            int r = e.RowIndex;

            if ((c >= 0) && (r >= 0) && (r < dg.Rows.Count))
            {
                if (previousSelect1.X >= 0)
                {
                    if (previousSelect1.Y >= 0)
                    {
                        try
                        {
                            dg.Rows[previousSelect1.X].Cells[previousSelect1.Y].Selected = false;
                        }
                        catch { }
                    }
                }
                // Row 0 is never selected on hover, but previousSelect1 is still updated, so the
                // next hover clears the row-0 cell without any effect.
                if (r > 0)
                {
                    dg.Rows[r].Cells[c].Selected = true;
                }
                previousSelect1 = new Point(r, c);

            }
            ((DataGridView)sender).Focus();
        }

        /// <summary>
        /// Clears the hover highlight from dataGridView1, gives focus to axHwpCtrl1, and then
        /// paints cell [0,0] green whenever the grid has rows.
        /// </summary>
        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            try
            {
                if (previousSelect1.X >= 0)
                {
                    if (previousSelect1.Y >= 0)
                    {
                        dg.Rows[previousSelect1.X].Cells[previousSelect1.Y].Selected = false;
                    }
                }

            }
            catch { }
            finally
            {
                axHwpCtrl1.Focus();
            }

            // This runs in a separate try so a failed deselect above cannot stop the recolouring.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1[0, 0].Style.BackColor = Color.Green;
                }
            }
            catch { }
        }




        private void button16_Click(object sender, EventArgs e)
        {
        }
        private void button17_Click(object sender, EventArgs e)
        {
            load_sm_bookmark();
        }






        private void button14_Click(object sender, EventArgs e)
        {
            preview_open("hangsa2_all");
        }

        private void button15_Click(object sender, EventArgs e)
        {
           
        }

        private void button18_Click(object sender, EventArgs e)
        {
            toolbar_hide();
        }

        private void button19_Click(object sender, EventArgs e)
        {
        }
        private void ex1_Click(object sender, EventArgs e)
        {
            // Updates a block from the file hdbg\\<idd>, passing idd as the id and "222" with
            // false as the other arguments, inside axHwpCtrl1.
            update_gong_yangsic_block("hdbg\\" + idd, idd, "222", false,axHwpCtrl1);
        }

        private void button6_Click_1(object sender, EventArgs e)
        {
            make_gyangsic_new(true);
        }
        /// <summary>
        /// Registers a new user-made shared form. It reserves an id, asks for its details in
        /// pop_gyangsiccs, and stores the preview file under hdbu as "&lt;id&gt;レ&lt;name&gt;".
        /// When uploadweb is true and the machine is online, it also uploads the file. Returns
        /// early on cancel or when the name is empty.
        /// </summary>
        private void make_gyangsic_new(Boolean uploadweb)
        {
            // The new id names both the preview file hdbw\\<id>, which the dialog works with, and
            // the stored copy in hdbu.
            string yid = get_usermake_yangsik_id_nae();
            string preview_filename = "hdbw\\" + yid;
            string open_filename = "";
            string who = "", pjj = "", keyword = "";
            
            pop_gyangsiccs f = new pop_gyangsiccs();
            f.Nae_com = open_filename;
            f.Preview_filename = preview_filename;
            f.Newfile = true;
            // Only OK reads the results. Any other result disposes the dialog and returns before
            // any file is touched.
            if (f.ShowDialog() == DialogResult.OK)
            {
                open_filename = f.Nae;
                who = f.Nae2;
                pjj = f.Nae3;
                keyword = f.Keyword;

            }
            else
            {
                f.Dispose();
                return;
            }
            f.Dispose();
            if (open_filename == "") return;




            string Pathname = "hdbu\\"+ yid + "レ" + open_filename;

            // The copy overwrites any earlier hdbu file with the same id and name.
            File.Copy(preview_filename, Pathname, true);


            // The grid and bookmarks are reloaded before the upload, so the local list is updated
            // even when there is no connection.
            load_yangsic_gridview_nae("g3");
            load_sm_bookmark();

            if (uploadweb)
            {

                if (Class1.IsConnectedToInternet())
                {
                    // Builds eight 'レ'-separated fields: name, id, the pjj text with apostrophes
                    // removed, aban_aname_keyword, who, the literal 0, jiyuk_hakgyu, and ayear.
                    // The upload sends the hdbw preview file, not the hdbu copy.
                    string upfilenae = open_filename + "レ" + yid + "レ" + 
                        pjj.Replace("'", "") + "レ" + aban + "_" + aname + "_" + keyword + "レ" + who + "レ0レ"
                        + jiyuk + "_" + hakgyu + "レ" + ayear;
                    upload_web_useryangsic(preview_filename, upfilenae);
                    
                }
            }
            axHwpCtrl1.Focus();
        }

        /// <summary>
        /// Receives messages from the Form_webgong window that search_fromcloud subscribes. "1"
        /// reloads the g3 list and bookmarks. A message starting with '2' carries an hdbu file name
        /// to insert. "9" clears wffis, which button2_Click_1 sets when it opens the window.
        /// </summary>
        private void DieaseUpdateEventMethod(String arg)
        {
            if (arg == "1")
            {
                load_yangsic_gridview_nae("g3");
                load_sm_bookmark();
            }
            else if (arg[0].ToString() == "2")
            {
                //web에서 공유양식 선택했을 때

                string pars = arg.Substring(1);
                string[] pparss = pars.Split('レ');
                if (pparss.Length >= 2)
                {
                    string pathfilname = "hdbu\\" + pars;
                    insert_select_gongfile_togy(pathfilname, pparss[0]);
                }
            }
            else if (arg == "9")
            {
                wffis = false;

            }
        }

        /// <summary>
        /// Inserts the shared form file into the document in axHwpCtrl1. If is_in_samebookmark
        /// reports that a bookmark for yid already exists, the user chooses between jumping to that
        /// bookmark, inserting another copy, or doing nothing.
        /// </summary>
        private void insert_select_gongfile_togy(string filename, string yid)
        {
            bool fasameYid;

            
            fasameYid = is_in_samebookmark(yid, axHwpCtrl1);
            if (fasameYid)
            {

                kjuclass.Form1 f = new kjuclass.Form1(3, true, "이미 선택한 양식이 교육과정에 삽입되어 있습니다. 어떻게 할까요?", "이동", "삽입", "취소", kjuclass.Form1.poptext_aligion.Center_aligion);
                f.kju_margin_x = 20;
                f.kju_image_view = true;
                f.kju_image_size = new Size(40, 40);
                f.kju_image = kjuclass.Form1.image_selection.Question_image;

                f.kju_Parent_location = this.Location;
                f.kju_Parent_size = this.Size;

                f.kju_X_move = -10;





                // Yes jumps to the existing bookmark, No inserts another copy, and Cancel only
                // restores focus. A result that is none of these falls through to the insert at
                // the end.
                DialogResult dr = f.ShowDialog();

                if (dr == DialogResult.Yes)
                {
                    goto_bookmark(yid);
                    axHwpCtrl1.Focus();
                    return;

                }
                else if (dr == DialogResult.No)
                {
                    insert_gita_yangsic_togyuk(true, filename, yid);
                    axHwpCtrl1.Focus();
                    return;
                }
                else if (dr == DialogResult.Cancel)
                {
                    axHwpCtrl1.Focus();
                    return;
                }
                f.Dispose();
            }
            // This is reached directly when the form is not yet in the document.
            insert_gita_yangsic_togyuk(true, filename, yid);
            axHwpCtrl1.Focus();

        }
       

        /// <summary>
        /// Collects the column-2 value of every row in dataGridView_g3. Rows whose cell value is
        /// null throw inside ToString and are skipped, so the list can be shorter than the row
        /// count.
        /// </summary>
        private List<string> get_hdbu_yid()
        {
            List<string> ids = new List<string>();
            for (int i = 0; i < dataGridView_g3.Rows.Count; i++)
            {
                try
                {
                    ids.Add(dataGridView_g3[2, i].Value.ToString());
                }
                catch { }

            }
            return ids;
        }

        

        /// <summary>
        /// Opens the selected g3 form in preview_Form in edit mode. If the user confirms with a
        /// changed title, the hdbu file is renamed to match. Column 2 gives the id, and column 3
        /// gives the file path.
        /// </summary>
        private void 양식보기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_g3.Rows.Count == 0) return;
            if (dataGridView_g3.SelectedCells.Count == 0) return;

            int row = dataGridView_g3.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string yid = "";
            string fileopenname = "";
            try
            {
                yid = dataGridView_g3[2, row].Value.ToString();
                fileopenname = dataGridView_g3[3, row].Value.ToString();
            }
            catch
            {
                // A missing or null cell, an empty value, or a file that is no longer on disk all
                // show the same warning and stop here.
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }


            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }


            string[] pjjps = fileopenname.Split('レ');

            preview_Form f = new preview_Form();
            f.Editmode = true;
            f.Db_pathname = fileopenname;
            f.Title = pjjps[1];
            if (f.ShowDialog() == DialogResult.OK)
            {
                string fr = f.Title_done;
                if (fr != pjjps[1])
                {
                    //변경된 것이 있는 경우
                    string newfilenamename = Path.Combine("hdbu", yid + "レ" + fr);
                    File.Move(fileopenname, newfilenamename);
                    load_yangsic_gridview_nae("g3");
                    load_sm_bookmark();
                }
            }

            f.Dispose();
        }

        /// <summary>
        /// Deletes the selected g3 form file from hdbu after the user confirms. The grid and
        /// bookmarks are reloaded afterwards so the deleted file drops out of both.
        /// </summary>
        private void 삭제하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_g3.Rows.Count == 0) return;
            if (dataGridView_g3.SelectedCells.Count == 0) return;

            int row = dataGridView_g3.SelectedCells[0].RowIndex;
            if (row < 0) return;

            string fileopenname = "";
            try
            {
                fileopenname = dataGridView_g3[3, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }



            // The name shown in the prompt is field [1] of the path.
            string[] pjjps = fileopenname.Split('レ');
            string naem = pjjps[1];
            // Names longer than 15 characters are cut to their first 14, with trailing spaces
            // trimmed, plus "...". A 20-character name is shown as 17 characters, and a
            // 15-character name is shown whole.
            if (naem.Length > 15)
            {
                naem = naem.Substring(0, 14).TrimEnd() + "...";

            }

            kjuclass.Form1 f = new kjuclass.Form1(2, true, "《 " + naem + " 》양식을 삭제하겠습니까?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center_aligion);
            f.kju_margin_x = 20;
            f.kju_image_view = true;
            f.kju_image_size = new Size(40, 40);
            f.kju_image = kjuclass.Form1.image_selection.Question_image;

            f.kju_Parent_location = this.Location;
            f.kju_Parent_size = this.Size;

            f.kju_X_move = -10;





            DialogResult dr = f.ShowDialog();

            // Only No and Cancel return. Yes, or any other result, goes on to the delete.
            if (dr == DialogResult.Yes)
            {

            }
            else if (dr == DialogResult.No)
            {
                return;
            }
            else if (dr == DialogResult.Cancel)
            {
                return;
            }
            f.Dispose();

            try
            {
                // A failed delete, for example because the file is in use, shows a warning and
                // leaves the list as it was.
                File.Delete(fileopenname);
            }
            catch
            {
                show_popup_message("선택한 양식을 삭제하는 데 실패했습니다. 창을 종료후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }

            load_yangsic_gridview_nae("g3");
            load_sm_bookmark();
        }

        /// <summary>
        /// Overwrites the selected g3 form with its hdbw copy. When no local copy exists, it first
        /// downloads that copy from the cloud folder "hdbu/". Column 0 gives the name shown in the
        /// prompt, column 2 the hdbw file name, and column 3 the hdbu path that gets overwritten.
        /// </summary>
        private void 원래값으로복원ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_g3.Rows.Count == 0) return;
            if (dataGridView_g3.SelectedCells.Count == 0) return;

            int row = dataGridView_g3.SelectedCells[0].RowIndex;
            if (row < 0) return;

            string fileopenname = "";
            string filename = "";
            string named2 = "";
            string yid = "";

            try
            {
                yid = dataGridView_g3[0, row].Value.ToString();
                named2 = dataGridView_g3[2, row].Value.ToString();
                fileopenname = dataGridView_g3[3, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || named2 == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }

            string naem = yid;
            if (naem.Length > 15)
            {
                naem = naem.Substring(0, 14).TrimEnd() + "...";

            }

            kjuclass.Form1 f = new kjuclass.Form1(2, true, "《 " + naem + " 》양식을 원래값으로 복원할까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center_aligion);
            f.kju_margin_x = 20;
            f.kju_image_view = true;
            f.kju_image_size = new Size(40, 40);
            f.kju_image = kjuclass.Form1.image_selection.Question_image;

            f.kju_Parent_location = this.Location;
            f.kju_Parent_size = this.Size;

            f.kju_X_move = -10;





            DialogResult dr = f.ShowDialog();

            // Only No and Cancel return here, so every other result continues to the restore.
            if (dr == DialogResult.Yes)
            {

            }
            else if (dr == DialogResult.No)
            {
                return;
            }
            else if (dr == DialogResult.Cancel)
            {
                return;
            }
            f.Dispose();

            filename = "hdbw\\" + named2;

            // A local hdbw copy takes priority, so the network is used only when that file is
            // absent.
            if (File.Exists(filename))
            {
                File.Copy(filename, fileopenname, true);
                show_popup_message("원래값으로 복원했습니다.", kjuclass.Form1.image_selection.OK_image);
                return;
            }
            else
            {
                //네트에서 가져온다.
                if (!Class1.IsConnectedToInternet())
                {
                    show_popup_message("인터넷에 연결되지 않아서 원래값으로 복원하는 데 실패했습니다. 인터넷연결을 확인하신 후에 다시시도해 보세요.", kjuclass.Form1.image_selection.Warning_image);
                    return;
                }

                dravalio.web_hamsu.Form1 f2 = new dravalio.web_hamsu.Form1(1);
                // First checks that the cloud holds the file, and then downloads it into .\\hdbw\\
                // under the same name. This way the copy below reads the file just fetched.
                if (f2.file_exist_data("hdbu/" + named2))
                {
                    string urllll = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];

                    if (!f2.down_file_fromdata("hdbu/", ".\\hdbw\\", named2, named2, true, urllll, "자료를 내려받고 있습니다."))
                    {
                        show_popup_message("자료를 내려받는 데 실패했습니다.", kjuclass.Form1.image_selection.Warning_image);
                    }
                    else
                    {
                        File.Copy(filename, fileopenname,true);
                        show_popup_message("원래값으로 복원했습니다.", kjuclass.Form1.image_selection.OK_image);
                    }
                }
                else
                {
                    show_popup_message("클라우드에 해당 양식이 존재하지 않아서 원래값을 복원하는 데 실패했습니다.", kjuclass.Form1.image_selection.OK_image);
                }
                f2.Dispose();

            }


        }



        /// <summary>
        /// Uploads the selected g3 form to the cloud. It first asks the server whether a record
        /// already exists for this user and the column-2 id. An existing record is edited in place,
        /// while a missing one is registered under a newly reserved id. A failed login stops
        /// everything.
        /// </summary>
        private void 클라우드에올리기ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (dataGridView_g3.Rows.Count == 0) return;
            if (dataGridView_g3.SelectedCells.Count == 0) return;

            int row = dataGridView_g3.SelectedCells[0].RowIndex;
            if (row < 0) return;

            string fileopenname = "";
            string filename = "";
            string named2 = "";
            string yid = "";

            try
            {
                yid = dataGridView_g3[0, row].Value.ToString();
                named2 = dataGridView_g3[2, row].Value.ToString();
                fileopenname = dataGridView_g3[3, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || named2 == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }


            filename = ".\\hdbw\\" + named2;


            Class1 c = new Class1();
            if (!c.loginuserok()) return;
            dravalio.web_hamsu.Form1 f2 = new dravalio.web_hamsu.Form1(1);
            // This identity string is jiyuk_hakgyu, ayear and aban_aname joined by 'レ'.
            string nnn = jiyuk + "_" + hakgyu + "レ" + ayear + "レ" + aban + "_" + aname;

            //받은 개별양식을 검색
            string yesno = f2.get_hdbu_my_yid(nnn, named2);
            f2.Dispose();

            string[] pps = yesno.Split('レ');
            // The upload's record, as make_gyangsic_new sends it.
            Func<pop_gyangsiccs, string, string> up_nae = (d, id) => d.Nae + "レ" + id + "レ" + d.Nae3.Replace("'", "") + "レ" + aban + "_" + aname + "_" + d.Keyword + "レ" + d.Nae2 + "レ0レ" + jiyuk + "_" + hakgyu + "レ" + ayear;
            // A reply with at least six 'レ' fields counts as an existing record. Fields 1, 3, 4
            // and 5 prefill the dialog's name, Nae2, Nae3 and keyword.
            if (pps.Length >= 6)
            {
                //있는 것이 있음.
                string indata = ".\\hdbw\\" + named2;

                // Before the current hdbu file overwrites the hdbw copy, the old hdbw copy is
                // saved under .\\bin\\, so it can be put back if the user cancels.
                if (File.Exists(indata))
                {
                    File.Copy(indata, ".\\bin\\" + named2, true);

                }
                File.Copy(fileopenname, indata, true);

                pop_gyangsiccs f = new pop_gyangsiccs();
                f.Yid_com = named2;
                f.Nae_com = pps[1];
                f.Nae2 = pps[3];
                f.Nae3 = pps[4];
                f.Keyword = pps[5];

                f.Editmode = true;




                // On cancel, the backup from bin is copied back over hdbw, which leaves the local
                // copy as it was. On OK, the record is sent under the existing id named2.
                if(f.ShowDialog()!= DialogResult.OK)
                {
                    string indata2 = ".\\bin\\" + named2;
                    if (File.Exists(indata2))
                    {
                        File.Copy(indata2, indata, true);
                    }

                }
                else upload_web_useryangsic(indata, up_nae(f, named2));

            }
            else
            {
                //新規登録
                string pppjj = get_usermake_yangsik_id_nae();

                pop_gyangsiccs f = new pop_gyangsiccs();
                f.Nae_com = "";
                f.Nae2 = "";
                f.Nae3 = "";
                f.Keyword = "";
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // CreateDirectory does nothing when hdbw already exists, so the copy below
                    // always has a target folder.
                    Directory.CreateDirectory("hdbw");
                    File.Copy(fileopenname, "hdbw\\" + pppjj, true);
                    upload_web_useryangsic("hdbw\\" + pppjj, up_nae(f, pppjj));
                }
            }
        }

        /// <summary>
        /// Updates the block for the selected g3 form in axHwpCtrl1 from its hdbu file. The file
        /// path, the column-2 value and the column-0 value are passed in that order.
        /// </summary>
        private void 업데이트하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView_g3.Rows.Count == 0) return;
            if (dataGridView_g3.SelectedCells.Count == 0) return;
            int row = dataGridView_g3.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string fileopenname = "";
            string named2 = "";
            string yid = "";
            


            try
            {
                yid = dataGridView_g3[0, row].Value.ToString();
                named2 = dataGridView_g3[2, row].Value.ToString();
                fileopenname = dataGridView_g3[3, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || named2 == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }

            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }


            string naem = fileopenname.Split('レ')[1];
            if (naem.Length > 15)
            {
                naem = naem.Substring(0, 14).TrimEnd() + "...";

            }

            update_gong_yangsic_block(fileopenname, named2, yid, false,axHwpCtrl1);

        }

        private void 미리보기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            view_g1_g2_yangsic(dataGridView_g1);
        }





        private void 양식변경ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_g1_yangsic(dataGridView_g1);
        }

        private void 원래양식복원ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bokgi_g1_g2_yangsic(dataGridView_g1);
        }

        private void 업데이트하기ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            update_g1_yangsic(dataGridView_g1);
        }

        /// <summary>
        /// Runs when the g1 or g2 context menu opens. It hides both update menu items and their
        /// separator, but only when the selected row has non-null values in columns 0 and 4.
        /// Otherwise it returns early and leaves their visibility unchanged.
        /// </summary>
        private void set_contexmenuitem(DataGridView dg)
        {
            if (dg.Rows.Count == 0) return;
            if (dg.SelectedCells.Count == 0) return;

            int row = dg.SelectedCells[0].RowIndex;
            if (row < 0) return;
            try
            {
                string nn = dg[0, row].Value.ToString();

                string ff = dg[4, row].Value.ToString();
            }
            catch
            {
                return;
            }
            업데이트하기ToolStripMenuItem2.Visible = 업데이트하기ToolStripMenuItem1.Visible = toolStripSeparator1.Visible = false;
        }



        
        /// <summary>
        /// Shows the selected g1 or g2 form read-only in preview_Form. Column 2 must be a non-empty
        /// id, column 3 an existing file, and column 5 gives the title.
        /// </summary>
        private void view_g1_g2_yangsic(DataGridView dg)
        {
            if (dg.Rows.Count == 0) return;
            if (dg.SelectedCells.Count == 0) return;
            int row = dg.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string yid = "";
            string fileopenname = "";
            string naem = "";


            try
            {
                yid = dg[2, row].Value.ToString();
                fileopenname = dg[3, row].Value.ToString();
                naem = dg[5, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }

            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }

            preview_Form f1 = new preview_Form();

            f1.Db_pathname = fileopenname;
            f1.Title = naem;
            f1.Read_only = true;

            f1.ShowDialog();
            f1.Dispose();

        }

        /// <summary>
        /// Matches view_g1_g2_yangsic but opens preview_Form with Editmode_gibon set instead of
        /// Read_only, so the same columns 2, 3 and 5 are checked and used.
        /// </summary>
        private void edit_g2_yangsic(DataGridView dg)
        {

            if (dg.Rows.Count == 0) return;
            if (dg.SelectedCells.Count == 0) return;
            int row = dg.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string yid = "";
            string fileopenname = "";
            string naem = "";


            try
            {
                yid = dg[2, row].Value.ToString();
                fileopenname = dg[3, row].Value.ToString();
                naem = dg[5, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }

            preview_Form f1 = new preview_Form();

            f1.Db_pathname = fileopenname;
            f1.Title = naem;
            f1.Editmode_gibon = true;

            f1.ShowDialog();
            f1.Dispose();

        }

        /// <summary>
        /// Restores the selected g1 or g2 form by copying the file of the same name from hdb2 over
        /// it. Column 6 gives the name shown in the messages, and column 3 gives the path.
        /// </summary>
        private void bokgi_g1_g2_yangsic(DataGridView dg)
        {
            if (dg.Rows.Count == 0) return;
            if (dg.SelectedCells.Count == 0) return;
            int row = dg.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string naem = "";
            string fileopenname = "";


            try
            {
                naem = dg[6, row].Value.ToString();
                fileopenname = dg[3, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (naem == "" || fileopenname == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }


            if (naem.Length > 15)
            {

                naem = naem.Substring(0, 14).TrimEnd() + "...";
            }
            kjuclass.Form1 f = new kjuclass.Form1(2, true, "《 " + naem + " 》양식을 원래 양식으로 복원시킬까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center_aligion);
            f.kju_margin_x = 20;
            f.kju_image_view = true;
            f.kju_image_size = new Size(40, 40);
            f.kju_image = kjuclass.Form1.image_selection.Question_image;

            f.kju_Parent_location = this.Location;
            f.kju_Parent_size = this.Size;

            f.kju_X_move = -10;





            DialogResult dr = f.ShowDialog();

            // Only No and Cancel return here, so every other result goes on to the copy.
            if (dr == DialogResult.Yes)
            {

            }
            else if (dr == DialogResult.No)
            {
                return;
            }
            else if (dr == DialogResult.Cancel)
            {
                return;
            }
            f.Dispose();



            // Only the file name is kept, so a path ending in \\abc is restored from hdb2\\abc
            // whatever folder it was in.
            string filenamee = Path.GetFileName(fileopenname);
            string file_iddd = "hdb2\\" + filenamee;

            try
            {
                File.Copy(file_iddd, fileopenname, true);
            }
            catch
            {
                show_popup_message("원래 양식으로 되돌리는 데 실패했습니다.\r\n스쿨마스터를 종료 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            show_popup_message("《 " + naem + " 》양식을 원래 값으로 되돌렸습니다.", kjuclass.Form1.image_selection.OK_image);

        }

        /// <summary>
        /// Refreshes a form that is already inserted in the document by calling
        /// update_gybook_list_by_yid. Column 0 must start with "●", the marker this code uses for
        /// inserted forms. Column 2 and column 5 are joined with 'レ' into the key.
        /// </summary>
        private void update_g1_yangsic(DataGridView dg)
        {
            if (dg.Rows.Count == 0) return;
            if (dg.SelectedCells.Count == 0) return;
            int row = dg.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string naem = "";
            string yid = "";
            string fileopenname = "";


            try
            {
                yid = dg[0, row].Value.ToString();
                naem = dg[5, row].Value.ToString();
                fileopenname = dg[2, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (naem == "" || fileopenname == "" || yid == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            // Rows without the marker get an informational message saying the form is not
            // inserted, and no update runs.
            if (yid[0].ToString() != "●")
            {
                show_popup_message("선택하신 양식은 해당 교육과정에 삽입되지 않은 양식입니다.", kjuclass.Form1.image_selection.Ok_colr_image);
                return;
            }



            string pjj2 = naem;
            if (pjj2.Length > 15)
            {
                pjj2 = pjj2.Substring(0, 14).TrimEnd() + "...";

            }

            kjuclass.Form1 f = new kjuclass.Form1(2, true, "교육과정에 삽입된《 " + pjj2 + " 》양식을 업데이트 할까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center_aligion);
            f.kju_margin_x = 20;
            f.kju_image_view = true;
            f.kju_image_size = new Size(40, 40);
            f.kju_image = kjuclass.Form1.image_selection.Question_image;

            f.kju_Parent_location = this.Location;
            f.kju_Parent_size = this.Size;

            f.kju_X_move = -10;





            DialogResult dr = f.ShowDialog();

            if (dr == DialogResult.Yes)
            {

            }
            else if (dr == DialogResult.No)
            {
                return;
            }
            else if (dr == DialogResult.Cancel)
            {
                return;
            }
            f.Dispose();


        
            

            // For example, a column-2 value "g17" and the name "Attendance" give "g17レAttendance".
            string nanb = fileopenname + "レ" + naem;

            update_gybook_list_by_yid(nanb);


        }



        /// <summary>
        /// Opens the selected g1 form in Form2 for single-form editing. Column 3 must be an
        /// existing file, and columns 2 and 4 must be non-empty. Column 6 supplies the name, and
        /// column 4 is passed on as Pjj_come.
        /// </summary>
        private void edit_g1_yangsic(DataGridView dg)
        {

            if (dg.Rows.Count == 0) return;
            if (dg.SelectedCells.Count == 0) return;
            int row = dg.SelectedCells[0].RowIndex;
            if (row < 0) return;
            string yid = "";
            string fileopenname = "";
            string naem = "";
            string pjj = "";



            try
            {
                yid = dg[2, row].Value.ToString();
                fileopenname = dg[3, row].Value.ToString();
                naem = dg[6, row].Value.ToString();
                pjj = dg[4, row].Value.ToString();
            }
            catch
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (yid == "" || fileopenname == "" || pjj == "")
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }
            if (!File.Exists(fileopenname))
            {
                show_popup_message("선택한 항목에 대한 양식이 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning_image);
                return;
            }


            Form2 f = new Form2();
            f.Open_filename = fileopenname;
            f.Yname = naem;
            f.Oneedit = true;
            f.Pjj_come = pjj;

            f.ShowDialog();
            f.Dispose();


        }





        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            view_g1_g2_yangsic(dataGridView_g2);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            edit_g2_yangsic(dataGridView_g2);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            bokgi_g1_g2_yangsic(dataGridView_g2);
        }

        private void 업데이트하기ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
        }

        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            set_contexmenuitem(dataGridView_g1);
        }

        private void contextMenuStrip4_Opening(object sender, CancelEventArgs e)
        {
            set_contexmenuitem(dataGridView_g2);
        }
        



        /// <summary>
        /// Opens the web shared-form window and sets wffis. DieaseUpdateEventMethod clears the flag
        /// again when the window sends "9".
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            search_fromcloud(3);
            wffis = true;
        }

        private void 공유양식검색ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            search_fromcloud(3);

        }

        private void 기본양식검색ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_cloud fc = new Form_cloud();
            fc.ShowDialog();
            fc.Dispose();



        }




        /// <summary>
        /// Only the value 3 does anything. It opens Form_webgong as a modeless window stored in
        /// wff, wired to DieaseUpdateEventMethod, and gives it the g3 id list and a key. The key
        /// joins ayear, jiyuk, hakgyu, aban and aname with '_'.
        /// </summary>
        private void search_fromcloud(int yjj)
        {
            if (yjj == 3)
            {
                wff = new Form_webgong();
                wff.FormSendEvent += new Form_webgong.FormSendDataHandler(DieaseUpdateEventMethod);
                wff.Hdbu_yid_list = this.sm_yangsic_flist_g3;
                wff.Nae = this.ayear + "_" + jiyuk + "_" + hakgyu + "_" + aban + "_" + aname;
                // Show rather than ShowDialog keeps this form usable, and results arrive later
                // through FormSendEvent.
                wff.Show();

            }

        }

        /// <summary>
        /// Keeps the visible side buttons as tall as their panels after a resize. Hidden buttons
        /// are left alone.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            if (button_yangsicview.Visible)
            {
                button_yangsicview.Height = splitContainer3.Panel2.Height;
            }
            if (button_gotoview.Visible)
            {
                button_gotoview.Height = splitContainer2.Panel1.Height;
            }


        }
        


        private void button9_Click(object sender, EventArgs e)
        {
            Form3_main f = new Form3_main("1");
            f.ShowDialog();
            f.Dispose();

        }

        /// <summary>
        /// Disposes the designer's components container when disposing is true, then hands off to
        /// the base Form.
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
