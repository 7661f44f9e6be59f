/*
 * Loads the rows of one subject table from the database named by ConStrc into dataGridView1 and
 * writes edits back to it. The table is named by comboBox2's text, and the semester comes from the
 * radio buttons through hakgii, which returns "1" or "2". When checkBox_hangsa is checked,
 * read-only event rows from the hangsasubj table in sm_md.mdb are listed first. The parameterless
 * load_data does nothing until stokk is true, and the parameterless save_db also needs stok.
 * Changing the semester, once stok is set, stores the choice in usd.ini and reloads the grid.
 * Saving renumbers sp1 to follow grid order, deletes semester rows missing from the grid, updates
 * or inserts each non-event row, and calls arrang_db_sp1 last.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using dravalio.kju_datagridview;

namespace dravalio.schoolmaster.edjindo2_form3
{
    public partial class edjindo : Form
    {
        /// <summary>
        /// Shown modally on a thread-pool thread by the first constructor, so it is visible while
        /// the form initializes.
        /// </summary>
        loading_form.Form1 loadform;                    // 로딩폼....
        private bool ee_goga;                           // 고교이면 true, 중학교이면 false...
        /// <summary>
        /// set_column_visual treats "0" as the current year and shows the year check columns; any
        /// other value hides all six.
        /// </summary>
        private string ee_ayear = "0";                  // 지난 기록...기본은 0으로 취급한다..
        private kju_datagridview.Form1 kjudg;                            // kju_datagrid클래스 Form1을 상속받은 클래스 개체 변수..
        /// <summary>
        /// Used by the parameterless load_data and save_db; each opens its own connection and
        /// passes it to the overload.
        /// </summary>
        private string ConStrc = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche_h.mdb";       //연결문자열..
        private string ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";			// 진도표 보강용...(조회만)
        private string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=changche.mdb";			// 대일기 프로그램 동료장학용(조회만)
        private int total_datachasi;                    // 입력된 총 시수를 보유함..
        private string selected_subj = "창";            // 입력 대상 과목....창-->창체...만약 체육이면 체로 바뀜...
        /// <summary>
        /// Required by save_db and by the semester handler's ini write and reload. Until it is
        /// true, changing the radio buttons only restyles them.
        /// </summary>
        private bool stok = false;                      // 로드 작업이 완료되면 true로 됨.....
        /// <summary>
        /// Gates both load_data overloads and the parameterless save_db. No rows are read or
        /// written while it is false.
        /// </summary>
        private bool stokk = false;						// 로드 작업이 완료되면 true로 됨.....
        private bool jucha_changed;                     // 주차 변경 발생(원래 주차값이 zerostring)...
        private bool data_changed;                      // 전체적인 데이터의 변경을 캐취함...
		/// <summary>
		/// Set by the second constructor to cc - 1, a zero-based row index.
		/// </summary>
		private int first_selectsellnum = 0;            // 행을 이동해서 특정 셀을 선택해서 edit모드로 가기 위한 정보.....
        private bool closeok = true;                    // 창을 닫아도 되면 true로 바뀜..
        private bool ismain = false;
		private bool now_changed = false;
		private bool hml_prt = false;					// 2009년 12월 17일 hml로 출력할 것인지 여부...
		/// <summary>
		/// load_data sets this to false while it fills the grid and then restores the value it
		/// found, so a nested load does not reset a caller's false.
		/// </summary>
		private bool isnotloading = true;
		/// <summary>
		/// Caches the baseno of the basesmmd row with abase '4'. It is read once and then reused.
		/// It is concatenated into the event query as a number that splits first-semester events
		/// from second-semester ones.
		/// </summary>
		private string st2mdno = "";
        private bool ttemp = true;

		private int scell_fidx = -1;					// 쉬프트키 로직을 위해 필요한 정보...
		private int scell_lastidx = -1;

		private int rer = -1;							// 컬럼 움직이기 로직을 위하여...
		private int rerr = -1;							// 2009년 11월 15일 바뀐 컬럼 이동 로직에 추가함..
        /// <summary>
        /// Also receives cc - 1 from the second constructor.
        /// </summary>
        private int rrr = -1;                           // 동일 수행

        private bool islinebreak = false;               // 출력시 줄바꿈을 하면 true가 됨.... 2019년 10월 6일 진도표 입력 체계 개편으로...
                                                        // 작업한 다음에 이 기능은 블로킹 했음...왜냐하면, 새로운 체계는 줄바꿈 무시이기 때문임...

        private int overrowsell;
        private int redo_current;
        private int first_rowindex;
        private int last_roeindex;

        private List<int> past_grid_row = new List<int>();
        private List<int> past_grid_cell = new List<int>();

        private bool jo1 = true;
        private bool jo2 = true;
        private bool jo3 = true;
        private bool jo4 = true;
        private bool jo5 = true;
        private bool jo6 = true;
        private bool jo7 = true;
        private bool jo8 = true;
        private bool jo9 = true;

        private List<int>[] ch_sisu_1y;
        private List<int>[] ch_sisu_2y;
        private List<int>[] ch_sisu_3y;
        private List<int>[] ch_sisu_4y;
        private List<int>[] ch_sisu_5y;
        private List<int>[] ch_sisu_6y;

        //1등에 대한 기준..
        string xcolumn_ano = "Column8";                     // 주당시수...
        string xcolumn_spi = "Column17";                    // 교시수...


		string xcolumn_idx = "Column_sgno";                 // 2009년 12월 27일 추가 => 차시 인덱스 정보를 가지는 컬럼명....

        private string back_dir = ".\\bin_hdb3\\";           // DB 백업 폴더명        
        private int db_saved_maxinum = 30;                   // 2019년 5월 18일 추가 => 최대 백업 가능 수량으로 설정된 값
		private string[] backup_file_arr = new string[] {"changche_h.mdb"};  // 2018년 5월 30일 추가...*****데이터베이스를 추가하였을 경우 이곳에 백업하고자 하는 데이터베이스를 추가해줘야한다...


        // ***** 2019년 5월 18일 추가 => undo와 redo를 위한 설정...
        // 실행 버튼을 누를 당시의 데이터베이스를 순차적으로 보존한다. 단, 이전 데이터베이스와 같지 않을 경우에만... 그렇지 않으면 기존 undo수만큼 작아지기 때문...
        private Stack<string> stack_un1 = new Stack<string>();      // undo를 위한 stack 임시 공간1
        private Stack<string> stack_un2 = new Stack<string>();      // undo를 위한 stack 임시 공간2
        private Stack<string> stack_re1 = new Stack<string>();      // redo를 위한 stack 임시 공간1
        private Stack<string> stack_re2 = new Stack<string>();      // redo를 위한 stack 임시 공간2
        private List<int> undo_db = new List<int>();                // undo 필요 횟수 누적을 위한 리스트
        private List<int> redo_db = new List<int>();                // redo 필요 횟수 누적을 위한 리스트
        private bool picturebox_undo_enable = true;                 // 이전 폼과 같은 상태인 경우 false
        private bool picturebox_redo_enable = true;                 // 완결 폼이 최신 상태와 같은 경우 false
        private DataTable dt2;
        private OleDbDataAdapter Ada2;
        private const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        private string RegSetting = @"Software\BelbeVel\SchoolMaster\2012\edjindo2_form3";
        private string user_dir = "";
        private string down_lastyeardb = "";


        // 2020년 11월 30일  창체 용 시수 표.....***
        private int[] changche_1hak_g = new int[4];                 // 1 23 45 6학년의 학급수...
        private int[] changche_2hak_g = new int[4];                 // 1 23 45 6학년의 학급수...
        private int[] hangsa_1hak_h = new int[4];                   // 1 2학년의 학생수(계속) 23(신입) 45 6 6학년의 학생수...
        private int[] hangsa_2hak_h = new int[4];                   // 1 2학년의 학생수(계속) 23(신입) 45 6 6학년의 학생수...


        //===> 동료 장학 관련 2018년 12월 25일
        private Thread webthread;
        private List<string> halgong_list = new List<string>();     // 학교 공유 진도 데이터를 담는 리스트
        private List<string> subjlist_all = new List<string>();     // 진도표 전체 과목 리스트
        private List<string> changed_subjlist = new List<string>(); // 지난 번과 다른 과목들을 모아보는 리스트

        private List<string> baninfo_web = new List<string>();      // web_class에서 가져온 학급이수시간 정보를 담음...

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private TableLayoutPanel tableLayoutPanel1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 선택된셀위에행추가ToolStripMenuItem;
        private ToolStripMenuItem 선택된셀아래에행추가ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 선택된셀삭ToolStripMenuItem;
        private ToolStripMenuItem 제ToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem 복사하기ToolStripMenuItem;
        private ToolStripMenuItem 붙여넣기ToolStripMenuItem;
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
        private Label label2;
        private Label label1;
        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView2;
        private ComboBox comboBox1;
        private Label label3;
        private ContextMenuStrip contextMenuStrip3;
        private Button button_cloud;
        private Button button_excel;
        private Button button_print;
        private ComboBox comboBox2;
        private Label label4;
        private ToolStripMenuItem 올리기학교공유창체진도표ToolStripMenuItem;
        private ToolStripMenuItem 내려받기학교공유창체진도표ToolStripMenuItem;
        private ToolStripMenuItem 다른학기로보내기ToolStripMenuItem;
        private Button button_ex;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel6;
        private ToolStripMenuItem 학교공유삭제ToolStripMenuItem;
        private ToolStripMenuItem 진도수정재구성ToolStripMenuItem;
        private Button button_hwp_j;
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem 진도표에넣기ToolStripMenuItem;
        private Label label5;
        private ComboBox comboBox_hakyun;
        private Button button1;
        private Button button4;
        private ToolStripStatusLabel toolStripStatusLabel7;
        private CheckBox checkBox_hangsa;
        private ToolStripMenuItem 다른학기로복사하기ToolStripMenuItem;
        private Button button5;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem 불러오기기존자료삭제하고ToolStripMenuItem;
        private ToolStripMenuItem 불러오기기존자료보존ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 미리보기ToolStripMenuItem;
        private Button button6;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Column_spt;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column_yst;
        private DataGridViewTextBoxColumn Column_yr;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem 날짜교시지정ToolStripMenuItem;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column55;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewCheckBoxColumn Column_y1;
        private DataGridViewCheckBoxColumn Column_y2;
        private DataGridViewCheckBoxColumn Column_y3;
        private DataGridViewCheckBoxColumn Column_y4;
        private DataGridViewCheckBoxColumn Column_y5;
        private DataGridViewCheckBoxColumn Column_y6;
        private DataGridViewTextBoxColumn Column_sno2;
        private DataGridViewTextBoxColumn Column18;
        private DataGridViewTextBoxColumn Column19;
        private DataGridViewTextBoxColumn Column20;
        private DataGridViewTextBoxColumn Column21;
        private ToolStripMenuItem 다른과목으로복사하기ToolStripMenuItem;
        private ToolStripMenuItem 선택차시복제해서추가ToolStripMenuItem;
        private Button button7;
        private Button button_bokgu;
        private Button button_search;
        private TextBox textBox_search;

        /// <summary>
        /// The loading form is queued before InitializeComponent, so the two run at the same time
        /// on different threads. Setting ismain to true makes set_editsell_sellected return without
        /// selecting anything. load_hakgi_sub may check a radio button, which raises the semester
        /// handler; while stok is still false, that handler only restyles the buttons and does not
        /// write usd.ini or reload.
        /// </summary>
        public edjindo() {

                //로딩폼...
                loadform = new loading_form.Form1();
                ThreadPool.QueueUserWorkItem(new WaitCallback(view_startpage));

                InitializeComponent();
                ismain = true;
                this.Icon = new Icon("smico6.i");


                comboBox2.SelectedIndex = 0;
                set_contextmenu_image();
                set_cloude_buttonimage();

                load_hakgi_sub();
        }

        /// <summary>
        /// cc is one-based. For example, cc = 3 stores 2 in both first_selectsellnum and rrr.
        /// ismain stays false, so set_editsell_sellected works on this form. This constructor shows
        /// no loading form, turns off automatic column generation, and hides the print and Excel
        /// buttons.
        /// </summary>
        public edjindo(int cc) {
            InitializeComponent();
            this.Icon = new Icon("smico6.i");
            dataGridView1.AutoGenerateColumns = false;
            comboBox2.SelectedIndex = 0;
            set_contextmenu_image();
            load_hakgi_sub();
            first_selectsellnum = rrr = cc - 1;
            button_print.Visible = false;
            button_excel.Visible = false;
        }

        /// <summary>
        /// ShowDialog blocks this pool thread until loadform closes, and loadform runs its own
        /// message loop there.
        /// </summary>
        private void view_startpage(Object state) {
            loadform.ShowDialog();    // 2009년 9월 10일 목요일 loadform이 닫혀야 다음이 실행이 된다....
        }

       

        // 추가 및 삽입을 하고 난 뒤나 그 이전에 정렬... 다시 정렬하고 나면 자동으로 행이 선택된다...
        private void set_editsell_sellected(int cc) {
            if (ismain == true)
                return;
            int a = cc;
            this.dataGridView1.Rows[a].Cells[0].Selected = true;
            this.dataGridView1.Rows[a].Cells[1].Selected = true;
            this.dataGridView1.Rows[a].Cells[2].Selected = true;
            this.dataGridView1.Rows[a].Cells[3].Selected = true;
            this.dataGridView1.Rows[a].Cells[4].Selected = true;
            this.dataGridView1.Rows[a].Cells[5].Selected = true;
            this.dataGridView1.Rows[a].Cells[6].Selected = true;
            this.dataGridView1.Rows[a].Cells[7].Selected = true;
            this.dataGridView1.Rows[a].Cells[8].Selected = true;
        }


        /// <summary>
        /// Chooses which naming branch get_hsubjname takes.
        /// </summary>
        public bool Ee_goga {
            get { return ee_goga; }
            set { ee_goga = value; }
        }

        /// <summary>
        /// Read by set_column_visual; "0" is the default.
        /// </summary>
        public string Ee_ayear {
            get { return ee_ayear; }
            set { ee_ayear = value; }
        }

        /// <summary>
        /// Both the print and the HWP buttons get the same image, and two menu items share a second
        /// one. All paths are relative to the working directory.
        /// </summary>
        private void set_contextmenu_image() {
            this.button_print.Image = this.button_hwp_j.Image = img(@".\imag\hwp00");
            this.button_excel.Image = img(@".\imag\excelg");
            this.복사하기ToolStripMenuItem.Image = img(@".\imag\CopyHS");
            this.붙여넣기ToolStripMenuItem.Image = img(@".\imag\PasteHS");
            this.선택된셀삭ToolStripMenuItem.Image = img(@".\imag\Remove");
            this.제ToolStripMenuItem.Image = this.선택된셀위에행추가ToolStripMenuItem.Image = img(@".\imag\WindowsHS");     //동일 이미지 재활용...
            this.진도수정재구성ToolStripMenuItem.Image = img(@"imag\EditInformationHS");
            this.진도표에넣기ToolStripMenuItem.Image = img(@"imag\arr_back");
            this.날짜교시지정ToolStripMenuItem.Image = img(@"imag\PushpinHS");
        }

        // 1학기와 2학기 구분....
        private void radioButton_hak1_CheckedChanged(object sender, EventArgs e) {
            if (radioButton_hak1.Checked) {
                radioButton_hak1.ForeColor = Color.Crimson;
                radioButton_hak1.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak2.ForeColor = Color.Black;
                radioButton_hak2.Font = new Font(this.Font, FontStyle.Regular);

                //ini파일 수정..
                if (stok == true)
                    inicls.IniControl.setIni(@".\usd.ini", "login", "hakgi", "1");
            }
            else {
                radioButton_hak2.ForeColor = Color.Crimson;
                radioButton_hak2.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
                radioButton_hak1.Font = new Font(this.Font, FontStyle.Regular);

                //ini파일 수정..
                if (stok == true)
                    inicls.IniControl.setIni(@".\usd.ini", "login", "hakgi", "2");
            }

            // ttemp is false only while the reload runs. The grid is reloaded before the color and
            // label helpers run, because those work on the new rows.
            if (stok == true) {
                ttemp = false;
                load_data();
                set_sample_color();
                set_toolstrip_label();
                ttemp = true;
            }
            this.dataGridView1.Focus();
        }

        /// <summary>
        /// Any value other than exactly "1", including a missing key, selects the second semester.
        /// In that case hak2 is styled here directly, because the shared handler is raised for hak1
        /// only when hak1's own checked state changes.
        /// </summary>
        private void load_hakgi_sub() {
            if (inicls.IniControl.getIni(@".\usd.ini", "login", "hakgi").Equals("1"))
                this.radioButton_hak1.Checked = true;
            else {
                this.radioButton_hak2.Checked = true;
                radioButton_hak2.ForeColor = Color.Crimson;
                radioButton_hak2.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
                radioButton_hak1.Font = new Font(this.Font, FontStyle.Regular);
            }

            // Restores comboBox1's text from smm.ini.
            comboBox1.Text = inicls.IniControl.getIni(@".\smm.ini", "subjindo", "changsam");

            // Only ever checks the box; a value other than "1" leaves it as it is.
            if (inicls.IniControl.getIni(@".\smm.ini", "subjindo", "changsamhangsa") == "1")
                checkBox_hangsa.Checked = true;
        }

        /// <summary>
        /// Sets the semester from aaa: "1" selects the first, anything else the second. Unlike the
        /// other overload, it relies on the change handler for styling.
        /// </summary>
        private void load_hakgi_sub(string aaa, string bbb) {
            if (aaa == "1")
                this.radioButton_hak1.Checked = true;
            else
                this.radioButton_hak2.Checked = true;

            if (inicls.IniControl.getIni(@".\smm.ini", "subjindo", "changsamhangsa") == "1")
                checkBox_hangsa.Checked = true;
        }

        // 1이면 1학기 2학기이면 2학기....
        private void load_data() {
            // Opens a connection from ConStrc, delegates to the overload, and closes the
            // connection afterwards.
            if (stokk == false)
                return;
            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();
            load_data(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Clears the grid and refills it. Event rows come first when checkBox_hangsa is checked,
        /// then the subject table's rows in sp1 order. The year-column visibility is set before any
        /// rows are added.
        /// </summary>
        private void load_data(OleDbConnection Conn) {
            if (stokk == false)
                return;
            bool bo = isnotloading;
            isnotloading = false;
            dataGridView1.Rows.Clear();
            OleDbDataReader odr;
            string xxx = hakgii();
            set_column_visual();

            // Event rows are added before the table rows, so they always sit at the top of the
            // grid.
            if (checkBox_hangsa.Checked == true) {

                // 2단원 시작 번호 찾기 (abase = 4)
                OleDbConnection Conn_basedb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
                Conn_basedb.Open();
                // 동적으로 행사성 차시를 결정함(2019년 8월 13일)... 
                if (st2mdno.Equals("")) {
                    OleDbCommand basecomm = new OleDbCommand("Select baseno From basesmmd Where abase = '" + "4" + "'", Conn_basedb);
                    OleDbDataReader basereader = basecomm.ExecuteReader();
                    while (basereader.Read() == true) {
                        st2mdno = basereader[0].ToString();
                    }
                    basereader.Close();
                }
                Conn_basedb.Close();


                // 2020년 6월 15일 수정 => st2mdno에 의거 2단원 시작 전후로 행사성 차시 가져옴...
                string hsub = get_hsubjname();
                // The first semester takes events with mdno below st2mdno, and the second takes
                // events at or above it. The first character of comboBox_hakyun's text picks the
                // year flag column; for example, text beginning "3" filters on y3 = '1'.
                string baseqry = "Select ahname, ahsubjcon, sp_t, y1, y2, y3, y4, y5, y6, ahmd, ahchasi, ayoung From hangsasubj Where ahsubj = ? and y" + comboBox_hakyun.Text[0].ToString() + " = '1' and mdno < " + st2mdno + " order by mdno, ahchasi";
                if (xxx == "2")
                    baseqry = "Select ahname, ahsubjcon, sp_t, y1, y2, y3, y4, y5, y6, ahmd, ahchasi, ayoung From hangsasubj Where ahsubj = ? and y" + comboBox_hakyun.Text[0].ToString() + " = '1' and mdno >= " + st2mdno + " order by mdno, ahchasi";
                // For "전학년", the year filter is dropped and only the semester split is kept.
                if (comboBox_hakyun.Text == "전학년") {
                    baseqry = "Select ahname, ahsubjcon, sp_t, y1, y2, y3, y4, y5, y6, ahmd, ahchasi, ayoung From hangsasubj Where ahsubj = ? and mdno < " + st2mdno + " order by mdno, ahchasi";
                    if ((xxx == "2"))
                        baseqry = "Select ahname, ahsubjcon, sp_t, y1, y2, y3, y4, y5, y6, ahmd, ahchasi, ayoung From hangsasubj Where ahsubj = ? and mdno >= " + st2mdno + " order by mdno, ahchasi";
                }
                OleDbConnection Conn_hs = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");  //행사 연결....
                OleDbCommand hsCmd = new OleDbCommand(baseqry, Conn_hs);
                // OleDb binds parameters by position, so this value fills the single ? in
                // whichever query was chosen.
                hsCmd.Parameters.AddWithValue("@ahsubj", hsub);
                Conn_hs.Open();
                odr = hsCmd.ExecuteReader();
                while (odr.Read() == true) {
                    // Each event row gets empty leading cells, "< 행사 >" as a label, and year flags
                    // normalized by fix_yy. It also gets "행사" in the position where table rows
                    // carry sno2, which is how save_db and set_dg_backcolor tell event rows apart.
                    // The next cell holds the date and period text from get_hmmdd.
                    dataGridView1.Rows.Add("", "", odr[0].ToString(), odr[1].ToString(), "",
                        "", "", "< 행사 >", odr[2].ToString(), odr[11].ToString(), fix_yy(odr[3].ToString()), fix_yy(odr[4].ToString()),
                            fix_yy(odr[5].ToString()), fix_yy(odr[6].ToString()), fix_yy(odr[7].ToString()), fix_yy(odr[8].ToString()), "행사", get_hmmdd(odr[9].ToString(), odr[10].ToString()), "", "");
                }
                odr.Close();
                Conn_hs.Close();

            }

            // set_yhakyun_value runs before the SELECT, so the flags it zeroes are already '0' in
            // the rows that are read.
            string tname = get_tablename();
            set_yhakyun_value(tname, Conn);
            // Loads the current semester's rows together with rows whose y_h is '0'. sno itself is
            // not shown, and sno2 is the key that save_db uses for updates and deletes.
            OleDbCommand comm = new OleDbCommand("Select sno, sgs, sdan, ssub, scs, sct, sjun, stjun, sp_t, y1, y2, y3, y4, y5, y6, sno2, ayoung, mdhban, sgno, sp3, sgt" +
                                                        " From " + tname + " where y_h in ( '" + xxx + "', '0') order by sp1", Conn);
            odr = comm.ExecuteReader();
            while (odr.Read() == true) {
                dataGridView1.Rows.Add("", odr[1].ToString(), odr[2].ToString(), odr[3].ToString(), odr[4].ToString(),
                    odr[5].ToString(), odr[6].ToString(), odr[7].ToString(), odr[8].ToString(), odr[16].ToString(),
                        odr[9].ToString(), odr[10].ToString(), odr[11].ToString(), odr[12].ToString(), odr[13].ToString(),
                            odr[14].ToString(), odr[15].ToString(), odr[17].ToString(), odr[18].ToString(), odr[19].ToString(), odr[20].ToString());
            }
            odr.Close();
            // The grid now matches the database, so now_changed is cleared.
            isnotloading = bo;
            now_changed = false;

            // 행사, 수업의 대한 차시 추가
            set_chasi_with_gridview();
            set_gridview1_sno();

            dataGridView1.ClearSelection();
            dataGridView1.Focus();
        }

        /// <summary>
        /// 2010년 1월 31일 => 안전한 생활도 붙여서 작업함....그에 대한 처리를 해야함..
        /// </summary>
        /// <returns></returns>
        private string get_tablename() {
            return comboBox2.Text;
        }

        //y1, y2, y3, y4 항목에 대한 value를 '0'으로 update해 놓음...
        private void set_yhakyun_value(string s, OleDbConnection Conn) {
			if (s.Equals("안전한생활") || s.Equals("바생") || s.Equals("즐생") ||
				s.Equals("슬생") || s.Equals("통합")) {
					OleDbCommand comm = new OleDbCommand("update " + s + " set y3 ='0', y4 ='0', y5 ='0', y6 ='0'", Conn);
					comm.ExecuteNonQuery();
			}
			else if (s.Equals("실과")) {
                OleDbCommand comm = new OleDbCommand("update " + s + " set y1 ='0', y2 ='0', y3 ='0', y4 ='0'", Conn);
                comm.ExecuteNonQuery();
            }
            else if (s.Equals("사회") || s.Equals("도덕") || s.Equals("과학") ||
                s.Equals("체육") || s.Equals("음악") || s.Equals("미술") ||
                s.Equals("영어")) {

                // 2019년 10월 15일 음악 미술이 6학년에서 2학년이 신설되었기 때문에 1 2학년을 가리게 하였다가
                // 다시 풀었음...
                OleDbCommand comm = new OleDbCommand("update " + s + " set y1 ='0', y2 ='0'", Conn);
                comm.ExecuteNonQuery();
            }
		}

        /// <summary>
        /// Uses the same subject groups as set_yhakyun_value. For example, 실과 leaves only Column_y5
        /// and Column_y6 visible.
        /// </summary>
        private void set_column_visual() {
            if (ee_ayear.Equals("0")) {
                //이번년
                Column_y1.Visible = Column_y2.Visible = Column_y3.Visible = Column_y4.Visible = Column_y5.Visible = Column_y6.Visible = true;
                switch (comboBox2.Text) {
                    case "즐생": case "바생": case "슬생": case "안전한생활": case "통합":
                        Column_y3.Visible = Column_y4.Visible = Column_y5.Visible = Column_y6.Visible = false;
                        break;
                    case "실과":
                        Column_y1.Visible = Column_y2.Visible = Column_y3.Visible = false;
                        Column_y4.Visible = false;
                        break;
                    case "사회": case "도덕": case "과학": case "체육": case "음악": case "미술": case "영어":
                        Column_y1.Visible = false;
                        Column_y2.Visible = false;
                        break;
                    default: break;
                }
            }
            else {
                Column_y1.Visible = Column_y2.Visible = Column_y3.Visible = Column_y4.Visible = Column_y5.Visible = Column_y6.Visible = false;
                //지난기록
            }
        }

        /// <summary>
        /// With ee_goga set, three short names are expanded and all others pass through. Otherwise
        /// "활동" is removed and "(창체)" appended; for example, "안전한생활" is first replaced by "안전" and
        /// becomes "안전(창체)". The result is the ahsubj value matched in hangsasubj.
        /// </summary>
        private string get_hsubjname() {

            /// 2011년 2월 7일 다시 수정함...고교는 생활 영역에 창체를 붙이지 않기로 결정...
            if (ee_goga) {
                string cmbtext = comboBox2.Text;
                switch (cmbtext) {
                    case "바생": return "바른생활";
                    case "즐생": return "즐거운생활";
                    case "슬생": return "슬기로운생활";
                    default: return cmbtext;
                }
            }
            else {
                string hsub = comboBox2.Text.Replace("활동", "");
                if (comboBox2.Text.Equals("안전한생활")) hsub = "안전";
                hsub += "(창체)";
                // 이러한 문제점이...대일기존 단원 정보를 입력함에 있어서
                // 스크립트 자동 발생인데 그에 따른 데이터베이스 기존 문제가 있어...
                // 하드코딩...하다...테이블 이름이 틀린 부분은 서로 맞춰줘야함....

                return hsub;
            }
        }

        /// <summary>
        /// 행사성 행에 대해 색칠하는 함수
        /// 2012년 이후 마무리 2017012502
        /// </summary>
        private void set_dg_backcolor() {
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++) {
                if(dataGridView1["Column_sno2", i].FormattedValue.ToString().Equals("행사")) {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                    dataGridView1.Rows[i].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Only the exact text "1" stays "1". Anything else, including the empty text of a null
        /// field, becomes "0".
        /// </summary>
        private string fix_yy(string v) {
            if (v.Equals("1"))
                return "1";
            else
                return "0";
        }

        //행사성 차시에 대한 날여자로 변환....
        private string get_hmmdd(string a, string b) {
            try {
                string[] bb = a.Split(new char[] { '.' });
                if (bb.Length >= 2) {
                    int b12 = int.Parse(b) + 1;
                    return bb[0] + "월 " + bb[1] + "일-" + b12.ToString() + "교시";
                }
                else
                    return "";
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Both load flags must be set. The connection is opened here and closed after the overload
        /// returns.
        /// </summary>
        private void save_db() {
            if ((stok == false) || (stokk == false))
                return;

            OleDbConnection Conn = new OleDbConnection(ConStrc);
            Conn.Open();
            save_db(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Runs three passes on one connection: renumber existing rows, delete rows that were
        /// removed from the grid, then update or insert every non-event row. arrang_db_sp1 runs
        /// last.
        /// </summary>
        private void save_db(OleDbConnection Conn) {
            string tname = get_tablename();

            // 변경되었음을 특정 과목을 리스트에 추가함...
            add_changed_subjlist(tname);

            // cc counts only rows that already have a database key, starting at 1. For example,
            // grid rows with sno2 12 and 7, in that order, get sp1 built from 1 and 2.
            int cc = 1;
            List<string> hold_sno2 = new List<string>();

            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++) {
                string sno2 = dataGridView1["Column_sno2", i].FormattedValue.ToString();
                if ((!sno2.Equals("행사")) && (!sno2.Equals(""))) {
                    hold_sno2.Add(sno2);
                    // update

                    OleDbCommand comm = new OleDbCommand("update " + tname + " set sp1 = '" + conv_5string(cc.ToString()) + "' where sno2 = " + sno2, Conn);
                    comm.ExecuteNonQuery();

                    cc = cc + 1;
                }
            }

            // insert, delete
            OleDbCommand comm_d = new OleDbCommand("Select sno2 From " + tname + " where y_h = '" + hakgii() + "'", Conn);
            OleDbDataReader odr = comm_d.ExecuteReader();
            while (odr.Read() == true) {
                string sno2 = odr[0].ToString();
                if (hold_sno2.Contains(sno2) == false && (!sno2.Equals(""))) {
                    // delete
                    OleDbCommand comm1 = new OleDbCommand("delete from " + tname + " where sno2 = " + sno2, Conn);
                    comm1.ExecuteNonQuery();
                }
            }
            odr.Close();

            // 새로 추가되는 행의 임시 sp1 값
            int new_sp1 = 90000;
            string hakgi = hakgii();

            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++) {
                string sno2 = dataGridView1["Column_sno2", i].FormattedValue.ToString();
                // Event rows are skipped because they live only in hangsasubj.
                if (!sno2.Equals("행사")) {
                    //데이터 획득
                    string sdan = dataGridView1["Column1", i].FormattedValue.ToString();
                    string ssub = dataGridView1["Column2", i].FormattedValue.ToString();

                    string sjun = dataGridView1["Column7", i].FormattedValue.ToString();
                    string stjun = dataGridView1["Column3", i].FormattedValue.ToString();
                    string sp_t = dataGridView1["Column55", i].FormattedValue.ToString();
                    string byoung = dataGridView1["Column16", i].FormattedValue.ToString();

                    string y1 = get_yyvalue(dataGridView1["Column_y1", i].FormattedValue.ToString());
                    string y2 = get_yyvalue(dataGridView1["Column_y2", i].FormattedValue.ToString());
                    string y3 = get_yyvalue(dataGridView1["Column_y3", i].FormattedValue.ToString());
                    string y4 = get_yyvalue(dataGridView1["Column_y4", i].FormattedValue.ToString());
                    string y5 = get_yyvalue(dataGridView1["Column_y5", i].FormattedValue.ToString());
                    string y6 = get_yyvalue(dataGridView1["Column_y6", i].FormattedValue.ToString());
                    string sgs = dataGridView1["Column9", i].FormattedValue.ToString();         // 차시영역(생활) 컬럼

                    // 2009년 12월 27일 추가한 차시 인덱스 정보...
                    string mdhban = dataGridView1["Column18", i].FormattedValue.ToString();
                    string sgno = dataGridView1["Column19", i].FormattedValue.ToString();

                    string sp3 = dataGridView1["Column20", i].FormattedValue.ToString();
					string smgt = dataGridView1["Column21", i].FormattedValue.ToString();


                    // A non-empty sno2 means the row already exists and is updated by that key. An
                    // empty sno2 means it is new and is inserted with y_h set to the current
                    // semester. Single quotes in text fields are doubled so they stay inside the
                    // SQL literals.
                    if (!(sno2.Equals("")) == true) {
                        // update
                        OleDbCommand comm = new OleDbCommand("update " + tname + " set sgs = '" + sgs.Replace("'", "''") + "', sdan = '" + sdan.Replace("'", "''") +
                            "', ssub = '" + ssub.Replace("'", "''") + "', sjun = '" + sjun.Replace("'", "''") + "', stjun = '"
                            + stjun.Replace("'", "''") + "', sp_t = '" + sp_t.Replace("'", "''") + "', ayoung = '"
                            + byoung.Replace("'", "''") + "', y1 = '" + y1 + "', y2 = '" + y2 + "', y3 = '" + y3
                            + "', y4 = '" + y4 + "', y5 = '" + y5 + "', y6 = '" + y6 + "', mdhban = '"
                            + mdhban.Replace("'", "''") + "', sgno = '" + sgno.Replace("'", "''") +
                            "', sp3 = '" + sp3.Replace("'", "''") + "', sgt = '" + smgt.Replace("'", "''")+
                            "' where sno2 = " + sno2, Conn);
                        comm.ExecuteNonQuery();
                    }
                    else {
                        // insert
                        OleDbCommand comm = new OleDbCommand("insert into " + tname
                            + " (sp1, sgs, sdan, ssub, sjun, stjun, sp_t, y_h, y1, y2, y3, y4, y5, y6, ayoung, mdhban, sgno, sp3, sgt) values('"
                            + new_sp1.ToString() + "', '" + sgs.Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', '"
                            + sjun.Replace("'", "''") + "', '" + stjun.Replace("'", "''") + "', '" + sp_t.Replace("'", "''") + "', '" + hakgi + "'," + yysql() + ", '"
                            + byoung.Replace("'", "''") + "', '" + mdhban.Replace("'", "''") + "', '" + sgno.Replace("'", "''") + "', '"
                            + sp3.Replace("'", "''") + "', '" + smgt.Replace("'", "''") + "')", Conn);

                        comm.ExecuteNonQuery();
                        // Each insert gets the next temporary sp1 value, so rows added in one save
                        // keep their grid order.
                        new_sp1 = new_sp1 + 1;
                    }
                }
            }

            arrang_db_sp1(tname, Conn);
         }

        /// <summary>
        /// Records each table name at most once, however many times it is saved.
        /// </summary>
        private void add_changed_subjlist(string sub) {
            if (changed_subjlist.Contains(sub) == false)
                changed_subjlist.Add(sub);
        }

        //해당 학기에 대한 반환 1 또는 2
        private string hakgii() {
            if (radioButton_hak1.Checked == true)
                return "1";
            else
                return "2";
        }



    }
}
