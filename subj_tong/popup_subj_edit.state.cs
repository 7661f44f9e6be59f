// 026's form code: constructors, state fields, Load/closing, and the lesson-grid loaders (load_data_sj, reload_data_sj).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.subj_tong
{
    public struct IconInfo { public bool fIcon; public int xHotspot; public int yHotspot; public IntPtr hbmMask; public IntPtr hbmColor; }

    public partial class popup_subj_edit : Form
    {
        /// <summary>
        /// ConStr stays empty until the second constructor or the comboBox3 handler sets it to
        /// sj1.mdb or sj2.mdb. ConStr2 always names year_table.mdb. Both are relative to the
        /// working directory, and anything that opens ConStr needs one of those setters to have run
        /// first.
        /// </summary>
        string ConStr = "", ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        /// <summary>
        /// hakgi holds "1" or "2". It picks the sj database file and the direction of the ano
        /// comparison in load_data_sj. anoc is the theme ano passed to load_data_subj_tong and is
        /// cleared on a term change.
        /// </summary>
        string hakgi = "1", ayear = "", anoc = "", malg = "", tongbun = "", presubj = "", preselectedsubj = "", sub_sgno_allsubj = "";
        /// <summary>
        /// stok is a re-entry guard. While it is false, the comboBox3 and comboBox2 handlers skip
        /// reloading, and each loader saves it, clears it and restores it on exit.
        /// </summary>
        bool stok, ee_subjedit_all, db_changed, printapply, reload_from, combox1click, dragging, dragging_dg1, mdown, mdown_dg1,
            hangsa_drag, dv2_editmode, dv2_editmode_dg1, updown_backup, undo_redo, picturebox_undo_enable, picturebox_redo_enable,
            youngyuk_pungsung = true, allsubj_view = true;
        /// <summary>
        /// maxgysi is comboBox4's index plus 6, so it runs from 6 to 9, and year_table rows are
        /// kept only where achasi is below it. SplitAno is the first ano of term 2.
        /// </summary>
        int maxgysi = 6, daejujae_select_index, new_sisu_jj, first_selected_rows_dv2, redo_current, db_saved_maxinum = 20,
            downsell_X = -1, downsell_Y = -1, downsell_X_dg1 = -1, downsell_Y_dg1 = -1, endsell_Y_dg1, mouseDownX, mouseDownY, xfp_dg1, yfp_dg1,
            SplitAno, st2_sgnoint;
        /// <summary>
        /// An empty SplitAnoText means the term split has not been read yet, and set_split_ano uses
        /// this to read it only once.
        /// </summary>
        string SplitAnoText = "", SplitSequenceText = "";
        Point previousSelect, previousSelect_dg1;
        Color all_jujae = Color.LightSkyBlue, now_jujae = Color.Orange, hangsa_color = Color.Khaki, hangsa_color_junil = Color.Plum,
            danchuck_color = Color.LightGray, tcolor = SystemColors.Control;
        List<string> subjlist = new List<string>(), bigTitleAnoList = new List<string>(), selected_jujae_seno = new List<string>(),
            mmddlist = new List<string>(), mmddlist_subj = new List<string>(), mmddlist_anow = new List<string>(), yuil_chasi = new List<string>(),
            hakja_sungchigijun_a = new List<string>(), hakja_sungchigijun_b = new List<string>(), subjlist22 = new List<string>(),
            subjarr_younkyuk = new List<string>(), subjarr_younkyuk_fix = new List<string>(), subj_items_arr = new List<string>();
        /// <summary>
        /// periodSlots runs parallel to subjlist: entry i belongs to subjlist[i], and both are
        /// cleared and grown together in set_period_slots.
        /// </summary>
        List<List<int>> periodSlots = new List<List<int>>();
        List<int> mmdd_idx_junae = new List<int>(), mmdd_idx_gojung = new List<int>(), jujae_check = new List<int>(), undo_db = new List<int>(), redo_db = new List<int>();
        /// <summary>
        /// The un and re stacks come in matching pairs (2, 3c, 3r, 4, 6) for undo and redo.
        /// </summary>
        Stack<int> stack_un2 = new Stack<int>(), stack_un3c = new Stack<int>(), stack_un3r = new Stack<int>(), stack_un4 = new Stack<int>(), stack_un6 = new Stack<int>(),
            stack_re2 = new Stack<int>(), stack_re3c = new Stack<int>(), stack_re3r = new Stack<int>(), stack_re4 = new Stack<int>(), stack_re6 = new Stack<int>();
        /// <summary>
        /// Temporary backup folder, deleted recursively with everything in it when the form closes.
        /// </summary>
        string back_dir = "temp_undo" + System.IO.Path.DirectorySeparatorChar;
        string[] backup_file_arr = { "sj1.mdb", "sj2.mdb", "year_table.mdb" };
        string[] subjarr_tong = new string[0];
        /// <summary>
        /// subj_sisu is resized to subjarr_younkyuk's count in set_subj_lists. subj_sisu_junggam
        /// has 16 slots, the same count as the 16 hidden status labels built in
        /// InitializeComponent.
        /// </summary>
        int[] subj_sisu = new int[0], subj_sisu_junggam = new int[16];
        List<int>[] subj_sisu_gijun;
        ToolStripStatusLabel[] toolsisu;
        pop_consj_Form conff;
        /// <summary>
        /// Static, so one value is shared by every instance of the form.
        /// </summary>
        static IntPtr pointeurCurseur;

        /// <summary>
        /// Set this before the form loads: in this mode Load renames button3 and load_data_sj skips
        /// the theme grid and its colours.
        /// </summary>
        public bool Ee_subjedit_all { get { return ee_subjedit_all; } set { ee_subjedit_all = value; } }
        /// <summary>
        /// Read-only view of db_changed, for callers checking after the dialog closes.
        /// </summary>
        public bool Ee_changed { get { return db_changed; } }

        /// <summary>The headless helper: the repair routines that 001 and 004 call, without loading or showing anything.</summary>
        public popup_subj_edit(int any)
        {
            // This builds and wires every control, but the Load handler only runs if the form is
            // shown, so this instance gets just the ini-based lists.
            InitializeComponent();
            set_subj_lists();
        }

        public popup_subj_edit(string title, string anoo, string ahakgi)
        {
            InitializeComponent();
            set_subj_lists();
            Text = title;
            anoc = anoo;
            // Any value other than "2" gives term 1, including "3", "" and null.
            hakgi = ahakgi == "2" ? "2" : "1";
            // For example, ahakgi "2" gives Data Source=sj2.mdb.
            ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
        }

        /// <summary>The grade's subject tables (바, 슬, 즐 as 통, then A and B), subjects with areas for the hour counts, and the subject names.</summary>
        void set_subj_lists()
        {
            // ayear keys the orid.ini entries read below.
            ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            string s = IniControl.getIni(".\\orid.ini", "subj", ayear);
            // The string "error" is treated as no entry, which leaves every subject list with only
            // its fixed items.
            if (s == "error") s = "";
            // Only the exact run "바,슬,즐" is merged. For example, "x,바,슬,즐,y" becomes [x,통,y] and
            // then [x,통,y,A,B]; empty entries such as in "x,,y" are dropped.
            List<string> t = new List<string>(s.Replace("바,슬,즐", "통").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            t.Add("A"); t.Add("B");
            subjarr_tong = t.ToArray();
            // This uses the raw string, unmerged, minus "창". For example, "x,바,슬,즐,창" gives
            // x,바,슬,즐 plus six fixed codes, so 10 entries and 10 slots in subj_sisu.
            foreach (string x in s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) if (x != "창") subjarr_younkyuk.Add(x);
            subjarr_younkyuk.AddRange(new[] { "자", "동", "봉", "진", "A", "B" });
            subj_sisu = new int[subjarr_younkyuk.Count];
            subjlist22.AddRange(t);
            string l = IniControl.getIni(".\\orid.ini", "subjlong", ayear);
            // These names follow "전과목" in comboBox2, so they fill the combo from index 1 on.
            if (l != "error") subj_items_arr.AddRange(l.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private void popup_subj_edit_Load(object sender, EventArgs e)
        {
            // The SelectedIndex assignments below fire the combo handlers. With stok false, those
            // handlers return before reloading, though the comboBox3 handler still sets hakgi and
            // ConStr first.
            stok = false;
            // For example, a 1200-pixel client width puts the splitter at 540.
            splitContainer2.SplitterDistance = ClientSize.Width * 45 / 100;
            comboBox3.SelectedIndex = hakgi == "2" ? 1 : 0;
            comboBox2.Items.Add("전과목");
            comboBox2.Items.AddRange(subj_items_arr.ToArray());
            // Index 0 is "전과목", whose first character "전" makes load_data_sj show every subject.
            comboBox2.SelectedIndex = 0;
            int mg;
            // A missing or non-numeric value leaves mg at 0. The clamp maps 5 to index 3 (maxgysi
            // 9) and -2 to index 0 (maxgysi 6).
            int.TryParse(IniControl.getIni(".\\smm.ini", "jugan", "maxgysi"), out mg);
            comboBox4.SelectedIndex = Math.Max(0, Math.Min(mg, comboBox4.Items.Count - 1));
            maxgysi = comboBox4.SelectedIndex + 6;
            // In the other mode, a yeartable_ex of "0" runs button_ex_Click once, as if the button
            // had been clicked at start.
            if (ee_subjedit_all) button3.Text = "연계 시수";
            else if (IniControl.getIni(".\\smm.ini", "setm", "yeartable_ex") == "0") button_ex_Click(null, null);
            load_hak_gijunsisu();
            // Any exception from get_hakja_sungchigijun is swallowed, so the form still loads
            // without those lists.
            try { get_hakja_sungchigijun(); } catch { }
            // Backups are taken before the first load, and stok turns true only after the grids
            // and hour counts are built.
            backup_first_db();
            set_undo_redo_button();
            load_data_sj(comboBox2.Text[0].ToString(), true);
            get_all_subj_junggam();
            stok = true;
        }

        private void popup_subj_edit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The conff window is closed with this form. The backup folder's deletion errors, such
            // as the folder being absent, are ignored.
            if (conff != null && !conff.IsDisposed) conff.Close();
            try { System.IO.Directory.Delete(back_dir, true); } catch { }
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // hakgi and ConStr are updated before the stok check, so even the assignment during
            // Load points ConStr at the right term file.
            hakgi = get_hakgi();
            ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
            if (!stok) return;
            stok = false;
            // Themes belong to one term's database, so the theme selection and lists are reset
            // before reloading.
            anoc = ""; daejujae_select_index = 0; comboBox1.Items.Clear(); bigTitleAnoList.Clear();
            load_data_sj(comboBox2.Text[0].ToString(), true);
            get_all_subj_junggam();
            stok = true;
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading is also skipped during undo or redo, which appears to manage the grids
            // itself.
            if (!stok || undo_redo) return;
            load_data_sj(comboBox2.Text[0].ToString(), true);
            get_all_subj_junggam();
        }

        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            // The dialog is positioned from this form's location and size, shown modally, then
            // disposed; its result is not read.
            kjuclass.Form1 kongboo = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.left)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = Location,
                kju_Parent_size = Size,
                kju_X_move = -10
            };
            kongboo.ShowDialog();
            kongboo.Dispose();
        }

        private void load_data_sj()
        {
            // This uses comboBox2.Text's first character, so the combo must have a non-empty
            // selection.
            load_data_sj(comboBox2.Text[0].ToString(), true);
        }

        private void load_data_sj(string subj, bool first_toggle)
        {
            // Both connections are opened here and closed after the three-argument load.
            OleDbConnection Conny = new OleDbConnection(ConStr2);
            Conny.Open();
            OleDbConnection Connsj = new OleDbConnection(ConStr);
            Connsj.Open();
            load_data_sj(subj, Conny, Connsj);
            Connsj.Close();
            Conny.Close();
        }

        private void load_data_sj(OleDbConnection Conny, OleDbConnection Connsj)
        {
            // With a caller's open Conny, that connection is reused. With null, one is opened and
            // closed here, and Connsj must already be open either way.
            if (Conny != null) { load_data_sj(comboBox2.Text[0].ToString(), Conny, Connsj); return; }
            Conny = new OleDbConnection(ConStr2);
            Conny.Open();
            load_data_sj(comboBox2.Text[0].ToString(), Conny, Connsj);
            Conny.Close();
        }

        /// <summary>
        /// One row a class period of the term (year_table, up to maxgysi periods a day; only the chosen subject's when
        /// subj is not 전): its subject's lessons in order, with the event lessons (행) at the event periods (ailsu 4),
        /// and all-day events (ailsu 6) by name. Then the theme grid and its colours.
        /// </summary>
        private void load_data_sj(string subj, OleDbConnection Conny, OleDbConnection Connsj)
        {
            // stok is saved and then restored at the end, so a call made during Load leaves it
            // false.
            bool oklie = stok;
            stok = false;
            // fix_subjsave is applied to both the filter and each row's subject, so the two are
            // compared in the same form.
            string filter = subj == "전" ? "" : fix_subjsave(subj);
            dataGridView2.Rows.Clear();
            // SplitAno must be known before the query below uses it.
            set_split_ano(Conny);
            OleDbConnection Connm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connm.Open();
            // Term 2 keeps ano at or above SplitAno and term 1 keeps ano below it; if the split
            // was never found, SplitAno is 0 and term 1 keeps no row.
            OleDbCommand cmd = new OleDbCommand("Select adate, aday, achasi, ailsu, asubj, anow From year_table Where ano " + (hakgi == "2" ? ">=" : "<") +
                " ? and ailsu in ('1', '4', '5', '6', '11') and achasi < ? order by ano", Conny);
            cmd.Parameters.AddWithValue("?", SplitAno);
            cmd.Parameters.AddWithValue("?", maxgysi.ToString());
            OleDbDataReader dr = cmd.ExecuteReader();
            List<object[]> rows = new List<object[]>();
            while (dr.Read())
            {
                string ilsu = dr[3].ToString(), asubj = dr[4].ToString().Trim(), anow = dr[5].ToString();
                // When a single subject is chosen, all-day event rows (ailsu 6) and other
                // subjects' rows are dropped.
                if (filter != "" && (ilsu == "6" || fix_subjsave(asubj) != filter)) continue;
                string mdg = dr[0].ToString() + "(" + dr[1].ToString() + ")-" + fix_chasi_p1(dr[2].ToString());
                // Column 5 holds anow, the key reload_subj_yeartime looks rows up by, and column
                // 10 holds ailsu. All-day rows leave the subject column empty and put the event
                // name and content in columns 2 and 3.
                if (ilsu == "6")
                    rows.Add(new object[] { mdg, "", get_junilhangsa_name(dr[0].ToString(), Connm), get_junilhangsa_nae(anow, Connsj), "", anow, get_hangsa_spi(anow, Connsj), dr[1].ToString(), "", "", ilsu, "", "" });
                else
                    rows.Add(new object[] { mdg, asubj, "", "", "", anow, "", dr[1].ToString(), "", "", ilsu, "", "" });
            }
            // Rows are buffered, so the reader and sm_md connection close before the grid is
            // filled.
            dr.Close();
            Connm.Close();
            foreach (object[] r in rows) dataGridView2.Rows.Add(r);
            // This must follow the row fill, since it reads the subject and ilsu columns from the
            // grid.
            set_period_slots();
            reload_selected_subj(string.Join(",", subjlist), Connsj);
            for (int i = 0; i < dataGridView2.Rows.Count; i++) set_dv2_backcolor(i);
            if (!ee_subjedit_all)
            {
                load_data_subj_tong(anoc, hakgi, Connsj);
                set_selected_jujae_color_jindo_datagridview2();
            }
            stok = oklie;
        }

        /// <summary>The ano where the second term starts (time_table u1 = '2'), read once.</summary>
        void set_split_ano(OleDbConnection Conny)
        {
            // The split is read once per form instance and is not re-read on a term change.
            if (SplitAnoText != "") return;
            OleDbDataReader dr = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny).ExecuteReader();
            if (dr.Read()) SplitAnoText = dr[0].ToString();
            dr.Close();
            int.TryParse(SplitAnoText, out SplitAno);
        }

        /// <summary>subjlist and periodSlots from the grid: each subject group and where its event periods fall among its periods.</summary>
        void set_period_slots()
        {
            subjlist.Clear();
            periodSlots.Clear();
            Dictionary<string, int> sh_ss = new Dictionary<string, int>();
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                // Rows with no subject and all-day event rows take no part in the groups.
                string s = dataGridView2[1, i].FormattedValue.ToString(), ilsu = dataGridView2["Column_ilsu2", i].FormattedValue.ToString();
                if (s == "" || ilsu == "6") continue;
                string p = conv_youngyuk_to_subj(s);
                if (!subjlist.Contains(p)) { subjlist.Add(p); periodSlots.Add(new List<int>()); }
                // sh_ss is shared across all rows, so hangsa_time_add can count per subject over
                // the whole term.
                hangsa_time_add(s, ilsu, sh_ss);
            }
        }

        /// <summary>Takes each row's subject and day code again from year_table, e.g. after a period changed subject.</summary>
        private void reload_subj_yeartime(OleDbConnection Conny)
        {
            bool oklie = stok;
            stok = false;
            Dictionary<string, string[]> yt = new Dictionary<string, string[]>();
            // The whole of year_table is read; a repeated anow keeps the last row read.
            OleDbDataReader dr = new OleDbCommand("Select anow, asubj, ailsu From year_table", Conny).ExecuteReader();
            while (dr.Read()) yt[dr[0].ToString()] = new[] { dr[1].ToString().Trim(), dr[2].ToString() };
            dr.Close();
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string[] v;
                // Rows whose anow is missing from year_table keep their values.
                if (!yt.TryGetValue(dataGridView2[5, i].FormattedValue.ToString(), out v)) continue;
                dataGridView2["Column_ilsu2", i].Value = v[1];
                // When the new ailsu is "6", the subject column is left alone.
                if (v[1] != "6") dataGridView2[1, i].Value = v[0];
            }
            set_period_slots();
            stok = oklie;
        }

        private void reload_data_sj(bool first_toggle)
        {
            OleDbConnection Conny = new OleDbConnection(ConStr2);
            Conny.Open();
            OleDbConnection Connsj = new OleDbConnection(ConStr);
            Connsj.Open();
            reload_data_sj(first_toggle, Conny, Connsj);
            Connsj.Close();
            Conny.Close();
        }

        /// <summary>Reloads both grids; with first_toggle the lesson grid keeps its scroll position and selected cell.</summary>
        private void reload_data_sj(bool first_toggle, OleDbConnection Conny, OleDbConnection Connsj)
        {
            // The scroll row and selected cell are captured before load_data_sj clears the rows.
            int first = dataGridView2.FirstDisplayedScrollingRowIndex, r = -1, c = -1;
            if (dataGridView2.SelectedCells.Count > 0) { r = dataGridView2.SelectedCells[0].RowIndex; c = dataGridView2.SelectedCells[0].ColumnIndex; }
            load_data_sj(comboBox2.Text[0].ToString(), Conny, Connsj);
            if (!first_toggle) return;
            try
            {
                if (first >= 0) dataGridView2.FirstDisplayedScrollingRowIndex = first;
                // If fewer rows come back (say row 40 was selected and 30 remain), the exception
                // is swallowed and the grid keeps its reset position.
                if (r >= 0) dataGridView2.CurrentCell = dataGridView2[c, r];
            }
            catch { }
        }

        // The Windows cursor calls of the drag label, which Mono lacks: the drag keeps the default pointer.
        static bool GetIconInfo(IntPtr hIcon, ref IconInfo info) { return false; }
        /// <summary>
        /// This returns IntPtr.Zero, so any cursor built from it is the null handle.
        /// </summary>
        static IntPtr CreateIconIndirect(ref IconInfo info) { return IntPtr.Zero; }
        /// <summary>
        /// Both report success without freeing anything, since nothing above creates a handle.
        /// </summary>
        static bool DeleteObject(IntPtr h) { return true; }
        static bool DestroyIcon(IntPtr h) { return true; }
    }
}
