/*
 * Shows the stored descriptive assessment results for a list of student numbers in an HWP document
 * control, lets the user edit them, and writes them back to the Jet databases. On Shown, load_nae
 * reads names and stored results from bname.mdb into rows joined by 'も'.
 * make_line_set_field_load_db3m then copies a template into bin2, grows its table to one row per
 * student, fills cells it names "column_row", and renames cell "0_0" to the ggiho field. Saving,
 * from the save button or the closing prompt, runs save_db: it walks down from that field and from
 * the "##2_n" heading, renames and reads each cell, and updates the table and column taken from
 * ee_nn or from the document's heading fields. The Ee_* properties must be set before the form is
 * shown, because load_nae reads them then; the remaining public helpers handle page setup, table
 * width and height scaling through an HWPML export, bookmark file insertion, text replacement and
 * proportional splitting on any AxHwpCtrl.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using HWPCONTROLLib;
using Microsoft.Win32;

namespace dravalio.schoolmaster.suh_result
{
    public partial class pop_hwpForm : Form
    {
        /// <summary>
        /// Set to true after results are written to the database or imported from a file; this
        /// class's own methods never set it back to false. The caller reads it through Ee_changed
        /// to learn whether stored results may have changed.
        /// </summary>
        private bool ee_changed = false;
        /// <summary>
        /// Title pair separated by 'レ'. load_nae writes part 0 into field "###0" and part 1 into
        /// "##0", and button3 uses part 1 in the suggested file name, so at least two parts are
        /// expected.
        /// </summary>
        private string ee_title = "";
        /// <summary>
        /// Semester text written into field "##1_0" between '&lt;' and the semester suffix.
        /// get_tt_cc later reads back only the single character after '&lt;', so this is expected
        /// to be one character long.
        /// </summary>
        private string ee_hakgi = "";
        /// <summary>
        /// Table and column pair separated by 'レ': part 0 is the table holding results, part 1 the
        /// column. In jundam mode the table part carries a '_' suffix that load_nae strips for the
        /// window title. An empty value makes save_db derive the pair from the document's headings.
        /// </summary>
        private string ee_nn = "";
        /// <summary>
        /// Grade and class separated by 'レ'. Both parts are printed into field "##1_1", and in
        /// jundam mode they are joined to name the roster table, e.g. "2レ3" gives table "23".
        /// </summary>
        private string ee_hak_ban = "";

        /// <summary>
        /// Student numbers in display order. namelist and sexlist hold the matching entries at the
        /// same index, and the dbarr rows are built by walking this list, so the three lists must
        /// stay aligned.
        /// </summary>
        private List<string> ee_numlist = new List<string>();
        /// <summary>
        /// Names are looked up only while this list is empty in normal mode, so a second load
        /// reuses the first lookup. name_dodo writes them back into the name column.
        /// </summary>
        private List<string> namelist = new List<string>(30);
        /// <summary>
        /// Sex codes read from column bmw, kept parallel to namelist by index.
        /// </summary>
        private List<string> sexlist = new List<string>(30);

        private const string RegRoot = "Software\\BelbeVel\\SchoolMaster\\2012";

        /// <summary>
        /// Name given to the first number cell once the table is filled; save_db starts its walk
        /// from this field. load_nae passes it to the fill routine as the field and bookmark name
        /// for cell "0_0".
        /// </summary>
        private string ggiho = "$0_suh_s";
        /// <summary>
        /// Module name passed to RegisterModule together with "FilePathCheckDLL" just before a file
        /// is opened into a control.
        /// </summary>
        private string modulename = "FilePathCheckerModuleExample_sm";
        /// <summary>
        /// One XmlDocument shared by the width and height scaling routines; each Load replaces its
        /// previous content. XmlResolver is null so no external resources are fetched while loading
        /// the HWPML export.
        /// </summary>
        private XmlDocument xdo = new XmlDocument() { XmlResolver = null };

        /// <summary>
        /// When non-empty, make_line_set_field_load_db3m opens this file instead of copying the
        /// template, and the progress bar and progress text are left untouched.
        /// </summary>
        private string edit_filename = "";
        /// <summary>
        /// When non-empty, make_line_set_field_load_db3m opens this file directly and skips both
        /// the template copy and the open_file branch.
        /// </summary>
        private string testfile = "";

        /// <summary>
        /// Switches load_nae between the caller's number list and the whole roster of one class
        /// table, and makes get_tt_cc build table names that include grade and class.
        /// </summary>
        private bool ee_jundam = false;

        /// <summary>
        /// Amount added to progressBar1.Value by each of the three progress helpers per step.
        /// </summary>
        private int proplusvalue = 1;

        /// <summary>
        /// When true, make_line_set_field_load_db3m opens no file and works on the document already
        /// in the control.
        /// </summary>
        private bool pre_openfile = false;

        /// <summary>
        /// Cleared after a save or discard; together with the control's IsModified flag it decides
        /// whether the save button and the closing prompt act.
        /// </summary>
        private bool nowchanged = false;
        /// <summary>
        /// Registry key under HKEY_CURRENT_USER holding this form's position, size and maximized
        /// flag.
        /// </summary>
        private string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\Form_sjmal";
        public pop_hwpForm()
        {
            // Controls must exist before the icon is set and before the Load handler touches them.
            InitializeComponent();
            // The icon is read from a file relative to the current directory; the Icon constructor
            // throws if it is missing, so creating the form fails.
            this.Icon = new Icon("smico6.i");
        }
        /// <summary>
        /// Read by the caller to tell whether results were saved to the database or imported from a
        /// file.
        /// </summary>
        public bool Ee_changed
        {
            get { return ee_changed; }
            set { ee_changed = value; }
        }
        /// <summary>
        /// Must be set before the form is shown; load_nae splits it on 'レ' and needs two parts.
        /// </summary>
        public string Ee_title
        {
            get { return ee_title; }
            set { ee_title = value; }
        }
        /// <summary>
        /// Semester text; set before Shown so load_nae can print it into "##1_0".
        /// </summary>
        public string Ee_hakgi
        {
            get { return ee_hakgi; }
            set { ee_hakgi = value; }
        }
        /// <summary>
        /// Table and column pair read by load_nae at Shown and by save_db on every save.
        /// </summary>
        public string Ee_nn
        {
            get { return ee_nn; }
            set { ee_nn = value; }
        }
        /// <summary>
        /// Grade and class pair; in jundam mode it also names the roster table.
        /// </summary>
        public string Ee_hak_ban
        {
            get { return ee_hak_ban; }
            set { ee_hak_ban = value; }
        }

        /// <summary>
        /// Write-only. The form keeps the given list object itself, so the Clear and refill that
        /// load_nae does in jundam mode act on the caller's list too.
        /// </summary>
        public List<string> Ee_numlist
        {
            set { ee_numlist = value; }
        }
        /// <summary>
        /// Must be set before Shown; it changes which rows load_nae reads and how get_tt_cc names
        /// tables.
        /// </summary>
        public bool Ee_jundam
        {
            get { return ee_jundam; }
            set { ee_jundam = value; }
        }

        /// <summary>
        /// Restores the saved window placement before the form appears, then sets the tooltip, the
        /// button images, the editor toolbar and the auto-spell option. The document itself is
        /// filled later, in Shown.
        /// </summary>
        private void pop_hwpForm_Load(object sender, EventArgs e)
        {
            load_regi();

            this.toolTip1.SetToolTip(this.button4, "한글파일에 저장된 수행평가 결과 내용을 불러올 수 있습니다.");

            // Both buttons get the same Image object, loaded from a file relative to the current
            // directory; a missing file throws out of Load.
            button3.Image = button4.Image = Image.FromFile("imag\\hwp0");

            sethwptoolbar();
            set_envirment();
        }

        /// <summary>
        /// Fills the editor after the form is visible, under a wait cursor. The empty last argument
        /// means load_nae saves no extra copy with "$$0" cell names.
        /// </summary>
        private void pop_hwpForm_Shown(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            load_nae(ee_nn, ee_hak_ban, ee_title, ee_hakgi, "");

            // Focus moves to the editor so typing goes straight into the document.
            axHwpCtrl1.Focus();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Defines toolbar 0 from a comma-separated list of HWP action names with Separator entries
        /// between groups, then turns the toolbar display on.
        /// </summary>
        private void sethwptoolbar()
        {
            axHwpCtrl1.SetToolBar(0, "FilePreview, Print, Separator, " +
                   "Undo, Redo, Separator, " +
                   "StyleCombo, " +
                   "CharShapeLanguage, " +
                   "CharShapeTypeFace, " +
                   "CharShapeHeight, " +
                   "CharShapeBold, " +
                   "CharShapeItalic, " +
                   "CharShapeUnderline, " +
                   "ParagraphShapeAlignJustify, " +
                   "ParagraphShapeAlignLeft, " +
                   "ParagraphShapeAlignCenter, " +
                   "ParagraphShapeAlignRight, Separator," +
                   "ParaShapeLineSpacing, " +
                   "ParagraphShapeDecreaseLeftMargin, " +
                   "ParagraphShapeIncreaseLeftMargin, Separator, " +
                   "SpellingCheck, FindDlg, " +
                   "ViewProperties, PageSetup, ViewZoom");
            axHwpCtrl1.ShowToolBar(1);
        }

        /// <summary>
        /// Creates an EngineProperties parameter set, turns on EnableAutoSpell and assigns the
        /// modified set back to the control's EngineProperties.
        /// </summary>
        private void set_envirment()
        {
            var EnvSet = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl1.CreateSet("EngineProperties");
            EnvSet.SetItem("EnableAutoSpell", 1);
            axHwpCtrl1.EngineProperties = EnvSet;
        }

        #region 조회내용 불러오기

        /// <summary>
        /// Convenience overload: opens bname.mdb from the current directory through the Jet 4.0 OLE
        /// DB provider, runs the full load on that connection and closes it.
        /// </summary>
        public void load_nae(string nn, string hak_ban, string titlee, string hakgi, string savefilename)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn.Open();

            load_nae(nn, hak_ban, titlee, hakgi, savefilename, Conn);
            
            Conn.Close();
        }


        #region 화면그리기

        /// <summary>
        /// Builds the editable document. It picks the template and progress text, resolves student
        /// names (from ee_numlist in normal mode, from the class roster in jundam mode), reads each
        /// student's stored result into a 'も'-joined row, and hands the rows to
        /// make_line_set_field_load_db3m to copy the template and fill its table. It then writes
        /// the heading fields, saves the working copy, and with a non-empty savefilename saves a
        /// further copy under that name.
        /// </summary>
        public void load_nae(string nn, string hak_ban, string titlee, string hakgi, string savefilename, OleDbConnection Conn)
        {
            string hwpfilen = "";
            string hwpdirst = "";
            string st_ss = "";
            // Drawing surface for the progress panel; ownership passes to
            // make_line_set_field_load_db3m, which disposes it after its height step.
            Graphics g = panel_progress.CreateGraphics();

            // hwpfilen starts empty, so this block always runs: the template is suhresult_edit
            // under hdb22, ggiho becomes the name for cell "0_0", and st_ss is the progress text
            // built from ee_title.
            if (hwpfilen == "")
            {
                hwpfilen = ggiho;
                hwpdirst = "hdb22\\suhresult_edit";
                st_ss = ee_title;
                st_ss = "《 " + st_ss + " 》을 불러오고 있습니다...";
            }


            // Grade and class; both parts go into "##1_1" and, in jundam mode, into the roster
            // table name, so two parts are required.
            string[] arr_hak_ban = hak_ban.Split('レ');


            // Part 0 is the result table and part 1 the result column; both are spliced into the
            // SELECT further down.
            string[] arr_nn = nn.Split('レ');

            // Parts 0 and 1 form the window title and fill the two title fields.
            string[] arr_titlee = titlee.Split('レ');

            // In jundam mode the table name ends in "_grade_class", the form get_tt_cc builds, so
            // only the text before the first '_' is shown; e.g. "abc_2_3" becomes "abc".
            string gggg_nn = arr_nn[0];
            if (ee_jundam)
            {
                gggg_nn = gggg_nn.Split('_')[0];
            }

            // Window title: short table name, title part 0, then title part 1 in double angle
            // brackets.
            this.Text = gggg_nn + " - " + arr_titlee[0] + " 《 " + arr_titlee[1] + " 》";


            if (!ee_jundam)
            {
                // Names are looked up only on the first load; each bno is queried in table ban and
                // every matching row appends a name and a sex code. Later loops index namelist by
                // the position in ee_numlist, so each number is expected to match exactly one row.
                if (namelist.Count == 0)
                {
                    for (int i = 0; i < ee_numlist.Count; i++)
                    {
                        OleDbCommand myd = new OleDbCommand("Select bname, bmw From ban Where bno = ?", Conn);
                        myd.Parameters.AddWithValue("?", ee_numlist[i]);
                        OleDbDataReader da = myd.ExecuteReader();
                        while (da.Read())
                        {
                            namelist.Add(da[0].ToString());
                            sexlist.Add(da[1].ToString());
                        }
                        da.Close();
                    }
                }
            }
            else
            {
                
                // The roster table name is grade followed by class with no separator, e.g. "2" and
                // "3" give "23".
                string b2b2 = arr_hak_ban[0] + arr_hak_ban[1];

                // All three lists are rebuilt together so their indexes stay aligned; rows with
                // binout '1' are left out, rows come in bno order, and rows with an empty name are
                // skipped.
                ee_numlist.Clear();
                namelist.Clear();
                sexlist.Clear();
                OleDbCommand myd = new OleDbCommand("Select bno, bname, bmw From " + b2b2+" where binout <> '1' order by bno", Conn);
                OleDbDataReader da = myd.ExecuteReader();
                while (da.Read())
                {
                    if (da[1].ToString() != "")
                    {
                        ee_numlist.Add(da[0].ToString());
                        namelist.Add( da[1].ToString());
                        sexlist.Add(da[2].ToString());
                   }
                }
                 da.Close();
            }


            //자료검색하기
            List<string> dbarr = new List<string>();
            // The first row holds the column names joined by 'も'. make_line_set_field_load_db3m
            // matches these names against the template's "#$4" column list to decide which value
            // goes into which table column, so they must match the names the template uses.
            dbarr.Add("번호も이름も성별も결과");


            // One query per student on the result table. A number with no row adds no line and one
            // with several rows adds several, so dbarr can hold a different count than ee_numlist.
            for (int i = 0; i < ee_numlist.Count; i++)
            {
                OleDbCommand myd2 = new OleDbCommand("Select " + arr_nn[1] + " From " + arr_nn[0] + " Where bno = ?", Conn);
                myd2.Parameters.AddWithValue("?", ee_numlist[i]);

                OleDbDataReader da2 = myd2.ExecuteReader();

                while (da2.Read())
                {
                    // Only the text before the first 'ヲ' is shown; save_db re-appends the stored
                    // tail when it writes back. For a stored "goodヲtail" the cell shows "good".
                    string aa = da2[0].ToString().Split('ヲ')[0];
                    dbarr.Add(ee_numlist[i] + "も" + namelist[i] +
                        "も" + sexlist[i] + "も" + aa);
                }
                da2.Close();
            }

            // Empty replacement, bookmark and field lists: no text replacement or field removal
            // runs, and inbook and dellbook fill the slots of the second replacement pair.
            List<string> st_olds = new List<string>();
            List<string> st_news = new List<string>();
            List<string> inbook = new List<string>();
            List<string> dellbook = new List<string>();
            List<string> dellfield = new List<string>();

            // Height fitting is off because adjust_height is false, so the three passes given by
            // downnum never run; the fill routine still advances the progress bar by three steps
            // for them.
            int downnum = 3;

            bool adjust_height = false;

            bool past_cliel = false;

            bool delet_pasted = false;


            // Arguments in order: rows, template path "hdb22\\suhresult_edit" (copied to the first
            // free bin2\\suhresult_editN), no open_file, replacement lists, no merge, thick-line
            // or height column, no save name, no bookmark lists, no width fitting because
            // adjust_paperblank is empty, ggiho as the name for cell "0_0", inbook and dellbook as
            // the second replacement pair, no page limit, the editor, the progress text, the panel
            // Graphics and dellfield. The returned success flag is not checked.
            this.make_line_set_field_load_db3m(dbarr, hwpdirst, "",
                 st_olds, st_news, adjust_height, downnum,
                "", "", "", "",
                null, null, past_cliel, delet_pasted, "", true, hwpfilen,
                "", inbook, dellbook, 0, axHwpCtrl1, st_ss,
                g, dellfield);

            // These headings follow the form get_tt_cc parses back: "##0" gets title part 1 and
            // "##1_0" gets the semester and short table name, so changing their format breaks
            // deriving the table and column when ee_nn is empty.
            axHwpCtrl1.PutFieldText("###0", arr_titlee[0].Replace("】", "】 "));
            axHwpCtrl1.PutFieldText("##0", arr_titlee[1]);
            // With semester "1" and table "abc", "##1_0" reads "<1" plus the semester suffix plus
            // "> abc"; get_tt_cc drops the spaces, splits at '>' and recovers "1" and "abc".
            axHwpCtrl1.PutFieldText("##1_0", "<"+hakgi+"학기> "+gggg_nn);
            axHwpCtrl1.PutFieldText("##1_1", arr_hak_ban[0] + "학년 " + arr_hak_ban[1] + "반");

            // Saves the working copy the control opened from bin2, before any "$$0" renaming
            // below, so that copy keeps the filled table as generated.
            axHwpCtrl1.Save();

            if (savefilename != "")
            {
                // The file's number and result cells are named "$$0", the cells get_suh_nn_fromfile reads back.
                foreach (string head in new[] { "##2", "##2_n" })
                    if (axHwpCtrl1.MoveToField(head))
                        for (int i = 1; i < dbarr.Count; i++) { axHwpCtrl1.Run("TableLowerCell"); axHwpCtrl1.SetCurFieldName("$$0"); }
                // Only the copy written here carries the "$$0" names that get_suh_nn_fromfile
                // looks for.
                axHwpCtrl1.SaveAs(savefilename);
            }
        }
        #endregion

        #endregion

        #region 저장관련하기

        /// <summary>
        /// Opens bname.mdb for the update and suh_s.mdb for the column lookup get_tt_cc needs when
        /// nn is empty, runs the save, closes both and returns its result.
        /// </summary>
        private bool save_db(string nn)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn.Open();
            OleDbConnection Conn_suh_s = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suh_s.Open();
            bool ok = save_db(nn, Conn, Conn_suh_s);
            Conn.Close();
            Conn_suh_s.Close();
            return ok;
        }
        /// <summary>
        /// Writes edited results back. It starts at the ggiho field, collects student numbers from
        /// that cell and the cells below, collects results from the cells below "##2_n", and only
        /// when both counts match updates column hh[1] of table hh[0] for each non-empty number.
        /// Returns false when ggiho is missing, when the table pair cannot be derived, or when the
        /// counts differ.
        /// </summary>
        private bool save_db(string nn, OleDbConnection Conn, OleDbConnection Conn_suh_s)
        {
            bool mm = false;

            if (axHwpCtrl1.MoveToField(ggiho))
            {
                string[] hh = new string[] { "", "" };
                if (nn == "")
                {
                    // With no pair given, table and column come from the document's heading
                    // fields; fewer than two parts means the headings could not be parsed, so
                    // nothing is saved.
                    string[] cct = get_tt_cc(ee_jundam, Conn_suh_s).Split('レ');
                    if (cct.Length >= 2)
                    {
                        hh[0] = cct[0];
                        hh[1] = cct[1];
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // A given nn is used directly as table and column, e.g. "tableレcolumn".
                    hh = nn.Split('レ');
                }

                List<string> sms_nos = new List<string>();
                List<string> sms_results = new List<string>();

                // Cell 0 is the ggiho field itself, so it is read by that name without renaming.
                sms_nos.Add(axHwpCtrl1.GetFieldText(ggiho).ToString());

                // Walks down while each cell is still named "$$0" or already carries its visited
                // name. Visited cells are renamed
                // "#$0_$0_suh_s1", "#$0_$0_suh_s2", … so GetFieldText can read them. At most 80
                // numbers in all.
                for (int i = 1; i < 80; i++)
                {
                    axHwpCtrl1.Run("TableLowerCell");
                    string fname = "#$0_" + ggiho + i.ToString();
                    if (axHwpCtrl1.GetCurFieldName() != "$$0" && axHwpCtrl1.GetCurFieldName() != fname) break;
                    axHwpCtrl1.SetCurFieldName(fname);
                    sms_nos.Add(axHwpCtrl1.GetFieldText(fname).ToString());
                }

                // Results start one cell below the "##2_n" heading; the first result cell is
                // renamed "#$1_##2_n0" and read without the name check, so sms_results gets this
                // entry whatever the cell was called.
                string bangoh = "##2_n";
                
                axHwpCtrl1.MoveToField(bangoh);
                axHwpCtrl1.Run("TableLowerCell");
                string fname2 = "#$1_" + bangoh + "0";
                axHwpCtrl1.SetCurFieldName(fname2);
                sms_results.Add(axHwpCtrl1.GetFieldText(fname2).ToString());




                // Reads at most as many further cells as there are numbers, with the same stop
                // rule as the number walk; a shorter result column leaves the counts unequal. E.g.
                // 25 numbers but only 24 result cells makes the method return false and write
                // nothing.
                for (int i = 1; i < sms_nos.Count; i++)
                {
                    axHwpCtrl1.Run("TableLowerCell");
                    string fname = "#$1_" + bangoh + i.ToString();
                    if (axHwpCtrl1.GetCurFieldName() != "$$0" && axHwpCtrl1.GetCurFieldName() != fname) break;
                    axHwpCtrl1.SetCurFieldName(fname);
                    sms_results.Add(axHwpCtrl1.GetFieldText(fname).ToString().Trim());
                }

                // Unequal counts mean numbers and results cannot be paired by position.
                if (sms_nos.Count != sms_results.Count)
                {
                    return false;
                }

                for (int i = 0; i < sms_nos.Count; i++)
                {
                    // Empty number cells are skipped, so a row whose number was cleared keeps its
                    // stored value.
                    if (sms_nos[i] != "")
                    {
                        // The stored value is read first so its part after 'ヲ' survives: stored
                        // "oldヲtail" with new text "new" is written back as "newヲtail", while a
                        // stored value without 'ヲ' is replaced outright.
                        string[] arr = (get_suh_s_nae(hh[0], hh[1], sms_nos[i], Conn)).Split('ヲ');
                        string saveee = sms_results[i];
                        if (arr.Length > 1)
                        {
                            saveee = saveee + "ヲ" + arr[1];
                        }

                        // Table and column names are bracketed by quote_name; the value and bno
                        // are bound to the two '?' markers by position, in that order, as OLE DB
                        // requires.
                        OleDbCommand myd = new OleDbCommand("update " + quote_name(hh[0]) + " set " + quote_name(hh[1]) +
                            " = ? where bno = ?", Conn);
                        myd.Parameters.AddWithValue("?", saveee);
                        myd.Parameters.AddWithValue("?", sms_nos[i]);
                        myd.ExecuteNonQuery();
                    }

                }
                // True means the update step was reached, even if every number was empty and no
                // row changed.
                mm = true;
            }

            return mm;
        }
        /// <summary>
        /// Returns the column value for one bno; with several matching rows the last one read wins,
        /// and with none it returns an empty string.
        /// </summary>
        private string get_suh_s_nae(string tt, string cc, string bn, OleDbConnection Conn)
        {
            string st = "";
            OleDbCommand myd = new OleDbCommand("Select " + quote_name(cc) + " From " + quote_name(tt) + " Where bno = ?", Conn);
            myd.Parameters.AddWithValue("?", bn);
            OleDbDataReader da = myd.ExecuteReader();
            while (da.Read())
            {
                st = da[0].ToString();
            }
            da.Close();

            return st;
        }

        //테이블/열 이름을 [ ]로 감싼다. (Jet 이름에는 [ ]가 들어갈 수 없다)
        private static string quote_name(string name)
        {
            // Brackets inside the name are removed before wrapping, so "a]b" becomes "[ab]".
            return "[" + name.Replace("[", "").Replace("]", "") + "]";
        }

        #endregion

        /// <summary>
        /// Reads result text from an exported result file. It opens the file in this instance's
        /// control, walks down from "##2_n" and from "##2" taking up to 80 cells each while they
        /// are named "$$0", and returns the "##2" texts followed by the "##2_n" texts. When the two
        /// counts differ both lists come back empty and tt_cc stays empty; otherwise tt_cc holds
        /// the table and column pair read from the file's headings.
        /// </summary>
        public List<string>[] get_suh_nn_fromfile(string filename, out string tt_cc, bool jundam, OleDbConnection Conn_suh_s)
        {
            List<string> resultdb = new List<string>();
            List<string> hwpdbarr = new List<string>();
            tt_cc = "";

            // Opening replaces whatever document this instance's control holds, which is why
            // button4 calls this on a separate form instance.
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(filename);

            string bangoh = "##2_n";


            if (axHwpCtrl1.MoveToField(bangoh))
            {
                for (int i = 0; i < 80; i++)
                {
                    axHwpCtrl1.Run("TableLowerCell");
                    // The first cell not named "$$0" ends the column; each visited cell is renamed
                    // so GetFieldText can read it by a unique name.
                    if (axHwpCtrl1.GetCurFieldName() != "$$0") break;
                    string fname = "#$1_" + bangoh + i.ToString();
                    axHwpCtrl1.SetCurFieldName(fname);
                    hwpdbarr.Add(axHwpCtrl1.GetFieldText(fname).ToString());
                }
            }

            // Same walk for the "##2" column, with cells renamed "#$1_##2" plus the index.
            bangoh = "##2";
            if (axHwpCtrl1.MoveToField(bangoh))
            {
                for (int i = 0; i < 80; i++)
                {
                    axHwpCtrl1.Run("TableLowerCell");
                    if (axHwpCtrl1.GetCurFieldName() != "$$0") break;
                    string fname = "#$1_" + bangoh + i.ToString();
                    axHwpCtrl1.SetCurFieldName(fname);
                    resultdb.Add(axHwpCtrl1.GetFieldText(fname).ToString());
                }
            }

            // Both columns must be equally long to be paired row by row.
            if (resultdb.Count != hwpdbarr.Count)
            {
                resultdb.Clear();
                hwpdbarr.Clear();
            }
            else
            {
                // Read before clearing, because get_tt_cc takes its input from the heading fields
                // of the open document.
                tt_cc = get_tt_cc(jundam, Conn_suh_s);
            }
           

            // The control is cleared once both columns and the pair have been read.
            axHwpCtrl1.Clear(1);

            return new List<string>[] { resultdb, hwpdbarr };
        }
        /// <summary>
        /// Derives the 'レ'-joined table and column from the open document's headings: the table is
        /// the name after '&gt;' in "##1_0" (with "_grade_class" appended in jundam mode) and the
        /// column is "r" + prim + "a", with prim looked up in suh_s.mdb by semester and the "##0"
        /// title. Returns an empty string when "##1_0" does not split into at least two parts with
        /// a semester character.
        /// </summary>
        private string get_tt_cc(bool jundam, OleDbConnection Conn_suh_s)
        {
            string returnns = "";
            string qqrugfhs = axHwpCtrl1.GetFieldText("##0").ToString();
            string anae = axHwpCtrl1.GetFieldText("##1_0").ToString();
            string hak_ban = axHwpCtrl1.GetFieldText("##1_1").ToString();
            // Spaces are removed before splitting, so spaces inside the name are lost; the
            // semester is the character right after '<'.
            string[] hakanae = anae.Replace(" ", "").Split('>');
            if (hakanae.Length >= 2 && hakanae[0].Length >= 2)
            {
                string hakgi = hakanae[0][1].ToString();
                string hann = hakanae[1];
                string prim = "";
                if (jundam)
                {
                    // The grade text written by load_nae ends in a suffix and a space, which is
                    // swapped for 'レ' to split grade from class; grade "2" and class "3" give "2"
                    // and "3" plus the class suffix, and the last character of part 1 is cut to
                    // leave "3".
                    string[] hak_banjn = hak_ban.Replace("학년 ", "レ").Split('レ');
                    if (hak_banjn.Length >= 2 && hak_banjn[1].Length >= 2)
                    {
                        // The jundam table becomes name_grade_class, e.g. "abc_2_3", the form
                        // load_nae shortens for the title; the prim lookup uses grade followed by
                        // name, e.g. "2abc", as its table.
                        hann = hann + "_" + hak_banjn[0] + "_" + hak_banjn[1].Substring(0, hak_banjn[1].Length - 1);
                        prim = get_prim_tablename(hakgi, qqrugfhs, hak_banjn[0] + hakanae[1], Conn_suh_s);
                    }
                }
                else
                {
                    // Normal mode looks up prim in a table named after the name part itself.
                    prim = get_prim_tablename(hakgi, qqrugfhs, hann, Conn_suh_s);
                }

                // E.g. "abcレr7a" when prim is 7.
                returnns = hann + "レ" + prim;
            }
            return returnns;
        }
        /// <summary>
        /// Looks up prim in suh_s.mdb by semester (ahak) and title (anae); the last matching row
        /// wins, and with no row the result is "ra".
        /// </summary>
        private string get_prim_tablename(string hakgi, string anae, string tt, OleDbConnection Conn_suh_s)
        {
            string prim = "";
            OleDbCommand myd = new OleDbCommand("Select prim From " + quote_name(tt) + " Where ahak = ? and anae = ?", Conn_suh_s);
            myd.Parameters.AddWithValue("?", hakgi);
            myd.Parameters.AddWithValue("?", anae);
            OleDbDataReader da = myd.ExecuteReader();
            while (da.Read())
            {
                prim = da[0].ToString();
            }
            da.Close();

            return "r" + prim + "a";
        }

        /// <summary>
        /// Entry of an overload chain: each make_line_set_field_load_db3 or db3m overload fills in
        /// defaults and forwards until the full version runs. This one uses axHwpCtrl1 and passes
        /// no bookmark lists.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file,
          List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume,
          string thickline, string adjcolnumidx, string savefilename,
          bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
          string jgiho, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
         st_old, st_new, adjust_height, downnum,
        hap_colume, thickline, adjcolnumidx, savefilename,
        null, null, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
        jgiho, st_old2, st_new2, maxpage, axHwpCtrl1);
        }
        /// <summary>
        /// Same as above for a caller-supplied control.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file,
            List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume,
            string thickline, string adjcolnumidx, string savefilename,
            bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
            string jgiho, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
         st_old, st_new, adjust_height, downnum,
        hap_colume, thickline, adjcolnumidx, savefilename,
        null, null, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
        jgiho, st_old2, st_new2, maxpage, axHwpCtrl);
        }


        /// <summary>
        /// Wraps the single bookmark arguments in lists. An empty insertfile_inbookmark makes the
        /// full version insert a file at every "#ba" bookmark, "-1" skips insertion, and
        /// "nameレfile" replaces one named bookmark. dellbookmark is added even when empty; the
        /// delete loop skips empty entries.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file,
            List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume,
            string thickline, string adjcolnumidx, string savefilename, string insertfile_inbookmark, string dellbookmark,
            bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
            string jgiho, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            List<string> inbook = new List<string>();
            List<string> dellbook = new List<string>();
            inbook.Add(insertfile_inbookmark);
            dellbook.Add(dellbookmark);
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
               st_old, st_new, adjust_height, downnum,
              hap_colume, thickline, adjcolnumidx, savefilename,
              inbook, dellbook, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
              jgiho, st_old2, st_new2, maxpage, axHwpCtrl1);
        }

        /// <summary>
        /// Same wrapping for a given control, except that an empty dellbookmark is left out of the
        /// list.
        /// </summary>
        public bool make_line_set_field_load_db3(List<string> dbarr, string hwpfile, string open_file,
             List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume,
             string thickline, string adjcolnumidx, string savefilename,
             string insertfile_inbookmark, string dellbookmark,
             bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
             string jgiho, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            List<string> inbook = new List<string>();
            List<string> dellbook = new List<string>();
            inbook.Add(insertfile_inbookmark);
            if (dellbookmark != "")
            {
                dellbook.Add(dellbookmark);
            }
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
               st_old, st_new, adjust_height, downnum,
              hap_colume, thickline, adjcolnumidx, savefilename,
              inbook, dellbook, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
              jgiho, st_old2, st_new2, maxpage, axHwpCtrl);
        }
        /// <summary>
        /// List-based bookmark overload on axHwpCtrl1.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
                   List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
                  string hap_colume, string thickline, string adjcolnumidx, string savefilename,
                  List<string> insertfile_inbookmark, List<string> dellbookmark,
                  bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
                  string jgiho, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
                st_old, st_new, adjust_height, downnum,
               hap_colume, thickline, adjcolnumidx, savefilename,
               insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
               jgiho, st_old2, st_new2, maxpage, axHwpCtrl1);
        }

        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
                 List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
                string hap_colume, string thickline, string adjcolnumidx, string savefilename,
                List<string> insertfile_inbookmark, List<string> dellbookmark,
                bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
                string jgiho, List<string> st_old2, List<string> st_new2, int maxpage,
                AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Supplies "hdbbook" as the folder bookmark files are inserted from.
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
                st_old, st_new, adjust_height, downnum,
               hap_colume, thickline, adjcolnumidx, savefilename,
               insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
               jgiho, "hdbbook", st_old2, st_new2, maxpage, axHwpCtrl);
        }
        //북마크 파일 집어넣기, 새로 만들고 저장
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
                  List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
                 string hap_colume, string thickline, string adjcolnumidx, string savefilename,
                 List<string> insertfile_inbookmark, List<string> dellbookmark,
                 bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
                 string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage)
        {
            // Explicit bookmark folder, control defaulted to axHwpCtrl1.
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
                st_old, st_new, adjust_height, downnum,
               hap_colume, thickline, adjcolnumidx, savefilename,
               insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
               jgiho, bookmarkfiledir, st_old2, st_new2, maxpage, axHwpCtrl1);
        }
        //북마크 파일 집어넣기, 새로 만들고 저장
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
                List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
               string hap_colume, string thickline, string adjcolnumidx, string savefilename,
               List<string> insertfile_inbookmark, List<string> dellbookmark,
               bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
               string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage,
              AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // No progress text and no Graphics, so the height passes draw nothing.
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
                st_old, st_new, adjust_height, downnum,
               hap_colume, thickline, adjcolnumidx, savefilename,
               insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
               jgiho, bookmarkfiledir, st_old2, st_new2, maxpage, axHwpCtrl, "", null);
        }
        //북마크 파일 집어넣기, 새로 만들고 저장
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
               List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
              string hap_colume, string thickline, string adjcolnumidx, string savefilename,
              List<string> insertfile_inbookmark, List<string> dellbookmark,
              bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
              string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage,
             AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g)
        {
            // No fields to unname at the end.
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
                st_old, st_new, adjust_height, downnum,
               hap_colume, thickline, adjcolnumidx, savefilename,
               insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
               jgiho, bookmarkfiledir, st_old2, st_new2, maxpage, axHwpCtrl, yname, g, null);
        }
        //새로 만들고 저장
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
                   List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
                  string hap_colume, string thickline, string adjcolnumidx, string savefilename,
                  List<string> insertfile_inbookmark, List<string> dellbookmark,
                  bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
                  string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage,
                 AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g, List<string> dellfield)

        {
            // is_hapsell true: the thick-line step applies to every existing row field without
            // skipping the column's last one.
            return this.make_line_set_field_load_db3m(dbarr, hwpfile, open_file,
                st_old, st_new, adjust_height, downnum,
               hap_colume, thickline, adjcolnumidx, savefilename,
               insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth,
               jgiho, bookmarkfiledir, st_old2, st_new2, maxpage, axHwpCtrl, yname, g, dellfield, true);
        }
        //새로 만들고 저장
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file,
                   List<string> st_old, List<string> st_new, bool adjust_height, int downnum,
                  string hap_colume, string thickline, string adjcolnumidx, string savefilename,
                  List<string> insertfile_inbookmark, List<string> dellbookmark,
                  bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth,
                  string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage,
                 AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g, List<string> dellfield, bool is_hapsell)
        {
            // Full version. It opens the working document unless pre_openfile is set, runs the
            // first replacements, collects "#$" directive fields, inserts or deletes bookmarks,
            // counts table columns, grows the table to one row per data row and fills each cell
            // from the matching 'も' part. Then it applies merging, thick lines, formulas and
            // height fitting, runs the second replacements, unnames row fields, names and
            // bookmarks "0_0", and optionally saves. Any exception returns false and leaves the
            // control with whatever was done so far.
            try
            {
                // dbarr[0] is the header row, so a list holding only the header passes this check
                // and is handled as an empty table further down.
                if (dbarr == null || dbarr.Count == 0)
                {
                    return false;
                }


                // Data rows only: a header plus 25 students gives 25.
                int arr_row = dbarr.Count - 1;


                string savefilename2 = "";

                if (!pre_openfile)
                {
                    // testfile takes precedence over every other source and is opened as it is,
                    // without a copy.
                    if (testfile != "")
                    {
                        savefilename2 = testfile;
                        axHwpCtrl.RegisterModule("FilePathCheckDLL", this.modulename);
                        axHwpCtrl.Open(savefilename2);
                    }
                    else
                    {

                        if (open_file == "")
                        {

                            // Without an edit_filename the template is copied first and only the
                            // copy is opened for editing.
                            if (edit_filename == "")
                            {
                                // The folder is split off at '\\' too, which Mono does not take as a separator.
                                string msdosfull = Path.GetFileName(hwpfile.Replace('\\', '/'));

                                string militdir = "";
                                if (msdosfull == hwpfile)
                                {
                                    // A bare file name is read from hdb; a name with a folder is
                                    // used as given. "abc" copies "hdb\\abc", while
                                    // "hdb22\\suhresult_edit" is copied from that path.
                                    militdir = "hdb\\";
                                }
                                string todir = "bin2\\";


                                // Copies to the first unused name of bin2\\ + file name + 0..199,
                                // e.g. "bin2\\suhresult_edit0", then "…1" if that exists. If all
                                // 200 exist, no copy is made and savefilename2 stays on the name
                                // ending in 199, which is then opened.
                                for (int i = 0; i < 200; i++)
                                {
                                    savefilename2 = todir + msdosfull + i.ToString();
                                    if (!System.IO.File.Exists(savefilename2))
                                    {
                                        System.IO.File.Copy(militdir + hwpfile, savefilename2, true);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                savefilename2 = edit_filename;
                            }
                            if (savefilename2 == "")
                            {
                                return false;
                            }
                            // With adjust_paperblank set, the width routine opens the file,
                            // stretches every table cell to the page's usable width, saves back to
                            // the same name and reopens it; otherwise the file is just opened.
                            if (adjust_paperblank != "")
                            {
                                this.set_tablewidth_to_pagewidth_allcell_usingxml(false, savefilename2, savefilename2, true);
                            }
                            else
                            {
                                axHwpCtrl.RegisterModule("FilePathCheckDLL", this.modulename);
                                axHwpCtrl.Open(savefilename2);
                            }
                        }
                        else
                        {

                            // A given open_file is not opened here: the document already in the
                            // control is used, and width fitting, when asked for, saves the
                            // control's document to open_file and reopens it.
                            savefilename2 = open_file;
                            if (adjust_paperblank != "")
                            {
                                this.set_tablewidth_to_pagewidth_allcell_usingxml(false, "", savefilename2, true);
                            }
                        }
                    }
                }
                //대치하기
                if (st_old != null && st_old.Count > 0)
                {
                    // AllReplace runs once per pair with Direction 2 and IgnoreMessage 1; st_new
                    // is indexed like st_old, so it needs at least as many entries.
                    var prt = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    var prs = (HWPCONTROLLib.DHwpParameterSet)prt.CreateSet();
                    for (int i = 0; i < st_old.Count; i++)
                    {
                        prs.SetItem("FindString", st_old[i]);
                        prs.SetItem("ReplaceString", st_new[i]);
                        prs.SetItem("Direction", (int)2);
                        prs.SetItem("IgnoreMessage", (int)1);
                        prt.Execute(prs);

                    }
                }

                //정보 가져오기

                List<string> fieldlist = new List<string>();

                string[] fk = axHwpCtrl.GetFieldList().Split('\u0002');
                foreach (string a in fk)
                {
                    if (a.Length > 3)
                    {
                        if (a.Substring(0, 2) == "#$")
                        {
                            foreach (string b in a.Split('&'))
                            {
                                fieldlist.Add(b);
                            }
                        }
                    }
                }
                // One progress step per finished stage, plus one per data row and one per height
                // pass.
                send_event_progress(1);

                // Counts columns from "0_0" by stepping right until GetTableCellAddr(0) returns 0;
                // with four columns the first three steps count, giving 4. The loop gives up after
                // 500 steps.
                int arr_col = 1;
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 500; i++)
                {
                    axHwpCtrl.Run("TableRightCell");
                    if (axHwpCtrl.GetTableCellAddr(0) == 0) break;
                    arr_col++;
                }
                //북마크 입력하기

                if (insertfile_inbookmark != null && insertfile_inbookmark.Count > 0 && insertfile_inbookmark[0] != "-1")
                {
                    // An empty first entry inserts a file at every "#ba" bookmark from
                    // bookmarkfiledir; other entries are "bookmarkレfile" pairs, and entries
                    // without 'レ' are ignored.
                    if (insertfile_inbookmark[0] == "")
                    {
                        //북마크에 파일을 넣는다.
                        this.insert_file_to_bookmark(bookmarkfiledir, axHwpCtrl);
                    }
                    else
                    {
                        foreach (string aaa in insertfile_inbookmark)
                        {
                            string[] bbb = aaa.Split('レ');
                            if (bbb.Length > 1)
                            {
                                this.insert_file_to_bookmark(bbb[0], bbb[1], bookmarkfiledir, axHwpCtrl);
                            }
                        }
                    }
                }
                if (dellbookmark != null && dellbookmark.Count > 0)
                {
                    foreach (string aaa in dellbookmark)
                    {
                        if (aaa != "")
                        {
                            // Each named bookmark is removed everywhere it occurs, since dellall
                            // is true.
                            this.delete_bookmark(aaa, true, axHwpCtrl);
                        }
                    }
                }
                send_event_progress(1);

                List<int> dellsill = new List<int>();


                string dellsto = "";


                List<string> selffields = new List<string>();

                // Header names in dbarr order; their indexes are the positions of the values in
                // every data row.
                List<string> dbfields = new List<string>(dbarr[0].Split(new char[] { 'も' }));


                // The "#$4" directive lists the template's columns by header name, separated by
                // '^'. dellsill maps template column k to a dbarr index, or -1 when the name is
                // not in the header. Header A,B,C,D with "#$4B^D" gives dellsill [1,3]; without
                // the directive column k takes value k.
                foreach (string aa in fieldlist)
                {
                    if (aa.Substring(0, 3) == "#$4")
                    {
                        dellsto = aa.Substring(3);
                        break;
                    }
                }
                if (dellsto == "")
                {
                    selffields = dbfields;
                    for (int ggg = 0; ggg < dbfields.Count; ggg++)
                    {
                        dellsill.Add(ggg);
                    }
                }
                else
                {
                    selffields = new List<string>(dellsto.Split('^'));

                    for (int ggg = 0; ggg < selffields.Count; ggg++)
                    {
                        int ddd = dbfields.IndexOf(selffields[ggg]);
                        dellsill.Add(ddd);
                    }


                }
                //dellsill에 빠질열
                send_event_progress(1);
                // Template columns at or beyond this count get no value and are blanked in the
                // first two rows.
                int field_colsu = dellsill.Count;


                //Table 가로 붙이기
                axHwpCtrl.MoveToField("0_0");
                // Grows the table: the row under "0_0" must already exist and is entered with
                // TableLowerCell, later rows are appended, and each new row's first cell is named
                // "0_i". With 25 data rows, rows 1 to 24 get names this way.
                for (int i = 1; i < arr_row; i++)
                {
                    string pfname = "0_" + i.ToString();
                    if (i == 1)
                    {
                        axHwpCtrl.Run("TableLowerCell");
                    }
                    else
                    {
                        axHwpCtrl.Run("TableAppendRow");
                    }
                    axHwpCtrl.SetCurFieldName(pfname);
                }
                send_event_progress(1);

                //db 연동하기
                axHwpCtrl.MoveToField("0_0");
                // Fills row i from dbarr[i + 1]. Column 0 uses the existing "0_i" field; every
                // other cell is reached with TableRightCell and named "k_i", so the whole table
                // becomes addressable by column and row.
                for (int i = 0; i < arr_row; i++)
                {
                    string pfname = "0_" + i.ToString();

                    // A row with fewer 'も' parts than a mapped index throws, which ends the whole
                    // call with false.
                    string[] sh_db = dbarr[i + 1].Split('も');

                    axHwpCtrl.MoveToField(pfname);
                    int artt = dellsill[0];
                    if (artt != -1)
                    {
                        // In the first two rows an empty value clears the cell with DeleteLine
                        // instead of writing text; later rows simply receive the empty string.
                        if (i < 2 && sh_db[dellsill[0]] == "")
                        {
                            axHwpCtrl.MoveToField(pfname);
                            axHwpCtrl.Run("DeleteLine");
                        }
                        else
                        {
                            axHwpCtrl.PutFieldText(pfname, sh_db[dellsill[0]]);
                        }
                    }

                    for (int k = 1; k < arr_col; k++)
                    {
                        pfname = k.ToString() + "_" + i.ToString();
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.SetCurFieldName(pfname);
                        if (k < field_colsu)
                        {
                            artt = dellsill[k];
                            if (artt != -1)
                            {
                                if (i < 2 && sh_db[artt] == "")
                                {
                                    axHwpCtrl.MoveToField(pfname);
                                    axHwpCtrl.Run("DeleteLine");
                                }
                                else
                                {
                                    axHwpCtrl.PutFieldText(pfname, sh_db[artt]);
                                    
                                }

                            }
                            else
                            {
                                // Template columns with no matching header name, or beyond the
                                // mapped count, are blanked only in the first two rows and left
                                // alone in later ones.
                                if (i < 2)
                                {
                                    axHwpCtrl.PutFieldText(pfname, "");
                                    axHwpCtrl.MoveToField(pfname);
                                    axHwpCtrl.Run("DeleteLine");
                                }
                            }
                        }
                        else
                        {
                            if (i < 2)
                            {
                                axHwpCtrl.PutFieldText(pfname, "");
                                axHwpCtrl.MoveToField(pfname);
                                axHwpCtrl.Run("DeleteLine");
                            }
                        }
                    }
                    // One progress step per filled data row.
                    add_dbnum_num_progress();
                }
                // Header only: every cell of the first row is cleared and the template's second
                // row is deleted, leaving an empty one-row table.
                if (dbarr.Count == 1)
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("DeleteLine");
                    for (int k = 1; k < arr_col; k++)
                    {
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.Run("DeleteLine");
                    }
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");

                }
                else if (dbarr.Count == 2)
                {
                    // A single data row: the spare second template row, which the grow loop never
                    // entered, is removed.
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");


                }
                send_event_progress(1);


                // Selects a block starting at "0_0", extends it twice and resizes it down and then
                // up by one step each.
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.Run("TableCellBlock");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableResizeDown");
                axHwpCtrl.Run("TableResizeUp");
                //Table형태 구성과 합계 넣기
                axHwpCtrl.MoveToField("0_0");


                // An empty hap_colume takes the merge columns from the "#$6" directive, while "-1"
                // turns merging off.
                string hapcolumn = hap_colume;



                if (hapcolumn == "" && hap_colume != "-1")
                {
                    string sillso = "";
                    foreach (string aa in fieldlist)
                    {
                        if (aa.Substring(0, 3) == "#$6")
                        {
                            sillso = aa.Substring(3);
                            break;
                        }
                    }
                    hapcolumn = sillso;

                }
                List<string> number_fiel = new List<string>();
                if (hapcolumn != "" && hap_colume != "-1")
                {
                    //colfield 주기

                    string[] ccc = hapcolumn.Split('^');
                    // Merge column names become template column indexes; names not among the
                    // template columns are dropped.
                    for (int i = 0; i < ccc.Length; i++)
                    {
                        int aa = selffields.IndexOf(ccc[i]);
                        if (aa != -1)
                        {
                            number_fiel.Add(aa.ToString());
                        }
                    }
                    //병합에 대한 처리
                    List<string> hap_empty = new List<string>();
                    string fn_gg = "";
                    // Finds runs of equal text down each merge column and records
                    // "fieldレtextレlength" for runs longer than one. Column values A,A,B,B,B,C give
                    // "k_0レAレ2" and "k_2レBレ3"; the lone C is not recorded.
                    foreach (string fn in number_fiel)
                    {
                        int sllr = 0;
                        string nowcont = "";
                        string fieldname = "";
                        for (int i = 0; i < arr_row; i++)
                        {
                            fn_gg = fn + "_" + i.ToString();
                            string giii = axHwpCtrl.GetFieldText(fn_gg).ToString();
                            if (i == 0)
                            {
                                nowcont = giii;
                                sllr = 1;
                                fieldname = fn_gg;
                            }
                            else
                            {
                                if (nowcont == giii)
                                {
                                    sllr++;
                                }
                                else
                                {

                                    if (sllr > 1)
                                    {
                                        hap_empty.Add(fieldname + "レ" + nowcont + "レ" + sllr.ToString());
                                    }
                                    nowcont = giii;
                                    sllr = 1;
                                    fieldname = fn_gg;
                                }
                            }
                        }
                        if (sllr > 1)
                        {
                            hap_empty.Add(fieldname + "レ" + nowcont + "レ" + sllr.ToString());
                        }
                    }
                    // Each run is merged by blocking its first cell, moving down length − 1 cells
                    // and merging; the run's text is then written again into the merged cell. A
                    // run of 3 moves down twice.
                    for (int i = 0; i < hap_empty.Count; i++)
                    {
                        string[] olds = hap_empty[i].Split('レ');
                        axHwpCtrl.MoveToField(olds[0]);
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        int tre = int.Parse(olds[2]) - 1;
                        for (int j = 0; j < tre; j++)
                        {
                            axHwpCtrl.Run("TableLowerCell");
                        }
                        axHwpCtrl.Run("TableMergeCell");
                        axHwpCtrl.PutFieldText(olds[0], olds[1]);
                    }


                }
                send_event_progress(1);

                //보더 두껍게 하기
                string thick_se = thickline;

                // An empty thickline takes the setting from the "#$7" directive, "-1" turns it
                // off. The value is "column name^width", with width 4 when no width is given.
                if (thickline == "" && thickline != "-1")
                {

                    string dlldl = "";
                    foreach (string aa in fieldlist)
                    {
                        if (aa.Substring(0, 3) == "#$7")
                        {
                            dlldl = aa.Substring(3);
                            break;
                        }
                    }
                    thick_se = dlldl;

                }
                if (thick_se != "" && thickline != "-1")
                {
                    string[] ccc = thick_se.Split('^');
                    string colf = "";
                    int tre = selffields.IndexOf(ccc[0]);
                    if (tre != -1)
                    {
                        colf = tre.ToString();
                    }
                    if (colf != "")
                    {
                        int thckget = 4;
                        if (ccc.Length >= 2)
                        {
                            thckget = int.Parse(ccc[1]);
                        }

                        string fn = "";
                        // With is_hapsell false the last existing field of that column is found
                        // and left without a thick line.
                        if (!is_hapsell)
                        {
                            for (int i = arr_row - 1; i >= 0; i--)
                            {
                                string fn_gg = colf + "_" + i.ToString();
                                if (axHwpCtrl.FieldExist(fn_gg))
                                {
                                    fn = fn_gg;
                                    break;
                                }
                            }
                        }

                        // For every row except the last, a row whose cell field in that column
                        // still exists gets a bottom border of width thckget across the whole row.
                        for (int i = 0; i < (arr_row - 1); i++)
                        {
                            string fn_gg = colf + "_" + i.ToString();

                            if (axHwpCtrl.FieldExist(fn_gg))
                            {
                                if (fn_gg != fn)
                                {
                                    axHwpCtrl.MoveToField(fn_gg);
                                    axHwpCtrl.Run("TableCellBlockRow");
                                    HWPCONTROLLib.DHwpAction bbbb =
                                        (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                                    var aaaa = (HWPCONTROLLib.DHwpParameterSet)bbbb.CreateSet();
                                    bbbb.GetDefault(aaaa);
                                    aaaa.SetItem("BorderWidthBottom", thckget);

                                    bbbb.Execute(aaaa);
                                }

                            }
                        }
                    }

                }

                send_event_progress(1);
                //수식추가
                foreach (string aa in fieldlist)
                {
                    // Formula directives are "#$8" + a two-digit kind + cell field names joined by
                    // '^': 11 horizontal sum, 12 vertical sum, 21 horizontal average, 22 vertical
                    // average. Each listed cell is cleared first; any other kind clears the cells
                    // and adds no formula.
                    if (aa.Length > 5)
                    {
                        if (aa.Substring(0, 3) == "#$8")
                        {
                            string typeset = aa.Substring(0, 5);
                            string[] cccaa = aa.Substring(5).Split('^');
                            foreach (string bb in cccaa)
                            {
                                axHwpCtrl.MoveToField(bb);
                                axHwpCtrl.Run("DeleteLine");
                                if (typeset == "#$811")
                                {
                                    axHwpCtrl.Run("TableFormulaSumHor");
                                }
                                else if (typeset == "#$812")
                                {
                                    axHwpCtrl.Run("TableFormulaSumVer");
                                }
                                else if (typeset == "#$821")
                                {
                                    axHwpCtrl.Run("TableFormulaAvgHor");
                                }
                                else if (typeset == "#$822")
                                {
                                    axHwpCtrl.Run("TableFormulaAvgVer");
                                }
                            }
                        }
                    }
                }
                send_event_progress(1);

                //높이 늘리기
                int downup = 0;
                bool stop_adjust = false;
                // Height fitting grows cells of one column to fill the page. The column comes from
                // adjcolnumidx, else from the "#$5" directive, else it is the first column index
                // not used for merging; with merge columns 0 and 1 it is 2.
                if (adjust_height)
                {
                    string adjcolnumm = adjcolnumidx;

                    if (adjcolnumm == "")
                    {

                        string colnum = "";
                        foreach (string aa in fieldlist)
                        {
                            if (aa.Substring(0, 3) == "#$5")
                            {
                                colnum = aa.Substring(3);
                                break;
                            }
                        }
                        adjcolnumm = colnum;
                        if (adjcolnumm == "")
                        {
                            for (int i = 0; i < arr_col; i++)
                            {
                                if (!number_fiel.Contains(i.ToString()))
                                {
                                    adjcolnumm = i.ToString();
                                    break;
                                }
                            }
                        }

                    }
                    if (adjcolnumm != "")
                    {

                        // The page count before resizing is the reference: growth may not add a
                        // page.
                        int preopensave_pagecount = axHwpCtrl.PageCount;

                        // Within the limit, or with no limit (maxpage 0), each pass grows every
                        // row of the column by one step. When a step adds a page, the touched
                        // cells are shrunk back from the most recent one until the page count
                        // returns, and that first return ends all passes.
                        if (preopensave_pagecount <= maxpage || maxpage == 0)
                        {
                            List<string> trehill = new List<string>();
                            for (int i = 0; i < downnum; i++)
                            {
                                for (int j = 0; j < arr_row; j++)
                                {
                                    string fieldn = adjcolnumm + "_" + j.ToString();
                                    trehill.Add(fieldn);
                                    axHwpCtrl.MoveToField(fieldn);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeDown");
                                    if (axHwpCtrl.PageCount != preopensave_pagecount)
                                    {
                                        int toptopxxaa = 0;
                                        for (int cc = trehill.Count - 1; cc >= 0; cc--)
                                        {
                                            axHwpCtrl.MoveToField(trehill[cc]);
                                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                                            axHwpCtrl.Run("TableResizeUp");
                                            if (axHwpCtrl.PageCount == preopensave_pagecount)
                                            {
                                                toptopxxaa++;
                                                if (toptopxxaa >= 0)
                                                {
                                                    stop_adjust = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    if (stop_adjust)
                                    {
                                        break;
                                    }
                                }
                                if (stop_adjust)
                                {
                                    break;
                                }
                                // Each pass appends a dot to the progress text and redraws it on
                                // the panel; drawing errors are ignored, and nothing is drawn
                                // while edit_filename is set.
                                if (yname != "")
                                {
                                    if (edit_filename == "")
                                    {
                                        if (g != null)
                                        {
                                            try
                                            {
                                                yname = yname + ".";
                                                panel_progress.Refresh();
                                                g.DrawString(yname, this.Font, Brushes.Black, 5, 8);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                downup++;
                                send_event_progress(1);
                            }
                        }
                        else
                        {
                            // A document already over maxpage is shrunk instead: each pass shrinks
                            // every row one step and stops as soon as the page count equals
                            // maxpage.
                            for (int i = 0; i < downnum; i++)
                            {

                                
                                for (int j = 0; j < arr_row; j++)
                                {
                                    string fieldn = adjcolnumm + "_" + j.ToString();

                                    axHwpCtrl.MoveToField(fieldn);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeUp");
                                    if (axHwpCtrl.PageCount == maxpage)
                                    {
                                        stop_adjust = true;
                                        break;
                                    }
                                }
                                if (stop_adjust)
                                {
                                    break;
                                }
                                if (yname != "")
                                {
                                    if (edit_filename == "")
                                    {
                                        if (g != null)
                                        {
                                            try
                                            {
                                                yname = yname + ".";
                                                panel_progress.Refresh();
                                                g.DrawString(yname, this.Font, Brushes.Black, 5, 8);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                downup++;
                                send_event_progress(1);
                            }
                        }
                    }
                }
                // The Graphics passed in is disposed here, so callers must not use it after this
                // call.
                if (g != null)
                {
                    g.Dispose();
                }
                // Passes that did not run still advance the bar, so the total does not depend on
                // when fitting stopped; with downnum 3 and one pass run, two more steps are added.
                int tttt_gg = downnum - downup;
                if (tttt_gg > 0)
                {
                    add_adjh_num_progress(tttt_gg, 1);
                }
                axHwpCtrl.MovePos();

                //대치하기
                if (st_old2 != null && st_old2.Count > 0)
                {
                    // The second replacement set runs after filling, so it also reaches text that
                    // came from dbarr.
                    var prt = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    var prs = (HWPCONTROLLib.DHwpParameterSet)prt.CreateSet();
                    for (int i = 0; i < st_old2.Count; i++)
                    {
                        prs.SetItem("FindString", st_old2[i]);
                        prs.SetItem("ReplaceString", st_new2[i]);
                        prs.SetItem("Direction", (int)2);
                        prs.SetItem("IgnoreMessage", (int)1);
                        prt.Execute(prs);

                    }
                }
                send_event_progress(1);

                // Row fields "0_1" onward get an empty name; "0_0" keeps its name for the renaming
                // below.
                for (int i = 1; i < arr_row; i++)
                {
                    axHwpCtrl.RenameField("0_" + i.ToString(), "");
                }
                if (dellfield != null)
                {
                    foreach (string aa in dellfield)
                    {
                        axHwpCtrl.RenameField(aa, "");
                    }
                }
                // Cell "0_0" is renamed to jgiho and a bookmark of that name is placed there;
                // load_nae relies on this so save_db can find the first number cell by ggiho.
                if (jgiho != "")
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.SetCurFieldName(jgiho);
                    this.set_bookmark(jgiho, axHwpCtrl);
                }
                if (savefilename != "")
                {
                    // savefilename may be "pathレformat"; the format form also passes
                    // "setcurdir:false". After saving, the control is cleared.
                    string[] kkkk = savefilename.Split('レ');
                    if (kkkk.Length == 1)
                    {
                        axHwpCtrl.SaveAs(savefilename);
                    }
                    else
                    {
                        axHwpCtrl.SaveAs(kkkk[0], kkkk[1], "setcurdir:false");
                    }
                    axHwpCtrl.Clear(1);
                }
                send_event_progress(1);

                return true;
            }
            catch
            {
                // Any exception, from the control, a file copy or parsing, ends here with false.
                return false;
            }
        }

        //fields의 리스트만 가져온다.
        private List<string> get_fieldlist(string hfile)
        {
            // Opens hfile into axHwpCtrl1, replacing the current document, and returns its "#$"
            // directive names split on '&', filtered the same way as in
            // make_line_set_field_load_db3m.
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", this.modulename);
            axHwpCtrl1.Open(hfile);
            List<string> fieldlist = new List<string>();

            string[] fk = axHwpCtrl1.GetFieldList().Split('\u0002');
            foreach (string a in fk)
            {
                if (a.Length > 3)
                {
                    if (a.Substring(0, 2) == "#$")
                    {
                        foreach (string b in a.Split('&'))
                        {
                            fieldlist.Add(b);
                        }
                    }
                }
            }
            return fieldlist;
        }
        //화일을 복사해서 연다.
        public string open_hfilecopy(string hwpfile)
        {
            // Copies a template from hdb into bin2 and opens the copy in axHwpCtrl1.
            return this.open_hfilecopy(hwpfile, axHwpCtrl1);
        }
        /// <summary>
        /// Only the file name of hwpfile is used, so the source is hdb\\ plus that name: "x\\a.hwp"
        /// copies "hdb\\a.hwp" to the first free "bin2\\a.hwp0", "…1" and so on up to 199. Returns
        /// the copy's path, or "" for an empty name or when any step throws.
        /// </summary>
        public string open_hfilecopy(string hwpfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (hwpfile == "")
            {
                return "";
            }
            try
            {
                string msdosfull = Path.GetFileName(hwpfile);

                string todir = "bin2\\";
                string savefilename = "";
                for (int i = 0; i < 200; i++)
                {
                    savefilename = todir + msdosfull + i.ToString();
                    if (!System.IO.File.Exists(savefilename))
                    {
                        
                        System.IO.File.Copy("hdb\\"+msdosfull, savefilename, true);              
                        break;
                    }
                }
                if (savefilename == "")
                {
                    return "";
                }

                axHwpCtrl.RegisterModule("FilePathCheckDLL", this.modulename);
                axHwpCtrl.Open(savefilename);



                return savefilename;
            }
            catch
            {
                return "";
            }
        }
        public string open_filecopy(string hwpfile)
        {
            return this.open_filecopy(hwpfile, "bin2", axHwpCtrl1);
        }
        /// <summary>
        /// Copies hwpfile itself, not a file from hdb, into todir under the first free numbered
        /// name and opens the copy. An empty todir means "bin2", which is not created if missing;
        /// any other folder is created first.
        /// </summary>
        public string open_filecopy(string hwpfile, string todir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            if (hwpfile == "")
            {
                return "";
            }
            if (todir == "")
            {
                todir = "bin2";
            }
            else
            {
                if (!(System.IO.Directory.Exists(todir)))
                {
                    System.IO.Directory.CreateDirectory(todir);
                }
            }
            try
            {
                string msdosfull = System.IO.Path.GetFileName(hwpfile);
                string savefilename = "";

                for (int i = 0; i < 200; i++)
                {
                    // E.g. "c:\\x\\a.hwp" with todir "out" tries "out\\a.hwp0", then "out\\a.hwp1"
                    // and so on up to 199.
                    savefilename = todir + "\\" + msdosfull + i.ToString();
                    if (!System.IO.File.Exists(savefilename))
                    {
                        System.IO.File.Copy(hwpfile, savefilename, true);
                        break;
                    }
                }
                if (savefilename == "")
                {
                    return "";
                }
                axHwpCtrl.RegisterModule("FilePathCheckDLL", this.modulename);
                axHwpCtrl.Open(savefilename);
                return savefilename;
            }
            catch
            {
                return "";
            }
        }
        //북마크에 파일을 넣는다.
        public bool insert_file_to_bookmark()
        {
            // Defaults to the hdbbook folder and axHwpCtrl1.
            return this.insert_file_to_bookmark("");
        }
        //북마크에 파일을 넣는다.
        public bool insert_file_to_bookmark(string bdir)
        {
            return this.insert_file_to_bookmark(bdir, axHwpCtrl1);
        }
        //북마크에 파일을 넣는다.
        public bool insert_file_to_bookmark(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            return this.insert_file_to_bookmark("", axHwpCtrl);
        }

        //북마크 파일 넣기
        public bool insert_file_to_bookmark(string bdir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Replaces every bookmark named "#ba" + file name with the contents of that file from
            // the folder (hdbbook by default). After each insertion the control list has changed,
            // so the scan restarts from HeadCtrl; it ends when a whole pass inserts nothing. A
            // "#baintro.hwp" bookmark is replaced by hdbbook\\intro.hwp. Returns false when the
            // folder is missing or a call throws.
            string fldirdir = "hdbbook";
            if (bdir != "")
            {
                fldirdir = bdir;
            }
            if (!System.IO.Directory.Exists(fldirdir))
            {
                return false;
            }
            fldirdir = fldirdir + "\\";
            bool flgg = false;
            while (true)
            {
                try
                {
                    flgg = false;
                    for (HWPCONTROLLib.DHwpCtrlCode ctrlSrc = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl;
                        ctrlSrc != null; ctrlSrc = (HWPCONTROLLib.DHwpCtrlCode)ctrlSrc.Next)
                    {
                        if (ctrlSrc.ctrlid == "bokm")
                        {
                            var set = (HWPCONTROLLib.DHwpParameterSet)ctrlSrc.Properties;
                            if (set.ItemExist("CtrlData"))
                            {
                                string bmarkname = (string)((HWPCONTROLLib.DHwpParameterSet)set.Item("CtrlData")).Item("Name");
                                if (bmarkname.Length > 3)
                                {
                                    if (bmarkname.Substring(0, 3) == "#ba")
                                    {
                                        set = (HWPCONTROLLib.DHwpParameterSet)ctrlSrc.GetAnchorPos(0);
                                        axHwpCtrl.SetPosBySet(set);
                                        // The bookmark is deleted even when its file is missing;
                                        // then nothing is inserted and the scan goes on, so such
                                        // bookmarks just disappear.
                                        axHwpCtrl.DeleteCtrl(ctrlSrc);
                                        string gcode = fldirdir + bmarkname.Substring(3);
                                        if (System.IO.File.Exists(gcode))
                                        {
                                            axHwpCtrl.Insert(gcode);
                                            flgg = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (flgg)
                    {
                        continue;
                    }
                }
                catch
                {
                    return false;
                }
                break;
            }
            return true;
        }
        //북마크에 파일 넣기
        public bool insert_file_to_bookmark(string bmarkname, string filename, string bdir, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Replaces only the first bookmark whose name equals bmarkname with the given file
            // from the folder. Returns true even when no such bookmark exists, false when the
            // folder is missing or a call throws.
            string fldirdir = "hdbbook";
            if (bdir != "")
            {
                fldirdir = bdir;
            }
            if (!System.IO.Directory.Exists(fldirdir))
            {
                return false;
            }
            fldirdir = fldirdir + "\\";
            try
            {
                for (HWPCONTROLLib.DHwpCtrlCode ctrlSrc = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl;
                        ctrlSrc != null; ctrlSrc = (HWPCONTROLLib.DHwpCtrlCode)ctrlSrc.Next)
                {
                    if (ctrlSrc.ctrlid == "bokm")
                    {
                        var set = (HWPCONTROLLib.DHwpParameterSet)ctrlSrc.Properties;
                        if (set.ItemExist("CtrlData"))
                        {
                            string tnamettc = (string)((HWPCONTROLLib.DHwpParameterSet)set.Item("CtrlData")).Item("Name");
                            if (tnamettc == bmarkname)
                            {
                                set = (HWPCONTROLLib.DHwpParameterSet)ctrlSrc.GetAnchorPos(0);
                                axHwpCtrl.SetPosBySet(set);
                                axHwpCtrl.DeleteCtrl(ctrlSrc);
                                axHwpCtrl.Insert(fldirdir + filename);
                                break;

                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }

        }
        //문자열 대치하기
        public bool replaceall_string(List<string> st_old, List<string> st_new)
        {
            // Same as the overload below, on axHwpCtrl1.
            return this.replaceall_string(st_old, st_new, axHwpCtrl1);
        }
        //문자열 대치하기
        public bool replaceall_string(List<string> st_old, List<string> st_new, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Runs AllReplace for each pair; st_new needs at least as many entries as st_old, and
            // the result is true whenever no call throws.
            var prt = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
            var prs = (HWPCONTROLLib.DHwpParameterSet)prt.CreateSet();
            for (int i = 0; i < st_old.Count; i++)
            {
                prs.SetItem("FindString", st_old[i]);
                prs.SetItem("ReplaceString", st_new[i]);
                prs.SetItem("Direction", (int)2);
                prs.SetItem("IgnoreMessage", (int)1);
                prt.Execute(prs);

            }
            return true;
        }
        //북마크 삭제하기
        public bool delete_bookmark(string del_bookmark, bool dellall, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Removes bookmarks named del_bookmark: each is deleted at its anchor and DeleteBack
            // runs there. With dellall the scan restarts after every removal until none is left;
            // otherwise only the first is removed. Returns true even if none was found, false if a
            // call throws.
            bool flgg = false;
            while (true)
            {
                try
                {
                    flgg = false;
                    for (HWPCONTROLLib.DHwpCtrlCode ctrlSrc = (HWPCONTROLLib.DHwpCtrlCode)axHwpCtrl.HeadCtrl;
                        ctrlSrc != null; ctrlSrc = (HWPCONTROLLib.DHwpCtrlCode)ctrlSrc.Next)
                    {
                        if (ctrlSrc.ctrlid == "bokm")
                        {
                            var set = (HWPCONTROLLib.DHwpParameterSet)ctrlSrc.Properties;
                            if (set.ItemExist("CtrlData"))
                            {
                                string tnamettc = (string)((HWPCONTROLLib.DHwpParameterSet)set.Item("CtrlData")).Item("Name");
                                if (tnamettc == del_bookmark)
                                {
                                    set = (HWPCONTROLLib.DHwpParameterSet)ctrlSrc.GetAnchorPos(0);
                                    axHwpCtrl.SetPosBySet(set);
                                    axHwpCtrl.DeleteCtrl(ctrlSrc);
                                    axHwpCtrl.Run("DeleteBack");
                                    if (dellall)
                                    {
                                        flgg = true;
                                        break;
                                    }
                                    else
                                    {

                                        break;
                                    }


                                }
                            }
                        }
                    }
                    if (flgg)
                    {
                        continue;
                    }
                }
                catch
                {
                    return false;
                }
                break;
            }
            return true;
        }


        private string conv_4num(string aa)
        {
            // Left-pads to four characters: "7" gives "0007" and "" gives "0000"; strings of four
            // or more characters come back unchanged.
            int ia = aa.Length;
            if (aa == "")
            {
                return "0000";
            }
            else if (ia == 1)
            {
                return "000" + aa;
            }
            else if (ia == 2)
            {
                return "00" + aa;
            }
            else if (ia == 3)
            {
                return "0" + aa;
            }
            else
            {
                return aa;
            }
        }
        //1-위부터 2-아래 3-위아래
        private bool dell_headsell_old(string jj, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Deletes heading rows around the table at "0_0" and then restores its first row's
            // border. jj "1" deletes the row holding "##0", "2" the row holding "##1", anything
            // else both. The first cell's top border type and width are read beforehand and
            // reapplied to the whole first row as top width and as left and right widths. In modes
            // 1 and 2 the method returns true early when the other heading still exists, skipping
            // the restore; it returns false if "0_0" is missing or a call throws.
            try
            {
                if (!axHwpCtrl.FieldExist("0_0"))
                {
                    return false;
                }
                string top = "##0";
                string bottom = "##1";

                string topdel = "1";
                string widthdel = "1";
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102, "", "");
                HWPCONTROLLib.DHwpAction act1 =
                     (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                var set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
                act1.GetDefault(set1);
                topdel = ((object)set1.Item("BorderTypeTop")).ToString();
                widthdel = ((object)set1.Item("BorderWidthTop")).ToString();
                act1.Execute(set1);



                if (jj == "1")
                {
                    if (axHwpCtrl.FieldExist(top))
                    {
                        axHwpCtrl.MoveToField(top);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                    if (axHwpCtrl.FieldExist(bottom))
                    {
                        return true;
                    }
                }
                else if (jj == "2")
                {
                    if (axHwpCtrl.FieldExist(bottom))
                    {
                        axHwpCtrl.MoveToField(bottom);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                    if (axHwpCtrl.FieldExist(top))
                    {
                        return true;
                    }
                }
                else
                {
                    if (axHwpCtrl.FieldExist(top))
                    {
                        axHwpCtrl.MoveToField(top);
                        axHwpCtrl.Run("TableDeleteRow");
                    }
                    if (axHwpCtrl.FieldExist(bottom))
                    {
                        axHwpCtrl.MoveToField(bottom);
                        axHwpCtrl.Run("TableDeleteRow");
                    }

                }
                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.MovePos(102, "", "");
                axHwpCtrl.Run("TableCellBlockRow");


                set1.SetItem("BorderTypeTop", int.Parse(topdel));
                set1.SetItem("BorderWidthTop", int.Parse(widthdel));
                set1.SetItem("BorderWidthLeft", int.Parse(widthdel));
                set1.SetItem("BorderWidthRight", int.Parse(widthdel));
                act1.Execute(set1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        //북마크 추가

        private void set_bookmark(string bname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //필드에 북마크 걸기
            HWPCONTROLLib.DHwpAction act1 =
              (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("Bookmark");
            // Inserts a bookmark named bname at the caret through the Bookmark action with Type 0
            // and Command 0.
            var set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
            set1.SetItem("Type", 0);
            set1.SetItem("Name", bname);
            set1.SetItem("Command", (int)0);
            act1.Execute(set1);
        }
        //문자열 대치하기
        private void replace_string(List<string> olds, List<string> news)
        {
            this.replace_string(olds, news, axHwpCtrl1);
        }
        //문자열 대치하기
        private void replace_string(List<string> olds, List<string> news, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Null, empty or unequal lists do nothing here, unlike replaceall_string, which
            // expects matching lists.
            if (olds == null || news == null)
            {
                return;
            }
            if (olds.Count == 0 || news.Count == 0)
            {
                return;
            }
            if (olds.Count != news.Count)
            {
                return;
            }
            var prt = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
            var prs = (HWPCONTROLLib.DHwpParameterSet)prt.CreateSet();
            for (int i = 0; i < olds.Count; i++)
            {
                prs.SetItem("FindString", olds[i]);
                prs.SetItem("ReplaceString", news[i]);
                prs.SetItem("Direction", (int)2);
                prs.SetItem("IgnoreMessage", (int)1);
                prt.Execute(prs);
            }
        }

        //프로그레스바 출력
        private void send_event_progress(int pro)
        {
            // pro is not used; each call adds proplusvalue. ProgressBar throws once Value would
            // pass Maximum, and the catch swallows that, so the bar just stays full. Nothing
            // changes while edit_filename is set.
            if (edit_filename == "")
            {
                try
                {
                    progressBar1.Value = progressBar1.Value + proplusvalue;
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Adds numm steps at once, used for height passes that did not run.
        /// </summary>
        private void add_adjh_num_progress(int numm, int pro)
        {
            if (edit_filename != "")
            {
                return;
            }
            try
            {
                for (int i = 0; i < numm; i++)
                {
                    progressBar1.Value = progressBar1.Value + proplusvalue;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// One step per filled data row.
        /// </summary>
        private void add_dbnum_num_progress()
        {
            if (edit_filename == "")
            {
                try
                {
                    progressBar1.Value = progressBar1.Value + proplusvalue;
                }
                catch
                {
                }
            }
        }


        public bool set_tablewidth_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile, bool reopen)
        {
            return this.set_tablewidth_to_pagewidth_allcell_usingxml(go_toppage, openfile, savefile, reopen, axHwpCtrl1);
        }

        /// <summary>
        /// Scales every table cell width in the document so the table at "0_0" fills the page's
        /// usable width: paper width (paper height when landscape) minus left and right margins,
        /// minus the gutter unless GutterType is 2. With A4 width 59528 and 30 mm margins (8504
        /// each) that is 42520; a table 40000 wide with outside margins of 283 each gives the
        /// factor (42520 − 566) / 40000 = 1.04885.
        /// </summary>
        public bool set_tablewidth_to_pagewidth_allcell_usingxml(bool go_toppage, string openfile, string savefile,
            bool reopen, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                if (openfile != "")
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", this.modulename);
                    axHwpCtrl.Open(openfile);
                }
                if (go_toppage)
                {
                    axHwpCtrl.Run("MoveDocBegin");
                }

                HWPCONTROLLib.DHwpAction act1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
                HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
                act1.GetDefault(set1);

                //여백 구하기
                HWPCONTROLLib.DHwpParameterSet setpagedef = (HWPCONTROLLib.DHwpParameterSet)set1.Item("PageDef");
                int lmggl = int.Parse(((object)setpagedef.Item("LeftMargin")).ToString());
                int rmggl = int.Parse(((object)setpagedef.Item("RightMargin")).ToString());
                int xxx = int.Parse(((object)setpagedef.Item("PaperWidth")).ToString());
                if (((object)setpagedef.Item("Landscape")).ToString() == "1")
                {
                    xxx = int.Parse(((object)setpagedef.Item("PaperHeight")).ToString());
                }
                int gttl = int.Parse(((object)setpagedef.Item("GutterLen")).ToString());

                if (gttl != 0 && ((object)setpagedef.Item("GutterType")).ToString() == "2")
                {
                    gttl = 0;
                }
                int xxxng = xxx - lmggl - rmggl - gttl;

                axHwpCtrl.MoveToField("0_0");
                HWPCONTROLLib.DHwpAction act11 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
                set1 = (HWPCONTROLLib.DHwpParameterSet)act11.CreateSet();
                act11.GetDefault(set1);
                int tableww = int.Parse(((object)set1.Item("Width")).ToString());
                int leftmar = int.Parse(((object)set1.Item("OutsideMarginLeft")).ToString());
                int rightmar = int.Parse(((object)set1.Item("OutsideMarginRight")).ToString());


                // A factor of exactly 1 skips the XML round trip and only saves and reopens.
                float allww = (float)Math.Round((double)(xxxng - leftmar - rightmar) / (double)tableww, 5);
                if (allww == 1.00)
                {
                    if (savefile != "")
                    {
                        axHwpCtrl.SaveAs(savefile);
                    }
                    if (reopen && savefile != "")
                    {
                        axHwpCtrl.Open(savefile);
                    }
                    return true;
                }


                // The document is exported as HWPML2X to a free name under bin, every CELL Width
                // is multiplied by the factor and rounded, cells whose Width does not parse are
                // left as they are, and the edited file is opened in place of the original
                // document.
                string copyfile = get_copyfilename("ttablefixfile.hml", "bin");
                axHwpCtrl.SaveAs(copyfile, "HWPML2X", "lock:FALSE");

                xdo.Load(copyfile);

                string mmrr_att = "Width";

                string ssss = "//CELL[@" + mmrr_att + "]";

                foreach (XmlNode td in xdo.SelectNodes(ssss))
                {

                    try
                    {
                        int valuegg = (int)Math.Round(int.Parse(td.Attributes[mmrr_att].Value) * allww);
                        td.Attributes[mmrr_att].Value = valuegg.ToString();
                    }
                    catch
                    {
                    }
                }

                // The edited XML is written with StreamWriter, which uses UTF-8 by default, and
                // the control reopens that file before saving to savefile.
                StreamWriter sr1m = new StreamWriter(copyfile);
                sr1m.Write(xdo.OuterXml);
                sr1m.Close();
                axHwpCtrl.Open(copyfile);

                if (savefile != "")
                {
                    axHwpCtrl.SaveAs(savefile);
                }
                if (reopen && savefile != "")
                {
                    axHwpCtrl.Open(savefile);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public string set_tableheight_allcell_usingxml(int gheight_hunit, int gtop_bottommargin,
            string openfile, string savefile, string jgiho, bool reopen, bool perpage)
        {
            return this.set_tableheight_allcell_usingxml(gheight_hunit, gtop_bottommargin,
           openfile, savefile, jgiho, reopen, perpage, axHwpCtrl1);
        }

        /// <summary>
        /// Scales the table at jgiho (or "0_0") so its height plus outside top and bottom margins
        /// equals gheight_hunit + gtop_bottommargin. Cell heights are multiplied through an HWPML
        /// export, then the table is measured again and any remaining difference is added to
        /// first-row cells. Returns the path of the exported copy, or "" when no change was needed
        /// or a call threw.
        /// </summary>
        public string set_tableheight_allcell_usingxml(int gheight_hunit, int gtop_bottommargin,
            string openfile, string savefile, string jgiho, bool reopen, bool perpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            try
            {
                string sttt = jgiho;
                if (jgiho == "")
                {
                    sttt = "0_0";
                }

                if (openfile != "")
                {
                    axHwpCtrl.RegisterModule("FilePathCheckDLL", this.modulename);
                    axHwpCtrl.Open(openfile);
                }
                axHwpCtrl.MoveToField(sttt);

                // TreatAsChar is switched on while the table properties are read and switched off
                // again afterwards.
                this.set_treat_char(true, "", axHwpCtrl);
                HWPCONTROLLib.DHwpAction act11 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
                HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act11.CreateSet();
                act11.GetDefault(set1);

                int tableww = int.Parse(((object)set1.Item("Height")).ToString());
                int leftmar = int.Parse(((object)set1.Item("OutsideMarginTop")).ToString()) + int.Parse(((object)set1.Item("OutsideMarginBottom")).ToString());
                // 구하고자 하는 것 = 높이변경에 대한 백분율  즉 변경할 높이/현재높이



                if (perpage)
                {
                    // perpage adjusts the target by whole usable page heights: a target below the
                    // current height grows one page at a time until it is no longer below, and one
                    // more than a page above shrinks until the excess is at most one page. E.g.
                    // page 75684, target 20000, table 150000 and no margins: 20000 → 95684 →
                    // 171368.
                    int gheight_hunit_temp = gheight_hunit + gtop_bottommargin;
                    int tableww_temp = tableww + leftmar;
                    if (gheight_hunit_temp < tableww_temp)
                    {
                        int pageheight = get_pageheight_useful(axHwpCtrl);
                        while (gheight_hunit_temp < tableww_temp)
                        {
                            gheight_hunit = gheight_hunit + pageheight;
                            gheight_hunit_temp = gheight_hunit + gtop_bottommargin;
                            tableww_temp = tableww + leftmar;
                        }
                    }
                    else if (gheight_hunit_temp > tableww_temp)
                    {
                        int pageheight = get_pageheight_useful(axHwpCtrl);
                        int overheight = gheight_hunit_temp - tableww_temp;
                        while (overheight > pageheight)
                        {
                            gheight_hunit = gheight_hunit - pageheight;
                            gheight_hunit_temp = gheight_hunit + gtop_bottommargin;
                            tableww_temp = tableww + leftmar;
                            overheight = gheight_hunit_temp - tableww_temp;
                        }
                    }
                }



                // chums is the height still to add, and the ratio is (table height + chums) /
                // table height. With target 171368, table 150000 and no margins, chums is 21368
                // and the ratio 1.14245.
                int chums = gheight_hunit + gtop_bottommargin - tableww - leftmar;


                this.set_treat_char(false, "", axHwpCtrl);


                float allww = (float)Math.Round((double)(chums + tableww) / (double)tableww, 5);
                if (allww == 1.00)
                {
                    if (savefile != "")
                    {
                        axHwpCtrl.SaveAs(savefile);
                    }
                    if (reopen && savefile != "")
                    {
                        axHwpCtrl.Open(savefile);
                    }
                    return "";
                }


                string copyfile = get_copyfilename("ttablefixfile2.hml", "bin");
                axHwpCtrl.SaveAs(copyfile, "HWPML2X", "lock:FALSE");



                xdo.Load(copyfile);

                string mmrr_att = "Height";

                string ssss = "//CELL[@" + mmrr_att + "]";

                foreach (XmlNode td in xdo.SelectNodes(ssss))
                {

                    try
                    {
                        int valuegg = (int)Math.Round(int.Parse(td.Attributes[mmrr_att].Value) * allww);
                        td.Attributes[mmrr_att].Value = valuegg.ToString();
                    }
                    catch
                    {
                    }
                }

                // The file is written by xdo.Save and then overwritten with OuterXml through
                // StreamWriter; the second write is what the control opens.
                xdo.Save(copyfile);
                StreamWriter sr1m = new StreamWriter(copyfile);
                sr1m.Write(xdo.OuterXml);
                sr1m.Close();

                axHwpCtrl.Open(copyfile);
                //높이,외여백 구하기

                int[] cat = this.get_table_height(sttt, axHwpCtrl);

                // After reopening, the table is measured again and whatever difference remains is
                // added to every first-row cell spanning one row; a remainder of 3 adds 3 units to
                // each such cell.
                chums = gheight_hunit + gtop_bottommargin - cat[0] - leftmar;
                if (chums != 0)
                {
                    axHwpCtrl.SaveAs(copyfile, "HWPML2X", "lock:FALSE");
                    axHwpCtrl.Clear(1);
                    xdo.Load(copyfile);

                    ssss = "//CELL[@RowAddr=\"0\" and @RowSpan=\"1\"]";
                    foreach (XmlNode td in xdo.SelectNodes(ssss))
                    {

                        int valuegg = int.Parse(td.Attributes["Height"].Value) + chums;
                        td.Attributes["Height"].Value = valuegg.ToString();

                    }

                    xdo.Save(copyfile);

                    StreamWriter sr1mm = new StreamWriter(copyfile);
                    sr1mm.Write(xdo.OuterXml);
                    sr1mm.Close();

                    axHwpCtrl.Open(copyfile);
                }

                if (savefile != "")
                {
                    axHwpCtrl.SaveAs(savefile);
                }
                if (reopen && savefile != "")
                {
                    axHwpCtrl.Open(savefile);
                }


                return copyfile;
            }
            catch
            {
                return "";
            }

        }


        //필드의 높이와 가로를 반환(field:fieldname)하는 함수
        private int[] get_table_height(string fieldname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Returns the table height and the sum of its outside top and bottom margins, with
            // TreatAsChar on only while reading.
            axHwpCtrl.MoveToField(fieldname);

            this.set_treat_char(true, "", axHwpCtrl);
            HWPCONTROLLib.DHwpAction act11 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
            HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act11.CreateSet();
            act11.GetDefault(set1);

            int tableww = int.Parse(((object)set1.Item("Height")).ToString());
            int rightmarm = int.Parse(((object)set1.Item("OutsideMarginTop")).ToString()) + int.Parse(((object)set1.Item("OutsideMarginBottom")).ToString());

            this.set_treat_char(false, "", axHwpCtrl);

            return new int[] { tableww, rightmarm };

        }


        //복사한 파일 이름 만들어 주기
        private string get_copyfilename(string fromfile, string dir)
        {
            // Returns dir\\fromfile when free, otherwise appends a number after the extension:
            // "bin\\ttablefixfile.hml0", "…hml1" and so on up to 8999, and "" when all are taken.
            // The folder is created if missing.
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            if (!System.IO.File.Exists(dir + "\\" + fromfile))
            {
                return dir + "\\" + fromfile;
            }
            string freqtt = fromfile;
            for (int i = 0; i < 9000; i++)
            {
                freqtt = dir + "\\" + fromfile + i.ToString();
                if (!System.IO.File.Exists(freqtt))
                {
                    return freqtt;
                }
            }
            return "";
        }
        /// <summary>
        /// Like get_copyfilename, but the number goes before the extension: "a.hml" becomes
        /// "a0.hml", "a1.hml" and so on.
        /// </summary>
        private string get_copyfilename2(string fromfile, string dir)
        {
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            if (!System.IO.File.Exists(dir + "\\" + fromfile))
            {
                return dir + "\\" + fromfile;
            }
            string freqtt = Path.GetFileNameWithoutExtension(fromfile);
            string ffe = Path.GetExtension(fromfile);
            for (int i = 0; i < 9000; i++)
            {
                string candidate = dir + "\\" + freqtt + i.ToString() + ffe;
                if (!System.IO.File.Exists(candidate))
                {
                    return candidate;
                }
            }
            return "";
        }



        //표를 문자처럼 취급한다.
        private void set_treat_char(bool treatchar)
        {
            // No field is given, so the table at the caret is changed.
            this.set_treat_char(treatchar, "");
        }

        private void set_treat_char(bool treatchar, string field)
        {
            this.set_treat_char(treatchar, field, axHwpCtrl1);
        }


        //표를 문자처럼 취급한다.
        private void set_treat_char(bool treatchar, string field, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Sets TreatAsChar on the table at the caret, after moving to field when one is given;
            // failures are ignored and leave the table as it was.
            try
            {
                if (field != "")
                {
                    axHwpCtrl.MoveToField(field);
                }
                HWPCONTROLLib.DHwpAction act11 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TablePropertyDialog");
                HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act11.CreateSet();
                act11.GetDefault(set1);
                int qws = 0;
                if (treatchar)
                {
                    qws = 1;
                }
                set1.SetItem("TreatAsChar", qws);
                act11.Execute(set1);
            }
            catch
            {
            } 
        }

        //종이의 사용할 수 있는 크기 구하기
        //hwpunit( 283.465=1mm 283.465 hwpunit) hwp unit은 한글프로그램에서 쓰는 단위
        //종이 크기 BASE:595.28X841.89(A4)
        private int get_pageheight_useful(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Usable page height in HWP units: paper height (paper width when Landscape is not 0)
            // minus top and bottom margins, minus the gutter only when GutterType is 2. A4
            // portrait with 15 mm margins gives 84188 − 4252 − 4252 = 75684.
            HWPCONTROLLib.DHwpAction act1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
            act1.GetDefault(set1);

            HWPCONTROLLib.DHwpParameterSet setpagedef = (HWPCONTROLLib.DHwpParameterSet)set1.Item("PageDef");
            string tops = ((object)setpagedef.Item("TopMargin")).ToString();
            string bottoms = ((object)setpagedef.Item("BottomMargin")).ToString();
            string xws = ((object)setpagedef.Item("PaperWidth")).ToString();
            string yws = ((object)setpagedef.Item("PaperHeight")).ToString();
            string hds = ((object)setpagedef.Item("HeaderLen")).ToString();
            string tas = ((object)setpagedef.Item("FooterLen")).ToString();
            string ld = ((object)setpagedef.Item("Landscape")).ToString();
            string jh = ((object)setpagedef.Item("GutterLen")).ToString();
            string jt = ((object)setpagedef.Item("GutterType")).ToString();

            int rs = 0;

            if (ld == "0")
            {
                rs = int.Parse(yws);
            }
            else
            {
                rs = int.Parse(xws);
            }
            rs = rs - (int.Parse(tops)) - (int.Parse(bottoms));
            if (jt == "2" && jh != "0")
            {
                rs = rs - int.Parse(jh);
            }
            return rs;
        }

        //용지의 여백을 만드는 프로그램

        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left_mm, string right_mm,
            string top_mm, string bottom_mm, string head_mm, string tail_mm)
        {
            // String front end: "" becomes -1, which the full version treats as leave unchanged,
            // and gutter, orientation, paper size and gutter type are all left unchanged.
            // Non-numeric text makes int.Parse throw to the caller.
            int ll = -1;
            if (left_mm != "")
            {
                ll = int.Parse(left_mm);
            }
            int rr = -1;
            if (right_mm != "")
            {
                rr = int.Parse(right_mm);
            }
            int tt = -1;
            if (top_mm != "")
            {
                tt = int.Parse(top_mm);
            }
            int bb = -1;
            if (bottom_mm != "")
            {
                bb = int.Parse(bottom_mm);
            }
            int hh = -1;
            if (head_mm != "")
            {
                hh = int.Parse(head_mm);
            }
            int aa = -1;
            if (tail_mm != "")
            {
                aa = int.Parse(tail_mm);
            }

            int jj = -1;
            int jj2 = -1;
            int jj3 = -1;
            int jj4 = -1;
            int jj5 = -1;
            return this.set_page_blank(axHwpCtrl,
                ll, rr, tt, bb, hh, aa, jj, jj2, jj3, jj4, jj5);
        }
        /// <summary>
        /// Same conversion for all eleven settings; Landscape_mm is an orientation flag and
        /// GutterType a type code, not lengths.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left_mm, string right_mm,
            string top_mm, string bottom_mm, string head_mm, string tail_mm,
            string jabon_mm, string Landscape_mm, string PaperWidth_mm, string PaperHeight_mm, string GutterType)
        {
            int ll = -1;
            if (left_mm != "")
            {
                ll = int.Parse(left_mm);
            }
            int rr = -1;
            if (right_mm != "")
            {
                rr = int.Parse(right_mm);
            }
            int tt = -1;
            if (top_mm != "")
            {
                tt = int.Parse(top_mm);
            }
            int bb = -1;
            if (bottom_mm != "")
            {
                bb = int.Parse(bottom_mm);
            }
            int hh = -1;
            if (head_mm != "")
            {
                hh = int.Parse(head_mm);
            }
            int aa = -1;
            if (tail_mm != "")
            {
                aa = int.Parse(tail_mm);
            }
            int jj = -1;
            if (jabon_mm != "")
            {
                jj = int.Parse(jabon_mm);
            }

            int jj2 = -1;
            if (Landscape_mm != "")
            {
                jj2 = int.Parse(Landscape_mm);
            }
            int jj3 = -1;
            if (PaperWidth_mm != "")
            {
                jj3 = int.Parse(PaperWidth_mm);
            }
            int jj4 = -1;
            if (PaperHeight_mm != "")
            {
                jj4 = int.Parse(PaperHeight_mm);
            }
            int jj5 = -1;
            if (GutterType != "")
            {
                jj5 = int.Parse(GutterType);
            }
            return this.set_page_blank(axHwpCtrl,
                ll, rr, tt, bb, hh, aa, jj, jj2, jj3, jj4, jj5);
        }

        //gutter는 사용하지 않음
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm,
            int top_mm, int bottom_mm, int head_mm, int tail_mm)
        {
            // Margins only; gutter length, orientation and paper size stay at -1, and gutter type
            // too.
            int jj = -1;
            int jj2 = -1;
            int jj3 = -1;
            int jj4 = -1;

            return this.set_page_blank(axHwpCtrl,
                left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm,
                jj, jj2, jj3, jj4, -1);
        }
        /// <summary>
        /// ApplyTo 3 is the scope used by each set_page_blank overload that takes no apply
        /// argument.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm,
            int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm, int GutterType)
        {
            return this.set_page_blank(axHwpCtrl, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm,
                jabon_mm, Landscape, PaperWidth_mm, PaperHeight_mm, GutterType, 3);
        }

        /// <summary>
        /// Writes page settings given in millimetres onto the PageDef item set. Values below 0 are
        /// skipped and Landscape is set only for 0 or 1. Paper width and height below 10000 are
        /// taken as millimetres and converted, larger values as HWP units already: 210 becomes
        /// 59528, while 59528 passes through.
        /// </summary>
        public bool set_page_blank(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left_mm, int right_mm,
            int top_mm, int bottom_mm, int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm, int GutterType, int apply)
        {
            HWPCONTROLLib.DHwpAction act1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
            act1.GetDefault(set1);
            set1.SetItem("ApplyTo", apply);
            HWPCONTROLLib.DHwpParameterSet setpagedef = (HWPCONTROLLib.DHwpParameterSet)set1.CreateItemSet("PageDef", "PageDef");
            if (left_mm >= 0)
            {
                setpagedef.SetItem("LeftMargin", conv_mm_to_hunit(left_mm));
            }
            if (right_mm >= 0)
            {
                setpagedef.SetItem("RightMargin", conv_mm_to_hunit(right_mm));
            }
            if (top_mm >= 0)
            {
                setpagedef.SetItem("TopMargin", conv_mm_to_hunit(top_mm));
            }
            if (bottom_mm >= 0)
            {
                setpagedef.SetItem("BottomMargin", conv_mm_to_hunit(bottom_mm));
            }
            if (head_mm >= 0)
            {
                setpagedef.SetItem("HeaderLen", conv_mm_to_hunit(head_mm));
            }
            if (tail_mm >= 0)
            {
                setpagedef.SetItem("FooterLen", conv_mm_to_hunit(tail_mm));
            }
            if (jabon_mm >= 0)
            {
                setpagedef.SetItem("GutterLen", conv_mm_to_hunit(jabon_mm));
            }
            if (Landscape == 0 || Landscape == 1)
            {
                setpagedef.SetItem("Landscape", Landscape);
            }
            if (PaperWidth_mm >= 0)
            {
                if (PaperWidth_mm < 10000)
                {
                    setpagedef.SetItem("PaperWidth", conv_mm_to_hunit(PaperWidth_mm));
                }
                else
                {
                    setpagedef.SetItem("PaperWidth", PaperWidth_mm);
                }
            }
            if (PaperHeight_mm >= 0)
            {
                if (PaperHeight_mm < 10000)
                {
                    setpagedef.SetItem("PaperHeight", conv_mm_to_hunit(PaperHeight_mm));
                }
                else
                {
                    setpagedef.SetItem("PaperHeight", PaperHeight_mm);
                }
            }
            if (GutterType >= 0)
            {
                setpagedef.SetItem("GutterType", GutterType);
            }
            act1.Execute(set1);

            return true;
        }

        public bool set_page_blank_tofile(string tofile, int left_mm, int right_mm, int top_mm, int bottom_mm,
            int head_mm, int tail_mm, int jabon_mm, int Landscape, paper_size papersize, int GutterType, bool adj_tablewidth)
        {
            // The paper_size table gives values above 10000, so the full version passes them on
            // without conversion. Every declared enum member has an entry; only an undeclared cast
            // value gives "" and makes int.Parse throw outside the try.
            string[] arr = this.get_default_papersize(papersize).Split('_');
            int paper_width = int.Parse(arr[0]);
            int paper_height = int.Parse(arr[1]);
            return this.set_page_blank_tofile(tofile, left_mm, right_mm, top_mm, bottom_mm, head_mm, tail_mm, jabon_mm,
                Landscape, paper_width, paper_height, GutterType, adj_tablewidth);

        }
        /// <summary>
        /// Opens tofile into axHwpCtrl1, applies the settings, then either fits table widths and
        /// saves to tofile, reopening it, or simply saves. Returns false on any exception.
        /// </summary>
        public bool set_page_blank_tofile(string tofile, int left_mm, int right_mm, int top_mm, int bottom_mm,
          int head_mm, int tail_mm, int jabon_mm, int Landscape, int PaperWidth_mm, int PaperHeight_mm, int GutterType, bool adj_tablewidth)
        {
            try
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", this.modulename);
                axHwpCtrl1.Open(tofile);
                this.set_page_blank(axHwpCtrl1, left_mm, right_mm,
                    top_mm, bottom_mm, head_mm, tail_mm, jabon_mm,
                    Landscape, PaperWidth_mm, PaperHeight_mm, GutterType, 3);

                if (adj_tablewidth)
                {
                    this.set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, true);
                }
                else
                {
                    axHwpCtrl1.Save();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }



        //높이는 무시된다. - page형식 만드는 함수
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left, int right,
            int top, int bottom, int head, int tail, int jabon, int Landscape, int PaperWidth, int PaperHeight, int GutterType)
        {
            // Values are already in HWP units; -1 leaves a setting unchanged and Landscape is set
            // only for 0 or 1.
            return this.set_page_blank_hunit(axHwpCtrl, left, right, top, bottom, head, tail,
                jabon, Landscape, PaperWidth, PaperHeight, GutterType, 3);
        }
        //a4 page형식 만들기
        public bool set_page_blank_hunit(string tofile, string left, string right, string top, string bottom,
            string head, string tail, string jabon, string Landscape, string PaperWidth, string PaperHeight, string GutterType)
        {
            // Opens tofile into axHwpCtrl1 before parsing, so a non-numeric string throws to the
            // caller with the file already open.
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", this.modulename);
            axHwpCtrl1.Open(tofile);

            return this.set_page_blank_hunit(axHwpCtrl1,
                int.Parse(left), int.Parse(right),
                int.Parse(top), int.Parse(bottom), int.Parse(head), int.Parse(tail),
                int.Parse(jabon), int.Parse(Landscape), int.Parse(PaperWidth), int.Parse(PaperHeight),
                int.Parse(GutterType), 3);
        }

        //page 형식 만들기
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string left, string right,
            string top, string bottom, string head, string tail,
            string jabon, string Landscape, string PaperWidth, string PaperHeight, string GutterType)
        {
            // Parses all eleven strings with int.Parse; the order matches the list
            // get_page_blank_info returns.
            return this.set_page_blank_hunit(axHwpCtrl, int.Parse(left), int.Parse(right),
                int.Parse(top), int.Parse(bottom), int.Parse(head), int.Parse(tail),
                int.Parse(jabon), int.Parse(Landscape), int.Parse(PaperWidth), int.Parse(PaperHeight),
                int.Parse(GutterType), 3);
        }

        /// <summary>
        /// Same as the millimetre version but writes every value unconverted.
        /// </summary>
        public bool set_page_blank_hunit(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, int left, int right,
            int top, int bottom, int head, int tail, int jabon, int Landscape, int PaperWidth, int PaperHeight
            , int GutterType, int apply)
        {
            HWPCONTROLLib.DHwpAction act1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
            act1.GetDefault(set1);
            set1.SetItem("ApplyTo", apply);
            HWPCONTROLLib.DHwpParameterSet setpagedef = (HWPCONTROLLib.DHwpParameterSet)set1.CreateItemSet("PageDef", "PageDef");
            if (left >= 0)
            {
                setpagedef.SetItem("LeftMargin", left);
            }
            if (right >= 0)
            {
                setpagedef.SetItem("RightMargin", right);
            }
            if (top >= 0)
            {
                setpagedef.SetItem("TopMargin", top);
            }
            if (bottom >= 0)
            {
                setpagedef.SetItem("BottomMargin", bottom);
            }
            if (head >= 0)
            {
                setpagedef.SetItem("HeaderLen", head);
            }
            if (tail >= 0)
            {
                setpagedef.SetItem("FooterLen", tail);
            }
            if (jabon >= 0)
            {
                setpagedef.SetItem("GutterLen", jabon);
            }
            if (Landscape == 0 || Landscape == 1)
            {
                setpagedef.SetItem("Landscape", Landscape);
            }
            if (PaperWidth >= 0)
            {
                setpagedef.SetItem("PaperWidth", PaperWidth);
            }
            if (PaperHeight >= 0)
            {
                setpagedef.SetItem("PaperHeight", PaperHeight);
            }
            if (GutterType >= 0)
            {
                setpagedef.SetItem("GutterType", GutterType);
            }
            act1.Execute(set1);

            return true;
        }

        /// <summary>
        /// Copies the page settings of fromfile to tofile: fromfile is opened into axHwpCtrl1 and
        /// read, then tofile is opened in its place, set up, width-fitted or saved, and the control
        /// is cleared. List indexes 0 to 10 line up with the parameters of set_page_blank_hunit.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile, string tofile, bool adj_tablewidth)
        {
            try
            {
                List<string> infos = this.get_page_blank_info(fromfile);
                this.set_page_blank_hunit(tofile, infos[0], infos[1], infos[2], infos[3], infos[4], infos[5],
                    infos[6], infos[7], infos[8], infos[9], infos[10]);

                if (adj_tablewidth)
                {
                    this.set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tofile, false);
                }
                else
                {
                    axHwpCtrl1.Save(false);
                }
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Reads fromfile once and applies the same settings to each file in turn, clearing the
        /// control only after the last one.
        /// </summary>
        public bool set_page_blank_from_file(string fromfile, List<string> tofile, bool adj_tablewidth)
        {
            try
            {
                List<string> infos = this.get_page_blank_info(fromfile);
                foreach (string tfile in tofile)
                {
                    this.set_page_blank_hunit(tfile, infos[0], infos[1], infos[2], infos[3], infos[4], infos[5],
                        infos[6], infos[7], infos[8], infos[9], infos[10]);

                    if (adj_tablewidth)
                    {
                        this.set_tablewidth_to_pagewidth_allcell_usingxml(false, "", tfile, false);
                    }
                    else
                    {
                        axHwpCtrl1.Save(false);
                    }
                }
                axHwpCtrl1.Clear(1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        //fromfile의 page폼을 axHwpCtrl1에 넣는다.
        public bool set_page_blank_from_file(string fromfile)
        {
            return this.set_page_blank_from_file(axHwpCtrl1, fromfile);
        }
        //fromfile의 page폼을  axHwpCtrl에 넣는다.
        public bool set_page_blank_from_file(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string fromfile)
        {
            // Reads the page values of fromfile through a simple_hy.Form1 instance, disposes that
            // instance and applies entries 0 to 10 positionally to axHwpCtrl, whose document stays
            // open. Returns false for an empty name or any exception.
            if (fromfile == "")
            {
                return false;
            }
            try
            {
                simple_hy.Form1 fff4 = new simple_hy.Form1();
                List<string> nnn = fff4.get_page_blank_info(fromfile);
                fff4.Dispose();
                this.set_page_blank_hunit(axHwpCtrl,
                    nnn[0], nnn[1], nnn[2], nnn[3], nnn[4], nnn[5], nnn[6], nnn[7],
                    nnn[8], nnn[9], nnn[10]);

                return true;
            }
            catch
            {
                return false;
            }
        }
        //fromfile의 page폼 정보를 가져온다.
        public List<string> get_page_blank_info(string fromfile)
        {
            // An empty name reads the document already in axHwpCtrl1; otherwise fromfile is opened
            // first and replaces it.
            if (fromfile != "")
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", this.modulename);
                axHwpCtrl1.Open(fromfile);
            }
            return this.get_page_blank_info(axHwpCtrl1);
        }
        //a4 page형식 얻어오기
        public List<string> get_page_blank_info(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Returns eleven strings in this order: left, right, top, bottom, header, footer,
            // gutter length, landscape flag, paper width, paper height, gutter type. The list
            // grows past its initial capacity of ten.
            List<string> sts = new List<string>(10);
            HWPCONTROLLib.DHwpAction act1 = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            HWPCONTROLLib.DHwpParameterSet set1 = (HWPCONTROLLib.DHwpParameterSet)act1.CreateSet();
            act1.GetDefault(set1);
            HWPCONTROLLib.DHwpParameterSet setpagedef = (HWPCONTROLLib.DHwpParameterSet)set1.Item("PageDef");
            string left = ((object)setpagedef.Item("LeftMargin")).ToString();
            string right = ((object)setpagedef.Item("RightMargin")).ToString();
            string top = ((object)setpagedef.Item("TopMargin")).ToString();
            string bottom = ((object)setpagedef.Item("BottomMargin")).ToString();
            string head = ((object)setpagedef.Item("HeaderLen")).ToString();
            string tail = ((object)setpagedef.Item("FooterLen")).ToString();
            string jabon = ((object)setpagedef.Item("GutterLen")).ToString();
            string landscape = ((object)setpagedef.Item("Landscape")).ToString();
            string paperwidth = ((object)setpagedef.Item("PaperWidth")).ToString();
            string paperheight = ((object)setpagedef.Item("PaperHeight")).ToString();
            string gutter = ((object)setpagedef.Item("GutterType")).ToString();
            sts.Add(left);
            sts.Add(right);
            sts.Add(top);
            sts.Add(bottom);
            sts.Add(head);
            sts.Add(tail);
            sts.Add(jabon);
            sts.Add(landscape);
            sts.Add(paperwidth);
            sts.Add(paperheight);
            sts.Add(gutter);
            return sts;
        }

        //총합계가 total인 합꼴임 -> biyulvalue[0],comedb[0]+ biyulvalue[1],comedb[1] +이런형태
        public List<int> conv_biyul(List<int> comedb, int totalvalue)
        {
            // Splits totalvalue in proportion to comedb and gives the last entry what rounding
            // left over, so the parts add up to totalvalue exactly: [1,1,1] and 100 give 33, 33,
            // 34. A single entry gets the whole total; two or more entries summing to 0 make the
            // ratio NaN, and Convert.ToInt32 throws.
            List<int> biyulvalue = new List<int>();
            if (comedb == null || comedb.Count == 0)
            {
                return biyulvalue;
            }
            int ddd = comedb.Count;
            double sum = 0;
            for (int i = 0; i < ddd; i++)
            {
                sum += comedb[i];
            }
            int mm = 0;
            for (int i = 0; i < ddd - 1; i++)
            {
                int kkk = Convert.ToInt32(Math.Round((((double)comedb[i]) / sum) * ((double)totalvalue)));
                biyulvalue.Add(kkk);
                mm += kkk;
            }
            //마지막 것은 나머지를 넣기
            int rrr = totalvalue - mm;
            biyulvalue.Add(rrr);
            return biyulvalue;
        }

        //total을 noadds를 이용하여 빼고 noadd는 그대로 더한다. 
        public List<int> conv_biyul(List<int> comedb, int totalvalue, List<int> noadjidx)
        {
            // Entries whose index is in noadjidx keep their value; the rest share totalvalue minus
            // the fixed sum in proportion, and the rounding difference goes to entry 0 even when
            // entry 0 is fixed. [10,1,1,1], total 20, fixed {0}: the other three share 10 as 3, 3,
            // 3, the sum is 19, and entry 0 becomes 11.
            List<int> biyulvalue = new List<int>();
            if (comedb == null || comedb.Count == 0)
            {
                return biyulvalue;
            }
            if (noadjidx == null || noadjidx.Count == 0)
            {
                return this.conv_biyul(comedb, totalvalue);
            }

            int ddd = comedb.Count;
            double sum = 0;
            double noadd_sum = 0;
            for (int i = 0; i < ddd; i++)
            {
                if (noadjidx.Contains(i))
                {
                    noadd_sum += comedb[i];
                }
                else
                {
                    sum += comedb[i];
                }
            }
            double modifedsum = totalvalue - noadd_sum;
            int mm = 0;
            for (int i = 0; i < ddd; i++)
            {
                int kkk = 0;
                if (noadjidx.Contains(i))
                {
                    kkk = comedb[i];
                }
                else
                {
                    kkk = Convert.ToInt32(Math.Round((((double)comedb[i]) / sum) * ((double)modifedsum)));
                }
                biyulvalue.Add(kkk);
                mm += kkk;
            }
            //나머지는 첫 번째 것에 더하기
            int rrr = totalvalue - mm;
            if (rrr != 0)
            {
                int ppp = biyulvalue[0] + rrr;
                biyulvalue[0] = ppp;
            }
            return biyulvalue;
        }



        /// <summary>
        /// 283.465 HWP units per millimetre, rounded to the nearest unit: 10 mm gives 2835, 210 mm
        /// gives 59528.
        /// </summary>
        public int conv_mm_to_hunit(int mm)
        {
            return Convert.ToInt32(Math.Round((283.4650 * mm)));
        }

        //종이의 사이즈를 반환한다.
        public string get_default_papersize(paper_size papersize)
        {
            // Paper sizes as "width_height" in HWP units, width smaller than height; A4 is 59528
            // by 84188, and an unlisted value returns "".
            if (papersize == paper_size.A4)
            {
                return "59528_84188";
            }
            else if (papersize == paper_size.A3)
            {
                return "84188_119052";
            }
            else if (papersize == paper_size.A5)
            {
                return "41976_59528";
            }
            else if (papersize == paper_size.A6)
            {
                return "29736_41976";
            }
            else if (papersize == paper_size.B4)
            {
                return "72852_103180";
            }
            else if (papersize == paper_size.B5)
            {
                return "51592_72852";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Declared with A3 first, so the underlying values run from A3 = 0 to B5 = 5.
        /// </summary>
        public enum paper_size
        {

            A3,
            A4,
            A5,
            A6,
            B4,
            B5,
        }
        //필드가 속한 셀의 셀 안 여백을 가운데로 오게 한다.
        private void set_cellinerMargin_center(string fieldname, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Sets the left inner margin of the cell at the field, or at the caret, to half the
            // cell width minus half the character height, with integer halves: width 10000 and
            // height 1000 give 5000 − 500 = 4500. If either value is missing the parse throws and
            // the cell is left unchanged.
            try
            {
                if (fieldname != "")
                {
                    axHwpCtrl.MoveToField(fieldname);
                }
                string wwww = "";
                string hhhh = "";
                HWPCONTROLLib.DHwpParameterSet ddd1, ddd2;
                ddd1 = (HWPCONTROLLib.DHwpParameterSet)
                    ((HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CellShape).Item("Cell");
                if (ddd1.ItemExist("Width"))
                {
                    wwww = ((object)ddd1.Item("Width")).ToString();
                }
                ddd2 = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CharShape;
                if (ddd2.ItemExist("Height"))
                {
                    hhhh = ((object)ddd2.Item("Height")).ToString();
                }

                int www = int.Parse(wwww);
                int hhh = int.Parse(hhhh);

                int nnn = ((int)(www / 2) - (int)(hhh / 2));

                var set1 = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CreateSet("Table");

                var set2 = (HWPCONTROLLib.DHwpParameterSet)set1.CreateItemSet("Cell", "Cell");

                set2.SetItem("MarginLeft", nnn);
                set2.SetItem("HasMargin", (int)1);
                axHwpCtrl.CellShape = set1;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows a modal message dialog placed from the top-level form's location and size; its
        /// result is not used, and the dialog is disposed afterwards.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 ff = new kjuclass.Form1((int)1, true, aa, "확 인", "아니오", "취소",
               kjuclass.Form1.poptext_aligion.CENTER)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10

            };
            DialogResult r1 = ff.ShowDialog();

            ff.Dispose();
        }
        /// <summary>
        /// Saves window position, size and maximized flag as DWORD values under RegSetting. A
        /// minimized window saves nothing, a failed position read falls back to 10,10, and any
        /// other error is ignored.
        /// </summary>
        private void save_regi()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            try
            {
                RegistryKey RK1 = Registry.CurrentUser.OpenSubKey(RegSetting, true);
                if (RK1 == null)
                {
                    RK1 = Registry.CurrentUser.CreateSubKey(RegSetting);
                }

                int pox = 10, poy = 10;
                try
                {

                    pox = this.Location.X;
                    poy = this.Location.Y;
                }
                catch
                {
                    pox = 10;
                    poy = 10;
                }
                RK1.SetValue("positionX", pox, RegistryValueKind.DWord);
                RK1.SetValue("positionY", poy, RegistryValueKind.DWord);
                RK1.SetValue("sizeX", this.Size.Width, RegistryValueKind.DWord);
                RK1.SetValue("sizeY", this.Size.Height, RegistryValueKind.DWord);
                if (this.WindowState == FormWindowState.Maximized)
                {
                    RK1.SetValue("max", 1, RegistryValueKind.DWord);
                }
                else
                {
                    RK1.SetValue("max", 0, RegistryValueKind.DWord);
                }
                RK1.Close();

            }
            catch
            {
            }
        }
        /// <summary>
        /// Restores the placement save_regi stored. Values of five or more characters are ignored,
        /// an X above 1000 or a Y above 600 becomes 10 (stored X 1200 gives 10), and the position
        /// is used only when it lies inside the primary screen; otherwise the form centres on its
        /// parent. Size is applied only between 100 and the screen size. Each value is read in its
        /// own try, so one bad entry does not block the others.
        /// </summary>
        private void load_regi()
        {
            RegistryKey RK1 = Registry.CurrentUser.OpenSubKey(RegSetting);
            if (RK1 != null)
            {
                int widd = Screen.PrimaryScreen.Bounds.Width;
                int hegg = Screen.PrimaryScreen.Bounds.Height;

                try
                {
                    int pox = 10, poy = 10;
                    String rk11 = RK1.GetValue("positionX").ToString();
                    String rk12 = RK1.GetValue("positionY").ToString();
                    if (rk11.Length < 5 && rk12.Length < 5)
                    {
                        pox = int.Parse(rk11);
                        poy = int.Parse(rk12);

                    }
                    if (pox > 1000)
                    {
                        pox = 10;
                    }
                    if (poy > 600)
                    {
                        poy = 10;
                    }
                    if (pox < widd && poy < hegg)
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(pox, poy);
                    }
                    else
                    {
                        this.StartPosition = FormStartPosition.CenterParent;
                    }
                }
                catch
                {
                }
                try
                {
                    String rk11 = RK1.GetValue("sizeX").ToString();
                    String rk12 = RK1.GetValue("sizeY").ToString();
                    int sizeX = this.Width, sizeY = this.Height;
                    if (rk11.Length < 5 && rk12.Length < 5)
                    {
                        sizeX = int.Parse(rk11);
                        sizeY = int.Parse(rk12);
                    }
                    if (sizeX < widd && sizeY < hegg && sizeX > 100 && sizeY > 100)
                    {
                        this.Size = new Size(sizeX, sizeY);
                    }
                }
                catch
                {
                }
                try
                {
                    int rk11 = (int)RK1.GetValue("max");
                    if (rk11 == 1)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                catch
                {
                }
                RK1.Close();
            }

        }
        private void pop_hwpForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Placement is saved before the prompt, so it is stored even when closing is then
            // cancelled.
            save_regi();


            // Yes writes the results to bname.mdb, saves the document and copies bname.mdb to the
            // user folder; if the results cannot be written, the form stays open. No copies the
            // user folder's bname.mdb back over the working one. Cancel keeps the form open.
            if (axHwpCtrl1.IsModified == 1 || nowchanged)
            {
                kjuclass.Form1 ff = new kjuclass.Form1((int)3, true,
                           "변경된 내용을 저장하시겠습니까? ", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.CENTER)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = kjuclass.Form1.image_selection.문서,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                    kju_X_move = -10
                };
                DialogResult r1 = ff.ShowDialog();
                if (r1 == DialogResult.Yes)
                {
                    if (!save_db(ee_nn))
                    {
                        show_popup_message("저장하지 못했습니다!", kjuclass.Form1.image_selection.셈);
                        e.Cancel = true;
                        ff.Dispose();
                        return;
                    }
                    // ee_changed tells the caller results were written; the document is saved only
                    // after the database update succeeded.
                    ee_changed = true;
                    nowchanged = false;
                    axHwpCtrl1.Save();
                    // The updated bname.mdb is copied over the one in the user folder.
                    copy_db_to_user("bname.mdb");
                }
                else if (r1 == DialogResult.No)
                {
                    // Restores bname.mdb from the copy in the user folder, replacing the working
                    // file.
                    copy_db_form_user("bname.mdb");
                    nowchanged = false;
                }
                else if (r1 == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                ff.Dispose();
            }
        }

        /// <summary>
        /// Saves without prompting, and only when the control or nowchanged reports a change; the
        /// steps match the Yes branch of the closing prompt.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (axHwpCtrl1.IsModified == 1 || nowchanged)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!save_db(ee_nn))
                {
                    Cursor.Current = Cursors.Default;
                    show_popup_message("저장하지 못했습니다!", kjuclass.Form1.image_selection.셈);
                    return;
                }
                ee_changed = true;
                nowchanged = false;
                axHwpCtrl1.Save();
                copy_db_to_user("bname.mdb");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Imports results from a chosen HWP file. The file is copied to bin\\suh_s_open.hwp and
        /// read on a separate, never-shown pop_hwpForm, so axHwpCtrl1 keeps its document. Cells
        /// below "##2_n" are then filled: empty imported text clears the cell, other text is
        /// written into the cell renamed "#$1_##2_n" plus the index.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            string filename = open_hwpfile();
            if (filename == "")
            {
                return;
            }

            string hhh = filename;
            string ttt_ccc = "";
            OleDbConnection Conn_suh_s = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suh_s.Open();
            var pppp = new pop_hwpForm();
            List<string>[] arr = pppp.get_suh_nn_fromfile(hhh, out ttt_ccc, this.ee_jundam, Conn_suh_s);
            pppp.Dispose();

            Conn_suh_s.Close();


            string bangoh = "##2_n";

            if (axHwpCtrl1.MoveToField(bangoh))
            {
                int ceg = namelist.Count;
                // The count is the smaller of names and imported rows: 25 names and 30 imported
                // rows fill 25 cells, and the walk also stops at the first cell not named "$$0".
                if (arr[1].Count < ceg)
                {
                    ceg = arr[1].Count;
                }
                for (int i = 0; i < ceg; i++)
                {
                    axHwpCtrl1.Run("TableLowerCell");
                    if (axHwpCtrl1.GetCurFieldName() != "$$0") break;
                    string ffg = arr[1][i];
                    if (ffg == "")
                    {
                        axHwpCtrl1.Run("DeleteLine");
                    }
                    else
                    {

                        string fname = "#$1_" + bangoh + i.ToString();
                        axHwpCtrl1.SetCurFieldName(fname);
                        axHwpCtrl1.PutFieldText(fname, ffg);
                    }
                    // Importing sets ee_changed but not nowchanged; the save prompt then depends
                    // on the control's own modified flag.
                    this.ee_changed = true;
                }
            }
        }
        /// <summary>
        /// Lets the user pick an .hwp file, copies it over bin\\suh_s_open.hwp and returns that
        /// relative path, or "" on cancel or failure. The current directory is saved first and
        /// restored in finally, because OpenFileDialog can change it and the relative paths used
        /// elsewhere depend on it.
        /// </summary>
        private string open_hwpfile()
        {
            string bb = "suh_s_open.hwp";

            string backdir = System.Environment.CurrentDirectory;

            try
            {
                string fff = System.IO.Directory.GetCurrentDirectory() + "\\";
                string gg;
                gg = inicls.IniControl.getIni(".\\usd.ini", "login", "user");
                string ggg = System.IO.Directory.GetCurrentDirectory() + "\\" + gg;
                string dirr = System.IO.Directory.GetCurrentDirectory() + "\\" + "bin";

                string dirrdt = System.IO.Directory.GetCurrentDirectory() + "\\" + "temp";

                OpenFileDialog ff = new OpenFileDialog();
                ff.Filter = "*.hwp|*.hwp";
                ff.Title = "수행평가 결과 파일 불러오기";
                if (ff.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(ff.FileName, dirr + "\\" + bb, true);


                }
                else
                {
                    bb = "";
                }
                ff.Dispose();



            }
            catch
            {
                show_popup_message("파일을 불러오는데 실패했습니다!", kjuclass.Form1.image_selection.셈);
                bb = "";
            }
            finally
            {
                System.Environment.CurrentDirectory = backdir;
            }
            if (bb == "")
                return "";
            else
                return "bin\\" + bb;
        }

        //user=경로 이름 ini파일에서 경로 로딩
        string userdir = "";
        //user에 db파일 백업
        private void copy_db_to_user(string dbname)
        {
            // userdir is read once from usd.ini (section login, key user) and cached; the working
            // bname.mdb in the current directory then overwrites the copy in that folder. Failures
            // are ignored.
            try
            {
                if(userdir == "")
                {
                    userdir = inicls.IniControl.getIni(@".\usd.ini", "login", "user");
                }

                string sourceFile = dbname;
                string dbdir = userdir + "\\" + dbname;
                File.Copy(sourceFile, dbdir, true);                
            }
            catch
            {        
            }            
        }
        //user로 부터 db파일 로딩
        private void copy_db_form_user(string dbname)
        {
            // Reverse copy using the same cached folder: the user folder's file overwrites the
            // working one. Failures are ignored, leaving the working file as it was.
            try
            {
                if (userdir == "")
                {
                    userdir = inicls.IniControl.getIni(@".\usd.ini", "login", "user");
                }


                string dbdir = userdir + "\\" + dbname;
                string sourceFile = dbname;
                File.Copy(dbdir, sourceFile, true);
            }
            catch
            {
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Opens the control's find-and-replace dialog.
            this.axHwpCtrl1.Run("HwpCtrlReplaceDlg");
        }

        private void button_gumsa_Click(object sender, EventArgs e)
        {
            // Runs the control's spelling check on the document.
            axHwpCtrl1.Run("SpellingCheck");
        }

        /// <summary>
        /// Suggests a file name from the semester, the table part of ee_nn and title part 1:
        /// semester "1", table "abc" and title part "x" give "수행평가_1학기_abc_x". When a name is
        /// chosen the document is saved there in HWP format with lock:FALSE, and focus returns to
        /// the editor.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string[] adat = ee_title.Split('レ');
            string[] azz = ee_nn.Split('レ');
            string filename = "수행평가" + "_" + ee_hakgi + "학기_" + azz[0] + "_" + adat[1];
            db_out_in.Form1 ffd = new db_out_in.Form1(1);
            string strname = ffd.save_file_dialoguebox_fix_64hangul(filename, "*.hwp|*.hwp", "HWP파일로 저장하기");
            if (strname != "")
            {
                axHwpCtrl1.SaveAs(strname, "HWP", "lock:FALSE");
            }
            ffd.Dispose();
            axHwpCtrl1.Focus();
        }
        /// <summary>
        /// Checked hides the names, unchecked writes them back.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                name_dodo(true);
            }
            else
            {
                name_dodo(false);
            }
        }
        private void name_dodo(bool hidename)
        {
            // Walks down from the "##2_m" heading through cells named "$$0", at most one per name.
            // Hiding clears each cell with DeleteLine; showing renames it "#$1_##2_m" plus the
            // index and writes the name at that index. The first cell with another name ends the
            // walk.
            string bangoh = "##2_m";

            if (axHwpCtrl1.MoveToField(bangoh))
            {
                for (int i = 0; i < namelist.Count; i++)
                {
                    axHwpCtrl1.Run("TableLowerCell");
                    if (axHwpCtrl1.GetCurFieldName() != "$$0") break;
                    if (hidename)
                    {
                        axHwpCtrl1.Run("DeleteLine");
                    }
                    else
                    {
                        string fname = "#$1_" + bangoh + i.ToString();
                        axHwpCtrl1.SetCurFieldName(fname);
                        axHwpCtrl1.PutFieldText(fname, this.namelist[i]);
                    }
                }
            }
        }
    }
}
