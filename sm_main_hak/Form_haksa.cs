/*
 * Builds the school-year calendar form. The parameterless constructor shows a loading form,
 * creates the designer controls, then reads several ini files to get the user's year value,
 * personal or admin mode and the leap-year setting before it wires up the day controls and loads
 * data. Role values from usd.ini and sett.ini decide which checkbox, button and per-year labels
 * stay usable or visible. set_yunyear must run before set_haksa_array, because yeardays, which it
 * may raise to 366, sizes the days array and decides whether a 366th day control is attached.
 * Every ini path here is relative, so each one resolves against the process working directory.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Media;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.sisucan_form;
using sm_main;
using dravalio.web_hamsu;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.set_yeartable_subilsu;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.pw_sisuhak;
using dravalio.schoolmaster.applytime_com;
namespace sm_main_hak
{
    public sealed partial class Form_haksa : Form
    {

        /// <summary>
        /// Day count of the school year: 365 unless set_yunyear finds yun equal to "1" in inis.ini,
        /// which makes it 366. set_haksa_array reads it both to size days and to decide whether a
        /// 366th control is attached, so it must be final before that call.
        /// </summary>
        int yeardays = 365;
        /// <summary>
        /// The default "1" is replaced in set_admin by the ayear key from usd.ini. The branches
        /// below test for "0" through "6", and any other value leaves every per-year label hidden
        /// once hide_sisustate runs.
        /// </summary>
        string ayear = "1";
        /// <summary>
        /// OLE DB connection string for the Jet 4.0 provider with a relative Data Source, so
        /// sm_md.mdb is looked up in the current working directory. The Jet 4.0 provider is
        /// available only to 32-bit processes.
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// Eighteen int arrays of six elements follow, a First, Second and Total set for each of
        /// Unit1 to Unit6. All of them start zeroed.
        /// </summary>
        int[] Unit1First = new int[6];
        int[] Unit1Second = new int[6];
        int[] Unit1Total = new int[6];
        int[] Unit2First = new int[6];
        int[] Unit2Second = new int[6];
        int[] Unit2Total = new int[6];
        int[] Unit3First = new int[6];
        int[] Unit3Second = new int[6];
        int[] Unit3Total = new int[6];
        int[] Unit4First = new int[6];
        int[] Unit4Second = new int[6];
        int[] Unit4Total = new int[6];
        int[] Unit5First = new int[6];
        int[] Unit5Second = new int[6];
        int[] Unit5Total = new int[6];
        int[] Unit6First = new int[6];
        int[] Unit6Second = new int[6];
        int[] Unit6Total = new int[6];
        /// <summary>
        /// Help text telling the user that schedule days are moved by clicking a day in the left
        /// calendar and dragging it to the target date, and that vacations are moved the same way
        /// from their first or last day.
        /// </summary>
        string info_haksa_edit = "학사 일정을 수정하시려면 왼쪽 달력에서 해당일을 클릭하여 원하는 날짜로 드래그 하면 됩니다.\r\n"
              + "방학일정을 수정하려면 방학시작일이나 마지막일을 클릭하여 원하는 날짜로 드래그해서 옮기면 됩니다";
        /// <summary>
        /// Registry subkey path with no hive prefix, so whatever code opens it must supply the root
        /// key.
        /// </summary>
        string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\sm_main";


        string userdir = "";
        /// <summary>
        /// Backup folder relative to the working directory, with a trailing backslash so a file
        /// name can be appended directly.
        /// </summary>
        string back_dir = @".\bin_hdb\";
        int redo_current = 1;
        int db_saved_maxinum = 20;
        bool undo2time = true;  //undo 가 두번 일어나는지 여부
        string backupfile2 = "_i";
        List<int> undo_db = new List<int>();
        List<int> redo_db = new List<int>();
        bool picturebox_undo_enable = true;
        bool picturebox_redo_enable = true;

        /// <summary>
        /// Filled in the parameterless constructor from the gong_gsisup key of the server section
        /// in inis.ini. It stays empty when the form is built through the three-argument
        /// constructor.
        /// </summary>
        string g_server = "";
        string db_name = "sm_md.mdb";
        string upfilename = "sm_md";
        string db_info = "sm_md.txt";
        string uptimeini = "sm_md";
        string[] bibuk = { "k", "o", "m", "h", "c", "s", "u", "g", "o", "b", "d", "^" };
        string[] mmddarr = { "3.2", "3.3", "3.4", "3.5", "3.6", "3.9" };
        string[] mmddarr2 = { "4.16", "4.17" };




        /// <summary>
        /// Shows the loading form before InitializeComponent so it is on screen while the designer
        /// controls are built. Each call after InitializeComponent touches those controls, so none
        /// of them can move above it.
        /// </summary>
        public Form_haksa()
        {
            loadform = new dravalio.schoolmaster.loading_form.Form1();
            loadform.Show();
            InitializeComponent();

            // The icon is read from a file relative to the working directory. System.Drawing.Icon
            // throws if that file is missing or is not a valid icon, which ends the constructor
            // while the loading form is already showing.
            this.Icon = new System.Drawing.Icon("smico6.i");

            // Only the exact string "1" for ldb in the set section of setm.ini turns restart_form
            // on. A missing key or any other value leaves the field as initialised.
            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\setm.ini", "set", "ldb") == "1")
            {
                restart_form = true;
            }

            // set_admin reads ayear and the role flags and may hide or disable controls.
            // set_yunyear fixes yeardays, which set_haksa_array then uses to size days, so these
            // two must keep their order.
            set_admin();
            set_yunyear();
            set_statusbuttonimage();
            set_haksa_array();
            load_pusungsungsisu();
            g_server = dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "server", "gong_gsisup");
           
            this.toolTip1.SetToolTip(this.checkBox_nowinter, "겨울방학하기 전에 종업식을 설정하려면 체크를 하면 됩니다.");
            this.toolTip1.SetToolTip(this.button1, "요일별로 수업하는 기준시간을 설정할 수 있습니다.");

            // Runs last, so by this point the day array, role flags, tooltips and g_server are all
            // set.
            load_all();
        }
       
        /// <summary>
        /// Records a location and size and sets setsize. Unlike the parameterless constructor, it
        /// calls neither InitializeComponent nor any of the set_ or load methods, so ayear,
        /// yeardays and days keep their field defaults.
        /// </summary>
        public Form_haksa(int anyok, Point p_location, Size p_size)
        {
            this.pr_point = p_location;
            this.pr_size = p_size;
            this.setsize = true;
        }

        /// <summary>
        /// Decides role-based visibility from usd.ini and sett.ini. The user's year comes from
        /// login/ayear, the personal mode from jiyuk, the admin role from aban, and an edit mode
        /// from edith.
        /// </summary>
        private void set_admin()
        {
            // Every check below compares strings exactly, so a value such as " 1" or "01" matches
            // none of the year branches.
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            // A personal user (jiyuk equal to 개인) sets gaein and writes edith=1 into sett.ini
            // before any later read of edith. Both edith=="2" branches below are therefore skipped
            // for that user.
            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "jiyuk") == "개인")
            {
                this.gaein = true;
                dravalio.schoolmaster.inicls.IniControl.setIni(@".\sett.ini", "set", "edith", "1");
            }
            // The aban value 교육과정담당자 only sets isadmin and skips every hiding and disabling step,
            // so all controls keep their designer state for that role.
            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "aban") == "교육과정담당자")
            {
                this.isadmin = true;
            }
            else
            {
                // Non-admin with any year other than "0": only that year's labels stay visible,
                // and a non-personal user with edith "2" gets the checkbox disabled. Example:
                // ayear "2", jiyuk not 개인, edith "2" leaves the sc12/sc22/sc32 and ilsu2 labels
                // visible and disables checkBox_nowinter.
                if (ayear != "0")
                {
                    hide_sisustate();
                    if (this.gaein == false && dravalio.schoolmaster.inicls.IniControl.getIni(@".\sett.ini", "set", "edith") == "2")
                    {
                        this.checkBox_nowinter.Enabled = false;
                    }
                }
                else if (ayear == "0")
                {
                    if (this.gaein)
                    {
                        this.checkBox_nowinter.Enabled = true;
                    }
                    else if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\sett.ini", "set", "edith") == "2")
                    {
                        this.checkBox_nowinter.Enabled = false;
                    }
                    this.button2.Visible = false;
                }
            }
        }
        /// <summary>
        /// First hides all 36 labels, 18 sc labels and 18 ilsu labels, then shows the six whose
        /// last digit matches ayear. For ayear "4", label_sc14, label_sc24, label_sc34,
        /// label_1ilsu4, label_2ilsu4 and label_tilsu4 end visible and the other 30 hidden. A value
        /// outside "1" to "6" leaves all 36 hidden.
        /// </summary>
        private void hide_sisustate()
        {
            this.label_sc11.Visible = label_sc21.Visible = this.label_sc31.Visible = false;
            this.label_sc12.Visible = label_sc22.Visible = this.label_sc32.Visible = false;
            this.label_sc13.Visible = label_sc23.Visible = this.label_sc33.Visible = false;
            this.label_sc14.Visible = label_sc24.Visible = this.label_sc34.Visible = false;
            this.label_sc15.Visible = label_sc25.Visible = this.label_sc35.Visible = false;
            this.label_sc16.Visible = label_sc26.Visible = this.label_sc36.Visible = false;

            this.label_1ilsu.Visible = label_2ilsu.Visible = this.label_tilsu.Visible = false;
            this.label_1ilsu2.Visible = label_2ilsu2.Visible = this.label_tilsu2.Visible = false;
            this.label_1ilsu3.Visible = label_2ilsu3.Visible = this.label_tilsu3.Visible = false;
            this.label_1ilsu4.Visible = label_2ilsu4.Visible = this.label_tilsu4.Visible = false;
            this.label_1ilsu5.Visible = label_2ilsu5.Visible = this.label_tilsu5.Visible = false;
            this.label_1ilsu6.Visible = label_2ilsu6.Visible = this.label_tilsu6.Visible = false;
            // The branches are exclusive, so at most one year's set of six labels is made visible
            // again.
            if (ayear == "1")
            {
                this.label_sc11.Visible = label_sc21.Visible = this.label_sc31.Visible = true;
                this.label_1ilsu.Visible = label_2ilsu.Visible = this.label_tilsu.Visible = true;
            }
            else if (ayear == "2")
            {
                this.label_sc12.Visible = label_sc22.Visible = this.label_sc32.Visible = true;
                this.label_1ilsu2.Visible = label_2ilsu2.Visible = this.label_tilsu2.Visible = true;
            }
            else if (ayear == "3")
            {
                this.label_sc13.Visible = label_sc23.Visible = this.label_sc33.Visible = true;
                this.label_1ilsu3.Visible = label_2ilsu3.Visible = this.label_tilsu3.Visible = true;
            }
            else if (ayear == "4")
            {
                this.label_sc14.Visible = label_sc24.Visible = this.label_sc34.Visible = true;
                this.label_1ilsu4.Visible = label_2ilsu4.Visible = this.label_tilsu4.Visible = true;
            }
            else if (ayear == "5")
            {
                this.label_sc15.Visible = label_sc25.Visible = this.label_sc35.Visible = true;
                this.label_1ilsu5.Visible = label_2ilsu5.Visible = this.label_tilsu5.Visible = true;
            }
            else if (ayear == "6")
            {
                this.label_sc16.Visible = label_sc26.Visible = this.label_sc36.Visible = true;
                this.label_1ilsu6.Visible = label_2ilsu6.Visible = this.label_tilsu6.Visible = true;
            }
        }
        private void load_toyouhuupil_visual()
        {
            dravalio.schoolmaster.inicls.IniControl.getIni(@".\sett.ini", "set", "toyoil");
        }

        /// <summary>
        /// Only the exact value "1" for yun marks a leap year. Otherwise isyun and yeardays keep
        /// their initial values.
        /// </summary>
        private void set_yunyear()
        {
            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "ayear", "yun") == "1")
            {
                this.isyun = true;
                this.yeardays = 366;
            }
            // The title year comes from the ayear key of inis.ini, a different file and key from
            // the usd.ini year value that set_admin stores in the ayear field.
            this.Text = dravalio.schoolmaster.inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear") + "학년도 학사일정-휴업일 -공휴일 설정";
        }

        /// <summary>
        /// The single object parameter fits a WaitCallback or TimerCallback signature and is not
        /// read. The method replaces loadform with a new loading form, and ShowDialog blocks the
        /// calling thread until that form closes.
        /// </summary>
        private void view_startpage(object state)
        {
            loadform = new dravalio.schoolmaster.loading_form.Form1();
            loadform.ShowDialog();

        }
      

        /// <summary>
        /// Maps each day index to a designer control in seven runs, each with its own constant
        /// offset. Indices 0-60 use haksa_com number index+7, 61-121 use +14, 122-152 use +21,
        /// 153-213 use +28, 214-244 use +35, 245-305 use +42, and 306-364 (365 in a leap year) use
        /// +49. Control numbers 68-74, 136-142, 174-180, 242-248, 280-286 and 348-354 are never
        /// placed in days.
        /// </summary>
        private void set_haksa_array()
        {

            // Allocates a new array on each call, with length 365 or 366 taken from yeardays. A
            // call made before set_yunyear would fix the length at 365 and drop the leap day.
            days = new haksa_com1.haksa_com[yeardays];
            // First run, offset 7: index 0 is haksa_com7 and index 60 is haksa_com67.
            days[0] = this.haksa_com7;
            days[1] = this.haksa_com8;
            days[2] = this.haksa_com9;
            days[3] = this.haksa_com10;
            days[4] = this.haksa_com11;
            days[5] = this.haksa_com12;
            days[6] = this.haksa_com13;
            days[7] = this.haksa_com14;
            days[8] = this.haksa_com15;
            days[9] = this.haksa_com16;
            days[10] = this.haksa_com17;
            days[11] = this.haksa_com18;
            days[12] = this.haksa_com19;
            days[13] = this.haksa_com20;
            days[14] = this.haksa_com21;
            days[15] = this.haksa_com22;
            days[16] = this.haksa_com23;
            days[17] = this.haksa_com24;
            days[18] = this.haksa_com25;
            days[19] = this.haksa_com26;
            days[20] = this.haksa_com27;
            days[21] = this.haksa_com28;
            days[22] = this.haksa_com29;
            days[23] = this.haksa_com30;
            days[24] = this.haksa_com31;
            days[25] = this.haksa_com32;
            days[26] = this.haksa_com33;
            days[27] = this.haksa_com34;
            days[28] = this.haksa_com35;
            days[29] = this.haksa_com36;
            days[30] = this.haksa_com37;
            days[31] = this.haksa_com38;
            days[32] = this.haksa_com39;
            days[33] = this.haksa_com40;
            days[34] = this.haksa_com41;
            days[35] = this.haksa_com42;
            days[36] = this.haksa_com43;
            days[37] = this.haksa_com44;
            days[38] = this.haksa_com45;
            days[39] = this.haksa_com46;
            days[40] = this.haksa_com47;
            days[41] = this.haksa_com48;
            days[42] = this.haksa_com49;
            days[43] = this.haksa_com50;
            days[44] = this.haksa_com51;
            days[45] = this.haksa_com52;
            days[46] = this.haksa_com53;
            days[47] = this.haksa_com54;
            days[48] = this.haksa_com55;
            days[49] = this.haksa_com56;
            days[50] = this.haksa_com57;
            days[51] = this.haksa_com58;
            days[52] = this.haksa_com59;
            days[53] = this.haksa_com60;
            days[54] = this.haksa_com61;
            days[55] = this.haksa_com62;
            days[56] = this.haksa_com63;
            days[57] = this.haksa_com64;
            days[58] = this.haksa_com65;
            days[59] = this.haksa_com66;
            days[60] = this.haksa_com67;

            // Second run, offset 14: index 61 is 61+14=75, skipping control numbers 68 to 74, and
            // the run ends at index 121 with haksa_com135.
            days[61] = this.haksa_com75;
            days[62] = this.haksa_com76;
            days[63] = this.haksa_com77;
            days[64] = this.haksa_com78;
            days[65] = this.haksa_com79;
            days[66] = this.haksa_com80;
            days[67] = this.haksa_com81;
            days[68] = this.haksa_com82;
            days[69] = this.haksa_com83;
            days[70] = this.haksa_com84;
            days[71] = this.haksa_com85;
            days[72] = this.haksa_com86;
            days[73] = this.haksa_com87;
            days[74] = this.haksa_com88;
            days[75] = this.haksa_com89;
            days[76] = this.haksa_com90;
            days[77] = this.haksa_com91;
            days[78] = this.haksa_com92;
            days[79] = this.haksa_com93;
            days[80] = this.haksa_com94;
            days[81] = this.haksa_com95;
            days[82] = this.haksa_com96;
            days[83] = this.haksa_com97;
            days[84] = this.haksa_com98;
            days[85] = this.haksa_com99;
            days[86] = this.haksa_com100;
            days[87] = this.haksa_com101;
            days[88] = this.haksa_com102;
            days[89] = this.haksa_com103;
            days[90] = this.haksa_com104;
            days[91] = this.haksa_com105;
            days[92] = this.haksa_com106;
            days[93] = this.haksa_com107;
            days[94] = this.haksa_com108;
            days[95] = this.haksa_com109;
            days[96] = this.haksa_com110;
            days[97] = this.haksa_com111;
            days[98] = this.haksa_com112;
            days[99] = this.haksa_com113;
            days[100] = this.haksa_com114;
            days[101] = this.haksa_com115;
            days[102] = this.haksa_com116;
            days[103] = this.haksa_com117;
            days[104] = this.haksa_com118;
            days[105] = this.haksa_com119;
            days[106] = this.haksa_com120;
            days[107] = this.haksa_com121;
            days[108] = this.haksa_com122;
            days[109] = this.haksa_com123;
            days[110] = this.haksa_com124;
            days[111] = this.haksa_com125;
            days[112] = this.haksa_com126;
            days[113] = this.haksa_com127;
            days[114] = this.haksa_com128;
            days[115] = this.haksa_com129;
            days[116] = this.haksa_com130;
            days[117] = this.haksa_com131;
            days[118] = this.haksa_com132;
            days[119] = this.haksa_com133;
            days[120] = this.haksa_com134;
            days[121] = this.haksa_com135;
            // Third run, offset 21, only 31 entries: index 122 is haksa_com143 and index 152 is
            // haksa_com173, skipping 136 to 142.
            days[122] = this.haksa_com143;
            days[123] = this.haksa_com144;
            days[124] =this.haksa_com145;
            days[125]=this.haksa_com146;
            days[126] = this.haksa_com147;
            days[127] = this.haksa_com148;
            days[128] = this.haksa_com149;
            days[129] = this.haksa_com150;
            days[130] = this.haksa_com151;
            days[131] = this.haksa_com152;
            days[132] = this.haksa_com153;
            days[133] = this.haksa_com154;
            days[134] = this.haksa_com155;
            days[135] = this.haksa_com156;
            days[136] = this.haksa_com157;
            days[137] = this.haksa_com158;
            days[138] = this.haksa_com159;
            days[139] = this.haksa_com160;
            days[140] = this.haksa_com161;
            days[141] = this.haksa_com162;
            days[142] = this.haksa_com163;
            days[143] = this.haksa_com164;
            days[144] = this.haksa_com165;
            days[145] = this.haksa_com166;
            days[146] = this.haksa_com167;
            days[147] = this.haksa_com168;
            days[148] = this.haksa_com169;
            days[149] = this.haksa_com170;
            days[150] = this.haksa_com171;
            days[151] = this.haksa_com172;
            days[152] = this.haksa_com173;
            // Fourth run, offset 28: index 153 is haksa_com181 and index 213 is haksa_com241,
            // skipping 174 to 180.
            days[153] = this.haksa_com181;
            days[154] = this.haksa_com182;
            days[155] = this.haksa_com183;
            days[156] = this.haksa_com184;
            days[157] = this.haksa_com185;
            days[158] = this.haksa_com186;
            days[159] = this.haksa_com187;
            days[160] = this.haksa_com188;
            days[161] = this.haksa_com189;
            days[162] = this.haksa_com190;
            days[163] = this.haksa_com191;
            days[164] = this.haksa_com192;
            days[165] = this.haksa_com193;
            days[166] = this.haksa_com194;
            days[167] = this.haksa_com195;
            days[168] = this.haksa_com196;
            days[169] = this.haksa_com197;
            days[170] = this.haksa_com198;
            days[171] = this.haksa_com199;
            days[172] = this.haksa_com200;
            days[173] = this.haksa_com201;
            days[174] = this.haksa_com202;
            days[175] = this.haksa_com203;
            days[176] = this.haksa_com204;
            days[177] = this.haksa_com205;
            days[178] = this.haksa_com206;
            days[179] = this.haksa_com207;
            days[180] = this.haksa_com208;
            days[181] = this.haksa_com209;
            days[182] = this.haksa_com210;
            days[183] = this.haksa_com211;
            days[184] = this.haksa_com212;
            days[185] = this.haksa_com213;
            days[186] = this.haksa_com214;
            days[187] = this.haksa_com215;
            days[188] = this.haksa_com216;
            days[189] = this.haksa_com217;
            days[190] = this.haksa_com218;
            days[191] = this.haksa_com219;
            days[192] = this.haksa_com220;
            days[193] = this.haksa_com221;
            days[194] = this.haksa_com222;
            days[195] = this.haksa_com223;
            days[196] = this.haksa_com224;
            days[197] = this.haksa_com225;
            days[198] = this.haksa_com226;
            days[199] = this.haksa_com227;
            days[200] = this.haksa_com228;
            days[201] = this.haksa_com229;
            days[202] = this.haksa_com230;
            days[203] = this.haksa_com231;
            days[204] = this.haksa_com232;
            days[205] = this.haksa_com233;
            days[206] = this.haksa_com234;
            days[207] = this.haksa_com235;
            days[208] = this.haksa_com236;
            days[209] = this.haksa_com237;
            days[210] = this.haksa_com238;
            days[211] = this.haksa_com239;
            days[212] = this.haksa_com240;
            days[213] = this.haksa_com241;
            // Fifth run, offset 35, 31 entries: index 214 is haksa_com249 and index 244 is
            // haksa_com279, skipping 242 to 248.
            days[214] = this.haksa_com249;
            days[215] = this.haksa_com250;
            days[216] = this.haksa_com251;
            days[217] = this.haksa_com252;
            days[218] = this.haksa_com253;
            days[219] = this.haksa_com254;
            days[220] = this.haksa_com255;
            days[221] = this.haksa_com256;
            days[222] = this.haksa_com257;
            days[223] = this.haksa_com258;
            days[224] = this.haksa_com259;
            days[225] = this.haksa_com260;
            days[226] = this.haksa_com261;
            days[227] = this.haksa_com262;
            days[228] = this.haksa_com263;
            days[229] = this.haksa_com264;
            days[230] = this.haksa_com265;
            days[231] = this.haksa_com266;
            days[232] = this.haksa_com267;
            days[233] = this.haksa_com268;
            days[234] = this.haksa_com269;
            days[235] = this.haksa_com270;
            days[236] = this.haksa_com271;
            days[237] = this.haksa_com272;
            days[238] = this.haksa_com273;
            days[239] = this.haksa_com274;
            days[240] = this.haksa_com275;
            days[241] = this.haksa_com276;
            days[242] = this.haksa_com277;
            days[243] = this.haksa_com278;
            days[244] = this.haksa_com279;
            // Sixth run, offset 42: index 245 is haksa_com287 and index 305 is haksa_com347,
            // skipping 280 to 286.
            days[245] = this.haksa_com287;
            days[246] = this.haksa_com288;
            days[247] = this.haksa_com289;
            days[248] = this.haksa_com290;
            days[249] = this.haksa_com291;
            days[250] = this.haksa_com292;
            days[251] = this.haksa_com293;
            days[252] = this.haksa_com294;
            days[253] = this.haksa_com295;
            days[254] = this.haksa_com296;
            days[255] = this.haksa_com297;
            days[256] = this.haksa_com298;
            days[257] = this.haksa_com299;
            days[258] = this.haksa_com300;
            days[259] = this.haksa_com301;
            days[260] = this.haksa_com302;
            days[261] = this.haksa_com303;
            days[262] = this.haksa_com304;
            days[263] = this.haksa_com305;
            days[264] = this.haksa_com306;
            days[265] = this.haksa_com307;
            days[266] = this.haksa_com308;
            days[267] = this.haksa_com309;
            days[268] = this.haksa_com310;
            days[269] = this.haksa_com311;
            days[270] = this.haksa_com312;
            days[271] = this.haksa_com313;
            days[272] = this.haksa_com314;
            days[273] = this.haksa_com315;
            days[274] = this.haksa_com316;
            days[275] = this.haksa_com317;
            days[276] = this.haksa_com318;
            days[277] = this.haksa_com319;
            days[278] = this.haksa_com320;
            days[279] = this.haksa_com321;
            days[280] = this.haksa_com322;
            days[281] = this.haksa_com323;
            days[282] = this.haksa_com324;
            days[283] = this.haksa_com325;
            days[284] = this.haksa_com326;
            days[285] = this.haksa_com327;
            days[286] = this.haksa_com328;
            days[287] = this.haksa_com329;
            days[288] = this.haksa_com330;
            days[289] = this.haksa_com331;
            days[290] = this.haksa_com332;
            days[291] = this.haksa_com333;
            days[292] = this.haksa_com334;
            days[293] = this.haksa_com335;
            days[294] = this.haksa_com336;
            days[295] = this.haksa_com337;
            days[296] = this.haksa_com338;
            days[297] = this.haksa_com339;
            days[298] = this.haksa_com340;
            days[299] = this.haksa_com341;
            days[300] = this.haksa_com342;
            days[301] = this.haksa_com343;
            days[302] = this.haksa_com344;
            days[303] = this.haksa_com345;
            days[304] = this.haksa_com346;
            days[305] = this.haksa_com347;
            // Last run, offset 49: index 306 is haksa_com355 and index 364 is haksa_com413,
            // skipping 348 to 354.
            days[306] = this.haksa_com355;
            days[307] = this.haksa_com356;
            days[308] = this.haksa_com357;
            days[309] = this.haksa_com358;
            days[310] = this.haksa_com359;
            days[311] = this.haksa_com360;
            days[312] = this.haksa_com361;
            days[313] = this.haksa_com362;
            days[314] = this.haksa_com363;
            days[315] = this.haksa_com364;
            days[316] = this.haksa_com365;
            days[317] = this.haksa_com366;
            days[318] = this.haksa_com367;
            days[319] = this.haksa_com368;
            days[320] = this.haksa_com369;
            days[321] = this.haksa_com370;
            days[322] = this.haksa_com371;
            days[323] = this.haksa_com372;
            days[324] = this.haksa_com373;
            days[325] = this.haksa_com374;
            days[326] = this.haksa_com375;
            days[327] = this.haksa_com376;
            days[328] = this.haksa_com377;
            days[329] = this.haksa_com378;
            days[330] = this.haksa_com379;
            days[331] = this.haksa_com380;
            days[332] = this.haksa_com381;
            days[333] = this.haksa_com382;
            days[334] = this.haksa_com383;
            days[335] = this.haksa_com384;
            days[336] = this.haksa_com385;
            days[337] = this.haksa_com386;
            days[338] = this.haksa_com387;
            days[339] = this.haksa_com388;
            days[340] = this.haksa_com389;
            days[341] = this.haksa_com390;
            days[342] = this.haksa_com391;
            days[343] = this.haksa_com392;
            days[344] = this.haksa_com393;
            days[345] = this.haksa_com394;
            days[346] = this.haksa_com395;
            days[347] = this.haksa_com396;
            days[348] = this.haksa_com397;
            days[349] = this.haksa_com398;
            days[350] = this.haksa_com399;
            days[351] = this.haksa_com400;
            days[352] = this.haksa_com401;
            days[353] = this.haksa_com402;
            days[354] = this.haksa_com403;
            days[355] = this.haksa_com404;
            days[356] = this.haksa_com405;
            days[357] = this.haksa_com406;
            days[358] = this.haksa_com407;
            days[359] = this.haksa_com408;
            days[360] = this.haksa_com409;
            days[361] = this.haksa_com410;
            days[362] = this.haksa_com411;
            days[363] = this.haksa_com412;
            // Index 364 is 2.28; in a leap year 2.29 is index 365, the next cell.
            days[364] = this.haksa_com413;
            // In a 365-day year the array only has indices 0 to 364, so writing index 365 would
            // throw IndexOutOfRangeException. haksa_com414 is therefore attached only when
            // set_yunyear has raised yeardays to 366.
            if (yeardays == 366) days[365] = this.haksa_com414;



        }

    }
}
