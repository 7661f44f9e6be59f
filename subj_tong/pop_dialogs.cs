// 026's missing dialogs, each with the members popup_subj_edit (and 017 for pop_print) uses, in the plainest form.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.subj_tong
{
    /// <summary>Registers a big theme (tong) in the term's file.</summary>
    public class pop_reg_subj : pop_base
    {
        /// <summary>
        /// Index 0 is term 1 and index 1 is term 2; Hakgi turns the index into "1" or "2".
        /// </summary>
        ComboBox hh = combo("1학기", "2학기");
        TextBox title, sigi;
        /// <summary>
        /// The setter selects term 2 only for exactly "2"; any other value, null included, selects
        /// term 1.
        /// </summary>
        public string Hakgi { get { return (hh.SelectedIndex + 1).ToString(); } set { hh.SelectedIndex = value == "2" ? 1 : 0; } }
        public string Title { get { return title.Text.Trim(); } }
        /// <summary>
        /// Chains to the parameterless constructor first so hh exists before the Hakgi setter runs.
        /// </summary>
        public pop_reg_subj(string hakgi) : this() { Hakgi = hakgi; }
        public pop_reg_subj() : base("대주제 등록")
        {
            add("학기", hh);
            title = add("대주제", new TextBox());
            sigi = add("시기", new TextBox());
            // A blank title keeps the dialog open. Otherwise the theme goes into sj1.mdb or
            // sj2.mdb unless a row with the same title and term label (for example "2학기") exists;
            // then nothing is written, but OK still closes the dialog.
            buttons(() =>
            {
                if (Title == "") return false;
                using (OleDbConnection c = open("sj" + Hakgi + ".mdb"))
                {
                    if (rows(c, "Select ano From tong Where big_title = ? and hakgi = ?", Title, Hakgi + "학기").Count == 0)
                        exec(c, "insert into tong (big_title, sigi, hakgi, bigo) values (?, ?, ?, '')", Title, sigi.Text, Hakgi + "학기");
                }
                return true;
            });
        }
    }

    /// <summary>
    /// A plain confirmation whose only output is the dialog result.
    /// </summary>
    public class pop_confirm_outlist : pop_base
    {
        public pop_confirm_outlist() : base("주제 통합에서 제외")
        {
            wide(new Label { Text = "선택한 차시를 주제 통합 학습에서 제외합니다.", AutoSize = true });
            // With no validator, OK always closes with OK.
            buttons(null);
        }
    }

    /// <summary>Confirms deleting a lesson; iuu is the reason kept with the deletion.</summary>
    public class pop_dell_nae : pop_base
    {
        Label what;
        TextBox why;
        public string nae { set { what.Text = value; } }
        /// <summary>
        /// Disabling the reason box also makes iuu return "" whatever text the box holds.
        /// </summary>
        public bool iuu_disenable { set { why.Enabled = !value; } }
        public string iuu { get { return why.Enabled ? why.Text : ""; } }
        public pop_dell_nae() : base("진도 삭제")
        {
            what = add("삭제할 차시", new Label { AutoSize = true });
            why = add("삭제 이유", new TextBox());
            buttons(null);
        }
    }

    /// <summary>Merges two lessons into one: the subject kept (Selectsubj_index 0 or 1) and the merged text Nae0.</summary>
    public class make_subjs_jindo_one : pop_base
    {
        RadioButton r1, r2;
        TextBox n0;
        Label n1, n2;
        public string Subj1 { set { r1.Text = value; } }
        public string Subj2 { set { r2.Text = value; } }
        /// <summary>
        /// Reads 1 only when the second radio is checked, so neither checked counts as 0; setting
        /// any value other than 0 or 1 unchecks both.
        /// </summary>
        public int Selectsubj_index { get { return r2.Checked ? 1 : 0; } set { r1.Checked = value == 0; r2.Checked = value == 1; } }
        public string Nae0 { get { return n0.Text; } set { n0.Text = value; } }
        public string Nae1 { get { return n1.Text; } set { n1.Text = value; } }
        public string Nae2 { get { return n2.Text; } set { n2.Text = value; } }
        public string Bigo_iuu { get { return ""; } }
        public make_subjs_jindo_one() : base("차시 합치기")
        {
            // r1 and r2 share the same panel, so Windows Forms keeps them mutually exclusive:
            // checking one unchecks the other.
            r1 = add("과목 1", new RadioButton { AutoSize = true });
            n1 = add("내용 1", new Label { AutoSize = true });
            r2 = add("과목 2", new RadioButton { AutoSize = true });
            n2 = add("내용 2", new Label { AutoSize = true });
            n0 = add("합친 내용", new TextBox());
            buttons(null);
        }
    }

    /// <summary>Adds a theme lesson at a chosen period: the period (Mmddidx into the list, Mmdd its text), subject and contents.</summary>
    public class pop_jujae_edit : pop_base
    {
        ComboBox slot, subj, sojujae;
        TextBox dan, nae, page, page2, junbi, bigo, spt;
        /// <summary>
        /// Both lists hold 1-based period numbers (SelectedIndex + 1), which is how the OK check
        /// compares them; gojung stays empty unless Ee_gojunglist replaces it.
        /// </summary>
        List<int> used, gojung = new List<int>();
        public string Dae_title { set { Text = "주제 통합 수업일 추가 - " + value; } }
        /// <summary>
        /// Empty strings are dropped; each assignment appends, so setting it twice lists the items
        /// twice.
        /// </summary>
        public List<string> Sojejae_arr { set { sojujae.Items.AddRange(value.Where(s => s != "").ToArray()); } }
        public string Ee_hakgi { get; set; }
        public List<int> Ee_gojunglist { set { gojung = value; } }
        public List<string> Ee_hakja_sungchgijun_a { get; set; }
        public List<string> Ee_hakja_sungchgijun_b { get; set; }
        public int Mmddidx { get { return slot.SelectedIndex; } }
        public string Subj { get { return subj.Text; } }
        public string So_title { get { return sojujae.Text; } }
        public string Dan { get { return dan.Text; } }
        public string Nae { get { return nae.Text; } }
        public string Page { get { return page.Text; } }
        public string Page2 { get { return page2.Text; } }
        public string Junbimul { get { return junbi.Text; } }
        public string Bigo { get { return bigo.Text; } }
        public string Mmdd { get { return slot.Text; } }
        public string Spt { get { return spt.Text; } }
        public string ee_sungchigijun { get { return ""; } }
        public string Bigoedit { get { return ""; } }
        public pop_jujae_edit(bool first, List<string> subjs, List<string> mmddlist, List<int> junae) : base("주제 통합 수업일 추가")
        {
            used = junae;
            // combo selects the first slot before the handler below is attached, so the subject is
            // not matched to that first slot until the slot changes.
            slot = add("날짜-교시", combo(mmddlist.ToArray()));
            subj = add("과목", combo(subjs.ToArray()));
            slot.SelectedIndexChanged += (s, e) =>
            {
                // The last character of the slot text picks the subject. Every item starting with
                // it is selected in turn, so the last match wins, and no match leaves subj as it
                // was; empty slot text gives c = "", which every item starts with.
                string t = slot.Text, c = t.Length > 0 ? t.Substring(t.Length - 1) : "";
                for (int i = 0; i < subj.Items.Count; i++) if (subj.Items[i].ToString().StartsWith(c)) subj.SelectedIndex = i;
            };
            sojujae = add("소주제", new ComboBox());
            dan = add("단원", new TextBox());
            nae = add("학습 내용", new TextBox());
            page = add("쪽수", new TextBox());
            page2 = add("보조 쪽수", new TextBox());
            junbi = add("준비물", new TextBox());
            bigo = add("비고", new TextBox());
            spt = add("주제어", new TextBox());
            // OK needs a slot, a subject and a period absent from both lists; for SelectedIndex 2
            // the check looks for period 3.
            buttons(() => slot.SelectedIndex >= 0 && subj.Text != "" && !used.Contains(slot.SelectedIndex + 1) && !gojung.Contains(slot.SelectedIndex + 1));
        }
    }

    /// <summary>A new lesson for a period: Select_subj the subject's one-letter code, Select_nae its fields joined with 'レ'.</summary>
    public class pop_insert_newSj : pop_base
    {
        ComboBox subj;
        TextBox dan, nae, page, page2, junbi, bigo, spt;
        public string Ee_hakgi { get; set; }
        public List<string> Ee_hakja_sungchi_a { get; set; }
        public List<string> Ee_hakja_sungchi_b { get; set; }
        /// <summary>
        /// The one-letter subject code is the first character of the subject text, or "" when none
        /// is chosen.
        /// </summary>
        public string Select_subj { get { return subj.Text == "" ? "" : subj.Text.Substring(0, 1); } }
        public string Select_nae
        {
            get
            {
                // Only subjects 바, 슬 and 즐 fill field 11; every other subject leaves it empty.
                string a = "바슬즐".Contains(Select_subj) ? Select_subj : "";
                // Fifteen fields in fixed positions: 0 unit, 1 content, 4 and 5 pages, 6
                // materials, 7 remark, 11 the code above, 12 keyword; 2, 3, 8 to 10, 13 and 14
                // stay empty.
                return string.Join("レ", new[] { dan.Text, nae.Text, "", "", page.Text, page2.Text, junbi.Text, bigo.Text, "", "", "", a, spt.Text, "", "" });
            }
        }
        public string Ee_iuu { get { return ""; } }
        public pop_insert_newSj(string mmdd, string ayear, OleDbConnection Conn, string subject) : base("새 차시 삽입 - " + mmdd)
        {
            // The subjects are the comma-separated value for this year in the subjlong section of
            // orid.ini; a value of "error" gives no subjects.
            string l = IniControl.getIni(".\\orid.ini", "subjlong", ayear);
            subj = add("과목", combo(l == "error" ? new string[0] : l.Split(',')));
            // Preselects the item starting with subject. With several matches the last stays
            // selected, and an empty subject keeps the first item.
            for (int i = 0; i < subj.Items.Count; i++) if (subject != "" && subj.Items[i].ToString().StartsWith(subject)) subj.SelectedIndex = i;
            dan = add("단원", new TextBox());
            nae = add("학습 내용", new TextBox());
            page = add("쪽수", new TextBox());
            page2 = add("보조 쪽수", new TextBox());
            junbi = add("준비물", new TextBox());
            bigo = add("비고", new TextBox());
            spt = add("주제어", new TextBox());
            // OK needs a subject and non-blank lesson content.
            buttons(() => Select_subj != "" && nae.Text.Trim() != "");
        }
    }

    /// <summary>Picks the period (row) a lesson moves to: Select_idx indexes the lists, Sgnook is that period's sgno.</summary>
    public class pop_change_mmdd : pop_base
    {
        ListBox lb;
        List<string> sgnos;
        public List<string> Ee_seno { get; set; }
        public int Select_idx { get { return lb.SelectedIndex; } }
        /// <summary>
        /// sgnos is the caller's sgno list, indexed like the rows; with no selection Sgnook is "".
        /// </summary>
        public string Sgnook { get { return lb.SelectedIndex < 0 ? "" : sgnos[lb.SelectedIndex]; } }
        public pop_change_mmdd(List<string> dan, List<string> nae, List<string> sno, List<string> subj, List<string> spi, List<string> sgno, List<string> mmdd,
            System.Drawing.Point point, string now_mmdd, string now_sgno, string now_subj, List<int> same_subj, List<string> ilsu, List<string> sp1) : base("날짜-시간 변경: " + now_mmdd + " " + now_subj)
        {
            sgnos = sgno;
            // One row per entry of mmdd, so subj, dan, nae and sp1 must be at least as long; rows
            // whose sp1 is "g" are marked fixed.
            lb = list(Enumerable.Range(0, mmdd.Count).Select(i => mmdd[i] + "  " + subj[i] + "  " + dan[i] + " - " + nae[i] + (sp1[i] == "g" ? "  [고정]" : "")));
            // Starts on the current period; when now_sgno is not in the list, IndexOf gives -1 and
            // nothing is selected.
            lb.SelectedIndex = sgno.IndexOf(now_sgno);
            // OK needs a row other than the current period.
            buttons(() => lb.SelectedIndex >= 0 && sgnos[lb.SelectedIndex] != now_sgno);
        }
    }

    /// <summary>Picks another lesson of the subject for this period: Select_idx into the lists, its unit (Danok) and sno (Snook).</summary>
    public class pop_change_nae : pop_base
    {
        ListBox lb;
        List<string> dans, snos;
        public string Ee_clicksgno { get; set; }
        public int Select_idx { get { return lb.SelectedIndex; } }
        /// <summary>
        /// Danok and Snook index with the selection directly, so read them only after OK, which
        /// requires one.
        /// </summary>
        public string Danok { get { return dans[lb.SelectedIndex]; } }
        public string Snook { get { return snos[lb.SelectedIndex]; } }
        public pop_change_nae(List<string> dan, List<string> nae, List<string> sno, List<string> subj, List<string> spi, List<string> sgno, List<string> mmdd,
            System.Drawing.Point point, string now_mmdd, int now_idx, string subject, List<string> ilsu, List<string> sp1) : base("진도 바꾸기: " + now_mmdd)
        {
            dans = dan; snos = sno;
            lb = list(Enumerable.Range(0, dan.Count).Select(i => mmdd[i] + "  " + sno[i] + ". " + dan[i] + " - " + nae[i]));
            // now_idx is selected only when it lies within the list.
            if (now_idx < lb.Items.Count) lb.SelectedIndex = now_idx;
            // OK accepts only a row whose ilsu is "1" or "5" and whose sp1 is not "g".
            buttons(() => lb.SelectedIndex >= 0 && (ilsu[lb.SelectedIndex] == "1" || ilsu[lb.SelectedIndex] == "5") && sp1[lb.SelectedIndex] != "g");
        }
    }

    /// <summary>The search hits ('レ'-joined, field 6 the grid row); Okclick is the row picked, -1 for none.</summary>
    public class pop_search_jujae : pop_base
    {
        ListBox lb;
        List<string> found;
        public string Hakgi { get; set; }
        public List<string> Ee_hakja_sungchi_a { get; set; }
        public List<string> Ee_hakja_sungchi_b { get; set; }
        public bool Dbedit { get { return false; } }
        /// <summary>
        /// Field 6 of the picked hit is parsed as the grid row; no selection gives -1.
        /// </summary>
        public int Okclick { get { return lb.SelectedIndex < 0 ? -1 : int.Parse(found[lb.SelectedIndex].Split('レ')[6]); } }
        public pop_search_jujae(List<string> foundlist) : base("찾기")
        {
            found = foundlist;
            // Each hit shows fields 1 to 4 of its 'レ'-separated text.
            lb = list(found.Select(f => { string[] a = f.Split('レ'); return a[1] + "  " + a[2] + "  " + a[3] + " - " + a[4]; }));
            // Double-clicking a hit closes with OK at once.
            lb.DoubleClick += (s, e) => { if (lb.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
            if (lb.Items.Count > 0) lb.SelectedIndex = 0;
            buttons(null);
        }
    }

    /// <summary>Picks several theme rows to remove: Ee_rr the lessons' seno, Ee_hh the events' sgno.</summary>
    public class pop_outlist_multi : pop_base
    {
        CheckedListBox cl = new CheckedListBox { Width = 480, Height = 300, CheckOnClick = true };
        List<string[]> items = new List<string[]>();
        public List<string> Ee_nae
        {
            set
            {
                // Rows show fields 0, 2, 3 and 4. Each assignment appends, so setting it twice
                // repeats rows, but items and the list stay index-aligned.
                foreach (string s in value) { string[] a = s.Split('レ'); items.Add(a); cl.Items.Add(a[0] + "  " + a[2] + "  " + a[3] + " - " + a[4]); }
            }
        }
        public List<string> Ee_rr { get { return picked(true); } }
        public List<string> Ee_hh { get { return picked(false); } }
        List<string> picked(bool lesson)
        {
            // Each checked row goes to exactly one list by field 7: "1" sends its field 5 to
            // Ee_rr, and any other value sends its field 6 to Ee_hh.
            return cl.CheckedIndices.Cast<int>().Where(i => (items[i][7] == "1") == lesson).Select(i => lesson ? items[i][5] : items[i][6]).ToList();
        }
        public pop_outlist_multi() : base("여러 차시 제외")
        {
            wide(cl);
            buttons(null);
        }
    }

    /// <summary>
    /// Picks the big themes to take from a folder's sj1/sj2.mdb: Hakgi the term, Selectitems their ano, Selectitems_info
    /// "term레title레sigi레bigo", with a leading "0" when the term's file already has a theme of that title (it is replaced).
    /// </summary>
    public class pop_load_daejujae : pop_base
    {
        ComboBox hh = combo("1학기", "2학기");
        CheckedListBox cl = new CheckedListBox { Width = 400, Height = 250, CheckOnClick = true };
        List<string[]> themes = new List<string[]>();
        string dir;
        public string Hakgi { get { return (hh.SelectedIndex + 1).ToString(); } }
        public List<string> Selectitems { get { return cl.CheckedIndices.Cast<int>().Select(i => themes[i][0]).ToList(); } }
        /// <summary>
        /// Null until OK runs, since only the OK check builds it.
        /// </summary>
        public List<string> Selectitems_info { get; private set; }
        public pop_load_daejujae(string ahakgi, string from_dir) : base("불러올 대주제")
        {
            dir = from_dir;
            add("학기", hh);
            wide(cl);
            hh.SelectedIndexChanged += (s, e) => fill();
            // Term 2 is chosen when asked for or when the folder has no sj1.mdb; otherwise term 1.
            hh.SelectedIndex = ahakgi == "2" || !File.Exists(Path.Combine(dir, "sj1.mdb")) ? 1 : 0;
            // fill is also called directly, since re-selecting the index combo already chose
            // raises no change event; when index 1 was set, the list is filled twice.
            fill();
            // Each checked theme is looked up by title and its own term label in the term file in
            // the current directory, and a match prefixes "0". A title A of "1학기" with sigi "3월"
            // and empty bigo that already exists gives "01학기", A, "3월", "" joined with 'レ'. OK
            // needs at least one checked theme.
            buttons(() =>
            {
                Selectitems_info = new List<string>();
                using (OleDbConnection c = open("sj" + Hakgi + ".mdb"))
                    foreach (int i in cl.CheckedIndices)
                    {
                        string[] t = themes[i];
                        bool has = rows(c, "Select ano From tong Where big_title = ? and hakgi = ?", t[1], t[2]).Count > 0;
                        Selectitems_info.Add((has ? "0" : "") + t[2] + "レ" + t[1] + "レ" + t[3] + "レ" + t[4]);
                    }
                return Selectitems_info.Count > 0;
            });
        }
        void fill()
        {
            cl.Items.Clear();
            themes.Clear();
            string f = Path.Combine(dir, "sj" + Hakgi + ".mdb");
            // A folder without the term's file leaves the list empty.
            if (!File.Exists(f)) return;
            using (OleDbConnection c = open(f))
                themes.AddRange(rows(c, "Select ano, big_title, hakgi, sigi, bigo From tong Where hakgi = ? order by sigi, ano", Hakgi + "학기"));
            // Every theme starts checked.
            foreach (string[] t in themes) cl.Items.Add(t[1], true);
        }
    }

    /// <summary>Adds an event period of the term (ailsu 4, or 6 for a whole-day event) to the theme Anoc; Sgno_select is its anow.</summary>
    public class pop_addHangsail : pop_base
    {
        ListBox lb;
        List<string[]> slots = new List<string[]>();
        string hakgi, ayear;
        public string Anoc { get; set; }
        /// <summary>
        /// Set only when save succeeds.
        /// </summary>
        public string Sgno_select { get; private set; }
        public pop_addHangsail(string ahakgi, string aayear) : base("행사 적용 수업일 추가")
        {
            hakgi = ahakgi; ayear = aayear;
            using (OleDbConnection y = open("year_table.mdb"))
            using (OleDbConnection c = open("sj" + hakgi + ".mdb"))
            {
                // st2 is the term boundary from the time_table row with u1 = '2', or 0 when there
                // is none: term 1 takes ano below it, and term 2 takes ano from it up.
                string st2 = rows(y, "Select st2 From time_table Where u1 = '2'").Select(r => r[0]).FirstOrDefault() ?? "0";
                List<string> have = rows(c, "Select sgno From tong_h").Select(r => r[0]).ToList();
                foreach (string[] r in rows(y, "Select anow, adate, aday, achasi, ailsu, asubj From year_table Where ano " + (hakgi == "2" ? ">=" : "<") +
                    " ? and ailsu in ('4', '6') order by ano", int.Parse(st2)))
                    if (!have.Contains(r[0].TrimStart('0'))) slots.Add(r);
            }
            // achasi counts from 0, so "0" shows as 1교시; ailsu 6 shows as a whole-day event, and
            // the others show with their subject.
            lb = list(slots.Select(r => r[1] + "(" + r[2] + ")-" + (int.Parse(r[3]) + 1) + "교시 " + (r[4] == "6" ? "전일 행사" : r[5] + " 행사")));
            buttons(save);
        }
        bool save()
        {
            // No selection or an empty Anoc keeps the dialog open.
            if (lb.SelectedIndex < 0 || (Anoc ?? "") == "") return false;
            string[] r = slots[lb.SelectedIndex];
            string subj = "행사", dan = "", nae = "", spt = "", ayoung = "", stjun = "";
            using (OleDbConnection c = open("sj" + hakgi + ".mdb"))
            {
                // A whole-day event takes its unit from the huhangsa row in sm_md.mdb for that
                // date. Any other event copies fields from the 행 row of that period; the last row
                // wins, and sub is used when sdan is empty. With no row, the subject stays "행사"
                // and the rest stay empty.
                if (r[4] == "6")
                    using (OleDbConnection m = open("sm_md.mdb"))
                        dan = rows(m, "Select nayoung From huhangsa Where shmd = ?", r[1]).Select(x => x[0]).FirstOrDefault() ?? "";
                else
                    foreach (string[] h in rows(c, "Select subj, sdan, nae, sp_t, ayoung, stjun, sub From 행 Where sgno = ?", r[0]))
                    { subj = h[0]; dan = h[1] == "" ? h[6] : h[1]; nae = h[2]; spt = h[3]; ayoung = h[4]; stjun = h[5]; }
                // Values bind by position to the 12 ? markers: w_ssub and sp3 get '', sil gets
                // ailsu, and sgno gets anow as an integer.
                exec(c, "insert into tong_h (ano, sdan, ssub, sgno, subj, sp_t, mmdd, yuil, gyosi, w_ssub, sil, sp3, ayoung, stjun) values (?, ?, ?, ?, ?, ?, ?, ?, ?, '', ?, '', ?, ?)",
                    int.Parse(Anoc), dan, nae, int.Parse(r[0]), subj, spt, r[1], r[2], r[3], r[4], ayoung, stjun);
            }
            Sgno_select = r[0];
            return true;
        }
    }

    /// <summary>Downloads a theme file that the school shared on its server (folder jujae{grade}) into bin; Yes when it came.</summary>
    public class pop_cloud : pop_base
    {
        ComboBox hh = combo("1학기", "2학기");
        ListBox lb;
        public string Hakgidown { get { return (hh.SelectedIndex + 1).ToString(); } }
        public pop_cloud(string ayear) : base("주제 통합 자료 받기")
        {
            // The server folder is "jujae" plus the ayear argument.
            string dir = "jujae" + ayear + "/";
            List<string> files = new List<string>();
            // A failed or null listing leaves the list empty.
            try { files = new web_hamsu.Form1().load_filename_from_web(dir) ?? files; } catch { }
            add("학기", hh);
            lb = list(files, 200);
            buttons(() =>
            {
                if (lb.SelectedIndex < 0) return false;
                // Only the part before the first '|' of an entry is the file name; it is saved
                // under the same name in bin.
                string f = lb.SelectedItem.ToString().Split('|')[0];
                // The download's boolean result decides whether the dialog closes, and success
                // closes with Yes instead of OK.
                return new web_hamsu.Form1().down_one_file_fromweb(dir, "bin", f, f, true, "ok" + "scm" + "g" + "ood" + "scm" + "~!");
            }, DialogResult.Yes);
        }
    }

    // 한글에서 편집: the theme's lessons edited in the HWP control (stubs/Hwp here), written back through Ee_nn.
    /// <summary>A big theme of the term in the HWP control, a field per lesson (named by its seno) holding its content; OK writes the
    /// edited lessons into a copy of the term's file (Ee_nn) from which the caller loads the theme (Ee_info) back.</summary>
    public class pop_edit_hwp : pop_base
    {
        AxHWPCONTROLLib.AxHwpCtrl hwp = new AxHWPCONTROLLib.AxHwpCtrl { Size = new System.Drawing.Size(700, 400) };
        ComboBox theme = combo();
        List<string[]> themes = new List<string[]>(), lessons = new List<string[]>();
        public string Ee_ano { get; set; }
        public string Ee_hakgi { get; set; }
        public string Ee_ayear { get; set; }
        /// <summary>
        /// Ee_nn and Ee_info stay "" unless OK succeeds.
        /// </summary>
        public string Ee_nn { get; private set; } = "";
        public string Ee_info { get; private set; } = "";
        public pop_edit_hwp() : base("한글에서 편집")
        {
            add("대주제", theme);
            wide(hwp);
            // Themes are read on Load because Ee_hakgi and Ee_ano are set after construction.
            // Selecting a theme raises the change handler below, and an Ee_ano not found falls
            // back to the first theme.
            Load += (s, e) =>
            {
                using (OleDbConnection c = open("sj" + Ee_hakgi + ".mdb"))
                    themes = rows(c, "Select ano, big_title, sigi, bigo From tong Where hakgi = ? order by sigi, ano", Ee_hakgi + "학기");
                foreach (string[] t in themes) theme.Items.Add(t[1]);
                if (themes.Count > 0) theme.SelectedIndex = Math.Max(0, themes.FindIndex(t => t[0] == Ee_ano));
            };
            theme.SelectedIndexChanged += (s, e) =>
            {
                // CreateDirectory makes bin when it is missing and returns it, and its Name is
                // "bin", so f is bin\jujae_edit.hwp.
                string f = Path.Combine(Directory.CreateDirectory("bin").Name, "jujae_edit.hwp");
                using (OleDbConnection c = open("sj" + Ee_hakgi + ".mdb"))
                    lessons = rows(c, "Select seno, ssub From tongnae Where ano = ? order by sgno, seno", int.Parse(themes[theme.SelectedIndex][0]));
                // The file holds the theme title, then one "seno=ssub" line per lesson ordered by
                // sgno and then seno; it is rewritten on each theme change.
                File.WriteAllLines(f, new[] { theme.Text }.Concat(lessons.Select(l => l[0] + "=" + l[1])));
                hwp.Open(f);
            };
            // OK copies the term file into bin, overwriting any older copy. It writes each
            // lesson's ssub from the control field named by its seno into that copy only, so the
            // term file is left as it was.
            buttons(() =>
            {
                if (theme.SelectedIndex < 0) return false;
                string[] t = themes[theme.SelectedIndex];
                Ee_nn = Path.Combine("bin", "sj" + Ee_hakgi + ".mdb");
                File.Copy("sj" + Ee_hakgi + ".mdb", Ee_nn, true);
                using (OleDbConnection c = open(Ee_nn))
                    foreach (string[] l in lessons) exec(c, "update tongnae set ssub = ? where seno = ?", hwp.GetFieldText(l[0]), int.Parse(l[0]));
                // Ee_info follows the layout of pop_load_daejujae with the leading "0", for
                // example "01학기", title, sigi and bigo joined with 'レ'.
                Ee_info = "0" + Ee_hakgi + "학기レ" + t[1] + "レ" + t[2] + "レ" + t[3];
                return true;
            });
        }
    }

    /// <summary>Prints the theme progress (제1보 to 제5보) through popup_subj_edit's print routines.</summary>
    public class pop_print : pop_base
    {
        /// <summary>
        /// Form index 2 covers both 제3보 and 제4보, so four routines serve five forms.
        /// </summary>
        ComboBox kind = combo("제1보", "제2보", "제3, 4보", "제5보"), hh = combo("1학기", "2학기");
        CheckBox dae = new CheckBox { Text = "대주제별", AutoSize = true };
        public pop_print() : this(false) { }
        public pop_print(bool printapply) : base("주제 통합 진도 인쇄")
        {
            add("양식", kind);
            add("학기", hh);
            add("", dae);
            // The printing object is created with argument 1 and disposed once the chosen routine
            // returns. Every routine gets the term (1 or 2), the per-theme option and the shared
            // b_bigo value, and OK always closes the dialog.
            buttons(() =>
            {
                int h = hh.SelectedIndex + 1;
                var b = hf_save_subjyearplan.Form1.bigo_joung.b_bigo;
                using (popup_subj_edit p = new popup_subj_edit(1))
                {
                    if (kind.SelectedIndex == 0) p.print_hml_jujae_jindo(h, dae.Checked, b);
                    else if (kind.SelectedIndex == 1) p.print_hml_jujae_jindo2(h, dae.Checked, b);
                    else if (kind.SelectedIndex == 2) p.print_hml_jujae_jindo34(h, dae.Checked, b);
                    else p.print_hml_jujae_jindo5(h, dae.Checked, b);
                }
                return true;
            });
        }
    }

    /// <summary>
    /// Reorders the periods of one theme: its lessons take the theme's periods in the new order. The work is done on copies
    /// in temp_save2 (sj{term}.mdb, year_table.mdb), which the caller copies back when Ee_changed.
    /// </summary>
    public class pop_up_down_multy : pop_base
    {
        ListBox lb;
        /// <summary>
        /// Each row holds seno, sgno, mmdd, yuil, gyosi, subj, sdan, ssub and sno in that order;
        /// the list box shows fields 5 to 7 at the same index.
        /// </summary>
        List<string[]> les = new List<string[]>();
        public string Ee_ahakgi { get; set; }
        public string Ee_anoo { get; set; }
        public string Ee_tt { set { Text = "주제 통합 시간 순서 조정 - " + value; } }
        public bool Ee_changed { get; private set; }
        public pop_up_down_multy() : base("주제 통합 시간 순서 조정")
        {
            lb = list(new string[0]);
            FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true };
            Button up = new Button { Text = "▲" }, down = new Button { Text = "▼" };
            up.Click += (s, e) => move(-1);
            down.Click += (s, e) => move(1);
            p.Controls.Add(up); p.Controls.Add(down);
            wide(p);
            Load += (s, e) =>
            {
                // Read on Load because Ee_ahakgi and Ee_anoo are set after construction; rows
                // start in period order.
                using (OleDbConnection c = open("sj" + Ee_ahakgi + ".mdb"))
                    les = rows(c, "Select seno, sgno, mmdd, yuil, gyosi, subj, sdan, ssub, sno From tongnae Where ano = ? order by sgno", int.Parse(Ee_anoo));
                foreach (string[] r in les) lb.Items.Add(r[5] + "  " + r[6] + " - " + r[7]);
            };
            buttons(save);
        }
        void move(int d)
        {
            // Does nothing without a selection or at either end of the list.
            int i = lb.SelectedIndex, j = i + d;
            if (i < 0 || j < 0 || j >= les.Count) return;
            // les and the list box are swapped together so their indexes stay aligned, and the
            // selection follows the moved row.
            string[] t = les[i]; les[i] = les[j]; les[j] = t;
            object o = lb.Items[i]; lb.Items[i] = lb.Items[j]; lb.Items[j] = o;
            lb.SelectedIndex = j;
        }
        bool save()
        {
            // The theme's periods, sorted numerically by sgno, are dealt to the lessons in their
            // new order: with lesson A on period 5 and B on 9, moving B up gives B period 5 and A
            // period 9.
            List<string[]> slots = les.Select(r => new[] { r[1], r[2], r[3], r[4] }).OrderBy(s => int.Parse(s[0])).ToList();
            Directory.CreateDirectory("temp_save2");
            string sj = "sj" + Ee_ahakgi + ".mdb";
            // Both files are copied to temp_save2, overwriting earlier copies, and only the copies
            // are updated.
            File.Copy(sj, Path.Combine("temp_save2", sj), true);
            File.Copy("year_table.mdb", Path.Combine("temp_save2", "year_table.mdb"), true);
            using (OleDbConnection c = open("temp_save2\\" + sj))
            using (OleDbConnection y = open("temp_save2\\year_table.mdb"))
                for (int i = 0; i < les.Count; i++)
                {
                    // Lessons that keep their period are skipped, so Ee_changed stays false when
                    // the order is unchanged.
                    if (les[i][1] == slots[i][0]) continue;
                    Ee_changed = true;
                    exec(c, "update tongnae set sgno = ?, mmdd = ?, yuil = ?, gyosi = ? where seno = ?", slots[i][0], slots[i][1], slots[i][2], slots[i][3], int.Parse(les[i][0]));
                    // The period's subject in year_table follows the lesson now placed there.
                    exec(y, "update year_table set asubj = ? where anow = ?", les[i][5], slots[i][0]);
                }
            return true;
        }
    }

    /// <summary>Each subject's lessons against its periods this term; picking a subject sends its first period without a lesson (or its first period).</summary>
    public class pop_consj_Form : Form
    {
        /// <summary>
        /// Handlers receive the chosen period's anow as a string, or "" for a subject with no
        /// periods.
        /// </summary>
        public delegate void FormSendDataHandler(object obj);
        public event FormSendDataHandler FormSendEvent;
        ListBox lb = new ListBox { Dock = DockStyle.Fill };
        /// <summary>
        /// keys[i] belongs to list row i; both are cleared and refilled together.
        /// </summary>
        List<string> keys = new List<string>();
        public string Ee_hakgi { get; set; }
        public pop_consj_Form()
        {
            Name = "pop_consj_Form";
            Text = "연계 시수";
            Size = new System.Drawing.Size(320, 400);
            Controls.Add(lb);
            lb.DoubleClick += (s, e) => { if (lb.SelectedIndex >= 0 && FormSendEvent != null) FormSendEvent(keys[lb.SelectedIndex]); };
            // Load fills the list for Ee_hakgi, which the caller sets before the form is shown.
            Load += (s, e) => set_consjform(Ee_hakgi, "");
        }
        /// <summary>
        /// Opens sj{term}.mdb and year_table.mdb from the current directory for one refill and
        /// disposes both afterwards.
        /// </summary>
        public void set_consjform(string hakgi, string jj)
        {
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb"))
            using (OleDbConnection y = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                c.Open(); y.Open();
                set_consjform(hakgi, jj, c, y);
            }
        }
        public void set_consjform(string hakgi, string jj, OleDbConnection Conn, OleDbConnection Conny)
        {
            Ee_hakgi = hakgi;
            lb.Items.Clear();
            keys.Clear();
            // st2 is the term boundary, as in pop_addHangsail; it stays "0" when time_table has no
            // row with u1 = '2'.
            string ayear = IniControl.getIni(".\\usd.ini", "login", "ayear"), st2 = "0";
            OleDbDataReader dr = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny).ExecuteReader();
            if (dr.Read()) st2 = dr[0].ToString();
            dr.Close();
            // The year's subjects come from the subj section of orid.ini. "바,슬,즐" is folded into
            // the single entry 통, and empty or "error" entries are skipped.
            foreach (string s in IniControl.getIni(".\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통").Split(','))
            {
                if (s == "" || s == "error") continue;
                // 통 counts the codes 바, 슬, 즐 and 통, 창 counts six codes, and any other subject
                // counts only itself.
                string codes = s == "통" ? "'바', '슬', '즐', '통'" : s == "창" ? "'창', '자', '동', '봉', '진', '안'" : "'" + s + "'";
                List<string> slots = new List<string>();
                // The term's periods with ailsu 1, 4, 5 or 11 for those codes, in ano order.
                dr = new OleDbCommand("Select anow From year_table Where ano " + (hakgi == "2" ? ">= " : "< ") + st2 + " and ailsu in ('1', '4', '5', '11') and asubj in (" + codes + ") order by ano", Conny).ExecuteReader();
                while (dr.Read()) slots.Add(dr[0].ToString());
                dr.Close();
                // n adds the rows of the table named after the subject to the 행 rows with those
                // codes.
                int n = (int)new OleDbCommand("Select count(sno) From " + s, Conn).ExecuteScalar() + (int)new OleDbCommand("Select count(sno) From 행 Where subj in (" + codes + ")", Conn).ExecuteScalar();
                lb.Items.Add(s + ": 진도 " + n + "차시 / 시간 " + slots.Count);
                // The key is the period right after n lessons, clamped to the last period: with 10
                // periods, n = 3 gives slots[3] and n = 12 gives slots[9].
                keys.Add(slots.Count == 0 ? "" : slots[Math.Min(n, slots.Count - 1)]);
            }
        }
    }
}
