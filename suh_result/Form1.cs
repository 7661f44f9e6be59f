/*
 * Sets up, restores and saves a window for entering assessment results, using ini files and Access
 * (Jet OLE DB) databases. At load, set_jundamform reads the login year from usd.ini. Year "0"
 * turns on the isjundam mode, which fills comboBox1 from jundam.mdb. Any other year keeps class
 * mode, where set_arr labels the subject radio buttons from subjarr and, for years 1 and 2, first
 * merges three tables into 통합 in suh_s.mdb. set_arr then builds the grade-level buttons from the
 * "pgijun" setting, and load_ini restores the choices both steps depend on. On closing, settings
 * are written and suh_s.mdb is copied to the user folder before ssmain.dll is started.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.smhamsu;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using global_mouse_hook;
using System.IO;
using System.Media;


namespace dravalio.schoolmaster.suh_result
{
    public partial class Form1 : Form
    {
        #region 변수
        /// <summary>
        /// Login year read from usd.ini: "0" selects the isjundam mode, "1" and "2" use a fixed
        /// subject list plus the 통합 merge, and any other value looks up its subject list in
        /// orid.ini.
        /// </summary>
        string ayear = "";
        List<string> namelist = new List<string>(80);
        List<string> bunholist = new List<string>(80);
        string bname_tt = "";
        string bname_ex1 = "";
        /// <summary>
        /// Only set in class mode, as year + "レ" + class; year "3" and class "2" give "3レ2".
        /// </summary>
        string hak_ban = "";
        /// <summary>
        /// Number of grade levels, counted from the 'レ'-separated "pgijun" setting; set_arr
        /// configures buttons only for 3, 4 or 5.
        /// </summary>
        int pdan = 3;
        /// <summary>
        /// Subject radio buttons in class mode; index i shows subjarr[i], and the checked index is
        /// what save_ini stores as "rsubj".
        /// </summary>
        RadioButton[] rb;
        string[] subjarr;
        /// <summary>
        /// button_arr and number_arr are filled together in set_arr, so entry i of one pairs with
        /// entry i of the other.
        /// </summary>
        List<Button> button_arr = new List<Button>();//버튼들 넣어줌(배열)
        List<int> number_arr = new List<int>();//버튼입력시 숫자 어떤버튼이냐
        /// <summary>
        /// Holds the rows button_nuarr1, button_nuarr2 and button_nuarr3, in that order, each with
        /// one button per grade level.
        /// </summary>
        List<Button[]> button_nuarr = new List<Button[]>();
        /// <summary>
        /// Filled by set_jundamsubj in the same order as comboBox1.Items, so a combo index also
        /// indexes ar_jlist and ar_jlist2.
        /// </summary>
        List<string> ar_jlist = new List<string>();
        List<string> ar_jlist2 = new List<string>();
        /// <summary>
        /// Empty until first needed, then read once from the "user" key of usd.ini and reused.
        /// </summary>
        string userdir = "";
        /// <summary>
        /// False until Form1_Shown finishes; radioButton_1hak_Click only reloads data with load_suh
        /// once this is true.
        /// </summary>
        bool stok;
        /// <summary>
        /// save_autobackup returns without doing anything while this is false.
        /// </summary>
        bool nnchanged;
        /// <summary>
        /// Stays null when the sound file is missing, because Form1_Load only creates the player
        /// when the file exists.
        /// </summary>
        SoundPlayer sp;
        /// <summary>
        /// One button per grade level for panel_susul; which buttons are used depends on pdan.
        /// </summary>
        Button[] susulmal_button;
        Button[] button_nuarr1;
        Button[] button_nuarr2;
        Button[] button_nuarr3;
        bool isjundam;
        const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        string RegSetting = @"Software\BelbeVel\SchoolMaster\2012\suh_result";
        #endregion

        #region 컨트롤
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private GroupBox groupBox1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private GroupBox groupBox2;
        private RadioButton radioButton11;
        private RadioButton radioButton8;
        private RadioButton radioButton7;
        private RadioButton radioButton6;
        private RadioButton radioButton5;
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        private RadioButton radioButton1;
        private RadioButton radioButton_2hak;
        private RadioButton radioButton_1hak;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private DataGridView dataGridView1;
        private Button button5;
        private Button button4;
        private Button button3;
        private Button button2;
        private Button button1;
        private Button button8;
        private Button button7;
        private Button button6;
        private Label label2;
        private Button button10;
        private Button button9;
        private RadioButton radioButton2;
        private RadioButton radioButton9;
        private RadioButton radioButton10;
        private ColumnHeader columnHeader3;
        private Label label1;
        private CheckBox checkBox1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 학생별출력ToolStripMenuItem;
        private ToolStripMenuItem 과목별출력ToolStripMenuItem;
        private ComboBox comboBox1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private Button button11;
        private Button button12;
        private ToolTip toolTip1;
        private Button button13;
        private CheckBox checkBox_susul;
        private Panel panel_susul;
        private Button button14;
        private TextBox textBox_susul;
        private ColumnHeader columnHeader4;
        private Button button16;
        private Button button15;
        private Button button17;
        private Button button_1;
        private Button button_5;
        private Button button_4;
        private Button button_2;
        private Button button_3;
        private CheckBox checkBox_nu;
        private Label label_3;
        private Label label_2;
        private Label label_1;
        private Button button_1a;
        private Button button_1c;
        private Button button_1b;
        private Button button_2c;
        private Button button_2b;
        private Button button_2a;
        private Button button_5b;
        private Button button_5a;
        private Button button_4c;
        private Button button_4b;
        private Button button_4a;
        private Button button_3c;
        private Button button_3b;
        private Button button_3a;
        private Button button_5c;
        private Panel panel_nu;
        private ColumnHeader columnHeader5;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private Button button_hwp;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem hwp편집하기ToolStripMenuItem;
        private ToolStripMenuItem hwp파일로저장ToolStripMenuItem;
        private ToolStripMenuItem hwp파일불러오기ToolStripMenuItem;
        private FolderBrowserDialog folderBrowserDialog1;
        private Panel panel_progress;
        private ProgressBar progressBar1;
        private OpenFileDialog openFileDialog1;
        private RadioButton radioButton13;
        private RadioButton radioButton12;
        private ToolStripMenuItem 사용설명서ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem hwp에서복사한것적용ToolStripMenuItem;
        #endregion

        #region form & button control

        global_mouse_hook.globalMouseHook gmh = new globalMouseHook();
        string[] bibuk = new string[] { "k", "o", "m", "h", "c", "s", "u", "g", "o", "b", "d", "^", "e", "t" };


        pop_mouse mf;
        bool applyall = false;

        int pre_listView1_idx = 0;

        /// <summary>
        /// Null until the form is opened; radioButton_1hak_Click only passes it the new term and
        /// subject when it is set.
        /// </summary>
        dravalio.schoolmaster.input_sub_jnuu.inputsub_jnuu sff;

        dravalio.schoolmaster.edjindo2_form.ex_suhForm sff2;

        /// <summary>
        /// Created in Form1_Load with the argument 1.
        /// </summary>
        dravalio.schoolmaster.input_sub_suh.inputsub suff;

        public Form1()
        {
            InitializeComponent();
        }

        public Form1(int anyok)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paths are relative to the working directory. Call order matters: set_jundamform sets
        /// ayear and isjundam, which set_arr and load_ini branch on, and load_ini indexes rb and
        /// subjarr, which set_arr fills.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Icon = new Icon(@"smico6.i");
            Directory.CreateDirectory("hwp");   // 022 writes the printed documents and the entry sheet there
            suff = new schoolmaster.input_sub_suh.inputsub(1);

            set_tooltip();
            load_regi();
            // A missing image leaves the menus without one (it must not stop the window).
            try { set_image(); } catch { }
            set_jundamform();//전담함수
            set_arr();
            load_ini();
            load_name();//담임, 일반선생님
            load_suh();


            // Mono plays on worker threads, where a missing sound file ends or stalls the program: no file, no player
            // (sp.Play() is always called inside try).
            if (File.Exists(".\\soun\\dikkak"))
            {
                sp = new SoundPlayer();
                sp.SoundLocation = "soun\\dikkak";
            }
        }
        private void set_tooltip()
        {
            toolTip1.SetToolTip(button10, "수행평가 결과를 NEIS에 자동으로 올릴 수 있습니다.");
            toolTip1.SetToolTip(button11, "수행평가 결과를 파일로 저장할 수 있습니다.");
            toolTip1.SetToolTip(button12, "파일에서 수행평가 결과를 불러올 수 있습니다. 담임-전담간의 수행평가 결과 교환도 가능합니다.");

            toolTip1.SetToolTip(button15, "이전 학생");
            toolTip1.SetToolTip(button16, "다음 학생");
        }
        /// <summary>
        /// Runs inside a try in Form1_Load, so the first Image.FromFile that throws skips every
        /// assignment after it.
        /// </summary>
        private void set_image()
        {
            학생별출력ToolStripMenuItem.Image = Image.FromFile(@"imag\Users");
            과목별출력ToolStripMenuItem.Image = Image.FromFile(@"imag\Book_openHS");

            // The chained assignment gives all three menu items the same Image object.
            hwp파일로저장ToolStripMenuItem.Image = hwp파일불러오기ToolStripMenuItem.Image =
                hwp편집하기ToolStripMenuItem.Image = Image.FromFile(@"imag\hwp00");

            hwp에서복사한것적용ToolStripMenuItem.Image = Image.FromFile(@"imag\purple08_next");
        }
        /// <summary>
        /// stok is set last, so handlers that test it only act once the form is fully shown.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            set_subjbold();
            set_hakgibold();

            if (checkBox_susul.Checked)
            {
                // The caret goes to the end of the existing text and is scrolled into view, so
                // typing continues after the saved text.
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                listView1.Focus();
            }
            set_toolstriplabel2_show();
            stok = true;
        }
        private void set_toolstriplabel2_show()
        {
            // The status label with the key hints is hidden whenever either input panel mode is
            // on.
            if (checkBox_susul.Checked || checkBox_nu.Checked)
            {
                toolStripStatusLabel2.Visible = false;
            }
            else
            {
                toolStripStatusLabel2.Visible = true;
            }
        }
        /// <summary>
        /// Settings and entered content are written while the window still exists; FormClosed then
        /// copies the database.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            save_regi();
            save_ini();
            save_nae();
        }
        /// <summary>
        /// The copy happens before the next program starts; any failure in either step is swallowed
        /// and the form still closes.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            copy_db_to_user("suh_s.mdb");
            try
            {
                string path = "ssmain.dll";
                Process p = new Process();
                p.StartInfo.FileName = path;
                // With UseShellExecute false, the file is started directly as an executable rather
                // than through a file association.
                p.StartInfo.UseShellExecute = false;
                p.Start();
            }
            catch { }
        }
        #endregion

        #region 기본 설정

        /// <summary>
        /// Copies the working-directory database over the copy in the user folder; with userdir "U"
        /// and "suh_s.mdb", the target is "U\suh_s.mdb". A missing file or folder raises an
        /// exception that the catch ignores.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {
            try
            {
                if (userdir == "")
                {
                    userdir = inicls.IniControl.getIni(@".\usd.ini", "login", "user");
                }
                string original_path = dbname;
                string copy_path = userdir + @"\" + dbname;
                System.IO.File.Copy(original_path, copy_path, true);
            }
            catch { }
        }

        /// <summary>
        /// Same as copy_db_to_user in the other direction: the user-folder copy overwrites the
        /// working-directory database.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            try
            {
                if (userdir == "")
                {
                    userdir = inicls.IniControl.getIni(@".\usd.ini", "login", "user");
                }
                string original_path = userdir + @"\" + dbname;
                string copy_path = dbname;
                System.IO.File.Copy(original_path, copy_path, true);
            }
            catch { }
        }
        /// <summary>
        /// Only runs a backup when nnchanged is set. It builds a db_out_in.Form1 with argument 0,
        /// asks it to back up into userdir, and disposes it. Any exception is ignored, so a failed
        /// backup does not block the term switch that calls this.
        /// </summary>
        private void save_autobackup()
        {
            if (nnchanged == false)//바뀐 내용이 없으면 저장 안함
            {
                return;
            }
            if (userdir == "")
            {
                userdir = inicls.IniControl.getIni(@".\usd.ini", "login", "user");
            }
            try
            {
                dravalio.schoolmaster.db_out_in.Form1 f = new db_out_in.Form1(0);
                f.auto_backup_totalsibj(userdir, true);
                f.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// 전담이면 전담 과목 목록 세팅, 담임이면 hak_ban 설정
        /// </summary>
        private void set_jundamform()
        {
            // Stored in ayear so set_arr and load_ini can branch on it later.
            ayear = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            if (ayear == "0") //전담
            {
                isjundam = true;
                comboBox1.Visible = true;
                groupBox2.Visible = false;
                set_jundamsubj();
            }
            else //담임
            {
                // Built from the same ini value as ayear, followed by the class number.
                hak_ban = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear") + "レ" +
                    inicls.IniControl.getIni(@".\usd.ini", "login", "aban");
            }
        }

        /// <summary>
        /// 전담-과목리스트콤보박스세팅 
        /// </summary>
        private void set_jundamsubj()
        {
            // Reads rows sorted by subject, then year, then class, so comboBox1 lists entries
            // grouped by subject. Each kept row adds one item to comboBox1, ar_jlist and ar_jlist2
            // in the same step, which keeps all three index-aligned.
            OleDbConnection conn = new OleDbConnection
                ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            conn.Open();
            OleDbCommand cmd = new OleDbCommand
                ("Select jyear, jban, jsubj From jundam order by jsubj, jyear, jban", conn);
            OleDbDataReader dr = cmd.ExecuteReader();

            while (dr.Read())
            {
                // Rows whose subject is empty or starts with one of the creative-activity
                // initials are skipped.
                if (dr[2].ToString() != "" && is_changche(dr[2].ToString()[0].ToString()) == false)
                {
                    // jyear "5", jban "3" and jsubj "과학" give "과학_5_3".
                    string a = dr[2].ToString() + "_" + dr[0].ToString() + "_" + dr[1].ToString();
                    ar_jlist.Add(a);
                    comboBox1.Items.Add(a);
                    // The same row gives "5과_3": year, first character of the subject, "_", class.
                    ar_jlist2.Add(dr[0].ToString() + dr[2].ToString()[0].ToString() + "_" + dr[1].ToString());
                }
            }
            dr.Close(); conn.Close();
        }
        /// <summary>
        /// True only for these five one-character strings; set_jundamsubj passes the first
        /// character of a subject.
        /// </summary>
        private bool is_changche(string a)
        {
            if (a == "창" || a == "자" || a == "동" || a == "봉" || a == "진")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Two parts: in class mode it labels the subject radio buttons, and in every mode it sets
        /// up the grade-level buttons and the key table from "pgijun".
        /// </summary>
        private void set_arr()
        {
            if (isjundam == false)
            {
                // subjarr[i] is shown on rb[i]; buttons past the end of subjarr keep their
                // designer visibility.
                rb = new RadioButton[] { radioButton1, radioButton2, radioButton3, 
                    radioButton4, radioButton5, radioButton6, radioButton7, radioButton8,
                    radioButton9, radioButton10, radioButton11, radioButton12, radioButton13 };
                // For other years, the orid.ini list is comma separated and "창체" expands to
                // "창체,A,B"; "국어,수학,창체" becomes 국어, 수학, 창체, A, B.
                if (ayear == "1" || ayear == "2")
                    subjarr = new string[] { "국어", "수학", "통합", "창체", "A", "B" };
                else
                    subjarr = inicls.IniControl.getIni(@".\orid.ini", "subjlong", ayear).
                        Replace("창체", "창체,A,B").Split(',');

                // The merge runs before the buttons are labelled, so 통합 matches its three source
                // tables before any data is loaded.
                if (ayear == "1" || ayear == "2")
                    moa_tonghap_suhdb();

                for (int i = 0; i < subjarr.Length; i++)
                {
                    rb[i].Visible = true;
                    rb[i].Text = subjarr[i];
                    // The "B" button moves 8 pixels left except for years 5 and 6.
                    if (subjarr[i] == "B")
                    {
                        if(ayear!="5" && ayear!="6")
                            rb[i].Location = new Point(rb[i].Location.X - 8, rb[i].Location.Y);
                    }
                }
            }

            // "AレBレC" splits into three parts, so pdan is 3; each part becomes a button caption,
            // in order.
            string[] arr = inicls.IniControl.getIni(@".\suh.ini", "suhang", "pgijun").Split('レ');
            pdan = arr.Length;//3단평가,4단평가 저장

            // With three levels, the main row starts at button2, not button1, while the susul row
            // uses button_1 to button_3. button1, button5, the fourth and fifth susul buttons and
            // the a/b/c buttons of rows 1 and 5 are hidden.
            if (pdan == 3)//숫자만 배열에 넣고 나머지 5는 숨겨줌
            {
                button1.Visible = button5.Visible = false;
                button_4.Visible = button_5.Visible = false;
                button_1a.Visible = button_1b.Visible = button_1c.Visible =
                    button_5a.Visible = button_5b.Visible = button_5c.Visible = false;

                // The b and c buttons get the caption first, and the other buttons of the same
                // level then copy button_2b's text.
                button_2b.Text = button_2c.Text = arr[0];
                button2.Text = button_1.Text = button_2a.Text = button_2b.Text;
                button_3b.Text = button_3c.Text = arr[1];
                button3.Text = button_2.Text = button_3a.Text = button_3b.Text;
                button_4b.Text = button_4c.Text = arr[2];
                button4.Text = button_3.Text = button_4a.Text = button_4b.Text;
                // Only this three-level branch sets Tag, numbering the levels "1" to "3".
                button2.Tag = button_2a.Tag = button_2b.Tag = button_2c.Tag = "1";
                button3.Tag = button_3a.Tag = button_3b.Tag = button_3c.Tag = "2";
                button4.Tag = button_4a.Tag = button_4b.Tag = button_4c.Tag = "3";

                susulmal_button = new Button[] { button_1, button_2, button_3 };
                button_nuarr1 = new Button[] { button_2a, button_3a, button_4a };
                button_nuarr2 = new Button[] { button_2b, button_3b, button_4b };
                button_nuarr3 = new Button[] { button_2c, button_3c, button_4c };

                button_arr.Add(button2); button_arr.Add(button3); button_arr.Add(button4);
                // These are the character codes of Q, W and E, matching the hints shown in the
                // status label and button_arr by index.
                number_arr.Add(81); number_arr.Add(87); number_arr.Add(69);
                toolStripStatusLabel2.Text = "◆Q: " + button2.Text +
                    "   ◆W: " + button3.Text + "   ◆E: " + button4.Text;
            }
            else if (pdan == 4)//숫자 배열에 넣고 5(아랫단계) 숨김
            {
                button5.Visible = false;
                button_5.Visible = false;
                button_5a.Visible = button_5b.Visible = button_5c.Visible = false;

                button_1b.Text = button_1c.Text = arr[0];
                button1.Text = button_1.Text = button_1a.Text = button_1b.Text;
                button_2b.Text = button_2c.Text = arr[1];
                button2.Text = button_2.Text = button_2a.Text = button_2b.Text;
                button_3b.Text = button_3c.Text = arr[2];
                button3.Text = button_3.Text = button_3a.Text = button_3b.Text;
                button_4b.Text = button_4c.Text = arr[3];
                button4.Text = button_4.Text = button_4a.Text = button_4b.Text;

                susulmal_button = new Button[] { button_1, button_2, button_3, button_4 };
                button_nuarr1 = new Button[] { button_1a, button_2a, button_3a, button_4a };
                button_nuarr2 = new Button[] { button_1b, button_2b, button_3b, button_4b };
                button_nuarr3 = new Button[] { button_1c, button_2c, button_3c, button_4c };

                button_arr.Add(button1); button_arr.Add(button2);
                button_arr.Add(button3); button_arr.Add(button4);
                // S is added as the fourth key, paired with button4.
                number_arr.Add(81); number_arr.Add(87); number_arr.Add(69); number_arr.Add(83);
                toolStripStatusLabel2.Text = "◆Q: " + button1.Text + 
                    "   ◆W: " + button2.Text +
                    "   ◆E: " + button3.Text +
                    "   ◆S: " + button4.Text;
            }
            else if (pdan == 5)
            {
                button_1.Text = button1.Text = arr[0];
                button_2.Text = button2.Text = arr[1];
                button_3.Text = button3.Text = arr[2];
                button_4.Text = button4.Text = arr[3];
                button_5.Text = button5.Text = arr[4];
                susulmal_button = new Button[] { button_1, button_2, button_3, button_4, button_5 };
                button_nuarr1 = new Button[] { button_1a, button_2a, button_3a, button_4a, button_5a };
                button_nuarr2 = new Button[] { button_1b, button_2b, button_3b, button_4b, button_5b };
                button_nuarr3 = new Button[] { button_1c, button_2c, button_3c, button_4c, button_5c };
                button_arr.Add(button1); button_arr.Add(button2);
                button_arr.Add(button3);
                button_arr.Add(button4); button_arr.Add(button5);
                number_arr.Add(81); number_arr.Add(87); number_arr.Add(69);
                number_arr.Add(83); number_arr.Add(68);
                toolStripStatusLabel2.Text = "◆Q: " + button1.Text + 
                    "   ◆W: " + button2.Text + "   ◆E: " + button3.Text +
                    "   ◆S: " + button4.Text + "   ◆D: " + button5.Text;
            }
            // The rows are always added in order 1, 2, 3, whichever branch above ran.
            button_nuarr.Add(button_nuarr1);
            button_nuarr.Add(button_nuarr2);
            button_nuarr.Add(button_nuarr3);
        }
        /// <summary>
        /// Syncs the 통합 table with 바생, 슬생 and 즐생. A row is identified by sdan, anae, ayung, ahak
        /// and its source table name, which 통합 stores in ex1. Missing rows are inserted and rows
        /// with no source are deleted. Then gori, asigiw, aweekt, amd, sgno and asigim are copied
        /// from each source row to the 통합 rows with the same sno and table, wherever the source
        /// sgno is non-empty and differs.
        /// </summary>
        public void moa_tonghap_suhdb()
        {
            List<string> list = new List<string>();
            List<object> list2 = new List<object>();
            List<string> list3 = new List<string>();
            string[] haktable = new string[] { "바생", "슬생", "즐생" };
            OleDbConnection conn = new OleDbConnection
                ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            conn.Open();
            OleDbCommand cmd = new OleDbCommand
                ("Select sno, sdan, acha, ayung, anae, ayu, asigim, ahak, ex1, prim From 통합", conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // Key fields are sdan, anae, ayung, ahak and ex1; values "1", "x", "y", "1" and
                // "바생" give "1レxレyレ1レ바생".
                string item1 = dr[1] + "レ" + dr[4] + "レ" + dr[3] + "レ" + dr[7] + "レ" + dr[8];
                list.Add(item1);
                // list2 keeps each row's prim at the same index as its key, so the delete step can
                // target that row.
                list2.Add(dr[9]);
            }
            dr.Close();
            foreach (string tname in haktable)
            {
                cmd = new OleDbCommand("Select sno, sdan, acha, ayung, anae, ayu, asigim, ahak, dan, dan1, dan2, dan3, dan4, dan5, junbimul, uii, chumbu, gori, asigiw, aweekt, amd, sgno, summa, sungchi, sp1, sp2, sp3, sp4, sp5, d31, d32, d33, d41, d42, d43, d44, d51, d52, d53, d54, d55, s52, ex1, ex2, ex3, ex4 From " + tname, conn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Same key layout, with the table name in the ex1 position, so a match in list
                    // means the row is already in 통합.
                    string item1 = dr[1] + "レ" + dr[4] + "レ" + dr[3] + "レ" + dr[7] + "レ" + tname;
                    list3.Add(item1);
                    if (list.Contains(item1) == false)
                    {
                        OleDbCommand cmd2 = new OleDbCommand("insert into 통합 " +
                            "(sno, sdan, acha, ayung, anae, ayu, asigim, ahak, dan, dan1, " +
                            "dan2, dan3, dan4, dan5, junbimul, uii, chumbu, gori, asigiw, " +
                            "aweekt, amd, sgno, summa, sungchi, sp1, sp2, sp3, sp4, sp5, d31, " +
                            "d32, d33, d41, d42, d43, d44, d51, d52, d53, d54, d55, s52, ex1, " +
                            "ex2, ex3, ex4) values(" +
                            string.Join(", ", Enumerable.Repeat("?", 46)) + ")", conn);
                        for (int c = 0; c < 46; c++)
                        {
                            // Column 42 is ex1, which always gets the source table name. DBNull
                            // values are bound as empty strings.
                            object value = (c == 42) ? (object)tname : dr[c];
                            if (value == DBNull.Value) value = "";
                            cmd2.Parameters.AddWithValue("@p" + c, value);
                        }
                        cmd2.ExecuteNonQuery();
                    }
                }
                dr.Close();
            }
            // A 통합 key that appeared in none of the three tables has lost its source row, so that
            // row is deleted by prim.
            for (int k = 0; k < list.Count; k++)
            {
                if (list3.Contains(list[k]) == false)
                {
                    OleDbCommand cmd2 = new OleDbCommand("delete from 통합 " +
                        "where prim = ?", conn);
                    cmd2.Parameters.AddWithValue("@prim", list2[k]);
                    cmd2.ExecuteNonQuery();
                }
            }
            foreach (string tname in haktable)
            {
                cmd = new OleDbCommand("Select sno, gori, asigiw, aweekt, amd, sgno, asigim " +
                    "From " + tname, conn);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Finds the 통합 rows for this sno that came from the current table; all of them
                    // get the same update.
                    cmd = new OleDbCommand("Select sno, sgno, prim From 통합 where sno = ? and ex1 = ?", conn);
                    cmd.Parameters.AddWithValue("@sno", dr[0]);
                    cmd.Parameters.AddWithValue("@ex1", tname);
                    OleDbDataReader dr2 = cmd.ExecuteReader();
                    while (dr2.Read())
                    {
                        // An empty sgno in the source never overwrites, and an equal sgno means
                        // nothing changed, so no update runs.
                        if (dr[5].ToString() != dr2[1].ToString() && dr[5].ToString() != "")
                        {
                            cmd = new OleDbCommand("update 통합 set gori = ?, asigiw = ?, " +
                                "aweekt = ?, amd = ?, sgno = ?, asigim = ? " +
                                "where prim = ?", conn);
                            cmd.Parameters.AddWithValue("@gori", dr[1].ToString());
                            cmd.Parameters.AddWithValue("@asigiw", dr[2]);
                            cmd.Parameters.AddWithValue("@aweekt", dr[3]);
                            cmd.Parameters.AddWithValue("@amd", dr[4].ToString());
                            cmd.Parameters.AddWithValue("@sgno", dr[5]);
                            cmd.Parameters.AddWithValue("@asigim", dr[6]);
                            cmd.Parameters.AddWithValue("@prim", dr2[2]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    dr2.Close();
                }
                dr.Close();
            }
            conn.Close();
        }

        #region ini


        private void load_ini()
        {
            // Only "2" selects the second term; any other value, including a missing one, selects
            // the first.
            string ini1 = inicls.IniControl.getIni(@".\suh.ini", "suhang", "hak");
            if (ini1 == "2")
            {
                radioButton_2hak.Checked = true;
            }
            else
            {
                radioButton_1hak.Checked = true;
            }

            if (isjundam == false)
            {
                ini1 = inicls.IniControl.getIni(@".\suh.ini", "suhang", "rsubj");
                if (ini1 == "error")
                {
                    rb[0].Checked = true;
                }
                else
                {
                    // Falls back to the first subject for "error", non-numeric text, an index at
                    // or past subjarr.Length, or a negative number, whose out-of-range rb index
                    // throws into the catch.
                    try
                    {
                        int aa = int.Parse(ini1);
                        if (aa < subjarr.Length)
                            rb[aa].Checked = true;
                        else
                            rb[0].Checked = true;
                    }
                    catch { rb[0].Checked = true; }
                }
            }
            else
            {
                if (comboBox1.Items.Count > 0)
                {
                    ini1 = inicls.IniControl.getIni(@".\suh.ini", "suhang", "rsubj");
                    if (ini1 == "error")
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                    else
                    {
                        // An index outside the combo items throws, and the catch selects the first
                        // entry instead.
                        try
                        {
                            comboBox1.SelectedIndex = int.Parse(ini1);
                        }
                        catch { comboBox1.SelectedIndex = 0; }
                    }
                }
            }
            // Only "0" turns sound off; any other value turns it on.
            ini1 = inicls.IniControl.getIni(@".\sj.ini", "suhang", "sound");
            if (ini1 == "0")
                checkBox1.Checked = false;
            else
                checkBox1.Checked = true;

            // One "susul" value drives both check boxes: "1" checks checkBox_susul, "2" checks
            // checkBox_nu, and any other value leaves both unchecked and both panels as designed.
            ini1 = inicls.IniControl.getIni(@".\suh.ini", "suhang", "susul");
            if (ini1 == "1")
                checkBox_susul.Checked = true;
            else
                checkBox_susul.Checked = false;

            if (ini1 == "2")
                checkBox_nu.Checked = true;
            else
                checkBox_nu.Checked = false;

            if (checkBox_susul.Checked == true)
            {
                panel_susul.Visible = true; panel_nu.Visible = false;
            }
            if (checkBox_nu.Checked == true)
            {
                panel_nu.Visible = true; panel_susul.Visible = false;
            }
        }
        /// <summary>
        /// Writes the term, the subject index and the sound setting back to the keys load_ini
        /// reads.
        /// </summary>
        private void save_ini()
        {
            string item1 = "1";
            if (radioButton_2hak.Checked)
            {
                item1 = "2";
            }
            inicls.IniControl.setIni(@".\suh.ini", "suhang", "hak", item1);

            if (isjundam == false)
            {
                int iii = 0;
                // Stores the index of the first checked subject button, or 0 if none is checked.
                for (int i = 0; i < rb.Length; i++)
                {
                    if (rb[i].Checked)
                    {
                        iii = i;
                        break;
                    }
                }
                inicls.IniControl.setIni(@".\suh.ini", "suhang", "rsubj", iii.ToString());
            }
            else
            {
                inicls.IniControl.setIni(@".\suh.ini", "suhang", "rsubj",
                    comboBox1.SelectedIndex.ToString());
            }
            item1 = "0";
            if (checkBox1.Checked)
                item1 = "1";
            inicls.IniControl.setIni(@".\sj.ini", "suhang", "sound", item1);
        }

        /// <summary>
        /// Backup and save_nae run before load_suh replaces the shown data. Open child forms are
        /// then given the new term and subject.
        /// </summary>
        private void radioButton_1hak_Click(object sender, EventArgs e)
        {
            save_autobackup();
            save_nae();

            set_hakgibold();
            if (stok) load_suh();

            if (sff != null)
            {
                sff.set_hakgi_subjlist(get_hakgi(), get_selectsubj_listname());
            }
            if (sff2 != null)
            {
                // The first two items from get_ayear_selectsubj_prim are passed to load_db.
                string[] tmp = get_ayear_selectsubj_prim();
                sff2.load_db(tmp[0], tmp[1]);
            }
        }

        #endregion

        #endregion
    }
}
