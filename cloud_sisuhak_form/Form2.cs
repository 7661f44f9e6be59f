/*
 * A Windows Forms dialog that moves school data files between the local working folder and a cloud
 * server, showing only the tabs that suit a mode code passed to the constructor. On load it reads
 * login values from usd.ini, decides whether the user is an individual user or a school user,
 * works out the remote folder, removes tabs for the mode and, in backup modes, fills the backup
 * lists. Cloud listings are fetched on a background thread and handed to the UI thread through
 * Invoke. On closing it saves the tab and backup-limit settings, deletes surplus server backups
 * and may run follow-up apply or copy dialogs. Once closed it copies the databases to the user
 * folder and starts the main program.
 */
namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using dravalio.schoolmaster.smhamsu;
    using inicls;
    using image_selection = kjuclass.Form1.image_selection;

    public sealed partial class Form2 : Form
    {
        /// <summary>
        /// Check-box groups built by set_checkboxarr during Form2_Load; they stay null until then,
        /// so any code that walks them must run after load.
        /// </summary>
        private CheckBox[] cb_hw;
        private CheckBox[] cb_hc;
        private CheckBox[] cb_yw;
        private CheckBox[] cb_yc;
        /// <summary>
        /// Mode code from Form2(string). Load and set_adminastrate compare it with "b", "c", "e",
        /// "f" and "0" to choose tabs and behaviour; the other constructors leave it empty, so only
        /// the curriculum-manager login can remove tabs then.
        /// </summary>
        private string jjj = "";
        private Label[] labelarr_h;
        private Label[] labelarr_y;
        private IContainer components;
        private Panel panel1;
        private Label label9;
        private Label label1;
        private Panel panel2;
        private Panel panel3;
        private Button button_h1;
        private CheckBox checkBox_h3;
        private CheckBox checkBox_h2;
        private CheckBox checkBox_h1;
        private CheckBox checkBox_y3;
        private CheckBox checkBox_y2;
        private CheckBox checkBox_y1;
        private CheckBox checkBox_y6;
        private CheckBox checkBox_y5;
        private CheckBox checkBox_hc2;
        private CheckBox checkBox_hc1;
        private CheckBox checkBox_y4;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Button button_yd1;
        private Panel panel5;
        private Button button_yu1;
        private CheckBox checkBox_yc4;
        private CheckBox checkBox_yc3;
        private CheckBox checkBox_yc1;
        private Label label4;
        private Button button_yd3;
        private Panel panel4;
        private Button button_yu2;
        private Panel panel6;
        private Label label2;
        private Panel panel7;
        private Label label_m1;
        private Button button_md1;
        private Button button_mu1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private Label label6;
        private Label label5;
        private Label label7;
        private Panel panel10;
        private Panel panel8;
        private Panel panel9;
        private Button button_h2;
        private Label label8;
        private CheckBox checkBox_hcc2;
        private CheckBox checkBox_hcc1;
        private Button button8;
        /// <summary>
        /// Login values read from usd.ini in Form2_Load. ayear "0" together with the
        /// curriculum-manager user name selects the administrator layout and, after closing, the
        /// admin program.
        /// </summary>
        private string ayear = "";
        private string username = "";
        private string ban = "";
        private string gg = "";
        /// <summary>
        /// Server file names that dell_year_backupfile trims on closing, keeping only the last
        /// eight in sorted order.
        /// </summary>
        private List<string> year_backup_smmd = new List<string>();
        /// <summary>
        /// Remote folder for this user: "ban/&lt;ayear&gt;/" for school users, or the personal
        /// folder built by get_gaein_webdir.
        /// </summary>
        private string bandir = "";
        private string gae_jiyuk = "";
        private string gae_hakgyo = "";
        private bool ee_dan2_make = true;
        private PictureBox pictureBox_h3;
        private PictureBox pictureBox_h2;
        private PictureBox pictureBox_h1;
        private Label label_hm3;
        private Label label_hm2;
        private Label label_hm1;
        private PictureBox pictureBox_y4;
        private PictureBox pictureBox_y3;
        private PictureBox pictureBox_y2;
        private PictureBox pictureBox_y1;
        private Label label_ym4;
        private Label label_ym3;
        private Label label_ym2;
        private Label label_ym1;
        private Button button13;
        private Button button10;
        private Button button14;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private Button button19;
        private Panel panel11;
        private Label label17;
        private ListView listView2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label label18;
        private Label label19;
        private Button button_mycombackup;
        private ListView listView3;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader5;
        private PictureBox pictureBox7;
        private Label label20;
        private Button button_yd2;
        private Button button_yu3;
        private PictureBox pictureBox8;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private PictureBox pictureBox_webdownh;
        private PictureBox pictureBox_webuph;
        private PictureBox pictureBox_webdowny;
        private PictureBox pictureBox_webupy;
        private CheckBox checkBox_yc2;
        private CheckBox checkBox_h4;
        private CheckBox checkBox_hccyangsic;
        private Label label_hm4;
        private PictureBox pictureBox_h4;
        private ListView listView_y;
        private ColumnHeader columnHeader6;
        /// <summary>
        /// Server base read from inis.ini; the cloud calls use it, and loadweb_setlabel appends
        /// "info" to it to read the notice text.
        /// </summary>
        private string g_server = "";
        private string[] bibuk = new string[] { "x", "x", "x", "x", "x", "x", "x", "x", "x", "x", "x", "x" };
        private const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";
        private string RegSetting = @"Software\BelbeVel\SchoolMaster\2012\cloud_sisuhak_form";
        private Label label10;
        private ProgressBar progressBar1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 삭제하기ToolStripMenuItem;
        private ColumnHeader columnHeader7;
        private Button button1;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 내컴퓨터로다운받기ToolStripMenuItem;
        private ToolStripMenuItem 삭제ToolStripMenuItem;
        private Label label3;
        private ComboBox comboBox_backupmax;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem 복원하기ToolStripMenuItem;
        private ToolStripMenuItem 삭제하기ToolStripMenuItem1;
        private ContextMenuStrip contextMenuStrip4;
        private ToolStripMenuItem 복원하기ToolStripMenuItem1;
        private ToolStripMenuItem 삭제하기ToolStripMenuItem2;
        /// <summary>
        /// Download flags. On closing, down_hakhangsa or down_sj opens the apply dialog, and
        /// down_suhs adds suh_s.mdb and suh.ini to the files copied after close.
        /// </summary>
        private bool down_changche1;
        private bool down_changche2;
        private bool down_hakhangsa;
        private bool down_printh;
        private bool down_suhs;
        private bool down_sj;
        /// <summary>
        /// True when the login region is the individual-user value; it switches the remote folder
        /// and listing calls to their personal variants and keeps the cloud path open even when
        /// Class1.reg_user_not() is true.
        /// </summary>
        private bool gaein_user;
        private ColumnHeader columnHeader8;
        private Label label_m1a;
        private Label label11;
        private string userdir = "";
        private ContextMenuStrip contextMenuStrip5;
        private ToolStripMenuItem 내려ToolStripMenuItem;
        /// <summary>
        /// Backup limit, 365 by default; in modes "b" and "0" it is replaced by the usd.ini value,
        /// and it is always written back on closing.
        /// </summary>
        private int maxbackupdb = 365;
        private Thread webthread;
        private bool cancel_haksadown;
        private Label dell_label;
        private Label label12;
        private ToolTip toolTip1;
        private Button button_cloudpreview1;
        private Button button_cloudpreview2;
        private CheckBox checkBox_y4a;
        private CheckBox checkBox_y7;
        private CheckBox checkBox_h6;
        /// <summary>
        /// When set, closing runs the db_out_in copy from the user folder into the working folder.
        /// </summary>
        private bool copy_to_workingdir;
        /// <summary>
        /// User folder cache, read from usd.ini key "user" on first use by copy_db_to_user or
        /// copy_db_form_user; empty means not read yet.
        /// </summary>
        private string userdirr = "";

        /// <summary>
        /// Default constructor; loads the window icon from a file relative to the working
        /// directory, so a missing file throws here.
        /// </summary>
        public Form2()
        {
            this.InitializeComponent();
            this.Icon = new Icon(@"smico6.i");
        }

        /// <summary>
        /// Builds the controls without loading the icon file.
        /// </summary>
        public Form2(int anyok)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the mode code only after InitializeComponent, so designer code sees an empty jjj.
        /// </summary>
        public Form2(string jj)
        {
            this.jjj = "";
            this.InitializeComponent();
            this.Icon = new Icon(@"smico6.i");
            this.jjj = jj;
        }

        /// <summary>
        /// Flag exposed to callers, true unless set otherwise; nothing shown here reads it.
        /// </summary>
        public bool Ee_dan2_make
        {
            get
            {
                return this.ee_dan2_make;
            }
            set
            {
                this.ee_dan2_make = value;
            }
        }

        /// <summary>
        /// Order matters: set_checkboxarr and set_adminastrate run before any tab restore, so the
        /// saved index is applied to the already-reduced tab collection.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            this.set_tooltip();
            this.ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            this.username = IniControl.getIni(@".\usd.ini", "login", "aname");
            this.ban = IniControl.getIni(@".\usd.ini", "login", "aban");
            string str = IniControl.getIni(@".\usd.ini", "login", "jiyuk");
            // Builds a relative path such as "gg\north_school1" from region "north" and school
            // "school1".
            this.gg = Path.Combine("gg", str + "_" + IniControl.getIni(@".\usd.ini", "login", "ahak"));
            this.set_image();
            this.set_checkboxarr();
            this.set_adminastrate();
            // Individual users get a personal remote folder and no cloud preview button; an "ano"
            // value that is empty or "error" leaves bandir empty and only warns.
            if (str == "개인")
            {
                this.gaein_user = true;
                string str2 = IniControl.getIni(@".\usd.ini", "login", "ano");
                this.gae_hakgyo = IniControl.getIni(@".\usd.ini", "login", "ahak");
                this.gae_jiyuk = IniControl.getIni(@".\usd.ini", "login", "jiyuk2");
                this.button_cloudpreview1.Visible = false;
                if ((str2 != "") && (str2 != "error"))
                {
                    this.bandir = this.get_gaein_webdir();
                }
                else
                {
                    this.show_popup_message("개인사용자용 설정이 잘못되었습니다.", image_selection.WARNNING_NOT_MS);
                }
            }
            else
            {
                this.bandir = @"ban/" + this.ayear + "/";
            }
            // Mode "c" restores the tab saved by Form2_FormClosing, defaulting to index 1; a bad
            // number or an index past the remaining pages throws and is ignored, leaving the
            // default tab.
            if (this.jjj == "c")
            {
                try
                {
                    string str3 = IniControl.getIni(@".\usd.ini", "webupdown", "tab");
                    if (str3 == "error")
                    {
                        str3 = "1";
                    }
                    this.tabControl1.SelectedTab = this.tabControl1.TabPages[int.Parse(str3)];
                }
                catch
                {
                }
            }
            // The first pair of tests can never reject "b" or "0", so this block runs exactly for
            // modes "b" and "0".
            if (((this.jjj != "e") && (this.jjj != "f")) && ((this.jjj == "b") || (this.jjj == "0")))
            {
                try
                {
                    // A missing or non-numeric setting fails to parse and keeps the default of
                    // 365.
                    this.maxbackupdb = int.Parse(IniControl.getIni(@".\usd.ini", "webupdown", "maxbdb"));
                }
                catch
                {
                }
                this.comboBox_backupmax.Text = this.maxbackupdb.ToString();
                this.set_userdir();
                this.load_backdb();
                this.load_backdb_auto();
            }
            this.g_server = IniControl.getIni(@".\inis.ini", "server", "gong_gsisup");
            // The web load starts only for individual users or when Class1.reg_user_not() is
            // false, and only with an internet connection; otherwise a popup explains why nothing
            // was loaded.
            if (!Class1.reg_user_not() || this.gaein_user)
            {
                if (Class1.IsConnectedToInternet())
                {
                    this.start_web_load_thread();
                }
                else
                {
                    this.show_popup_message("컴퓨터가 인터넷에 연결되지 않아서 클라우드 정보를 가져오지 못했습니다.", image_selection.WARNNING_NOT_MS);
                }
            }
            else
            {
                this.show_popup_message("개인 사용자는 클라우드 서비스를 사용하실 수 없습니다.", image_selection.X);
            }
        }

        /// <summary>
        /// Settings are saved before any follow-up dialog runs, so they persist even if those
        /// dialogs fail.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                int num = this.tabControl1.SelectedIndex;
                // Saves the index within the mode's reduced tab set, which is what the mode "c"
                // restore in Form2_Load expects.
                IniControl.setIni(@".\usd.ini", "webupdown", "tab", num.ToString());
            }
            catch
            {
            }
            IniControl.setIni(@".\usd.ini", "webupdown", "maxbdb", this.maxbackupdb.ToString());
            this.dell_year_backupfile();
            // Opens the apply dialog modally, so closing waits until it is dismissed.
            if (this.down_hakhangsa || this.down_sj)
            {
                dravalio.schoolmaster.apply_alldata.Form1 form = new dravalio.schoolmaster.apply_alldata.Form1(0x1fe, base.Size, base.Location);
                form.ShowDialog();
                form.Dispose();
            }
            if (this.copy_to_workingdir)
            {
                dravalio.schoolmaster.db_out_in.Form1 form2 = new dravalio.schoolmaster.db_out_in.Form1(0x1);
                form2.copydb_fromuser_toworkdir();
                form2.Dispose();
            }
        }

        /// <summary>
        /// Copies each database from the working folder to the user folder, then starts the next
        /// program; each copy swallows its own errors, and down_suhs adds the schedule files.
        /// </summary>
        private void Form2_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.copy_db_to_user("sm_md.mdb");
                this.copy_db_to_user("year_table.mdb");
                this.copy_db_to_user("gsisup.mdb");
                this.copy_db_to_user("sj1.mdb");
                this.copy_db_to_user("sj2.mdb");
                this.copy_db_to_user("usd.ini");
                if (this.down_suhs)
                {
                    this.copy_db_to_user("suh_s.mdb");
                    this.copy_db_to_user("suh.ini");
                }
            }
            catch
            {
            }
            try
            {
                // ayear other than "0" or "7" starts ssmain.dll; "0" starts ssmain_adm.dll for the
                // curriculum manager and ssmain.dll for anyone else; "7" starts nothing.
                // UseShellExecute false runs the file directly as an executable.
                if ((this.ayear != "0") && (this.ayear != "7"))
                {
                    Process process = new Process();
                    process.StartInfo.FileName = "ssmain.dll";
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                }
                else if ((this.ayear == "0") && (this.username == "교육과정담당자"))
                {
                    Process process2 = new Process();
                    process2.StartInfo.FileName = "ssmain_adm.dll";
                    process2.StartInfo.UseShellExecute = false;
                    process2.Start();
                }
                else if (this.ayear == "0")
                {
                    Process process3 = new Process();
                    process3.StartInfo.FileName = "ssmain.dll";
                    process3.StartInfo.UseShellExecute = false;
                    process3.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Groups related check boxes so they can be walked as sets; the label arrays hold one
        /// label each.
        /// </summary>
        private void set_checkboxarr()
        {
            this.cb_hw = new CheckBox[] { this.checkBox_h1, this.checkBox_h2, this.checkBox_h3, this.checkBox_h6};
            this.cb_hc = new CheckBox[] { this.checkBox_hccyangsic, this.checkBox_hcc1, this.checkBox_hcc2 };
            this.cb_yw = new CheckBox[] { this.checkBox_y1, this.checkBox_y2, this.checkBox_y3, this.checkBox_y4,this.checkBox_y4a,this.checkBox_y7 };
            this.cb_yc = new CheckBox[] { this.checkBox_yc1};

            this.labelarr_h = new Label[] { this.label_hm1};
            this.labelarr_y = new Label[] { this.label_ym1 };
        }

        /// <summary>
        /// Removes tabs by index, and indices shift after each removal. Two RemoveAt(0) calls leave
        /// only the third page.
        /// </summary>
        private void set_adminastrate()
        {
            if ((this.ayear == "0") && (this.username == "교육과정담당자"))
            {
                this.tabControl1.TabPages.RemoveAt(0);
                this.tabControl1.TabPages.RemoveAt(0);
                this.Text = "학교교육과정 담당자용 자료 복원 및 백업";
                this.tabPage3.Text = "교육과정 담당자용 자료관리";
                this.label2.Text = "<교육과정 담당자용 - 클라우드 자료>";
                this.label19.Visible = this.label20.Visible = false;
                this.button_mu1.Text = "관리자 자료 클라우드에 올리기";
                this.label5.Text = "★ 관리자용 자료를 클라우드에 저장할 수 있습니다.";
                this.label6.Text = "☞선생님들과 공유하려면 『클라우드자료공유』 메뉴를 이용";
            }
            else if (this.jjj == "b")
            {
                this.tabControl1.TabPages.RemoveAt(0);
                this.tabControl1.TabPages.RemoveAt(0);
            }
            else if (this.jjj == "c")
            {
                this.tabControl1.TabPages.RemoveAt(2);
            }
            else if (this.jjj == "e")
            {
                this.tabControl1.TabPages.RemoveAt(1);
                this.tabControl1.TabPages.RemoveAt(1);
            }
            else if (this.jjj == "f")
            {
                // RemoveAt(0) then RemoveAt(1) drops the first page and what was originally the
                // third, leaving the original second page.
                this.tabControl1.TabPages.RemoveAt(0);
                this.tabControl1.TabPages.RemoveAt(1);
            }
        }

        /// <summary>
        /// Deletes surplus server backups when online. With 10 names sorted, num2 is 10 - 8 = 2, so
        /// the first two in sorted order are deleted; with eight or fewer nothing is removed. All
        /// errors are ignored.
        /// </summary>
        private void dell_year_backupfile()
        {
            if (Class1.IsConnectedToInternet())
            {
                try
                {
                    int num = 8;
                    int num2 = 0;
                    this.year_backup_smmd.Sort();
                    if (this.year_backup_smmd.Count > num)
                    {
                        num2 = this.year_backup_smmd.Count - num;
                    }
                    dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1(1);
                    for (int num3 = 0; num3 < num2; num3++)
                    {
                        form.del_file(this.g_server, this.year_backup_smmd[num3]);
                    }
                    form.Dispose();
                }
                catch
                {
                }
            }
        }
        private void button8_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// Builds the personal remote folder from the stored number: its last character, a slash,
        /// then the whole number, so "ab12" gives "2/ab12/".
        /// </summary>
        private string get_gaein_webdir()
        {
            string str = IniControl.getIni(@".\usd.ini", "login", "ano");
            int index = str.Length - 1;
            return (str[index].ToString() + "/" + str + "/");
        }

        /// <summary>
        /// Several controls share one image object through chained assignment, so each img call
        /// loads its file only once per group.
        /// </summary>
        private void set_image()
        {
            this.button_yd1.Image = this.button_md1.Image = img(@"imag\web_down_arrow2");
            this.button_h1.Image = img(@"imag\blue13_down");

            this.button_h2.Image = this.button_yu1.Image = this.button_mu1.Image = img(@"imag\web_up_arrow2");
            this.button_yd3.Image = this.button_yd2.Image = img(@"imag\blue13_down");
            this.button_yu2.Image = this.button_yu3.Image = img(@"imag\blue13_up");


            this.pictureBox7.Image = this.pictureBox2.Image = this.pictureBox4.Image = img(@"imag\computer1");
            this.pictureBox8.Image = this.pictureBox1.Image = this.pictureBox3.Image = img(@"imag\web_globel1");
            this.pictureBox_webdownh.Image = img(@"imag\cloud_down2b");
            this.pictureBox_webuph.Image = img(@"imag\cloud_up2b");
            this.pictureBox_webdowny.Image = img(@"imag\cloud_down2b");
            this.pictureBox_webupy.Image = img(@"imag\cloud_up2b");
            this.삭제하기ToolStripMenuItem.Image = img(@"imag\Remove");
            this.삭제하기ToolStripMenuItem2.Image = this.삭제하기ToolStripMenuItem1.Image =
            this.삭제ToolStripMenuItem.Image = img(@"imag\Remove");
            this.복원하기ToolStripMenuItem.Image = this.복원하기ToolStripMenuItem1.Image = this.내려ToolStripMenuItem.Image = this.내컴퓨터로다운받기ToolStripMenuItem.Image = img(@"imag\web_down_arrow2");
        }
        /// <summary>
        /// Sets hover help for the download check boxes and the two cloud preview buttons.
        /// </summary>
        private void set_tooltip()
        {
            this.toolTip1.SetToolTip(this.checkBox_h2, "학교 교육과정담당자가 올린 《학사일정, 휴업일, 요일별기준시수》을 내려받을 수 있습니다.");
            this.toolTip1.SetToolTip(this.checkBox_y2, "학년 대표가 올린 《학사일정, 휴업일, 요일별기준시수》을 내려받을 수 있습니다.");

            this.toolTip1.SetToolTip(this.button_cloudpreview1, "클라우드에 올려진 자료를 미리보고 내 자료와의 차이점을 비교할 수 있습니다.");
            this.toolTip1.SetToolTip(this.button_cloudpreview2, "클라우드에 올려진 자료를 미리보고 내 자료와의 차이점을 비교할 수 있습니다.");

        }
        /// <summary>
        /// Copies a file from the working directory to the user folder, overwriting it; failures
        /// are swallowed so one missing file does not stop the others.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {
            if (this.userdirr == "")
            {
                this.userdirr = IniControl.getIni(@".\usd.ini", "login", "user");
            }
            try
            {
                string str = dbname;
                string destFileName = this.userdirr + @"\" + dbname;
                File.Copy(str, destFileName, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reverse of copy_db_to_user, but it does not catch, so a missing file or folder throws to
        /// the caller.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            if (this.userdirr == "")
            {
                this.userdirr = IniControl.getIni(@".\usd.ini", "login", "user");
            }
            string str = this.userdirr + @"\" + dbname;
            string destFileName = dbname;
            File.Copy(str, destFileName, true);
        }

        /// <summary>
        /// IsBackground lets the process exit even if the web load is still running when the form
        /// closes.
        /// </summary>
        private void start_web_load_thread()
        {
            this.webthread = new Thread(new ThreadStart(this.loadweb_setlabel));
            this.webthread.IsBackground = true;
            this.webthread.Start();
        }

        /// <summary>
        /// Runs on the worker thread. It builds the cloud file list, reads the info text, then
        /// marshals both to do_working_threadwork on the UI thread.
        /// </summary>
        private void loadweb_setlabel()
        {
            string textfile = "";
            dravalio.web_hamsu.Form1 form = new dravalio.web_hamsu.Form1(1);
            List<string> list = new List<string>();
            // Individual users see their personal folder listing plus those school-level entries
            // whose text contains the marker character.
            if (gaein_user)
            {
                list = form.load_filename_time_from_web3(this.bandir, "자료를 불러오고 있습니다.");
                foreach (string s in form.load_filename_time_from_web_nogaein(this.g_server, this.gae_jiyuk, this.gae_hakgyo))
                {
                    if (s.Contains("ヲ"))
                    {
                        list.Add(s);
                    }
                }
            }
            else
            {
                list = form.load_filename_time_from_web3_two(this.g_server, this.bandir);
            }
            // A single-entry list holding the failure marker means the listing failed, so the info
            // text is not read and no results reach the UI.
            if (list.Count==1 && list[0] == "ロ")
            {
                this.show_popup_message("클라우드 접속에 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요", image_selection.WARNNING);
                form.Dispose();
            }
            else
            {
                if (gaein_user)
                {
                    textfile = form.read_web_textfile_nae_nogaein(this.g_server + "info", this.gae_jiyuk, this.gae_hakgyo);
                }
                else
                {
                    textfile = form.read_web_textfile_nae(this.g_server + "info");
                }
                // "#0" or the failure marker from the text read becomes an empty string before it
                // is passed on.
                if (textfile == "#0" || textfile == "ロ")
                {
                    textfile = "";
                }
                form.Dispose();
                var method = new Form2.event_webthred(this.do_working_threadwork);
                // Invoke throws if the form's handle is already gone, for example when the form
                // closed during the load. The results are then dropped.
                try
                {
                    Invoke(method, new object[] { list, textfile});
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
