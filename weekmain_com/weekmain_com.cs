/*
 * A WinForms user control for a weekly timetable view. Its constructor reads login, display and
 * option settings from ini files found through the current directory, gathers the form's grid and
 * text-box controls into arrays that other code can loop over by index, and wires up tooltips and
 * mouse-wheel handling. Many fields hold state shared across the partial class. The most important
 * is ayear, which steers the year-dependent labels and the SQL year filter. Helper methods turn
 * one-character subject and activity codes and page numbers into display text. Option check boxes
 * are loaded from smm.ini at start-up and written back there when changed, guarded by the stok
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace weekmain_com
{
    public sealed partial class weekmain_com : UserControl
    {
        /// <summary>
        /// Connection strings for the Jet OLE DB provider. The Data Source paths are relative, so
        /// each .mdb file is resolved against the process's current working directory, as are the
        /// .\ ini paths used throughout this control.
        /// </summary>
        String ConStr =
            "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb";
        String ConStr2 =
            "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb";
        String ConStr3 =
            "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sm_md.mdb";

        /// <summary>
        /// SQL condition fragment that set_year_sql rebuilds from ayear. This initial value only
        /// lasts until that call runs in the constructor.
        /// </summary>
        String year_sql = " and y1 = '1'";
        String jiyuk = "";
        /// <summary>
        /// Filled by load_usd_ini, or by the int constructor. set_year_sql, load_smm_ini and the
        /// label helpers all branch on its exact string value, so it must be read before any of
        /// them runs.
        /// </summary>
        String ayear = "";
        String ahak = "";
        String aban = "";
        String dname = "";
        int toyoilis = 6;
        int max_view_gysi = 6;
        int CurrentWeekNumber = 2;
        bool isreguser = true;

        /// <summary>
        /// Texts returned for the subject codes "A" and "B". SubjectFullName uses the plain pair
        /// and SubjectShortName uses the pair ending in 2. All four stay empty unless other code
        /// fills them.
        /// </summary>
        String hakja_name_a = "";
        String hakja_name_b = "";
        String hakja_name_a2 = "";
        String hakja_name_b2 = "";

        List<String> hakgi1_fix = new List<String>(50);
        List<String> hakgi2_fix = new List<String>(50);
        List<String> arrsub = new List<String>(60);
        List<String> arrsub_y = new List<String>(60);
        List<String> arranow = new List<String>(60);
        List<String> arrilsu = new List<String>(60);
        List<String> arrmd = new List<String>(60);
        List<int> arrsubsun = new List<int>(60);
        List<String> arr_naeyoung = new List<String>(60);
        List<String> arr_gojung = new List<String>(60);
        List<String> asjun = new List<String>(60);

        List<String> weekhak1 = new List<String>(55);
        List<String> weekhak2 = new List<String>(55);

        String bigoposi = "0";
        String WeekSymbol = "";
        String st2 = "";

        /// <summary>
        /// Comma-separated names that set_tonghap_subjlist splits into tonghapsubjname. Their order
        /// decides which name ch_tong1 and ch_tong2 return when a title contains several of them,
        /// because both methods stop at the first match.
        /// </summary>
        String tonghap_bookname = "학교,우리나라,사람들,탐험,하루,상상,약속,이야기,나,마을,자연,세계,계절,물건,인물,기억";
        List<String> tonghapsubjname = new List<String>(12);

        /// <summary>
        /// Both strings are built once in load_usd_ini from ahak, ayear, aban and dname.
        /// </summary>
        String hakyunban = "";
        String hakyunbanname = "";

        List<int> ThemeIndexes = new List<int>();
        List<String> jundam_color_nn = new List<String>();

        int HeightPx1 = 2280;
        int HeightPx2 = 2280;
        String click_tag = "1";
        String click_sub1 = "국";
        String continuechasi_nae_num = "0";
        String userdir = "";
        String guljae_num = "";
        String[] guljae_d = new String[] { "담 임", "부 장", "교 감", "교 장" };
        String[] guljae = new String[] { "담 임", "부 장", "교 감", "교 장" };
        String hakweburl_load = "※";
        bool loadfromweb_gajung = true;
        String load_web_filename = "";
        Stack<int> stack_un2 = new Stack<int>();
        Stack<int> stack_un3c = new Stack<int>();
        Stack<int> stack_un3r = new Stack<int>();
        Stack<int> stack_re2 = new Stack<int>();
        Stack<int> stack_re3c = new Stack<int>();
        Stack<int> stack_re3r = new Stack<int>();
        /// <summary>
        /// Relative folder, so it resolves from the current directory like the database paths.
        /// </summary>
        String back_dir = @".\bin_hdb2\";
        int db_saved_maxinum = 50;
        String[] backup_file_arr = new String[] { "sj1.mdb", "sj2.mdb", "year_table.mdb", "gat" };
        List<int> undo_db = new List<int>();
        List<int> redo_db = new List<int>();
        bool picturebox_undo_enable = true;
        bool picturebox_redo_enable = true;
        String hwp_weekfield = "";
        String changche_young_gijunsisu = "";
        String changname = "창체(자/동/봉/진)";
        String hakja_a = "";
        String hakja_b = "";

        /// <summary>
        /// Order matters here. InitializeComponent must create the controls before anything touches
        /// them. load_usd_ini must fill ayear, ahak, aban and dname before set_year_sql builds the
        /// year filter, and before load_smm_ini applies the bsj option that only years 1 and 2 use.
        /// set_hakbanname then reads the check boxes that load_smm_ini has just set.
        /// </summary>
        public weekmain_com()
        {
            InitializeComponent();
            set_dgiho();
            set_tonghap_subjlist();
            array_weektable();
            load_usd_ini();
            load_weekprintfom_ini();
            set_year_sql();
            set_weekhak();
            load_smm_ini();
            set_today_weeknum();
            set_guljae();
            set_hakbanname();
            set_contex1_menu_item();
            set_mousewheel_event();
            set_buttonimage();
            set_tooltip();
        }
        /// <summary>
        /// Sets hover texts. button5/button15, button6/button11, button7/button10 and
        /// button1/button3 each get identical texts as pairs.
        /// </summary>
        void set_tooltip()
        {
	    toolTip1.SetToolTip(pictureBox1, "이전주");
            toolTip1.SetToolTip(pictureBox2, "다음주");
            toolTip1.SetToolTip(button5, "준비물란에 붙여넣기");
            toolTip1.SetToolTip(button15, "준비물란에 붙여넣기");
            toolTip1.SetToolTip(button6, "학교-공유글을 가정통신란에 붙여넣기");
            toolTip1.SetToolTip(button11, "학교-공유글을 가정통신란에 붙여넣기");
            toolTip1.SetToolTip(button7, "학년-공유글을 가정통신란에 붙여넣기");
            toolTip1.SetToolTip(button10, "학년-공유글을 가정통신란에 붙여넣기");
            toolTip1.SetToolTip(button1, "선택된 주의 주간학습을 한글로변환합니다.");
            toolTip1.SetToolTip(button3, "선택된 주의 주간학습을 한글로변환합니다.");
            toolTip1.SetToolTip(button47, "원하는 주를 선택해서 한꺼번에 주간학습을 한글로변환합니다.");
            toolTip1.SetToolTip(button46, "다른반 주간학습까지 한꺼번에 한글로 변환합니다.");
            toolTip1.SetToolTip(button43, "주간학습인쇄 양식을 설정할 수 있습니다.");
            toolTip1.SetToolTip(button45, "진도표를 보면서 수행평가의 시기를 조절할 수 있습니다.");
            toolTip1.SetToolTip(checkBox9, "체크시 주제어가 자동으로 표시됩니다.");
            toolTip1.SetToolTip(checkBox10, "체크시 창체의 영역별 시수가 표시됩니다.");
            toolTip1.SetToolTip(checkBox_hsisu, "체크시 해당 학기의 시수만 표시됩니다.");
            toolTip1.SetToolTip(checkBox_suh, "체크시 해당 주에 실시될 수행평가가 자동 표시됩니다.");
            toolTip1.SetToolTip(checkBox_jujaetong, "체크시 주제통합으로 설정된 차시의 배경색을 표시합니다.");
            toolTip1.SetToolTip(checkBox_bsj, "체크시 통합교과에 (바,슬,즐)이 표시됩니다.");
            toolTip1.SetToolTip(checkBox_hangsa_color, "체크시 행사적용시간이 배경색으로 표시됩니다.");
            toolTip1.SetToolTip(checkBox_jundam_color, "체크시 전담시간이 배경색으로 표시됩니다.");

        }
        /// <summary>
        /// Skips InitializeComponent and every other setup step. It fills only ayear from usd.ini
        /// and WeekSymbol, so only members that rely on those two fields have meaningful state in
        /// an instance built this way.
        /// </summary>
        public weekmain_com(int anyok)
        {
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            set_dgiho();
        }
        /// <summary>
        /// Db_changed and Db_saved only expose the db_changed and db_saved fields, with no extra
        /// logic.
        /// </summary>
        public bool Db_changed
        {
            get { return db_changed; }
            set { db_changed = value; }
        }
        public bool Db_saved
        {
            get { return db_saved; }
            set { db_saved = value; }
        }
        /// <summary>
        /// Reads the marker character from weektable.ini. When the lookup returns "error", the
        /// fixed "☞" is used instead.
        /// </summary>
        void set_dgiho()
        {
            WeekSymbol = dravalio.schoolmaster.inicls.IniControl.getIni(@".\weektable.ini", "weektable", "dgiho");
            if (WeekSymbol == "error") WeekSymbol = "☞";

        }
        /// <summary>
        /// Empty pieces and repeats are dropped, so tonghapsubjname keeps first-seen order. Calling
        /// this again adds nothing new.
        /// </summary>
        void set_tonghap_subjlist()
        {
            foreach (String aa in tonghap_bookname.Split(','))
            {
                if (aa != "" && !tonghapsubjname.Contains(aa))
                {
                    tonghapsubjname.Add(aa);
                }
            }
        }
        /// <summary>
        /// Every text box in the first block gets mousewheel1 and every one in the second block
        /// gets mousewheel2. The two handlers differ only in which weekday label receives focus.
        /// </summary>
        void set_mousewheel_event()
        {
            this.textBox_j1.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_j2.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_j3.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_j4.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_j5.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_j6.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_jj1.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_jj2.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_jj3.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_jj4.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_jj5.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_jj6.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_gajung1.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_gajung1a.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox_gajung1b.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox7.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox8.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox9.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox10.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox11.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBox12.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBoxb_1.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBoxb_2.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBoxb_3.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBoxb_4.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBoxb_5.MouseWheel += new MouseEventHandler(mousewheel1);
            this.textBoxb_6.MouseWheel += new MouseEventHandler(mousewheel1);

            this.textBox1.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox2.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox3.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox4.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox5.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox6.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_g1.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_g2.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_g3.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_g4.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_g5.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_g6.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_gajung2.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_gajung2a.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox_gajung2b.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox19.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox20.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox21.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox22.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox23.MouseWheel += new MouseEventHandler(mousewheel2);
            this.textBox24.MouseWheel += new MouseEventHandler(mousewheel2);
        }
        /// <summary>
        /// Moves focus off the text box to label_weekday, then puts the control's vertical scroll
        /// back, in case the focus change moved it. AutoScrollPosition reads back as negative
        /// offsets but is set with positive ones, so negating Y restores the same place: a read of
        /// -300 is written as 300. X is forced to 0.
        /// </summary>
        private void mousewheel1(object sender, EventArgs e)
        {
            int xx = this.AutoScrollPosition.Y;
            this.label_weekday.Focus();
            this.AutoScrollPosition = new Point(0, -xx);
        }
        /// <summary>
        /// Same steps as mousewheel1, but focus goes to label_weekday2.
        /// </summary>
        private void mousewheel2(object sender, EventArgs e)
        {
            int xx = this.AutoScrollPosition.Y;
            this.label_weekday2.Focus();
            this.AutoScrollPosition = new Point(0, -xx);
        }
        /// <summary>
        /// WeekTables receives 60 controls in six runs of ten. In each run, the first seven follow
        /// the numeric names and the last three are higher-numbered controls (44, 50, 56 in the
        /// first run; 45, 51, 57 in the second; and so on). Array index, not the control's name,
        /// therefore gives a cell's position, and reordering these lines changes which control each
        /// index reaches.
        /// </summary>
        void array_weektable()
        {
            WeekTables = new weektable_com.weektable_com[]
                {
                     this.weektable_com1
                     ,this.weektable_com2
                    ,this.weektable_com3
                    ,this.weektable_com4
                    ,this.weektable_com5
                    ,this.weektable_com6
                    ,this.weektable_com7
                    ,this.weektable_com44
                    ,this.weektable_com50
                    ,this.weektable_com56
                    ,this.weektable_com8
                    ,this.weektable_com9
                    ,this.weektable_com10
                    ,this.weektable_com11
                    ,this.weektable_com12
                    ,this.weektable_com13
                    ,this.weektable_com14
                    ,this.weektable_com45
                    ,this.weektable_com51
                    ,this.weektable_com57
                    ,this.weektable_com15
                    ,this.weektable_com16
                    ,this.weektable_com17
                    ,this.weektable_com18
                    ,this.weektable_com19
                    ,this.weektable_com20
                    ,this.weektable_com21
                    ,this.weektable_com46
                    ,this.weektable_com52
                    ,this.weektable_com58
                    ,this.weektable_com22
                    ,this.weektable_com23
                    ,this.weektable_com24
                    ,this.weektable_com25
                    ,this.weektable_com26
                    ,this.weektable_com27
                    ,this.weektable_com28
                    ,this.weektable_com43
                    ,this.weektable_com49
                    ,this.weektable_com55
                    ,this.weektable_com29
                    ,this.weektable_com30
                    ,this.weektable_com31
                    ,this.weektable_com32
                    ,this.weektable_com33
                    ,this.weektable_com34
                    ,this.weektable_com35
                    ,this.weektable_com47
                    ,this.weektable_com53
                    ,this.weektable_com59
                    ,this.weektable_com36
                    ,this.weektable_com37
                    ,this.weektable_com38
                    ,this.weektable_com39
                    ,this.weektable_com40
                    ,this.weektable_com41
                    ,this.weektable_com42
                    ,this.weektable_com48
                    ,this.weektable_com54
                    ,this.weektable_com60
                 };
            // Also 60 entries in six runs of ten, but the three extra controls per run differ from
            // WeekTables: 43, 59, 60 in the first run, then 44, 57, 58, and so on. The same index
            // in the two arrays does not mean matching control numbers.
            WeekTables2 = new weektable2_com.weektable2_comcs[] 
                { this.weektable2_comcs1
                    , this.weektable2_comcs2
                    , this.weektable2_comcs3
                    , this.weektable2_comcs4
                    , this.weektable2_comcs5
                    , this.weektable2_comcs6
                    , this.weektable2_comcs7
                    , this.weektable2_comcs43
                    , this.weektable2_comcs59
                    , this.weektable2_comcs60
                    , this.weektable2_comcs8
                    , this.weektable2_comcs9
                    , this.weektable2_comcs10
                    , this.weektable2_comcs11
                    , this.weektable2_comcs12
                    , this.weektable2_comcs13
                    , this.weektable2_comcs14
                    , this.weektable2_comcs44
                    , this.weektable2_comcs57
                    , this.weektable2_comcs58
                    , this.weektable2_comcs15
                    , this.weektable2_comcs16
                    , this.weektable2_comcs17
                    , this.weektable2_comcs18
                    , this.weektable2_comcs19
                    , this.weektable2_comcs20
                    , this.weektable2_comcs21
                    , this.weektable2_comcs45
                    , this.weektable2_comcs55
                    , this.weektable2_comcs56
                    , this.weektable2_comcs22
                    , this.weektable2_comcs23
                    , this.weektable2_comcs24
                    , this.weektable2_comcs25
                    , this.weektable2_comcs26
                    , this.weektable2_comcs27
                    , this.weektable2_comcs28
                    , this.weektable2_comcs46
                    , this.weektable2_comcs53
                    , this.weektable2_comcs54
                    , this.weektable2_comcs29
                    , this.weektable2_comcs30
                    , this.weektable2_comcs31
                    , this.weektable2_comcs32
                    , this.weektable2_comcs33
                    , this.weektable2_comcs34
                    , this.weektable2_comcs35
                    , this.weektable2_comcs47
                    , this.weektable2_comcs51
                    , this.weektable2_comcs52
                    , this.weektable2_comcs36
                    , this.weektable2_comcs37
                    , this.weektable2_comcs38
                    , this.weektable2_comcs39
                    , this.weektable2_comcs40
                    , this.weektable2_comcs41
                    , this.weektable2_comcs42
                    , this.weektable2_comcs48
                    , this.weektable2_comcs49
                    , this.weektable2_comcs50
                };
            // Each of these arrays holds six boxes listed in numeric order, so index i is the box
            // whose name ends in i+1. For example, junbimul1[0] is textBox_jj1 and junbimul2a[5]
            // is textBox_g6.
            junbimul1 = new TextBox[]
                {
                textBox_jj1
                ,textBox_jj2
                ,textBox_jj3
                ,textBox_jj4
                ,textBox_jj5
                ,textBox_jj6
                };
            junbimul1a = new TextBox[]
                {
                textBox_j1
                ,textBox_j2
                ,textBox_j3
                ,textBox_j4
                ,textBox_j5
                ,textBox_j6
                };
            junbimul2 = new TextBox[]
                {
                textBox1
                ,textBox2
                ,textBox3
                ,textBox4
                ,textBox5
                ,textBox6
                };
            junbimul2a = new TextBox[]
                {
                textBox_g1
                ,textBox_g2
                ,textBox_g3
                ,textBox_g4
                ,textBox_g5
                ,textBox_g6
                };
            // achim2 maps indexes 0 to 5 onto textBox13 to textBox18.
            achim2 = new TextBox[]
                {
                this.textBox13
                ,this.textBox14
                ,this.textBox15
                ,this.textBox16
                ,this.textBox17
                ,this.textBox18
                };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        #region 기본 텍스트 치환
        /// <summary>
        /// Maps a one-character subject code to its full display name. For "듣" the result depends
        /// on ayear: "11", "12" or "13" give "듣말", and every other value gives "듣말쓰". The codes 창,
        /// 자, 동, 봉, 진 and 안 all collapse to one name. Unknown codes, including longer strings, come
        /// back unchanged, and a null falls to default and returns null.
        /// </summary>
        private String SubjectFullName(String aa)
        {
            String tt = aa;
            switch (aa)
            {
                case "국": tt = "국어"; break;
                case "듣":
                    if (ayear == "11" || ayear == "12" || ayear == "13")
                        tt = "듣말"; else tt = "듣말쓰"; break;
                case "읽": tt = "읽기"; break;
                case "쓰": tt = "쓰기"; break;
                case "도": tt = "도덕"; break;
                case "사": tt = "사회"; break;
                case "수": tt = "수학"; break;
                case "과": tt = "과학"; break;
                case "실": tt = "실과"; break;
                case "체": tt = "체육"; break;
                case "음": tt = "음악"; break;
                case "미": tt = "미술"; break;
                case "영": tt = "영어"; break;
                case "통": tt = "통합교과"; break;
                case "즐": tt = "즐거운생활"; break;
                case "슬": tt = "슬기로운생활"; break;
                case "바": tt = "바른생활"; break;
                case "창": tt = "창의적 체험활동"; break;
                case "자": tt = "창의적 체험활동"; break;
                case "동": tt = "창의적 체험활동"; break;
                case "봉": tt = "창의적 체험활동"; break;
                case "진": tt = "창의적 체험활동"; break;
                case "안": tt = "창의적 체험활동"; break;
                case "A": tt = hakja_name_a; break;
                case "B": tt = hakja_name_b; break;
                default: tt = aa; break;
            }
            return tt;
        }
        /// <summary>
        /// Same codes as SubjectFullName, but with shorter labels for 통, 즐, 슬, 바 and the 창 group,
        /// and the names ending in 2 for "A" and "B". The other cases match, so a change to one
        /// mapping usually needs the same change here.
        /// </summary>
        private String SubjectShortName(String aa)
        {
            String tt = aa;
            switch (aa)
            {
                case "국": tt = "국어"; break;
                case "듣":
                    if (ayear == "11" || ayear == "12" || ayear == "13")
                        tt = "듣말"; else tt = "듣말쓰"; break;
                case "읽": tt = "읽기"; break;
                case "쓰": tt = "쓰기"; break;
                case "도": tt = "도덕"; break;
                case "사": tt = "사회"; break;
                case "수": tt = "수학"; break;
                case "과": tt = "과학"; break;
                case "실": tt = "실과"; break;
                case "체": tt = "체육"; break;
                case "음": tt = "음악"; break;
                case "미": tt = "미술"; break;
                case "영": tt = "영어"; break;
                case "통": tt = "통합"; break;
                case "즐": tt = "즐생"; break;
                case "슬": tt = "슬생"; break;
                case "바": tt = "바생"; break;
                case "창": tt = "창체"; break;
                case "자": tt = "창체"; break;
                case "동": tt = "창체"; break;
                case "봉": tt = "창체"; break;
                case "진": tt = "창체"; break;
                case "안": tt = "창체"; break;
                case "A": tt = hakja_name_a2; break;
                case "B": tt = hakja_name_b2; break;
                default: tt = aa; break;
            }
            return tt;
        }
        /// <summary>
        /// Returns an activity-area name only for 자, 동, 봉, 진 and 안; any other code, including "",
        /// gives "". For 자, ayear "1" to "4" selects the longer label.
        /// </summary>
        private String ActivityName(String bb)
        {
            String cc = "";
            switch (bb)
            {
                case "자":
                    if (ayear == "1" || ayear == "2" || ayear == "3" ||
                        ayear == "4")
                        cc = "자율⋅자치활동";
                    else cc = "자율활동";
                    break;
                case "동": cc = "동아리활동"; break;
                case "봉": cc = "봉사활동"; break;
                case "진": cc = "진로활동"; break;
                case "안": cc = "안전한생활"; break;
            }
            return cc;
        }
        #endregion
        #region 진도쪽 텍스트 치환
        /// <summary>
        /// Joins a main page part and a bracketed part, then adds 쪽. Examples: "12","3" gives
        /// "12(3)쪽"; "12","" gives "12쪽"; "","3" gives "3쪽"; both empty gives "".
        /// </summary>
        private String PageLabel(String aa, String bb)
        {
            String cc = "";

            if (aa != "")
            {
                if (bb != "")
                    cc = aa + "(" + bb + ")쪽";
                else cc = aa + "쪽";
            }
            else if (bb != "")
                cc = bb + "쪽";
            return cc;
        }
        /// <summary>
        /// Same shape as PageLabel without the suffix. The ?? turns a null in the branch taken into
        /// "", so aa null with bb "" returns "".
        /// </summary>
        private String PageLabelPlain(String aa, String bb)
        {
            String cc = "";

            if (aa != "")
            {
                if (bb != "")
                    cc = aa + "(" + bb + ")";
                else cc = aa ?? "";
            }
            else if (bb != "")
                cc = bb ?? "";
            return cc;
        }
        /// <summary>
        /// When both parts are present, the first character of aa picks the activity name and bb
        /// becomes the page: "동2","15" gives "동아리(15쪽)". When bb is empty, aa is returned as typed,
        /// without mapping. A first character outside the five codes gives "(15쪽)", and "","7"
        /// gives "7쪽".
        /// </summary>
        private String ChyyLabelWithPage(String aa, String bb)
        {
            String cc = "";
            if (aa != "")
            {
                if (bb != "")
                    cc = get_chyyname(aa) + "(" + bb + "쪽)";
                else cc = aa;
            }
            else if (bb != "") cc = bb + "쪽";
            else cc = "";
            return cc;
        }
        /// <summary>
        /// Same rules as ChyyLabelWithPage without 쪽, for example "봉1","4" gives "봉사(4)".
        /// </summary>
        private String ChyyLabel(String aa, String bb)
        {
            String cc = "";
            if (aa != "")
            {
                if (bb != "")
                    cc = get_chyyname(aa) + "(" + bb + ")";
                else cc = aa;
            }
            else if (bb != "") cc = bb;
            else cc = "";
            return cc;
        }
        /// <summary>
        /// Looks only at the first character, so "진로1" and "진" both give "진로". The empty check
        /// comes before the index so that aaa[0] is never read on "".
        /// </summary>
        String get_chyyname(String aaa)
        {
            if (aaa == "") return "";
            String aaaa = aaa[0].ToString();
            if (aaaa == "자")
            {
                if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                    return "자율⋅자치";
                else return "자율";
            }
            else if (aaaa == "동")
            {
                return "동아리";
            }
            else if (aaaa == "봉")
            {
                return "봉사";
            }
            else if (aaaa == "진")
            {
                return "진로";
            }
            else if (aaaa == "안")
            {
                return "안전";
            }
            else return "";
        }
        #endregion
        #region 통합교과서 텍스트 치환
        /// <summary>
        /// Removes all spaces, then returns the first entry of tonghapsubjname contained in the
        /// text. For "우리 나라 1", the squeezed "우리나라1" matches "우리나라" before the later entry "나" is
        /// tried. If nothing matches, the 즐/슬/바 code picks a fallback, and any other code gives "".
        /// </summary>
        private String ch_tong1(String subjj, String basuljum)
        {
            String aa = subjj.Trim().Replace(" ", "");
            String bb = "";
            foreach (String cc in tonghapsubjname)
            {
                if (aa.Contains(cc))
                {
                    bb = cc;
                    break;
                }
            }
            if (bb == "")
            {
                if (basuljum == "즐") bb = "즐거운생활";
                else if (basuljum == "슬") bb = "슬기로운생활";
                else if (basuljum == "바") bb = "바른생활";
            }
            return bb;
        }
        /// <summary>
        /// Works like ch_tong1, but a matched name longer than two characters is cut to its first
        /// two. "우리나라" gives "우리" and "사람들" gives "사람", while "학교" is returned whole. The fallbacks
        /// are the short 즐생/슬생/바생 forms.
        /// </summary>
        private String ch_tong2(String subjj, String basuljum)
        {
            String aa = subjj.Trim().Replace(" ", "");
            String bb = "";
            foreach (String cc in tonghapsubjname)
            {
                if (aa.Contains(cc))
                {
                    if (cc.Length > 2)
                    {
                        bb = cc.Substring(0, 2);
                        break;
                    }
                    bb = cc;
                    break;
                }
            }
            if (bb == "")
            {
                if (basuljum == "즐") bb = "즐생";
                else if (basuljum == "슬") bb = "슬생";
                else if (basuljum == "바") bb = "바생";
            }
            return bb;
        }
        /// <summary>
        /// Collapses 즐, 슬 and 바 into 통 and returns every other code unchanged.
        /// </summary>
        private String ch_tong(String subjj)
        {
            if (subjj == "즐" || subjj == "슬" || subjj == "바") return "통";
            else return subjj;
        }
        #endregion
        /// <summary>
        /// ayear "1" to "6" becomes " and yN = '1'", for example "4" gives " and y4 = '1'". Any
        /// other value, such as "11" or "error", leaves year_sql as "1" rather than a condition.
        /// This overwrites the field, so it must run after load_usd_ini.
        /// </summary>
        private void set_year_sql()
        {
            String ab1 = ayear;
            String bb11 = "1";
            if (ab1 == "1") bb11 = " and y1 = '1'";
            else if (ab1 == "2") bb11 = " and y2 = '1'";
            else if (ab1 == "3") bb11 = " and y3 = '1'";
            else if (ab1 == "4") bb11 = " and y4 = '1'";
            else if (ab1 == "5") bb11 = " and y5 = '1'";
            else if (ab1 == "6") bb11 = " and y6 = '1'";
            year_sql = bb11;
        }
        /// <summary>
        /// Nothing happens unless stok is true. When it is, the week data is reloaded and then the
        /// state is saved under "check5". The checkBox9 handler does the same two steps in the
        /// opposite order.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                load_weekdata();
                save_smm_ini(checkBox5, "check5");
            }
        }
        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                save_smm_ini(checkBox9, "check9");
                load_weekdata();
            }
        }
        /// <summary>
        /// Reads options from the jugan section of smm.ini. Only an exact "1" checks a box, so a
        /// missing key or "error" leaves it unchecked. The exceptions are hsisu, where "1" or "2"
        /// both check it, and bsj, which is applied only when ayear is "1" or "2".
        /// </summary>
        private void load_smm_ini()
        {
            String aa1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check1");
            String bb1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check2");
            String cc1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check4");
            String dd1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check5");
            String ee1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6");
            String ff1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6a");
            String gg1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6b");
            String hh1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check7");
            String ii1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check8");
            String jj1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check9");
            String kk1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check10");
            String ll1 = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "check_name");
            String hsisu = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "hsisu");
            String bsj = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "bsj");
            if (ayear == "1" || ayear == "2")
            {
                if (bsj == "1") checkBox_bsj.Checked = true;
                else checkBox_bsj.Checked = false;
            }
            if (hsisu == "1" || hsisu == "2") checkBox_hsisu.Checked = true;
            else checkBox_hsisu.Checked = false;
            if (aa1 == "1") checkBox1.Checked = true;
            else checkBox1.Checked = false;
            if (bb1 == "1") checkBox2.Checked = true;
            else checkBox2.Checked = false;
            if (cc1 == "1") checkBox4.Checked = true;
            else checkBox4.Checked = false;
            if (dd1 == "1") checkBox5.Checked = true;
            else checkBox5.Checked = false;
            if (ee1 == "1") checkBox6.Checked = true;
            else checkBox6.Checked = false;
            if (ff1 == "1") checkBox6a.Checked = true;
            else checkBox6a.Checked = false;
            if (gg1 == "1") checkBox6b.Checked = true;
            else checkBox6b.Checked = false;
            if (hh1 == "1") checkBox7.Checked = true;
            else checkBox7.Checked = false;
            if (ii1 == "1") checkBox8.Checked = true;
            else checkBox8.Checked = false;
            if (jj1 == "1") checkBox9.Checked = true;
            else checkBox9.Checked = false;
            if (kk1 == "1") checkBox10.Checked = true;
            else checkBox10.Checked = false;
            if (ll1 == "1") checkBox_name.Checked = true;
            else checkBox_name.Checked = false;

            // set_jundam_color_nn runs only when the jundam_color option is on. When it is off,
            // that setup is skipped entirely.
            String abcde = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "jujaetong");
            if (abcde == "1") checkBox_jujaetong.Checked = true;
            else checkBox_jujaetong.Checked = false;
            abcde = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "jundam_color");
            if (abcde == "1")
            {
                checkBox_jundam_color.Checked = true;
                set_jundam_color_nn();
            }
            else checkBox_jundam_color.Checked = false;
            abcde = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "hangsa_color");
            if (abcde == "1") checkBox_hangsa_color.Checked = true;
            else checkBox_hangsa_color.Checked = false;
            abcde = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "suhview");
            if (abcde == "1") checkBox_suh.Checked = true;
            else checkBox_suh.Checked = false;

            // Semester combo: "1" in usd.ini selects "1학기". Anything else, including a missing
            // key, selects "2학기".
            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "hakgi") == "1")
                comboBox2.Text = "1학기";
            else comboBox2.Text = "2학기";

            // Rebuilds the class label now that checkBox6, 6a, 6b and checkBox_name hold their
            // saved states.
            set_hakbanname();

            // A value longer than one character, such as "error", becomes "0". A single digit such
            // as "3" is used directly as the selected index, so a stored digit must stay within
            // the combo's item count.
            abcde = dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "maxgysi");
            if (abcde.Length > 1) abcde = "0";
            comboBox_maxgysi.SelectedIndex = int.Parse(abcde);

            // Both view options follow the same rule: exactly "1" checks the box and anything else
            // clears it.
            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "viewhangsa") == "1") checkBox_hangsa.Checked = true;
            else checkBox_hangsa.Checked = false;

            if (dravalio.schoolmaster.inicls.IniControl.getIni(@".\smm.ini", "jugan", "viewsungchi") == "1") checkBox_sungchi.Checked = true;
            else checkBox_sungchi.Checked = false;
        }
        /// <summary>
        /// Builds the class label from the checked parts. Each part ends with a space, and Trim
        /// drops the last one. Example: with only checkBox6a and checkBox6b checked, ayear "3" and
        /// aban "2" give "3학년 2반". With nothing checked, the label becomes empty. Both labels
        /// always get the same text.
        /// </summary>
        void set_hakbanname()
        {
            String aa = "";
            if (checkBox6.Checked) aa = ahak + "초등학교 ";
            if (checkBox6a.Checked) aa += ayear + "학년 ";
            if (checkBox6b.Checked) aa += aban + "반 ";
            if (checkBox_name.Checked) aa += "담임 " + dname;
            aa = aa.Trim();
            label_ban.Text = label_ban2.Text = aa;
        }
        /// <summary>
        /// Writes "1" or "0" under jugan with the given key. Keys must match the ones load_smm_ini
        /// reads, such as "check9", or the saved state will not come back at start-up. Nothing is
        /// written while stok is false.
        /// </summary>
        private void save_smm_ini(CheckBox che, String aa)
        {
            if (stok)
            {
                if (che.Checked)
                    dravalio.schoolmaster.inicls.IniControl.setIni(@".\smm.ini", "jugan", aa, "1");
                else dravalio.schoolmaster.inicls.IniControl.setIni(@".\smm.ini", "jugan", aa, "0");
            }
        }
        /// <summary>
        /// Reads the login values from usd.ini. ahak2 is preferred, and when it returns "error" the
        /// older ahak key is used. The two class strings are fixed here and are not rebuilt when
        /// these fields change later.
        /// </summary>
        private void load_usd_ini()
        {
            jiyuk = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "jiyuk");
            ahak = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ahak2");
            if (ahak == "error")
                ahak = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ahak");
            ayear = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
            aban = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "aban");
            dname = dravalio.schoolmaster.inicls.IniControl.getIni(@".\usd.ini", "login", "aname");
            hakyunban = ahak + "초등학교 " + ayear + "학년 " + aban + "반";
            hakyunbanname = ahak + "초등학교 " + ayear + "학년 " + aban + "반 담임 " + dname;
            // checkBox_bsj is only ever made visible here, for years 1 and 2. Nothing in this
            // method hides it for other years.
            if (ayear == "1" || ayear == "2")
            {
                checkBox_bsj.Visible = true;
            }
        }
    }
}
