/*
 * Main window of a school schedule program, driven by ini files, a web helper form and a loopback
 * UDP messenger. Form1_Load reads local settings and calls load_user, which takes the logged-in
 * user from ssj.ini, parses grade and class from the display name, then pulls school settings
 * (including the UDP port) and the user's hidden/done lists and memo from the web. Form1_Shown
 * then loads schedule data and starts the UDP listener with that port, so the web settings must
 * load first. Each deactivation saves changed hide/done/memo data back to the web, as tracked by
 * the three change flags. On close, login fields are cleared, staged update files are copied in,
 * and the updater or a fresh copy of the program may be started.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using dravalio.schoolmaster.school_schedule.Properties;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Becomes true only at the end of Form1_Shown, after the schedule data has loaded.
        /// </summary>
        private bool stok;
        /// <summary>
        /// The three iGrid fonts are disposed in Form1_FormClosed.
        /// </summary>
        private Font igridFont_bold;
        private Font igridFont_stokline;
        private Font igridFont_bold_stokline;
        /// <summary>
        /// Both stay (-1, -1) unless the three-argument constructor supplies a position and size.
        /// </summary>
        private System.Drawing.Point pp_location = new System.Drawing.Point(-1, -1);
        private System.Drawing.Size pp_size = new System.Drawing.Size(-1, -1);
        private int maxgigan2num = 0;
        private int ww_iljung_gigan_st = 0;
        private int ww_bokmu_gigan_st = 0;
        private int wsc_x = 0;
        private int wsc_y = 0;
        /// <summary>
        /// Win32 SetWindowPos flags; their sum, 1 + 2 + 16 = 19, is the flag value Form1_Deactivate
        /// passes.
        /// </summary>
        private const uint SWP_NOSIZE = 1u;
        private const uint SWP_NOMOVE = 2u;
        private const uint SWP_NOACTIVATE = 16u;
        /// <summary>
        /// Set in Form1_FormClosed; Form1_Deactivate then skips its window lowering and fading.
        /// </summary>
        private bool do_closing;
        /// <summary>
        /// True only when orid.ini enables hmlp and syss.ini does not set it to "0"; see
        /// Form1_Load.
        /// </summary>
        private bool hml_prt;

        private string headp = "";
        private string today_string = "";
        private int today_int = -1;
        private string maxgigan1 = "";
        private string maxgigan2 = "";
        private List<int> gigan_c_date = new List<int>(40);
        /// <summary>
        /// Mark which of the hidden list, done list and memo need saving; get_user_websave_nae_jj
        /// turns them into a change code and they are cleared only after a successful web save.
        /// </summary>
        private bool hide_changed;
        private bool done_changed;
        private bool memo_changed;
        /// <summary>
        /// RegSetting below is this same path with a school_schedule subkey.
        /// </summary>
        private const string RegRoot = "Software\\BelbeVel\\SchoolMaster\\2012";
        private string gg_hakyundo = "";
        private string gg_hakyundo2 = "";
        private List<string> gg_web_userlist = new List<string>();
        private Dictionary<string, string> gg_group_user = new Dictionary<string, string>();
        private Dictionary<string, string> gg_user_damdang = new Dictionary<string, string>();
        private List<string> gg_injung_bunryu_list_w = new List<string>();
        private List<string> gg_injung_bunryu_list = new List<string>();
        private List<string> gg_injung_bunryu_color = new List<string>();
        private List<int> gg_injung_bunryu_sun = new List<int>();
        private List<string> gg_yangsic_bunryu_list_w = new List<string>();
        private List<string> gg_yangsic_bunryu_list = new List<string>();
        private List<string> gg_yangsic_bunryu_color = new List<string>();
        private List<int> gg_yangsic_bunryu_sun = new List<int>();
        private string aa_hak_sno = "";
        private string aa_user_sno = "";
        private string aa_schoolname = "";
        private string aa_jiyuk = "";
        /// <summary>
        /// Replaced in load_user by the aname value from ssj.ini before the form is shown;
        /// set_hakyun_ban reads a trailing "(grade-class)" part from it.
        /// </summary>
        private string aa_name = "박하늘(2-4)";
        private string aa_hakyun = "";
        private string aa_ban = "";
        private string aa_amho = "";
        /// <summary>
        /// Item keys, joined with commas for the web save and merged from the web in
        /// load_user_webini without duplicates or empty entries.
        /// </summary>
        private List<string> aa_done = new List<string>();
        private List<string> aa_hide = new List<string>();
        private string myschedule_color = "";
        private string gg_hak_sp = "";
        private List<string> ww_iljung_web = new List<string>();
        private List<string> ww_iljung = new List<string>();
        private List<string> ww_iljung_reply_sno = new List<string>();
        private List<string> ww_iljung_reply_all = new List<string>();
        private List<string> ww_iljung_myreply_sno_ww = new List<string>();
        private List<string> ww_iljung_myrequest_list = new List<string>();
        private List<string> ww_bokmu_web = new List<string>();
        private List<string> ww_bokmu = new List<string>();
        private List<string> ww_search_web = new List<string>();
        private List<string> ww_search = new List<string>();
        private List<string> ww_search_reply_sno = new List<string>();
        private List<string> ww_search_reply_all = new List<string>();
        private List<string> ww_search_myreply_sno_ww = new List<string>();
        private List<string> ww_search_myrequest_list = new List<string>();
        private string[] bibuk = new string[]{"?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?", "?"};
        private string amh2 = "";
        private Thread webthread;
        /// <summary>
        /// When true, Form1_FormClosed starts aaup2.exe after closing and skips the logout
        /// relaunch.
        /// </summary>
        private bool update_direct;
        /// <summary>
        /// When true, closing leaves loginout as it is and starts school_schedule.exe again.
        /// </summary>
        private bool logout;
        private string jj_view = "0";
        private string jj_weather = "0";
        private List<string> mm_list_calendar = new List<string>(50);
        private List<string> dd_list_calendar = new List<string>(50);
        private string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\school_schedule";
        private string weather_uu = "";
        private List<string> yuillist_calandar = new List<string>(50);
        private int cd_weeknum = 5;
        private List<string> cd_ymd = new List<string>(42);
        private List<string> cd_ymd2 = new List<string>(42);
        private List<string> cd_ilsu = new List<string>(42);
        private List<int> cd_hap_row = new List<int>();
        private List<int> cd_hap_col = new List<int>();
        private List<int> cd_hap_colnum = new List<int>();
        private List<string> cd_hap_op = new List<string>();
        private List<string> cd_done_hak = new List<string>();
        private List<string> cd_gongji = new List<string>();
        private List<string> cd_gongji_sno = new List<string>();
        private List<string> cd_gongji_reply = new List<string>();
        private List<string>[][] cd_naearr;
        private List<string>[][] cd_snoarr;
        private List<string>[][] cd_replyarr;
        private DateTime date_t;
        private int igrid_clicked_rowidx = -1;
        private int cbcolornum_togle;
        private bool dt_dropdowned;
        private SoundPlayer sound_player;
        private bool do_sound;
        public ShowMessage myDelegate;
        private UdpClient udpClient;
        private Thread thread;
        private bool portok;
        /// <summary>
        /// Replaced in Form1_Shown by set_use_udpmessanger; the UDP listener starts only when it is
        /// true.
        /// </summary>
        private bool use_udp_message = true;
        private int port_default = 53871;
        private int port_spare = 62394;
        private bool sand_spare;
        /// <summary>
        /// Starts equal to port_default; load_school_webini may replace it with a port from the
        /// school settings before the listener starts.
        /// </summary>
        private int port = 53871;
        // This machine's loopback broadcast address: every window here that listens on the port
        // hears a message, and none leaves the machine.
        private System.Net.IPAddress udp_address = System.Net.IPAddress.Parse("127.255.255.255");
        private string udp_head = "ロss";
        private string udp_head2 = "";
        private bool udp_start;
        private bool print_calendar2;
        private int pre_tabcontrol0_selected_idx = -1;
        private string headd1 = "●";
        private string headd2 = "◆";
        private List<string> month_naep = new List<string>(31);
        private List<string> month_bigop = new List<string>(31);
        private List<string> month_mmdd = new List<string>(31);
        private List<string> month_dd = new List<string>(31);
        private List<string> month_ilsu = new List<string>(31);
        private List<string> month_yuil = new List<string>(31);
        private List<string> weektarr = new List<string>();
        private string mdno1231 = "";
        private int cd_weeknum_p = 5;
        private List<string> cd_ymd_p = new List<string>(42);
        private List<string> cd_ymd2_p = new List<string>(42);
        private List<string> cd_ilsu_p = new List<string>(42);
        private List<string> cd_gongji_p = new List<string>();
        private List<string> cd_gongji_sno_p = new List<string>();
        private List<string> cd_gongji_reply_p = new List<string>();
        private string print_iljung = "";
        private string print_gigan = "";
        private List<string> pp_iljungnae = new List<string>(100);
        private string print_week_last_mmdd = "";
        private List<string>[][] cd_naearr_p;
        private List<string>[][] cd_snoarr_p;
        private List<string>[][] cd_replyarr_p;
        private bool tb_gv_stok = true;
        private string tb_name = "";
        private string tb_name_wedb_sno = "";
        private List<string> tw_tb_gg_list = new List<string>();
        private List<string> tw_tb_db_list_dell = new List<string>();
        private List<List<string>> tw_tb_db_list = new List<List<string>>();
        private List<string> tw_tb_mymy_list = new List<string>();
        private List<string> tw_tb_jd_list = new List<string>();
        private List<string> tw_jd_my_list = new List<string>();
        private List<string> tb_tweekt_list = new List<string>();
        private bool tb_load_gg_nae;
        private bool tb_db_load;
        private bool tb_jundam;
        private pop_tb_myviewForm2 tb_myviewff;
        private IContainer components;
        private Button button_add;
        private DateTimePicker dateTimePicker1;
        private ComboBox comboBox1;
        private PictureBox pictureBox_undo;
        private PictureBox pictureBox_redo;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private PictureBox pictureBox_mun;
        private TabPage tabPage7;
        private ToolTip toolTip1;
        private SplitContainer splitContainer1;
        private TextBox textBox_memo;
        private CheckBox checkBox_memo;
        private TabControl tabControl_0;
        private TabPage tabPage_giljung1;
        private TabPage tabPage_giljung2;
        private Label label7;
        private Button button_refresh;
        private Button button_setting;
        private Button button_user;
        private Button button_print;
        private Button button_help;
        private TabPage tabPage8;
        private TabPage tabPage9;
        private CheckBox checkBox1_hide;
        private iGrid iGrid1;
        private ImageList imageList1;
        private iGCellStyleDesign iGCellStyleRowtext;
        private CheckBox checkBox1_pulchigi;
        private iGCellStyleDesign iGCellStyleDesign1;
        private iGCellStyleDesign iGCellStyleDesign2;
        private iGColHdrStyleDesign iGColHdrStyleDesign1;
        private iGrid iGrid1c;
        private iGColHdrStyleDesign iGColHdrStyleDesign2;
        private iGColHdrStyleDesign iGColHdrStyleDesign3;
        private iGCellStyleDesign iGCellStyleDesign3;
        private WebBrowser webBrowser1;
        private iGCellStyle iGrid1Col10CellStyle;
        private iGColHdrStyle iGrid1Col10ColHdrStyle;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 내용보기ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 수정ToolStripMenuItem;
        private ToolStripMenuItem 삭제ToolStripMenuItem;
        private ToolStripMenuItem 완료처리ToolStripMenuItem;
        private ToolStripMenuItem 완료취소ToolStripMenuItem;
        private ToolStripMenuItem 숨기기ToolStripMenuItem;
        private ToolStripMenuItem 보이기ToolStripMenuItem;
        private iGCellStyle iGrid1cCol36CellStyle;
        private iGColHdrStyle iGrid1cCol36ColHdrStyle;
        private iGCellStyle iGrid1cCol37CellStyle;
        private iGColHdrStyle iGrid1cCol37ColHdrStyle;
        private iGCellStyle iGrid1cCol38CellStyle;
        private iGColHdrStyle iGrid1cCol38ColHdrStyle;
        private iGCellStyle iGrid1cCol39CellStyle;
        private iGColHdrStyle iGrid1cCol39ColHdrStyle;
        private iGCellStyle iGrid1cCol40CellStyle;
        private iGColHdrStyle iGrid1cCol40ColHdrStyle;
        private iGCellStyle iGrid1cCol41CellStyle;
        private iGColHdrStyle iGrid1cCol41ColHdrStyle;
        private iGCellStyle iGrid1cCol42CellStyle;
        private iGColHdrStyle iGrid1cCol42ColHdrStyle;
        private iGCellStyle iGrid1cCol43CellStyle;
        private iGColHdrStyle iGrid1cCol43ColHdrStyle;
        private RadioButton radioButton_iljung3;
        private RadioButton radioButton_iljung2;
        private RadioButton radioButton_iljung1;
        private ToolStripSeparator toolStripSeparator3;
        private iGCellStyleDesign iGCellStyleDesign2b;
        private iGCellStyleDesign iGCellStyleDesign2a;
        private iGCellStyleDesign iGCellStyleDesign1a;
        private iGCellStyleDesign iGCellStyleDesign_b;
        private iGrid iGrid_reply;
        private iGColHdrStyleDesign iGColHdrStyleDesign1_r;
        private iGColHdrStyleDesign iGColHdrStyleDesign3_r;
        private RadioButton radioButton_r2;
        private RadioButton radioButton_r1;
        private RadioButton radioButton_r0;
        private CheckBox checkBox1_pulchigi2;
        private CheckBox checkBox1_hide2;
        private iGrid iGrid_bokmu;
        private iGColHdrStyleDesign iGColHdrStyleDesign_bokmu;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem 수정ToolStripMenuItem1;
        private ToolStripMenuItem 삭제ToolStripMenuItem1;
        private iGCellStyleDesign iGCellStyleDesign2bold;
        private TabPage tabPage_giljung3;
        private iGrid iGrid1c2;
        private iGColHdrStyleDesign iGColHdrStyleDesign_c2_0;
        private iGColHdrStyleDesign iGColHdrStyleDesign_c2_1;
        private iGColHdrStyleDesign iGColHdrStyleDesign_c2_2;
        private Button button_printscreen;
        private Button button_search;
        private TextBox textBox_serch;
        private RadioButton radioButton_s2;
        private RadioButton radioButton_s1;
        private iGrid iGrid_search;
        private iGColHdrStyleDesign iGColHdrStyleDesign4_r;
        private CheckBox checkBox_s2;
        private CheckBox checkBox_s1;
        private ComboBox comboBox_searchdae;
        private CheckBox checkBox_spulchigi;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 복사ToolStripMenuItem;
        private Button button_weather;
        private Button button_save_ical;
        private FolderBrowserDialog folderBrowserDialog1;
        private ComboBox comboBox_tb_gigan;
        private Button button_forward;
        private Button button_back;
        private ComboBox combobox_tb_name;
        private DataGridView dataGridView_tb;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem 예약하ToolStripMenuItem;
        private ToolStripMenuItem 예약취소ToolStripMenuItem;
        private Button button_tb_hwp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private Label label1;
        private Button button_tbmy;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// Sets the working directory to the program folder, so every relative path used here
        /// (".\\ssj.ini", "temp_ss", "update2", the executables) resolves there.
        /// </summary>
        public Form1()
        {
            this.InitializeComponent();
            Environment.CurrentDirectory = Application.StartupPath;
            this.Icon = ss_dlg.ico("si32");
        }

        public Form1(int anyok)
        {
        }

        /// <summary>
        /// Only records the given position and size in pp_location and pp_size.
        /// </summary>
        public Form1(int anyok, System.Drawing.Point location_pp, System.Drawing.Size size_pp)
        {
            this.pp_location = location_pp;
            this.pp_size = size_pp;
        }

        /// <summary>
        /// Undoes the fading that Form1_Deactivate applies.
        /// </summary>
        private void Form1_Activated(object sender, EventArgs e)
        {
            this.Opacity = 1.0;
        }

        /// <summary>
        /// On losing focus, first saves pending hide/done/memo changes, then, unless closing,
        /// lowers the window in the Z order and fades it.
        /// </summary>
        private void Form1_Deactivate(object sender, EventArgs e)
        {
            // The save runs before the do_closing check, so it happens even once closing has
            // begun.
            this.save_user_hidedonememonae_toweb();
            if (this.do_closing)
            {
                return;
            }
            // Flags 19 are SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE, so only the Z order changes,
            // to HWND_BOTTOM; position and size arguments of 0 are ignored.
            try
            {
                // No user32.dll off Windows: the window then stays where it is.
                SetWindowPos(base.Handle, Form1.HWND_BOTTOM, 0, 0, 0, 0, 19u);
            }
            catch (DllNotFoundException)
            {
            }
            try
            {
                if (this.Visible)
                {
                    // jj_opacity is a percentage: "0" gives 0.1 so the window never fully
                    // vanishes, the "error" result gives 0.5, and any other value is divided by
                    // 100; a non-numeric value throws and the catch leaves the opacity as it was.
                    string ini = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "jj_opacity");
                    if (ini == "0")
                    {
                        this.Opacity = 0.1;
                    }
                    else if (ini != "error")
                    {
                        // For example "70" gives 70 / 100 = 0.7.
                        this.Opacity = double.Parse(ini) / 100.0;
                    }
                    else
                    {
                        this.Opacity = 0.5;
                    }
                }
            }
            catch
            {
            }
        }

        private void set_amh()
        {
            string str = this.bibuk[5] + this.bibuk[4] + this.bibuk[2] + this.bibuk[5] + this.bibuk[4] + this.bibuk[2] + this.bibuk[7] + this.bibuk[8] + this.bibuk[8] + this.bibuk[10];
            this.amh2 = str + this.bibuk[15] + this.bibuk[14] + this.bibuk[12] + this.bibuk[13] + this.bibuk[24] + this.bibuk[16];
        }

        /// <summary>
        /// Load order matters: settings and images come first, then set_g1_grid_ini prepares the
        /// grid before load_user fills user data and fetches web settings.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // syss.ini can switch the feature off even when orid.ini turns it on.
            if (inicls.IniControl.getIni(".\\orid.ini", "hml", "hmlp") == "1" && inicls.IniControl.getIni(".\\syss.ini", "set", "hmlp") != "0")
            {
                this.hml_prt = true;
            }
            // These four tab pages are dropped at startup and never shown.
            this.tabControl1.TabPages.Remove(this.tabPage4);
            this.tabControl1.TabPages.Remove(this.tabPage6);
            this.tabControl1.TabPages.Remove(this.tabPage7);
            this.tabControl1.TabPages.Remove(this.tabPage9);
            this.load_regi();
            this.sound_player = new SoundPlayer();
            this.sound_player.SoundLocation = ".\\soun\\month_receive";   // ".\\" lets Mono find the file (see README)
            this.set_amh();
            this.load_image();
            this.set_g1_grid_ini();
            this.load_user();
            // The search scope combo starts at its first entry.
            this.comboBox_searchdae.SelectedIndex = 0;
        }

        /// <summary>
        /// Limits the date picker to the school years around gg_hakyundo: for "2012", num = 2013
        /// and num2 = 2011, giving 2011-03-01 to 2013-02-28 (DaysInMonth covers leap years). A
        /// non-numeric year throws.
        /// </summary>
        private void set_yymmdd_max_min()
        {
            int num = int.Parse(this.gg_hakyundo) + 1;
            int num2 = num - 2;
            int num3 = DateTime.DaysInMonth(num, 2);
            this.dateTimePicker1.MinDate = new DateTime(num2, 3, 1);
            this.dateTimePicker1.MaxDate = new DateTime(num, 2, num3);
        }

        /// <summary>
        /// Runs after Form1_Load, so the user, the web settings and the UDP port are already known
        /// here.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // An empty name means no login, or load_ini closed the form during load_user; nothing
            // else runs.
            if (this.aa_name == "")
            {
                this.Close();
                return;
            }
            this.set_today();
            this.load_data_auto();
            this.splitContainer1.Refresh();
            this.set_printscreen_buttonvisual();
            this.stok = true;
            this.Opacity = 1.0;
            // jj2 is "1" while this window is open; Form1_FormClosed sets it back to "0".
            inicls.IniControl.setIni(".\\tempset.ini", "doo", "jj2", "1");
            // The UDP listener starts last, after the data has loaded and the port from the school
            // settings is set.
            this.use_udp_message = this.set_use_udpmessanger(true);
            if (this.use_udp_message)
            {
                this.start_udp_searve();
            }
        }

        /// <summary>
        /// Writes registry and ini settings while the controls still exist.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.save_regi();
            this.save_ini();
        }

        /// <summary>
        /// Marks the program as closed, stops UDP, clears the login so the next start has to log in
        /// again, applies staged updates and may start another program.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            inicls.IniControl.setIni(".\\tempset.ini", "doo", "jj2", "0");
            // From here Form1_Deactivate no longer moves or fades the window.
            this.do_closing = true;
            this.stop_udp_searve();
            // The login keys are emptied, while the name is kept in aname_old.
            inicls.IniControl.setIni(".\\ssj.ini", "login", "sno", "");
            inicls.IniControl.setIni(".\\ssj.ini", "login", "hak_sno", "");
            inicls.IniControl.setIni(".\\ssj.ini", "login", "aname", "");
            inicls.IniControl.setIni(".\\ssj.ini", "login", "aname_old", this.aa_name);
            // A plain close writes loginout "0"; after a logout the stored value is left as it is.
            if (!this.logout)
            {
                inicls.IniControl.setIni(".\\ssj.ini", "login", "loginout", "0");
            }
            // Staged update files are copied before any new process starts, so aaup2.exe or the
            // relaunched program sees them.
            this.update2();
            // Disposed here because they are created in code, not by the designer's components
            // container.
            this.igridFont_bold.Dispose();
            this.igridFont_bold_stokline.Dispose();
            this.igridFont_stokline.Dispose();
            string str = "temp_ss";
            try
            {
                // Empties temp_ss by deleting and recreating it; any failure, such as a locked
                // file, is ignored.
                Directory.Delete(str, true);
                Directory.CreateDirectory(str);
            }
            catch
            {
            }
            // The updater wins over a logout relaunch: after starting aaup2.exe the method
            // returns.
            if (this.update_direct)
            {
                var fr_ = new System.Diagnostics.Process()
                {
                    StartInfo = 
					{
						FileName = "aaup2.exe",
						UseShellExecute = false
					}
                };
                fr_.Start();
                return;
            }
            // Starts a fresh instance, which then shows the login again because the login keys
            // were cleared above.
            if (this.logout)
            {
                var fr_ = new System.Diagnostics.Process()
                {
                    StartInfo = 
					{
						FileName = "school_schedule.exe",
						UseShellExecute = false
					}
                };
                fr_.Start();
            }
        }

        /// <summary>
        /// Copies each file from the update2 folder into the program folder, replacing existing
        /// files.
        /// </summary>
        private void update2()
        {
            string text = "update2";
            if (Directory.Exists(text))
            {
                string[] files = Directory.GetFiles(text, "*.*");
                // Stays true only if no copy throws; otherwise the staged files are kept for the
                // next close.
                bool copied = true;
                for (int i = 0; i < files.Length; i++)
                {
                    string text2 = files[i];
                    try
                    {
                        // Each staged file overwrites the file of the same name in the working
                        // directory, which is the startup path set in the constructor. The staging
                        // folder is emptied only when every copy succeeds.
                        File.Copy(text2, Path.GetFileName(text2), true);
                    }
                    catch
                    {
                        copied = false;
                    }
                }
                if (copied)
                {
                    Directory.Delete(text, true);
                    Directory.CreateDirectory(text);
                }
            }
        }

        /// <summary>
        /// Counts running processes whose name contains "school_schedule" and returns true as soon
        /// as a second one is found, i.e. another instance is running besides this one.
        /// </summary>
        private bool check_process()
        {
            int num = 0;
            Process[] processes = Process.GetProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                Process process = processes[i];
                if (process.ProcessName.ToString().Contains("school_schedule"))
                {
                    num++;
                    if (num > 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the login from ssj.ini, derives grade and class from the name, then loads local
        /// and web settings; the web steps need both user and school numbers and the school year.
        /// </summary>
        private void load_user()
        {
            // Runs before the login fields are read, so the user fields start from the state
            // ini_userinfo sets.
            this.ini_userinfo();
            this.aa_name = inicls.IniControl.getIni(".\\ssj.ini", "login", "aname");
            this.aa_user_sno = inicls.IniControl.getIni(".\\ssj.ini", "login", "sno");
            this.aa_hak_sno = inicls.IniControl.getIni(".\\ssj.ini", "login", "hak_sno");
            this.aa_schoolname = inicls.IniControl.getIni(".\\ssj.ini", "login", "ahak");
            this.aa_jiyuk = inicls.IniControl.getIni(".\\ssj.ini", "login", "jiyuk");
            this.set_hakyun_ban(this.aa_name);
            // Without a user number nothing else loads, and the school year and web data stay
            // empty.
            if (this.aa_user_sno == "")
            {
                return;
            }
            this.load_ini();
            // load_ini closes the form when inis.ini gives no school year: nothing more is loaded
            // into the closed form, and Form1_Shown ends at the empty name.
            if (this.IsDisposed)
            {
                this.aa_name = "";
                return;
            }
            this.load_ini_setting();
            this.set_iljungjuncheckboxall_color();
            if (this.tabControl1.SelectedIndex == 0)
            {
                this.set_dateview_comboxitems();
            }
            this.Text = "일정관리" + this.gg_hakyundo + " - " + this.aa_schoolname + "초등학교 - " + this.aa_name;
            // School settings load before user settings; the port read here is used later when
            // Form1_Shown starts UDP.
            this.load_school_webini(this.aa_hak_sno, this.gg_hakyundo);
            this.load_user_webini(this.aa_user_sno, this.gg_hakyundo);
        }

        /// <summary>
        /// Parses a name like "name(3-2)": TrimEnd gives "name(3-2", splitting at '(' gives "3-2",
        /// and splitting at '-' gives aa_hakyun "3학년" and aa_ban "2".
        /// </summary>
        private void set_hakyun_ban(string nn)
        {
            string[] array = nn.TrimEnd(new char[]
			{
				')'
			}).Split(new char[]
			{
				'('
			});
            if (array.Length < 2)
            {
                return;
            }
            // A name ending in "(전담)" sets aa_hakyun to "전담" and leaves aa_ban unchanged.
            if (array[1] == "전담")
            {
                this.aa_hakyun = "전담";
                return;
            }
            string[] array2 = array[1].Split(new char[]
			{
				'-'
			});
            // Any other text in the brackets, or a grade that is not a number, leaves both fields
            // as they were.
            if (array2.Length != 2)
            {
                return;
            }
            int num = -1;
            if (!int.TryParse(array2[0], out num))
            {
                return;
            }
            this.aa_hakyun = array2[0] + "학년";
            this.aa_ban = array2[1];
        }

        /// <summary>
        /// Returns four strings: [0] is a code made of the digits of the changed parts (5 hide, 6
        /// done, 7 memo), [1] to [3] hold those parts' contents and stay "" when unchanged. With
        /// only hide and memo changed, [0] is "57" and [2] is "".
        /// </summary>
        private string[] get_user_websave_nae_jj()
        {
            string[] array = new string[]
			{
				"",
				"",
				"",
				""
			};
            List<int> list = new List<int>();
            if (this.hide_changed)
            {
                list.Add(5);
                array[1] = this.get_hide_webnae();
            }
            if (this.done_changed)
            {
                list.Add(6);
                array[2] = this.get_done_webnae();
            }
            if (this.memo_changed)
            {
                list.Add(7);
                array[3] = this.textBox_memo.Text;
            }
            // Keeps the digits ascending, so the code for a given set of changes is always the
            // same.
            list.Sort();
            string text = "";
            for (int i = 0; i < list.Count; i++)
            {
                text += list[i];
            }
            array[0] = text;
            return array;
        }

        /// <summary>
        /// The change flags are cleared only after a successful save, so a failed save retries those
        /// changes on the next deactivation.
        /// </summary>
        private bool save_user_hidedonememonae_toweb()
        {
            string[] array = this.get_user_websave_nae_jj();
            if (array[0] != "")
            {
                bool saved = this.save_hide_done_memo_nae_toweb(this.aa_user_sno, this.gg_hakyundo, array[0], array[1], array[2], array[3]);
                if (saved)
                {
                    this.hide_changed = false;
                    this.done_changed = false;
                    this.memo_changed = false;
                }
                return saved;
            }
            return false;
        }

        /// <summary>
        /// Joins aa_hide with commas: ["a", "b"] gives "a,b", and an empty list gives "".
        /// </summary>
        private string get_hide_webnae()
        {
            string text = "";
            foreach (string current in this.aa_hide)
            {
                text = text + current + ",";
            }
            return text.TrimEnd(new char[]
			{
				','
			});
        }

        /// <summary>
        /// Same joining as get_hide_webnae for aa_done, with surrounding whitespace also trimmed.
        /// </summary>
        private string get_done_webnae()
        {
            string text = "";
            foreach (string current in this.aa_done)
            {
                text = text + current + ",";
            }
            return text.Trim().TrimEnd(new char[]
			{
				','
			});
        }

        /// <summary>
        /// Fetches the school settings as one 'レ'-separated string: field 0 feeds gg_user_damdang,
        /// field 1 gg_group_user, field 2 the UDP port and an optional field 3 gg_hak_sp. Fewer
        /// than three fields changes nothing.
        /// </summary>
        private void load_school_webini(string haksno, string hakyundo)
        {
            dravalio.web_hamsu_ss.Form1 form = new dravalio.web_hamsu_ss.Form1(1);
            string[] array = form.ss_select_hak_settings(haksno, hakyundo).Split(new char[]
			{
				'レ'
			});
            form.Dispose();
            if (array.Length < 3)
            {
                return;
            }
            // An empty or non-numeric port field keeps the current port.
            if (array[2] != "")
            {
                try
                {
                    this.port = int.Parse(array[2]);
                }
                catch
                {
                }
            }
            // The first argument passed to get_group_user_diclist is true.
            this.gg_group_user = this.get_group_user_diclist(true, array[1]);
            this.gg_user_damdang = this.get_bunryudata_diclist(array[0]);
            this.add_bin_bunryu();
            this.gg_web_userlist = this.get_username_list_fromweb(this.aa_hak_sno, this.gg_hakyundo);
            // The fourth field is optional, so settings with only three fields still load.
            if (array.Length >= 4)
            {
                this.gg_hak_sp = array[3];
            }
        }

        /// <summary>
        /// Fetches the user's saved data as a 'レ'-separated string: hidden keys, done keys, memo
        /// text, schedule color and aa_amho. With fewer than five fields nothing changes.
        /// </summary>
        private void load_user_webini(string usersno, string hakyundo)
        {
            dravalio.web_hamsu_ss.Form1 form = new dravalio.web_hamsu_ss.Form1(1);
            string[] array = form.ss_select_user_naeyoung(usersno, hakyundo).Split(new char[]
			{
				'レ'
			});
            form.Dispose();
            if (array.Length < 5)
            {
                return;
            }
            string[] array2 = array[0].Split(new char[]
			{
				','
			});
            for (int i = 0; i < array2.Length; i++)
            {
                string text = array2[i];
                // Keys are merged into the current list, skipping empty entries and duplicates.
                if (text != "" && !this.aa_hide.Contains(text))
                {
                    this.aa_hide.Add(text);
                }
            }
            string[] array3 = array[1].Split(new char[]
			{
				','
			});
            for (int j = 0; j < array3.Length; j++)
            {
                string text2 = array3[j];
                if (text2 != "" && !this.aa_done.Contains(text2))
                {
                    this.aa_done.Add(text2);
                }
            }
            // The memo and the last two fields replace the current values instead of being merged.
            this.textBox_memo.Text = array[2];
            this.myschedule_color = array[3];
            this.aa_amho = array[4];
        }

        /// <summary>
        /// Each of these web helpers creates a web_hamsu_ss form, makes one query, disposes the
        /// form and returns the raw string.
        /// </summary>
        public string load_bunryudata_web(string haksno, string hakyundo)
        {
            dravalio.web_hamsu_ss.Form1 form = new dravalio.web_hamsu_ss.Form1(1);
            string result = form.ss_select_hakbunryu(haksno, hakyundo);
            form.Dispose();
            return result;
        }

        public string load_user_group_from_web(string haksno, string hakyundo)
        {
            dravalio.web_hamsu_ss.Form1 form = new dravalio.web_hamsu_ss.Form1(1);
            string result = form.ss_select_hakgroup(haksno, hakyundo);
            form.Dispose();
            return result;
        }

        private string load_username_from_web(string haksno, string hyundo)
        {
            dravalio.web_hamsu_ss.Form1 form = new dravalio.web_hamsu_ss.Form1(1);
            string result = form.ss_select_userlist_name(haksno, hyundo);
            form.Dispose();
            return result;
        }

        /// <summary>
        /// Fetches the classification data for the school and year and parses it with the
        /// one-string overload.
        /// </summary>
        public Dictionary<string, string> get_bunryudata_diclist(string haksno, string hakyundo)
        {
            string bunryudata = this.load_bunryudata_web(haksno, hakyundo);
            return this.get_bunryudata_diclist(bunryudata);
        }
    }
}
