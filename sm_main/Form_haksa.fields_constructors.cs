/*
 * Sets up the school events scheduling form: its fields hold login and year settings, database and
 * backup names, and undo/redo lists, and four constructors prepare the form in different ways. The
 * parameterless constructor shows a loading window, builds the controls, and reads settings
 * through set_yunyear. It then gathers the per-day edit controls into hk through set_haksa_array
 * and calls load_pusungsungsisu and load_all. Their order matters: hk's length comes from
 * yeardays, which set_yunyear sets. The other three constructors mark the form as outcall and read
 * only settings, two of them also taking a caller's position and size. Every constructor fills
 * chasiarr with the digit strings "0" to "9".
 */
namespace sm_main
{
    /// <summary>
    /// 학사 행사 편성 폼
    /// </summary>
    public partial class Form_haksa : System.Windows.Forms.Form
    {
        /// <summary>
        /// 학사학년도
        /// </summary>
        private string st2_mdno = "";
        /// <summary>
        /// 사용자 학년도
        /// </summary>
        private string ayear = "";
        /// <summary>
        /// 사용자 이름
        /// </summary>
        private string username = "";
        /// <summary>
        /// 사용자의 부서
        /// </summary>
        private string userban = "";
        /// <summary>
        /// 수업일수 일수 입력용 365 또는 366일
        /// </summary>
        private int yeardays = 365;
        private string gg = "";
        /// <summary>
        /// 휴지통 디렉토리 명칭
        /// </summary>
        private string rescue_dir = "";
        /// <summary>
        /// DB의 연결 문자열
        /// </summary>
        private string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// online 일때 DB 최종 수정 시점
        /// </summary>
        private string dblast_accesstime = "";
        /// <summary>
        /// 레지스트리의 프로젝트 경로
        /// </summary>
        private string RegSetting = "Software\\BelbeVel\\SchoolMaster\\2012\\sm_main";
        /// <summary>
        /// 사용자 디렉토리의 경로
        /// </summary>
        private string userdir = "";
        /// <summary>
        /// 실행 파일에 대한 상대경로
        /// </summary>
        private string back_dir = ".\\bin_hdb\\";
        /// <summary>
        /// 현재의 REDO의 위치
        /// </summary>
        private int redo_current = 1;
        /// <summary>
        /// 되돌리기 최고수
        /// </summary>
        private int db_saved_maxinum = 50;
        private string backupfile2 = "_i";
        private string backupfile3 = "_a";
        private string backupfile4 = "_b";
        /// <summary>
        /// UNDO 순서정하는 변수
        /// </summary>
        private System.Collections.Generic.List<int> undo_db = new System.Collections.Generic.List<int>();
        /// <summary>
        /// REDO 순서정하는 변수
        /// </summary>
        private System.Collections.Generic.List<int> redo_db = new System.Collections.Generic.List<int>();
        private bool undo2time = true;
        /// <summary>
        /// Picturebox undo button 상태값
        /// </summary>
        private bool picturebox_undo_enable = true;
        /// <summary>
        /// Picturebox redo button 상태값
        /// </summary>
        private bool picturebox_redo_enable = true;
        /// <summary>
        /// 서버 디렉토리
        /// </summary>
        private string g_server = "";
        /// <summary>
        /// 원본 DB 명칭
        /// </summary>
        private string db_name = "sm_md.mdb";
        /// <summary>
        /// 업로드 파일
        /// </summary>
        private string upfilename = "smmd";
        /// <summary>
        /// DB 정보
        /// </summary>
        private string db_info = "sm_md.txt";
        /// <summary>
        /// 업데이트 정보를 알려주는 파일
        /// </summary>
        private string uptimeini = "sm_md";
        private string worknae = "학사-행사일정을";
        private string[] bibuk = new string[] { "k", "o", "m", "h", "c", "s", "u", "g", "o", "b", "d", "^" };
        private string ee_jd_hangsa_bokgu_hakban = "";
        /// <summary>
        /// Starts empty. Every constructor appends "0" through "9" at the end of its body, so the
        /// entry at index i is digit i as text; for example, chasiarr[7] is "7".
        /// </summary>
        private System.Collections.Generic.List<string> chasiarr = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Nine integer slots, indices 0 to 8, all 0 when the form is created; no constructor
        /// writes them.
        /// </summary>
        private int[] hangsa_sort_order = new int[9];

