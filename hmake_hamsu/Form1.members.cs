// The editor's constructors, the fields its pieces use and the helpers they call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1 : Form
    {
        /// <summary>
        /// Passed with "FilePathCheckDLL" to RegisterModule before each Open in this class;
        /// preview_Form registers the same name as a literal.
        /// </summary>
        private string modulename = "FilePathCheckerModuleExample_sm";
        private XmlDocument xdo = new XmlDocument();
        public event FormSendDataHandler FormSendEvent;
        private string ConStrh = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=hdb.mdb";
        // 1.학교명 2.관할교육청 ... 11.학기: the school's values; the upload password is made from them.
        private static string[] bibuk = new string[] { "x", "x", "x", "x", "x", "x", "x", "x", "x", "x", "x", "x" };
        /// <summary>
        /// Joins ten of bibuk's twelve entries in a fixed order, with entry 8 used twice and
        /// entries 3, 6 and 9 never used; Form_webgong.take passes the result to
        /// down_file_fromdata.
        /// </summary>
        internal static string hakgyo_key() { return bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11]; }
        private string open_gy_pathfilename = "", htext_default = "", idd = "";
        private string ayear, ayear2, aban, aname, jiyuk, hakgyu, yundo, jiyukhakban;
        // A cloud edit: the server folder, the file's name there, its title.
        private bool webedit = false;
        /// <summary>
        /// w_file_jj starts as "클라우드"; g_servere is filled only by the cloud constructor, from
        /// inis.ini.
        /// </summary>
        private string g_servere = "", w_file = "", w_text = "", w_file_jj = "클라우드", backup_code = "";
        private bool isadmin, isjundam, hakja_a_1, hakja_b_1, hakja_a_2, hakja_b_2;
        private bool edit_preyangsic, edit_load_yangsic_jj, stop_update, insert_only_table, adjust_tableHeight, wffis;
        private int input_num = 0;
        private object edit_pp_chair, edit_pp_mundan, edit_pp_chair0, edit_pp_mundan0, edit_pp_chair1, edit_pp_mundan1, edit_pp_chair2, edit_pp_mundan2;
        private List<string> sm_bookmark = new List<string>(), sm_yangsic_flist_g1 = new List<string>(), sm_yangsic_flist_g2 = new List<string>(), sm_yangsic_flist_g3 = new List<string>();
        private List<string> g1_yangsic_yid = new List<string>(), g1_yangsic_name = new List<string>(), g1_yangsic_hakyun = new List<string>(),
            g1_yangsic_hakgi = new List<string>(), g1_yangsic_pjj = new List<string>(), g1_yangsic_fname = new List<string>();
        private List<string> edit_no_all = new List<string>(), edit_no_nae = new List<string>(), edit_no_tablehead = new List<string>(), jundamlist = new List<string>();
        private List<Button> container_buttons = new List<Button>();
        private Form_webgong wff;
        private System.Threading.Thread webthread, bookthread;
        private Point previousSelect = new Point(-1, -1), previousSelect1 = new Point(-1, -1);

        /// <summary>
        /// Every other constructor chains here, so the login values from usd.ini are read before
        /// any Load handler runs. A user whose aban is "교육과정담당자" counts as admin and gets ayear2
        /// "7"; otherwise ayear2 copies ayear. An ayear of "0" sets isjundam. yundo is the
        /// two-digit current year. jiyukhakban joins region, school and class after an underscore,
        /// so jiyuk "A", ahak "B" and aban "C" give "_ABC".
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            aban = IniControl.getIni(".\\usd.ini", "login", "aban");
            aname = IniControl.getIni(".\\usd.ini", "login", "aname");
            jiyuk = IniControl.getIni(".\\usd.ini", "login", "jiyuk");
            hakgyu = IniControl.getIni(".\\usd.ini", "login", "ahak");
            isadmin = aban == "교육과정담당자";
            isjundam = ayear == "0";
            ayear2 = isadmin ? "7" : ayear;
            yundo = DateTime.Now.ToString("yy");
            jiyukhakban = "_" + jiyuk + hakgyu + aban;
        }

        /// <summary>The curriculum-book editor on the file filename.</summary>
        public Form1(string filename) : this()
        {
            open_gy_pathfilename = filename;
            // Runs when the form first loads, not at construction, so fields set later by a
            // chained constructor, such as webedit, are already in place. The order is fixed:
            // jundamlist, then the container buttons, then the form grid, and only then is the
            // file opened.
            Load += (s, e) =>
            {
                if (isjundam)
                    foreach (string h in new[] { "1", "2" })
                        foreach (string s2 in new g_siilsu_get.Form1(1).jundam_subj_list(h))
                        {
                            // Each subject string must contain a '-', or p[1] throws. The two
                            // parts are swapped behind the term, so "A-3" for term "1" becomes
                            // "1-3-A".
                            string[] p = s2.Split('-');
                            jundamlist.Add(h + "-" + p[1] + "-" + p[0]);
                        }
                set_containerbutton_list();
                load_yangsic_gridview_nae();
                open_hwpfile(open_gy_pathfilename);
            };
        }

        /// <summary>The editor on a cloud file: filename is the local copy of w_file in the server folder inis.ini [server] gedit.</summary>
        public Form1(string filename, string w_file, string w_text) : this(filename)
        {
            // This body runs after this(filename) has registered the Load handler; the handler
            // only fires when the form is shown.
            webedit = true;
            this.w_file = w_file;
            this.w_text = w_text;
            g_servere = IniControl.getIni(".\\inis.ini", "server", "gedit");
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            axHwpCtrl1.Save();
            // The document is saved locally first. For a cloud edit the backup runs before the
            // upload, and because && short-circuits, a failed backup means no upload is tried;
            // either failure shows the same warning.
            if (webedit && !(save_backup_db() && upload_file(true)))
                show_popup_message("클라우드에 올리지 못했습니다.", kjuclass.Form1.image_selection.Warning);
        }

        private void button_savefile_Click(object sender, EventArgs e)
        {
            axHwpCtrl1.Save();
            savefile(open_gy_pathfilename);
        }

        private void show_popup_message(string aa)
        {
            show_popup_message(aa, kjuclass.Form1.image_selection.Information);
        }

        // 기본양식 삽입: the form of g1 with id yid goes in at the caret.
        private void inssert_yangsik_to_gybook(string yid)
        {
            // The looked-up record is a 'レ'-joined string that needs at least five parts; with
            // fewer, nothing is inserted. The parts go to do_insert_gibonyangsic in the order 3,
            // 0, yid, 4, 1, 2.
            string[] v = get_yanme_hakyun_hakgi_by_yidlist(yid).Split('レ');
            if (v.Length >= 5)
                do_insert_gibonyangsic(v[3], v[0], yid, v[4], v[1], v[2]);
        }

        private void dataGridView_g1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on header cells come with index -1 and are ignored. Column 2 of g1 holds the
            // form id.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                inssert_yangsik_to_gybook(dataGridView_g1[2, e.RowIndex].Value.ToString());
        }

        // The user forms, hdbu\<id>レ<title>, as g3 rows (the columns of input_subj_yangsic).
        private void load_yangsic_g3()
        {
            dataGridView_g3.Rows.Clear();
            // Makes sure hdbu exists, so GetFiles does not throw on a first run.
            Directory.CreateDirectory("hdbu");
            foreach (string f in Directory.GetFiles("hdbu"))
            {
                // A file named "abcレTitle" gives id "abc" (column 2) and title "Title" (columns 0,
                // 5 and 6), with its relative path in column 3. Names without a 'レ' are skipped,
                // and any part after the second is ignored.
                string[] p = Path.GetFileName(f).Split('レ');
                if (p.Length >= 2)
                    dataGridView_g3.Rows.Add(p[1], "", p[0], Path.Combine("hdbu", Path.GetFileName(f)), "", p[1], p[1], "", "");
            }
        }

        // The bookmarks (kindレtitleレmemo) into sm_bookmark; every field and bookmark name into the lists of inserted forms.
        private void get_sm_bookmark(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> bm = new List<string>(), names = new List<string>(axHwpCtrl.GetFieldList().Split('\u0002'));
            for (HWPCONTROLLib.DHwpCtrlCode c = axHwpCtrl.HeadCtrl; c != null; c = c.Next)
            {
                HWPCONTROLLib.DHwpParameterSet p = c.Properties;
                if (c.ctrlid != "bokm" || !p.ItemExist("CtrlData")) continue;
                string n = (string)((HWPCONTROLLib.DHwpParameterSet)p.Item("CtrlData")).Item("Name");
                names.Add(n);
                // Only names with at least three 'レ' parts, in the kindレtitleレmemo shape that
                // pop_bookmarknae builds, count as shortcut bookmarks.
                if (n.Split('レ').Length >= 3) bm.Add(n);
            }
            sm_bookmark = bm;
            // All three list fields now point to one List object, so a change made through any of
            // them is seen through the other two.
            sm_yangsic_flist_g1 = sm_yangsic_flist_g2 = sm_yangsic_flist_g3 = names;
        }

        private bool is_in_samebookmark(string yid, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // The lists are rebuilt first, so the check reflects the document as it is now. yid
            // must exactly equal a field or bookmark name.
            get_sm_bookmark(axHwpCtrl);
            return sm_yangsic_flist_g1.Contains(yid);
        }

        private void set_heid_gotomenu()
        {
            dataGridView1.Visible = false;
            button_gotoview.Visible = true;
        }

        private void toolbar_hide()
        {
            axHwpCtrl1.ShowToolBar(0);
        }

        private void clear_pre_yangsic_info()
        {
            edit_pp_chair = edit_pp_mundan = edit_pp_chair0 = edit_pp_mundan0 = edit_pp_chair1 = edit_pp_mundan1 = edit_pp_chair2 = edit_pp_mundan2 = null;
        }

        //왼쪽여백 없애기
        private void delete_leftmargin(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // ParaShape returns a parameter set; the change only takes effect once the set is
            // assigned back.
            HWPCONTROLLib.DHwpParameterSet paraset = axHwpCtrl.ParaShape;
            paraset.SetItem("LeftMargin", 0);
            axHwpCtrl.ParaShape = paraset;
        }

        //표를 문자처럼 취급한다.
        private void set_treat_char(bool treatchar)
        {
            set_treat_char(treatchar, "", axHwpCtrl1);
        }

        private void set_treat_char(bool treatchar, string field, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // An empty field means the table at the caret. The dialog action runs with its
            // defaults except for TreatAsChar (1 or 0).
            if (field != "") axHwpCtrl.MoveToField(field);
            HWPCONTROLLib.DHwpAction act = axHwpCtrl.CreateAction("TablePropertyDialog");
            HWPCONTROLLib.DHwpParameterSet set = act.CreateSet();
            act.GetDefault(set);
            set.SetItem("TreatAsChar", treatchar ? 1 : 0);
            act.Execute(set);
        }

        private bool select_bookmark_part(string stb, string endb, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // If the first bookmark is missing, no selection is started. Otherwise Select anchors
            // the selection there and moving to the second bookmark extends it, so false from the
            // second move leaves a selection open.
            if (!goto_blockbookmark(stb, axHwpCtrl)) return false;
            axHwpCtrl.Run("Select");
            return goto_blockbookmark(endb, axHwpCtrl);
        }

        /// <summary>
        /// [0] 0 when the field is missing, else 1; [1] the height of its table, [2] its outside margins (top + bottom).
        /// With edit_preyangsic the field's character and paragraph shapes are kept for the remade form.
        /// </summary>
        private int[] find_field_get_height(string fromfile, string findfield, string tempfile)
        {
            // An empty fromfile works on whatever document axHwpCtrl1 already holds.
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            int[] aaa = { 0, 0, 0 };
            // A missing field gives {0, 0, 0}.
            if (!axHwpCtrl1.MoveToField(findfield)) return aaa;
            aaa[0] = 1;
            if (edit_preyangsic)
            {
                edit_pp_chair = axHwpCtrl1.CharShape;
                edit_pp_mundan = axHwpCtrl1.ParaShape;
            }
            // The table values come from the dialog's defaults, read with GetDefault and never
            // executed, so the table is left unchanged.
            HWPCONTROLLib.DHwpAction ha = axHwpCtrl1.CreateAction("TablePropertyDialog");
            HWPCONTROLLib.DHwpParameterSet hps = ha.CreateSet();
            ha.GetDefault(hps);
            aaa[1] = Convert.ToInt32(hps.Item("Height"));
            aaa[2] = Convert.ToInt32(hps.Item("OutsideMarginTop")) + Convert.ToInt32(hps.Item("OutsideMarginBottom"));
            return aaa;
        }

        // Copies what stands above the field's table (one page up) to the clipboard; the table stays.
        private void find_field_copytop3(string fromfile, string findfield)
        {
            // The clipboard is cleared first, so a missing field, or a field outside a table,
            // leaves it empty for the caller's paste.
            Clipboard.Clear();
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            if (axHwpCtrl1.MoveToField(findfield) && axHwpCtrl1.ParentCtrl != null && axHwpCtrl1.ParentCtrl.ctrlid == "tbl")
            {
                axHwpCtrl1.MovePos(24);
                axHwpCtrl1.Run("MoveSelPageUp");
                axHwpCtrl1.Run("Copy");
            }
        }

        //주어진 위치의 표를 새로운 파일로 치환
        private bool find_field_insertfile(string fromfile, string findfield, string insertfile, bool saveok, bool delete_other, bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (fromfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(fromfile);
            }
            // Returns false without changing anything when the field is missing or does not sit
            // inside a table ("tbl").
            if (!axHwpCtrl.MoveToField(findfield)) return false;
            HWPCONTROLLib.DHwpCtrlCode ctrlcode = axHwpCtrl.ParentCtrl;
            if (ctrlcode == null || ctrlcode.ctrlid != "tbl") return false;
            // The whole table holding the field is removed, and the file is inserted where the
            // table stood.
            axHwpCtrl.DeleteCtrl(ctrlcode);
            if (dell_leftmargin) delete_leftmargin(axHwpCtrl);
            axHwpCtrl.Insert(insertfile);
            if (saveok) axHwpCtrl.Save();
            return true;
        }

        // The file goes in at the marker field, which is cleared (a marked cell keeps its table), or at the caret.
        private bool find_field_insertfile2(string fromfile, string findfield, string insertfile, bool saveok, bool delete_other, bool dell_leftmargin, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (fromfile != "")
            {
                axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl.Open(fromfile);
            }
            // Renaming the field to "" means a later MoveToField with the same name no longer
            // finds it. A missing field leaves the insert at the caret.
            if (axHwpCtrl.MoveToField(findfield)) axHwpCtrl.RenameField(findfield, "");
            if (dell_leftmargin) delete_leftmargin(axHwpCtrl);
            bool ok = axHwpCtrl.Insert(insertfile);
            // Saving happens even when the insert failed; the insert's result is what gets
            // returned.
            if (saveok) axHwpCtrl.Save();
            return ok;
        }

        /// <summary>
        /// The table filler every make_line_set_field_load_db3(m) overload ends in (019's and 027's fuller copies
        /// are not in the build). dbarr[0] names the columns, split by 'も'; each further entry is a row. The
        /// template's row starts at the cell field 0_0, with a spare row below it; cell i of row j becomes field i_j.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string bookmarkfiledir)
        {
            // Any exception from the control, from the helpers or from indexing turns into a false
            // result.
            try
            {
                if (dbarr == null || dbarr.Count == 0) return false;
                // With a non-empty open_file, the document already loaded in axHwpCtrl is used as
                // it is; otherwise a copy of hwpfile is opened, and an empty path back means
                // failure.
                if (open_file == "" && open_hfilecopy(hwpfile, axHwpCtrl) == "") return false;
                if (st_old != null && st_old.Count > 0) replaceall_string(st_old, st_new, axHwpCtrl);
                // A first entry of "-1" skips bookmark inserts. A first entry of "" fills the
                // bookmarks from bookmarkfiledir. Any other first entry makes every entry a
                // "bookmarkレfile" pair, and entries without a 'レ' are skipped.
                if (insertfile_inbookmark != null && insertfile_inbookmark.Count > 0 && insertfile_inbookmark[0] != "-1")
                {
                    if (insertfile_inbookmark[0] == "") insert_file_to_bookmark(bookmarkfiledir, axHwpCtrl);
                    else
                        foreach (string b in insertfile_inbookmark)
                        {
                            string[] p = b.Split('レ');
                            if (p.Length > 1) insert_file_to_bookmark(p[0], p[1], bookmarkfiledir, axHwpCtrl);
                        }
                }
                if (dellbookmark != null)
                    foreach (string b in dellbookmark)
                        if (b != "") delete_bookmark(b, true, axHwpCtrl);

                // Counts the cells of the template row by moving right from 0_0 until
                // GetTableCellAddr(0) is 0 or less, capped at 500 moves; a four-cell row gives
                // rowlen 4.
                int rowlen = 1;
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 500; i++)
                {
                    axHwpCtrl.Run("TableRightCell");
                    if (axHwpCtrl.GetTableCellAddr(0) <= 0) break;
                    rowlen++;
                }
                axHwpCtrl.MoveToField("0_0");
                // Names the first cell of each extra data row. Row 1 reuses the template's spare
                // row and later rows are appended. With dbarr holding a header and three rows
                // (Count 4), rows 1 and 2 get 0_1 and 0_2.
                for (int j = 1; j < dbarr.Count - 1; j++)
                {
                    axHwpCtrl.Run(j == 1 ? "TableLowerCell" : "TableAppendRow");
                    axHwpCtrl.SetCurFieldName("0_" + j);
                }
                for (int j = 0; j < dbarr.Count - 1; j++)
                {
                    // Values are matched to cells by position: "aもbもc" in a four-cell row fills a,
                    // b and c and leaves the fourth cell blank, and values beyond rowlen are
                    // dropped.
                    string[] v = dbarr[j + 1].Split('も');
                    axHwpCtrl.MoveToField("0_" + j);
                    for (int i = 0; i < rowlen; i++)
                    {
                        if (i > 0)
                        {
                            axHwpCtrl.Run("TableRightCell");
                            axHwpCtrl.SetCurFieldName(i + "_" + j);
                        }
                        axHwpCtrl.PutFieldText(i + "_" + j, i < v.Length ? v[i] : "");
                    }
                }
                // With one data row the spare row goes.
                if (dbarr.Count == 2)
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");
                }
                // SaveAs writes to savefilename when one is given; otherwise the open file is
                // saved in place.
                return savefilename != "" ? axHwpCtrl.SaveAs(savefilename) : axHwpCtrl.Save();
            }
            catch
            {
                return false;
            }
        }

        // The test button's (button1_Click) save of the progress table into this document; that button is not on
        // 015's screen, so nothing reaches it and it writes nothing.
        private void save_sisucheck_jindo_nal_hml_selectedsubj_f_hwpctrl(List<string> subj, int hakgi, string[] ban, bool b1, bool b2, string s1, bool b3, string s2, string s3, string s4)
        {
        }

        // Stand-in for user32 keybd_event: a key press (flags 0) of Enter goes to the focused window.
        private static void keybd_event(int vk, int scan, int flags, int extra)
        {
            // Only a key-down of virtual key 13 is acted on; every other call does nothing.
            if (vk == 13 && flags == 0) SendKeys.Send("{ENTER}");
        }
    }
}
