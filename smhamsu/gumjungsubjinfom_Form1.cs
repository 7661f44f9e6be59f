/*
 * Shows a dialog comparing two sets of approved-textbook choices side by side: the one from
 * `Ee_hak` in the left grid and the one from `Ee_my` in the right grid. On Load, `set_gaein` may
 * first relabel the form. Then `Ee_year` picks the loader: "0" runs `load_nae_jundam`, which works
 * per grade, and anything else runs `load_nae`, which works for one grade band. Rows whose left
 * and right text differ are painted pink and set `diff`. If nothing differs, `Shown` closes the
 * form with Cancel. Otherwise button1 returns OK and button2 returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

using dravalio.schoolmaster.g_siilsu_get;
using Microsoft.Win32;
using System.Management;
using dravalio.schoolmaster.kju_zip_class;

using dravalio.schoolmaster.sm_gong_hamsu;


namespace dravalio.schoolmaster.smhamsu
{
    public class gumjungsubjinfom_Form1 : Form
    {
        /// <summary>
        /// Each string holds one character per subject slot, matched against `anum` in `subjlist`.
        /// When `Ee_year` is "0" they instead hold '_'-separated parts, one per grade.
        /// </summary>
        string ee_my = "", ee_hak = "", ee_year = "";

        /// <summary>
        /// Set only by `load_nae_jundam`: part 0 is grade 3, part 1 is grade 4, and so on, because
        /// `get_nae_jundam` indexes with grade minus 3.
        /// </summary>
        string[] jundam_my, jundam_hak;
        /// <summary>
        /// Becomes true once any row pair differs; `Shown` reads it to decide whether the dialog
        /// needs to stay open.
        /// </summary>
        bool diff = false;

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private Button button1;
        private Button button2;
        private Label label1;
        private Label label2;
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Column1;

        public gumjungsubjinfom_Form1()
        {
            InitializeComponent();
        }

        public string Ee_my
        {
            get { return ee_my; }
            set { ee_my = value; }
        }

        public string Ee_hak
        {
            get { return ee_hak; }
            set { ee_hak = value; }
        }

        public string Ee_year
        {
            get { return ee_year; }
            set { ee_year = value; }
        }

        /// <summary>
        /// `set_gaein` runs before loading so that only the texts change; the grids and comparison
        /// are the same either way.
        /// </summary>
        private void gumjungsubjinfom_Form1_Load(object sender, EventArgs e)
        {
            set_gaein();

            if (ee_year == "0")
                load_nae_jundam();
            else
                load_nae();
        }

        private void load_nae()
        {
            // Every `Ee_year` other than "5" or "6" queries the "34" band, including values
            // outside 3 to 6.
            string xyear = "34";
            if (ee_year == "5" || ee_year == "6") xyear = "56";

            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=schooldata.mdb");
            conn.Open();

            OleDbCommand comm = new OleDbCommand("Select subj, chulpansa, anum From subjlist Where ayear = '" + xyear + "' order by ano", conn);
            OleDbDataReader dr = comm.ExecuteReader();

            while (dr.Read())
            {
                // The same database row is tested against both settings. Each grid gets a row only
                // when its own setting picks that textbook, so the two grids can end up with
                // different row counts.
                string resultt = get_nae(xyear, dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), false);
                if (resultt != "")
                    dataGridView1.Rows.Add(new object[] { resultt });

                resultt = get_nae(xyear, dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), true);
                if (resultt != "")
                    dataGridView2.Rows.Add(new object[] { resultt });
            }
            dr.Close();
            conn.Close();

            // Rows are paired by index, not by subject. When the right grid has fewer rows, the
            // exception is swallowed and the leftover left rows stay uncoloured.
            for (int x = 0; x < dataGridView1.Rows.Count; x++)
            {
                try
                {
                    if (dataGridView1["Column1", x].FormattedValue.ToString() != dataGridView2["dataGridViewTextBoxColumn1", x].FormattedValue.ToString())
                    {
                        dataGridView1.Rows[x].DefaultCellStyle.BackColor = dataGridView2.Rows[x].DefaultCellStyle.BackColor = Color.Pink;
                        diff = true;
                    }
                }
                catch { }
            }

            dataGridView1.ClearSelection();
            dataGridView2.ClearSelection();
        }

        private void load_nae_jundam()
        {
            // For example, `Ee_my` "1234567_21..." gives part 0 "1234567" for grade 3 and part 1
            // "21..." for grade 4.
            jundam_my = ee_my.Split('_');
            jundam_hak = ee_hak.Split('_');

            g_siilsu_get.Form1 g_siilsuget_f = new g_siilsu_get.Form1(1);
            List<string> aal = g_siilsuget_f.jundam_subj_list("");

            List<string> aal2 = new List<string>(aal.Count); //중복 제거용

            foreach (string aa in aal)
            {
                // Only the text before the first '-' is kept, deduplicated, then sorted. The
                // matching below expects that prefix to be a grade digit followed by a subject
                // name.
                string[] aa2 = aa.Split('-');
                if (aal2.Contains(aa2[0]) == false) aal2.Add(aa2[0]);
            }
            aal2.Sort();

            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=schooldata.mdb");
            conn.Open();

            foreach (string subjj in aal2)
            {
                string resultt = "", resultt2 = "";

                // The whole table is re-read for every key. Each `ayear` must have at least two
                // characters, since both its first and second characters are read.
                OleDbCommand comm = new OleDbCommand("Select subj, chulpansa, anum, ayear From subjlist order by ano", conn);
                OleDbDataReader dr = comm.ExecuteReader();

                while (dr.Read())
                {
                    string ayear = dr[3].ToString();
                    string subj = dr[0].ToString();

                    if (subj != "")
                    {
                        // A row with `ayear` "34" and subject S matches key "3S" through its first
                        // character or "4S" through its second. The matched digit becomes the
                        // grade passed on.
                        string ayearr = ayear[0].ToString() + subj, ayearr2 = ayear[1].ToString() + subj;
                        if (ayearr == subjj)
                        {
                            string resulttt = get_nae_jundam(ayear[0].ToString(), ayear, subj, dr[1].ToString(), dr[2].ToString(), false);
                            // Only the first non-empty result per side is kept, so later rows
                            // cannot replace an earlier match.
                            if (resultt == "" && resulttt != "") resultt = resulttt;

                            resulttt = get_nae_jundam(ayear[0].ToString(), ayear, subj, dr[1].ToString(), dr[2].ToString(), true);
                            if (resultt2 == "" && resulttt != "") resultt2 = resulttt;
                        }
                        else if (ayearr2 == subjj)
                        {
                            string resulttt = get_nae_jundam(ayear[1].ToString(), ayear, subj, dr[1].ToString(), dr[2].ToString(), false);
                            if (resultt == "" && resulttt != "") resultt = resulttt;

                            resulttt = get_nae_jundam(ayear[1].ToString(), ayear, subj, dr[1].ToString(), dr[2].ToString(), true);
                            if (resultt2 == "" && resulttt != "") resultt2 = resulttt;
                        }
                    }

                    // Stops scanning as soon as both sides have a match; a key with only one side
                    // matched adds no row to either grid.
                    if (resultt != "" && resultt2 != "")
                        break;
                }
                dr.Close();

                if (resultt != "" && resultt2 != "")
                {
                    dataGridView1.Rows.Add(new object[] { resultt });
                    dataGridView2.Rows.Add(new object[] { resultt2 });
                }

                resultt = resultt2 = "";
            }

            conn.Close();

            for (int x = 0; x < dataGridView1.Rows.Count; x++)
            {
                try
                {
                    if (dataGridView1["Column1", x].FormattedValue.ToString() != dataGridView2["dataGridViewTextBoxColumn1", x].FormattedValue.ToString())
                    {
                        dataGridView1.Rows[x].DefaultCellStyle.BackColor = dataGridView2.Rows[x].DefaultCellStyle.BackColor = Color.Pink;
                        diff = true;
                    }
                }
                catch { }
            }

            dataGridView1.ClearSelection();
            dataGridView2.ClearSelection();
        }

        private void set_gaein()
        {
            // Only when the `jiyuk` key in `usd.ini` equals this value are the warning label, left
            // column header and OK button text replaced.
            if (IniControl.getIni(".\\usd.ini", "login", "jiyuk") != "개인") return;

            label1.Text = "★☆ 환경설정에서 선택한 검정교과와 선생님이 설정한 검정교과가 다릅니다.";
            Column1.HeaderText = "< 환경설정에서 선택된 검정교과 >";
            button1.Text = "환경 설정 사용";
        }

        /// <summary>
        /// The subject name gives a slot index: 7 slots for the "34" band, and 8 otherwise with one
        /// extra subject first. An unknown name falls back to slot 0. With `syear` "56", subject
        /// "음악" maps to slot 2, so an `ee_hak` of "31204..." yields "2". If `anum` is "2", the
        /// result is the subject followed by the publisher in 《》. The setting string must be longer
        /// than the slot index or the lookup throws.
        /// </summary>
        string get_nae(string syear, string subj, string chulpansa, string anum, bool myy)
        {
            int jidx = 0;
            if (syear == "34")
            {
                if (subj == "체육") jidx = 0;
                else if (subj == "음악") jidx = 1;
                else if (subj == "미술") jidx = 2;
                else if (subj == "영어") jidx = 3;
                else if (subj == "사회") jidx = 4;
                else if (subj == "수학") jidx = 5;
                else if (subj == "과학") jidx = 6;
            }
            else
            {
                if (subj == "실과") jidx = 0;
                else if (subj == "체육") jidx = 1;
                else if (subj == "음악") jidx = 2;
                else if (subj == "미술") jidx = 3;
                else if (subj == "영어") jidx = 4;
                else if (subj == "사회") jidx = 5;
                else if (subj == "수학") jidx = 6;
                else if (subj == "과학") jidx = 7;
            }

            string achk = "";
            if (myy)
                achk = ee_my[jidx].ToString();
            else
                achk = ee_hak[jidx].ToString();

            if (achk == anum)
                return subj + "《" + chulpansa + "》";
            else
                return "";
        }

        /// <summary>
        /// Works like `get_nae`, but reads the part for grade `yearr` and prefixes the result with
        /// "grade-". Here `syear` is the row's full `ayear`, which picks the slot table.
        /// </summary>
        string get_nae_jundam(string yearr, string syear, string subj, string chulpansa, string anum, bool myy)
        {
            int jidx = 0;
            if (syear == "34")
            {
                if (subj == "체육") jidx = 0;
                else if (subj == "음악") jidx = 1;
                else if (subj == "미술") jidx = 2;
                else if (subj == "영어") jidx = 3;
                else if (subj == "사회") jidx = 4;
                else if (subj == "수학") jidx = 5;
                else if (subj == "과학") jidx = 6;
            }
            else
            {
                if (subj == "실과") jidx = 0;
                else if (subj == "체육") jidx = 1;
                else if (subj == "음악") jidx = 2;
                else if (subj == "미술") jidx = 3;
                else if (subj == "영어") jidx = 4;
                else if (subj == "사회") jidx = 5;
                else if (subj == "수학") jidx = 6;
                else if (subj == "과학") jidx = 7;
            }

            // A non-numeric grade, a missing grade part or a part that is too short all land in
            // the catch and count as "not chosen".
            try
            {
                int zzidx = int.Parse(yearr) - 3;

                string achk = "";
                if (myy)
                    achk = jundam_my[zzidx][jidx].ToString();
                else
                    achk = jundam_hak[zzidx][jidx].ToString();

                if (achk == anum)
                    return yearr + "-" + subj + "《" + chulpansa + "》";
                else
                    return "";
            }
            catch { return ""; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// For a form shown with `ShowDialog`, setting `DialogResult` here closes it before the
        /// user acts, so identical settings skip the choice.
        /// </summary>
        private void gumjungsubjinfom_Form1_Shown(object sender, EventArgs e)
        {
            if(diff == false)
                DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: two read-only fixed-row grids side by side, and two bottom buttons
        /// wired to OK and Cancel. Load and Shown are hooked up here, so the load-then-check order
        /// depends on these handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.button1 = new Button();
            this.button2 = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dataGridView2 = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1});
            this.dataGridView1.Location = new Point(3, 50);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView1.Size = new Size(302, 227);
            this.dataGridView1.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "< 학교 설정 검정교과 >";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button1.Location = new Point(83, 291);
            this.button1.Name = "button1";
            this.button1.Size = new Size(121, 24);
            this.button1.TabIndex = 1;
            this.button1.Text = "학교 설정 사용";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.button2.Location = new Point(408, 291);
            this.button2.Name = "button2";
            this.button2.Size = new Size(121, 24);
            this.button2.TabIndex = 2;
            this.button2.Text = "내 설정 사용";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("굴림", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(492, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "★☆ 교육과정 담당자가 설정한 검정교과와 선생님이 설정한 검정교과가 다릅니다.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("굴림", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = Color.Brown;
            this.label2.Location = new Point(46, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(246, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "어떤 검정교과로 사용하실지 선택하세요.";
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.dataGridView2.Location = new Point(311, 50);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridView2.Size = new Size(302, 227);
            this.dataGridView2.TabIndex = 5;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "< 내 설정 검정교과 >";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // gumjungsubjinfom_Form1
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(618, 330);
            this.Controls.Add(this.dataGridView2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "gumjungsubjinfom_Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "검정교과 종류 선택";
            this.Load += new EventHandler(this.gumjungsubjinfom_Form1_Load);
            this.Shown += new EventHandler(this.gumjungsubjinfom_Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