        /// <summary>
        /// 이 클래스의 생성자
        /// </summary>
        public Form_haksa()
        {
            // Created and shown before InitializeComponent, so it is already on screen while the
            // controls are built and the setup calls that follow run.
            loadform = new dravalio.schoolmaster.loading_form.Form1();
            loadform.Show();

            // Must run before set_haksa_array, which copies the haksa_com controls into hk.
            // Because set_yunyear runs after it, the title that set_yunyear writes to this.Text
            // replaces any title set during InitializeComponent.
            InitializeComponent();
            // The icon path is relative, so it is resolved against the process's current
            // directory, like the .ini paths read in set_yunyear. If the file cannot be opened,
            // the Icon constructor throws and the form is not created.
            this.Icon = new System.Drawing.Icon("smico6.i");

            // set_yunyear has to come before set_haksa_array because it may raise yeardays from
            // 365 to 366, and set_haksa_array sizes hk from yeardays. Reversing them would leave
            // no slot for the 366th day.
            set_yunyear();
            set_context_menu();
            set_statusbuttonimage();
            set_haksa_array();
            load_pusungsungsisu();
            load_all();

            // chasiarr is filled only after load_all returns, so anything those earlier calls
            // reach sees it with no entries. After these ten Adds, Count is 10 and each index
            // equals the digit it holds.
            this.chasiarr.Add("0");
            this.chasiarr.Add("1");
            this.chasiarr.Add("2");
            this.chasiarr.Add("3");
            this.chasiarr.Add("4");
            this.chasiarr.Add("5");
            this.chasiarr.Add("6");
            this.chasiarr.Add("7");
            this.chasiarr.Add("8");
            this.chasiarr.Add("9");

            // Set only by this constructor, as its final step; the three other constructors leave
            // ishangsaform at its field default.
            this.ishangsaform = true;
        }
        /// <summary>
        /// Builds the form for outcall use without calling InitializeComponent, set_haksa_array or
        /// load_all, so hk is not assigned here. It stores the caller's location and size and reads
        /// the server directory.
        /// </summary>
        public Form_haksa(int anyok, System.Drawing.Point p_location, System.Drawing.Size p_size)
        {
            // outcall is set by each of the three argument-taking constructors and never by the
            // parameterless one.
            this.outcall = true;
            this.pr_point = p_location;
            this.pr_size = p_size;
            // setsize is raised in the same constructors that assign pr_point and pr_size, so when
            // it is true both came from the caller.
            this.setsize = true;
            set_yunyear();
            // g_server is read only in the two constructors that take a location and size; the
            // other two leave it at its initial value. The key is read from inis.ini, section
            // server.
            this.g_server = dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");

            // Adds the same ten digit strings as the parameterless constructor, so chasiarr has
            // the same contents however the form is built.
            this.chasiarr.Add("0");
            this.chasiarr.Add("1");
            this.chasiarr.Add("2");
            this.chasiarr.Add("3");
            this.chasiarr.Add("4");
            this.chasiarr.Add("5");
            this.chasiarr.Add("6");
            this.chasiarr.Add("7");
            this.chasiarr.Add("8");
            this.chasiarr.Add("9");
        }
        /// <summary>
        /// The lightest constructor: it marks the form as outcall and reads settings through
        /// set_yunyear, with no layout, placement, server lookup or data loading.
        /// </summary>
        public Form_haksa(int anyok)
        {
            this.outcall = true;
            set_yunyear();

            this.chasiarr.Add("0");
            this.chasiarr.Add("1");
            this.chasiarr.Add("2");
            this.chasiarr.Add("3");
            this.chasiarr.Add("4");
            this.chasiarr.Add("5");
            this.chasiarr.Add("6");
            this.chasiarr.Add("7");
            this.chasiarr.Add("8");
            this.chasiarr.Add("9");
        }
        /// <summary>
        /// Like the three-argument constructor, but it also places this form at thislocation with
        /// thissize before reading settings. p_location and p_size go to pr_point and pr_size, not
        /// to the form itself.
        /// </summary>
        public Form_haksa(int anyok, System.Drawing.Point p_location, System.Drawing.Size p_size,
            System.Drawing.Point thislocation, System.Drawing.Size thissize)
        {
            this.outcall = true;

            // The form's own placement is assigned before set_yunyear, which touches only Text and
            // fields, so these values are not changed by the settings read that follows.
            this.Location = thislocation;
            this.Size = thissize;

            this.pr_point = p_location;
            this.pr_size = p_size;
            this.setsize = true;
            set_yunyear();
            this.g_server = dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");

            this.chasiarr.Add("0");
            this.chasiarr.Add("1");
            this.chasiarr.Add("2");
            this.chasiarr.Add("3");
            this.chasiarr.Add("4");
            this.chasiarr.Add("5");
            this.chasiarr.Add("6");
            this.chasiarr.Add("7");
            this.chasiarr.Add("8");
            this.chasiarr.Add("9");
        }

