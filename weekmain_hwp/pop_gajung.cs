/*
 * Edits one week's text in an embedded HwpCtrl editor and writes it back into a document field and
 * the gajungtongsin table. At Load the page is made as wide as the target cell, font and paragraph
 * shapes come either from weektable.ini or from the document, and the week field's text is pulled
 * in; any initial lines not already present are then appended. At Shown a grid is filled with
 * notices or with example phrases from gajungexg.mdb, and double-clicking a row inserts it after a
 * bullet symbol. Rows already used in this week, or for example lists in any stored week, are
 * coloured orange. The editor's text is read and written only through the system clipboard, so
 * reads and saves replace whatever the user had copied. OK writes the text back through a helper
 * form and hands it to the caller in Ga, and the copy-week button writes the same text into other
 * chosen weeks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using HWPCONTROLLib;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.weekmain_hwp
{
    /// <summary>
    /// Pop-up editor for one week's home-newsletter text. It loads the week field from the
    /// timetable document into an embedded HwpCtrl, offers example and notice lists to insert, and
    /// writes the text back on OK or to other weeks.
    /// </summary>
    public class pop_gajung : Form
    {
        #region 변수선언

        private const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        /// <summary>
        /// Key under HKEY_CURRENT_USER where save_regi writes, and load_regi reads, the window
        /// position, size and maximized flag.
        /// </summary>
        private string RegSetting = @"Software\BelbeVel\SchoolMaster\2012\pop_gajung";
        /// <summary>
        /// Set true only in the Shown handler; until then set_oldload returns at once, so grid
        /// fills during Load and setup leave every row uncoloured.
        /// </summary>
        private bool stok = false;
        /// <summary>
        /// Holds the text handed back to the caller; button1_Click overwrites it with whatever
        /// save_gajungtong_hwp returned.
        /// </summary>
        private string ga = "";
        private bool ee_changed = false;     // 현재 파일(가정통신)의 내용을 변화 시킨 경우
        private TextBox clicktextbox;
        private Button selected_button;
        private Button[] exbt;
        /// <summary>
        /// These two are filled through the out parameters of get_gajung_cell_weidth, and only on
        /// the path that also sets applyyangsic to false; set_hwpctrl_ini applies them in place of
        /// the ini font settings.
        /// </summary>
        private HWPCONTROLLib.DHwpParameterSet pp_mundan = null;
        private HWPCONTROLLib.DHwpParameterSet pp_chair = null;

        /// <summary>
        /// An empty value makes both the OK save and the copy-week action skip writing anything to
        /// the document.
        /// </summary>
        private string ee_hwp_weekfield = "";
        private string ee_gajung_come = "";
        /// <summary>
        /// Lines in this string are appended after the week text loads, skipping any line the
        /// loaded text already contains.
        /// </summary>
        private string ee_input_nae = "";
        private string ee_clipboard_nae = "";
        private string ee_gonggi_school = "";
        private string ee_gonggi_hakyun = "";
        private string ee_gat = "";
        /// <summary>
        /// The four week lists are never read here; they are passed as the same instances to
        /// pop_copy_week.
        /// </summary>
        private List<string> ee_weeknae_1hak = new List<string>(); //가정통신 내용
        private List<string> ee_weeknae_2hak = new List<string>();
        private List<string> ee_tweeknum_1hak = new List<string>(); //교사가 지정한 주 번호
        private List<string> ee_tweeknum_2hak = new List<string>();

        /// <summary>
        /// Snapshot of the week text as first loaded, or of the fallback text; save_gajungtong_hwp
        /// compares the saved text against it to decide Ee_changed.
        /// </summary>
        private string gat_nae_first = "";
        /// <summary>
        /// Built by set_gonggi_come from the CRLF-separated notice strings; empty entries stay in
        /// the list and are only skipped when the grid is filled.
        /// </summary>
        private List<string> gong_school = new List<string>();
        private List<string> gong_hakyun = new List<string>();
        /// <summary>
        /// The defaults take effect only through the parameterless constructor, e.g. amonth "7"
        /// shows month-7 examples first and ayear "0" makes the queries match rows with ayear 0
        /// only, since "in (0, 0)".
        /// </summary>
        private string amonth = "7";
        private string ayear = "0";
        /// <summary>
        /// All stored week texts joined together, loaded once at Shown and used only to colour
        /// example rows orange.
        /// </summary>
        private string gajung_all = "";

        /// <summary>
        /// Symbol captions used to tell whether an item or a line already begins with a bullet;
        /// empty until the first double click.
        /// </summary>
        private List<string> giho = new List<string>();

        /// <summary>
        /// year_table.mdb holds the stored week texts read and updated here; gajungexg.mdb holds
        /// the example and category tables shown in the grid.
        /// </summary>
        private string ConStry = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        private string ConStrg = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gajungexg.mdb";

        /// <summary>
        /// Paper width in HWP units. It is replaced by the target cell's width when that can be
        /// read.
        /// </summary>
        private int hwp_width = 46845;
        /// <summary>
        /// Stays true unless get_ga_cell_width finds applyset "0"; chooses between ini font
        /// settings and the document's own shapes.
        /// </summary>
        private bool applyyangsic = true;  // 양식설정 적용여부

        #region 자판 흉내 내기			
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        static extern uint keybd_event(byte bVk, byte bScan, int dwFlags,
        int dwExtraInfo);

        #endregion

        #region 주관자

        /// <summary>
        /// With this constructor amonth stays "7" and ayear "0", so the first list is the month-7
        /// examples restricted to rows with ayear 0.
        /// </summary>
        public pop_gajung()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ayearr must be numeric, because the month and category queries pass it through
        /// int.Parse; monthh chooses the first month list and the month menu's offset.
        /// </summary>
        public pop_gajung(string monthh, string ayearr)  // month ; 현재 월
        {
            InitializeComponent();
            amonth = monthh;
            ayear = ayearr;
        }

        #endregion

        #region 주속성

        /// <summary>
        /// Read by the caller after DialogResult.Yes; at that point it holds the text returned by
        /// save_gajungtong_hwp.
        /// </summary>
        public string Ga
        {
            get { return ga; }
            set { ga = value; }
        }

        public string Ee_hwp_weekfield             // 이것은 한글에서 해당 주와 교시의 field
        {
            get { return ee_hwp_weekfield; }
            set { ee_hwp_weekfield = value; }
        }

        /// <summary>
        /// Text used when the week field in the document yields nothing.
        /// </summary>
        public string Ee_gajung_come
        {
            get { return ee_gajung_come; }
            set { ee_gajung_come = value; }
        }

        public string Ee_input_nae		// 클립보드가 있는 상태에서 초기값 입력
        {
            get { return ee_input_nae; }
            set { ee_input_nae = value; }
        }

        public string Ee_clipboard_nae		// 클립보드에서 받아온 내용
        {
            get { return ee_clipboard_nae; }
            set { ee_clipboard_nae = value; }
        }

        /// <summary>
        /// Notice lines separated by CRLF.
        /// </summary>
        public string Ee_gonggi_school
        {
            get { return ee_gonggi_school; }
            set { ee_gonggi_school = value; }
        }

        /// <summary>
        /// Same CRLF-separated format as Ee_gonggi_school, for the second notice list.
        /// </summary>
        public string Ee_gonggi_hakyun
        {
            get { return ee_gonggi_hakyun; }
            set { ee_gonggi_hakyun = value; }
        }

        /// <summary>
        /// Only save_gajungtong_hwp raises this; nothing here clears it, so a true value set by the
        /// caller survives.
        /// </summary>
        public bool Ee_changed
        {
            get { return ee_changed; }
            set { ee_changed = value; }
        }

        /// <summary>
        /// Set to the helper's Ee_dbpath after a save.
        /// </summary>
        public string Ee_gat
        {
            get { return ee_gat; }
            set { ee_gat = value; }
        }

        /// <summary>
        /// The four lists below are handed to pop_copy_week as the same instances, so any change it
        /// makes to them is visible to this form's caller.
        /// </summary>
        public List<string> Ee_weeknae_1hak
        {
            get { return ee_weeknae_1hak; }
            set { ee_weeknae_1hak = value; }
        }


        public List<string> Ee_weeknae_2hak
        {
            get { return ee_weeknae_2hak; }
            set { ee_weeknae_2hak = value; }
        }


        public List<string> Ee_tweeknum_1hak
        {
            get { return ee_tweeknum_1hak; }
            set { ee_tweeknum_1hak = value; }
        }


        public List<string> Ee_tweeknum_2hak
        {
            get { return ee_tweeknum_2hak; }
            set { ee_tweeknum_2hak = value; }
        }

        #endregion

        #endregion



        /// <summary>
        /// The saved text is left in Ga, and Yes tells the caller to read it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Saving happens before the result is set, so by the time the caller sees Yes the week
            // field has been written and Ga holds the saved text.
            ga = save_gajungtong_hwp();
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Concatenates the trimmed text of every stored week with no separator. Used only for the
        /// orange "already used" check.
        /// </summary>
        private void load_gajungtongsin_all()
        {
            // 20000 is only an initial capacity; the builder grows as needed.
            StringBuilder sb = new StringBuilder(20000);

            OleDbConnection oledbCon = new OleDbConnection(ConStry);
            oledbCon.Open();
            OleDbCommand cmd1 = new OleDbCommand("Select naeyoung, hakgi, aweekt From gajungtongsin", oledbCon);
            OleDbDataReader reader1 = cmd1.ExecuteReader();
            // Each row's naeyoung is trimmed and appended in reader order; an empty table leaves
            // gajung_all as "".
            while (reader1.Read())
            {
                sb.Append(reader1[0].ToString().Trim());
            }
            reader1.Close();
            oledbCon.Close();

            gajung_all = sb.ToString();
        }


        /// <summary>
        /// Shared by all symbol buttons. It inserts the button's caption at the caret.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            // Every symbol button is wired to this handler, so the clicked button's caption is the
            // text inserted.
            Button bt = (Button)sender;
            DHwpAction act1 = (DHwpAction)axHwpCtrl1.CreateAction("InsertText");
            DHwpParameterSet p1 = (DHwpParameterSet)act1.CreateSet();
            p1.SetItem("Text", bt.Text);
            act1.Execute(p1);

        }

        private void textBox_gajung1_TextChanged(object sender, EventArgs e)
        {
            clicktextbox = (TextBox)sender;
        }

        private void pop_gajung_Load(object sender, EventArgs e)
        {
            // Placement is read during Load, before the form is first shown, so the StartPosition
            // and Location set by load_regi take effect; set_hwpctrl_ini then sets up the page and
            // loads the week text.
            load_regi();
            set_hwpctrl_ini();

        }

        private void pop_gajung_Shown(object sender, EventArgs e)
        {
            // The notice strings must be split into lists before set_exbutton_array, which may
            // fill the grid from gong_school or gong_hakyun.
            set_gonggi_come();
            load_gajungtongsin_all();
            set_exbutton_array();
            // stok stays false until selected_button exists and the document is loaded, because
            // the grid loads inside set_exbutton_array call set_oldload. The explicit call
            // afterwards does the first colouring, and it needs gajung_all loaded just before.
            stok = true;
            set_oldload();
            for (int i = 0; i < 7; i++)
                axHwpCtrl1.Run("MoveScrollUp");  // 커서를 첫줄로 이동
        }

        private void pop_gajung_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Placement is saved before the editor is cleared.
            save_regi();
            axHwpCtrl1.Clear(1);
        }

        private void set_gonggi_come()
        {
            // An empty notice string leaves its list empty, so the matching grid shows no rows.
            if (ee_gonggi_school != "")
            {
                // CRLF is turned into one separator character so that Split can take a char. An
                // entry that itself contains that character would be split too. Empty entries are
                // skipped when the grid is filled.
                string[] bicau = ee_gonggi_school.Replace("\r\n", "レ").Split('レ');
                gong_school = new List<string>(bicau);
            }
            if (ee_gonggi_hakyun != "")
            {
                string[] bicau = ee_gonggi_hakyun.Replace("\r\n", "レ").Split('レ');
                gong_hakyun = new List<string>(bicau);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // giho must be filled before it is consulted below; add_giho does the work only on the
            // first call.
            add_giho();
            string aa = hwp_get_gajungtong();

            // The text is read before the bounds check so that giho is filled and the clipboard
            // copy happens on every double click. Column 2 holds the remark column and is never
            // inserted.
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.ColumnIndex == 2)
                return;

            string cc = dataGridView1[e.ColumnIndex, e.RowIndex].FormattedValue.ToString();
            // Contains matches anywhere in the week text, so an item that already occurs as part
            // of a longer line is also not inserted again.
            if (cc == null || cc == "" || aa.Contains(cc))
                return;

            // Items that already start with a symbol get no bullet. Otherwise the symbol that
            // starts the current last line is reused, falling back to "◈ ".
            string bb = "◈ ";

            // cc has at least one character here, so indexing [0] does not throw; an item starting
            // with one of the symbols is inserted without a new bullet.
            if (giho.Contains((cc)[0].ToString()))
                bb = "";
            else if (aa != "")
            {
                try
                {
                    // Trim removes trailing breaks so the last non-empty line is examined, e.g. "◆
                    // 가\r\n★ 나\r\n" gives the last line "★ 나" and bb becomes "★ ".
                    string[] line = aa.Trim().Split('\n');
                    if (line.Length > 0)
                    {
                        string last_string = line[line.Length - 1].TrimStart();
                        if (last_string != "")
                        {
                            if (giho.Contains((last_string)[0].ToString()))
                                bb = (last_string)[0].ToString() + " ";
                        }
                    }
                }
                catch { }

            }


            // hwp_next_headtext sees the untrimmed text, so a trailing empty line makes it return
            // bb alone while a full last line gets a line break before bb.
            string dd = hwp_next_headtext(bb, aa);

            // Prefix and item are inserted in a single action at the caret, so the symbol and the
            // item text arrive together.
            DHwpAction act1 = (DHwpAction)axHwpCtrl1.CreateAction("InsertText");
            DHwpParameterSet p1 = (DHwpParameterSet)act1.CreateSet();
            p1.SetItem("Text", dd + cc);
            act1.Execute(p1);

            // Moccasin marks items added in this session; set_oldload uses orange for items that
            // were already present.
            dataGridView1[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.Moccasin;

        }

        /// <summary>
        /// Fills giho once from the symbol button captions. Used to tell whether a line already
        /// starts with a symbol.
        /// </summary>
        private void add_giho()
        {
            // The symbol captions are fixed in the designer, so one fill lasts for the life of the
            // form.
            if (giho.Count != 0)
                return;

            // Contains compares one-character strings against whole captions, so a symbol can only
            // match when its caption is exactly one character.
            giho.Add(button9.Text);
            giho.Add(button10.Text);
            giho.Add(button11.Text);
            giho.Add(button12.Text);
            giho.Add(button13.Text);
            giho.Add(button14.Text);
            giho.Add(button15.Text);
            giho.Add(button16.Text);
            giho.Add(button17.Text);
            giho.Add(button18.Text);
            giho.Add(button19.Text);
            giho.Add(button20.Text);
            giho.Add(button21.Text);
            giho.Add(button22.Text);
        }

        private void set_exbutton_array()
        {
            // exbt lists the six example buttons so set_clickbutton_color can reset them; the two
            // notice buttons are reset separately there.
            exbt = new Button[6];
            exbt[0] = button_1;
            exbt[1] = button_2;
            exbt[2] = button_3;
            exbt[3] = button_4;
            exbt[4] = button_5;
            exbt[5] = button_6;
            // The initial list is school notices if any were passed in, then grade notices, and
            // otherwise the month examples for amonth.
            if (ee_gonggi_school != "")
            {
                selected_button = button_g1;
                load_gonggi_to_gridview(1);
            }
            else if (ee_gonggi_hakyun != "")
            {
                selected_button = button_g2;
                load_gonggi_to_gridview(2);
            }
            else
            {
                selected_button = exbt[0];
                this.load_gridview1_month(this.amonth);
            }


            // Runs after selected_button is set on every branch above, as set_clickbutton_color
            // requires.
            set_clickbutton_color();
        }

        /// <summary>
        /// tt is a button or menu caption; it chooses both the table and, for the four graded
        /// items, a filtered query.
        /// </summary>
        private void load_gridview1(string tt)
        {
            string tablee = "greatmal";

            // Spaces are removed so button and menu captions match, e.g. "좋은 글" → "좋은글" and "8급
            // 한자" → "8급한자". Any caption not listed, such as "명 언", falls back to greatmal. The
            // table name only ever comes from these fixed strings.
            string newstt = tt.Replace(" ", "").Trim();

            if (newstt == "좋은글")
                tablee = "goodmal";
            else if (newstt == "영어단어")
                tablee = "englishdan";
            else if (newstt == "한자성어")
                tablee = "hanjasung";

            string sqlq = "Select sno, nae, bigo From " + tablee + " order by sno";

            // These four captions replace the whole query, so tablee is ignored and rows come from
            // hanja filtered by bigo, e.g. "7급 한자" gives rows with bigo '7급'.
            if (newstt == "8급한자")
                sqlq = "Select sno, nae, bigo From hanja " + " where bigo = '8급' order by sno";
            else if (newstt == "7급한자")
                sqlq = "Select sno, nae, bigo From hanja " + " where bigo = '7급' order by sno";
            else if (newstt == "6급한자")
                sqlq = "Select sno, nae, bigo From hanja " + " where bigo = '6급' order by sno";
            else if (newstt == "5급한자")
                sqlq = "Select sno, nae, bigo From hanja " + " where bigo = '5급' order by sno";

            // Rows are cleared before the connection opens; if the open or the query throws, the
            // exception leaves this method with the grid already empty.
            dataGridView1.Rows.Clear();
            OleDbConnection oledbCon = new OleDbConnection(ConStrg);
            oledbCon.Open();
            OleDbCommand cmd1 = new OleDbCommand(sqlq, oledbCon);
            OleDbDataReader reader1 = cmd1.ExecuteReader();
            while (reader1.Read())
            {
                // Values go in grid column order sno, nae, bigo; sno sits in a hidden column, and
                // colouring and insertion read column 1.
                dataGridView1.Rows.Add(reader1[0].ToString(), reader1[1].ToString(), reader1[2].ToString());
            }
            reader1.Close();
            oledbCon.Close();
            // Colouring runs after each fill, and clearing the selection keeps a highlighted cell
            // from hiding the orange colour.
            set_oldload();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// tt is the category caption from contextMenuStrip2, compared with the jong column, e.g.
        /// "안전".
        /// </summary>
        private void load_gridview1_hakgyo(string tt)
        {
            // OleDb parameters are positional: the AddWithValue order must follow the order of the
            // ? marks, and the names are ignored. Rows with ayear 0 apply to every year. A
            // non-numeric ayear makes int.Parse throw.
            string sqlq = "Select sno, nae, bigo From hakgyo where jong = ? and ayear in (0, ?) order by sno ";
            dataGridView1.Rows.Clear();
            OleDbConnection oledbCon = new OleDbConnection(ConStrg);
            oledbCon.Open();
            OleDbCommand cmd1 = new OleDbCommand(sqlq, oledbCon);
            cmd1.Parameters.AddWithValue("@jong", tt);
            // With ayear "2012" the condition becomes ayear in (0, 2012), so rows marked 0 show
            // for any year.
            cmd1.Parameters.AddWithValue("@ayear", int.Parse(this.ayear));
            OleDbDataReader reader1 = cmd1.ExecuteReader();
            while (reader1.Read())
            {
                dataGridView1.Rows.Add(reader1[0].ToString(), reader1[1].ToString(), reader1[2].ToString());
            }
            reader1.Close();
            oledbCon.Close();
            set_oldload();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// tt is a month number as text, e.g. "5" from the menu item "5월" or from amonth, and is
        /// compared with the amonth column.
        /// </summary>
        private void load_gridview1_month(string tt)
        {
            string sqlq = "Select sno, nae, bigo From hakgyo where amonth = ? and ayear in (0, ?) order by sno ";
            dataGridView1.Rows.Clear();
            OleDbConnection oledbCon = new OleDbConnection(ConStrg);
            oledbCon.Open();
            OleDbCommand cmd1 = new OleDbCommand(sqlq, oledbCon);
            cmd1.Parameters.AddWithValue("@amonth", tt);
            cmd1.Parameters.AddWithValue("@ayear", int.Parse(this.ayear));
            OleDbDataReader reader1 = cmd1.ExecuteReader();
            while (reader1.Read())
            {
                dataGridView1.Rows.Add(reader1[0].ToString(), reader1[1].ToString(), reader1[2].ToString());
            }
            reader1.Close();
            oledbCon.Close();
            set_oldload();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// jj 1 loads the school notices and any other value the grade notices; notice rows have no
        /// sno or remark.
        /// </summary>
        private void load_gonggi_to_gridview(int jj)
        {
            dataGridView1.Rows.Clear();

            if (jj == 1)
            {
                foreach (string cc in gong_school)
                {
                    if (cc == "")
                        continue;
                    dataGridView1.Rows.Add("", cc, "");
                }
            }
            else
            {
                foreach (string cc in gong_hakyun)
                {
                    if (cc == "")
                        continue;
                    dataGridView1.Rows.Add("", cc, "");
                }
            }
            set_oldload();
            dataGridView1.ClearSelection();
        }

        /// <summary>
        /// Only ever sets orange; fresh rows from Rows.Add start with the default colour, so no
        /// reset is needed after a refill.
        /// </summary>
        private void set_oldload()
        {
            if (!stok)
                return;

            // Each call reads the editor through the clipboard, so every grid refill after Shown
            // also replaces the clipboard contents.
            string kk = hwp_get_gajungtong();

            // Notice lists are checked only against this week's text. Example lists are also
            // checked against the contents of every week, so an example used in any week shows
            // orange.
            if (selected_button.Text.Contains("공지"))
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // An empty nae cell yields "", and every string contains "", so such a row is
                    // always coloured orange.
                    string bb = dataGridView1[1, i].FormattedValue.ToString();
                    if (kk.Contains(bb))
                        dataGridView1[1, i].Style.BackColor = Color.Orange;
                }
            }
            else
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string bb = dataGridView1[1, i].FormattedValue.ToString();
                    if (gajung_all.IndexOf(bb) != -1)
                        dataGridView1[1, i].Style.BackColor = Color.Orange;
                    else if (kk.Contains(bb))
                        dataGridView1[1, i].Style.BackColor = Color.Orange;
                }
            }

        }

        private void load_gridview1_buttonnum()
        {
            if (selected_button != null)
                load_gridview1(selected_button.Tag.ToString().Split('_')[0]);
        }

        private void button23_Click(object sender, EventArgs e)
        {
            save_data();
        }

        private void save_data()
        {
        }

        /// <summary>
        /// Shared Click handler of the three example buttons without a menu; the caption picks the
        /// table, e.g. "좋은 글" gives goodmal. selected_button is assigned before the load because
        /// set_oldload reads its caption.
        /// </summary>
        private void button_1_Click(object sender, EventArgs e)
        {
            save_data();
            selected_button = (Button)sender;
            load_gridview1(selected_button.Text);
            set_clickbutton_color();
            dataGridView1.Focus();
        }

        /// <summary>
        /// Requires exbt and selected_button to be set.
        /// </summary>
        private void set_clickbutton_color()
        {
            for (int i = 0; i < this.exbt.Length; i++)
            {
                this.exbt[i].BackColor = Color.Gainsboro;
            }
            this.button_g1.BackColor = this.button_g2.BackColor = Color.Gainsboro;
            // Yellow is applied last, so the selected button keeps it even when it is one of the
            // buttons just reset.
            this.selected_button.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Click handler of button_g1: shows the school notices (list 1) and marks that button
        /// selected.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            this.load_gonggi_to_gridview(1);
            this.selected_button = (Button)sender;
            set_clickbutton_color();
        }

        /// <summary>
        /// Click handler of button_g2: shows the grade notices (list 2) and marks that button
        /// selected.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            this.load_gonggi_to_gridview(2);
            this.selected_button = (Button)sender;
            set_clickbutton_color();
        }

        /// <summary>
        /// Any mouse button opens the month menu; the grid changes only when a menu item is
        /// clicked.
        /// </summary>
        private void button_1_MouseUp(object sender, MouseEventArgs e)
        {
            save_data();
            selected_button = (Button)sender;

            // The lift comes from the starting month, e.g. amonth "7" gives 8 + 22 × 4 = 96, so
            // the menu is drawn 96 px above the pointer and its "7월" item lands near it.
            Point location = new Point(e.X + 7, e.Y - set_contextmenu_y_position(this.amonth));
            contextMenuStrip1.Show(button_1, location);
            set_clickbutton_color();
            dataGridView1.Focus();
        }

        /// <summary>
        /// Strips "월" from the caption, e.g. "10월" becomes "10"; amonth is not changed, so the
        /// menu's offset stays tied to the starting month.
        /// </summary>
        private void 월ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem bb = (ToolStripMenuItem)sender;
            load_gridview1_month(bb.Text.Replace("월", ""));
        }

        /// <summary>
        /// The month menu starts at March and each item is 22 px high. Lifting the menu by 8 + 22 ×
        /// index puts the given month's item under the pointer, e.g. "5" → 52. Any other value gets
        /// 8.
        /// </summary>
        private int set_contextmenu_y_position(string mm)
        {
            int resul = 8;

            // Months are compared as exact strings, so a value such as "03" or " 3" falls through
            // to the default of 8.
            switch (mm)
            {
                case "3":
                    resul = 8;
                    break;
                case "4":
                    resul = 8 + 22;
                    break;
                case "5":
                    resul = 8 + 22 * 2;
                    break;
                case "6":
                    resul = 8 + 22 * 3;
                    break;
                case "7":
                    resul = 8 + 22 * 4;
                    break;
                case "8":
                    resul = 8 + 22 * 5;
                    break;
                case "9":
                    resul = 8 + 22 * 6;
                    break;
                case "10":
                    resul = 8 + 22 * 7;
                    break;
                case "11":
                    resul = 8 + 22 * 8;
                    break;
                case "12":
                    resul = 8 + 22 * 9;
                    break;
                case "1":
                    resul = 8 + 22 * 10;
                    break;
                case "2":
                    resul = 8 + 22 * 11;
                    break;
            }
            return resul;
        }

        /// <summary>
        /// Shared by all five items of contextMenuStrip2; the caption itself is the jong value
        /// searched for.
        /// </summary>
        private void 규칙ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem bb = (ToolStripMenuItem)sender;
            load_gridview1_hakgyo(bb.Text);
        }

        /// <summary>
        /// The category menu is lifted by a fixed 50 px instead of the month menu's computed
        /// offset.
        /// </summary>
        private void button_2_MouseUp(object sender, MouseEventArgs e)
        {
            save_data();
            selected_button = (Button)sender;

            Point location = new Point(e.X + 7, e.Y - 50);
            contextMenuStrip2.Show(button_2, location);
            set_clickbutton_color();
            dataGridView1.Focus();

        }

        /// <summary>
        /// Opens the hanja menu; as with the other menus, the grid reloads only when an item is
        /// chosen.
        /// </summary>
        private void button_5_MouseUp(object sender, MouseEventArgs e)
        {
            save_data();
            selected_button = (Button)sender;

            Point location = new Point(e.X + 7, e.Y - 50);
            contextMenuStrip3.Show(button_5, location);
            set_clickbutton_color();
            dataGridView1.Focus();
        }

        /// <summary>
        /// Shared by the four graded items and "한자성어"; load_gridview1 strips the space, so "8급 한자"
        /// selects the graded hanja query and "한자성어" the hanjasung table.
        /// </summary>
        private void 급한자ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem bb = (ToolStripMenuItem)sender;
            load_gridview1(bb.Text);
        }

        private void textBox_gajung1_Click(object sender, EventArgs e)
        {

        }

        #region 여백, 문단모양, 글자모양 처리하기

        /// <summary>
        /// Taken from the document when applyset is "0" and applied instead of the ini font
        /// settings.
        /// </summary>
        public HWPCONTROLLib.DHwpParameterSet Pp_mundan
        {
            get { return pp_mundan; }
            set { pp_mundan = value; }
        }


        public HWPCONTROLLib.DHwpParameterSet Pp_chair
        {
            get { return pp_chair; }
            set { pp_chair = value; }
        }

        public int Hwp_width
        {
            get { return hwp_width; }
            set { hwp_width = value; }
        }

        /// <summary>
        /// get_ga_cell_width must run first because it sets hwp_width, applyyangsic and, when
        /// applyset is "0", pp_mundan and pp_chair, all of which are used below. The paper is made
        /// as wide as the target cell with zero margins, so lines wrap here as they will in the
        /// document.
        /// </summary>
        private void set_hwpctrl_ini()
        {
            get_ga_cell_width();
            axHwpCtrl1.Run("ViewOptionPaper");

            DHwpAction act3 = (DHwpAction)axHwpCtrl1.CreateAction("PageSetup");
            DHwpParameterSet p3 = (DHwpParameterSet)act3.CreateSet();
            act3.GetDefault(p3);
            p3.SetItem("ApplyTo", 3);
            DHwpParameterSet pp12 = (DHwpParameterSet)p3.CreateItemSet("PageDef", "PageDef");
            pp12.SetItem("TopMargin", 0);
            pp12.SetItem("BottomMargin", 0);
            pp12.SetItem("LeftMargin", 0);
            pp12.SetItem("RightMargin", 0);
            pp12.SetItem("HeaderLen", 0);
            pp12.SetItem("FooterLen", 0);
            pp12.SetItem("PaperWidth", hwp_width);             // hwp unit : 56693
            pp12.SetItem("PaperHeight", 30000);
            act3.Execute(p3);

            // When applyyangsic is true, the ini entries decide the font and size; the default of
            // "굴림" at 800 stays when an entry has too few tokens.
            if (applyyangsic)
            {
                string fontt = "굴림";
                int height_hwp = 800;
                string[] bicau = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ');
                // The font entry needs at least four tokens, and its third one is used. Otherwise
                // the font stays at the default.
                if (bicau.Length >= 4)
                    fontt = bicau[2];
                bicau = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ');
                // The size entry needs at least 11 tokens, and the tenth gets "00" appended, e.g.
                // "10" becomes 1000. A non-numeric token throws here.
                if (bicau.Length >= 11)
                    height_hwp = int.Parse(bicau[9] + "00");
                // Both shapes are set before load_gat_nae puts any text into the editor.
                set_font_height(fontt, height_hwp);
                set_hwp_mundan();
            }
            else
            {
                // These are the sets taken from the document in get_ga_cell_width, applied as a
                // whole instead of editing the current shapes.
                axHwpCtrl1.ParaShape = pp_mundan;
                axHwpCtrl1.CharShape = pp_chair;
            }

            // The loaded text is passed on directly, so the initial lines are compared with it
            // rather than with a fresh read of the editor.
            string body = load_gat_nae(ee_hwp_weekfield);
            gat_nae_first = body;
            past_gonggi(ee_input_nae, body);
        }

        private void past_gonggi(string nae)
        {
            past_gonggi(nae, hwp_get_gajungtong());
        }

        /// <summary>
        /// Appends only those lines of nae that the current text does not already contain, joined
        /// with \r. Empty lines are always skipped, because every string contains "". If nothing
        /// new remains, the editor is left untouched.
        /// </summary>
        private void past_gonggi(string nae, string gane)
        {
            if (nae == "")
                return;
            else
            {
                string ganae = gane;
                // Example: nae "A\r\nB\r\n" with "B" already in the text leaves newstring "A\r",
                // trimmed to "A".
                List<string> line = get_string_lines(nae);
                string newstring = "";
                foreach (string aa in line)
                {
                    if (ganae.Contains(aa) == false)
                        newstring += aa + "\r";
                }
                newstring = newstring.TrimEnd('\r');
                if (newstring != "")
                {
                    // May move the caret to the document end and return a line break, so the
                    // appended lines start a new paragraph after the existing text.
                    string next_head = carret_hwp_nextline();

                    DHwpAction act1 = (DHwpAction)axHwpCtrl1.CreateAction("InsertText");
                    DHwpParameterSet p1 = (DHwpParameterSet)act1.CreateSet();
                    p1.SetItem("Text", next_head + newstring);
                    act1.Execute(p1);
                    axHwpCtrl1.Run("MoveScrollDown");  // 마지막 줄로 이동
                }
            }

        }

        /// <summary>
        /// Drops \n and splits on \r, e.g. "a\r\nb\r\n" gives "a", "b", "". The empty entry is
        /// harmless to past_gonggi.
        /// </summary>
        private List<string> get_string_lines(string aa)
        {
            List<string> bb = new List<string>(aa.Replace("\n", "").Split('\r'));

            return bb;
        }

        /// <summary>
        /// Decides where appended text goes. If the caret line is empty (its start and end
        /// positions match), text is inserted at the caret. Otherwise the caret jumps to the
        /// document end and "\r" is returned so the text starts a new paragraph.
        /// </summary>
        private string carret_hwp_nextline()
        {
            // Side effect: the caret ends at the end of the current line when that line is empty,
            // or at the document end otherwise.
            axHwpCtrl1.Run("MoveLineBegin");
            string aa = get_caret_position();
            axHwpCtrl1.Run("MoveLineEnd");
            string bb = get_caret_position();

            if (aa == bb)
                return "";
            else
            {
                axHwpCtrl1.Run("MoveDocEnd");
                return "\r";
            }
        }

        // 선택한 글자모양에 대하여 글꼴, 글꼴크기를 지정한다.
        private void set_font_height(string fontt, int height_hwpunit)
        {
            // Reads the current character shape, sets one font for all seven face-name groups, and
            // assigns the set back to CharShape to apply it.
            DHwpParameterSet cs = (DHwpParameterSet)axHwpCtrl1.CharShape;

            cs.SetItem("FaceNameHangul", fontt);
            cs.SetItem("FaceNameLatin", fontt);
            cs.SetItem("FaceNameHanja", fontt);
            cs.SetItem("FaceNameJapanese", fontt);
            cs.SetItem("FaceNameOther", fontt);
            cs.SetItem("FaceNameSymbol", fontt);
            cs.SetItem("FaceNameUser", fontt);

            // Height arrives in the control's units, e.g. 1000 from an ini size of "10" or the
            // default 800.
            cs.SetItem("Height", height_hwpunit);
            axHwpCtrl1.CharShape = cs;
        }

        private void set_hwp_mundan()
        {
            // Same read, change and assign-back pattern as set_font_height, here for the paragraph
            // shape.
            DHwpParameterSet cs = (DHwpParameterSet)axHwpCtrl1.ParaShape;

            cs.SetItem("LineSpacingType", 0);
            cs.SetItem("LineSpacing", 120);
            // A negative indentation hangs the wrapped lines of a paragraph back past its first
            // line, which suits bulleted items.
            cs.SetItem("Indentation", -2400);

            axHwpCtrl1.ParaShape = cs;
        }

        #endregion

        private void button3_Click(object sender, EventArgs e)
        {
            // Runs the control's InputCodeTable action for characters not among the symbol
            // buttons.
            axHwpCtrl1.Run("InputCodeTable");
        }

        /// <summary>
        /// Returns the week field's current text. The clipboard is cleared first so a failed copy
        /// leaves "" instead of older text. When the field yields nothing, Ee_gajung_come is typed
        /// in as plain text and returned instead. The helper form is closed on both paths.
        /// </summary>
        private string load_gat_nae(string wfname)  // weektable식의 이름임, 예: 1103_3 
        {
            string rt = "";
            Clipboard.Clear();
            // A new helper form is created for this one read and opens its own copy of the
            // document before the field is asked for.
            Form_gajungtong_hwp newpop = new Form_gajungtong_hwp();
            newpop.open_hwpfile_copy();

            if (newpop.copy_gajungtong_nae(wfname))
            {
                // Paste puts the field's text into this editor at the caret, and the clipboard's
                // plain text becomes the snapshot returned.
                axHwpCtrl1.Run("Paste");
                rt = Clipboard.GetText();
            }

            if (rt == "")
            {
                // The fallback goes in as plain text, and rt takes the same value so gat_nae_first
                // matches what the editor now holds.
                rt = ee_gajung_come;
                DHwpAction act1 = (DHwpAction)axHwpCtrl1.CreateAction("InsertText");
                DHwpParameterSet p1 = (DHwpParameterSet)act1.CreateSet();
                p1.SetItem("Text", rt);
                act1.Execute(p1);
            }
            newpop.hwp_dispose2_close();
            return rt;
        }

        /// <summary>
        /// Reads the editor text by copying through the system clipboard, so it replaces whatever
        /// the user had copied. The clipboard is cleared first so an empty editor returns "" rather
        /// than stale text. Cancel drops the select-all selection, so later typing or inserting
        /// does not replace the whole document.
        /// </summary>
        private string hwp_get_gajungtong()
        {
            string rt = "";
            Clipboard.Clear();
            axHwpCtrl1.Run("SelectAll");
            axHwpCtrl1.Run("Copy");
            axHwpCtrl1.Run("Cancel");
            rt = Clipboard.GetText();
            return rt;
        }

        /// <summary>
        /// Chooses what goes before a newly added item. Empty text or an empty last line gets the
        /// head symbol alone. A last line longer than 2 characters gets a line break plus the head.
        /// A 1–2 character last line such as "◈ " gets nothing, so the item continues after that
        /// symbol.
        /// </summary>
        private string hwp_next_headtext(string headtext, string ganae)
        {
            if (ganae == "")
                return headtext;

            // Examples: "◆ 가\r\n" ends in "" and gets the head alone; "◆ 가\r\n★" ends in "★" and
            // gets ""; "◆ 가" is 3 characters and gets "\r\n" plus the head.
            string[] piece = ganae.Replace("\n", "").Split('\r');
            string one_line = piece[piece.Length - 1];
            if (one_line == "")
                return headtext;

            if (one_line.Length > 2)
                return "\r\n" + headtext;
            return "";
        }

        private string get_caret_position()
        {
            // Encodes the caret as "List-Para-Pos" so two positions can be compared as strings.
            DHwpParameterSet pts = (DHwpParameterSet)axHwpCtrl1.GetPosBySet();
            string lst = pts.Item("List").ToString();
            string pr = pts.Item("Para").ToString();
            string pos = pts.Item("Pos").ToString();
            return lst + "-" + pr + "-" + pos;
        }

        /// <summary>
        /// Saves in a fixed order: copy the whole editor, paste into the week's field in the opened
        /// copy of the document, save and close that copy, and only then read the clipboard. The
        /// returned text is what the caller receives through Ga.
        /// </summary>
        private string save_gajungtong_hwp()
        {
            string rn = "";
            Form_gajungtong_hwp newpop = new Form_gajungtong_hwp();
            newpop.open_hwpfile_copy();

            if (ee_hwp_weekfield != "")
            {
                Clipboard.Clear();
                axHwpCtrl1.Run("SelectAll");
                axHwpCtrl1.Run("Copy");
                // Must follow Copy, so the clipboard holds this editor's text when the helper
                // pastes it into the named field.
                newpop.paste_gajungtong_nae(ee_hwp_weekfield);
                newpop.hwp_dispose2_save_close();
                // Cancel runs after the helper has saved and closed, and drops this editor's
                // select-all selection.
                axHwpCtrl1.Run("Cancel");
                rn = Clipboard.GetText();
                // Ee_gat receives the helper's Ee_dbpath after each save.
                ee_gat = newpop.Ee_dbpath;
            }

            // Ee_changed is raised only when the saved text differs from the text first loaded.
            // With an empty week field nothing is saved and rn stays "", so any non-empty loaded
            // text still counts as changed.
            if (rn != gat_nae_first)
                ee_changed = true;

            return rn;
        }

        private void get_ga_cell_width()
        {
            try
            {
                // A missing or non-numeric tab entry leaves tab at 1. Any failure in this method
                // keeps the default width and applyyangsic true.
                int tab = 1;
                string bff = inicls.IniControl.getIni(".\\smm.ini", "jugan", "tab");
                try
                {
                    // A missing entry makes int.Parse throw and tab stays 1; "2" gives tab 3.
                    tab = int.Parse(bff) + 1;
                }
                catch { }

                Form_gajungtong_hwp newpop = new Form_gajungtong_hwp();
                // An applyset of "0" means the document's own paragraph and character shapes are
                // used instead of the ini font settings.
                if (inicls.IniControl.getIni(".\\weektable.ini", "set", "applyset") == "0")
                {
                    applyyangsic = false;
                    // The out arguments write straight into pp_mundan and pp_chair, which
                    // set_hwpctrl_ini applies when applyyangsic is false.
                    this.Hwp_width = newpop.get_gajung_cell_weidth(tab, out pp_mundan, out pp_chair);
                }
                else
                    this.Hwp_width = newpop.get_gajung_cell_weidth(tab);
            }
            catch { }
        }
        #region Registry

        private void save_regi()
        {
            // A minimized window reports a far off-screen location, so nothing is saved then and
            // the last good placement is kept.
            if (WindowState == FormWindowState.Minimized)
                return;

            try
            {

                // Opened writable and created when absent; any registry failure falls into the
                // outer catch, so closing goes on without saving placement.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.RegSetting, true);
                if (key == null)
                    key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(this.RegSetting);

                int locatX = 10;
                int locatY = 10;
                try
                {
                    locatX = this.Location.X;
                    locatY = this.Location.Y;
                }
                catch
                {
                    locatX = 10;
                    locatY = 10;
                }

                key.SetValue("positionX", locatX, Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("positionY", locatY, Microsoft.Win32.RegistryValueKind.DWord);
                // The size is stored even for a maximized window; load_regi applies the saved size
                // only when it fits inside the primary screen.
                key.SetValue("sizeX", this.Size.Width, Microsoft.Win32.RegistryValueKind.DWord);
                key.SetValue("sizeY", this.Size.Height, Microsoft.Win32.RegistryValueKind.DWord);
                // Stored as a DWord 1 or 0 so load_regi can unbox it directly as int.
                if (this.WindowState == FormWindowState.Maximized)
                    key.SetValue("max", 1, Microsoft.Win32.RegistryValueKind.DWord);
                else
                    key.SetValue("max", 0, Microsoft.Win32.RegistryValueKind.DWord);
                key.Close();
            }
            catch { }
        }

        private void load_regi()
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.RegSetting);

            // With no key yet, the designer's CenterParent start position and default size stay.
            if (key == null)
            { }
            else
            {
                int max_x = Screen.PrimaryScreen.Bounds.Width;
                int max_y = Screen.PrimaryScreen.Bounds.Height;
                try
                {
                    int locatX = 10;
                    int locatY = 10;
                    // GetValue returns null for a missing value, so ToString throws and the catch
                    // leaves the designer's start position.
                    string locatX_st = key.GetValue("positionX").ToString();
                    string locatY_st = key.GetValue("positionY").ToString();
                    // Values of five or more characters, such as a far off-screen or negative
                    // five-digit coordinate, are ignored and the defaults of 10 are used. The
                    // saved position is applied only when it lies inside the primary screen;
                    // otherwise the form centres on its parent.
                    if (locatX_st.Length < 5 && locatY_st.Length < 5)
                    {
                        locatX = int.Parse(locatX_st);
                        locatY = int.Parse(locatY_st);
                    }
                    {
                        if (locatX < max_x && locatY < max_y)
                        {
                            StartPosition = FormStartPosition.Manual;
                            Location = new Point(locatX, locatY);
                        }
                        else
                        {
                            StartPosition = FormStartPosition.CenterParent;
                        }
                    }
                }
                catch { }

                try
                {
                    string sizeX_st = key.GetValue("sizeX").ToString();
                    string sizeY_st = key.GetValue("sizeY").ToString();
                    // Defaults are the current size, so values of five or more characters keep it.
                    int sizeX = this.Width;
                    int sizeY = this.Height;
                    if (sizeX_st.Length < 5 && sizeY_st.Length < 5)
                    {
                        sizeX = int.Parse(sizeX_st);
                        sizeY = int.Parse(sizeY_st);
                    }
                    // A saved size is kept only if it is between 100 px and the primary screen
                    // size.
                    if (sizeX < max_x && sizeY < max_y && sizeX > 100 && sizeY > 100)
                    {
                        // MinimumSize of 840×560 still applies, so a saved 500×400 is raised to
                        // 840×560 by the form.
                        this.Size = new Size(sizeX, sizeY);
                    }
                }
                catch { }

                try
                {
                    // "max" is written as a DWord, so it unboxes to int. A missing value throws
                    // and is ignored.
                    if ((int)key.GetValue("max") == 1)
                        this.WindowState = FormWindowState.Maximized;
                }
                catch { }

                key.Close();
            }

        }


        #endregion

        private void button_copyweek_Click(object sender, EventArgs e)
        {
            // The same list instances are passed, so anything pop_copy_week changes in them is
            // seen by this form's caller too.
            pop_copy_week aa = new pop_copy_week();
            aa.Ee_weeknae_1h = this.ee_weeknae_1hak;
            aa.Ee_weeknae_2h = this.ee_weeknae_2hak;
            aa.Ee_tweeknum_1h = this.ee_tweeknum_1hak;
            aa.Ee_tweeknum_2h = this.ee_tweeknum_2hak;
            aa.Ee_nn = this.ee_hwp_weekfield;

            // Nothing is written unless the dialog returns OK.
            if (aa.ShowDialog() == DialogResult.OK)
            {
                // Week tokens picked in pop_copy_week.
                List<string> tweektoken = aa.Ee_hakgi_weekt;
                Form_gajungtong_hwp newpop = new Form_gajungtong_hwp();
                newpop.open_hwpfile_copy();

                // Without a week field of its own, nothing is copied, the table is not touched and
                // no message appears.
                if (ee_hwp_weekfield != "")
                {
                    Clipboard.Clear();
                    axHwpCtrl1.Run("SelectAll");
                    axHwpCtrl1.Run("Copy");
                    // This overload takes the list of chosen week tokens rather than a single
                    // field name.
                    newpop.paste_gajungtong_nae(tweektoken);
                    newpop.hwp_dispose2_save_close();
                    axHwpCtrl1.Run("Cancel");
                    // Read only after the helper has pasted and saved, following the same order as
                    // save_gajungtong_hwp.
                    string nae = Clipboard.GetText();
                    // Overwrites any existing "gat" file.
                    File.Copy(newpop.Ee_dbpath, "gat", true);

                    // One connection serves all updates; each token gets its own command.
                    OleDbConnection oledbCon = new OleDbConnection(ConStry);
                    oledbCon.Open();
                    foreach (string tt in tweektoken)
                    {
                        // Each token is "hakgi-aweekt", e.g. "1-5" gives hakgi "1" and week 5. The
                        // same text is written to every chosen week. The parameter order must
                        // match the ? order in the statement.
                        string[] token = tt.Split('-');
                        OleDbCommand cmd1 = new OleDbCommand("update gajungtongsin set naeyoung = ? where aweekt = ? and hakgi = ?", oledbCon);
                        cmd1.Parameters.AddWithValue("@naeyoung", nae);
                        // A token without '-' makes token[1] throw, and a non-numeric week makes
                        // int.Parse throw; rows updated before that stay updated.
                        cmd1.Parameters.AddWithValue("@aweekt", int.Parse(token[1]));
                        cmd1.Parameters.AddWithValue("@hakgi", token[0]);
                        cmd1.ExecuteNonQuery();
                    }
                    oledbCon.Close();
                    show_popup_message("선택한 주로 현재의 내용을 모두 복사했습니다.", kjuclass.Form1.image_selection.info);
                }
            }

        }

        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            int hei_jul = 1;
            // The message form is placed using the top-level window's location and size, with a
            // 40×40 icon and the given text left-aligned.
            kjuclass.Form1 kongboo = new kjuclass.Form1(hei_jul, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.left)
            {
                kju_margin_x = 20,                         // 좌우 여백 ,글자인 경우  "가나다라",숫자인 경우 100
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = this.TopLevelControl.Location,
                kju_Parent_size = this.TopLevelControl.Size,
                kju_X_move = -10
            };

            // It is disposed after ShowDialog returns, since a form shown with ShowDialog is not
            // disposed when it closes.
            kongboo.ShowDialog();
            kongboo.Dispose();
        }

        #region Windows Form 디자이너에서 생성한 코드

        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private Button button2;
        private DataGridView dataGridView1;
        private Button button_1;
        private Button button_2;
        private Button button_3;
        private Button button_4;
        private Button button_5;
        private Button button_6;
        private Label label10;
        private Label label1;
        private Button button19;
        private Button button17;
        private Button button18;
        private Button button16;
        private Button button15;
        private Button button12;
        private Button button13;
        private Button button14;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button20;
        private Button button21;
        private Label label5;
        private Button button22;
        private Label label2;
        private Button button_null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 월ToolStripMenuItem;
        private ToolStripMenuItem 월ToolStripMenuItem1;
        private ToolStripMenuItem 월ToolStripMenuItem2;
        private ToolStripMenuItem 월ToolStripMenuItem3;
        private ToolStripMenuItem 월ToolStripMenuItem4;
        private ToolStripMenuItem 월ToolStripMenuItem5;
        private ToolStripMenuItem 월ToolStripMenuItem6;
        private ToolStripMenuItem 월ToolStripMenuItem7;
        private ToolStripMenuItem 월ToolStripMenuItem8;
        private ToolStripMenuItem 월ToolStripMenuItem9;
        private ToolStripMenuItem 월ToolStripMenuItem10;
        private ToolStripMenuItem 월ToolStripMenuItem11;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 규칙ToolStripMenuItem;
        private ToolStripMenuItem 건강ToolStripMenuItem;
        private ToolStripMenuItem 안내ToolStripMenuItem;
        private ToolStripMenuItem 안전ToolStripMenuItem;
        private ToolStripMenuItem 인성ToolStripMenuItem;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem 급한자ToolStripMenuItem;
        private ToolStripMenuItem 급한자ToolStripMenuItem1;
        private ToolStripMenuItem 급한자ToolStripMenuItem2;
        private ToolStripMenuItem 급한자ToolStripMenuItem3;
        private ToolStripMenuItem 한자성어ToolStripMenuItem;
        private AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1;
        private Panel panel1;
        private Button button3;
        private Button button_g2;
        private Button button_g1;
        private Panel panel_hwp;
        private Button button_copyweek;

        /// <summary>
        /// components owns the three context menus created with it, so they are disposed here with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: symbol buttons all share button22_Click, example buttons use Click or
        /// MouseUp handlers that open menus, and button2 carries DialogResult.Cancel as the form's
        /// CancelButton, so Escape or Cancel closes without saving the text while FormClosing still
        /// stores the placement.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(pop_gajung));
            this.button1 = new Button();
            this.button2 = new Button();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.button_1 = new Button();
            this.button_2 = new Button();
            this.button_3 = new Button();
            this.button_4 = new Button();
            this.button_5 = new Button();
            this.button_6 = new Button();
            this.label10 = new Label();
            this.label1 = new Label();
            this.button19 = new Button();
            this.button17 = new Button();
            this.button18 = new Button();
            this.button16 = new Button();
            this.button15 = new Button();
            this.button12 = new Button();
            this.button13 = new Button();
            this.button14 = new Button();
            this.button9 = new Button();
            this.button10 = new Button();
            this.button11 = new Button();
            this.button20 = new Button();
            this.button21 = new Button();
            this.label5 = new Label();
            this.button22 = new Button();
            this.label2 = new Label();
            this.button_null = new Button();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.월ToolStripMenuItem = new ToolStripMenuItem();
            this.월ToolStripMenuItem1 = new ToolStripMenuItem();
            this.월ToolStripMenuItem2 = new ToolStripMenuItem();
            this.월ToolStripMenuItem3 = new ToolStripMenuItem();
            this.월ToolStripMenuItem4 = new ToolStripMenuItem();
            this.월ToolStripMenuItem5 = new ToolStripMenuItem();
            this.월ToolStripMenuItem6 = new ToolStripMenuItem();
            this.월ToolStripMenuItem7 = new ToolStripMenuItem();
            this.월ToolStripMenuItem8 = new ToolStripMenuItem();
            this.월ToolStripMenuItem9 = new ToolStripMenuItem();
            this.월ToolStripMenuItem10 = new ToolStripMenuItem();
            this.월ToolStripMenuItem11 = new ToolStripMenuItem();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.규칙ToolStripMenuItem = new ToolStripMenuItem();
            this.건강ToolStripMenuItem = new ToolStripMenuItem();
            this.안내ToolStripMenuItem = new ToolStripMenuItem();
            this.안전ToolStripMenuItem = new ToolStripMenuItem();
            this.인성ToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip3 = new ContextMenuStrip(this.components);
            this.급한자ToolStripMenuItem = new ToolStripMenuItem();
            this.급한자ToolStripMenuItem1 = new ToolStripMenuItem();
            this.급한자ToolStripMenuItem2 = new ToolStripMenuItem();
            this.급한자ToolStripMenuItem3 = new ToolStripMenuItem();
            this.한자성어ToolStripMenuItem = new ToolStripMenuItem();
            this.axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl();
            this.panel1 = new Panel();
            this.button3 = new Button();
            this.button_g2 = new Button();
            this.button_g1 = new Button();
            this.panel_hwp = new Panel();
            this.button_copyweek = new Button();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            ((ISupportInitialize)(this.axHwpCtrl1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel_hwp.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button1.Location = new Point(627, 522);
            this.button1.Name = "button1";
            this.button1.Padding = new Padding(0, 1, 0, 0);
            this.button1.Size = new Size(125, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "확 인";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(757, 522);
            this.button2.Name = "button2";
            this.button2.Padding = new Padding(0, 1, 0, 0);
            this.button2.Size = new Size(71, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "취 소";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridView1.ImeMode = ImeMode.Hangul;
            this.dataGridView1.Location = new Point(7, 286);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 18;
            this.dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView1.Size = new Size(820, 233);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "sno";
            this.Column1.FillWeight = 30F;
            this.Column1.HeaderText = "순";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            this.Column1.Width = 30;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "nae";
            this.Column2.HeaderText = "내     용";
            this.Column2.MaxInputLength = 255;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "bigo";
            this.Column3.FillWeight = 70F;
            this.Column3.HeaderText = "비 고";
            this.Column3.MaxInputLength = 50;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 70;
            // 
            // button_1
            // 
            this.button_1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_1.BackColor = Color.Gainsboro;
            this.button_1.FlatStyle = FlatStyle.Flat;
            this.button_1.ForeColor = Color.Black;
            this.button_1.Location = new Point(270, 262);
            this.button_1.Name = "button_1";
            this.button_1.Size = new Size(87, 22);
            this.button_1.TabIndex = 3;
            this.button_1.Tag = "monthex_0";
            this.button_1.Text = "월별 예시문";
            this.button_1.UseVisualStyleBackColor = false;
            this.button_1.MouseUp += new MouseEventHandler(this.button_1_MouseUp);
            // 
            // button_2
            // 
            this.button_2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_2.BackColor = Color.Gainsboro;
            this.button_2.FlatStyle = FlatStyle.Flat;
            this.button_2.ForeColor = Color.Black;
            this.button_2.Location = new Point(363, 262);
            this.button_2.Name = "button_2";
            this.button_2.Size = new Size(87, 22);
            this.button_2.TabIndex = 4;
            this.button_2.Tag = "hakgyo_1";
            this.button_2.Text = "학교 생활";
            this.button_2.UseVisualStyleBackColor = false;
            this.button_2.MouseUp += new MouseEventHandler(this.button_2_MouseUp);
            // 
            // button_3
            // 
            this.button_3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_3.BackColor = Color.Gainsboro;
            this.button_3.FlatStyle = FlatStyle.Flat;
            this.button_3.ForeColor = Color.Black;
            this.button_3.Location = new Point(456, 262);
            this.button_3.Name = "button_3";
            this.button_3.Size = new Size(87, 22);
            this.button_3.TabIndex = 5;
            this.button_3.Tag = "greatmal_2";
            this.button_3.Text = "명 언";
            this.button_3.UseVisualStyleBackColor = false;
            this.button_3.Click += new EventHandler(this.button_1_Click);
            // 
            // button_4
            // 
            this.button_4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_4.BackColor = Color.Gainsboro;
            this.button_4.FlatStyle = FlatStyle.Flat;
            this.button_4.ForeColor = Color.Black;
            this.button_4.Location = new Point(549, 262);
            this.button_4.Name = "button_4";
            this.button_4.Size = new Size(87, 22);
            this.button_4.TabIndex = 6;
            this.button_4.Tag = "goodmal_3";
            this.button_4.Text = "좋은 글";
            this.button_4.UseVisualStyleBackColor = false;
            this.button_4.Click += new EventHandler(this.button_1_Click);
            // 
            // button_5
            // 
            this.button_5.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_5.BackColor = Color.Gainsboro;
            this.button_5.FlatStyle = FlatStyle.Flat;
            this.button_5.ForeColor = Color.Black;
            this.button_5.Location = new Point(642, 262);
            this.button_5.Name = "button_5";
            this.button_5.Size = new Size(87, 22);
            this.button_5.TabIndex = 7;
            this.button_5.Tag = "hanja_4";
            this.button_5.Text = "한 자";
            this.button_5.UseVisualStyleBackColor = false;
            this.button_5.MouseUp += new MouseEventHandler(this.button_5_MouseUp);
            // 
            // button_6
            // 
            this.button_6.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_6.BackColor = Color.Gainsboro;
            this.button_6.FlatStyle = FlatStyle.Flat;
            this.button_6.ForeColor = Color.Black;
            this.button_6.Location = new Point(735, 262);
            this.button_6.Name = "button_6";
            this.button_6.Size = new Size(87, 22);
            this.button_6.TabIndex = 8;
            this.button_6.Tag = "englishd_5";
            this.button_6.Text = "영어 단어";
            this.button_6.UseVisualStyleBackColor = false;
            this.button_6.Click += new EventHandler(this.button_1_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.label10.BackColor = Color.PaleGoldenrod;
            this.label10.BorderStyle = BorderStyle.FixedSingle;
            this.label10.Font = new Font("굴림", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label10.ForeColor = Color.SaddleBrown;
            this.label10.Location = new Point(6, 4);
            this.label10.Margin = new Padding(0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(28, 215);
            this.label10.TabIndex = 1;
            this.label10.Text = "가\r\n정\r\n통\r\n신";
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Gray;
            this.label1.Location = new Point(8, 528);
            this.label1.Name = "label1";
            this.label1.Size = new Size(457, 12);
            this.label1.TabIndex = 97;
            this.label1.Text = "※ 내용을 더블 클릭하면 가정통신에 추가되며, 오렌지색은 이미 추가된 항목입니다.";
            // 
            // button19
            // 
            this.button19.BackColor = Color.Azure;
            this.button19.FlatStyle = FlatStyle.Flat;
            this.button19.Location = new Point(376, 4);
            this.button19.Margin = new Padding(1);
            this.button19.Name = "button19";
            this.button19.Size = new Size(22, 22);
            this.button19.TabIndex = 151;
            this.button19.Text = "♬";
            this.button19.UseVisualStyleBackColor = false;
            this.button19.Click += new EventHandler(this.button22_Click);
            // 
            // button17
            // 
            this.button17.BackColor = Color.Azure;
            this.button17.FlatStyle = FlatStyle.Flat;
            this.button17.Location = new Point(352, 4);
            this.button17.Margin = new Padding(1);
            this.button17.Name = "button17";
            this.button17.Size = new Size(22, 22);
            this.button17.TabIndex = 150;
            this.button17.Text = "•";
            this.button17.UseVisualStyleBackColor = false;
            this.button17.Click += new EventHandler(this.button22_Click);
            // 
            // button18
            // 
            this.button18.BackColor = Color.Azure;
            this.button18.FlatStyle = FlatStyle.Flat;
            this.button18.Location = new Point(328, 4);
            this.button18.Margin = new Padding(1);
            this.button18.Name = "button18";
            this.button18.Size = new Size(22, 22);
            this.button18.TabIndex = 149;
            this.button18.Text = "▪";
            this.button18.UseVisualStyleBackColor = false;
            this.button18.Click += new EventHandler(this.button22_Click);
            // 
            // button16
            // 
            this.button16.BackColor = Color.Azure;
            this.button16.FlatStyle = FlatStyle.Flat;
            this.button16.Location = new Point(304, 4);
            this.button16.Margin = new Padding(1);
            this.button16.Name = "button16";
            this.button16.Size = new Size(22, 22);
            this.button16.TabIndex = 148;
            this.button16.Text = "※";
            this.button16.UseVisualStyleBackColor = false;
            this.button16.Click += new EventHandler(this.button22_Click);
            // 
            // button15
            // 
            this.button15.BackColor = Color.Azure;
            this.button15.FlatStyle = FlatStyle.Flat;
            this.button15.Location = new Point(280, 4);
            this.button15.Margin = new Padding(1);
            this.button15.Name = "button15";
            this.button15.Size = new Size(22, 22);
            this.button15.TabIndex = 147;
            this.button15.Text = "♥";
            this.button15.UseVisualStyleBackColor = false;
            this.button15.Click += new EventHandler(this.button22_Click);
            // 
            // button12
            // 
            this.button12.BackColor = Color.Azure;
            this.button12.FlatStyle = FlatStyle.Flat;
            this.button12.Location = new Point(256, 4);
            this.button12.Margin = new Padding(1);
            this.button12.Name = "button12";
            this.button12.Size = new Size(22, 22);
            this.button12.TabIndex = 146;
            this.button12.Text = "☏";
            this.button12.UseVisualStyleBackColor = false;
            this.button12.Click += new EventHandler(this.button22_Click);
            // 
            // button13
            // 
            this.button13.BackColor = Color.Azure;
            this.button13.FlatStyle = FlatStyle.Flat;
            this.button13.Location = new Point(232, 4);
            this.button13.Margin = new Padding(1);
            this.button13.Name = "button13";
            this.button13.Size = new Size(22, 22);
            this.button13.TabIndex = 145;
            this.button13.Text = "★";
            this.button13.UseVisualStyleBackColor = false;
            this.button13.Click += new EventHandler(this.button22_Click);
            // 
            // button14
            // 
            this.button14.BackColor = Color.Azure;
            this.button14.FlatStyle = FlatStyle.Flat;
            this.button14.Location = new Point(208, 4);
            this.button14.Margin = new Padding(1);
            this.button14.Name = "button14";
            this.button14.Size = new Size(22, 22);
            this.button14.TabIndex = 144;
            this.button14.Text = "▣";
            this.button14.UseVisualStyleBackColor = false;
            this.button14.Click += new EventHandler(this.button22_Click);
            // 
            // button9
            // 
            this.button9.BackColor = Color.Azure;
            this.button9.FlatStyle = FlatStyle.Flat;
            this.button9.Location = new Point(136, 4);
            this.button9.Margin = new Padding(1);
            this.button9.Name = "button9";
            this.button9.Size = new Size(22, 22);
            this.button9.TabIndex = 143;
            this.button9.Text = "●";
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new EventHandler(this.button22_Click);
            // 
            // button10
            // 
            this.button10.BackColor = Color.Azure;
            this.button10.FlatStyle = FlatStyle.Flat;
            this.button10.Location = new Point(112, 4);
            this.button10.Margin = new Padding(1);
            this.button10.Name = "button10";
            this.button10.Size = new Size(22, 22);
            this.button10.TabIndex = 142;
            this.button10.Text = "◆";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new EventHandler(this.button22_Click);
            // 
            // button11
            // 
            this.button11.BackColor = Color.Azure;
            this.button11.FlatStyle = FlatStyle.Flat;
            this.button11.Location = new Point(184, 4);
            this.button11.Margin = new Padding(1);
            this.button11.Name = "button11";
            this.button11.Size = new Size(22, 22);
            this.button11.TabIndex = 141;
            this.button11.Text = "⊙";
            this.button11.UseVisualStyleBackColor = false;
            this.button11.Click += new EventHandler(this.button22_Click);
            // 
            // button20
            // 
            this.button20.BackColor = Color.Azure;
            this.button20.FlatStyle = FlatStyle.Flat;
            this.button20.Location = new Point(160, 4);
            this.button20.Margin = new Padding(1);
            this.button20.Name = "button20";
            this.button20.Size = new Size(22, 22);
            this.button20.TabIndex = 140;
            this.button20.Text = "◈";
            this.button20.UseVisualStyleBackColor = false;
            this.button20.Click += new EventHandler(this.button22_Click);
            // 
            // button21
            // 
            this.button21.BackColor = Color.Azure;
            this.button21.FlatStyle = FlatStyle.Flat;
            this.button21.Location = new Point(88, 4);
            this.button21.Margin = new Padding(1);
            this.button21.Name = "button21";
            this.button21.Size = new Size(22, 22);
            this.button21.TabIndex = 139;
            this.button21.Text = "▶";
            this.button21.UseVisualStyleBackColor = false;
            this.button21.Click += new EventHandler(this.button22_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.DimGray;
            this.label5.Location = new Point(5, 8);
            this.label5.Margin = new Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(57, 12);
            this.label5.TabIndex = 138;
            this.label5.Text = "특수문자:";
            // 
            // button22
            // 
            this.button22.BackColor = Color.Azure;
            this.button22.FlatStyle = FlatStyle.Flat;
            this.button22.Location = new Point(64, 4);
            this.button22.Margin = new Padding(1);
            this.button22.Name = "button22";
            this.button22.Size = new Size(22, 22);
            this.button22.TabIndex = 2;
            this.button22.Text = "☞";
            this.button22.UseVisualStyleBackColor = false;
            this.button22.Click += new EventHandler(this.button22_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new Font("굴림", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = Color.DimGray;
            this.label2.Location = new Point(6, 267);
            this.label2.Name = "label2";
            this.label2.Size = new Size(81, 13);
            this.label2.TabIndex = 152;
            this.label2.Text = "< 예시자료 >";
            // 
            // button_null
            // 
            this.button_null.Location = new Point(12, 91);
            this.button_null.Name = "button_null";
            this.button_null.Size = new Size(18, 15);
            this.button_null.TabIndex = 154;
            this.button_null.Text = "null";
            this.button_null.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.월ToolStripMenuItem,
            this.월ToolStripMenuItem1,
            this.월ToolStripMenuItem2,
            this.월ToolStripMenuItem3,
            this.월ToolStripMenuItem4,
            this.월ToolStripMenuItem5,
            this.월ToolStripMenuItem6,
            this.월ToolStripMenuItem7,
            this.월ToolStripMenuItem8,
            this.월ToolStripMenuItem9,
            this.월ToolStripMenuItem10,
            this.월ToolStripMenuItem11});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new Size(76, 268);
            // 
            // 월ToolStripMenuItem
            // 
            this.월ToolStripMenuItem.Name = "월ToolStripMenuItem";
            this.월ToolStripMenuItem.Size = new Size(75, 22);
            this.월ToolStripMenuItem.Text = "3월";
            this.월ToolStripMenuItem.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem1
            // 
            this.월ToolStripMenuItem1.Name = "월ToolStripMenuItem1";
            this.월ToolStripMenuItem1.Size = new Size(75, 22);
            this.월ToolStripMenuItem1.Text = "4월";
            this.월ToolStripMenuItem1.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem2
            // 
            this.월ToolStripMenuItem2.Name = "월ToolStripMenuItem2";
            this.월ToolStripMenuItem2.Size = new Size(75, 22);
            this.월ToolStripMenuItem2.Text = "5월";
            this.월ToolStripMenuItem2.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem3
            // 
            this.월ToolStripMenuItem3.Name = "월ToolStripMenuItem3";
            this.월ToolStripMenuItem3.Size = new Size(75, 22);
            this.월ToolStripMenuItem3.Text = "6월";
            this.월ToolStripMenuItem3.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem4
            // 
            this.월ToolStripMenuItem4.Name = "월ToolStripMenuItem4";
            this.월ToolStripMenuItem4.Size = new Size(75, 22);
            this.월ToolStripMenuItem4.Text = "7월";
            this.월ToolStripMenuItem4.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem5
            // 
            this.월ToolStripMenuItem5.Name = "월ToolStripMenuItem5";
            this.월ToolStripMenuItem5.Size = new Size(75, 22);
            this.월ToolStripMenuItem5.Text = "8월";
            this.월ToolStripMenuItem5.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem6
            // 
            this.월ToolStripMenuItem6.Name = "월ToolStripMenuItem6";
            this.월ToolStripMenuItem6.Size = new Size(75, 22);
            this.월ToolStripMenuItem6.Text = "9월";
            this.월ToolStripMenuItem6.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem7
            // 
            this.월ToolStripMenuItem7.Name = "월ToolStripMenuItem7";
            this.월ToolStripMenuItem7.Size = new Size(75, 22);
            this.월ToolStripMenuItem7.Text = "10월";
            this.월ToolStripMenuItem7.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem8
            // 
            this.월ToolStripMenuItem8.Name = "월ToolStripMenuItem8";
            this.월ToolStripMenuItem8.Size = new Size(75, 22);
            this.월ToolStripMenuItem8.Text = "11월";
            this.월ToolStripMenuItem8.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem9
            // 
            this.월ToolStripMenuItem9.Name = "월ToolStripMenuItem9";
            this.월ToolStripMenuItem9.Size = new Size(75, 22);
            this.월ToolStripMenuItem9.Text = "12월";
            this.월ToolStripMenuItem9.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem10
            // 
            this.월ToolStripMenuItem10.Name = "월ToolStripMenuItem10";
            this.월ToolStripMenuItem10.Size = new Size(75, 22);
            this.월ToolStripMenuItem10.Text = "1월";
            this.월ToolStripMenuItem10.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // 월ToolStripMenuItem11
            // 
            this.월ToolStripMenuItem11.Name = "월ToolStripMenuItem11";
            this.월ToolStripMenuItem11.Size = new Size(75, 22);
            this.월ToolStripMenuItem11.Text = "2월";
            this.월ToolStripMenuItem11.Click += new EventHandler(this.월ToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
            this.규칙ToolStripMenuItem,
            this.건강ToolStripMenuItem,
            this.안내ToolStripMenuItem,
            this.안전ToolStripMenuItem,
            this.인성ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new Size(99, 114);
            // 
            // 규칙ToolStripMenuItem
            // 
            this.규칙ToolStripMenuItem.Name = "규칙ToolStripMenuItem";
            this.규칙ToolStripMenuItem.Size = new Size(98, 22);
            this.규칙ToolStripMenuItem.Text = "규칙";
            this.규칙ToolStripMenuItem.Click += new EventHandler(this.규칙ToolStripMenuItem_Click);
            // 
            // 건강ToolStripMenuItem
            // 
            this.건강ToolStripMenuItem.Name = "건강ToolStripMenuItem";
            this.건강ToolStripMenuItem.Size = new Size(98, 22);
            this.건강ToolStripMenuItem.Text = "건강";
            this.건강ToolStripMenuItem.Click += new EventHandler(this.규칙ToolStripMenuItem_Click);
            // 
            // 안내ToolStripMenuItem
            // 
            this.안내ToolStripMenuItem.Name = "안내ToolStripMenuItem";
            this.안내ToolStripMenuItem.Size = new Size(98, 22);
            this.안내ToolStripMenuItem.Text = "안내";
            this.안내ToolStripMenuItem.Click += new EventHandler(this.규칙ToolStripMenuItem_Click);
            // 
            // 안전ToolStripMenuItem
            // 
            this.안전ToolStripMenuItem.Name = "안전ToolStripMenuItem";
            this.안전ToolStripMenuItem.Size = new Size(98, 22);
            this.안전ToolStripMenuItem.Text = "안전";
            this.안전ToolStripMenuItem.Click += new EventHandler(this.규칙ToolStripMenuItem_Click);
            // 
            // 인성ToolStripMenuItem
            // 
            this.인성ToolStripMenuItem.Name = "인성ToolStripMenuItem";
            this.인성ToolStripMenuItem.Size = new Size(98, 22);
            this.인성ToolStripMenuItem.Text = "인성";
            this.인성ToolStripMenuItem.Click += new EventHandler(this.규칙ToolStripMenuItem_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new ToolStripItem[] {
            this.급한자ToolStripMenuItem,
            this.급한자ToolStripMenuItem1,
            this.급한자ToolStripMenuItem2,
            this.급한자ToolStripMenuItem3,
            this.한자성어ToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new Size(123, 114);
            // 
            // 급한자ToolStripMenuItem
            // 
            this.급한자ToolStripMenuItem.Name = "급한자ToolStripMenuItem";
            this.급한자ToolStripMenuItem.Size = new Size(122, 22);
            this.급한자ToolStripMenuItem.Text = "8급 한자";
            this.급한자ToolStripMenuItem.Click += new EventHandler(this.급한자ToolStripMenuItem_Click);
            // 
            // 급한자ToolStripMenuItem1
            // 
            this.급한자ToolStripMenuItem1.Name = "급한자ToolStripMenuItem1";
            this.급한자ToolStripMenuItem1.Size = new Size(122, 22);
            this.급한자ToolStripMenuItem1.Text = "7급 한자";
            this.급한자ToolStripMenuItem1.Click += new EventHandler(this.급한자ToolStripMenuItem_Click);
            // 
            // 급한자ToolStripMenuItem2
            // 
            this.급한자ToolStripMenuItem2.Name = "급한자ToolStripMenuItem2";
            this.급한자ToolStripMenuItem2.Size = new Size(122, 22);
            this.급한자ToolStripMenuItem2.Text = "6급 한자";
            this.급한자ToolStripMenuItem2.Click += new EventHandler(this.급한자ToolStripMenuItem_Click);
            // 
            // 급한자ToolStripMenuItem3
            // 
            this.급한자ToolStripMenuItem3.Name = "급한자ToolStripMenuItem3";
            this.급한자ToolStripMenuItem3.Size = new Size(122, 22);
            this.급한자ToolStripMenuItem3.Text = "5급 한자";
            this.급한자ToolStripMenuItem3.Click += new EventHandler(this.급한자ToolStripMenuItem_Click);
            // 
            // 한자성어ToolStripMenuItem
            // 
            this.한자성어ToolStripMenuItem.Name = "한자성어ToolStripMenuItem";
            this.한자성어ToolStripMenuItem.Size = new Size(122, 22);
            this.한자성어ToolStripMenuItem.Text = "한자성어";
            this.한자성어ToolStripMenuItem.Click += new EventHandler(this.급한자ToolStripMenuItem_Click);
            // 
            // axHwpCtrl1
            // 
            this.axHwpCtrl1.Dock = DockStyle.Fill;
            this.axHwpCtrl1.Enabled = true;
            this.axHwpCtrl1.Location = new Point(0, 0);
            this.axHwpCtrl1.Margin = new Padding(0);
            this.axHwpCtrl1.Name = "axHwpCtrl1";
            this.axHwpCtrl1.OcxState = ((AxHost.State)(resources.GetObject("axHwpCtrl1.OcxState")));
            this.axHwpCtrl1.Size = new Size(791, 234);
            this.axHwpCtrl1.TabIndex = 156;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.button22);
            this.panel1.Controls.Add(this.button21);
            this.panel1.Controls.Add(this.button20);
            this.panel1.Controls.Add(this.button11);
            this.panel1.Controls.Add(this.button10);
            this.panel1.Controls.Add(this.button9);
            this.panel1.Controls.Add(this.button19);
            this.panel1.Controls.Add(this.button14);
            this.panel1.Controls.Add(this.button17);
            this.panel1.Controls.Add(this.button13);
            this.panel1.Controls.Add(this.button18);
            this.panel1.Controls.Add(this.button12);
            this.panel1.Controls.Add(this.button16);
            this.panel1.Controls.Add(this.button15);
            this.panel1.Location = new Point(2, 221);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(558, 31);
            this.panel1.TabIndex = 157;
            // 
            // button3
            // 
            this.button3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button3.Location = new Point(434, 3);
            this.button3.Name = "button3";
            this.button3.Padding = new Padding(0, 1, 0, 0);
            this.button3.Size = new Size(121, 23);
            this.button3.TabIndex = 158;
            this.button3.Text = "특수문자 직접선택";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button_g2
            // 
            this.button_g2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_g2.BackColor = Color.Gainsboro;
            this.button_g2.FlatStyle = FlatStyle.Popup;
            this.button_g2.ForeColor = Color.Black;
            this.button_g2.Location = new Point(195, 262);
            this.button_g2.Name = "button_g2";
            this.button_g2.Size = new Size(70, 22);
            this.button_g2.TabIndex = 158;
            this.button_g2.Tag = "g2";
            this.button_g2.Text = "학년 공지";
            this.button_g2.UseVisualStyleBackColor = false;
            this.button_g2.Click += new EventHandler(this.button4_Click);
            // 
            // button_g1
            // 
            this.button_g1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button_g1.BackColor = Color.Gainsboro;
            this.button_g1.FlatStyle = FlatStyle.Popup;
            this.button_g1.ForeColor = Color.Black;
            this.button_g1.Location = new Point(117, 262);
            this.button_g1.Name = "button_g1";
            this.button_g1.Size = new Size(72, 22);
            this.button_g1.TabIndex = 159;
            this.button_g1.Tag = "g1";
            this.button_g1.Text = "학교 공지";
            this.button_g1.UseVisualStyleBackColor = false;
            this.button_g1.Click += new EventHandler(this.button5_Click);
            // 
            // panel_hwp
            // 
            this.panel_hwp.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel_hwp.Controls.Add(this.axHwpCtrl1);
            this.panel_hwp.Location = new Point(37, 4);
            this.panel_hwp.Margin = new Padding(0);
            this.panel_hwp.Name = "panel_hwp";
            this.panel_hwp.Size = new Size(791, 234);
            this.panel_hwp.TabIndex = 160;
            // 
            // button_copyweek
            // 
            this.button_copyweek.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_copyweek.BackColor = Color.Gainsboro;
            this.button_copyweek.FlatStyle = FlatStyle.Flat;
            this.button_copyweek.ForeColor = Color.Black;
            this.button_copyweek.Location = new Point(701, 226);
            this.button_copyweek.Name = "button_copyweek";
            this.button_copyweek.Size = new Size(102, 22);
            this.button_copyweek.TabIndex = 161;
            this.button_copyweek.Tag = "hanja_4";
            this.button_copyweek.Text = "다른주로 복사";
            this.button_copyweek.UseVisualStyleBackColor = false;
            this.button_copyweek.Click += new EventHandler(this.button_copyweek_Click);
            // 
            // pop_gajung
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(836, 552);
            this.ControlBox = false;
            this.Controls.Add(this.button_copyweek);
            this.Controls.Add(this.button_g1);
            this.Controls.Add(this.button_g2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.button_6);
            this.Controls.Add(this.button_5);
            this.Controls.Add(this.button_4);
            this.Controls.Add(this.button_3);
            this.Controls.Add(this.button_2);
            this.Controls.Add(this.button_1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button_null);
            this.Controls.Add(this.panel_hwp);
            this.MaximizeBox = false;
            this.MinimumSize = new Size(840, 560);
            this.Name = "pop_gajung";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "가정통신 ★☆ 실제 한글파일 변환시와 동일하게 폰트 종류, 크기 등을 우클릭하여 설정할 수 있습니다.";
            this.FormClosing += new FormClosingEventHandler(this.pop_gajung_FormClosing);
            this.Load += new EventHandler(this.pop_gajung_Load);
            this.Shown += new EventHandler(this.pop_gajung_Shown);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            ((ISupportInitialize)(this.axHwpCtrl1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel_hwp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
