/*
 * Holds the state of a Windows Forms editor built around dataGridView1, whose data lives in Access
 * .mdb files opened through the Jet 4.0 OLE DB provider with paths relative to the working
 * directory. The constructors pick an entry mode. The default one queues a loading dialog on a
 * pool thread and runs the full setup; the three-string one sets ismain to false and loads a given
 * semester and subject; the others only record flags, a year, or a position and size, some without
 * creating any controls. Keys read from the jundam table fill two per-semester lists, which
 * set_combox_subjlist copies into comboBox1. set_hakgiidx must run, and loat_week_gigan must have
 * filled the week lists, before FormatWeekLabel can return a label. set_hak_gumjunjong needs ayear
 * set before it can pick a segment of gumjungfull.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Threading;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Assigned only in the parameterless constructor, before InitializeComponent, and shown
        /// modally by view_startpage on a thread-pool thread. Every other constructor leaves it
        /// null, so any code touching it must expect that.
        /// </summary>
        private loading_form.Form1 loadform;
        
        private int total_datachasi = 0;
        private bool stok = false;
        private bool stokk = false;
        /// <summary>
        /// Exposed through Jucha_changed. The legacy (int, string) constructor clears it after
        /// selecting the semester radio button, together with data_changed.
        /// </summary>
        private bool jucha_changed = false;
        private bool data_changed = false;
        /// <summary>
        /// False only on instances built by the three-string constructor. The outcall constructor
        /// keeps this initializer value, and the others set it true explicitly.
        /// set_editsell_sellected returns immediately while it is true and isjundam is false.
        /// </summary>
        private bool ismain = true;
        private bool data_changed_timesave = false;
        private bool now_changed = false;
        private bool reload_from = false;
        private bool restart_form = false;
        
        
        private bool superuser = false;
        private bool geinuser = false;
        private bool save_hangsa_chasi = false;
        private bool isjundam = false;
        private bool resave = false;
        private System.Collections.Generic.Dictionary<string, string> haksim_code;
        
        
        private bool jundam_chang = false;
        private bool outcall_hapnul = false;
        private bool outcall_changche = false;
        
        /// <summary>
        /// Left null here; the parameterless and three-string constructors both call
        /// load_tong_schoolsisu after their controls exist.
        /// </summary>
        private System.Collections.Generic.List<int>[] tong_schoolsisu;
        
        
        /// <summary>
        /// All three strings use a bare file name as Data Source, so Jet resolves each .mdb against
        /// the process working directory rather than the executable's folder.
        /// </summary>
        private string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        /// <summary>
        /// The outcall constructor switches this to sj2.mdb when its hakgi argument is exactly "2".
        /// Every other path keeps sj1.mdb.
        /// </summary>
        private string ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
        private string ConStr_g = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=schooldata.mdb";

        /// <summary>
        /// Overwritten only by the outcall constructor, with its selectsub argument; otherwise it
        /// keeps this default.
        /// </summary>
        private string selected_subj = "국";
        /// <summary>
        /// Stays empty until the legacy constructor copies its argument or the outcall constructor
        /// reads usd.ini. While it is empty, set_hak_gumjunjong matches none of its cases and
        /// gumjung is left unchanged.
        /// </summary>
        private string ayear = "";

        // 2013-11-26 자동저장 기능 때문에 로딩 여부를 판단해서 data_changed = true 처리 하지 않기 위해
        private bool isnotloading = true;

        private string selected_hakgi = "1";
        
        /// <summary>
        /// sgno_come and hakgi_come are set only by the three-string constructor. hakgi_come is
        /// also passed on to the two-argument load_hakgi_sub overload there.
        /// </summary>
        private string sgno_come = "";
        private string hakgi_come = "";
        
        
        
        
        private System.Collections.Generic.List<string> ar_jlist = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> ar_jlist2 = new System.Collections.Generic.List<string>();
        
        /// <summary>
        /// The 60 is only the initial capacity; the list grows past it. Both lists are filled by
        /// set_jundamsubj with "subject-year-class" keys, without duplicates, and
        /// set_combox_subjlist shows one of them depending on the semester radio buttons.
        /// </summary>
        private System.Collections.Generic.List<string> ar_subjnamelist_hak1 = new System.Collections.Generic.List<string>(60);
        private System.Collections.Generic.List<string> ar_subjnamelist_hak2 = new System.Collections.Generic.List<string>(60);
        
        /// <summary>
        /// Used as the index into the outer arrays all_month, all_week, all_gigan and all_weekt, so
        /// it must be 0 or 1. Any other value makes FormatWeekLabel fall into its catch and return
        /// an empty string.
        /// </summary>
        private int hakgidx = 0;  // 1/2로 구분되는 학기 인덱스 
        /// <summary>
        /// These four arrays are replaced as out parameters by loat_week_gigan. FormatWeekLabel
        /// treats all_weekt and all_week as parallel lists: the same position in each refers to the
        /// same week.
        /// </summary>
        private System.Collections.Generic.List<string>[] all_month;
        private System.Collections.Generic.List<string>[] all_week;
        private System.Collections.Generic.List<string>[] all_gigan;
        private System.Collections.Generic.List<string>[] all_weekt;
        
        private System.Collections.Generic.List<string> jd_month_day = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> progressStudentNos = new System.Collections.Generic.List<string>();
        
        
        private System.Collections.Generic.List<string> progressStudentNosSecond = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Built once by set_sungcilist and rebuilt only while empty, so it must be cleared
        /// elsewhere before new grid text can show up in it.
        /// </summary>
        private System.Collections.Generic.List<string> ee_sungchilist = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> halgong_list = new System.Collections.Generic.List<string>();
        
        private bool gumjung_copy = false;
        private bool copy_newjindo = false;
        private string tongbunw = "";
        
        private bool hml_prt = false;
        private bool sj_infoed = false;
        
        private bool ee_jdmain = true;
        /// <summary>
        /// Starts at -1 and is reachable from outside through JindoSessionNo2; nothing here reads
        /// it.
        /// </summary>
        private int jindoSessionNo2 = -1;
        private string jindoSubject = "";
        private string jindoSemester = "";
        private string jindoStudentNo = "";
        
        // 인쇄물 배포용 
        private string xcolumn_spi = "Column_spi";
        private string xcolumn_ano = "Column8";
        private string xcolumn_idx = "Column_sgno";

        private System.Drawing.Color tcolor;
        
        private string[] subjname;
        
        /// <summary>
        /// Four segments separated by '_'. set_hak_gumjunjong copies one of them into gumjung
        /// according to ayear, so a value assigned through Gumjungfull needs at least four
        /// segments, or grades "4" to "6" index past the split array and throw.
        /// </summary>
        private string gumjungfull = "AAAAAAA_AAAAAAA_AAAAAAAA_AAAAAAAA";
        private string gumjung = "AAAAAAAA";
        private bool canedit_gumjung = true;
        
        private int[] psisu_tong_hangsa = new int[3];
        
        private System.Collections.Generic.List<string> jindo_joungryo = new System.Collections.Generic.List<string>();
        private bool jindo_jj_can = true;

        private bool pre_tongset = true;

        private int scell_fidx;
        private int scell_lastidx;
        
        private int rowErrorCount = 0;
        private int rerr = 0;
        private int rowRetryCount = 0;
        private int cellCounter = 0;
        private bool islinebreak = false;
        private bool overrow = false;
        private int overrowsell = -1;
        
        private string secondTermCode = "";
        private bool ttemp = true;

        private System.Collections.Generic.List<string> jundam_gijun_name = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<int> jundam_gijun_1hak = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> jundam_gijun_2hak = new System.Collections.Generic.List<int>();
        
        private int redo_current = 0;
        private bool isfirstclick = true;
        private bool do_setchasi = false;
        private Stack<string> stack_un1 = new Stack<string>();
        private Stack<int> stack_un2 = new Stack<int>();
        private Stack<string> stack_un3 = new Stack<string>();
        private Stack<string> stack_re1 = new Stack<string>();
        private Stack<int> stack_re2 = new Stack<int>();
        private Stack<string> stack_re3 = new Stack<string>();

        /// <summary>
        /// A relative path like the connection strings, so the backup folder is resolved against
        /// the working directory.
        /// </summary>
        private string back_dir = @".\bin_hdb\";
        private int db_saved_maxinum = 30;
        private string[] backup_file_arr = new string[] { "sj1.mdb", "sj2.mdb", "smm.ini", "sm_md.mdb", "year_table.mdb" };
        private System.Collections.Generic.List<int> undo_db = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> redo_db = new System.Collections.Generic.List<int>();
        private bool picturebox_undo_enable = true;
        private bool picturebox_redo_enable = true; 

        /// <summary>
        /// RegSetting repeats the RegRoot text as a literal instead of being built from it, so both
        /// must be edited together to keep the subkey under the root.
        /// </summary>
        private const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        private string RegSetting = @"Software\BelbeVel\SchoolMaster\2012\edjindo2_form";
        
        private string userdir = "";
        private string save_excelfilename = "";
        private string save_currentdir = "";
        
        private System.Collections.Generic.List<int> jujae_idx = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<string> jujae_spi = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<int> jujae_idx2 = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<string> jujae_spi2 = new System.Collections.Generic.List<string>();

        private System.Collections.Generic.List<string> jujaesno_1hak = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> jujaesno_2hak = new System.Collections.Generic.List<string>();

        private System.Collections.Generic.List<string> hakja_sungchigijun_a = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> hakja_sungchigijun_b = new System.Collections.Generic.List<string>();

        /// <summary>
        /// pr_point and pr_size are filled only by the two constructors that take a Point and a
        /// Size, and setsize records that those values were supplied.
        /// </summary>
        private System.Drawing.Point pr_point;
        private System.Drawing.Size pr_size;
        private bool setsize = false;
        private bool print_basuljul = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 선택된셀위에행추가ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 선택된셀아래에행추가ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 선택된셀삭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 제ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 선택된행아래에행추가ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem 복사하기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 붙여넣기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 내용지우기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 내용짤라내기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 내용채우기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox_undo;
        private System.Windows.Forms.PictureBox pictureBox_redo;
        private System.Windows.Forms.Button button_excel;
        private System.Windows.Forms.Button button_cloud;
        private System.Windows.Forms.Button button_guk;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_hak2;
        private System.Windows.Forms.RadioButton radioButton_hak1;
        private System.Windows.Forms.Button button_add;
        private System.Windows.Forms.Button button_save;
        private System.Windows.Forms.Button button_print;
        private System.Windows.Forms.Button button_dell;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label_guksun;
        private System.Windows.Forms.ToolStripMenuItem 행추가해서붙여넣기ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem 올리기학년공유방으로ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 내려받기교과진도표ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 여러과목올리기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 여러과목내려받기ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem 선택과목저장ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 전과목저장ToolStripMenuItem;
        private System.Windows.Forms.Button button_excelload;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip5;
        private System.Windows.Forms.ToolStripMenuItem 선택과목불러오기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 전과목불러오기ToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox_gumjung;
        private System.Windows.Forms.ComboBox comboBox_gumjung;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ToolStripMenuItem 선택행짤라내기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.Button button_jindojoung;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip6;
        private System.Windows.Forms.ToolStripMenuItem 표준ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 증배ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 감축ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m13ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m14ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m15ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m16ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m17ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 다른학기로보내기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 차시늘리기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 이전차시와합치기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 다음차시와합치기ToolStripMenuItem;
        private System.Windows.Forms.Button button_autoarr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 전과목묶어서올리기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 전과목묶어서내려받기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 우리반자료실에전과목올리기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 우리반전과목내려받기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_ba;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_sl;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_jul;
        private System.Windows.Forms.ToolStripMenuItem 전과목삭제ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 우리반자료전과목진도표삭제ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 진도수정재구성ToolStripMenuItem;
        private System.Windows.Forms.Button button_hwp_j;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip7;
        private System.Windows.Forms.ToolStripMenuItem 양식1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 양식2날짜별ToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBox_jj;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button_damimload;
        private System.Windows.Forms.Button button_hwpedit;
        private System.Windows.Forms.CheckBox checkBox_autochasi;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ToolStripMenuItem 날짜고정시키기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem 날짜진도고정해제ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.Button button_gojung;
        private System.Windows.Forms.ToolStripMenuItem 선택한차시합치기감축ToolStripMenuItem;
        private System.Windows.Forms.Button button_lastyear;
        private System.Windows.Forms.Button button_jujae;
        private System.Windows.Forms.ToolStripMenuItem 학교공유진도표내려받기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip8;
        private System.Windows.Forms.ToolStripMenuItem 바슬즐로구분해서출력ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 통합으로출력ToolStripMenuItem;
        private System.Windows.Forms.Button button12hak;
        private System.Windows.Forms.CheckBox checkBox_oneline;
        private System.Windows.Forms.ToolStripMenuItem 학교공유진도표설정ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem 주제통합에서제외ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem 차시학습바로가기ToolStripMenuItem;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button_addsj;
        private System.Windows.Forms.ToolStripMenuItem 날짜교시옮기기ToolStripMenuItem;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.ToolStripMenuItem 학교자율과목으로보내기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        /// <summary>
        /// Designer columns. Column_sp3 is read by name in set_sungcilist, and Column_spi, Column8
        /// and Column_sgno are named by the xcolumn fields above.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column55;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_sp3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_sgno;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_sp1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_sp2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_spi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_h;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_sno2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip9;
        private System.Windows.Forms.ToolStripMenuItem hwp편집창열기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 복사한내용적용하기ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 설명서ToolStripMenuItem;
        
       
        public edjindo()
        {
            
            
            // The loading window waits on a thread-pool thread while the constructor below does the
            // database and file work; it is made here, as no window may be made off the UI thread.
            loadform = new dravalio.schoolmaster.loading_form.Form1();
            // Queued before InitializeComponent so the dialog can appear while the rest of this
            // constructor builds controls and reads files. No state argument is given, so the
            // callback receives null.
            ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(view_startpage));
            
            
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            System.Drawing.Icon smico = new System.Drawing.Icon("smico6.i");
            this.Icon = smico; 
            ismain = true;
            // Only this constructor calls fix_gumjung_smm, load_gumjungini, set_jindo_sisu and
            // set_cloude_buttonimage. The three-string constructor runs just set_subj_year,
            // set_contextmenu_image, the two-argument load_hakgi_sub and load_tong_schoolsisu.
            fix_gumjung_smm();
            // With automatic column generation off, binding a data source cannot add columns
            // beyond the designer ones; the grid keeps exactly the columns declared above.
            dataGridView1.AutoGenerateColumns = false;
            set_subj_year();
            set_contextmenu_image();
            load_gumjungini();
            load_hakgi_sub();

            set_jindo_sisu();
            set_cloude_buttonimage();
            load_tong_schoolsisu();
        }

        // 차시학습에서 불러오기 할때 호출하는 생성자 
        public edjindo(string hakgii, string sub, string sgnoo)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            System.Drawing.Icon smico = new System.Drawing.Icon("smico6.i");
            this.Icon = smico;
            ismain = false;
            dataGridView1.AutoGenerateColumns = false;
            sgno_come = sgnoo;
            hakgi_come = hakgii;
            set_subj_year();
            set_contextmenu_image();

            load_hakgi_sub(hakgi_come, sub);
            load_tong_schoolsisu();

        }

        // match 함수로 데이터 정보를 보낼때 
        public edjindo(int anyok)
        {
            ismain = true;
        }

        // 구버전에서 
        public edjindo(int hakgi, string ayearr)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            ismain = true;
            ayear = ayearr;
            if (hakgi == 1)
            {
                radioButton_hak1.Checked = true;
            }
            else
            {
                radioButton_hak2.Checked = true;
            }
            data_changed = false;
            jucha_changed = false;
        }

        // 일반/편성 바로가기 진도표 실행할때 
        public edjindo(int anyok, System.Drawing.Point p_location, System.Drawing.Size p_size)
        {   
            ismain = true;    
            pr_point = p_location;
            pr_size = p_size;
            setsize = true;
        }

        // 편성표 재조정에서 진도표로 연동되는 메뉴 접근 스킬 
        public edjindo(int anyok, string hakgi, string selectsub, bool changche, System.Drawing.Point p_location, System.Drawing.Size p_size)
        {
            outcall_hapnul = true;
            outcall_changche = changche;
            if (hakgi == "2")
            {
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            // Read from the login section of usd.ini in the working directory, using
            // inicls.IniControl.
            ayear = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            selected_subj = selectsub;
            pr_point = p_location;
            pr_size = p_size;
            setsize = true;
        }        

        // 2012-11-10 돋보기(탐색)확장 현재 선택된 셀로 이동
        private void set_editsell_sellected(int cc)
        {
            if (isjundam)
            {
                if (ee_jdmain == true)
                {
                    return;
                }
            }
            else
            {
                if (ismain == true)
                {
                    return;
                }
            }

            try
            {
                int l = dataGridView1.ColumnCount;
                for (int i = 0; i < l; i++)
                {
                    if (dataGridView1.Columns[i].Visible == true)
                    {
                        dataGridView1[i, cc].Selected = true;
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Each chained assignment hands the same Image object from a single img call to every item
        /// in the chain. The ".\\imag\\" and "imag\" forms both resolve relative to the working
        /// directory.
        /// </summary>
        private void set_contextmenu_image()
        {
            // 2013-11-22 숨김
            선택된행아래에행추가ToolStripMenuItem.Visible = false;

            button_hwp_j.Image = 양식1ToolStripMenuItem.Image = 양식2날짜별ToolStripMenuItem.Image = img(".\\imag\\hwp00");

            button_excelload.Image = 선택과목저장ToolStripMenuItem.Image = 전과목저장ToolStripMenuItem.Image =
                선택과목불러오기ToolStripMenuItem.Image = 전과목불러오기ToolStripMenuItem.Image = img(".\\imag\\excelg");

            복사하기ToolStripMenuItem.Image = img(".\\imag\\CopyHS");
            붙여넣기ToolStripMenuItem.Image = img(".\\imag\\PasteHS");
            행추가해서붙여넣기ToolStripMenuItem.Image = img(".\\imag\\AddTableHS");
            내용지우기ToolStripMenuItem.Image = img(".\\imag\\DeleteHS");
            내용짤라내기ToolStripMenuItem.Image = img(".\\imag\\CutHS");

            선택된셀삭ToolStripMenuItem.Image = img(".\\imag\\Remove");
            제ToolStripMenuItem.Image = 선택된셀위에행추가ToolStripMenuItem.Image = img(".\\imag\\WindowsHS");
            선택된행아래에행추가ToolStripMenuItem.Image = 선택된셀아래에행추가ToolStripMenuItem.Image = img(".\\imag\\TileWindowsHorizontallyHS");
            선택행짤라내기ToolStripMenuItem.Image = img(".\\imag\\SplitSubdocumentHS");

            차시늘리기ToolStripMenuItem.Image = img(".\\imag\\c_nadd");
            이전차시와합치기ToolStripMenuItem.Image = img(".\\imag\\com_m2");
            다음차시와합치기ToolStripMenuItem.Image = img(".\\imag\\com_m3");
            선택한차시합치기감축ToolStripMenuItem.Image = img(".\\imag\\com_m");

            전과목묶어서올리기ToolStripMenuItem.Image = img(".\\imag\\web_up_arrow3");
            전과목묶어서내려받기ToolStripMenuItem.Image = img(".\\imag\\web_down_arrow3");
            
            우리반자료실에전과목올리기ToolStripMenuItem.Image = img(".\\imag\\blue13_up");
            
            우리반전과목내려받기ToolStripMenuItem.Image = img(".\\imag\\blue13_down");
            
            우리반자료전과목진도표삭제ToolStripMenuItem.Image = 전과목삭제ToolStripMenuItem.Image = img(".\\imag\\Remove");

            진도수정재구성ToolStripMenuItem.Image = img(@"imag\EditInformationHS");
            날짜고정시키기ToolStripMenuItem.Image = img(@"imag\PushpinHS");
            날짜진도고정해제ToolStripMenuItem.Image = img(@"imag\CutHS");
            차시학습바로가기ToolStripMenuItem.Image = img(@"imag\ContactCard");

            날짜교시옮기기ToolStripMenuItem.Image = img(@"imag\numm");
            학교자율과목으로보내기ToolStripMenuItem.Image = img(@"imag\purple08_next");

            // Reads isjundam at the time of the call. When it is set, the all-subject delete item,
            // the bundled upload and download items and the separator after them are hidden;
            // nothing here shows them again when it is clear.
            if (isjundam)
            {
                전과목삭제ToolStripMenuItem.Visible = 전과목묶어서올리기ToolStripMenuItem.Visible =
                    전과목묶어서내려받기ToolStripMenuItem.Visible = toolStripSeparator5.Visible = false;
            }
        }

        /// <summary>
        /// Runs on a pool thread and ignores state. Because ShowDialog blocks, that thread is held
        /// until the loading form is closed from elsewhere.
        /// </summary>
        private void view_startpage(object state)
        {
            // The loading form is shown on this worker thread and waits there until it is closed.
            loadform.ShowDialog();
        }

        /// <summary>
        /// Plain field access with no side effects; setting it from outside starts no save and
        /// refreshes nothing.
        /// </summary>
        public bool Jucha_changed
        {
            get
            {
                return jucha_changed;
            }
            set
            {
                jucha_changed = value;
            }
        }
        /// <summary>
        /// Changing this from outside decides whether set_editsell_sellected returns early when
        /// isjundam is set.
        /// </summary>
        public bool Ee_jdmain
        {
            get
            {
                return ee_jdmain;
            }
            set
            {
                ee_jdmain = value;
            }
        }
        public int JindoSessionNo2
        {
            get
            {
                return jindoSessionNo2;
            }
            set
            {
                jindoSessionNo2 = value;
            }
        }
        public string JindoSubject
        {
            get
            {
                return jindoSubject;
            }
            set
            {
                jindoSubject = value;
            }
        }
        public string JindoSemester
        {
            get
            {
                return jindoSemester;
            }
            set
            {
                jindoSemester = value;
            }
        }
        public string JindoStudentNo
        {
            get
            {
                return jindoStudentNo;
            }
            set
            {
                jindoStudentNo = value;
            }
        }
        

        /// <summary>
        /// Opens a connection to jundam.mdb in the working directory for a single call to the
        /// overload, then closes it; callers that already hold a connection use the overload
        /// directly.
        /// </summary>
        private void set_jundamsubj()
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb"); 
            Conn.Open();
            set_jundamsubj(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Builds each key as "jsubj-jyear-jban" and adds it to the first-semester list when hakgi1
        /// reads "1", and to the second when hakgi2 does; a row can land in both or in neither. For
        /// example, subject 국, year 5, class 2 with hakgi1 "1" gives "국-5-2" in the first list
        /// only. A null column becomes an empty string through DBNull.ToString, so it never matches
        /// "1".
        /// </summary>
        private void set_jundamsubj(OleDbConnection Conn) {
			string comm_sync = "Select jyear, jban, jsubj, hakgi1, hakgi2 " + "From jundam order by jsubj, jyear, jban";
			OleDbCommand dcmd_sync = new OleDbCommand(comm_sync, Conn);

			OleDbDataReader drdr_sync = dcmd_sync.ExecuteReader();

			// Rows arrive sorted by subject, then year, then class, which becomes the list order.
			// Contains skips repeated keys, and the lists are never cleared here, so calling again
			// keeps earlier entries.
			while (drdr_sync.Read()) {
				string g = drdr_sync[2].ToString() + "-" + drdr_sync[0].ToString() + "-" + drdr_sync[1].ToString();
				if ((drdr_sync[3].ToString() == "1") && !ar_subjnamelist_hak1.Contains(g))
					ar_subjnamelist_hak1.Add(g);
				if ((drdr_sync[4].ToString() == "1") && !ar_subjnamelist_hak2.Contains(g))
					ar_subjnamelist_hak2.Add(g);
			}

			drdr_sync.Close();
        }
        
        
        /// <summary>
        /// Rebuilds comboBox1 from scratch. The second-semester list is used whenever the first
        /// radio button is not checked, including when neither is.
        /// </summary>
        private void set_combox_subjlist()
        {
            comboBox1.Items.Clear();
            if (radioButton_hak1.Checked == true)
            {
                for (int i = 0; i < ar_subjnamelist_hak1.Count; i++)
                {
                    comboBox1.Items.Add(ar_subjnamelist_hak1[i]);
                }
            }
            else
            {
                for (int i = 0; i < ar_subjnamelist_hak2.Count; i++)
                {
                    comboBox1.Items.Add(ar_subjnamelist_hak2[i]);
                }
            }
        }

        /// <summary>
        /// Maps ayear "3" to "6" onto segments 0 to 3; with ayear "5", gumjung becomes the third
        /// '_'-separated segment. Any other year, including an empty one, leaves gumjung at its
        /// previous value.
        /// </summary>
        private void set_hak_gumjunjong()
        {
            string[] ar = gumjungfull.Split(new char[] { '_' });
            if (ayear == "3")
            {
                gumjung = ar[0];
            }
            else if (ayear == "4")
            {
                gumjung = ar[1];
            }
            else if (ayear == "5")
            {
                gumjung = ar[2];
            }
            else if (ayear == "6")
            {
                gumjung = ar[3];
            }
            
        }

        /// <summary>
        /// Setting this does not refresh gumjung; set_hak_gumjunjong has to run again to pick a
        /// segment from the new value.
        /// </summary>
        public string Gumjungfull
        {
            get
            {
                return gumjungfull;
            }
            set
            {
                gumjungfull = value;
            }
        }

        public bool Canedit_gumjung
        {
            get
            {
                return canedit_gumjung;
            }
            set
            {
                canedit_gumjung = value;
            }
        }

        /// <summary>
        /// Each call builds a new g_siilsu_get form and replaces all four week arrays, so
        /// references taken from the old arrays are not updated.
        /// </summary>
        private void loat_week_gigan()
        {
            // 학교 일정 및 시수 계산을 위해 필요함.
            g_siilsu_get.Form1 f_s = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            
            // 주 정보도 필요함. 
            f_s.month_week_gigan_per_hakgi_autoAdj(out all_month, out all_week, out all_gigan, out all_weekt);
        }

        /// <summary>
        /// Collects the distinct trimmed lines of every non-empty Column_sp3 cell. "\r\n" is first
        /// turned into the single character ロ so one Split can cut the lines; a bare "\n" is not
        /// treated as a break. For example, "a\r\n b\r\n\r\na" yields the pieces "a", " b", "" and
        /// "a", and adds only "a" and "b". The final Sort uses the default culture-sensitive string
        /// comparison.
        /// </summary>
        private void set_sungcilist()
        {
            if (ee_sungchilist.Count == 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["Column_sp3", i].FormattedValue.ToString() != "")
                    {
                        string[] ar = dataGridView1["Column_sp3", i].FormattedValue.ToString().Replace("\r\n", "ロ").Split(new char[] { 'ロ' });

                        foreach (string ss in ar)
                        {
                            if (ss.Trim() != "")
                            {
                                if (!ee_sungchilist.Contains(ss.Trim()))
                                {
                                    ee_sungchilist.Add(ss.Trim());
                                }
                            }
                        }
                    }

                }

                // 리스트를 자동 정렬한다.
                ee_sungchilist.Sort();
            }
            
        }


        /// <summary>
        /// Finds weekt in all_weekt[hakgidx] and returns the entry at the same position in all_week
        /// followed by 주. With all_weekt[0] = {"x","y"} and all_week[0] = {"3","4"}, "y" gives
        /// "4주". An unknown key returns an empty string, and so does the catch when the arrays are
        /// still null, hakgidx is out of range or all_week is shorter.
        /// </summary>
        private string FormatWeekLabel(string weekt)
        {
            try
            {
                int i = all_weekt[hakgidx].IndexOf(weekt);
                if (i != -1)
                {
                    return all_week[hakgidx][i] + "주";
                }
                else
                {
                    return "";
                }                
            }
            catch { return ""; }
        }

        /// <summary>
        /// Must run after the semester radio buttons change and before anything indexes the week
        /// arrays. Any state other than the first button being checked gives index 1.
        /// </summary>
        private void set_hakgiidx()
        {
            if (radioButton_hak1.Checked == true)
            {
                hakgidx = 0;
            }
            else
            {
                hakgidx = 1;
            }
        }
        
    }
}
