/*
 * Shows the lessons of one subject's progress table from an Access database in the upper grid and
 * lets the user copy checked columns of a chosen lesson into the single editable row of the lower
 * grid. The caller fills the Ee_ properties before showing the form. pop_sj_Load then restores the
 * saved window placement, picks the database, fills both grids and relabels the form. The context
 * menu copies values into the lower row and can compute Ee_wnae and Ee_sno2 through set_sj. The OK
 * button, a double-click, or a "Yes" when closing runs okclock, which writes the lower row back
 * into the ee_ fields and sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using Microsoft.Win32;
using dravalio.schoolmaster.kjuclass;

namespace haksa_com1
{
    public partial class pop_sj : Form
    {
        /// <summary>
        /// ConStr stays empty until pop_sj_Load picks one of the two database strings, so load_db
        /// and set_sj only work after Load has run.
        /// </summary>
        string ConStr = "", ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb", ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
        /// <summary>
        /// The ee_ fields serve as both input and output. The caller sets them through the
        /// properties before showing the form, okclock overwrites the nine lesson fields from the
        /// lower grid, and set_sj overwrites ee_wnae and ee_sno2.
        /// </summary>
        string ee_nn = "", ee_hh = "", ee_wssub = "", ee_wnae = "", ee_sno2 = "", ee_jj = "";
        string ee_dan = "", ee_nae = "", ee_jujae = "", ee_bigo = "", ee_haldong = "";
        string ee_page = "", ee_page2 = "", ee_sungchi = "", ee_jun = "";
        /// <summary>
        /// ee_changche switches the column layout in set_form. ee_jundam makes load_db take the
        /// table name from ee_nn through get_jundam_tablename.
        /// </summary>
        bool ee_changche, ee_jundam;
        /// <summary>
        /// Set by the context menu once a row has been copied into the lower grid, and cleared by
        /// both buttons. While it is true, closing the form asks whether to apply the changes.
        /// </summary>
        bool select_nae = false;
        /// <summary>
        /// tt is the table that load_db queries and set_sj reuses. tt2 is the first character of
        /// ee_nn, used as the ayoung filter and embedded in ee_wnae. ayear caches the ini value so
        /// get_changche_y reads the file at most once.
        /// </summary>
        string tt = "", tt2 = "", ayear = "";

        /// <summary>
        /// Per-user registry key holding the saved position, size and maximized flag of this form.
        /// </summary>
        string RegSetting = @"Software\BelbeVel\SchoolMaster\2012\pop_sjselect2";
        const string RegRoot = @"Software\BelbeVel\SchoolMaster\2012";

        public pop_sj()
        {
            InitializeComponent();
            // The icon file is opened relative to the current working directory, so a missing file
            // makes the constructor throw.
            this.Icon = new Icon(@"smico6.i");
        }

        /// <summary>
        /// These are plain pass-through properties with no validation; the caller sets them before
        /// ShowDialog and reads them back after OK.
        /// </summary>
        public string Ee_nn
        {
            get { return ee_nn; }
            set { ee_nn = value; }
        }

        public string Ee_hh
        {
            get { return ee_hh; }
            set { ee_hh = value; }
        }

        public string Ee_wssub
        {
            get { return ee_wssub; }
            set { ee_wssub = value; }
        }

        public string Ee_wnae
        {
            get { return ee_wnae; }
            set { ee_wnae = value; }
        }

        public string Ee_sno2
        {
            get { return ee_sno2; }
            set { ee_sno2 = value; }
        }

        public bool Ee_changche
        {
            get { return ee_changche; }
            set { ee_changche = value; }
        }

        public string Ee_jj
        {
            get { return ee_jj; }
            set { ee_jj = value; }
        }

        public string Ee_dan
        {
            get { return ee_dan; }
            set { ee_dan = value; }
        }

        public string Ee_nae
        {
            get { return ee_nae; }
            set { ee_nae = value; }
        }

        public string Ee_jujae
        {
            get { return ee_jujae; }
            set { ee_jujae = value; }
        }

        public string Ee_bigo
        {
            get { return ee_bigo; }
            set { ee_bigo = value; }
        }

        public string Ee_haldong
        {
            get { return ee_haldong; }
            set { ee_haldong = value; }
        }

        public string Ee_page
        {
            get { return ee_page; }
            set { ee_page = value; }
        }

        public string Ee_page2
        {
            get { return ee_page2; }
            set { ee_page2 = value; }
        }

        public string Ee_sungchi
        {
            get { return ee_sungchi; }
            set { ee_sungchi = value; }
        }

        public string Ee_jun
        {
            get { return ee_jun; }
            set { ee_jun = value; }
        }

        public bool Ee_jundam
        {
            get { return ee_jundam; }
            set { ee_jundam = value; }
        }

        /// <summary>
        /// The order matters. ConStr must be set before load_db, and load_sjnae must add the lower
        /// row before anything indexes row 0. set_jj runs last so its labels replace the designer
        /// text.
        /// </summary>
        private void pop_sj_Load(object sender, EventArgs e)
        {
            load_regi();

            // For example, ee_hh "1" selects sj1.mdb; any other value, including an empty string,
            // selects sj2.mdb.
            if (ee_hh == "1") { ConStr = ConStr1; }
            else { ConStr = ConStr2; }

            load_db();

            load_sjnae();

            set_form();

            set_jj();
        }

        /// <summary>
        /// When ee_jj is "1" only captions and messages change; selecting and applying work the
        /// same way.
        /// </summary>
        private void set_jj()
        {
            if (ee_jj == "1")
            {
                this.Text = "불러올 차시를 선택하세요.";
                this.행사진도로적용ToolStripMenuItem.Text = "진도 내용 불러오기";
                this.label2.Text = "< 불러올 진도 내용 >";
                this.button1.Text = "불러오기";
            }
        }

        private void load_sjnae()
        {
            // This adds exactly one row, whose cells are in Column13 to Column21 order. okclock
            // and the menu handler both address row 0, so they depend on this row existing.
            this.dataGridView2.Rows.Add(ee_dan, ee_nae, ee_jujae, ee_bigo, ee_page, ee_page2, ee_sungchi, ee_jun, ee_haldong);
            this.dataGridView2.ClearSelection();
        }

        private void set_form()
        {
            // For changche data, the page columns in both grids are relabelled and the lower one
            // becomes read-only. The hidden activity columns Column7 and Column21 are also shown.
            if (ee_changche)
            {
                Column9.HeaderText = Column17.HeaderText = "영역";
                Column9.ReadOnly = Column17.ReadOnly = true;
                Column7.Visible = Column21.Visible = true;
            }
        }

        private void pop_sj_Shown(object sender, EventArgs e)
        {
            // Leaves no row selected at first, so the menu handler's empty-selection check forces
            // the user to pick a row.
            dataGridView1.ClearSelection();
        }

        private void pop_sj_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes applies the lower row through okclock and lets the form close. No closes without
            // applying. Cancel keeps the form open and also skips save_regi.
            if (select_nae)
            {
                Form1 f = new Form1(3, true, "변경된 사항을 행사내용에 적용할까요?  ", "예", "아니오", "취소", Form1.poptext_aligion.text_center_center) { kju_margin_x = 20, kju_image_view = true, kju_image_size = new System.Drawing.Size(40, 40), kju_image = Form1.image_selection.Info, kju_Parent_location = this.TopLevelControl.Location, kju_Parent_size = this.TopLevelControl.Size, kju_X_move = -10 };

                DialogResult dialogResult = f.ShowDialog();

                if (dialogResult == DialogResult.Yes)
                {
                    okclock();
                    select_nae = false;
                }
                else if (dialogResult == DialogResult.No)
                {
                    select_nae = false;
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    f.Dispose();
                    return;
                }

                f.Dispose();
            }

            // Reached on every close that is not cancelled, so the window placement is saved
            // whether or not anything was applied.
            save_regi();
        }

        private void load_db()
        {
            OleDbConnection conn2 = new OleDbConnection(ConStr);
            conn2.Open();

            OleDbConnection yt = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            yt.Open();

            // ee_nn must be non-empty, because indexing character 0 of an empty string throws. For
            // example, an ee_nn starting with "슬" gives tt "통" and tt2 "슬".
            tt = tt2 = ee_nn[0].ToString();
            // 통합교과이면...
            if (tt == "바" || tt == "슬" || tt == "즐")
            {
                tt2 = tt;
                tt = "통";
            }

            // 분단
            if (ee_jundam)
            {
                // For example, ee_nn "국-3-1" gives the table name "3국_1", while tt2 stays "국".
                tt = get_jundam_tablename(ee_nn);
                tt2 = ee_nn[0].ToString();
            }

            // The column order of this SELECT is what the rdr[n] indexes in the read loop rely on.
            // Without a filter, the whole table is read in sno order.
            string selectnn2 = "Select sno, sdan, ssub, sno2, sp_i, sp1, sp_t, stjun, ayoung, sgno, sgs, sgt, sp3, sjun From " + tt + " order by sno";
            string selectParam = null;

            if (!ee_jundam)
            {
                // 창체
                if (ee_nn.Contains("창체"))
                {
                    // Creative-activity rows all live in table 창 and are filtered by sgs, which
                    // must equal the activity name derived from ee_nn's first character.
                    tt = "창";
                    string chayoung = get_changche_y(ee_nn[0].ToString());
                    selectnn2 = "Select sno, sdan, ssub, sno2, sp_i, sp1, sp_t, stjun, ayoung, sgno, sgs, sgt, sp3, sjun From 창 where sgs = ? order by sno";
                    selectParam = chayoung;
                }
                else
                {
                    if (tt == "통")
                    {
                        // Table 통 holds all three integrated subjects, so the rows are narrowed by
                        // ayoung equal to the subject's first character.
                        selectnn2 = "Select sno, sdan, ssub, sno2, sp_i, sp1, sp_t, stjun, ayoung, sgno, sgs, sgt, sp3, sjun From " + tt + " where ayoung = ? order by sno";
                        selectParam = tt2;
                    }
                }
            }

            OleDbCommand cmd2 = new OleDbCommand(selectnn2, conn2);
            if (selectParam != null)
            {
                // OleDb binds parameters by position (the ? marker), so the name given here is not
                // used for matching.
                cmd2.Parameters.AddWithValue("@p1", selectParam);
            }
            OleDbDataReader rdr;
            rdr = cmd2.ExecuteReader();

            while (rdr.Read())
            {
                // rdr[9] is sgno, converted here into a date label. The remaining fields are
                // passed in grid column order, so sno (rdr[0]) goes to the hidden Column8 and
                // sgs/sgt go to the page columns.
                string mmdd = mmddcc(rdr[9].ToString(), yt);
                this.dataGridView1.Rows.Add(mmdd, rdr[1].ToString(), rdr[2].ToString(), rdr[3].ToString(), rdr[4].ToString(), rdr[5].ToString(), rdr[6].ToString(), rdr[7].ToString(), rdr[8].ToString(), rdr[0].ToString(), rdr[10].ToString(), rdr[11].ToString(), rdr[12].ToString(), rdr[13].ToString());
            }
            rdr.Close();
            conn2.Close();

            yt.Close();

            // Colouring runs after all rows exist, because it walks dataGridView1.Rows.
            set_backcolor();
        }

        /// <summary>
        /// An empty sgno, or one with no year_table row, returns "". When several rows match, the
        /// last one read wins. For example, adate "3/5", aday "월" and achasi "0,2" give
        /// "3/5(월)-1,3".
        /// </summary>
        private string mmddcc(string sgno, OleDbConnection Conny)
        {
            string nn = "";
            if(sgno != "")
            {
                // 날짜 읽어오기
                OleDbCommand cmd2 = new OleDbCommand("Select adate, aday, achasi From year_table where anow = ?", Conny);
                cmd2.Parameters.AddWithValue("@anow", sgno);
                OleDbDataReader rdr = cmd2.ExecuteReader();

                while (rdr.Read())
                {
                    nn = rdr[0].ToString() + "(" + rdr[1].ToString() + ")-" + fix_chasi_p1(rdr[2].ToString());
                }
                rdr.Close();
            }
            return nn;
        }

        /// <summary>
        /// Each comma-separated period number is shifted up by one, e.g. "0,2" becomes "1,3". An
        /// empty or non-numeric piece, such as the middle of "0,,2", makes int.Parse throw.
        /// </summary>
        private string fix_chasi_p1(string cc)
        {
            if(cc == "") { return ""; }
            string nn = "";
            string[] b1 = cc.Split(new char[] { ',' });
            foreach(string bb in b1)
            {
                int ii = int.Parse(bb);
                ii++;
                nn += ii.ToString() + ",";
            }
            return nn.TrimEnd(new char[] { ',' });
        }

        private void set_backcolor()
        {
            for(int i=0; i<dataGridView1.Rows.Count; i++)
            {
                // 교과 배당된 시차
                if (dataGridView1["Column5", i].FormattedValue.ToString() != "")
                {
                    // Rows with sp_i set are coloured Gold and rows with sp1 "g" PaleGreen. The
                    // menu handler only offers its delete/keep prompt for rows that get neither
                    // colour.
                    this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Gold;
                }
                else if (dataGridView1["Column6", i].FormattedValue.ToString() == "g")
                {
                    this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.PaleGreen;
                }
            }
        }

        private string get_changche_y(string nn)
        {
            // ayear values "1" to "4" give the combined activity name; any other value, including
            // a missing one, gives "자율활동".
            if (nn == "자")
            {
                if(ayear == "")
                {
                    ayear = dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                }

                if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
                {
                    return "자율⋅자치활동";
                }
                return "자율활동";
            }
            if (nn == "동")
            {
                return "동아리활동";
            }
            if (nn == "봉")
            {
                return "봉사활동";
            }
            if (nn == "진")
            {
                return "진로활동";
            }
            if (nn == "안")
            {
                return "안전한생활";
            }
            // Any unrecognized first character falls back to the same name as the default 자 case.
            return "자율활동";
        }

        private string get_jundam_tablename(string nn)
        {
            // The input needs at least three dash-separated parts; otherwise the whole string is
            // used as the table name unchanged.
            string[] s = nn.Split(new char[] { '-' });
            if (s.Length >= 3)
            {
                return s[1] + s[0][0].ToString() + "_" + s[2];
            }
            return nn;
        }

        private void save_regi()
        {
            // Skipped while minimized so that a minimized window's placement does not overwrite
            // the stored values.
            if (this.WindowState == FormWindowState.Minimized) { return; }

            // Any registry failure is swallowed; losing the saved placement is treated as
            // harmless.
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(RegSetting, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(RegSetting);
                }

                int posx = 10, posy = 10;
                try
                {
                    posx = this.Location.X;
                    posy = this.Location.Y;
                }
                catch
                {
                    posx = 10; posy = 10;
                }
                key.SetValue("positionX", posx, RegistryValueKind.DWord);
                key.SetValue("positionY", posy, RegistryValueKind.DWord);
                key.SetValue("sizeX", this.Size.Width, RegistryValueKind.DWord);
                key.SetValue("sizeY", this.Size.Height, RegistryValueKind.DWord);

                if (this.WindowState == FormWindowState.Maximized)
                {
                    key.SetValue("max", 1, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue("max", 0, RegistryValueKind.DWord);
                }
                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the placement only if the key exists. Each block has its own try, so a missing
        /// value (a null GetValue makes ToString throw) only skips that part.
        /// </summary>
        private void load_regi()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(RegSetting);

            if (key != null)
            {
                int xmx = Screen.PrimaryScreen.Bounds.Width;
                int ymx = Screen.PrimaryScreen.Bounds.Height;
                try
                {
                    int posx = 10, posy = 10;
                    string px = key.GetValue("positionX").ToString();
                    string py = key.GetValue("positionY").ToString();
                    // Stored strings of five or more characters are ignored and the default 10,10
                    // is used; for example, "-32000" has six characters.
                    if (px.Length < 5 && py.Length < 5)
                    {
                        posx = int.Parse(px);
                        posy = int.Parse(py);
                    }

                    // The position is applied only when it is less than the primary screen's width
                    // and height; otherwise the form centres on its parent.
                    if (posx < xmx && posy < ymx)
                    {
                        this.StartPosition = FormStartPosition.Manual; this.Location = new Point(posx, posy);
                    }
                    else { this.StartPosition = FormStartPosition.CenterParent; }
                }
                catch
                {
                }

                try
                {
                    string px = key.GetValue("sizeX").ToString();
                    string py = key.GetValue("sizeY").ToString();
                    int sizex = this.Width, sizey = this.Height;
                    if (px.Length < 5 && py.Length < 5)
                    {
                        sizex = int.Parse(px);
                        sizey = int.Parse(py);
                    }

                    // The size must be smaller than the primary screen and larger than 100 in both
                    // directions, so a corrupted tiny or huge size is ignored.
                    if ((sizex < xmx && sizey < ymx) && (sizex > 100 && sizey > 100))
                    {
                        this.Size = new Size(sizex, sizey);
                    }
                }
                catch
                {
                }

                try
                {
                    // The cast works because save_regi writes "max" as a DWord, which comes back
                    // as an int.
                    if ((int)key.GetValue("max") == 1)
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }
                catch
                {
                }

                key.Close();
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Applies the lower row as it currently stands, not the double-clicked row; copying
            // happens only through the context menu.
            okclock();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            okclock();
            // Setting DialogResult in okclock closes the modal form only after this handler
            // returns. Clearing the flag here therefore stops FormClosing from asking again.
            select_nae = false;
        }

        private void okclock()
        {
            ee_dan = this.dataGridView2["Column13", 0].FormattedValue.ToString();
            ee_nae = this.dataGridView2["Column14", 0].FormattedValue.ToString();
            ee_jujae = this.dataGridView2["Column15", 0].FormattedValue.ToString();
            ee_bigo = this.dataGridView2["Column16", 0].FormattedValue.ToString();
            ee_page = this.dataGridView2["Column17", 0].FormattedValue.ToString();
            ee_page2 = this.dataGridView2["Column18", 0].FormattedValue.ToString();
            ee_sungchi = this.dataGridView2["Column19", 0].FormattedValue.ToString();
            ee_jun = this.dataGridView2["Column20", 0].FormattedValue.ToString();
            ee_haldong = this.dataGridView2["Column21", 0].FormattedValue.ToString();

            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Looks up the row with the given sno2 in table tt and uses only the first match. It
        /// builds ee_wnae from ee_hh, tt2, twelve fields joined by "の", and that row's sno. For
        /// example, ee_hh "1", tt "국" and sno2 "15" give ee_sno2 "1レ국レ15".
        /// </summary>
        private void set_sj(string sno2)
        {
            string k = ""; // 이전 차시 시작
            OleDbConnection conn2 = new OleDbConnection(ConStr);
            conn2.Open();

            // 다음 차시 명령어
            OleDbCommand cmd2 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3, h, sno  From " + tt + " Where sno2 = " + sno2, conn2);
            OleDbDataReader rdr;
            rdr = cmd2.ExecuteReader();

            while (rdr.Read())
            {
                k = rdr[12].ToString();
                ee_wnae = ee_hh + "よ" + tt2 + "よ" + rdr[0].ToString() + "の" + rdr[1].ToString() + "の" + rdr[2].ToString() + "の" + rdr[3].ToString() + "の" + rdr[4].ToString() + "の" + rdr[5].ToString() + "の" + rdr[6].ToString() + "の" + rdr[7].ToString() + "の" + rdr[8].ToString() + "の" + rdr[9].ToString() + "の" + rdr[10].ToString() + "の" + rdr[11].ToString() + "よ" + k + "よ";
                ee_sno2 = ee_hh + "レ" + tt + "レ" + sno2;
                break;
            }
            rdr.Close();

            // When the lesson's sno is "1", only a closing "よ" is appended. Otherwise the unit and
            // content of the nearest earlier row (the highest sno below it) are appended.
            if (k == "1")
            {
                ee_wnae += "よ";
            }
            else
            {
                // 이전 차시 명령어
                OleDbCommand cmd3 = new OleDbCommand("Select sdan, ssub From " + tt + " Where sno < " + k + " order by sno desc", conn2);
                rdr = cmd3.ExecuteReader();

                while (rdr.Read())
                {
                    ee_wnae = ee_wnae + rdr[0].ToString() + "よ" + rdr[1].ToString();
                    break;
                }
                rdr.Close();
            }

            conn2.Close();

            if (tt == "창")
            {
                // For table 창, ee_wnae is returned empty while ee_sno2 keeps the value built
                // above.
                ee_wnae = "";
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            select_nae = false;
            // select_nae is cleared before DialogResult closes the form, so Cancel closes without
            // the apply prompt.
            this.DialogResult = DialogResult.Cancel;
        }

        private void show_popup_message(string aa, Form1.image_selection icon)
        {
            // A one-button informational popup built with Form1; it blocks until the user closes
            // it.
            Form1 f = new Form1(1, true, aa, "확 인", "아니오", "취소", Form1.poptext_aligion.text_center_center) { kju_margin_x = 20, kju_image_view = true, kju_image_size = new System.Drawing.Size(40, 40), kju_image = icon, kju_Parent_location = this.Location, kju_Parent_size = this.Size, kju_X_move = -10 };

            f.ShowDialog();

            f.Dispose();
        }

        /// <summary>
        /// Checks that a row is selected, copies each checked column of that row into the lower
        /// grid, and always copies the activity column. For unassigned lessons it then asks whether
        /// to delete or keep the lesson.
        /// </summary>
        private void 행사진도로적용ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count == 0)
            {
                if (ee_jj == "1")
                {
                    show_popup_message("불러올 차시를 선택하시기 바랍니다.", Form1.image_selection.warning);
                }
                else
                {
                    show_popup_message("행사의 학습주제로 적용시킬 항목을 선택하시기 바랍니다.", Form1.image_selection.warning);
                }
                return;
            }

            // With FullRowSelect and MultiSelect off, the first selected cell belongs to the one
            // selected row.
            int rt = dataGridView1.SelectedCells[0].RowIndex;

            if (rt < 0)
            {
                if (ee_jj == "1")
                {
                    show_popup_message("불러올 차시를 선택하시기 바랍니다.", Form1.image_selection.warning);
                }
                else
                {
                    show_popup_message("행사의 학습주제로 적용시킬 항목을 선택하시기 바랍니다.", Form1.image_selection.warning);
                }
                return;
            }

            // Set before copying, so closing the form after this point asks whether to apply the
            // copied values.
            select_nae = true;

            if (this.checkBox_dan.Checked)
            {
                this.dataGridView2["Column13", 0].Value = this.dataGridView1["Column2", rt].FormattedValue.ToString();
            }

            if (this.checkBox_nae.Checked)
            {
                string col = this.dataGridView1["Column3", rt].FormattedValue.ToString();
                this.dataGridView2["Column14", 0].Value = col;
            }

            if (this.checkBox_jujaea.Checked)
            {
                this.dataGridView2["Column15", 0].Value = this.dataGridView1["Column_spt", rt].FormattedValue.ToString();
            }

            if (this.checkBox_bigo.Checked)
            {
                this.dataGridView2["Column16", 0].Value = this.dataGridView1["Column_bigo", rt].FormattedValue.ToString();
            }

            if (this.checkBox_page.Checked)
            {
                this.dataGridView2["Column17", 0].Value = this.dataGridView1["Column9", rt].FormattedValue.ToString();
            }

            if (this.checkBox_page2.Checked)
            {
                this.dataGridView2["Column18", 0].Value = this.dataGridView1["Column10", rt].FormattedValue.ToString();
            }

            if (this.checkBox_sungchi.Checked)
            {
                this.dataGridView2["Column19", 0].Value = this.dataGridView1["Column11", rt].FormattedValue.ToString();
            }

            if (this.checkBox_junbimul.Checked)
            {
                this.dataGridView2["Column20", 0].Value = this.dataGridView1["Column12", rt].FormattedValue.ToString();
            }

            this.dataGridView2["Column21", 0].Value = this.dataGridView1["Column7", rt].FormattedValue.ToString();

            // 다음 차시 불러오기
            string sno2 = this.dataGridView1["Column4", rt].FormattedValue.ToString();
            string sp_i = this.dataGridView1["Column5", rt].FormattedValue.ToString();
            string sp1 = this.dataGridView1["Column6", rt].FormattedValue.ToString();
            // Only lessons without an assignment mark (sp_i empty and sp1 not "g") reach the
            // delete/keep/cancel prompt.
            if (sp_i == "" && sp1 != "g")
            {
                Form1 f = new Form1(2, true, "《 " + ee_nn + " 》진도표에서 선택한 차시를 삭제할까요?  보존할까요?", "삭제", "보존", "취소", Form1.poptext_aligion.text_center_center) { kju_margin_x = 20, kju_image_view = true, kju_image_size = new System.Drawing.Size(40, 40), kju_image = Form1.image_selection.Info, kju_Parent_location = this.Location, kju_Parent_size = this.Size, kju_X_move = -10 };

                DialogResult dialogResult = f.ShowDialog();

                if (dialogResult == DialogResult.Yes)
                {
                    string yynn = "";
                    // When a later continuation row exists, set_sj uses that row's sno2 (the part
                    // of yynn before "レ") instead of the selected row's.
                    if(check_is_conchasi(out yynn))
                    {
                        string[] ss = yynn.Split(new char[] { 'レ' });
                        set_sj(ss[0]);
                    }
                    else
                    {
                        set_sj(sno2);
                    }

                }
                else if (dialogResult == DialogResult.No)
                {
                    // 아무 일도 없게...
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }

                f.Dispose();
            }
        }

        private void dataGridView1_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Opens the menu slightly right of and above the cursor after either mouse button
                // is released over any data cell; header cells (index -1) are excluded.
                Point v = new Point(Control.MousePosition.X + 7, Control.MousePosition.Y - 10);
                this.contextMenuStrip1.Show(v);
            }
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            // Hides the menu on scroll so it does not stay next to a row that has moved.
            this.contextMenuStrip1.Hide();
        }

        /// <summary>
        /// Returns false with an empty ynn when nothing is selected or the library returns "0" for
        /// the row's content. Otherwise it scans every later row for one with the same unit whose
        /// get_continue_nae result equals the first "ロ"-separated part.
        /// </summary>
        private bool check_is_conchasi(out string ynn)
        {
            ynn = "";
            if (dataGridView1.SelectedRows.Count == 0) { return false; }

            int rt = dataGridView1.SelectedCells[0].RowIndex;

            if (rt < 0) { return false; }

            string scdan = dataGridView1["Column2", rt].FormattedValue.ToString();//단원 구분
            string scnae = dataGridView1["Column3", rt].FormattedValue.ToString();//내용 구분
            string knn = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae_chasi(scnae);

            if (knn == "0") { return false; }

            string[] knn2 = knn.Split(new char[] { 'ロ' });

            bool bb = false;

            int qrt = rt + 1;

            if(dataGridView1.Rows.Count > qrt)
            {
                // The loop does not stop at the first hit, so when several rows match, the last
                // one sets ynn as that row's sno2, "レ", and its content.
                for (int q = qrt; q < dataGridView1.Rows.Count; q++)
                {
                    string scnae2 = dataGridView1["Column3", q].FormattedValue.ToString();
                    if (dataGridView1["Column2", q].FormattedValue.ToString() == scdan && dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(scnae2) == knn2[0])
                    {
                        ynn = dataGridView1["Column4", q].FormattedValue.ToString() + "レ" + scnae2;
                        bb = true;
                    }
                }
            }
            

            return bb;
        }
    }
}