        /// <summary>
        /// Plain read and write access to fix_hangsa_sj, with no check or side effect.
        /// </summary>
        public bool Fix_hangsa_sj
        {
            get
            {
                return this.fix_hangsa_sj;
            }
            set
            {
                this.fix_hangsa_sj = value;
            }
        }
        /// <summary>
        /// Plain read and write access to ee_dan2, with no check or side effect.
        /// </summary>
        public bool Ee_dan2
        {
            get
            {
                return this.ee_dan2;
            }
            set
            {
                this.ee_dan2 = value;
            }
        }

        /// <summary>
        /// 사용자 부서, 윤년 여부, 학년도를 설정에서 읽는 메서드
        /// </summary>
        private void set_yunyear()
        {
            // Read from usd.ini, section login, key aban. The same file gives ayear below, while
            // the title's year comes from inis.ini, so the two years can differ when the files
            // disagree.
            this.userban = dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
            // An exact, case-sensitive match with no trimming, so a value with extra spaces does
            // not set isadmin. Nothing here sets isadmin back to false.
            if (this.userban == "교육과정담당자")
            {
                this.isadmin = true;
            }

            // Only the exact text "1" in inis.ini, section ayear, key yun, gives 366 days; any
            // other value keeps the initial 365. The value is never lowered here, so a second call
            // cannot turn 366 back into 365.
            if (dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "yun") == "1")
            {
                this.yeardays = 366;
            }

            // The title is the year value from inis.ini with "학년도 행사 편성" appended directly, with
            // no space between them.
            this.Text = dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 행사 편성";
            // ayear holds the year from usd.ini and plays no part in the title set just above.
            this.ayear = dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
        }

