/*
 * Edits a semester's table of planned rows in a Windows Forms window, backed by Jet databases
 * opened through OLE DB. The semester radio buttons choose the database: semester 1 uses sj1.mdb
 * and semester 2 uses sj2.mdb, through ConStr1, and they also set hakgidx, the index into the
 * per-semester week lists. load_data fills dataGridView1 from two queries, one on the table named
 * by selected_subj and one on table 행, then sorts the rows by the Column_sgno column. The flags
 * stok and stokk gate this work: the radio handler reloads only when stok is set, and load_data
 * does nothing until stokk is set. The parameterless constructor marks the window as main and
 * shows a loading dialog on a pool thread; the two-argument constructor passes in a semester and
 * an sgno instead.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;



namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo : Form
    {
        // Load차트 쓰레드에서 넘어오는 Form
        loading_form.Form1 loadform;
        int total_datachasi = 0;
        /// <summary>
        /// Gates the semester handler: only while true does a radio change save the semester to
        /// usd.ini and reload the grids.
        /// </summary>
        Boolean stok = false;
        Boolean stokk = false;//첫load가 완료되면 모든 이벤트를 수행합니다.
        Boolean jucha_changed = false; // 주차를 변경하면 true로 되며 dataview만 재 로딩합니다. view에 이용됩니다.  
        Boolean data_changed = false; // datagridview에서 데이터가 변경되었을 때 저장의사를 묻습니다.
        Boolean data_changed_timesave = false;
        Boolean ismain = false;
        Boolean now_changed = false; //true면 저장체크 yes면 저장, no이면 원상복귀

        int maxday = 0;
        /// <summary>
        /// Per-semester totals set by load_gijun_hangsasisu, either from the summed per-index
        /// counts or from the fallback lists.
        /// </summary>
        int changche_total_1hak_g = 0;
        int changche_total_2hak_g = 0;
        int hangsa_total_1hak_h = 0;
        int hangsa_total_2hak_h = 0;
        //창체 총이수 시간
        int[] changche_1hak_g = new int[5];
        int[] changche_2hak_g = new int[5];
        // 행사 총시수
        int[] hangsa_1hak_h = new int[5];
        int[] hangsa_2hak_h = new int[5];
        Boolean down_changche_h = false; //행사 다운시 주차조정
        Boolean down_changche_y1 = false;
        Boolean down_changche_y2 = false;
        Boolean reload_from = false;
        Boolean restart_form = false;
        Boolean save_hangsa_chasi = false;


        /// <summary>
        /// Every Data Source is a relative file name, so Jet resolves it against the process
        /// working directory.
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        /// <summary>
        /// Replaced by the semester handlers and load_hakgi_sub: sj1.mdb for semester 1 and sj2.mdb
        /// otherwise; load_data opens whatever it holds at that moment.
        /// </summary>
        string ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
        string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche.mdb";
        string ConStr3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche_h.mdb";
        // 서버 전송용
        string selected_subj = "창";
        /// <summary>
        /// A value of "0" makes load_gijun_hangsasisu return with every total and array left as it
        /// was.
        /// </summary>
        string ayear = "";
        bool isnotloading = true; // 편집 리로딩 없이 전체눈금 해제
        // 현재 trim 조건인 유효값
        string selected_yungyuk = "전체";
        // grid 중간에 column 추가
        string xcolumn_ano = "Column8"; // ano열
        string xcolumn_spi = "Column17"; // spi열 Column17
        /// <summary>
        /// Names the same column that load_data sorts by after both queries.
        /// </summary>
        string xcolumn_idx = "Column_sgno"; // idx열 sgno

        /// <summary>
        /// Filled together through out parameters by loat_week_gigan, one list per semester, and
        /// read at index hakgidx.
        /// </summary>
        List<string>[] all_month;
        List<string>[] all_week;
        List<string>[] all_gigan;
        List<string>[] all_weekt;
        /// <summary>
        /// 0 when radioButton_hak1 is checked and 1 otherwise, kept in step by set_hakgiidx.
        /// </summary>
        int hakgidx = 0;
        bool hml_prt = false;

        bool click_chasi = false;
        int scell_fidx = 0;
        int scell_lastidx = 0;

        string sgno_come = "";
        string hakgi_come = "";

        int rer = 0;
        int rerr = 0;
        int rrr = 0;
        int ccc = 0;
        bool islinebreak = false;
        bool overrow = false;
        int overrowsell = 0;

        int redo_current = 0; // when undo or backup click after redo can reload redo-message
        int first_rowindex = 0;
        int last_roeindex = 0;
        Color tcolor = Color.Crimson;

        const string RegRoot = "Software\\BelbeVel\\SchoolMaster\\2012";

        string st2 = "";

        List<string> halgong_list = new List<string>();
        List<string> sgno_list = new List<string>(150);
        bool ttemp = true;
        bool isfirstclick = true;
        pop_haldong_sisuform ff_haldong;

        List<int> past_grid_row = new List<int>();
        List<int> past_grid_cell = new List<int>();
        Stack<string> stack_un1 = new Stack<string>();
        Stack<int> stack_un2 = new Stack<int>();
        Stack<string> stack_un3 = new Stack<string>();
        Stack<string> stack_re1 = new Stack<string>();
        Stack<int> stack_re2 = new Stack<int>();
        Stack<string> stack_re3 = new Stack<string>();

        string back_dir = ".\\bin_hdb\\";
        int db_saved_maxinum = 30; // 저장개수
        string[] backup_file_arr = new string[] { "sj1.mdb", "sj2.mdb", "sm_md.mdb", "year_table.mdb" };

        List<int> undo_db = new List<int>();
        List<int> redo_db = new List<int>();
        bool picturebox_undo_enable = true;
        bool picturebox_redo_enable = true;

        /// <summary>
        /// Equals RegRoot with the form's own subkey appended.
        /// </summary>
        string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\edjindo2_form2";

        string userdir = "";
        string save_excelfilename = "";
        string save_currentdir = "";

        #region 창체시수 체크 바뀐거
        List<int> jujae_idx = new List<int>();
        List<string> jujae_spi = new List<string>();
        List<int> jujae_idx2 = new List<int>();
        List<string> jujae_spi2 = new List<string>(); 
        #endregion

        private IContainer components;
        private DataGridView dataGridView1;
        private TableLayoutPanel tableLayoutPanel1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 선택된셀위에행추가ToolStripMenuItem;
        private ToolStripMenuItem 선택된셀아래에행추가ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 선택된셀삭ToolStripMenuItem;
        private ToolStripMenuItem 제ToolStripMenuItem;
        private ToolStripMenuItem 선택된행아래에행추가ToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem 복사하기ToolStripMenuItem;
        private ToolStripMenuItem 붙여넣기ToolStripMenuItem;
        private ToolStripMenuItem 내용지우기ToolStripMenuItem;
        private ToolStripMenuItem 내용짤라내기ToolStripMenuItem;
        private ToolStripMenuItem 내용채우기ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private Panel panel1;
        private PictureBox pictureBox_undo;
        private PictureBox pictureBox_redo;
        private Button button3;
        private Button button2;
        private GroupBox groupBox1;
        private RadioButton radioButton_hak2;
        private RadioButton radioButton_hak1;
        private Button button_add;
        private Button button_save;
        private Button button_dell;
        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView2;
        private ComboBox comboBox1;
        private Button button4;
        private ToolStripMenuItem 행추가해서붙여넣기ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem 올리기학년공유방으로ToolStripMenuItem;
        private ToolStripMenuItem 내려받기교과진도표ToolStripMenuItem;
        private Button button_cloud;
        private Button button_excel;
        private Button button_print;
        private ComboBox comboBox2;
        private Button button5;
        private ToolStripMenuItem 선택행복사후삭제ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 올리기학교공유창체진도표ToolStripMenuItem;
        private ToolStripMenuItem 내려받기학교공유창체진도표ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem 우리반자료실에올리기창체진도표ToolStripMenuItem;
        private ToolStripMenuItem 우리반자료실에서내려받기창체진도표ToolStripMenuItem;
        private ToolStripMenuItem 다른학기로보내기ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem 차시늘리기ToolStripMenuItem;
        private ToolStripMenuItem 이전차시와합치기ToolStripMenuItem;
        private ToolStripMenuItem 다음차시와합치기ToolStripMenuItem;
        private Button button_ex;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripMenuItem 우리반자료실진도표삭제ToolStripMenuItem;
        private ToolStripMenuItem 학교공유삭제ToolStripMenuItem;
        private ToolStripMenuItem 진도수정재구성ToolStripMenuItem;
        private Button button_hwp_j;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem 양식1주별ToolStripMenuItem;
        private ToolStripMenuItem 양식2날짜별ToolStripMenuItem;
        private CheckBox checkBox_fixx;
        private Button button6;
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem 진도표에넣기ToolStripMenuItem;
        private ComboBox comboBox_ex;
        private Button button_lastyear;
        private Button button_hwpedit;
        private Button button7;
        private CheckBox checkBox_autochasi;
        private ToolStripStatusLabel toolStripStatusLabel_an;
        private ToolStripMenuItem 날짜진도고정시키기ToolStripMenuItem;
        private ToolStripMenuItem 날짜진도고정해제ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private Button button_haldongsisu;
        private ToolStripMenuItem 다른학기로복사하기ToolStripMenuItem;
        private ToolStripMenuItem 선택한차시합치기감축ToolStripMenuItem;
        private Button button_jujae;
        private Button button12hak;
        private Label label1;
        private CheckBox checkBox_oneline;
        private ToolStripMenuItem 학교공유창체진도표설정ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem 주제통합에서제외ToolStripMenuItem;
        private Button button_iphak;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem 다른학년창체진도표불러오기ToolStripMenuItem;
        private Button button_addsj;
        private ToolStripMenuItem 날짜시간바꾸기ToolStripMenuItem;
        private Button button_search;
        private TextBox textBox_search;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem 학교자율과목으로보내기ToolStripMenuItem;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewComboBoxColumn Column9;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column55;
        private DataGridViewTextBoxColumn Column_ayoung;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column_sgno;
        private DataGridViewTextBoxColumn Column_sp1;
        private DataGridViewTextBoxColumn Column_sp2;
        private DataGridViewTextBoxColumn Column_sp3;
        private DataGridViewTextBoxColumn Column_h;
        private DataGridViewTextBoxColumn Column_sno2;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column19;
        private ContextMenuStrip contextMenuStrip6;
        private ToolStripMenuItem hwp편집창열기ToolStripMenuItem;
        private ToolStripMenuItem 복사한내용적용하기ToolStripMenuItem;
        private ToolStripMenuItem 설명서ToolStripMenuItem;

        /// <summary>
        /// Matches WaitCallback so it can run on a pool thread; ShowDialog blocks that thread until
        /// the dialog closes, and state is ignored.
        /// </summary>
        private void view_startpage(object state)
        {
            loadform.ShowDialog();
        }

        /// <summary>
        /// Sets ismain after InitializeComponent but before set_contextmenu_image, so the three
        /// send and copy menu items stay enabled and set_editsell_sellected stays inert.
        /// load_hakgi_sub then checks a radio button, but the handler reloads only when stok is
        /// true.
        /// </summary>
        public edjindo()
        {
            // The loading dialog is made here and shown modally on a pool thread while the form is
            // built on the UI thread.
            loadform = new loading_form.Form1();
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(view_startpage));
            InitializeComponent();
            ismain = true;
            Icon = new Icon("smico6.i");
            // Rows are added as positional value arrays, so each array's order must match the
            // designer column order.
            dataGridView1.AutoGenerateColumns = false;
            set_subj_year();            
            // Must be set before any load, because load_data and the semester handler read
            // comboBox2.Text.
            comboBox2.SelectedIndex = 0;
            set_contextmenu_image();
            set_cloude_buttonimage();
            load_hakgi_sub();
            set_jindo_sisu();

        }
        /// <summary>
        /// The semester and sgno passed in are kept so load_hakgi_sub can use the semester instead
        /// of the one saved in usd.ini. ismain stays false, so the three send and copy menu items
        /// get disabled and set_editsell_sellected takes effect; this path shows no loading dialog.
        /// </summary>
        public edjindo(string hakgii, string sgno)
        {
            InitializeComponent();
            Icon = new Icon("smico6.i");
            dataGridView1.AutoGenerateColumns = false;
            sgno_come = sgno;
            hakgi_come = hakgii;
            set_subj_year();
            comboBox2.SelectedIndex = 0;
            set_contextmenu_image();
            load_hakgi_sub();
        }
        public edjindo(int anyok)
        {
        }

        /// <summary>
        /// Selects cells 0 through 8 of row cc, only when the window was not opened as main; cc
        /// must be an existing row index.
        /// </summary>
        private void set_editsell_sellected(int cc)
        {
            if (ismain)
                return;
            int rr = cc;
            dataGridView1.Rows[rr].Cells[0].Selected = true;
            dataGridView1.Rows[rr].Cells[1].Selected = true;
            dataGridView1.Rows[rr].Cells[2].Selected = true;
            dataGridView1.Rows[rr].Cells[3].Selected = true;
            dataGridView1.Rows[rr].Cells[4].Selected = true;
            dataGridView1.Rows[rr].Cells[5].Selected = true;
            dataGridView1.Rows[rr].Cells[6].Selected = true;
            dataGridView1.Rows[rr].Cells[7].Selected = true;
            dataGridView1.Rows[rr].Cells[8].Selected = true;
        }

        /// <summary>
        /// Copies each index of the per-semester count lists into the four five-slot arrays and
        /// sums each semester as it goes. Only the first-semester sum decides the source of both
        /// totals: if trc[0] is {10,5,0,3,2}, tr is 20, so changche_total_1hak_g becomes 20 and
        /// changche_total_2hak_g takes trt even if trt is 0. The event totals always come from the
        /// summed hsc values.
        /// </summary>
        private void load_gijun_hangsasisu()
        {
            if (ayear == "0")
                return;
            // Gijunsisu 또는 year_table의 해당 연도의 창체, 행사시간을 불러옵니다.
            g_siilsu_get.Form1 gij = new g_siilsu_get.Form1(1);
            List<int>[] trc = gij.get_school_psisu_changche_yung(ayear);
            int[][] hsc = gij.changche_subjhangsasisu_hak_year;
            int tr = 0;
            int trt = 0;
            int hs = 0;
            int hst = 0;
            // Bounded by the count of the first-semester list; the same index is read from the
            // other three lists, so they need at least as many entries.
            for (int ir = 0; ir < trc[0].Count; ir++)
            {
                changche_1hak_g[ir] = trc[0][ir];
                tr += trc[0][ir];
                changche_2hak_g[ir] = trc[1][ir];
                trt += trc[1][ir];
                hangsa_1hak_h[ir] = hsc[0][ir];
                hs += hsc[0][ir];
                hangsa_2hak_h[ir] = hsc[1][ir];
                hst += hsc[1][ir];
            }
            if (tr > 0)
            {
                changche_total_1hak_g = tr;
                changche_total_2hak_g = trt;
            }
            else
            {
                // GijunSisu에서 불러옴 
                List<int>[] sisu_g = gij.get_school_psisu_hakgi(ayear);
                // Both totals come from the last index of the first list, so both lists must be
                // non-empty and the second at least as long.
                int ssisu = sisu_g[0].Count - 1;
                changche_total_1hak_g = sisu_g[0][ssisu];
                changche_total_2hak_g = sisu_g[1][ssisu];
            }
            hangsa_total_1hak_h = hs;
            hangsa_total_2hak_h = hst;

        }

        private void set_contextmenu_image()
        {
            // Hidden here, so this menu item only ever appears if other code makes it visible
            // again.
            선택된행아래에행추가ToolStripMenuItem.Visible = false;
            Button b42 = button_print;
            Button cf3 = button_hwp_j;

            // One image is shared by two menu items and two buttons. Images are read from relative
            // paths, so the working directory must contain the imag folder.
            // A missing image file leaves the item without it (it must not stop the window).
            try {
            양식1주별ToolStripMenuItem.Image = 양식2날짜별ToolStripMenuItem.Image = b42.Image = cf3.Image = Image.FromFile(".\\imag\\hwp00"); // 지도서양식으로 내보내기
            // All these loads share one try block, so the first file that fails to load skips
            // every later assignment in it, and the remaining items get no image either.
            복사하기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\CopyHS");            
            붙여넣기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\PasteHS");
            행추가해서붙여넣기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\AddTableHS"); 
            내용지우기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\DeleteHS"); 
            내용짤라내기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\CutHS");            
            선택된셀삭ToolStripMenuItem.Image = Image.FromFile(".\\imag\\Remove");
            제ToolStripMenuItem.Image = 선택된셀위에행추가ToolStripMenuItem.Image = Image.FromFile(".\\imag\\WindowsHS"); 
            선택된셀아래에행추가ToolStripMenuItem.Image = 선택된행아래에행추가ToolStripMenuItem.Image = Image.FromFile(".\\imag\\TileWindowsHorizontallyHS");            
            선택행복사후삭제ToolStripMenuItem.Image = Image.FromFile(".\\imag\\SplitSubdocumentHS");
            우리반자료실에서내려받기창체진도표ToolStripMenuItem.Image = Image.FromFile(".\\imag\\blue13_down");
            우리반자료실에올리기창체진도표ToolStripMenuItem.Image = Image.FromFile(".\\imag\\blue13_up");
            우리반자료실진도표삭제ToolStripMenuItem.Image = Image.FromFile(".\\imag\\Remove");
            차시늘리기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\c_nadd");
            이전차시와합치기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\com_m2");
            다음차시와합치기ToolStripMenuItem.Image = Image.FromFile(".\\imag\\com_m3");
            진도수정재구성ToolStripMenuItem.Image = Image.FromFile("imag\\EditInformationHS");
            날짜진도고정시키기ToolStripMenuItem.Image = Image.FromFile("imag\\PushpinHS");
            날짜진도고정해제ToolStripMenuItem.Image = Image.FromFile("imag\\CutHS");
            선택한차시합치기감축ToolStripMenuItem.Image = Image.FromFile(".\\imag\\com_m");
            날짜시간바꾸기ToolStripMenuItem.Image = Image.FromFile("imag\\numm");
            학교자율과목으로보내기ToolStripMenuItem.Image = Image.FromFile("imag\\purple08_next");
            } catch { }
            // Only a window built by the two-argument constructor reaches this, because ismain is
            // false there.
            if (!ismain) { 
                다른학기로보내기ToolStripMenuItem.Enabled = 다른학기로복사하기ToolStripMenuItem.Enabled = 학교자율과목으로보내기ToolStripMenuItem.Enabled = false; 
            }
            // Has its own try block, so this image is attempted even when the block above failed
            // partway.
            try { 진도표에넣기ToolStripMenuItem.Image = Image.FromFile("imag\\arr_back"); } catch { }

        }
        /// <summary>
        /// Wraps ee_jsgno, which starts as an empty string.
        /// </summary>
        public string Ee_jsgno { get => ee_jsgno; set => ee_jsgno = value; }

        string ee_jsgno = "";


        /// <summary>
        /// Fills all four week-list arrays in one call, one list per semester; fixweek and other
        /// readers index them by hakgidx.
        /// </summary>
        private void loat_week_gigan()
        {
            g_siilsu_get.Form1 gij = new g_siilsu_get.Form1(1);
            gij.month_week_gigan_per_hakgi_autoAdj(out all_month, out all_week, out all_gigan, out all_weekt);
        }
        // DB의 주차를 현재 관심있는 duration에 맞게 주차 수정 fixing
        private string fixweek(string weekt)
        {
            // Finds weekt in the current semester's all_weekt list and returns the all_week entry
            // at the same position with "주" appended. For example, if "3" sits at index 1 of
            // all_weekt[hakgidx] and all_week[hakgidx][1] is "2", the result is "2주".
            try
            {
                int i = all_weekt[hakgidx].IndexOf(weekt);
                if (i != -1)
                    return (all_week[hakgidx][i]) + "주";
                else
                    return "";
            }
            catch { return ""; }
        }

        private void set_hakgiidx()
        {
            if (radioButton_hak1.Checked)
                hakgidx = 0;
            else
                hakgidx = 1;
        }
        /// <summary>
        /// Opens its own connection to gsisup.mdb and closes it after the three-argument overload
        /// returns.
        /// </summary>
        public List<string> get_haldonglist(string syear, bool allnae)
        {
            OleDbConnection Conng;
            Conng = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
            Conng.Open();
            List<string> re = get_haldonglist(syear, allnae, Conng);
            Conng.Close();
            return re;
        }

        public List<string> get_haldonglist(string syear, bool allnae, OleDbConnection Conng)
        {
            List<string> haldon = new List<string>();
            // Empty or "0" means no year, so the rows are gathered from all six tables,
            // changche_y1 to changche_y6.
            if (syear == "0" || syear == "")
            {
                for (int r = 1; r < 7; r++)
                {
                    // Both the table and the column are named from the loop counter, so the query
                    // for r = 2 reads y2 from changche_y2.
                    OleDbCommand dCom = new OleDbCommand("Select dae_y1, dae_y2, y" + r.ToString() + " From changche_y" + r.ToString() + " order by sno, sno2, dae_y2", Conng);
                    OleDbDataReader dRead = dCom.ExecuteReader();
                    while (dRead.Read())
                    {
                        if (dRead[0].ToString() != "안전한생활")  // 2022-04-19 2022년도부터 안전한 생활으로 인하여 제외
                        {
                            // Each entry joins the first two columns with the "レ" separator, and
                            // the third field is always "0" in this branch, so the per-year value
                            // is dropped.
                            string tmp = dRead[0].ToString() + "レ" + dRead[1].ToString() + "レ" + "0";

                            // Rows found in more than one table collapse to one entry, because
                            // equal keys are skipped.
                            if (!haldon.Contains(tmp))
                                haldon.Add(tmp);
                        }

                    }
                    dRead.Close();
                }
            }
            else
            {
                int yearno;
                // A null or non-numeric year returns the empty list without running a query.
                if (syear == null || !int.TryParse(syear, out yearno))
                    return haldon;
                // Only the parsed integer goes into the table and column names, so syear "3" reads
                // y3 from changche_y3.
                OleDbCommand dCom = new OleDbCommand("Select dae_y1, dae_y2, y" + yearno.ToString() + " From changche_y" + yearno.ToString() + " order by sno, sno2, dae_y2", Conng);
                OleDbDataReader dRead = dCom.ExecuteReader();
                while (dRead.Read())
                {
                    if (dRead[0].ToString() != "안전한생활") // 2022-04-19 2022년도부터 안전한 생활으로 인하여 제외
                    {
                        // With allnae every row is kept, including repeats and zero values;
                        // otherwise a row is kept only if its third column is neither empty nor
                        // "0".
                        if (allnae)
                            haldon.Add(dRead[0].ToString() + "レ" + dRead[1].ToString() + "レ" + dRead[2].ToString());
                        else
                        {
                            if (dRead[2].ToString() != "" && dRead[2].ToString() != "0")
                                haldon.Add(dRead[0].ToString() + "レ" + dRead[1].ToString() + "レ" + dRead[2].ToString());
                        }
                    }
                }
                dRead.Close();
            }
            return haldon;
        }
        List<string> snoh1 = new List<string>(100); // 학급별 창체영역 db내용
        List<string> snoh2 = new List<string>(100); // 학급별 창체영역 db내용

        // 학년별로 평어 만들기
        List<string> jujaesno_1hak = new List<string>();
        List<string> jujaesno_2hak = new List<string>();
        List<string> jujaesno_1hak_ysno = new List<string>();
        List<string> jujaesno_2hak_ysno = new List<string>();

        List<string> snoh = new List<string>(100);
        List<string> jujaesno_hak = new List<string>();

        /// <summary>
        /// Runs on every change of radioButton_hak1, whether it becomes checked or unchecked, so
        /// one handler covers both semesters. The styling, hakgidx and ConStr1 are always updated,
        /// while saving to usd.ini and reloading wait for stok.
        /// </summary>
        private void radioButton_hak1_CheckedChanged(object sender, EventArgs e)
        {
            // Must come first, because the reloads below read the week lists at hakgidx.
            set_hakgiidx();
            isfirstclick = true; // 학기 바꾸면 처음으로 돌림
            if (radioButton_hak1.Checked)
            {
                radioButton_hak1.ForeColor = Color.Crimson;
                radioButton_hak1.Font = new Font(Font, FontStyle.Bold);
                radioButton_hak2.ForeColor = Color.Black;
                radioButton_hak2.Font = new Font(Font, FontStyle.Regular);
                // ConStr1 is switched before the reload block, so load_data opens the database of
                // the semester just chosen.
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
                if (stok)
                    inicls.IniControl.setIni(".\\usd.ini", "login", "hakgi", "1");
            }
            else
            {
                radioButton_hak2.ForeColor = Color.Crimson;
                radioButton_hak2.Font = new Font(Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
                radioButton_hak1.Font = new Font(Font, FontStyle.Regular);
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
                if (stok)
                    inicls.IniControl.setIni(".\\usd.ini", "login", "hakgi", "2");
            }
            if (stok)
            {
                // Held false for the whole reload sequence and set back to true only after the
                // status labels are updated.
                ttemp = false;
                set_jindo_sisu();
                // Runs only for a specific area; with "전체" it is skipped and the grids load
                // unfiltered.
                if (comboBox2.Text != "전체")
                    copy_selected_yungyuk();
                load_data();
                load_data2();
                set_dell_rowbutton();
                set_toolstrip_label();
                ttemp = true;
            }
            dataGridView1.Focus();
        }

        private void load_hakgi_sub()
        {
            // 저장된 학기를 불러옵니다.
            string hakgi = inicls.IniControl.getIni(".\\usd.ini", "login", "hakgi");
            // A semester passed to the two-argument constructor overrides the saved one.
            if (hakgi_come != "") hakgi = hakgi_come;
            // Any value other than "1", including an empty or missing entry, selects semester 2
            // and sj2.mdb.
            if (hakgi == "1")
            {
                radioButton_hak1.Checked = true;
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            }
            else
            {
                radioButton_hak2.Checked = true;
                radioButton_hak2.ForeColor = Color.Crimson;
                radioButton_hak2.Font = new Font(Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
                radioButton_hak1.Font = new Font(Font, FontStyle.Regular);
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            comboBox1.SelectedIndex = 0;
            comboBox_ex.SelectedIndex = 0;
        }

        /// <summary>
        /// The second argument is never read; "1" checks semester 1 and anything else checks
        /// semester 2, leaving the rest to the change handler.
        /// </summary>
        private void load_hakgi_sub(string aaa, string bbb)
        {
            if (aaa == "1")
            {
                radioButton_hak1.Checked = true;
            }
            else
            {
                radioButton_hak2.Checked = true;
            }

        }
        /// <summary>
        /// Returns before opening any connection until stokk is set, then opens whichever semester
        /// database ConStr1 names.
        /// </summary>
        private void load_data()
        {
            if (!stokk) return;
            OleDbConnection Conn;
            Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            load_data(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Rebuilds dataGridView1 from two sources, the rows of the selected_subj table and the
        /// event rows of table 행, then sorts them together by the converted sgno. While it runs,
        /// isnotloading is held false and restored afterwards, and now_changed is cleared so a
        /// fresh load counts as unchanged.
        /// </summary>
        private void load_data(OleDbConnection Conn)
        {
            // Repeated here because callers may pass their own connection and skip the
            // parameterless overload.
            if (!stokk) return;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            fix_yuounyuk_sj(Conn);
            // The previous value is kept so a nested or outer caller gets its own setting back at
            // the end.
            bool past_notloading = isnotloading;
            isnotloading = false;
            dataGridView1.Rows.Clear();
            // One counter, starting at 5000, is passed by reference for every row of both queries,
            // so whatever conv_4_sgno does to it carries over from the first query into the
            // second.
            int totall = 5000;            
            OleDbDataReader dRead;
            // The 18 selected columns fill the 18 grid columns in order, except that column 0 gets
            // the literal "1" instead of sno; the second query writes "" there.
            string text = "Select sno, sgs, sdan, ssub, scs, sct, sjun, stjun, sp_t, ayoung, sgt, sp_i, sgno, sp1, sp2, sp3, h, sno2 From " + selected_subj + " order by sno ";
            
            OleDbCommand dataCom = new OleDbCommand(text, Conn);
            dRead = dataCom.ExecuteReader();
            while (dRead.Read())
            {
                dataGridView1.Rows.Add(
                    new object[] { "1", dRead[1].ToString(), dRead[2].ToString(), dRead[3].ToString(), dRead[4].ToString(),
                    dRead[5].ToString(), dRead[6].ToString(), dRead[7].ToString(), dRead[8].ToString(), dRead[9].ToString(),
                    dRead[10].ToString(), dRead[11].ToString(), conv_4_sgno(dRead[12].ToString(), ref totall), dRead[13].ToString(),
                    dRead[14].ToString(), dRead[15].ToString(), dRead[16].ToString(), dRead[17].ToString()});
            }
            dRead.Close();
   
            // By default takes event rows of five subj codes; for "창y" it takes only the code
            // equal to the first character of comboBox2.Text, which therefore must not be empty.
            text = "Select subj, sub, nae, sp_t, sgno, ayoung, sdan, scs, sct, stjun, sgs, sgt, sjun, allnae, sno From 행 where subj in ('창', '자', '동', '봉', '진') order by sno";
            if (selected_subj == "창y")
                text = "Select subj, sub, nae, sp_t, sgno, ayoung, sdan, scs, sct, stjun, sgs, sgt, sjun, allnae, sno From 행 where subj = ? order by sno";
            dataCom = new OleDbCommand(text, Conn);
            // OLE DB binds parameters by position to the ? marker, so the name given here is not
            // used in matching.
            if (selected_subj == "창y")
                dataCom.Parameters.AddWithValue("@subj", comboBox2.Text[0].ToString());
            dRead = dataCom.ExecuteReader();
            while (dRead.Read())
            {
                string sdan_h = dRead[6].ToString();
                // An empty sdan falls back to the sub column, and an empty stjun shows "<행사>", so
                // event rows never show blank in these two cells.
                if (sdan_h == "") sdan_h = dRead[1].ToString();
                string stjun_h = dRead[9].ToString();
                if (stjun_h == "") stjun_h = "<행사>";
                // Event rows put "h" in column 11, where table rows hold sp_i, and leave columns
                // 13 to 15 empty; column 16 gets sub and column 17 gets sno.
                dataGridView1.Rows.Add(
                    new object[] { "", conv_to_youngyuk(dRead[0].ToString()), sdan_h, dRead[2].ToString(), dRead[7].ToString(),
                    dRead[8].ToString(), dRead[12].ToString(), stjun_h, dRead[3].ToString(), dRead[5].ToString(),
                    dRead[11].ToString(), "h", conv_4_sgno(dRead[4].ToString(), ref totall), "", "", "", dRead[1].ToString(), dRead[14].ToString()});
            }
            dRead.Close();

            // The cells hold strings, so the sort compares text: "10" comes before "9" unless the
            // converted values have equal width.
            dataGridView1.Sort(Column_sgno, ListSortDirection.Ascending);
            // Runs after the sort, so it sees the merged final row order.
            set_gridview_sno();
            dataGridView1.ClearSelection();
            set_jujae_color();
            isnotloading = past_notloading;
            // Cleared last so that cell edits made by the load itself do not count as unsaved
            // changes.
            now_changed = false;
            load_month_day();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
    }
}
