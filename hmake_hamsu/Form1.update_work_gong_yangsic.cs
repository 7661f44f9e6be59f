/*
 * Builds linked forms into the working HWP document shown in axHwpCtrl1 and keeps its bookmark
 * list up to date. update_work resolves a data file, copies it to numbered scratch files under
 * bin3 and bin, adjusts the copy through a second Form1 instance, and runs a simple_hy form that
 * writes the result file. That result, or a table-height-adjusted copy of it, is then inserted at
 * field jgiho. Other paths save the current block or table as a shared form (hdbw, then hdbu, then
 * an optional upload on webthread), replace the contents of existing bookmarks with new files, and
 * refill dataGridView1 from sm_bookmark on bookthread through Invoke. Shared state includes
 * progressBar1, the g1_yangsic_* parallel lists and the clipboard, which several steps overwrite.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HWPCONTROLLib;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        /// <summary>
        /// Returns true only when every step finishes. It returns false when either scratch name
        /// can't be made, when the field measurement gives aaa[0] == 0 or aaa[1] == 1, or when any
        /// exception is thrown, for example a failed File.Copy.
        /// </summary>
        bool update_work(string pjj, string jgiho, string gfile, string dbfile, int adjmax, int dbvalue,
            bool adjust_tableHeight, bool perpage, int enuri,string args,string arg_syear,string arg_hakgi,bool adj_height)
        {
            clear_pre_yangsic_info();

            // The fixed 15 matches this method's own progress steps: five steps of 1 plus two
            // steps of 5 (1+1+1+1+1+5+5 = 15). adjmax, dbvalue and enuri make room for the
            // increments that form1 reports through ProgressEventresiver.
            progressBar1.Maximum = 15 + adjmax + dbvalue+enuri;
            progressBar1.Value = 0;
            try
            {
                // From here on only the path returned by fix_dbfile is used, not the dbfile that
                // was passed in.
                dbfile=fix_dbfile(pjj, dbfile, arg_syear, arg_hakgi);

                string gongfile = Path.GetFileName(dbfile);
                // A missing data file is seeded from the hdb2 folder under the same file name. If
                // the hdb2 file is missing as well, File.Copy throws and the outer catch returns
                // false.
                if (File.Exists(dbfile) == false)
                {
                    File.Copy("hdb2\\" + gongfile, dbfile, true);
                }
                set_prggressbar1_value(1);

                // Two separate names are needed: the bin3 copy is the input given to the simple_hy
                // form, and the bin name is where that form saves its output. An empty name means
                // all 9000 numbered names in that folder are taken.
                string tempfile = get_copyfilename(gongfile, "bin3");
                if (tempfile == "")
                {
                    return false;
                }
                string savefile = get_copyfilename(gongfile, "bin");
                if (savefile == "")
                {
                    return false;
                }
                set_prggressbar1_value(1);

                // Paired with ResumeLayout(false) after the insert, so the control is not re-laid
                // out while the document is being changed.
                axHwpCtrl1.SuspendLayout();

                System.Collections.Generic.List<string> page_blank_val = get_page_blank_info("");

                File.Copy(dbfile, tempfile, true);
                // The page-blank work on tempfile goes through a separate Form1 instance, which
                // has its own axHwpCtrl1 instead of this form's control.
                Form1 hy = new Form1();
                hy.set_page_blank_from_file(page_blank_val, tempfile, true);

                set_prggressbar1_value(1);
                // Only three entries are read: aaa[0] == 0 and aaa[1] == 1 both abort, and aaa[1]
                // and aaa[2] are passed to set_tableheight_allcell_usingxml when table heights are
                // adjusted.
                int[] aaa = find_field_get_height("", jgiho, tempfile);
                // find_field_copytop3 runs only in the mode where form1 is also told to paste from
                // and delete the clipboard (see the flags set just below).
                if (adjust_tableHeight == false)
                {
                    find_field_copytop3("", jgiho);
                }
                set_prggressbar1_value(1);

                if (aaa[0] == 0)
                {
                    return false;
                }
                if (aaa[1] == 1)
                {
                    return false;
                }
                set_prggressbar1_value(1);

                dravalio.schoolmaster.simple_hy.Form1 form1 = new schoolmaster.simple_hy.Form1(pjj);

                // These settings make the simple_hy form update tempfile and save to savefile. The
                // steps after do_print read savefile or a file derived from it.
                form1.Edit_update = true;
                form1.Edit_filename = tempfile;
                form1.Edit_savefilename = savefile;
                form1.Pjj_yid = jgiho;
                form1.Edit_adjmaxnum = adjmax;
                form1.Edit_adjheight = adj_height;
                form1.Edit_dbnum = dbvalue;

                form1.Pjj_arg1 = args;
                form1.Pjj_arg_year = arg_syear;
                form1.Pjj_arg_hakgi = arg_hakgi;

                // The clipboard paste and delete flags are always the inverse of
                // adjust_tableHeight.
                if (adjust_tableHeight)
                {
                    form1.Edit_past_clipboard = false;
                    form1.Edit_dell_clipboard = false;
                }
                else
                {
                    form1.Edit_past_clipboard = true;
                    form1.Edit_dell_clipboard = true;
                }

                // form1 drives this form's progress bar: one event adds to Value, and the other
                // resets Maximum to its argument plus 10.
                form1.FormSendEvent += new dravalio.schoolmaster.simple_hy.Form1.FormSendDataHandler(ProgressEventresiver);
                form1.FormSendEvent_max += new dravalio.schoolmaster.simple_hy.Form1.FormSendDataHandler_max(ProgressEventresiver_max);

                // The preview-layout settings are passed on only when edit_preyangsic is set;
                // otherwise form1 keeps its own values.
                if (edit_preyangsic)
                {
                    form1.Edit_preyangsic = edit_preyangsic;
                    form1.Edit_pp_chair = edit_pp_chair;
                    form1.Edit_pp_mundan = edit_pp_mundan;
                    form1.Edit_pp_chair0=edit_pp_chair0;
                    form1.Edit_pp_mundan0 = edit_pp_mundan0;
                    form1.Edit_pp_chair1 = edit_pp_chair1;
                    form1.Edit_pp_mundan1 = edit_pp_mundan1;
                    form1.Edit_pp_chair2 = edit_pp_chair2;
                    form1.Edit_pp_mundan2 = edit_pp_mundan2;
                }
                form1.do_print();

                // This stays "" unless table heights are adjusted. A non-empty result names a
                // different file, which is inserted instead of savefile and deleted afterwards.
                string table_only_update = "";
                if (adjust_tableHeight)
                {
                    table_only_update = hy.set_tableheight_allcell_usingxml(aaa[1], aaa[2], savefile, "", jgiho,false,perpage);
                }
                set_prggressbar1_value(5);
                if (table_only_update == "")
                {
                    // With insert_only_table set, the file is first reduced to the table at field
                    // jgiho, and only that table is inserted.
                    if (insert_only_table)
                    {
                        hy.delete_all_except_table(savefile, jgiho);
                    }
                    find_field_insertfile("", jgiho, savefile, false, false, true, axHwpCtrl1);
                }
                else
                {
                    if (insert_only_table)
                    {
                        hy.delete_all_except_table(table_only_update, jgiho);
                    }

                    find_field_insertfile("", jgiho, table_only_update, false, false, true, axHwpCtrl1);
                    try
                    {
                        // A failed delete is ignored, because the insert has already happened.
                        System.IO.File.Delete(table_only_update);
                    }
                    catch { }
                }
                set_prggressbar1_value(5);
                axHwpCtrl1.ResumeLayout(false);
                axHwpCtrl1.Focus();

                // The bar is forced to full, because the counted increments need not add up to
                // Maximum exactly.
                set_prggressbar1_valuemax();
                return true;
            }
            catch
            {
                return false;
            }
        }

        //hwp 파일을 여는 함수에서 사용
        public bool delete_all_except_table(string fromfile, string fieldname)
        {
            return delete_all_except_table(fromfile,fieldname,axHwpCtrl1);
        }
        /// <summary>
        /// Opens fromfile in the given control, or works on the document already open there when
        /// fromfile is "". It copies the control in front of field fieldname, clears the whole
        /// document and pastes that control back. Copy has to come before SelectAll and Delete, or
        /// nothing is left to paste. The clipboard is overwritten as a side effect. The method
        /// returns the Save(1) result, or false when the field isn't found or any call throws.
        /// </summary>
        public bool delete_all_except_table(string fromfile,string fieldname,AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (fromfile != "")
                {
                    // The module is registered right before each Open; insert_bookmark_first_end
                    // uses the same pairing.
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                    axHwpCtrl.Open(fromfile);
                }

                if (axHwpCtrl.MoveToField(fieldname))
                {
                    axHwpCtrl.Run("SelectCtrlFront");
                    axHwpCtrl.Run("Copy");

                    axHwpCtrl.Run("SelectAll");
                    axHwpCtrl.Run("Delete");

                    axHwpCtrl.Run("Paste");
                    return axHwpCtrl.Save(1);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The g1_yangsic_* lists are parallel and share one index. For a yid at index 2, the
        /// result is the name, hakyun, hakgi, pjj and fname at index 2, joined by 'レ'. An unknown
        /// yid falls back to set_yanme_hakyun_hakgi_by_input, which may return "".
        /// </summary>
        string get_yanme_hakyun_hakgi_by_yidlist(string yid)
        {
            int ic = g1_yangsic_yid.IndexOf(yid);
            if (ic == -1)
            {
                return set_yanme_hakyun_hakgi_by_input(yid);
            }

            return g1_yangsic_name[ic] + "レ" + g1_yangsic_hakyun[ic] + "レ" + g1_yangsic_hakgi[ic] +
                "レ" + g1_yangsic_pjj[ic] + "レ" + g1_yangsic_fname[ic];
        }

        //일반적인 계산식, 각 학급별 학업성적관리 자료 등을 출력할 수 있다.
        //즉 양식파일이 아닌 계산식, 자료 등을 인쇄할 수 있다.
        //
        //값 구성은 앞 단어는 추후 확장을 대비해서 계산식 등으로 사용할 수 있다.
        string set_yanme_hakyun_hakgi_by_input(string yid)
        {
            // The length test comes before Substring, so a yid shorter than nine characters
            // returns "" instead of throwing. Any yid without this prefix also gets "".
            if (yid.Length >= 9 && yid.Substring(0, 9) == "$#gx_vjuj")
            {
                return get_juj_nae(yid);
            }
            return "";
        }

        /// <summary>
        /// Uses the first entry in the lists whose pjj is "vjuj". Only the text between the first
        /// and second '&amp;' in yid becomes dbname. For example, "$#gx_vjuj&amp;abc" gives dbname
        /// "abc" and a result starting with "주제출력-abcレ". Without '&amp;', dbname stays "", but a
        /// result is still built. The method returns "" when there is no such entry or its fname is
        /// empty.
        /// </summary>
        string get_juj_nae(string yid)
        {
            string pjj = "vjuj";

            int ic = g1_yangsic_pjj.IndexOf(pjj);
            if (ic == -1)
            {
                return "";
            }

            string hakyun = g1_yangsic_hakyun[ic];
            string hakgi = g1_yangsic_hakgi[ic];
            string dbname = "";
            string fname = g1_yangsic_fname[ic];

            string[] yvalue = yid.Split(new char[] { '&' });
            if (yvalue.Length >= 2)
            {
                dbname = yvalue[1];
            }

            if (fname != "")
            {
                return "주제출력-" + dbname + "レ" + hakyun + "レ" + hakgi + "レ" + pjj + "レ" + fname;
            }
            return "";
        }



        //표 선택 후 업데이트
        void set_tableonly_update()
        {
        }

        //이미 작업 중인 교육계획과 중복된 내용을 삽입할 수 있으므로 중복이 되지 않도록 기존에 연결된 양식들을 삭제한다.
        //원래는 표만 추가된 양식도 있을 수 있으니 표를 느낌표로 만들어서 해당 부분을 삭제하게 하려했으나,
        //두 가지 처리 방법을 들어가야 하어 같은 양식이 다른 레벨에 들어갈 수 있으므로 우선 여기에서도 setcell(기존에 삽입되어 있는 모든 양식)을 삭제하도록 한다. 해당 셀은 비워지게 됨
        void delete_insert_yangsic(string yid, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Wraps a single id in a list so that both overloads share the loop below.
            System.Collections.Generic.List<string> _yid = new List<string>();
            _yid.Add(yid);
            delete_insert_yangsic(_yid, axHwpCtrl);
        }

        void delete_insert_yangsic(System.Collections.Generic.List<string> yid,AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            foreach (string im in yid)
            {
                // Only the text before the first 'レ' is used as the field and bookmark name;
                // "abcレx" gives "abc".
                string yy = im.Split(new char[] { 'レ' })[0];
                // Each of the two removals has its own try, so a failure in one still lets the
                // other run and the loop go on to the next id.
                try
                {
                    if (axHwpCtrl.MoveToField(yy))
                    {
                        // If ParentCtrl is not a DHwpCtrlCode, the cast throws and the catch skips
                        // the table delete. Only a control whose ctrlid is "tbl" is deleted.
                        DHwpCtrlCode ctr = (DHwpCtrlCode)axHwpCtrl.ParentCtrl;
                        if (ctr != null)
                        {
                            if (ctr.ctrlid == "tbl")
                            {
                                axHwpCtrl.DeleteCtrl(ctr);
                            }

                        }
                    }
                }
                catch
                {
                }

                try
                {
                    dell_bookmark(yy, false, axHwpCtrl);
                }
                catch { }
            }
        }

        //바로가기 클릭
        void dataGridView_g3_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            if (dg.SelectedCells.Count == 0)
            {
                return;
            }

            // Column 3 holds the file, column 2 the bookmark name and column 0 the content text. A
            // null cell value throws inside the try, leaving that string "", which leads to the
            // warning below.
            int selrow = dg.SelectedCells[0].RowIndex;
            if (selrow < 0)
            {
                return;
            }
            string filename = "";
            string bookname = "";
            string nae = "";
            try
            {
                filename = dg[3, selrow].Value.ToString();
                bookname = dg[2, selrow].Value.ToString();
                nae = dg[0, selrow].Value.ToString();
            }
            catch { }
            if (filename == "" || bookname == "")
            {
                show_popup_message("선택한 항목의 파일이 존재하지 않습니다.", kjuclass.Form1.image_selection.warning);
                return;
            }

            // When the bookmark already exists, the three buttons map to Yes (move to it), No
            // (insert again) and Cancel. Any other result disposes the dialog and falls through to
            // the normal insert confirmation.
            if (is_in_samebookmark(bookname,axHwpCtrl1))
            {
                kjuclass.Form1 fff = new kjuclass.Form1(3, true, "이미 선택한 양식이 교육과정에 삽입되어 있습니다. 어떻게 할까요?", "이동", "삽입", "취소",
                    kjuclass.Form1.poptext_aligion.center);
                fff.kju_margin_x = 20;
                fff.kju_image_view = true;
                fff.kju_image_size = new System.Drawing.Size(40, 40);
                fff.kju_image = kjuclass.Form1.image_selection.question;
                fff.kju_Parent_location = this.Location;
                fff.kju_Parent_size = this.Size;
                fff.kju_X_move = -10;

                DialogResult ddc = fff.ShowDialog();
                if (ddc == DialogResult.Yes)
                {
                    goto_bookmark(bookname);
                    axHwpCtrl1.Focus();
                    return;
                }
                else if (ddc == DialogResult.No)
                {
                    insert_gita_yangsic_togyuk(true, filename, bookname);
                    axHwpCtrl1.Focus();
                    return;
                }
                else if (ddc == DialogResult.Cancel)
                {
                    axHwpCtrl1.Focus();
                    return;
                }
                else
                {
                    fff.Dispose();
                }
            }

            // The form is inserted only when this confirmation returns OK.
            pop_insertok fff2 = new pop_insertok();
            fff2.Nae = nae;
            fff2.Db_name = filename;
            if (fff2.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            insert_gita_yangsic_togyuk(true, filename, bookname);
            axHwpCtrl1.Focus();
        }

        /// <summary>
        /// Copies filename to a numbered bin3 file and resizes that copy to the current page
        /// through a temporary Form1, which is disposed. The copy is then inserted at the caret
        /// under bookmark yid, and both grids are refreshed on success. This method does not catch
        /// exceptions from File.Copy.
        /// </summary>
        bool insert_gita_yangsic_togyuk(bool adj_tablewidth, string filename,string yid)
        {
            string temp_file = get_copyfilename(filename, "bin3");
            if (temp_file == "")
            {
                show_popup_message("데이터파일을 복사하지 못했습니다. 스쿨마스터를 종료하신 후에 다시시도해 보세요.", kjuclass.Form1.image_selection.error);
                axHwpCtrl1.Focus();
                return false;
            }
            File.Copy(filename, temp_file, true);

            //이미 정해져 있는 페이지에 맞추어 사이즈 조정을 하기 위해 create에서 옮긴 것임. 2016.4.26

            System.Collections.Generic.List<string> page_blank_val = get_page_blank_info("");
            // The page width without margins, together with the blank values, is what the
            // temporary Form1 uses to fit the table width to this document's page.
            int page_width = get_page_width_nomargin("");

            Form1 ff = new Form1();

            ff.set_page_blank_from_file_fixtablewidthbiyul(page_width, page_blank_val, temp_file, adj_tablewidth);
            ff.Dispose();

            if (insert_selectfile(temp_file, false, yid, axHwpCtrl1))
            {
                load_yangsic_gridview_nae("g3");

                load_sm_bookmark();
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// The order matters: the left margin is removed first, then the bookmark is placed at the
        /// caret, and the file is inserted after it. An empty bookmark name skips the bookmark. The
        /// result is that of Insert.
        /// </summary>
        bool insert_selectfile(string insertfile, bool dell_leftmargin,string bookmark,AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (dell_leftmargin)
            {
                delete_leftmargin(axHwpCtrl);
            }

            if (bookmark != "")
            {
                insert_smboomark(bookmark, axHwpCtrl);
            }
            return axHwpCtrl.Insert(insertfile);

        }

        /// <summary>
        /// A missing hdb file is seeded from hdb2 before the modal preview opens. The form is
        /// disposed once the dialog closes.
        /// </summary>
        void preview_open(string hdb)
        {
            string ss = "hdb\\" + hdb;
            if (System.IO.File.Exists(ss) == false)
            {
                System.IO.File.Copy("hdb2\\" + hdb, ss, true);
            }

            preview_Form fff = new preview_Form();
            fff.Db_pathname = ss;
            fff.ShowDialog();
            fff.Dispose();
        }

        /// <summary>
        /// Only the file name of fromfile is kept, and dir is created when missing. If dir\name is
        /// taken, the number goes after the full name including the extension: "a.hdb" gives
        /// "bin\a.hdb0", then "bin\a.hdb1", up to 8999, and "" after that. Only existence is
        /// checked and no file is created, so the caller must write the file before asking for
        /// another name in the same folder.
        /// </summary>
        string get_copyfilename(string fromfile, string dir)
        {
            //hdb에서 bin으로 복사하기 위해서 정해진 경로와 파일명에 일련번호를 붙인다.
            fromfile = Path.GetFileName(fromfile);
            if (Directory.Exists(dir) == false)
            {
                Directory.CreateDirectory(dir);
            }

            if (File.Exists(Path.Combine(dir, fromfile)) == false)
            {
                return Path.Combine(dir, fromfile);
            }
            string s = fromfile;
            for (int ii = 0; ii < 9000; ii++)
            {
                s = Path.Combine(dir, fromfile + ii.ToString());
                if (File.Exists(s) == false)
                {
                    return s;
                }
            }
            return "";
        }

        /// <summary>
        /// Same search as get_copyfilename, except that the number goes before the extension:
        /// "a.hdb" gives "bin\a0.hdb", then "bin\a1.hdb".
        /// </summary>
        string get_copyfilename2(string fromfile, string dir)
        {
            //hdb에서 bin으로 복사하기 위해서 정해진 경로와 파일명에 일련번호를 붙인다.
            fromfile = Path.GetFileName(fromfile);
            if (Directory.Exists(dir) == false)
            {
                Directory.CreateDirectory(dir);
            }

            string copyfilename = dir + "\\" + fromfile;
            if (File.Exists(copyfilename) == false)
            {
                return copyfilename;
            }
            string fileid = System.IO.Path.GetFileNameWithoutExtension(fromfile);
            string ext = System.IO.Path.GetExtension(fromfile);
            for (int ii = 0; ii < 9000; ii++)
            {
                string numbered = dir + "\\" + fileid + ii.ToString() + ext;
                if (File.Exists(numbered) == false)
                {
                    return numbered;
                }
            }
            return "";
        }

        /// <summary>
        /// Setting Value beyond Maximum throws ArgumentOutOfRangeException. That is swallowed, so
        /// an overshooting increment leaves the bar where it was.
        /// </summary>
        void ProgressEventresiver(int pro)
        {
            try
            {
                progressBar1.Value += pro;
            }
            catch { }
        }
        void ProgressEventresiver_max(int pro)
        {
            try
            {
                progressBar1.Maximum = pro + 10;
            }
            catch { }
        }


        /// <summary>
        /// For example, with Maximum 20 and Value 18, adding 5 throws and Value stays 18; it is not
        /// capped at 20.
        /// </summary>
        void set_prggressbar1_value(int vv)
        {
            try
            {
                progressBar1.Value += vv;
            }
            catch { }
        }
        void set_prggressbar1_valuemax()
        {
            try
            {
                progressBar1.Value = progressBar1.Maximum;
            }
            catch { }
        }

        //공유양식저장
        void button7_Click_1(object sender, EventArgs e)
        {
            // Saves the selection with both the web upload and the bookmark turned on.
            save_useryangsic_form_click(axHwpCtrl1,true,true);
        }

        /// <summary>
        /// Only a block selection ("1") or a table ("3") can be saved; any other type shows the
        /// same error. The file goes to hdbw\&lt;id&gt;, using a new id with the "u" prefix. A
        /// title is then asked for. Cancelling, or an empty title, removes the bookmark again, but
        /// the hdbw file is left in place.
        /// </summary>
        void save_useryangsic_form_click(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl,bool uploadweb,bool insert_bookmark)
        {
            // Cleared first because the default title is read back from the clipboard after the
            // Copy below.
            Clipboard.Clear();

            string selectmode = get_select_object_type(axHwpCtrl);
            if (selectmode == "0")
            {
                show_popup_message("공유양식으로 저장하려면 먼저 원하는 영역을 블록으로 선택하거나 표를 클릭해야 합니다.", kjuclass.Form1.image_selection.error);
                return;
            }
            else if (selectmode == "4")
            {
                show_popup_message("공유양식으로 저장하려면 먼저 원하는 영역을 블록으로 선택하거나 표를 클릭해야 합니다.", kjuclass.Form1.image_selection.error);
                return;
            }
            else if (selectmode != "1" && selectmode != "3")
            {
                show_popup_message("공유양식으로 저장하려면 먼저 원하는 영역을 블록으로 선택하거나 표를 클릭해야 합니다.", kjuclass.Form1.image_selection.error);
                return;
            }

            string jakmyung = get_usermake_yangsik_id_nae();
            string preview_filename = "hdbw\\" + jakmyung;

            if (selectmode=="1") //블록 모드
            {
                // Copy runs before the save, so the clipboard holds the block text that becomes
                // the suggested title.
                axHwpCtrl.Run("Copy");
                if (insert_bookmark)
                {
                    save_gong_yangsic_insertbookmark(preview_filename, jakmyung,axHwpCtrl); //파일을 저장하고 북마크 삽입
                }
                else
                {
                    save_selected_block_tofile(preview_filename,axHwpCtrl);
                }
                
            }
            else if (selectmode == "3") //테이블 모드
            {
                // Each SelectionMode value gets its own caret adjustment before the table is
                // selected; "0" needs none.
                string selmode = axHwpCtrl.SelectionMode.ToString();
                if (selmode == "0")
                {
                }
                else if (selmode=="19")
                {
                    axHwpCtrl.MovePos();
                }
                else if (selmode=="4")
                {
                    axHwpCtrl.Run("ShapeObjTableSelCell");//표와 같을때, 가끔 표코드가 일치하지 않을 때도 있다.
                    axHwpCtrl.MovePos();
                }
                if (insert_bookmark)
                {
                    // In table mode the bookmark goes in before SelectCtrlFront selects the table
                    // for copying and saving.
                    insert_smboomark(jakmyung, axHwpCtrl);//북마크 삽입
                }

                axHwpCtrl.Run("SelectCtrlFront");
                axHwpCtrl.Run("Copy");
                save_selected_block_tofile(preview_filename,axHwpCtrl);

            }

            string pjtitle = get_clipboard_text_to_title();
            string key = "", keyword = "", subject="";

            pop_gyangsiccs fff = new pop_gyangsiccs();
            fff.Nae_com = pjtitle;
            fff.Preview_filename = preview_filename;
            DialogResult dr =fff.ShowDialog();
            if (dr == DialogResult.OK)
            {
                pjtitle = fff.Nae;
                key = fff.Nae2;
                 subject = fff.Nae3;
                keyword = fff.Keyword;
            }
            else
            {
                // On cancel, the bookmark that may have been inserted above is removed so that no
                // bookmark without a saved name is left behind.
                dell_bookmark(jakmyung, false);
                fff.Dispose();
                return;
            }
            fff.Dispose();

            //hdbw 폴더의 파일을 hdbu로 복사한다.

            if (pjtitle != "")
            {
                //정해진 이름 폴더도 추가 저장한다. revised210909
                string saveidname_again = "hdbu\\" + jakmyung + "レ" + pjtitle;
                // The id and the title are joined with 'レ' in the hdbu file name, and an existing
                // file of that name is overwritten.
                File.Copy(preview_filename, saveidname_again, true);

                load_yangsic_gridview_nae("g3");

                load_sm_bookmark();

                if (uploadweb)
                {
                    if (Class1.IsConnectedToInternet())
                    {
                        //webup파일 이름은 확장자를 만들어야 하므로 여기서 하는 것이 아니라 스쿨마스터 웹에서 해야 한다.
                        string upload_name = pjtitle + "レ" + jakmyung + "レ" + subject.Replace("'", "") + "レ" + aban + "_" + aname + "_" + keyword
                            + "レ" + key + "レ0レ" + jiyuk + "_" + hakgyu + "レ" + ayear;
                        // upload_name is built from eight 'レ'-separated fields: the title, the id,
                        // the subject with apostrophes removed, aban_aname_keyword, key, the
                        // literal 0, jiyuk_hakgyu, and ayear. The upload runs on webthread, so
                        // this method returns before it finishes.
                        upload_web_useryangsic(preview_filename, upload_name);
                    }
                }
                axHwpCtrl1.Focus();
            }
            else
            {
                dell_bookmark(jakmyung, false);
            }
        }

        /// <summary>
        /// Two cuts are needed because the special-character fix can change the length. For
        /// example, 40 characters are first cut to 29, CRLF pairs become spaces, and the text is
        /// cut to 28 only if it is still longer than 29. A text of exactly 30 characters skips the
        /// first cut and, if unchanged, ends at 28. No clipboard text gives "".
        /// </summary>
        string get_clipboard_text_to_title()
        {
            //복사하면 tab을 공백으로 인식한다. 
            //단어수를 변경하지 않고 변경할 수는 없을까? 가능하다. 아래는 단어 수를 조정한다.
            //아래는 줄바꿈을 제거한다. 
            string s = Clipboard.GetText();
            if (s.Length > 30)
            {
                s = s.Substring(0, 29);
            }
            s = s.Replace("\r\n", " ");
            s= Class1.fixFileName_specialchar(s);
            if (s.Length > 29)
            {
                s = s.Substring(0, 28);
            }
            return s;
        }

        //현재 커서부분을 블록으로 설정하고, 저장하고, 북마크를 삽입한다.
        //현재 커서는 표로 설정함
        bool save_gong_yangsic_insertbookmark(string savefilename, string bname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Only the bookmark result is returned; the save itself reports nothing.
            save_selected_block_tofile(savefilename, axHwpCtrl);

            // The caret is moved up and back down before the bookmark is inserted, so the bookmark
            // goes at the caret after that move.
            axHwpCtrl.Run("MoveUp");
            axHwpCtrl.Run("MoveDown");
            return insert_smboomark(bname, axHwpCtrl);
        }

        //현재 커서를 블록으로 설정하고, 저장하고, 블록도 설정하다.
        //주로 함수 등을 액셀로 변환하는 경우에 사용한다.
        bool save_gong_yangsic_block(string savefilename, string bname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Saves the block, then sets a bookmark of Type 1 with Command 0. goto_blockbookmark
            // uses Type 0 with Command 1 for the same name to find it again.
            save_selected_block_tofile(savefilename, axHwpCtrl);
            return set_blockbookmark(bname, axHwpCtrl);
        }


        //갱신 작업, 신규 글 위치에서 삽입하는 것이 아니라 기존 북마크 부위에 삽입해 준다.
        //앞면과 뒷면이 있을 시에는 문제가 됨. 여러블럭이 선택되므로 기존에 저장한 subject기능 등을 사용할 것.
        //최신이 아닌 기존 파일에서 북마크를 찿아 삽입하는 식임.
        void update_gong_yangsic_block_list(System.Collections.Generic.List<string> insert_filename, System.Collections.Generic.List<string> bname,
            System.Collections.Generic.List<string> yname,bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //여러 번의 수행으로 시도하여 실패하면 실패했다고 알린다.

            System.Collections.Generic.List<string> bookmark_error = new System.Collections.Generic.List<string>();
            // The three lists are read by the same index, so bname and yname need at least as many
            // entries as insert_filename, or indexing throws.
            for (int ii = 0; ii < insert_filename.Count; ii++)
            {
                bool jj = update_gong_yangsic_block(insert_filename[ii], bname[ii], yname[ii],dell_leftmargin, axHwpCtrl);
                if (jj == false)
                {
                    bookmark_error.Add(yname[ii]);
                }
            }
            if (bookmark_error.Count > 0)
            {
                string bb = "";
                foreach (string ss in bookmark_error)
                {
                    bb += ss + ", ";
                }
                // Failed names are reported together. For "A" and "B", the text "A, B, " is
                // trimmed to "A, B," and then the trailing comma is removed, giving "A, B".
                bb = bb.Trim().TrimEnd(new char[] { ',' });
                show_popup_message(bb + "은 업데이트하는 데 실패했습니다.", kjuclass.Form1.image_selection.error);
            }

            axHwpCtrl.Focus();
        }

        //갱신 작업, 신규 글 위치에서 삽입하는 것이 아니라 기존 북마크 부위에 삽입해 준다.
        //앞면과 뒷면이 있을 시에는 문제가 됨. 여러블럭이 선택되므로 기존에 저장한 subject기능 등을 사용할 것.
        //최신이 아닌 기존 파일에서 북마크를 찿아 삽입하는 식임.
        bool update_gong_yangsic_block(string insert_filename, string bname, string yname, bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Nothing is changed when the bookmark can't be reached. Otherwise the reached content
            // is deleted, and a scratch copy of the file (bin\gbi, then bin\gbi0, and so on) is
            // inserted in its place. The result is that of Insert. An exhausted name search gives
            // "", which makes File.Copy throw out of this method.
            if (goto_blockbookmark(bname, axHwpCtrl) == false)
            {
                return false;
            }

            axHwpCtrl.Run("Delete");
            if (dell_leftmargin)
            {
                delete_leftmargin(axHwpCtrl);
            }

            string temp_filename = get_copyfilename("gbi", "bin");
            File.Copy(insert_filename, temp_filename,true);

            return axHwpCtrl.Insert(temp_filename);
        }

        void save_selected_block_tofile(string savefilename)
        {
            save_selected_block_tofile(savefilename,axHwpCtrl1);
        }
        void save_selected_block_tofile(string savefilename, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // The result of Execute is not checked, so a failed save is not reported to callers.
            HWPCONTROLLib.DHwpAction SaveBlockAction = axHwpCtrl.CreateAction("SaveBlockAction");
            HWPCONTROLLib.DHwpParameterSet SaveBlock = SaveBlockAction.CreateSet();

            SaveBlock.SetItem("FileName", savefilename);
            SaveBlock.SetItem("Format", "HWP");

            SaveBlockAction.Execute(SaveBlock);
        }

        //작업문서에 북마크 삽입
        bool set_blockbookmark(string bname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction actBookmark = axHwpCtrl.CreateAction("Bookmark");
            HWPCONTROLLib.DHwpParameterSet setBookmark = actBookmark.CreateSet();
            setBookmark.SetItem("Type", 1);
            setBookmark.SetItem("Name", bname);
            setBookmark.SetItem("Command", 0);

            // Execute returns 1 on success; any other value is reported as false.
            if (actBookmark.Execute(setBookmark) == 1)
            {
                return true;
            }
            return false;
        }

        //작업문서의 북마크로 커서의 위치를 이동
        bool goto_blockbookmark(string bname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            HWPCONTROLLib.DHwpAction actBookmark = axHwpCtrl.CreateAction("Bookmark");
            HWPCONTROLLib.DHwpParameterSet setBookmark = actBookmark.CreateSet();
            setBookmark.SetItem("Type", 0);
            setBookmark.SetItem("Name", bname);
            setBookmark.SetItem("Command", 1);
            if (actBookmark.Execute(setBookmark) == 1)
            {
                return true;
            }
            return false;
        }


        //뒷면에 다른 양식이 삽입되어 있을 시 사용가능하단 방법
        //block으로 선택하고 삽입하지 않고 특정 북마크의 처음과 끝을 찿아서 북마크 선택하는 식으로 삽입
        void save_gong_yangsic_block2(string savefilename, string stb, string endb, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // The block is saved to a scratch file (bin\gb, numbered), and a separate Form1 adds
            // bookmark stb at its start and endb at its end and saves it. The block is then
            // deleted here and that file is inserted back, which brings both bookmarks into this
            // document. The save inside insert_bookmark_first_end must finish before Insert reads
            // the file. Finally, the bookmarked file is copied to savefilename.
            string tempfilename = get_copyfilename("gb", "bin");
            save_selected_block_tofile(tempfilename,axHwpCtrl);

            Form1 form1 = new Form1();
            form1.insert_bookmark_first_end(tempfilename, stb, endb, true);
            form1.Dispose();

            axHwpCtrl.Run("Delete"); //block을 지운 후
            axHwpCtrl.Insert(tempfilename); //다른 화일에 block 저장했으나 bookmark가 setting되지 않았으므로 다시 open 하여 bookmark 지정
            File.Copy(tempfilename, savefilename, true);
        }

        void update_gong_yangsic_block_list2(System.Collections.Generic.List<string> insert_filename, System.Collections.Generic.List<string> stb, 
            System.Collections.Generic.List<string> endb, bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // The caret is moved once before the loop. Each update then finds its own range by
            // bookmark.
            axHwpCtrl.MovePos(25, "", "");
            for (int ii = 0; ii < insert_filename.Count; ii++)
            {
                update_gong_yangsic_block2(insert_filename[ii], stb[ii], endb[ii],dell_leftmargin, axHwpCtrl);
            }
            axHwpCtrl.Focus();
        }

        void update_gong_yangsic_block2(string insert_filename, string stb, string endb, bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Unlike update_gong_yangsic_block, a range that can't be selected is skipped
            // silently, and the list caller reports no failures.
            if (select_bookmark_part(stb, endb, axHwpCtrl) == false)
            {
                return;
            }
            axHwpCtrl.Run("Delete");

            if (dell_leftmargin)
            {
                delete_leftmargin(axHwpCtrl);
            }

            string temp_filename = get_copyfilename("gbi", "bin");
            File.Copy(insert_filename, temp_filename, true);
            axHwpCtrl.Insert(temp_filename);

        }

        void insert_bookmark_first_end(string openfile, string stb, string endb, bool save)
        {
            insert_bookmark_first_end(openfile, stb, endb, save, axHwpCtrl1);
        }
        /// <summary>
        /// An empty openfile works on the document already in the control. MovePos 2 places stb and
        /// MovePos 3 places endb, and the document is saved only when save is true.
        /// </summary>
        void insert_bookmark_first_end(string openfile, string stb, string endb, bool save, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (openfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(openfile);
            }

            axHwpCtrl.MovePos(2, "", "");
            insert_smboomark(stb, axHwpCtrl);
            axHwpCtrl.MovePos(3, "", "");
            insert_smboomark(endb, axHwpCtrl);

            if (save)
            {
                axHwpCtrl.Save(1);
            }
        }



        bool select_bookmark_part(string stb, string endb)
        {
            return select_bookmark_part(stb, endb, axHwpCtrl1);
        }



        //표나 양식의 아이디를 생성할 때 사용하는 함수. 
        //table_update_work1에서 사용함.
        //사용자 양식의 경우와 일체형 시트의 경우 표와 텍스트간 구분 필요임.
        //따라서 양식지정기에서 일체형 시트 지정도 추가되었으므로 셀 설정 기능은 보류(2021)
        string get_usermake_yangsik_id_table()
        {
            return get_usermake_yangsik_id("t");
        }

        string get_usermake_yangsik_id_table_v()
        {
            return get_usermake_yangsik_id("s");
        }

        string get_usermake_yangsik_id_nae()
        {
            return get_usermake_yangsik_id("u");
        }

        /// <summary>
        /// The id is "$#" + jj + "_" + yundo, followed by two-digit month, day, hour, minute and
        /// second, then jiyukhakban. For example, hour 9, minute 5 and second 3 add "090503". Two
        /// calls in the same second with the same jj give the same id.
        /// </summary>
        string get_usermake_yangsik_id(string jj)
        {
            DateTime dt = DateTime.Now;
            string ss2 = yundo + conv_2_num(dt.Month.ToString()) + conv_2_num(dt.Day.ToString()) + conv_2_num(dt.Hour.ToString())
                 + conv_2_num(dt.Minute.ToString()) + conv_2_num(dt.Second.ToString());
            return "$#"+jj+"_" + ss2 + jiyukhakban;
        }

        /// <summary>
        /// Pads a single character to two: "7" becomes "07". Longer strings and "" are returned
        /// unchanged.
        /// </summary>
        string conv_2_num(string a)
        {
            if (a.Length == 1)
            {
                return "0" + a;
            }
            return a;
        }

        bool is_table()
        {
            return is_table(axHwpCtrl1);
        }

        //표인지를 알아보는 함수
        //표인 경우는 다른 함수로 테이블 속성을 가져와지나 일반적인 글인 경우는 0이 된다.
        //return "1"은 정상이다
        bool is_table(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                HWPCONTROLLib.DHwpAction actTableProp = axHwpCtrl.CreateAction("TablePropertyDialog");
                HWPCONTROLLib.DHwpParameterSet setTableProp = actTableProp.CreateSet();
                actTableProp.GetDefault(setTableProp);

                if (setTableProp.Item("Width").ToString() == "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        //axHwpCtrl.SelectionMode으로 확인하면 커서가 존재할 때는 0을 반환한다.
        string get_select_object_type(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (this.is_table(axHwpCtrl))
            {
                return "3";
            }

            string rt = axHwpCtrl.SelectionMode.ToString();
            if (rt == "4") //객체 선택 모드
            {
                return "4";
            }

            if (rt == "0")
            {
                return "0";
            }
            if (rt == "1")
            {
                return "1";
            }
            return "4";
        }






        void upload_web_useryangsic(string upfilename, string nae)
        {
            stop_thread();
            // start_web_load_thread stops any running upload again before it starts a new one.
            start_web_load_thread(upfilename, nae);

        }

        void stop_thread()
        {
            // Exceptions from stopping the thread are swallowed, so a new upload always starts
            // afterwards.
            try
            {
                if (webthread != null && webthread.IsAlive)
                {
                    webthread.Abort();
                }
            }
            catch { }
        }

        void start_web_load_thread(string upfilename, string nae)
        {
            stop_thread();
            webthread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(loadweb_setlabel));
            webthread.IsBackground = true;
            // Both values travel as one string joined by 'ヲ' and are split again in
            // loadweb_setlabel. Only the parts before the first and second 'ヲ' are used, so a
            // value that contains 'ヲ' is cut short.
            webthread.Start(upfilename + "ヲ" + nae);
        }

        /// <summary>
        /// Runs on webthread. The connection is checked again because time may have passed since
        /// the caller checked it, and every failure is swallowed.
        /// </summary>
        void loadweb_setlabel(object edit_nae)
        {
            if (Class1.IsConnectedToInternet()==false){ return; }

            try
            {
                dravalio.web_hamsu.Form1 webform1 = new dravalio.web_hamsu.Form1(1);
                string[] aa = edit_nae.ToString().Split(new char[] { 'ヲ' });
                if (aa.Length >= 2)
                {
                    webform1.save_user_yangsic_noform(aa[1]);

                    string webzip_filename = "hdbu/";
                    // The webup copy is named after the part of the file name before the first
                    // 'レ'. An hdbw name such as "$#u_…" has no 'レ', so the whole id is used.
                    string[] aaa = Path.GetFileName(aa[0]).Split(new char[] { 'レ' });
                    
                    File.Copy(aa[0],"webup\\"+aaa[0],true);
                    System.Collections.Generic.List<string> webup_data = new System.Collections.Generic.List<string>();
                    webup_data.Add(aaa[0]);

                    string winpw = bibuk[1]+bibuk[0]+bibuk[5]+bibuk[4]+bibuk[2]+bibuk[7]+bibuk[8]+bibuk[8]+bibuk[10]+bibuk[11];

                    webform1.up_file_zip_from_webdup_data(webzip_filename, webup_data, winpw,webup_data,false,
                        "자료를 올리고 있습니다.", "자료를 성공적으로 올렸습니다.",false);
                }

                webform1.Dispose();
            }
            catch { }


            try
            {
                // The wff form is refreshed only when wffis is set and wff exists; any error here
                // is ignored.
                if (wffis && wff != null)
                {
                    wff.load_db_pre();
                }
            }
            catch { }
        }



        void load_sm_bookmark()
        {
            // Bookmark loading always goes through the background thread.
            load_sm_bookmark_thread();
        }

         /// <summary>
         /// Fills the grid on the calling thread, without the header row that
         /// do_working_bookthreadwork adds, so there the colouring starts at row 0.
         /// </summary>
         void load_sm_bookmark_nothread()
        {
            get_sm_bookmark(axHwpCtrl1);
            dataGridView1.Rows.Clear();

            foreach (string im in sm_bookmark)
            {
                string[] im2 = im.Split(new char[] { 'レ' });

                // Entries with fewer than three 'レ' parts are skipped. For "1レnameレx", the row is
                // { "name", "1レnameレx", "1", "x" }, so the colour key is the first part and the
                // tooltip text is the third part.
                if (im2.Length >= 3)
                {
                    dataGridView1.Rows.Add(new object[] { im2[1], im,im2[0],im2[2] });
                }
            }
            
            for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
            {
                //color set bookmark1 2변호 바로가기
                string iii0="";
                try
                {
                    iii0 = dataGridView1[2, ii].Value.ToString();
                }
                catch { }

                // A key of "1" gives yellow, "2" green-yellow and "3" pink; any other key keeps
                // the default colour.
                if (iii0 == "1")
                {
                    dataGridView1.Rows[ii].DefaultCellStyle.BackColor = Color.Yellow;
                }
                else if (iii0 == "2")
                {
                    dataGridView1.Rows[ii].DefaultCellStyle.BackColor = Color.GreenYellow;
                }
                else if (iii0 == "3")
                {
                    dataGridView1.Rows[ii].DefaultCellStyle.BackColor = Color.Pink;
                }

                //툴팁 설정 날짜 등으로 한다.
                try
                {
                    string iii1 = dataGridView1[3, ii].Value.ToString(); //의도적으로 열번호 차이 둠.
                    string s9 = dataGridView1[0, ii].Value.ToString() + "-" + iii1;
                    // The empty array makes the first TrimEnd strip whitespace. An empty third
                    // part leaves "name-", and the second TrimEnd turns that into "name".
                    dataGridView1[0, ii].ToolTipText = s9.TrimEnd(new char[] { }).TrimEnd(new char[] { '-' });
                }
                catch { }
            }

            set_yangsic_color_ingridview();
        }

        void load_sm_bookmark_thread()
        {
            try
            {
                // A null bookthread throws here and is swallowed, so the first call still creates
                // the thread.
                if (bookthread.IsAlive)
                {
                    bookthread.Abort();
                }
            }
            catch { }
            bookthread = new System.Threading.Thread(new System.Threading.ThreadStart(load_sm_bookmark_start));
            bookthread.IsBackground = true;
            bookthread.Start();
        }

        /// <summary>
        /// Reads the bookmarks and does the grid work on the form thread with Invoke, because the
        /// control and the DataGridView may only be used on the thread that created them.
        /// </summary>
        void load_sm_bookmark_start()
        {
            event_bookthred ff = new event_bookthred(do_working_bookthreadwork);
            // The window may have closed meanwhile: then there is no list to fill (the throw would end the program).
            try
            {
                this.Invoke((MethodInvoker)delegate { get_sm_bookmark(axHwpCtrl1); });
                this.Invoke(ff);
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// A parameterless delegate type, used only to pass do_working_bookthreadwork to Invoke.
        /// </summary>
        delegate void event_bookthred();

        /// <summary>
        /// Runs on the UI thread through Invoke, so every grid change here happens after
        /// get_sm_bookmark has filled sm_bookmark on the UI thread.
        /// </summary>
        void do_working_bookthreadwork()
        {
            try
            {
                dataGridView1.Rows.Clear();
                // Row 0 is always the green " 바로가기 추가" entry, so bookmark rows start at 1 and the
                // colour loop skips row 0.
                dataGridView1.Rows.Add(new object[] { " 바로가기 추가", "", "", "" });
                foreach (string im in sm_bookmark)
                {
                    string[] im2 = im.Split(new char[] { 'レ' });

                    if (im2.Length >= 3)
                    {
                        dataGridView1.Rows.Add(new object[] { im2[1], im, im2[0], im2[2] });
                    }
                }
                dataGridView1.Rows[0].DefaultCellStyle.BackColor = Color.Green;
                dataGridView1.Rows[0].DefaultCellStyle.ForeColor = Color.White;

                for (int ii = 1; ii < dataGridView1.Rows.Count; ii++)
                {
                    //color set bookmark1 2변호 바로가기
                    string iii0 = "";
                    try
                    {
                        iii0 = dataGridView1[2, ii].Value.ToString();
                    }
                    catch { }

                    if (iii0 == "1")
                    {
                        dataGridView1.Rows[ii].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else if (iii0 == "2")
                    {
                        dataGridView1.Rows[ii].DefaultCellStyle.BackColor = Color.GreenYellow;
                    }
                    else if (iii0 == "3")
                    {
                        dataGridView1.Rows[ii].DefaultCellStyle.BackColor = Color.Pink;
                    }

                    //툴팁 설정 날짜 등으로 한다.
                    try
                    {
                        string iii1 = dataGridView1[3, ii].Value.ToString(); //의도적으로 열번호 차이 둠.
                        string s9 = dataGridView1[0, ii].Value.ToString() + "-" + iii1;
                        dataGridView1[0, ii].ToolTipText = s9.TrimEnd(new char[] { }).TrimEnd(new char[] { '-' });
                    }
                    catch { }
                }
                try
                {
                    // Clears the default selection of the header cell, so the action row does not
                    // appear chosen after a refill.
                    dataGridView1[0, 0].Selected = false;
                }
                catch { }
                

                // Unlike the variant without a thread, this calls the overload that takes an empty
                // string.
                set_yangsic_color_ingridview("");
            }
            catch { }

        }



    }
}
