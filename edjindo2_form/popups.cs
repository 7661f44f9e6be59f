// The small dialogs of the progress-table editor, in a plain layout: rows of label and control, then 확인/취소.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.edjindo2_form
{
    /// <summary>
    /// Base for the dialogs below, which stack rows from the top down: a subclass calls add for
    /// each row in its constructor and calls buttons last, because buttons are placed at the
    /// current row position and client width.
    /// </summary>
    public class pop_plain : Form
    {
        /// <summary>
        /// Top of the next row; starts at 10 and grows by each control's height plus 6.
        /// </summary>
        int y = 10;

        protected pop_plain(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // Starting size only; add widens and lengthens the client area as rows arrive.
            ClientSize = new Size(420, 60);
        }

        /// <summary>
        /// The label sits at x 10, 4 pixels lower so it lines up with the control's text; the
        /// control goes at x 100 and is widened to at least 300. The client height becomes y + 40
        /// to leave room for the buttons. Example: a combo 21 high added at y 10 moves y to 37 and
        /// sets the client to 420 by 77, since its right edge plus 10 is 410, less than 420.
        /// </summary>
        protected T add<T>(string label, T c) where T : Control
        {
            Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(10, y + 4) });
            c.Location = new Point(100, y);
            if (c.Width < 300) c.Width = 300;
            Controls.Add(c);
            y += c.Height + 6;
            ClientSize = new Size(Math.Max(ClientSize.Width, c.Right + 10), y + 40);
            return c;
        }

        /// <summary>
        /// DropDownList allows only the given items, and selecting index 0 means the getters that
        /// read SelectedIndex get 0 rather than -1 before the user picks. At least one item is
        /// needed for that selection.
        /// </summary>
        protected static ComboBox combo(params string[] items)
        {
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            c.Items.AddRange(items);
            c.SelectedIndex = 0;
            return c;
        }

        /// <summary>확인 (runs ok, which may refuse by returning false) and 취소, under the rows.</summary>
        protected void buttons(Func<bool> ok)
        {
            // Both buttons are placed from the width and y at this moment, so rows added after
            // this call would overlap them.
            Button b1 = new Button { Text = "확 인", Location = new Point(ClientSize.Width - 170, y + 6) };
            // 취소 carries DialogResult.Cancel and closes the form without running ok; 확인 carries
            // none, so the form stays open when ok returns false.
            Button b2 = new Button { Text = "취 소", Location = new Point(ClientSize.Width - 85, y + 6), DialogResult = DialogResult.Cancel };
            // A null ok means 확인 always closes with OK.
            b1.Click += (s, e) => { if (ok == null || ok()) DialogResult = DialogResult.OK; };
            Controls.Add(b1);
            Controls.Add(b2);
            CancelButton = b2;
        }

        /// <summary>
        /// Jet 4.0 opens Access .mdb files; a bare file name such as "sj1.mdb" is resolved against
        /// the current directory. Callers dispose the connection with using.
        /// </summary>
        protected static OleDbConnection open(string file)
        {
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            c.Open();
            return c;
        }

        /// <summary>The lesson tables of a semester database (not the event, theme or copy tables).</summary>
        protected static List<string> sj_tables(OleDbConnection c)
        {
            // Excluded by exact name; the Where below also drops names ending in "mm" or "cc" and
            // any containing "TMPCLP".
            string[] other = { "행", "tongnae", "tong_h", "tong", "주" };
            // The restriction array is catalog, schema, table name, type, so only user tables are
            // listed; column 2 of each schema row is the table name.
            return c.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows.Cast<DataRow>()
                .Select(r => r[2].ToString()).Where(t => !other.Contains(t) && !t.EndsWith("mm") && !t.EndsWith("cc") && !t.Contains("TMPCLP")).ToList();
        }
    }

    /// <summary>Which shared tables to apply: this subject ("1") or all ("2"), and of which semester.</summary>
    public class pop_downhkagong : pop_plain
    {
        ComboBox jj, hh;
        /// <summary>
        /// One-based as text: "1" for the first item, "2" for the second.
        /// </summary>
        public string Ee_jj { get { return (jj.SelectedIndex + 1).ToString(); } }
        public string Ee_hh { get { return (hh.SelectedIndex + 1).ToString(); } }
        public pop_downhkagong() : base("학교공유 진도표 내려받기")
        {
            jj = add("적용", combo("현재 과목", "모든 과목"));
            hh = add("학기", combo("1학기", "2학기"));
            buttons(null);
        }
    }

    /// <summary>The textbook publishers set for the subjects ("grade_subject").</summary>
    public class pop_gumjungview : pop_plain
    {
        ListBox list;
        public List<string> Ee_subj
        {
            set
            {
                foreach (string s in value)
                {
                    string[] p = s.Split('_');
                    // The part before '_' and the first character of the part after it go to the
                    // lookup; an entry with no '_' passes "" as the second. Example: "5_science"
                    // gives ("5", "s").
                    list.Items.Add(s + "  :  " + smhamsu.SubjectNameHelper.get_gumjungsubj(p[0], p.Length > 1 ? p[1].Substring(0, 1) : ""));
                }
            }
        }
        public pop_gumjungview() : base("검정교과 조회")
        {
            list = add("과목", new ListBox { Height = 160 });
            buttons(null);
        }
    }

    public class pop_confirm_outlist : pop_plain
    {
        public pop_confirm_outlist() : base("주제통합에서 제외")
        {
            // AutoSize is off, so add's minimum width of 300 gives the sentence room on one line.
            add("", new Label { Text = "선택한 진도를 주제통합에서 제외합니다.", AutoSize = false });
            buttons(null);
        }
    }

    /// <summary>Where to send lessons: semester, school subject A or B, and move ("0") or copy ("1").</summary>
    public class pop_hakja_send : pop_plain
    {
        ComboBox hh, ss, jj;
        public string Ee_comesubj { get; set; }
        /// <summary>
        /// Any value other than "2" selects 1학기.
        /// </summary>
        public string Ee_comehakgi { set { hh.SelectedIndex = value == "2" ? 1 : 0; } }
        public string Ee_hakgi { get { return (hh.SelectedIndex + 1).ToString(); } }
        public string Ee_subj { get { return ss.Text; } }
        /// <summary>
        /// Zero-based, unlike Ee_hakgi: "0" for move, "1" for copy.
        /// </summary>
        public string Ee_jj { get { return jj.SelectedIndex.ToString(); } }
        public pop_hakja_send() : base("학교자율과목으로 보내기")
        {
            hh = add("학기", combo("1학기", "2학기"));
            ss = add("과목", combo("A", "B"));
            jj = add("방법", combo("보내기(옮기기)", "복사하기"));
            buttons(null);
        }
    }

    /// <summary>The keywords (sp_t) of a subject's lessons, edited one per row.</summary>
    public class pop_jujae_editform : pop_plain
    {
        DataGridView grid;
        public string Ee_hakgi { get; set; }
        public string Ee_subj { get; set; }
        public bool Ee_changed_apply { get; private set; }
        public bool Ee_jundam { get; set; }
        public pop_jujae_editform() : base("주제어 입력")
        {
            // Column 0 (sno2) is hidden but kept as the row key for the update in the 확인 handler.
            grid = add("주제어", new DataGridView { Size = new Size(560, 360), AllowUserToAddRows = false, RowHeadersVisible = false });
            grid.Columns.Add("sno2", "sno2");
            grid.Columns.Add("ssub", "학습 내용");
            grid.Columns.Add("sp_t", "주제어");
            grid.Columns[0].Visible = false;
            grid.Columns[1].ReadOnly = true;
            grid.Columns[1].Width = 300;
            grid.Columns[2].Width = 220;
            // Reads sj{Ee_hakgi}.mdb and the table named by the first character of Ee_subj, so
            // both must be set before the form is shown. Example: Ee_hakgi "1" and Ee_subj "국어"
            // read table 국 of sj1.mdb.
            Action load = () =>
            {
                grid.Rows.Clear();
                using (OleDbConnection c = open("sj" + Ee_hakgi + ".mdb"))
                {
                    OleDbDataReader r = new OleDbCommand("Select sno2, ssub, sp_t From " + Ee_subj.Substring(0, 1) + " order by sno", c).ExecuteReader();
                    while (r.Read()) grid.Rows.Add(r[0].ToString(), r[1].ToString(), r[2].ToString());
                    r.Close();
                }
            };
            Load += (s, e) => load();
            // 주제어 일괄 입력: the registered keywords (020's list, and the 범교과 and 7대 안전 lists jujaea and anjuns) into the ticked subjects' lessons.
            Button bulk = add("", new Button { Text = "주제어 일괄 입력" });
            bulk.Click += (s, e) =>
            {
                // The combo is handed to pop_set_jujaea, and its items are then read as the fixed
                // keyword list.
                ComboBox fix = new ComboBox();
                using (setting_enb.pop_set_jujaea ps = new setting_enb.pop_set_jujaea()) ps.jujae_item = fix;
                using (pop_copy_jujaeall p = new pop_copy_jujaeall())
                {
                    // Spaces are removed, as keywords() does, so the three lists compare alike.
                    p.Ee_jujae_list_fix = fix.Items.Cast<string>().Select(x => x.Replace(" ", "")).ToList();
                    p.Ee_jujae_list_fix_bum = keywords("jujaea");
                    p.Ee_jujae_list_fix_an = keywords("anjuns");
                    p.Ee_jundam = Ee_jundam;
                    // Cancelling the bulk dialog leaves the grid and Ee_changed_apply untouched.
                    if (p.ShowDialog() != DialogResult.OK) return;
                }
                // Reloading shows the keywords the bulk dialog wrote. The flag stays set even if
                // this form is later closed with 취소.
                load();
                Ee_changed_apply = true;
            };
            buttons(() =>
            {
                // Commits the cell still being edited, which would otherwise not reach the grid's
                // values.
                grid.EndEdit();
                using (OleDbConnection c = open("sj" + Ee_hakgi + ".mdb"))
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        // Every row is written back whether or not it changed. An empty cell's
                        // FormattedValue is "", so the keyword is cleared.
                        OleDbCommand u = new OleDbCommand("update " + Ee_subj.Substring(0, 1) + " set sp_t = ? where sno2 = ?", c);
                        u.Parameters.AddWithValue("@sp_t", row.Cells[2].FormattedValue.ToString());
                        u.Parameters.AddWithValue("@sno2", int.Parse(row.Cells[0].Value.ToString()));
                        u.ExecuteNonQuery();
                    }
                // The assignment yields true, so 확인 closes with OK.
                return Ee_changed_apply = true;
            });
        }

        /// <summary>The themes of a list file, the first field of each line, without spaces as pop_copy_jujaeall compares them.</summary>
        static List<string> keywords(string file)
        {
            // A missing file gives an empty list, and lines whose first field is blank are
            // dropped. Example: "인권 교육,x" gives "인권교육".
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(',')[0].Replace(" ", "")).Where(l => l != "").ToList() : new List<string>();
        }
    }

    /// <summary>Last year's class archives ("classレfolderレfile"); the chosen one is downloaded and its semester database named in Ee_downdb.</summary>
    public class pop_lastdb : pop_plain
    {
        ListBox list;
        List<string> nae = new List<string>();
        /// <summary>
        /// Items are added in the same order as nae, so a list index also indexes nae; each shows
        /// the class part before 'レ' with "반".
        /// </summary>
        public List<string> Ee_nae { set { nae = value; foreach (string s in value) list.Items.Add(s.Split('レ')[0] + "반"); } }
        public string Ee_ayear { get; set; }
        public string Ee_hakgi { get; set; }
        public string Ee_subj { get; set; }
        public string Ee_downdb { get; private set; }
        public pop_lastdb() : base("작년 진도표 불러오기")
        {
            list = add("학급", new ListBox { Height = 160 });
            buttons(() =>
            {
                // With no class chosen, 확인 does nothing.
                if (list.SelectedIndex < 0) return false;
                string[] p = nae[list.SelectedIndex].Split('レ');
                string dir = @".\webdown\lastdb\";
                Directory.CreateDirectory(dir);
                // p[1] is passed as the folder and p[2] as the file. A false result keeps the
                // dialog open.
                if (!new dravalio.web_hamsu.Form1 { Ee_lastyear = true }.down_file_fromweb(p[1], dir, new List<string> { p[2] }, new List<string> { p[2] }, true, "0"))
                    return false;
                // The path comes from Ee_hakgi, not from the downloaded name; the dialog closes
                // with OK only if that file exists afterwards.
                Ee_downdb = dir + "sj" + Ee_hakgi + ".mdb";
                return File.Exists(Ee_downdb);
            });
        }
    }

    /// <summary>The date-locked lessons of both semesters; unticking one unlocks it (entries "semesterレtableレsno2レsp1").</summary>
    public class pop_gojungjindo : pop_plain
    {
        CheckedListBox list;
        /// <summary>
        /// Holds "semesterレtableレsno2" for each list item, in the same order, so index i of one
        /// matches index i of the other.
        /// </summary>
        List<string> keys = new List<string>();
        public List<string> Ee_nae { get; private set; }
        public pop_gojungjindo() : base("고정진도 조회")
        {
            Ee_nae = new List<string>();
            list = add("고정진도", new CheckedListBox { Size = new Size(420, 240) });
            Load += (s, e) =>
            {
                // Both semester databases and every lesson table are scanned; rows with sp1 'g'
                // are listed, all ticked to start.
                for (int h = 1; h <= 2; h++)
                    using (OleDbConnection c = open("sj" + h + ".mdb"))
                        foreach (string t in sj_tables(c))
                        {
                            OleDbDataReader r = new OleDbCommand("Select sno2, sdan, ssub From " + t + " Where sp1 = 'g' order by sno", c).ExecuteReader();
                            while (r.Read())
                            {
                                keys.Add(h + "レ" + t + "レ" + r[0]);
                                list.Items.Add(h + "학기 " + t + " : " + r[1] + " " + r[2], true);
                            }
                            r.Close();
                        }
            };
            buttons(() =>
            {
                for (int i = 0; i < keys.Count; i++)
                    if (!list.GetItemChecked(i)) Ee_nae.Add(keys[i] + "レ");
                return true;
            });
        }
    }

    /// <summary>Order of the Korean lessons: by unit ("0") or fixed to weekdays ("1").</summary>
    public class popup_guk : pop_plain
    {
        ComboBox gg;
        /// <summary>
        /// Zero-based as text: "0" for 단원별, "1" for 요일별고정.
        /// </summary>
        public string Guksun { get { return gg.SelectedIndex.ToString(); } }
        public popup_guk(string ayear, string guksun) : base("국어 진도 순서")
        {
            gg = add("순서", combo("단원별", "요일별고정"));
            // Any value other than "1" selects 단원별.
            gg.SelectedIndex = guksun == "1" ? 1 : 0;
            buttons(null);
        }
    }

    /// <summary>A date, returned as "yyyy-MM-dd(요일)".</summary>
    public class Form_mmdd_select : pop_plain
    {
        MonthCalendar cal;
        public bool Ee_one_select { get; set; }
        /// <summary>
        /// DayOfWeek counts Sunday as 0, matching the string that starts with 일; a Wednesday is 3
        /// and gives 수.
        /// </summary>
        public string Ee_rr2 { get { DateTime d = cal.SelectionStart; return d.ToString("yyyy-MM-dd") + "(" + "일월화수목금토"[(int)d.DayOfWeek] + ")"; } }
        public Form_mmdd_select() : base("날짜 선택")
        {
            cal = add("날짜", new MonthCalendar { MaxSelectionCount = 1 });
            buttons(null);
        }
    }

    /// <summary>
    /// The whole table of both semesters as text, a lesson a line, its fields separated by tabs (the forms of
    /// select_sj_heditnae); Ee_nae11/22 hold the edited lines when Ee_save.
    /// </summary>
    public class Form_sj : pop_plain
    {
        TextBox t1, t2;
        public string Ee_hakgi { get; set; }
        /// <summary>
        /// In the stored lines 'も' separates the fields; it is shown as a tab for editing and
        /// turned back by lines().
        /// </summary>
        public List<string> Ee_nae1 { set { t1.Text = string.Join("\r\n", value).Replace('も', '\t'); } }
        public List<string> Ee_nae2 { set { t2.Text = string.Join("\r\n", value).Replace('も', '\t'); } }
        public string Ee_openfile { get; set; }
        public List<string> Ee_jujae1 { get; set; }
        public List<string> Ee_jujae2 { get; set; }
        public bool Ee_jundam_chang_an { get; set; }
        public bool Ee_save { get; private set; }
        public List<string> Ee_nae11 { get { return lines(t1); } }
        public List<string> Ee_nae22 { get { return lines(t2); } }
        /// <summary>
        /// Strips '\r', splits on '\n', drops empty lines and turns tabs back into 'も', so blank
        /// lines typed in the box are removed.
        /// </summary>
        static List<string> lines(TextBox t) { return t.Text.Replace("\r", "").Split('\n').Where(l => l != "").Select(l => l.Replace('\t', 'も')).ToList(); }
        public Form_sj() : base("진도표 편집")
        {
            t1 = add("1학기", new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, Size = new Size(700, 220) });
            t2 = add("2학기", new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, Size = new Size(700, 220) });
            // The assignment yields true, so 확인 always closes with OK and marks the text for
            // saving.
            buttons(() => Ee_save = true);
        }
    }

    /// <summary>One subject's table of both semesters side by side, unit and content editable.</summary>
    public class Form_12hakgiview : pop_plain
    {
        ComboBox subj;
        DataGridView[] grids = new DataGridView[2];
        public int Ee_subidx { get; set; }
        public List<string> Ee_subjlist { set { subj.Items.AddRange(value.ToArray()); } }
        public bool Isjundam { get; set; }
        public List<string> E_halgong_list { get; set; }
        public List<int>[] Ee_schoolsisu { get; set; }
        public bool Ee_changed { get; private set; }
        public bool Ee_changed_saved { get; private set; }

        /// <summary>
        /// "a-b-c" gives b, then the first character of a, then "_" and c; text with fewer than
        /// three parts gives its first character. Example: "국어-3-1" gives "3국_1" and "국어" gives
        /// "국".
        /// </summary>
        string table() { string[] p = subj.Text.Split('-'); return p.Length >= 3 ? p[1] + p[0][0] + "_" + p[2] : subj.Text.Substring(0, 1); }

        public Form_12hakgiview() : base("1-2학기 진도표")
        {
            subj = add("과목", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            for (int h = 0; h < 2; h++)
            {
                DataGridView g = grids[h] = add((h + 1) + "학기", new DataGridView { Size = new Size(700, 200), AllowUserToAddRows = false, RowHeadersVisible = false });
                g.Columns.Add("sno2", "sno2"); g.Columns.Add("sdan", "단원"); g.Columns.Add("ssub", "학습 내용");
                g.Columns[0].Visible = false; g.Columns[1].Width = 200; g.Columns[2].Width = 480;
            }
            // Each change of subject reloads both grids, semester 1 from sj1.mdb and semester 2
            // from sj2.mdb.
            subj.SelectedIndexChanged += (s, e) =>
            {
                for (int h = 0; h < 2; h++)
                    using (OleDbConnection c = open("sj" + (h + 1) + ".mdb"))
                    {
                        grids[h].Rows.Clear();
                        OleDbDataReader r = new OleDbCommand("Select sno2, sdan, ssub From " + table() + " order by sno", c).ExecuteReader();
                        while (r.Read()) grids[h].Rows.Add(r[0].ToString(), r[1].ToString(), r[2].ToString());
                        r.Close();
                    }
            };
            // Selecting Ee_subidx fires the handler above and fills the grids; an index out of
            // range leaves no subject and empty grids.
            Load += (s, e) => { if (Ee_subidx < subj.Items.Count) subj.SelectedIndex = Ee_subidx; };
            // Writes unit and content of every row of both grids to the current subject's table in
            // each database, then sets both change flags and closes with OK.
            buttons(() =>
            {
                for (int h = 0; h < 2; h++)
                    using (OleDbConnection c = open("sj" + (h + 1) + ".mdb"))
                        foreach (DataGridViewRow row in grids[h].Rows)
                        {
                            OleDbCommand u = new OleDbCommand("update " + table() + " set sdan = ?, ssub = ? where sno2 = ?", c);
                            u.Parameters.AddWithValue("@sdan", row.Cells[1].FormattedValue.ToString());
                            u.Parameters.AddWithValue("@ssub", row.Cells[2].FormattedValue.ToString());
                            u.Parameters.AddWithValue("@sno2", int.Parse(row.Cells[0].Value.ToString()));
                            u.ExecuteNonQuery();
                        }
                return Ee_changed = Ee_changed_saved = true;
            });
        }
    }
}
