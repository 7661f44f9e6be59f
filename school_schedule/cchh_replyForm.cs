/*
 * Hosts an HWP document control where a reply to a collection form is filled in, read back and
 * either stored in the web database in encrypted form or written out as an HWP file. On Load the
 * key amh2 is built and the buttons are relabelled for the mode. On Shown the source file is
 * fetched if no path was given, copied to a time-stamped file under temp_ss and opened by one of
 * two loaders chosen by ee_cchh_jj; then a loopback UDP listener starts. button1 goes through the
 * same mode string to okgogo or okgogo2, which read the edited cells back, encrypt them with
 * amho_rj and call the web helper. After a mode-1 save, a UDP message naming the record makes a
 * listening form on the same record reload its rows through refresh_munse, with field_nae as the
 * baseline that edits are compared against.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class cchh_replyForm : Form
    {
        /// <summary>
        /// Lets ReceiveMessage hand received text to ShowMessageMethod on the UI thread through
        /// Invoke, since the HWP control must not be touched from the listener thread.
        /// </summary>
        public delegate void ShowMessage(string message);
        public delegate void event_ecothred(string mess);
        private string ee_haksno = "";
        private string ee_dbsno = "";
        private string ee_yundo = "";
        private string ee_name = "";
        /// <summary>
        /// When non-empty, load_web_db keeps only the base row plus the rows whose writer column
        /// equals this value, instead of every row.
        /// </summary>
        private string ee_myonly = "";
        /// <summary>
        /// Key used by update_suhap_db; when non-empty together with mode "1", Load switches the
        /// form to its print-and-save labels.
        /// </summary>
        private string ee_dbsno2 = "";
        /// <summary>
        /// Decoded rows with the base row at index 0. In mode "0" each entry holds parts separated
        /// by コ, placed one per cell; in mode "1" each row holds per-column values separated by ム.
        /// </summary>
        private List<string> ee_nae = new List<string>();
        /// <summary>
        /// Encrypted rows that set_amh decrypts and appends to ee_nae.
        /// </summary>
        private List<string> ee_nae2 = new List<string>();
        private string ee_title = "";
        /// <summary>
        /// okgogo lets a changed reply be updated only when this is true; otherwise it warns and
        /// cancels.
        /// </summary>
        private bool ee_editmode; //true = db2 보기일 때

        private string ee_cchh = ""; //hwp 전체값이 넘어옴
        private string ee_cchh_pp = ""; //hwp 취합표의 실제 위치값 넘어옴
        /// <summary>
        /// Selects the loader and save path: "0" uses load_hwpfile and okgogo, "1" uses
        /// load_hwpfile2 and okgogo2; any other value loads nothing and button1 does nothing.
        /// </summary>
        private string ee_cchh_jj = "0"; //1은 회신임 떼온 값임
        /// <summary>
        /// Cleared by load_web_db when a row by this user is found, which makes okgogo2 call
        /// insert_suhap_db_dell with my_db_sno instead of a plain insert.
        /// </summary>
        private bool ee_cchh_new = true; //입력할 회신이 기존에 있었으면 false

        private bool ee_cchh_autorefreshed = false;
        /// <summary>
        /// When true, both save paths only write an HWP file and keep the form open, and button2
        /// prints.
        /// </summary>
        private bool ee_chihap = false; //true = 취합파일 저장형식
        /// <summary>
        /// Plain text read back from the document just before saving; it is encrypted only when
        /// passed to the web helper.
        /// </summary>
        private string ee_dbnn2 = "";

        private string modulename = "FilePathCheckerModuleExample_sm";
        /// <summary>
        /// The path is relative to the current directory, which is why the save dialog helper
        /// restores CurrentDirectory afterwards.
        /// </summary>
        private string openhwpfile = ""; //임시보관 hwp파일 경로가짐

        private string ee_cchh_filename = "";

        /// <summary>
        /// Value currently shown in each #zw_&lt;index&gt; field. load_munse appends to it without
        /// clearing, so it expects one call per form; refresh_munse updates it in place.
        /// </summary>
        private List<string> field_nae = new List<string>();
        /// <summary>
        /// Values of the base row, ee_nae[0]; load_munse writes only the columns whose merged value
        /// differs from these.
        /// </summary>
        private List<string> cco_nae = new List<string>();
        private int my_nae_idx = -1;
        /// <summary>
        /// This user's decoded row as found by load_web_db, "" when none; its ム-separated parts
        /// drive the colouring in load_munse and the comparison in get_hwp_db_nae2.
        /// </summary>
        private string my_nae = "";
        /// <summary>
        /// Key column of this user's row, passed to insert_suhap_db_dell so the existing row is the
        /// one replaced.
        /// </summary>
        private string my_db_sno = "";
        /// <summary>
        /// Pieces that set_amh joins by index into amh2. Changing or reordering entries changes the
        /// key, and rows stored earlier would then decrypt to "" in amho_rj_de.
        /// </summary>
        private string[] bibuk = { "K", "E", "Y", "_", "P", "L", "A", "C", "E", "H",
                 "O", "L", "D", "E", "R", "_", "0", "1", "2", "3",
                 "4", "5", "6", "7", "8", "9" };
        /// <summary>
        /// Set by set_amh, which has to run before any encryption or decryption in this class.
        /// </summary>
        private string amh2 = "";
        /// <summary>
        /// Cleared when the listener port cannot be bound; send_to_brodecast_udp_asc returns at
        /// once while it is false.
        /// </summary>
        private  bool use_udp_message = true;
        //--------udp 메시지 관련 -----------
        private UdpClient udpClient;
        private Thread thread;
        public ShowMessage myDelegate;

        /// <summary>
        /// Destination of every outgoing message; the listener binds port, which starts with the
        /// same number.
        /// </summary>
        private  int port_default = 53875;
        /// <summary>
        /// Extra destination, used only when sand_spare is true.
        /// </summary>
        private  int port_spare = 62394;
        private int port = 53875; //메신저 통신 포트
        /// <summary>
        /// First underscore-separated token that ShowMessageMethod requires before acting on a
        /// message.
        /// </summary>
        private string udp_head = "ロssw"; //udp통신 식별 헤드

        private bool portok = false; //포트가 사용가능하면 true
        private bool sand_spare = false; //보조 포트에도 보낼 건지 파악
        private bool udp_start = false; //udp가 스타트 됐는지 여부
        /// <summary>
        /// udp_head, this user's name and a trailing underscore, built in start_udp_searve; okgogo2
        /// appends ee_dbsno to form the message.
        /// </summary>
        private string udp_head2 = "";

        /// <summary>
        /// Normal constructor: builds the designer controls and sets the window icon.
        /// </summary>
        public cchh_replyForm()
        {
            InitializeComponent();
            this.Icon = ss_dlg.ico("si32");
        }

        /// <summary>
        /// Leaves every control null. The public insert_suhap_db2 and update_suhap_db2 touch no
        /// control and build their own key.
        /// </summary>
        public cchh_replyForm(int anyok)
        {
        }

        //------------속성----------------
        public string Ee_haksno
        {
            get { return ee_haksno; }
            set { ee_haksno = value; }
        }

        public string Ee_dbsno
        {
            get { return ee_dbsno; }
            set { ee_dbsno = value; }
        }

        public string Ee_yundo
        {
            get { return ee_yundo; }
            set { ee_yundo = value; }
        }

        public string Ee_name
        {
            get { return ee_name; }
            set { ee_name = value; }
        }

        public string Ee_myonly
        {
            get { return ee_myonly; }
            set { ee_myonly = value; }
        }

        public string Ee_dbsno2
        {
            get { return ee_dbsno2; }
            set { ee_dbsno2 = value; }
        }

        public List<string> Ee_nae
        {
            get { return ee_nae; }
            set { ee_nae = value; }
        }

        public List<string> Ee_nae2
        {
            get { return ee_nae2; }
            set { ee_nae2 = value; }
        }

        public string Ee_title
        {
            get { return ee_title; }
            set { ee_title = value; }
        }

        public bool Ee_editmode
        {
            get { return ee_editmode; }
            set { ee_editmode = value; }
        }

        public string Ee_cchh
        {
            get { return ee_cchh; }
            set { ee_cchh = value; }
        }

        public string Ee_cchh_pp
        {
            get { return ee_cchh_pp; }
            set { ee_cchh_pp = value; }
        }

        public string Ee_cchh_jj
        {
            get { return ee_cchh_jj; }
            set { ee_cchh_jj = value; }
        }

        public bool Ee_cchh_new
        {
            get { return ee_cchh_new; }
            set { ee_cchh_new = value; }
        }

        public bool Ee_cchh_autorefreshed
        {
            get { return ee_cchh_autorefreshed; }
            set { ee_cchh_autorefreshed = value; }
        }

        public bool Ee_chihap
        {
            get { return ee_chihap; }
            set { ee_chihap = value; }
        }

        public string Ee_cchh_filename
        {
            get { return ee_cchh_filename; }
            set { ee_cchh_filename = value; }
        }

        //------------------------메인-------------------------------
        private void cchh_replyForm_Load(object sender, EventArgs e)
        {
            // set_amh comes first because both loaders decrypt rows with amh2; set_chipmode then
            // adjusts the controls.
            set_amh();
            set_chipmode();
            // This relabelling also changes behaviour: okgogo2 takes the HWP-file branch because
            // the new text lacks "확", and button2_Click prints because its text is no longer "취소".
            if (ee_dbsno2 != "" && ee_cchh_jj == "1")
            {
                textBox1.Enabled = false;
                button2.Text = "인쇄";
                button1.Text = "HWP 저장";
                button1.BackColor = Color.Crimson;
                button1.ForeColor = Color.White;
            }
        }

        private void cchh_replyForm_Shown(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Without a source path the file is downloaded and the returned string is used as the
            // path; if it comes back empty, both loaders return false at once.
            if (ee_cchh == "")
            {
                ee_cchh = down_cchh_file_from_web();
            }
            if (ee_cchh_jj == "0")
            {
                load_hwpfile();
            }
            else if (ee_cchh_jj == "1")
            {
                load_hwpfile2();
            }
            //------------방송용 udp 서버 스타트---------------------
            use_udp_message = set_use_udpmessanger(true);
            // set_use_udpmessanger always returns true, so the listener start is always attempted;
            // start_udp_searve may still turn it off.
            if (use_udp_message)
            {
                start_udp_searve();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void cchh_replyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Stops the listener thread and closes its socket so the port is free for the next form
        /// that opens.
        /// </summary>
        private void cchh_replyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //---------방송용 udp서버 중단 ---------
            stop_udp_searve();
        }

        private void set_chipmode()
        {
            // Collection-file mode hides the title input and turns the buttons into print and HWP
            // save.
            if (!ee_chihap) return;
            label1.Visible = textBox1.Visible = false;
            button2.Text = "인쇄";
            button1.Text = "HWP 저장";
            button1.BackColor = Color.Crimson;
            button1.ForeColor = Color.White;
        }

        //-----------------------버튼 클릭 액션-------------------
        //web파일 임시 다운받기
        private string down_cchh_file_from_web()
        {
            // Form_add_injung is created only to run its download routine and is disposed right
            // after.
            Form_add_injung f1 = new Form_add_injung(1);
            string nn = f1.down_suhap_file(ee_yundo, ee_haksno, ee_dbsno);
            f1.Dispose();
            return nn;
        }

        //한메 화일 파라미터 값 설정 (1번 방식)
        private bool load_hwpfile()
        {
            // Needs a source path; the temp_ss folder must exist under the current directory or
            // File.Copy throws.
            if (ee_cchh == "") return false;

            DateTime dt3 = System.DateTime.Now;
            // Numbers are joined with underscores and no zero padding. Two opens in the same
            // millisecond get the same name, and the overwrite flag on Copy then replaces the
            // earlier copy.
            string time3s = dt3.Year.ToString() + "_" + dt3.Month.ToString() + "_" +
                        dt3.Day.ToString() + "_" + dt3.Hour.ToString() + "_" + dt3.Minute.ToString() +
                        "_" + dt3.Second.ToString() + "_" + dt3.Millisecond.ToString();
            openhwpfile = "temp_ss\\" + time3s;
            System.IO.File.Copy(ee_cchh, openhwpfile, true);
            // The module is registered before Open so the control's file path check runs through
            // modulename when the copy is opened.
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(openhwpfile);
            // Field name of the anchor cell that every layout step starts from.
            string iebuk = "##2";

            //------------기존 값에서 pp 추출 -------------
            if (ee_cchh_pp == "" && axHwpCtrl1.MoveToField(iebuk))
            {
                // The cell right of the anchor carries the layout descriptor in its field name. It
                // is taken only when it contains レ and no descriptor was supplied, so a
                // caller-given ee_cchh_pp wins.
                axHwpCtrl1.Run("TableRightCell");
                string get_pos_string = axHwpCtrl1.GetCurFieldName();
                if (get_pos_string.Contains("レ"))
                {
                    ee_cchh_pp = get_pos_string;
                }
            }
            if (ee_title != "")
            {
                textBox1.Text = ee_title ;
            }
            // With no entries the document is shown as opened and only the title is set.
            if (ee_nae.Count > 0)
            {
                //-----------ee_cchh_pp =  1レ5행 ---------------
                string[] mya = ee_cchh_pp.Split('レ');
                // The descriptor needs at least three レ-separated parts: part 0 is the orientation
                // and part 1 is a cell count that int.Parse reads, throwing if it is not numeric.
                // Anything shorter clears it and leaves the document unfilled.
                if (mya.Length < 3)
                {
                    ee_cchh_pp = "";
                    return false;
                }
                //-----------------
                if (ee_nae.Count > 1)
                {
                    // A single entry fits the existing cells, so splitting runs only for two or
                    // more.
                    int idx = int.Parse(mya[1]);
                    axHwpCtrl1.MoveToField(iebuk); //기준셀로 이동
                    // Orientation "1" selects a block that starts right of the anchor and reaches
                    // idx rows down, then splits it into one column per entry. For example, idx 5
                    // with 3 entries gives a 5-row block split into 3 columns. Otherwise a row of
                    // idx cells is split into one row per entry.
                    if (mya[0] == "1")
                    {
                        axHwpCtrl1.Run("TableRightCell"); //참조 오른쪽 아래로.
                        axHwpCtrl1.Run("TableCellBlockExtendAbs");
                        for (int ii = 0; ii < idx - 1; ii++)
                        {
                            axHwpCtrl1.Run("TableLowerCell");
                        }
                        seperate_col(ee_nae.Count, axHwpCtrl1);//오른쪽 셀 분리하여 병합
                    }
                    else
                    {
                        axHwpCtrl1.Run("TableLowerCell");
                        axHwpCtrl1.Run("TableCellBlockExtendAbs");
                        for (int ii = 0; ii < idx - 1; ii++)
                        {
                            axHwpCtrl1.Run("TableRightCell");
                        }
                        seperate_row(ee_nae.Count, axHwpCtrl1);//아래 셀 분리하여 병합
                    }
                }
                // Back to the anchor so the first single step of the fill loop lands on the first
                // new cell.
                axHwpCtrl1.MoveToField(iebuk); //기준셀로 이동
                string sir = "";
                // Each filled cell is named "##22_<entry>_<part>"; entry 1, part 2 becomes
                // "##22_1_2".
                string sir2 = "##22_";
                string sirc = "";
                for (int ii = 0; ii < ee_nae.Count; ii++)
                {
                    // Each entry's コ-separated parts go one per cell, down the column for
                    // orientation "1" and across the row otherwise.
                    string[] myb = ee_nae[ii].Split('コ');
                    if (mya[0] == "1")
                    {
                        axHwpCtrl1.Run("TableRightCell"); //오른쪽 아래로.
                        for (int j2 = 0; j2 < myb.Length; j2++)
                        {
                            string sirf = sir2 + ii.ToString() + "_" + j2.ToString();
                            if (j2 == 0) sir = sirf;
                            axHwpCtrl1.SetCurFieldName(sirf);
                            sirc = myb[j2];
                            axHwpCtrl1.PutFieldText(sirf, sirc);
                            axHwpCtrl1.Run("TableLowerCell");
                        }
                    }
                    else
                    {
                        axHwpCtrl1.Run("TableLowerCell"); //오른쪽 아래로.
                        for (int j2 = 0; j2 < myb.Length; j2++)
                        {
                            string sirf = sir2 + ii.ToString() + "_" + j2.ToString();
                            if (j2 == 0) sir = sirf;
                            axHwpCtrl1.SetCurFieldName(sirf);
                            sirc = myb[j2];
                            axHwpCtrl1.PutFieldText(sirf, sirc);
                            axHwpCtrl1.Run("TableRightCell");
                        }
                    }
                    // Returning to the entry's first cell means the next iteration's single step
                    // reaches the neighbouring column or row.
                    axHwpCtrl1.MoveToField(sir); //기준셀로 이동
                }
            }
            return true;
        }

        //한메 화일 파라미터 값 설정 (2번방식-완료양식)
        private bool load_hwpfile2()
        {
            // Mode-1 loader: unlike load_hwpfile, it reads the rows from the web before opening,
            // so load_munse can write into the fields right after Open.
            if (ee_cchh == "") return false;
            if (ee_title != "")
            {
                textBox1.Text = ee_title;
            }
            //--------------기존 저장된 db 형식(컬럼 자료를)-> ee_nae 로 읽기--------
            load_web_db();

            DateTime dt3 = System.DateTime.Now;
            string time3s = dt3.Year.ToString() + "_" + dt3.Month.ToString() + "_" +
                        dt3.Day.ToString() + "_" + dt3.Hour.ToString() + "_" + dt3.Minute.ToString() +
                        "_" + dt3.Second.ToString() + "_" + dt3.Millisecond.ToString();
            openhwpfile = "temp_ss\\" + time3s;
            System.IO.File.Copy(ee_cchh, openhwpfile, true);
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(openhwpfile);
            load_munse(); //본문 내용을 읽어서 배치하기
            return true;
        }

        //db컬럼 저장 형식 레코드 -> 1행, 2행~ 별로 파싱 -> 하나의 리스트로 만들어서 출력하기
        private void load_munse()
        {
            // The base row fills both the working values and the reference copy, one element per
            // ム-separated column.
            if (ee_nae.Count > 0)
            {
                string[] mya = ee_nae[0].Split('ム');
                for (int ii = 0; ii < mya.Length; ii++)
                {
                    field_nae.Add(mya[ii]);
                    cco_nae.Add(mya[ii]);
                }
            }
            if (ee_nae.Count > 1)
            {
                for (int ii = 1; ii < ee_nae.Count; ii++)
                {
                    string[] myb = ee_nae[ii].Split('ム');
                    for (int j2 = 0; j2 < myb.Length; j2++)
                    {
                        string nn2 = myb[j2];
                        // ロ marks a column left unchanged by that row. Later rows in ee_nae order
                        // overwrite earlier ones: base "AムBムC" with row "ロムXムロ" gives A, X, C. A
                        // row with more columns than the base would index past the list.
                        if (nn2 != "ロ")
                        {
                            field_nae[j2] = nn2;
                        }
                    }
                }
            }
            // This user's own values per column, compared below to pick which cells get coloured.
            bool deleted = false;
            string[] sumac = my_nae.Split('ム');
            for (int ii = 0; ii < field_nae.Count; ii++)
            {
                string nn = field_nae[ii];
                if (cco_nae[ii] != nn)
                {
                    // Only columns that differ from the base row are written, into the field named
                    // #zw_ plus the column index.
                    string fndb = "#zw_" + ii.ToString();
                    // An emptied column gets the marker も, and one AllReplace at the end removes
                    // every marker in the document.
                    if (nn == "")
                    {
                        deleted = true;
                        axHwpCtrl1.PutFieldText(fndb, "も");
                    }
                    else
                    {
                        axHwpCtrl1.PutFieldText(fndb, nn);

                        //내가 회신한 명단일 경우 배경색을 그레이로 바꾸어야 수정도 가능
                        if (my_nae != "" && ee_chihap == false && nn==sumac[ii])
                        {
                            set_field_backcolor(fndb, 13353215, -1, axHwpCtrl1);
                        }
                    }
                }
            }

            if (deleted)
            {
                //사라진 인원 지우기
                replace_gul("も", "");
            }
        }

        //web으로부터 새로운 명단 읽은 다음 화면 새로고침하기
        private void refresh_munse(bool reload_webdb)
        {
            // Same merge as load_munse, but compared against field_nae instead of the base row.
            // field_nae is updated, so get_hwp_db_nae2 then treats the refreshed values as
            // unchanged. No colouring is applied here.
            if (reload_webdb) load_web_db();
            List<string> refresh_nae = new List<string>();
            if (ee_nae.Count > 0)
            {
                string[] mya = ee_nae[0].Split('ム');
                for (int ii = 0; ii < mya.Length; ii++)
                {
                    refresh_nae.Add(mya[ii]);
                }
            }
            if (ee_nae.Count > 1)
            {
                for (int ii = 1; ii < ee_nae.Count; ii++)
                {
                    string[] myb = ee_nae[ii].Split('ム');
                    for (int j2 = 0; j2 < myb.Length; j2++)
                    {
                        string nn2 = myb[j2];
                        if (nn2 != "ロ")
                        {
                            refresh_nae[j2] = nn2;
                        }
                    }
                }
            }
            bool deleted = false;
            // Assumes the refreshed rows have no more columns than field_nae.
            for (int ii = 0; ii < refresh_nae.Count; ii++)
            {
                string nn = refresh_nae[ii];
                if (field_nae[ii] != nn)
                {
                    field_nae[ii] = nn;
                    string fndb = "#zw_" + ii.ToString();
                    if (nn == "")
                    {
                        deleted = true;
                        axHwpCtrl1.PutFieldText(fndb, "も");
                    }
                    else
                    {
                        axHwpCtrl1.PutFieldText(fndb, nn);
                    }
                }
            }
            if (deleted)
            {
                //사라진 인원 지우기
                replace_gul("も", "");
            }
        }

        private void load_web_db()
        {
            // ee_nae is rebuilt from scratch, which also replaces any rows set_amh had appended.
            ee_nae.Clear();
            web_hamsu_ss.Form1 f2 = new web_hamsu_ss.Form1(1);
            string mydat = f2.ss_select_suhap_reply_allnae(ee_dbsno, ee_haksno, ee_yundo);
            f2.Dispose();
            // Records are separated by ヲ and fields by レ; field 0 is the row key, field 2 the
            // encrypted content, field 3 the writer.
            string[] nn = mydat.Split('ヲ');
            int idcc = 0;
            // Records are walked from last to first, so the last record in the reply becomes
            // ee_nae[0], the base row.
            for (int ii = nn.Length - 1; ii >= 0; ii--)
            {
                string[] mya = nn[ii].Split('レ');
                // Records with fewer than nine fields are skipped and not counted.
                if (mya.Length >= 9)
                {
                    if (ee_myonly == "")
                    { //전달받은 일반명임
                        ee_nae.Add(amho_rj_de(mya[2], amh2));
                        // idcc != 0 keeps the base row from being taken as this user's. If several
                        // rows match ee_name, the last one reached wins.
                        if (idcc != 0 && mya[3] == ee_name)
                        {
                            my_nae_idx = idcc;
                            my_nae = ee_nae[idcc];
                            my_db_sno = mya[0]; //------키값 가지기
                            ee_cchh_new = false;
                        }
                        idcc++;
                    }
                    else
                    {
                        // The base row is always kept; after it, only rows written by ee_myonly
                        // are added.
                        if (idcc == 0)
                        { //첫번째 행은 취합메타 정보이니 버리지 말고 담기
                            ee_nae.Add(amho_rj_de(mya[2], amh2));
                            idcc++;
                        }
                        else if (mya[3] == ee_myonly)
                        { //전달받은 일반명과 같은 행만 취합함
                            ee_nae.Add(amho_rj_de(mya[2], amh2));
                            my_nae_idx = idcc;
                            my_nae = ee_nae[idcc];
                            my_db_sno = mya[0]; //------키값 가지기
                            ee_cchh_new = false;
                            idcc++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the field when one is named, then fills the current cell through CellFill with
        /// face and hatch colours set to bbrrgg. A negative alpha leaves the alpha item unset.
        /// </summary>
        private void set_field_backcolor(string fieldname, int bbrrgg, int alpha,
                AxHWPCONTROLLib.AxHwpCtrl hwpctrl)
        {
            //----------히트 하나 배경색 바꾸기-------------
            if (fieldname != "") hwpctrl.MoveToField(fieldname);
            HWPCONTROLLib.DHwpAction dHW_act =
                (HWPCONTROLLib.DHwpAction)(hwpctrl.CreateAction("CellFill"));
            HWPCONTROLLib.DHwpParameterSet dHW_set =
                (HWPCONTROLLib.DHwpParameterSet)(dHW_act.CreateSet());
            HWPCONTROLLib.DHwpParameterSet dHW_setch =
                (HWPCONTROLLib.DHwpParameterSet)(dHW_set.CreateItemSet("FillAttr", "DrawFillAttr"));
                dHW_setch.SetItem("Type", 1);
                dHW_setch.SetItem("WinBrushFaceColor", bbrrgg);
                dHW_setch.SetItem("WinBrushHatchColor", bbrrgg);
                dHW_setch.SetItem("WinBrushFaceStyle", 6);
                if (alpha >= 0)
                {
                    dHW_setch.SetItem("WinBrushAlpha", alpha);
                }
            dHW_act.Execute(dHW_set);
        }

        //치환
        private void replace_gul(string a, string b)
        {
            // Replaces every occurrence of a with b across the document in one action.
            HWPCONTROLLib.DHwpAction hwact = (HWPCONTROLLib.DHwpAction)axHwpCtrl1.CreateAction("AllReplace");
            HWPCONTROLLib.DHwpParameterSet paset = (HWPCONTROLLib.DHwpParameterSet)hwact.CreateSet();
            paset.SetItem("FindString", a);
            paset.SetItem("ReplaceString", b);
            paset.SetItem("Direction", 2);
            paset.SetItem("IgnoreMessage", 1);

            hwact.Execute(paset);
        }

        //col분리 병합
        private void seperate_col(int cnum, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Splits the selected cell block into cnum columns, with no rows added and no merging.
            HWPCONTROLLib.DHwpAction mpps = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TableSplitCell");
            HWPCONTROLLib.DHwpParameterSet hmpset = (HWPCONTROLLib.DHwpParameterSet)mpps.CreateSet();
            mpps.GetDefault(hmpset);
            hmpset.SetItem("Merge", 0);
            hmpset.SetItem("Rows", 0);
            hmpset.SetItem("Cols", cnum);
            mpps.Execute(hmpset);
        }

        //row분리 병합
        private void seperate_row(int cnum, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Splits the selected block into cnum rows through the row-split action.
            HWPCONTROLLib.DHwpAction mppr = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("TableSplitCellRow2");
            HWPCONTROLLib.DHwpParameterSet hmprset = (HWPCONTROLLib.DHwpParameterSet)mppr.CreateSet();
            mppr.GetDefault(hmprset);
            hmprset.SetItem("Merge", 0);
            hmprset.SetItem("Rows", cnum);
            mppr.Execute(hmprset);
        }

        //-------------------------회신 작성완료 액션----------------
        //hwp 형식(가로로 이름, 밑으로 행 늘림 )저장하는 형식
        private string get_hwpnae()
        {
            // Mode-0 read-back: it returns "" when the anchor or a full descriptor is missing, and
            // okgogo then compares that "" against ee_nae[0].
            string nae = "";
            string iebuk = "##2";
            if (!axHwpCtrl1.MoveToField(iebuk))
            {
                return nae;
            }
            //-----------ee_cchh_pp =  1レ5행 ---------------
            string[] mya = ee_cchh_pp.Split('レ');
            if (mya.Length < 3)
            {
                return nae;
            }
            int idx = int.Parse(mya[1]);
            string ff2 = "##23_";
            if (mya[0] == "1")
            {
                axHwpCtrl1.Run("TableRightCell"); //오른쪽 아래로.
                // Reads idx cells along the same direction load_hwpfile filled them. Each cell is
                // renamed "##23_<i>" before reading, and the texts are joined with コ; three cells
                // a, b, c give "aコbコc".
                for (int ii = 0; ii < idx; ii++)
                {
                    string ff3 = ff2 + ii.ToString();
                    axHwpCtrl1.SetCurFieldName(ff3);
                    string nn2 = axHwpCtrl1.GetFieldText(ff3).ToString();
                    nae += nn2 + "コ";
                    axHwpCtrl1.Run("TableLowerCell");
                }
            }
            else
            {
                axHwpCtrl1.Run("TableLowerCell"); //오른쪽 아래로.
                for (int ii = 0; ii < idx; ii++)
                {
                    string ff3 = ff2 + ii.ToString();
                    axHwpCtrl1.SetCurFieldName(ff3);
                    string nn2 = axHwpCtrl1.GetFieldText(ff3).ToString();
                    nae += nn2 + "コ";
                    axHwpCtrl1.Run("TableRightCell");
                }
            }
            if (nae != "")
            {
                // Drops the trailing separator; an empty result stays "".
                nae = nae.Substring(0, nae.Length - 1);
            }
            return nae;
        }

        //-----------회신 DB에 입력하기 (hwp3 완료방식) ------------------
        private bool insert_suhap_db(string jj)
        {
            // Sends the encrypted ee_dbnn2, the title text, ee_name as writer and the mode string;
            // it returns true only when the helper answers "1".
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            web_hamsu_ss.Form1 f1 = new web_hamsu_ss.Form1(1);
            string cnn = f1.ss_insert_suhap(ee_dbsno, ee_haksno, ee_yundo,
                amho_rj(ee_dbnn2, amh2), textBox1.Text, ee_name, jj);
            f1.Dispose();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (cnn == "1")
            {
                return true;
            }
            return false;
        }

        //-----------회신 DB에 입력하기 (hwp3 완료방식) ------------------
        private bool insert_suhap_db_dell(string jj, string dsno)
        {
            // Same as insert_suhap_db but also passes dsno, the key of this user's existing row.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            web_hamsu_ss.Form1 f1 = new web_hamsu_ss.Form1(1);
            string cnn = f1.ss_insert_suhap_dell(ee_dbsno, ee_haksno, ee_yundo,
                amho_rj(ee_dbnn2, amh2), textBox1.Text, ee_name, jj, dsno);
            f1.Dispose();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (cnn == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Public entry point that builds the key itself. set_amh also appends decrypted ee_nae2
        /// rows to ee_nae on every call.
        /// </summary>
        public bool insert_suhap_db2(string dbsno,string haksno,string yundo,string nae,
            string title,string writerr, string jj)
        {
            set_amh();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            web_hamsu_ss.Form1 f1 = new web_hamsu_ss.Form1(1);
            string nn = amho_rj(nae, amh2);
            string cnn = f1.ss_insert_suhap(dbsno, haksno, yundo,
                nn, title, writerr, jj);
            f1.Dispose();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (cnn == "1")
            {
                return true;
            }
            return false;
        }

        //-----------회신 DB에 수정하기 (hwp 1 수정방식) ------------------
        private bool update_suhap_db()
        {
            // Updates the row keyed by ee_dbsno2 with the encrypted ee_dbnn2 and the current
            // title; true only when the answer is "1".
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            web_hamsu_ss.Form1 f1 = new web_hamsu_ss.Form1(1);
            string cnn = f1.ss_update_suhap_webdb(ee_dbsno2, ee_yundo,
                amho_rj(ee_dbnn2, amh2), textBox1.Text);
            f1.Dispose();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (cnn == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Public update that builds the key first and encrypts nn before sending.
        /// </summary>
        public bool update_suhap_db2(string haksno, string dbsno, string nn)
        {
            set_amh();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            web_hamsu_ss.Form1 f1 = new web_hamsu_ss.Form1(1);
            string nn2 = amho_rj(nn, amh2);
            string cnn = f1.ss_update_suhap_webdb2(haksno, dbsno, nn2);
            f1.Dispose();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (cnn == "1")
            {
                return true;
            }
            return false;
        }

        //--------chipmode(hwp db 방식) 확인 버튼(true ok, false cancel return)
        private void button1_Click(object sender, EventArgs e)
        {
            // The mode string alone picks the save path; other values make the button do nothing.
            if (ee_cchh_jj == "0") //hwp 방식 수정(기본)
            {
                okgogo();
            }
            else if (ee_cchh_jj == "1")//hwp 방식 완료(3)
            {
                okgogo2();
            }
        }
        //-----------------okgogo
        private void okgogo()
        {
            // Read back before the branch, so ee_dbnn2 is refreshed even when only a file is
            // saved.
            ee_dbnn2 = get_hwpnae();
            if (ee_chihap)
            {
                string file_name = "";
                if (ee_cchh_filename == "")
                {
                    ee_cchh_filename = "취합파일";
                }
                file_name = ee_cchh_filename;
                // Names longer than 100 characters are cut to their first 90; a 95-character name
                // is kept whole. A few characters not allowed in file names are then removed.
                if (file_name.Length > 100)
                {
                    file_name = file_name.Substring(0, 90);
                }
                file_name = fix_hwpfilename(file_name);
                string ss3 = save_file_dialoguebox_fix_64hangul(file_name, "*.hwp|*.hwp", "HWP파일로 저장하기");
                if (ss3 != "")
                {
                    // The file is written only when a path was chosen; a cancelled dialog gives
                    // "".
                    axHwpCtrl1.SaveAs(ss3, "HWP", "lock:FALSE");
                }
                axHwpCtrl1.Focus();
                return; //----한메화면 닫지 않고 지속하기------
            }

            // No rows means a first reply: it is inserted with mode "0", and setting DialogResult
            // closes the modal form.
            if (ee_nae.Count == 0)
            { //신규라
                insert_suhap_db("0");
                this.DialogResult = DialogResult.OK;
            }
            else if (ee_nae[0] != ee_dbnn2)
            { //수정
                // Changed content can be updated only in edit mode; otherwise the user is warned
                // and the form closes with Cancel.
                if (ee_editmode)
                {
                    update_suhap_db();
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    show_popup_message("글을 작성한 본인만이 수정할 수 있습니다.", kjuclass.Form1.image_selection.warning_white_48x48);
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            { //내가 같은 내용으로 수정하는 경우 => 변화가 없으니 그냥 닫고 끝냄
                // Content equal to the first row needs no server call.
                this.DialogResult = DialogResult.Cancel;
            }
        }

       //hwp 형식(세로제목, 옆으로 늘림)_수정(欠), 확인, hwp만들기(完)
        private void okgogo2()
        {
            if (ee_chihap)
            {
                string file_name = "";
                if (ee_cchh_filename == "")
                {
                    ee_cchh_filename = "취합파일";
                }
                file_name = ee_cchh_filename;
                if (file_name.Length > 100)
                {
                    file_name = file_name.Substring(0, 90);
                }
                file_name = fix_hwpfilename(file_name);
                string ss3 = save_file_dialoguebox_fix_64hangul(file_name, "*.hwp|*.hwp", "HWP파일로 저장하기");
                if (ss3 != "")
                {
                    axHwpCtrl1.SaveAs(ss3, "HWP", "lock:FALSE");
                }
                axHwpCtrl1.Focus();
                return; //----한메화면 닫지 않고 지속하기------
            }
            //---------------------------
            if (button1.Text.Contains("확"))
            {  //DB화일로 보관형식 변경
                // The branch follows button1's label: the designer text contains "확", while Load's
                // relabel replaces it with the HWP save text.
                bool is_change = false;
                ee_dbnn2 = get_hwp_db_nae2(out is_change);
                if (is_change)
                {
                    bool saved_ok = false;
                    // A new reply is inserted; an existing one goes through insert_suhap_db_dell
                    // with its key.
                    if (ee_cchh_new)
                    {
                        saved_ok = insert_suhap_db("1");
                    }
                    else
                    { //기존 내용 수정
                        saved_ok = insert_suhap_db_dell("1", my_db_sno);
                    }
                    // On failure the form stays open so the user can retry.
                    if (!saved_ok)
                    {
                        show_popup_message("저장하는 데 실패했습니다.", kjuclass.Form1.image_selection.warning_white_48x48);
                        return;
                    }
                    // A modal form closes only after this handler returns, so the broadcast below
                    // is still sent.
                    this.DialogResult = DialogResult.OK;
                    //방송하기
                    send_to_brodecast_udp_asc(udp_head2 + ee_dbsno);
                }
                else
                {
                    show_popup_message("변경한 내용이 없습니다.", kjuclass.Form1.image_selection.system_32x32);
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            { // hwp만들기
                // HWP-file branch, reached after Load's relabel; it saves a copy and keeps the
                // form open.
                string file_name = "";
                if (ee_cchh_filename == "")
                {
                    ee_cchh_filename = "취합파일";
                }
                file_name = ee_cchh_filename;
                if (file_name.Length > 100)
                {
                    file_name = file_name.Substring(0, 90);
                }
                file_name = fix_hwpfilename(file_name);
                string ss3 = save_file_dialoguebox_fix_64hangul(file_name, "*.hwp|*.hwp", "HWP파일로 저장하기");
                if (ss3 != "")
                {
                    axHwpCtrl1.SaveAs(ss3, "HWP", "lock:FALSE");
                }
                axHwpCtrl1.Focus(); 
            }
        }

        /// <summary>
        /// Builds the row to store: an untouched cell becomes ロ unless it holds this user's own
        /// value. With field_nae A, B, C and document A, X, C and no own row, the result is "ロムXムロ"
        /// with is_change true; with own row "AムQムC" and nothing edited, it is "AムロムC" with
        /// is_change false.
        /// </summary>
        private string get_hwp_db_nae2(out bool is_change)
        {
            string nae = "";
            is_change = false;
            string[] cco = my_nae.Split('ム');
            for (int ii = 0; ii < field_nae.Count; ii++)
            {
                string gtf = "#zw_" + ii.ToString();
                string nn = axHwpCtrl1.GetFieldText(gtf).ToString();
                if (field_nae[ii] == nn)
                {
                    // Keeping this user's own unchanged values means the replacement row still
                    // carries them.
                    if (my_nae == "" || nn != cco[ii]) nn = "ロ";
                }
                else
                {
                    is_change = true;
                }
                nae += nn + "ム";
            }
            if (nae != "")
            {
                nae = nae.Substring(0, nae.Length - 1);
            }
            return nae;
        }

        /// <summary>
        /// Joins the list with ム; ["a","b"] gives "aムb" and an empty list gives "".
        /// </summary>
        private string get_jj1_nae(List<string> nn)
        {
            string nae = "";
            for (int ii = 0; ii < nn.Count; ii++)
            {
                nae += nn[ii] + "ム";
            }
            if (nae != "")
            {
                nae = nae.Substring(0, nae.Length - 1);
            }
            return nae;
        }

        //----------저장용--diolgebox---------
        private string save_file_dialoguebox_fix_64hangul(string default_filename, string filter, string title)
        {
            // Returns the chosen path, or "" on cancel or when the dialog throws.
            string savename = "";
            string dir2 = System.Environment.CurrentDirectory;
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                if (title != "")
                {
                    sfd.Title = title;
                }
                if (filter != "")
                {
                    sfd.Filter = filter;
                }
                if (default_filename != "")
                {
                    sfd.FileName = default_filename;
                }
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    savename = sfd.FileName;
                }
                sfd.Dispose();
            }
            catch
            {
                MessageBox.Show("파일로 저장하는 데 실패했습니다! ");
            }
            finally
            {
                // The dialog can change the working directory, and the relative temp_ss path
                // depends on it, so it is put back.
                System.Environment.CurrentDirectory = dir2;
            }
            return savename;
        }

        //파일명에 쓸 수 없는 문자 삭제: < > : ?/ |
        private string fix_hwpfilename(string nn)
        {
            return nn.Replace("<", "").Replace(">", "").Replace(":", "").Replace("?", "")
                .Replace("/", "").Replace("|", "");
        }

        //---------------알림창---------------
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            // Shows a modal message with the given icon, positioned from the top-level window's
            // location and size.
            kjuclass.Form1 f1 = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소",
                kjuclass.Form1.poptext_aligion.most_center_text);
            f1.kju_margin_x = 20;
            f1.kju_image_view = true;
            f1.kju_image_size = new Size(40, 40);
            f1.kju_image = icon;
            f1.kju_Parent_location = this.TopLevelControl.Location;
            f1.kju_Parent_size = this.TopLevelControl.Size;
            f1.kju_X_move = -10;

            f1.ShowDialog();
            f1.Dispose();
        }

        //------------인쇄 또는 취소 버튼
        private void button2_Click(object sender, EventArgs e)
        {
            // In collection mode, or once Load has relabelled the button, this prints; only the
            // original cancel label closes the form with Cancel.
            if (ee_chihap)
            {
                axHwpCtrl1.PrintDocument();
                return;
            }
            if (button2.Text != "취소")
            {
                axHwpCtrl1.PrintDocument();
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        //제목창 색 바꾸기
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // The designer starts the title in gray; any change, including a title set by the
            // loaders, turns it black.
            textBox1.ForeColor = Color.Black;
        }

        //---------------암호 관련---------------
        private void set_amh()
        {
            // Builds amh2 by joining picked bibuk entries.
            string hd = bibuk[5] + bibuk[4] + bibuk[2] + bibuk[5] + bibuk[4] + bibuk[2] +
                bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10];
            amh2 = hd + bibuk[15] + bibuk[14] + bibuk[12] + bibuk[13] + bibuk[24] + bibuk[16];
            // Each call appends the decrypted ee_nae2 rows again. Mode "0" sorts them so entries
            // are placed in order.
            if (ee_nae2.Count > 0)
            {
                foreach (string nn in ee_nae2)
                {
                    ee_nae.Add(amho_rj_de(nn, amh2));
                }
                if (ee_cchh_jj == "0")
                {
                    ee_nae.Sort();
                }
            }
        }

        //암호화
        private string amho_rj(string nn, string pass)
        {
            // Empty text or key returns the input unchanged. The key is normalised to 16
            // characters and used twice as 32 ASCII bytes, giving a 256-bit Rijndael key with the
            // default 128-bit block. The IV is the same 16 bytes reversed, and the UTF-8
            // ciphertext is returned as Base64.
            if (nn == "" || pass == "") return nn;
            pass = conv_16string(pass);
            byte[] keyb = Encoding.ASCII.GetBytes(pass + pass);
            byte[] ivb = Encoding.ASCII.GetBytes(pass);
            Array.Reverse(ivb);

            RijndaelManaged rij = new RijndaelManaged();
            rij.Key = keyb;
            rij.IV = ivb;
            ICryptoTransform enc = rij.CreateEncryptor(rij.Key, rij.IV);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, enc, CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(cs);
            sw.Write(nn);
            sw.Close();
            cs.Close();
            ms.Close();
            rij.Clear();
            // MemoryStream.ToArray still returns the written bytes after Close.
            return Convert.ToBase64String(ms.ToArray());
        }

        //복호화
        private string amho_rj_de(string nn, string pass)
        {
            // Mirrors amho_rj with the same key and IV; bad Base64, a wrong key or bad padding all
            // end in the catch and give "".
            pass = conv_16string(pass);
            byte[] keyb = Encoding.ASCII.GetBytes(pass + pass);
            byte[] ivb = Encoding.ASCII.GetBytes(pass);
            Array.Reverse(ivb);
            try
            {
                RijndaelManaged rij = new RijndaelManaged();
                rij.Key = keyb;
                rij.IV = ivb;
                ICryptoTransform dec = rij.CreateDecryptor(rij.Key, rij.IV);
                MemoryStream ms = new MemoryStream(Convert.FromBase64String(nn));
                CryptoStream cs = new CryptoStream(ms, dec, CryptoStreamMode.Read);
                StreamReader sr = new StreamReader(cs);
                string plain = sr.ReadToEnd();
                sr.Close();
                cs.Close();
                ms.Close();
                rij.Clear();
                return plain;
            }
            catch
            {
                return "";
            }
        }

        //암호를 16자리로 맞추기
        private string conv_16string(string pass)
        {
            // Repeats the key's characters until 16 are gathered: "abc" gives "abcabcabcabcabca",
            // and a 20-character key is cut to its first 16.
            string nn = "";
            for (int ii = 0; ii < 16; ii++)
            {
                for (int j2 = 0; j2 < pass.Length; j2++)
                {
                    nn += pass[j2].ToString();
                    if (nn.Length == 16) return nn;
                }
            }
            return "1234567890123456";
        }

        //----------------------udp 메시지 송신-----------------
        #region 통신 관서

        private void start_udp_searve()
        {
            // The trailing underscore lets okgogo2 append the record key directly.
            udp_head2 = udp_head + "_" + ee_name +"_";
            // If the probe fails, the title shows the port notice, and sending is disabled as well
            // as listening.
            if (check_mycom_available_port(port))
            {
                portok = true;
            }
            else
            {
                portok = false;
                this.Text = this.Text + " ◆" + port.ToString() + "포트 연결 실패";
            }
            if (!portok)
            {
                use_udp_message = false;
                return;
            }
            try
            {
                // Binding to loopback means only programs on the same machine reach this listener,
                // and only one form can hold the port at a time.
                udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
                myDelegate = new ShowMessage(ShowMessageMethod);
                thread = new Thread(new ThreadStart(ReceiveMessage));
                // A background thread does not keep the process alive after the forms close.
                thread.IsBackground = true;
                thread.Start();
                udp_start = true;
            }
            catch
            {
                udp_start = false;
            }
        }

        /// <summary>
        /// Only a started listener is torn down; errors during teardown are swallowed so closing
        /// the form is not interrupted.
        /// </summary>
        private void stop_udp_searve()
        {
            if (udp_start)
            {
                try
                {
                    if (thread != null)
                    {
                        if (thread.IsAlive)
                        {
                            thread.Abort();
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    if (udpClient != null)
                    {
                        udpClient.Close();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Receive blocks until a datagram arrives. Non-empty data is decoded as UTF-16, matching
        /// the sender, and passed to the UI thread. The loop has no exit except an exception.
        /// </summary>
        private void ReceiveMessage()
        {
            while (true)
            {
                IPEndPoint ipendpoint = new IPEndPoint(IPAddress.Any, port);
                byte[] bytes = udpClient.Receive(ref ipendpoint);
                if (bytes.Length != 0)
                {
                    string text = System.Text.Encoding.Unicode.GetString(bytes);
                    this.Invoke(myDelegate, new Object[] { text });
                }
            }
        }

        /// <summary>
        /// Expects udp_head, the sender name and the record key separated by underscores; for a
        /// message like udp_head + "_A_77", a form named other than A with ee_dbsno 77 reloads. The
        /// sender also receives its own message, so the name check skips it.
        /// </summary>
        private void ShowMessageMethod(string message)
        {
            if (message == "") return;
            string[] mya = message.Split('_');
            if (mya[0] != udp_head || mya.Length < 3)
            {
                return;
            }
            else
            {
                if (mya[1] == ee_name) return;
                if (mya[2] == ee_dbsno)
                {
                    ee_cchh_autorefreshed = true;
                    refresh_munse(true);
                }
            }
        }

        private void receive_eco_ascy(string mess)
        {
        }

        /// <summary>
        /// Sends the UTF-16 text to the loopback default port, and to the spare port too when
        /// sand_spare is set. Socket errors are caught and ignored.
        /// </summary>
        private void send_to_brodecast_udp_asc(string send_message)
        {
            if (!use_udp_message) return;
            int port_s = port_default;
            string send_message2 = send_message;
            try
            {
                byte[] bytes = new byte[1024];
                IPEndPoint ipendpoint = new IPEndPoint(IPAddress.Loopback, port_s);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.EnableBroadcast = true;
                string message = send_message2;
                byte[] buffer = System.Text.Encoding.Unicode.GetBytes(message);
                socket.SendTo(buffer, ipendpoint);
                if (sand_spare)
                {
                    IPEndPoint ipendpoint2 = new IPEndPoint(IPAddress.Loopback, port_spare);
                    socket.SendTo(buffer, ipendpoint2);
                }
            }
            catch (SocketException ex)
            {
                ex.ToString();
            }
        }

        private void ReceiveAsync_Completed(object sender, SocketAsyncEventArgs e)
        {
            if (e.Buffer.Length == 0)
            {
                return;
            }
            string msgReceived = System.Text.Encoding.Unicode.GetString(e.Buffer);
            event_ecothred starm = new event_ecothred(receive_eco_ascy);
            this.Invoke(starm, new Object[] { msgReceived });
        }

        /// <summary>
        /// Returns true regardless of its argument.
        /// </summary>
        public bool set_use_udpmessanger(bool load_hakset)
        {
            return true;
        }

        //---포트 사용 유무 (true=포트 사용가능) ---
        public bool check_mycom_available_port(int portNum)
        {
            // Binding the port and closing it at once tests whether it is free. Another program
            // can still take it before start_udp_searve binds, which then ends in its catch with
            // udp_start false.
            UdpClient udpClient2 = null;
            bool check_ok = true;
            try
            {
                udpClient2 = new UdpClient(portNum);
            }
            catch
            {
                check_ok = false;
            }
            if (udpClient2 != null) udpClient2.Close();
            return check_ok;
        }

        #endregion

        /// <summary>
        /// Same save-to-file steps as the HWP branches of okgogo and okgogo2; the designer creates
        /// this button hidden.
        /// </summary>
        private void button_hwp_Click(object sender, EventArgs e)
        {
            string file_name = "";
            if (ee_cchh_filename == "")
            {
                ee_cchh_filename = "취합파일";
            }
            file_name = ee_cchh_filename;
            if (file_name.Length > 100)
            {
                file_name = file_name.Substring(0, 90);
            }
            file_name = fix_hwpfilename(file_name);
            string ss3 = save_file_dialoguebox_fix_64hangul(file_name, "*.hwp|*.hwp", "HWP파일로 저장하기");
            if (ss3 != "")
            {
                axHwpCtrl1.SaveAs(ss3, "HWP", "lock:FALSE");
            }
            axHwpCtrl1.Focus();
        }
    }
}