        /// <summary>
        /// 날짜별 편집상자를 배열에 넣는 메서드
        /// </summary>
        private void set_haksa_array()
        {
            // hk's length equals yeardays, 365 or 366, and every index from 0 to yeardays - 1 is
            // assigned below. With 365 days, any access to hk[365] is out of range.
            this.hk = new haksa_com1.haksa_com[this.yeardays];

            // Controls are taken in seven runs. Within each run, the control number is the index
            // plus a fixed offset that grows by 7 per run: 7, 14, 21, 28, 35, 42, 49. Here hk[0]
            // is haksa_com7 and hk[60] is haksa_com67. Numbers between runs, such as haksa_com68
            // to haksa_com74, are never placed in hk.
            this.hk[0] = this.haksa_com7; this.hk[1] = this.haksa_com8; this.hk[2] = this.haksa_com9;
            this.hk[3] = this.haksa_com10; this.hk[4] = this.haksa_com11; this.hk[5] = this.haksa_com12;
            this.hk[6] = this.haksa_com13; this.hk[7] = this.haksa_com14; this.hk[8] = this.haksa_com15;
            this.hk[9] = this.haksa_com16; this.hk[10] = this.haksa_com17; this.hk[11] = this.haksa_com18;
            this.hk[12] = this.haksa_com19; this.hk[13] = this.haksa_com20; this.hk[14] = this.haksa_com21;
            this.hk[15] = this.haksa_com22; this.hk[16] = this.haksa_com23; this.hk[17] = this.haksa_com24;
            this.hk[18] = this.haksa_com25; this.hk[19] = this.haksa_com26; this.hk[20] = this.haksa_com27;
            this.hk[21] = this.haksa_com28; this.hk[22] = this.haksa_com29; this.hk[23] = this.haksa_com30;
            this.hk[24] = this.haksa_com31; this.hk[25] = this.haksa_com32; this.hk[26] = this.haksa_com33;
            this.hk[27] = this.haksa_com34; this.hk[28] = this.haksa_com35; this.hk[29] = this.haksa_com36;
            this.hk[30] = this.haksa_com37; this.hk[31] = this.haksa_com38; this.hk[32] = this.haksa_com39;
            this.hk[33] = this.haksa_com40; this.hk[34] = this.haksa_com41; this.hk[35] = this.haksa_com42;
            this.hk[36] = this.haksa_com43; this.hk[37] = this.haksa_com44; this.hk[38] = this.haksa_com45;
            this.hk[39] = this.haksa_com46; this.hk[40] = this.haksa_com47; this.hk[41] = this.haksa_com48;
            this.hk[42] = this.haksa_com49; this.hk[43] = this.haksa_com50; this.hk[44] = this.haksa_com51;
            this.hk[45] = this.haksa_com52; this.hk[46] = this.haksa_com53; this.hk[47] = this.haksa_com54;
            this.hk[48] = this.haksa_com55; this.hk[49] = this.haksa_com56; this.hk[50] = this.haksa_com57;
            this.hk[51] = this.haksa_com58; this.hk[52] = this.haksa_com59; this.hk[53] = this.haksa_com60;
            this.hk[54] = this.haksa_com61; this.hk[55] = this.haksa_com62; this.hk[56] = this.haksa_com63;
            this.hk[57] = this.haksa_com64; this.hk[58] = this.haksa_com65; this.hk[59] = this.haksa_com66;
            this.hk[60] = this.haksa_com67;
            // Second run, offset 14, with 61 entries; for example, hk[61] is haksa_com75 and
            // hk[100] is haksa_com114.
            this.hk[61] = this.haksa_com75; this.hk[62] = this.haksa_com76; this.hk[63] = this.haksa_com77;
            this.hk[64] = this.haksa_com78; this.hk[65] = this.haksa_com79; this.hk[66] = this.haksa_com80;
            this.hk[67] = this.haksa_com81; this.hk[68] = this.haksa_com82; this.hk[69] = this.haksa_com83;
            this.hk[70] = this.haksa_com84; this.hk[71] = this.haksa_com85; this.hk[72] = this.haksa_com86;
            this.hk[73] = this.haksa_com87; this.hk[74] = this.haksa_com88; this.hk[75] = this.haksa_com89;
            this.hk[76] = this.haksa_com90; this.hk[77] = this.haksa_com91; this.hk[78] = this.haksa_com92;
            this.hk[79] = this.haksa_com93; this.hk[80] = this.haksa_com94; this.hk[81] = this.haksa_com95;
            this.hk[82] = this.haksa_com96; this.hk[83] = this.haksa_com97; this.hk[84] = this.haksa_com98;
            this.hk[85] = this.haksa_com99; this.hk[86] = this.haksa_com100; this.hk[87] = this.haksa_com101;
            this.hk[88] = this.haksa_com102; this.hk[89] = this.haksa_com103; this.hk[90] = this.haksa_com104;
            this.hk[91] = this.haksa_com105; this.hk[92] = this.haksa_com106; this.hk[93] = this.haksa_com107;
            this.hk[94] = this.haksa_com108; this.hk[95] = this.haksa_com109; this.hk[96] = this.haksa_com110;
            this.hk[97] = this.haksa_com111; this.hk[98] = this.haksa_com112; this.hk[99] = this.haksa_com113;
            this.hk[100] = this.haksa_com114; this.hk[101] = this.haksa_com115; this.hk[102] = this.haksa_com116;
            this.hk[103] = this.haksa_com117; this.hk[104] = this.haksa_com118; this.hk[105] = this.haksa_com119;
            this.hk[106] = this.haksa_com120; this.hk[107] = this.haksa_com121; this.hk[108] = this.haksa_com122;
            this.hk[109] = this.haksa_com123; this.hk[110] = this.haksa_com124; this.hk[111] = this.haksa_com125;
            this.hk[112] = this.haksa_com126; this.hk[113] = this.haksa_com127; this.hk[114] = this.haksa_com128;
            this.hk[115] = this.haksa_com129; this.hk[116] = this.haksa_com130; this.hk[117] = this.haksa_com131;
            this.hk[118] = this.haksa_com132; this.hk[119] = this.haksa_com133; this.hk[120] = this.haksa_com134;
            this.hk[121] = this.haksa_com135;
            // Third run, offset 21, with only 31 entries: hk[122] to hk[152] take haksa_com143 to
            // haksa_com173.
            this.hk[122] = this.haksa_com143; this.hk[123] = this.haksa_com144; this.hk[124] = this.haksa_com145;
            this.hk[125] = this.haksa_com146; this.hk[126] = this.haksa_com147; this.hk[127] = this.haksa_com148;
            this.hk[128] = this.haksa_com149; this.hk[129] = this.haksa_com150; this.hk[130] = this.haksa_com151;
            this.hk[131] = this.haksa_com152; this.hk[132] = this.haksa_com153; this.hk[133] = this.haksa_com154;
            this.hk[134] = this.haksa_com155; this.hk[135] = this.haksa_com156; this.hk[136] = this.haksa_com157;
            this.hk[137] = this.haksa_com158; this.hk[138] = this.haksa_com159; this.hk[139] = this.haksa_com160;
            this.hk[140] = this.haksa_com161; this.hk[141] = this.haksa_com162; this.hk[142] = this.haksa_com163;
            this.hk[143] = this.haksa_com164; this.hk[144] = this.haksa_com165; this.hk[145] = this.haksa_com166;
            this.hk[146] = this.haksa_com167; this.hk[147] = this.haksa_com168; this.hk[148] = this.haksa_com169;
            this.hk[149] = this.haksa_com170; this.hk[150] = this.haksa_com171; this.hk[151] = this.haksa_com172;
            this.hk[152] = this.haksa_com173;
            // Fourth run, offset 28, with 61 entries; for example, hk[200] is haksa_com228 and
            // hk[213] is haksa_com241.
            this.hk[153] = this.haksa_com181; this.hk[154] = this.haksa_com182; this.hk[155] = this.haksa_com183;
            this.hk[156] = this.haksa_com184; this.hk[157] = this.haksa_com185; this.hk[158] = this.haksa_com186;
            this.hk[159] = this.haksa_com187; this.hk[160] = this.haksa_com188; this.hk[161] = this.haksa_com189;
            this.hk[162] = this.haksa_com190; this.hk[163] = this.haksa_com191; this.hk[164] = this.haksa_com192;
            this.hk[165] = this.haksa_com193; this.hk[166] = this.haksa_com194; this.hk[167] = this.haksa_com195;
            this.hk[168] = this.haksa_com196; this.hk[169] = this.haksa_com197; this.hk[170] = this.haksa_com198;
            this.hk[171] = this.haksa_com199; this.hk[172] = this.haksa_com200; this.hk[173] = this.haksa_com201;
            this.hk[174] = this.haksa_com202; this.hk[175] = this.haksa_com203; this.hk[176] = this.haksa_com204;
            this.hk[177] = this.haksa_com205; this.hk[178] = this.haksa_com206; this.hk[179] = this.haksa_com207;
            this.hk[180] = this.haksa_com208; this.hk[181] = this.haksa_com209; this.hk[182] = this.haksa_com210;
            this.hk[183] = this.haksa_com211; this.hk[184] = this.haksa_com212; this.hk[185] = this.haksa_com213;
            this.hk[186] = this.haksa_com214; this.hk[187] = this.haksa_com215; this.hk[188] = this.haksa_com216;
            this.hk[189] = this.haksa_com217; this.hk[190] = this.haksa_com218; this.hk[191] = this.haksa_com219;
            this.hk[192] = this.haksa_com220; this.hk[193] = this.haksa_com221; this.hk[194] = this.haksa_com222;
            this.hk[195] = this.haksa_com223; this.hk[196] = this.haksa_com224; this.hk[197] = this.haksa_com225;
            this.hk[198] = this.haksa_com226; this.hk[199] = this.haksa_com227; this.hk[200] = this.haksa_com228;
            this.hk[201] = this.haksa_com229; this.hk[202] = this.haksa_com230; this.hk[203] = this.haksa_com231;
            this.hk[204] = this.haksa_com232; this.hk[205] = this.haksa_com233; this.hk[206] = this.haksa_com234;
            this.hk[207] = this.haksa_com235; this.hk[208] = this.haksa_com236; this.hk[209] = this.haksa_com237;
            this.hk[210] = this.haksa_com238; this.hk[211] = this.haksa_com239; this.hk[212] = this.haksa_com240;
            this.hk[213] = this.haksa_com241;
            // Fifth run, offset 35, with 31 entries: hk[214] to hk[244] take haksa_com249 to
            // haksa_com279.
            this.hk[214] = this.haksa_com249; this.hk[215] = this.haksa_com250; this.hk[216] = this.haksa_com251;
            this.hk[217] = this.haksa_com252; this.hk[218] = this.haksa_com253; this.hk[219] = this.haksa_com254;
            this.hk[220] = this.haksa_com255; this.hk[221] = this.haksa_com256; this.hk[222] = this.haksa_com257;
            this.hk[223] = this.haksa_com258; this.hk[224] = this.haksa_com259; this.hk[225] = this.haksa_com260;
            this.hk[226] = this.haksa_com261; this.hk[227] = this.haksa_com262; this.hk[228] = this.haksa_com263;
            this.hk[229] = this.haksa_com264; this.hk[230] = this.haksa_com265; this.hk[231] = this.haksa_com266;
            this.hk[232] = this.haksa_com267; this.hk[233] = this.haksa_com268; this.hk[234] = this.haksa_com269;
            this.hk[235] = this.haksa_com270; this.hk[236] = this.haksa_com271; this.hk[237] = this.haksa_com272;
            this.hk[238] = this.haksa_com273; this.hk[239] = this.haksa_com274; this.hk[240] = this.haksa_com275;
            this.hk[241] = this.haksa_com276; this.hk[242] = this.haksa_com277; this.hk[243] = this.haksa_com278;
            this.hk[244] = this.haksa_com279;
            // Sixth run, offset 42, with 61 entries, ending with hk[305] as haksa_com347.
            this.hk[245] = this.haksa_com287; this.hk[246] = this.haksa_com288; this.hk[247] = this.haksa_com289;
            this.hk[248] = this.haksa_com290; this.hk[249] = this.haksa_com291; this.hk[250] = this.haksa_com292;
            this.hk[251] = this.haksa_com293; this.hk[252] = this.haksa_com294; this.hk[253] = this.haksa_com295;
            this.hk[254] = this.haksa_com296; this.hk[255] = this.haksa_com297; this.hk[256] = this.haksa_com298;
            this.hk[257] = this.haksa_com299; this.hk[258] = this.haksa_com300; this.hk[259] = this.haksa_com301;
            this.hk[260] = this.haksa_com302; this.hk[261] = this.haksa_com303; this.hk[262] = this.haksa_com304;
            this.hk[263] = this.haksa_com305; this.hk[264] = this.haksa_com306; this.hk[265] = this.haksa_com307;
            this.hk[266] = this.haksa_com308; this.hk[267] = this.haksa_com309; this.hk[268] = this.haksa_com310;
            this.hk[269] = this.haksa_com311; this.hk[270] = this.haksa_com312; this.hk[271] = this.haksa_com313;
            this.hk[272] = this.haksa_com314; this.hk[273] = this.haksa_com315; this.hk[274] = this.haksa_com316;
            this.hk[275] = this.haksa_com317; this.hk[276] = this.haksa_com318; this.hk[277] = this.haksa_com319;
            this.hk[278] = this.haksa_com320; this.hk[279] = this.haksa_com321; this.hk[280] = this.haksa_com322;
            this.hk[281] = this.haksa_com323; this.hk[282] = this.haksa_com324; this.hk[283] = this.haksa_com325;
            this.hk[284] = this.haksa_com326; this.hk[285] = this.haksa_com327; this.hk[286] = this.haksa_com328;
            this.hk[287] = this.haksa_com329; this.hk[288] = this.haksa_com330; this.hk[289] = this.haksa_com331;
            this.hk[290] = this.haksa_com332; this.hk[291] = this.haksa_com333; this.hk[292] = this.haksa_com334;
            this.hk[293] = this.haksa_com335; this.hk[294] = this.haksa_com336; this.hk[295] = this.haksa_com337;
            this.hk[296] = this.haksa_com338; this.hk[297] = this.haksa_com339; this.hk[298] = this.haksa_com340;
            this.hk[299] = this.haksa_com341; this.hk[300] = this.haksa_com342; this.hk[301] = this.haksa_com343;
            this.hk[302] = this.haksa_com344; this.hk[303] = this.haksa_com345; this.hk[304] = this.haksa_com346;
            this.hk[305] = this.haksa_com347;
            // Last run, offset 49, with 59 entries, up to hk[364] as haksa_com413. The run sizes
            // 61 + 61 + 31 + 61 + 31 + 61 + 59 add up to 365.
            this.hk[306] = this.haksa_com355; this.hk[307] = this.haksa_com356; this.hk[308] = this.haksa_com357;
            this.hk[309] = this.haksa_com358; this.hk[310] = this.haksa_com359; this.hk[311] = this.haksa_com360;
            this.hk[312] = this.haksa_com361; this.hk[313] = this.haksa_com362; this.hk[314] = this.haksa_com363;
            this.hk[315] = this.haksa_com364; this.hk[316] = this.haksa_com365; this.hk[317] = this.haksa_com366;
            this.hk[318] = this.haksa_com367; this.hk[319] = this.haksa_com368; this.hk[320] = this.haksa_com369;
            this.hk[321] = this.haksa_com370; this.hk[322] = this.haksa_com371; this.hk[323] = this.haksa_com372;
            this.hk[324] = this.haksa_com373; this.hk[325] = this.haksa_com374; this.hk[326] = this.haksa_com375;
            this.hk[327] = this.haksa_com376; this.hk[328] = this.haksa_com377; this.hk[329] = this.haksa_com378;
            this.hk[330] = this.haksa_com379; this.hk[331] = this.haksa_com380; this.hk[332] = this.haksa_com381;
            this.hk[333] = this.haksa_com382; this.hk[334] = this.haksa_com383; this.hk[335] = this.haksa_com384;
            this.hk[336] = this.haksa_com385; this.hk[337] = this.haksa_com386; this.hk[338] = this.haksa_com387;
            this.hk[339] = this.haksa_com388; this.hk[340] = this.haksa_com389; this.hk[341] = this.haksa_com390;
            this.hk[342] = this.haksa_com391; this.hk[343] = this.haksa_com392; this.hk[344] = this.haksa_com393;
            this.hk[345] = this.haksa_com394; this.hk[346] = this.haksa_com395; this.hk[347] = this.haksa_com396;
            this.hk[348] = this.haksa_com397; this.hk[349] = this.haksa_com398; this.hk[350] = this.haksa_com399;
            this.hk[351] = this.haksa_com400; this.hk[352] = this.haksa_com401; this.hk[353] = this.haksa_com402;
            this.hk[354] = this.haksa_com403; this.hk[355] = this.haksa_com404; this.hk[356] = this.haksa_com405;
            this.hk[357] = this.haksa_com406; this.hk[358] = this.haksa_com407; this.hk[359] = this.haksa_com408;
            this.hk[360] = this.haksa_com409; this.hk[361] = this.haksa_com410; this.hk[362] = this.haksa_com411;
            // haksa_com414 keeps the last run's offset of 49 (365 + 49 = 414). When yeardays is
            // 365, that control is left out of hk entirely.
            this.hk[363] = this.haksa_com412; this.hk[364] = this.haksa_com413;
            // A leap year's 366th day (2.29) is the next cell.
            if (this.yeardays == 366) this.hk[365] = this.haksa_com414;
        }
    }
}
