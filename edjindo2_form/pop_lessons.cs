// The lesson dialogs of the progress-table editor: merge/split, edit a lesson, move a lesson to another slot, add a lesson.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.edjindo2_form
{
    /// <summary>
    /// Two lessons and the one they make (merge), or one lesson and the two it makes (split, Ee_twomake): a field a row,
    /// columns 1, 2 and the single lesson; the side being made is editable.
    /// </summary>
    public class pop_makeone : pop_plain
    {
        /// <summary>
        /// names and labels run in parallel. Entry i is the field and the caption of grid row i,
        /// and get/set find a row with Array.IndexOf(names, f). Both arrays must keep the same
        /// order, and Ee_bigo_disable's row 5 is "bigo" only because of that order.
        /// </summary>
        static readonly string[] names = { "nae", "dan", "page", "pagebb", "junbi", "bigo", "jujae", "sungch" };
        static readonly string[] labels = { "학습 내용", "단원", "쪽수", "보조쪽", "준비물", "비고", "주제어", "성취기준" };
        DataGridView grid;
        TextBox iuu;
        /// <summary>
        /// A cell that holds no string reads as "". This includes the cells left empty in the
        /// constructor and any cell cleared to null while editing.
        /// </summary>
        string get(string f, int c) { return grid[c, Array.IndexOf(names, f)].Value as string ?? ""; }
        void set(string f, int c, string v) { grid[c, Array.IndexOf(names, f)].Value = v; }

        public bool Ee_changche { get; set; }
        /// <summary>
        /// Row 5 is the 비고 row, so true locks only that field in all three lesson columns.
        /// </summary>
        public bool Ee_bigo_disable { set { grid.Rows[5].ReadOnly = value; } }
        /// <summary>
        /// true gives the split layout: columns 1 and 2 (the two lessons being made) become
        /// editable and column 3 read-only. false gives the merge layout, the same one the
        /// constructor starts with.
        /// </summary>
        public bool Ee_twomake { set { grid.Columns[1].ReadOnly = grid.Columns[2].ReadOnly = !value; grid.Columns[3].ReadOnly = value; } }
        public string Ee_iuu { get { return iuu.Text; } set { iuu.Text = value; } }
        /// <summary>
        /// Each field has three properties: suffix 1 reads or writes column 1, suffix 2 column 2,
        /// and no suffix column 3, the single lesson.
        /// </summary>
        public string Ee_nae1 { get { return get("nae", 1); } set { set("nae", 1, value); } }
        public string Ee_nae2 { get { return get("nae", 2); } set { set("nae", 2, value); } }
        public string Ee_nae { get { return get("nae", 3); } set { set("nae", 3, value); } }
        public string Ee_dan1 { get { return get("dan", 1); } set { set("dan", 1, value); } }
        public string Ee_dan2 { get { return get("dan", 2); } set { set("dan", 2, value); } }
        public string Ee_dan { get { return get("dan", 3); } set { set("dan", 3, value); } }
        public string Ee_page1 { get { return get("page", 1); } set { set("page", 1, value); } }
        public string Ee_page2 { get { return get("page", 2); } set { set("page", 2, value); } }
        public string Ee_page { get { return get("page", 3); } set { set("page", 3, value); } }
        public string Ee_pagebb1 { get { return get("pagebb", 1); } set { set("pagebb", 1, value); } }
        public string Ee_pagebb2 { get { return get("pagebb", 2); } set { set("pagebb", 2, value); } }
        public string Ee_pagebb { get { return get("pagebb", 3); } set { set("pagebb", 3, value); } }
        public string Ee_junbi1 { get { return get("junbi", 1); } set { set("junbi", 1, value); } }
        public string Ee_junbi2 { get { return get("junbi", 2); } set { set("junbi", 2, value); } }
        public string Ee_junbi { get { return get("junbi", 3); } set { set("junbi", 3, value); } }
        public string Ee_bigo1 { get { return get("bigo", 1); } set { set("bigo", 1, value); } }
        public string Ee_bigo2 { get { return get("bigo", 2); } set { set("bigo", 2, value); } }
        public string Ee_bigo { get { return get("bigo", 3); } set { set("bigo", 3, value); } }
        public string Ee_jujae1 { get { return get("jujae", 1); } set { set("jujae", 1, value); } }
        public string Ee_jujae2 { get { return get("jujae", 2); } set { set("jujae", 2, value); } }
        public string Ee_jujae { get { return get("jujae", 3); } set { set("jujae", 3, value); } }
        public string Ee_sungch1 { get { return get("sungch", 1); } set { set("sungch", 1, value); } }
        public string Ee_sungch2 { get { return get("sungch", 2); } set { set("sungch", 2, value); } }
        public string Ee_sungch { get { return get("sungch", 3); } set { set("sungch", 3, value); } }

        public pop_makeone() : base("차시 합치기/나누기")
        {
            // The grid has a caption column plus three lesson columns, and one row per label in
            // the order of labels.
            grid = add("", new DataGridView { Size = new Size(760, 240), AllowUserToAddRows = false, RowHeadersVisible = false });
            grid.Columns.Add("f", ""); grid.Columns.Add("c1", "차시 1"); grid.Columns.Add("c2", "차시 2"); grid.Columns.Add("c", "합친 차시");
            grid.Columns[0].ReadOnly = true;
            // Columns 1 and 2 start read-only, so until Ee_twomake is set the dialog is in merge
            // layout with only the combined lesson editable.
            grid.Columns[1].ReadOnly = grid.Columns[2].ReadOnly = true;
            foreach (DataGridViewColumn c in grid.Columns) c.Width = c.Index == 0 ? 70 : 225;
            foreach (string l in labels) grid.Rows.Add(l, "", "", "");
            iuu = add("차시", new TextBox());
            // Ending the edit first commits a value still being typed into its cell before the
            // caller reads the Ee_ properties. The handler always returns true.
            buttons(() => { grid.EndEdit(); return true; });
        }
    }

    /// <summary>Edits one lesson (or an event lesson) and writes it to the semester's table.</summary>
    public class pop_edit_nae : pop_plain
    {
        ComboBox cdan, cnae;
        TextBox tp1, tp2, tjun, tbigo, tjujae, tsung;
        ComboBox cyoung, cso;
        TextBox tdae;
        /// <summary>
        /// key is the column the lesson is found by: sno, unless OnLoad switches it to sgno for
        /// Ee_loaddb_bysgno. keyv holds its value. spi is the lesson's sp_i read on load, which
        /// save uses as the theme lesson's seno when Ee_seno is null.
        /// </summary>
        string key = "sno", keyv, spi;
        public pop_edit_nae() : this(0) { }
        public pop_edit_nae(int any) : base("진도 수정")
        {
            cdan = add("단원", new ComboBox());
            cnae = add("학습 내용", new ComboBox());
            tp1 = add("쪽수", new TextBox());
            tp2 = add("보조쪽", new TextBox());
            tjun = add("준비물", new TextBox());
            tbigo = add("비고", new TextBox());
            tjujae = add("주제어", new TextBox());
            tsung = add("성취기준", new TextBox());
            // The area combo stays disabled until Subindex selects an area. save writes its text
            // only for the combined subject "바,슬,즐".
            cyoung = add("영역", combo("바", "슬", "즐"));
            cyoung.Enabled = false;
            tdae = add("대주제", new TextBox { ReadOnly = true, Enabled = false });
            cso = add("소주제", new ComboBox { Enabled = false });
            buttons(save);
        }
        public string Ayear { get; set; }
        public string Ee_jundam { get; set; }
        public List<string> Ee_haldong_list { get; set; }
        public List<string> Danarr { set { cdan.Items.AddRange(value.ToArray()); } }
        public List<string> Naearr { set { cnae.Items.AddRange(value.ToArray()); } }
        public string Mmdd { get; set; }
        public string Sno { get; set; }
        public string Sp_t { get { return tjujae.Text; } set { tjujae.Text = value; } }
        public string Sungchi { get { return tsung.Text; } set { tsung.Text = value; } }
        public bool Is_hangsa { get; set; }
        public string Sgno { get; set; }
        public string Ee_hname { get; set; }
        public List<string> Ee_sungchi { set { } }
        public int Clickindex { get; set; }
        public string Hakgi { get; set; }
        public string Subj { get; set; }
        public int Subindex { set { cyoung.SelectedIndex = value; cyoung.Enabled = true; } }
        public string dan { get { return cdan.Text; } set { cdan.Text = value; } }
        public string nae { get { return cnae.Text; } set { cnae.Text = value; } }
        public string page1 { get { return tp1.Text; } set { tp1.Text = value; } }
        public string page2 { get { return tp2.Text; } set { tp2.Text = value; } }
        public string Junbimul { get { return tjun.Text; } set { tjun.Text = value; } }
        public string Bigo { get { return tbigo.Text; } set { tbigo.Text = value; } }
        /// <summary>Non-empty when the lesson's place in the plan changed; an edit changes only its contents.</summary>
        public string Ee_jin_sno2 { get { return ""; } }

        /// <summary>Set by 026's theme editor: loads the lesson by slot (sgno) not sno, or by sno/event; "1" from the theme grid (saves its topic too).</summary>
        public bool Ee_loaddb_bysgno { get; set; }
        public bool Ee_load_data { get; set; }
        public string Ee_com_jj { get; set; }
        public string Ee_seno { get; set; }
        public string Seno { get; set; }
        /// <summary>The caller saves (event lessons of the theme grid); false for Is_junil_hangsa leaves only the topic editable.</summary>
        public bool Ee_jin_no { get; set; }
        /// <summary>
        /// false disables every lesson field. The theme controls (tdae, cso) keep the state their
        /// own setters give them, so only the topic stays editable.
        /// </summary>
        public bool Is_junil_hangsa { set { foreach (Control c in new Control[] { cdan, cnae, tp1, tp2, tjun, tbigo, tjujae, tsung }) c.Enabled = value; } }
        public string Ee_daejujae { set { tdae.Text = value; } }
        public List<string> Ee_sojujae_list { set { cso.Items.AddRange(value.ToArray()); cso.Enabled = true; } }
        public string Ee_sojujae { get { return cso.Text; } set { cso.Text = value; cso.Enabled = true; } }

        /// <summary>
        /// Maps a subject to its table name. 바, 슬, 즐 and "바,슬,즐" give "통". A single character found
        /// in "자동봉진안" gives "창", e.g. "봉" gives "창". Anything else is trimmed: " 국 " gives "국", and
        /// "자동", being two characters, stays "자동".
        /// </summary>
        static string tb(string s)
        {
            if (s == "바" || s == "슬" || s == "즐" || s == "바,슬,즐") return "통";
            return "자동봉진안".Contains(s) && s.Length == 1 ? "창" : s.Trim();
        }

        /// <summary>
        /// Reads nothing unless Ee_loaddb_bysgno or Ee_load_data is set. Otherwise the fields keep
        /// whatever the caller put into the properties.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Ee_loaddb_bysgno && !Ee_load_data) return;
            string q;
            // There are three sources. An event with Seno reads tong_h by seno. An event without
            // Seno reads 행 by sgno, where the content column is nae. A lesson reads its subject's
            // table by key, and only that query adds sp_i as a ninth column.
            if (Is_hangsa) q = Seno != null ? "select sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3 from tong_h where seno = ?" : "select sdan, nae, sgs, sgt, sjun, stjun, sp_t, sp3 from 행 where sgno = ?";
            else { if (Ee_loaddb_bysgno) key = "sgno"; q = "select sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i from " + tb(Subj) + " where " + key + " = ?"; }
            // For an event keyv is Seno, falling back to Sgno. For a lesson it is Sgno when
            // loading by slot, otherwise Sno.
            keyv = Is_hangsa ? (Seno ?? Sgno) : Ee_loaddb_bysgno ? Sgno : Sno;
            using (OleDbConnection c = open("sj" + Hakgi + ".mdb"))
            {
                OleDbCommand m = new OleDbCommand(q, c);
                // && binds before ||. A seno (event with Seno) or an sno (lesson by sno) is bound
                // as an integer, so it must be numeric for int.Parse. An sgno is bound as text.
                if (Is_hangsa && Seno != null || !Is_hangsa && key == "sno") m.Parameters.AddWithValue("@k", int.Parse(keyv)); else m.Parameters.AddWithValue("@k", keyv);
                using (OleDbDataReader r = m.ExecuteReader())
                    if (r.Read())
                    {
                        // A record read by Seno leaves unit and content as the caller set them,
                        // and only the remaining fields are overwritten.
                        if (Seno == null) { dan = r[0].ToString(); nae = r[1].ToString(); }
                        page1 = r[2].ToString(); page2 = r[3].ToString(); Junbimul = r[4].ToString(); Bigo = r[5].ToString(); Sp_t = r[6].ToString(); Sungchi = r[7].ToString();
                        // r[8] exists only in the lesson query, so spi is read only for lessons.
                        if (!Is_hangsa) spi = r[8].ToString();
                    }
            }
        }

        /// <summary>
        /// The OK handler. With Ee_jin_no set it writes nothing and returns true, leaving the save
        /// to the caller. Otherwise it updates the lesson, then the theme lesson and the cc records
        /// when Ee_com_jj is set.
        /// </summary>
        bool save()
        {
            if (Ee_jin_no) return true;
            using (OleDbConnection c = open("sj" + Hakgi + ".mdb"))
            {
                OleDbCommand u;
                string[] old = null;
                if (Is_hangsa)
                {
                    // Event lessons are written back to 행 by Sgno.
                    u = new OleDbCommand("update 행 set sdan = ?, nae = ?, sgs = ?, sgt = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ? where sgno = ?", c);
                }
                else
                {
                    // Only the combined subject also writes ayoung. The area text goes into the
                    // statement itself, not into a parameter.
                    bool tong = Subj == "바,슬,즐";
                    string t = tb(Subj);
                    // The old unit and content are read before the update, so that the cc records
                    // still filed under the old names can be renamed afterwards. An sno key falls
                    // back to Sno when OnLoad set no keyv.
                    OleDbCommand o = new OleDbCommand("select sdan, ssub from " + t + " where " + key + " = ?", c);
                    o.Parameters.AddWithValue("@k", key == "sno" ? (object)int.Parse(keyv ?? Sno) : keyv);
                    using (OleDbDataReader r = o.ExecuteReader()) if (r.Read()) old = new[] { r[0].ToString(), r[1].ToString() };
                    u = new OleDbCommand("update " + t + " set sdan = ?, ssub = ?, sgs = ?, sgt = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ?"
                        + (tong ? ", ayoung = '" + cyoung.Text + "'" : "") + " where " + key + " = ?", c);
                }
                // OleDb binds ? placeholders by position. These eight values must match the SET
                // order, and the key is added after them.
                foreach (string v in new[] { dan, nae, page1, page2, Junbimul, Bigo, Sp_t, Sungchi })
                    u.Parameters.AddWithValue("@v", v);
                // The key value goes last, matching the final placeholder of the WHERE clause.
                if (Is_hangsa) u.Parameters.AddWithValue("@sgno", Sgno); else if (key == "sgno") u.Parameters.AddWithValue("@sgno", keyv); else u.Parameters.AddWithValue("@sno", int.Parse(Sno));
                u.ExecuteNonQuery();
                // Event lessons, and edits with no Ee_com_jj, stop here. The theme lesson and the
                // cc records are touched only when Ee_com_jj is set.
                if (Is_hangsa || Ee_com_jj == null) return true;
                // The theme lesson (tongnae) the lesson belongs to, and the added/edited records (cc) under its old title.
                string seno = Ee_seno ?? spi;
                // The theme lesson's seno comes from Ee_seno, else from the sp_i read on load.
                // When it is empty, tongnae is left alone.
                if (!string.IsNullOrEmpty(seno))
                {
                    // With Ee_com_jj "1" the topic title is written too. Its parameter is added
                    // after the eight values and before seno, to match the placeholder order.
                    u = new OleDbCommand("update tongnae set sdan = ?, ssub = ?, sgs = ?, sgt = ?, sjun = ?, stjun = ?, sp_t = ?, sp3 = ?" + (Ee_com_jj == "1" ? ", so_title = ?" : "") + " where seno = ?", c);
                    foreach (string v in new[] { dan, nae, page1, page2, Junbimul, Bigo, Sp_t, Sungchi })
                        u.Parameters.AddWithValue("@v", v);
                    if (Ee_com_jj == "1") u.Parameters.AddWithValue("@so", Ee_sojujae);
                    u.Parameters.AddWithValue("@seno", int.Parse(seno));
                    u.ExecuteNonQuery();
                }
                // The cc records are renamed only when the unit or content really changed, and
                // only those with idx -1 or -3. Any error here is ignored, so the lesson update
                // above still stands.
                if (old != null && (old[0] != dan || old[1] != nae))
                    try { cc(c, "update " + tb(Subj) + "cc set dan = ?, nae = ? where dan = ? and nae = ? and idx in (-1, -3)", dan, nae, old[0], old[1]); } catch { }
            }
            return true;
        }

        /// <summary>
        /// Binds the values in order to the ? placeholders of q and runs it.
        /// </summary>
        static void cc(OleDbConnection c, string q, params object[] v)
        {
            OleDbCommand m = new OleDbCommand(q, c);
            foreach (object o in v) m.Parameters.AddWithValue("@p", o);
            m.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the nine fields of lesson sno (0 sdan, 1 ssub, 2 to 7 sgs to sp3, 8 ayoung), or
        /// null when no row has that sno.
        /// </summary>
        static string[] row(string subj, string sno, OleDbConnection c)
        {
            OleDbCommand m = new OleDbCommand("select sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung from " + tb(subj) + " where sno = ?", c);
            m.Parameters.AddWithValue("@sno", int.Parse(sno));
            using (OleDbDataReader r = m.ExecuteReader())
                return r.Read() ? Enumerable.Range(0, 9).Select(i => r[i].ToString()).ToArray() : null;
        }

        /// <summary>Records a lesson added to the plan (idx -1 in the subject's cc table); dana is "danレsgsレsgtレsjunレstjunレsp_tレsp3", iuu goes to bigo.</summary>
        public void add_nwe_chasi_cc(string subj, string dan, string nae, string dana, string young, string iuu, OleDbConnection c)
        {
            // Any error while inserting is ignored, so adding the lesson itself is never stopped
            // by this record.
            try { cc(c, "insert into " + tb(subj) + "cc (dan, nae, dana, youngyuk, idx, bigo) values (?, ?, ?, ?, -1, ?)", dan, nae, dana, young, iuu); } catch { }
        }

        /// <summary>Whether lesson sno was added to the plan (has an idx -1 record).</summary>
        public bool is_added_chasi_cc(string subj, string sno, OleDbConnection c)
        {
            try
            {
                // An added record is matched by unit and content, not by sno, so two lessons with
                // the same unit and content share one record.
                string[] r = row(subj, sno, c);
                if (r == null) return false;
                OleDbCommand m = new OleDbCommand("select count(*) from " + tb(subj) + "cc where dan = ? and nae = ? and idx = -1", c);
                m.Parameters.AddWithValue("@d", r[0]); m.Parameters.AddWithValue("@n", r[1]);
                return Convert.ToInt32(m.ExecuteScalar()) > 0;
            }
            catch { return false; }
        }

        /// <summary>Before lesson sno is deleted: an added lesson loses its record; a plan lesson gets a deleted record (idx -2, iuu in bigo) unless only_added.</summary>
        public void add_dell_chasi_cc(string subj, string sno, string iuu, bool only_added, OleDbConnection c)
        {
            try
            {
                string[] r = row(subj, sno, c);
                if (r == null) return;
                // An added lesson only loses its idx -1 record. A plan lesson instead gets an idx
                // -2 record whose dana joins sdan, sgs, sgt, sjun, stjun, sp_t and sp3 with "レ",
                // in the same form add_nwe_chasi_cc takes.
                if (is_added_chasi_cc(subj, sno, c)) cc(c, "delete from " + tb(subj) + "cc where dan = ? and nae = ? and idx = -1", r[0], r[1]);
                else if (!only_added)
                    cc(c, "insert into " + tb(subj) + "cc (dan, nae, dana, youngyuk, idx, bigo) values (?, ?, ?, ?, -2, ?)", r[0], r[1], string.Join("レ", r[0], r[2], r[3], r[4], r[5], r[6], r[7]), r[8], iuu ?? "");
            }
            catch { }
        }
    }

    /// <summary>Picks the slot (date and period of year_table) that a lesson moves to: Sgnook its anow, Subjar its subject.</summary>
    public class pop_change_mmdd : pop_plain
    {
        MonthCalendar cal;
        ComboBox per;
        Label now;
        public string Ee_load_db_hakgi { get; set; }
        public string Ee_load_db_sub { get; set; }
        public string Ee_load_db_sgno { get; set; }
        public string Ee_load_db_st2 { get; set; }
        public string Ee_load_db_mmdd { get; set; }
        public string Sgnook { get; private set; }
        public string Subjar { get; private set; }
        public pop_change_mmdd() : base("날짜-교시 옮기기")
        {
            // Sgnook stays "" until OK finds a slot, so a caller can test it for success.
            Sgnook = Subjar = "";
            now = add("현재", new Label());
            cal = add("날짜", new MonthCalendar { MaxSelectionCount = 1 });
            per = add("교시", combo("1교시", "2교시", "3교시", "4교시", "5교시", "6교시", "7교시"));
            Load += (s, e) => now.Text = Ee_load_db_sub + " " + Ee_load_db_mmdd;
            buttons(() =>
            {
                // The date key is month.day without zero padding (5 March gives "3.5"). The period
                // is the list index, so "1교시" gives "0" and no selection gives "-1".
                DateTime d = cal.SelectionStart;
                using (OleDbConnection c = open("year_table.mdb"))
                {
                    OleDbCommand q = new OleDbCommand("Select anow, asubj From year_table Where adate = ? and achasi = ?", c);
                    q.Parameters.AddWithValue("@adate", d.Month + "." + d.Day);
                    q.Parameters.AddWithValue("@achasi", per.SelectedIndex.ToString());
                    OleDbDataReader r = q.ExecuteReader();
                    // Only the first matching row is read.
                    if (r.Read()) { Sgnook = r[0].ToString(); Subjar = r[1].ToString(); }
                    r.Close();
                }
                // Returns false when no year_table row has that date and period, leaving Sgnook
                // and Subjar "".
                return Sgnook != "";
            });
        }
    }

    /// <summary>
    /// Adds a lesson at a chosen date and period (the homeroom dialog), and the lesson-table routines that the
    /// specialist's dialog (pop_add_new_jindo_input) calls through new pop_add_new_jindo(1).
    /// </summary>
    public class pop_add_new_jindo : pop_plain
    {
        ComboBox subj, per;
        MonthCalendar cal;
        TextBox tdan, tnae;
        CheckBox fix;
        public List<string> Ee_hakja_sungchigijun_a { get; set; }
        public List<string> Ee_hakja_sungchigijun_b { get; set; }
        public string Ee_changed_jj { get; private set; }
        public List<string> Ee_changed_sgno { get; private set; }

        /// <summary>
        /// A bare instance without controls, made only to call the table routines below. Its OK
        /// handler, combos and Ee_changed_ fields are never set.
        /// </summary>
        public pop_add_new_jindo(int any) : base("") { }
        public pop_add_new_jindo() : base("새 진도 추가")
        {
            Ee_changed_jj = "";
            Ee_changed_sgno = new List<string>();
            // The subjects come from orid.ini. Their first character is later used as the table
            // name.
            subj = add("과목", combo(get_subjlist(false).ToArray()));
            cal = add("날짜", new MonthCalendar { MaxSelectionCount = 1 });
            per = add("교시", combo("1교시", "2교시", "3교시", "4교시", "5교시", "6교시", "7교시"));
            tdan = add("단원", new TextBox());
            tnae = add("학습 내용", new TextBox());
            fix = add("", new CheckBox { Text = "날짜-진도 고정", Checked = true });
            buttons(() =>
            {
                DateTime d = cal.SelectionStart;
                string hakgi = "1", sgno = "";
                using (OleDbConnection cy = open("year_table.mdb"))
                {
                    OleDbCommand q = new OleDbCommand("Select anow From year_table Where adate = ? and achasi = ?", cy);
                    q.Parameters.AddWithValue("@adate", d.Month + "." + d.Day);
                    q.Parameters.AddWithValue("@achasi", per.SelectedIndex.ToString());
                    // The slot is the anow of the chosen date and period, or "" when there is
                    // none.
                    sgno = (q.ExecuteScalar() ?? "").ToString();
                    // Semester 2 begins at the st2 of the time_table row with u1 '2'. With st2
                    // "400", slot 412 gives semester 2 and sj2.mdb, and slot 120 stays in sj1. A
                    // non-numeric value on either side keeps semester "1".
                    string st2 = (new OleDbCommand("Select st2 From time_table Where u1 = '2'", cy).ExecuteScalar() ?? "").ToString();
                    int n, s2;
                    if (int.TryParse(sgno, out n) && int.TryParse(st2, out s2) && n >= s2) hakgi = "2";
                    // No slot, or no content, returns false before anything is written.
                    if (sgno == "" || tnae.Text == "") return false;
                    // The table is the subject's first character, e.g. "국어" gives "국".
                    string t = subj.Text.Substring(0, 1);
                    using (OleDbConnection cs = open("sj" + hakgi + ".mdb"))
                    {
                        // Builds the 13 fields add_jindo_nae_db expects: semester, table, unit,
                        // content, six empty fields (sgs to sp3), the area (only for 바, 슬, 즐), the
                        // slot, and "g" when the lesson is locked.
                        string r = add_jindo_nae_db(hakgi + "レ" + t + "レ" + tdan.Text + "レ" + tnae.Text + "レレレレレレレ" + (t == "바" || t == "슬" || t == "즐" ? t : "")
                            + "レ" + sgno + "レ" + (fix.Checked ? "g" : ""), true, cs, cy);
                        apply_alldata.Form1 ap = new apply_alldata.Form1("1");
                        ap.set_jucha_jindo_new_subj(hakgi, "", cy, cs);
                        ap.Dispose();
                        // Any result other than "1" goes to gojung_remove. A "0" has no "レ" there,
                        // so nothing changes.
                        if (r != "1") gojung_remove(r, cs, cy);
                    }
                }
                // Tells the caller the semester changed and appends the slot. Each accepted OK
                // adds one entry.
                Ee_changed_jj = hakgi;
                Ee_changed_sgno.Add(sgno);
                return true;
            });
        }

        /// <summary>The subjects to add to: the specialist's "subject-grade-class" list (jundam.mdb) or the grade's subjects (orid.ini).</summary>
        public List<string> get_subjlist(bool jundam)
        {
            List<string> l = new List<string>();
            // Without jundam, the list is orid.ini [subjlong] for the login grade, split on
            // commas, with empty and "error" entries dropped.
            if (!jundam)
                return IniControl.getIni(".\\orid.ini", "subjlong", IniControl.getIni(".\\usd.ini", "login", "ayear")).Split(',').Where(s => s != "" && s != "error").ToList();
            using (OleDbConnection c = open("jundam.mdb"))
            {
                OleDbDataReader r = new OleDbCommand("Select jsubj, jyear, jban From jundam order by jsubj, jyear, jban", c).ExecuteReader();
                while (r.Read()) l.Add(r[0] + "-" + r[1] + "-" + r[2]);
                r.Close();
            }
            return l;
        }

        /// <summary>Warns when the slot is not a school period.</summary>
        public void pandan_sgno_suupil2(string sgno, string hakgi, string table)
        {
            using (OleDbConnection c = open("year_table.mdb"))
            {
                OleDbCommand q = new OleDbCommand("Select ailsu From year_table Where anow = ?", c);
                q.Parameters.AddWithValue("@anow", sgno);
                // Any ailsu other than "1", including a slot with no row, only shows the warning.
                // Nothing is stopped.
                if ((q.ExecuteScalar() ?? "").ToString() != "1")
                    MessageBox.Show("선택한 시간은 수업이 없는 시간입니다.");
            }
        }

        /// <summary>
        /// Inserts the lesson ss ("semesterレtableレsdanレssubレsgsレsgtレsjunレstjunレsp_tレsp3レayoungレsgnoレsp1") before the first
        /// lesson placed after its slot; a locked lesson ("g") also locks the slot. "0": not added; "1": added;
        /// "tableレslot": added and locked, for gojung_remove.
        /// </summary>
        public string add_jindo_nae_db(string ss, bool anyok, OleDbConnection Connsj, OleDbConnection Connyt)
        {
            string[] f = ss.Split('レ');
            // Fewer than 13 fields, or no slot, returns "0" and writes nothing.
            if (f.Length < 13 || f[11] == "") return "0";
            string t = f[1];
            // The slot must be numeric for int.Parse.
            int slot = int.Parse(f[11]), sno = 0, at = 0;
            OleDbDataReader r = new OleDbCommand("Select sno, sgno From " + t + " order by sno", Connsj).ExecuteReader();
            // at becomes the sno of the first lesson, in sno order, whose numeric sgno is past the
            // slot. Lessons with a non-numeric sgno are skipped. sno ends as the last lesson's
            // number.
            while (r.Read())
            {
                int g;
                sno = Convert.ToInt32(r[0]);
                if (at == 0 && int.TryParse(r[1].ToString(), out g) && g > slot) at = sno;
            }
            r.Close();
            // With no later lesson the new one goes at the end. An empty table gives sno 1. With
            // lessons at slots 100, 105 and 110 (sno 1 to 3), a new slot 107 gets at 3.
            if (at == 0) at = sno + 1;
            // Lessons from at onward move down one before the insert, so sno stays unique and
            // without gaps.
            OleDbCommand u = new OleDbCommand("update " + t + " set sno = sno + 1 where sno >= ?", Connsj);
            u.Parameters.AddWithValue("@sno", at);
            u.ExecuteNonQuery();
            // The values bind in order: at for sno, then fields 2 to 12 for sdan through sp1. scs
            // and sct are always '1'.
            OleDbCommand i = new OleDbCommand("insert into " + t + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, ayoung, sgno, sp1, scs, sct) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, '1', '1')", Connsj);
            i.Parameters.AddWithValue("@sno", at);
            for (int k = 2; k <= 12; k++) i.Parameters.AddWithValue("@f" + k, f[k]);
            i.ExecuteNonQuery();
            // An unlocked lesson returns "1". A locked one also marks its year_table slot with sjg
            // 'g' and returns "tableレslot".
            if (f[12] != "g") return "1";
            OleDbCommand y = new OleDbCommand("update year_table set sjg = 'g' where anow = ?", Connyt);
            y.Parameters.AddWithValue("@anow", f[11]);
            y.ExecuteNonQuery();
            return t + "レ" + f[11];
        }

        public void gojung_remove(List<string> ll, OleDbConnection Connsj, OleDbConnection Connyt)
        {
            // Runs the single-slot version for each "tableレslot" entry.
            foreach (string s in ll) gojung_remove(s, Connsj, Connyt);
        }

        /// <summary>A slot holds one locked lesson: of the lessons locked to "tableレslot", all but the newest (highest sno2) are unlocked.</summary>
        public void gojung_remove(string e, OleDbConnection Connsj, OleDbConnection Connyt)
        {
            string[] p = e.Split('レ');
            if (p.Length < 2) return;
            // With sno2 12 and 30 both locked to slot 412, lesson 12 loses its 'g'. The slot is
            // bound twice because OleDb fills ? placeholders by position.
            OleDbCommand u = new OleDbCommand("update " + p[0] + " set sp1 = '' where sp1 = 'g' and sgno = ? and sno2 < (select max(sno2) from " + p[0] + " where sp1 = 'g' and sgno = ?)", Connsj);
            u.Parameters.AddWithValue("@sgno", p[1]);
            u.Parameters.AddWithValue("@sgno2", p[1]);
            u.ExecuteNonQuery();
        }
    }
}
