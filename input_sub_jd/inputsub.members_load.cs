// 016's pieces: constructor, state, Load/Closing, the class, student and example loaders, the comment save, and the phrase-stack helpers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.input_sub_jd
{
    public partial class inputsub : Form
    {
        /// <summary>
        /// Every connection string is this prefix plus a file path. ConStr3 is the bare prefix, and
        /// load_dlistview2 appends the example file path to it.
        /// </summary>
        const string jet = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        /// <summary>
        /// ConStr4 (bname.mdb) holds one table per class, such as "32", with student rows and one
        /// memo comment column per subject and term. ConStr2 holds my own sentences.
        /// </summary>
        string ConStr2 = jet + "subsammy.mdb", ConStr3 = jet, ConStr4 = jet + "bname.mdb", ConStr_suh = jet + "suh_s.mdb";
        /// <summary>
        /// con_sdb is the example file of the chosen example term ("subsam1.dll" or "subsam2.dll").
        /// ayear is the first part of comboBox1's text and names the folder under .\ssi.
        /// </summary>
        string con_sdb = "subsam1.dll", ayear = "";
        /// <summary>
        /// checked_sub is the subject as shown, and checked_sub1 is the same with 자율/동아리/동아/봉사
        /// folded to 창체. checked_hak is the comment term, "1" or "2". checked_num is the selected
        /// student number, "" when none.
        /// </summary>
        string checked_sub = "", checked_sub1 = "", checked_hak = "1", checked_num = "";
        bool mysample;
        /// <summary>
        /// sno_db and click_cellnum run parallel to the grid rows: each row's example key (sno) and
        /// click count (sco). save_cell_click_color writes them back by the same index.
        /// </summary>
        List<string> sno_db = new List<string>();
        List<int> click_cellnum = new List<int>();
        /// <summary>
        /// Mirrors the grid rows, with columns named as the grid columns.
        /// </summary>
        DataTable dt = new DataTable();
        string user_jyuk_hak = "", regok = "0", yundo2 = "", user_dir = "";
        Thread webthread;
        /// <summary>
        /// The firstidx_* values are scroll positions per example source, handed to fill_grid.
        /// exmal_hakgi is the example term, 1 or 2.
        /// </summary>
        int firstidx_ex1hak, firstidx_ex2hak, firstidx_my, exmal_hakgi = 1;
        bool stok, firstclick, hml_prt, load_ex;
        /// <summary>
        /// Distinct 단원 (sdan) values in first-seen order. ex_sum holds, at the same index, the
        /// first row of each, and comboBox_ex lists ex_list.
        /// </summary>
        List<string> ex_list = new List<string>();
        List<int> ex_sum = new List<int>();
        /// <summary>
        /// The classes taught in term 1 and term 2. ar_jlist copies the current term's list, and
        /// ar_jlist2 holds "table_column" for each entry.
        /// </summary>
        List<string> ar_subjnamelist_hak1 = new List<string>(), ar_subjnamelist_hak2 = new List<string>(), ar_jlist = new List<string>(), ar_jlist2 = new List<string>();
        List<string> ar_prim = new List<string>(), ar_snum = new List<string>(), ar_column = new List<string>();
        Dictionary<string, int> dic_suhresult = new Dictionary<string, int>();
        string suh_pdan = "3";
        /// <summary>Set when the window closed to open the assessment window (button17) or the cumulative record (button_nuga, with nuganuga).</summary>
        public bool show_suh_form, nuganuga;
        string yyy = " ";
        /// <summary>
        /// dbchanged means textBox1 was edited since its load or save. dbchanged2 means it was
        /// edited since the last automatic backup.
        /// </summary>
        bool do_setsimpo, dbchanged, dbchanged2, change_text_size, myabfix;
        string search_nn = "";
        string click_mal = "", click_mal_pre = "", selected_row = "", selected_row_pre = "";
        SystemSound sp1 = SystemSounds.Asterisk, sp2 = SystemSounds.Beep, sp3 = SystemSounds.Exclamation;
        /// <summary>
        /// Parallel lists of the grid cells marked as clicked: column and row.
        /// </summary>
        List<int> click_colume = new List<int>(), click_row = new List<int>();
        /// <summary>
        /// Set by set_mal_maxinum from comboBox_maxium, as one of 1, 40, 60, 80 or 100.
        /// </summary>
        int malmaxnum = 60, sangjung, sangjungjung;
        bool mouse_click_button, excha, goback_ok, textboxclick, textboxedit;
        /// <summary>
        /// input_stack1 pushes to all five together and clear_stack clears all five, so their tops
        /// describe the same added phrase. Each phrase records the row, sangjung, the phrase, excha
        /// and the text after it.
        /// </summary>
        Stack<string> stkb1 = new Stack<string>(), stkb2 = new Stack<string>(), stkb3 = new Stack<string>(), stkb4 = new Stack<string>(), stkb5 = new Stack<string>();
        string first_text = "";
        string[] banbokmal = { "바르게", "정확하게", "자세히", "적극적으로", "능숙하게", "스스로", "꾸준히", "성실하게" };
        // The class table and comment column of the student in textBox1, and the example file and table in the grid.
        string subma_ban = "", subma_col = "", grid_con = "", grid_table = "";
        /// <summary>
        /// Set by add_cell_click_num. It makes the next save_cell_click_color write the counts.
        /// </summary>
        bool clicks_changed;

        public inputsub()
        {
            InitializeComponent();
        }

        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        static extern void keybd_event_user32(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        // Mono has no user32: the key press is then left out.
        static void keybd_event(int bVk, int bScan, int dwFlags, int dwExtraInfo)
        {
            // A failed call, such as a missing user32, is swallowed, so the caller carries on
            // without the key press.
            try { keybd_event_user32((byte)bVk, (byte)bScan, dwFlags, dwExtraInfo); }
            catch (Exception) { }
        }

        static string login(string key)
        {
            // Reads key from [login] of usd.ini, giving "error" when the file or key is missing.
            return IniControl.getIni(".\\usd.ini", "login", key);
        }

        private void inputsub_Load(object sender, EventArgs e)
        {
            user_dir = login("user");
            // For example, "kim_3_12" for user kim, jiyuk 3 and ahak 12.
            user_jyuk_hak = login("user") + "_" + login("jiyuk") + "_" + login("ahak");
            yundo2 = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
            // regok is "0" when reg_user_not returns true, otherwise "1".
            regok = dravalio.schoolmaster.smhamsu.Class1.reg_user_not() ? "0" : "1";
            hml_prt = IniControl.getIni(".\\orid.ini", "hml", "hmlp") == "1" && IniControl.getIni(".\\syss.ini", "set", "hmlp") != "0";
            suh_pdan = IniControl.getIni(".\\suh.ini", "suhang", "pdan");
            checkBox_sound.Checked = IniControl.getIni(".\\suh.ini", "submal", "sound") == "1";
            // Index 2 is "60자 문장".
            comboBox_maxium.SelectedIndex = 2;
            // Checking radioButton19 unchecks radioButton18 and raises its CheckedChanged. stok is
            // still false at that point, so that handler returns without loading.
            if (login("hakgi") == "2") radioButton19.Checked = true;
            checked_hak = radioButton18.Checked ? "1" : "2";
            exmal_hakgi = int.Parse(checked_hak);
            set_simpo();
            // stok goes true only after the term is set, so the explicit load_bandata below is the
            // one class load during Load.
            stok = true;
            load_bandata();
        }

        private void inputsub_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Order matters: the comment and click counts are written before the backup copies the
            // files, and the backup checks dbchanged2 set by edits.
            save_textbox1_to_subma();
            save_cell_click_color();
            stop_thread();
            save_autobackup();
        }

        /// <summary>The first n columns of each row of a select.</summary>
        internal static List<object[]> read(OleDbConnection c, int n, string sql, params object[] ps)
        {
            // Parameters are positional "?" marks, filled in the order of ps.
            var cmd = new OleDbCommand(sql, c);
            foreach (object p in ps) cmd.Parameters.AddWithValue("?", p);
            var list = new List<object[]>();
            // Each row keeps its first n columns, with DBNull turned into null.
            OleDbDataReader r = cmd.ExecuteReader();
            while (r.Read()) list.Add(Enumerable.Range(0, n).Select(i => r[i] is DBNull ? null : r[i]).ToArray());
            r.Close();
            return list;
        }

        internal static void exec(OleDbConnection c, string sql, params object[] ps)
        {
            var cmd = new OleDbCommand(sql, c);
            foreach (object p in ps) cmd.Parameters.AddWithValue("?", p);
            cmd.ExecuteNonQuery();
        }

        internal static List<string> table_columns(OleDbConnection c, string table)
        {
            // Column 3 of the OLE DB Columns schema is COLUMN_NAME, so this lists the column names
            // of table.
            return c.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, table, null }).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[3])).ToList();
        }

        /// <summary>"3-2-국어" gives the class table "32" and the comment column "국어1" of the term.</summary>
        internal static string ban_table(string item)
        {
            // For example, "3-2-국어" splits into 3, 2 and 국어 and gives "32".
            string[] a = item.Split('-');
            return a[0] + a[1];
        }

        internal static string subma_column(string item, string hakgi)
        {
            // For example, "3-2-동아리" with hakgi "1" gives "동아1", and "3-2-국어" with "2" gives
            // "국어2".
            return fix_subjname(item.Split('-')[2]) + hakgi;
        }

        /// <summary>
        /// The specialist's classes of the term from jundam.mdb into comboBox1 ("grade-class-subject"); each class table
        /// gets its comment column for either term when it lacks one.
        /// </summary>
        private void load_bandata()
        {
            // Re-read here because Load and the term switch both call this method.
            checked_hak = radioButton18.Checked ? "1" : "2";
            ar_subjnamelist_hak1.Clear();
            ar_subjnamelist_hak2.Clear();
            using (var c = new OleDbConnection(jet + "jundam.mdb"))
            {
                c.Open();
                // Rows with an empty subject are skipped. A class enters a term's list unless that
                // term's flag is "0", and a null flag reads as "", so it counts as taught.
                foreach (object[] r in read(c, 5, "Select jyear, jban, jsubj, hakgi1, hakgi2 From jundam order by jyear, jban, jsubj"))
                {
                    if (Convert.ToString(r[2]) == "") continue;
                    // For example, jyear 3, jban 2 and jsubj 국어 give "3-2-국어".
                    string a = r[0] + "-" + r[1] + "-" + r[2];
                    if (Convert.ToString(r[3]) != "0") ar_subjnamelist_hak1.Add(a);
                    if (Convert.ToString(r[4]) != "0") ar_subjnamelist_hak2.Add(a);
                }
            }
            using (var c = new OleDbConnection(ConStr4))
            {
                c.Open();
                // The columns of both terms are made, so switching terms later finds them. For
                // example, table "32" gains memo "국어1" and "국어2". A failure such as a missing
                // class table skips only that entry.
                foreach (string h in new[] { "1", "2" })
                    foreach (string a in h == "1" ? ar_subjnamelist_hak1 : ar_subjnamelist_hak2)
                        try
                        {
                            if (!table_columns(c, ban_table(a)).Contains(subma_column(a, h)))
                                exec(c, "alter table [" + ban_table(a) + "] add column [" + subma_column(a, h) + "] memo");
                        }
                        catch (OleDbException) { }
            }
            ar_jlist = new List<string>(checked_hak == "1" ? ar_subjnamelist_hak1 : ar_subjnamelist_hak2);
            // For example, "3-2-국어" in term 1 gives "32_국어1".
            ar_jlist2 = ar_jlist.Select(a => ban_table(a) + "_" + subma_column(a, checked_hak)).ToList();
            string pre = comboBox1.Text;
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(ar_jlist.ToArray());
            // Keeps the previous class when it is still listed, since IndexOf -1 becomes 0 through
            // Math.Max. Setting the index after Clear changes it from -1, so
            // comboBox1_SelectedIndexChanged runs and reloads the grid and students.
            if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = Math.Max(0, ar_jlist.IndexOf(pre));
        }

        private void radioButton18_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while Load sets up the radio buttons.
            if (!stok) return;
            // Writes the open comment before the term switch refills comboBox1.
            save_textbox1_to_subma();
            load_bandata();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes the open comment and the grid's click counts before the fields below change
            // to the new class.
            save_textbox1_to_subma();
            save_cell_click_color();
            string[] a = comboBox1.Text.Split('-');
            // A selection without three parts, such as empty text, leaves the current state as it
            // was.
            if (a.Length < 3) return;
            ayear = a[0];
            checked_sub = a[2];
            // For example, "동아리" becomes "창체", which names the example table.
            checked_sub1 = fix_changchejd(checked_sub);
            set_sampledb_hakgi_button();
            exmal_hakgi = radioButton_sample2.Checked ? 2 : 1;
            // For example, with radioButton_sample2 checked the file is "subsam2.dll".
            con_sdb = "subsam" + exmal_hakgi + ".dll";
            if (mysample) load_dlistview2_my();
            else load_dlistview2();
            listView1.Items.Clear();
            checked_num = "";
            // With checked_num and subma_ban empty, save_textbox1_to_subma does nothing until a
            // student is loaded.
            subma_ban = "";
            textBox1.Text = "";
            label1.Text = "";
            try
            {
                using (var c = new OleDbConnection(ConStr4))
                {
                    c.Open();
                    // Only students with binout '0' and a non-empty name are listed, ordered by
                    // number.
                    foreach (object[] r in read(c, 2, "Select bno, bname From [" + ban_table(comboBox1.Text) + "] Where binout = '0' and bname <> '' order by bno"))
                        listView1.Items.Add(new ListViewItem(new[] { Convert.ToString(r[0]), Convert.ToString(r[1]) }));
                }
            }
            catch (OleDbException) { }
            set_banname_color();
            // Selecting the first student raises listView1_SelectedIndexChanged, which loads that
            // student's comment.
            if (listView1.Items.Count > 0) listView1.Items[0].Selected = true;
            set_suhresult_backcolor(true);
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, and nothing is done then.
            if (listView1.SelectedItems.Count == 0) return;
            // Must run before checked_num changes, because the save writes to the row of
            // checked_num.
            save_textbox1_to_subma();
            checked_num = listView1.SelectedItems[0].Text;
            load_subma_sub(checked_num);
        }

        /// <summary>The student's comment of the class, subject and term into textBox1; the phrase stacks start from it.</summary>
        private void load_subma_sub(string bno)
        {
            if (bno == "" || comboBox1.Text.Split('-').Length < 3) return;
            subma_ban = ban_table(comboBox1.Text);
            subma_col = subma_column(comboBox1.Text, checked_hak);
            string text = "", name = "";
            try
            {
                using (var c = new OleDbConnection(ConStr4))
                {
                    c.Open();
                    // When several rows share the number, the last one read wins. No row leaves
                    // the name and text empty.
                    foreach (object[] r in read(c, 2, "Select bname, [" + subma_col + "] From [" + subma_ban + "] Where bno = ?", int.Parse(bno)))
                    {
                        name = Convert.ToString(r[0]);
                        text = Convert.ToString(r[1]);
                    }
                }
            }
            catch (OleDbException) { }
            string[] a = comboBox1.Text.Split('-');
            label1.Text = a[0] + "학년 " + a[1] + "반 " + bno + "번 " + name + " - " + checked_sub + " (" + checked_hak + "학기)";
            textBox1.ForeColor = Color.Black;
            textBox1.Text = text;
            // Loading is not an edit, so the comment is only rewritten after the user types.
            // clear_stack then records the loaded text as first_text.
            dbchanged = false;
            clear_stack();
            clear_stack2();
            click_mal_pre = selected_row_pre = "";
            // The next phrase click starts a new sentence after this text (see
            // dataGridView1_CellMouseDown).
            firstclick = true;
        }

        /// <summary>Writes textBox1 into the comment column of the student it was loaded for, when it changed.</summary>
        private void save_textbox1_to_subma()
        {
            // Nothing is written unless the text was edited and a student is loaded.
            if (!dbchanged || checked_num == "" || subma_ban == "") return;
            using (var c = new OleDbConnection(ConStr4))
            {
                c.Open();
                // Uses subma_ban and subma_col fixed at load time, so a class or term switch in
                // between cannot send the text to another column.
                exec(c, "update [" + subma_ban + "] set [" + subma_col + "] = ? where bno = ?", textBox1.Text, int.Parse(checked_num));
            }
            dbchanged = false;
            // A comment that trims to empty turns the name back to black.
            foreach (ListViewItem it in listView1.Items)
                if (it.Text == checked_num) it.ForeColor = textBox1.Text.Trim() == "" ? Color.Black : Color.Blue;
        }

        /// <summary>Students whose comment is written show in blue.</summary>
        private void set_banname_color()
        {
            if (comboBox1.Text.Split('-').Length < 3) return;
            var done = new HashSet<string>();
            try
            {
                using (var c = new OleDbConnection(ConStr4))
                {
                    c.Open();
                    // A student counts as done when the trimmed comment is non-empty.
                    foreach (object[] r in read(c, 2, "Select bno, [" + subma_column(comboBox1.Text, checked_hak) + "] From [" + ban_table(comboBox1.Text) + "]"))
                        if (Convert.ToString(r[1]).Trim() != "") done.Add(Convert.ToString(r[0]));
                }
            }
            catch (OleDbException) { }
            foreach (ListViewItem it in listView1.Items) it.ForeColor = done.Contains(it.Text) ? Color.Blue : Color.Black;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Only changes made while textBox1 has focus count as edits. Text set by code while
            // the focus is elsewhere does not.
            if (textBox1.Focused) dbchanged = dbchanged2 = textboxedit = true;
        }

        /// <summary>The shared examples of the grade and term (.\ssi\«grade»\subsam«term».dll, or ctotal.dll for 창체/진로).</summary>
        private void load_dlistview2(string hakgi = "")
        {
            // For example, ayear "3" and con_sdb "subsam2.dll" give ".\ssi\3\subsam2.dll".
            string path = ".\\ssi\\" + ayear + "\\" + con_sdb;
            if (checked_sub1.Contains("창체") || checked_sub1.Contains("진로")) path = ".\\ssi\\ctotal.dll";
            // The table is checked_sub1. A non-empty hakgi overrides exmal_hakgi when choosing the
            // scroll position: "2" uses firstidx_ex2hak and anything else uses firstidx_ex1hak.
            fill_grid(ConStr3 + path, checked_sub1, (hakgi == "" ? exmal_hakgi.ToString() : hakgi) == "2" ? firstidx_ex2hak : firstidx_ex1hak);
        }

        /// <summary>My own sentences (subsammy.mdb), one table a subject made from the template ex.</summary>
        private void load_dlistview2_my()
        {
            try
            {
                using (var c = new OleDbConnection(ConStr2))
                {
                    c.Open();
                    pop_editdb.make_mytable(c, checked_sub);
                }
            }
            catch (OleDbException) { }
            // Runs even when opening the file failed; the grid then comes from whatever fill_grid
            // can read.
            fill_grid(ConStr2, checked_sub, firstidx_my);
        }

        private void fill_grid(string con, string table, int firstidx)
        {
            // Must run before grid_con and grid_table are replaced, since the counts are written
            // to the source they came from.
            save_cell_click_color();
            // False while rows are being replaced, and true again once the grid and comboBox_ex
            // are filled.
            load_ex = false;
            dt = new DataTable();
            foreach (DataGridViewColumn col in dataGridView1.Columns) dt.Columns.Add(col.Name);
            sno_db.Clear();
            click_cellnum.Clear();
            ex_list.Clear();
            ex_sum.Clear();
            comboBox_ex.Items.Clear();
            dataGridView1.Rows.Clear();
            click_colume.Clear();
            click_row.Clear();
            grid_con = con;
            grid_table = table;
            try
            {
                using (var c = new OleDbConnection(con))
                {
                    c.Open();
                    string sql = "Select sno, sco, syoung, sdan, snae, snaea, snaeb, snaec From [" + table + "]";
                    var ps = new List<object>();
                    if (search_nn != "")
                    {
                        // The search matches a substring of the standard or any of the three level
                        // columns. The same value is bound four times, and syoung and sdan are not
                        // searched.
                        sql += " Where snae like ? or snaea like ? or snaeb like ? or snaec like ?";
                        for (int i = 0; i < 4; i++) ps.Add("%" + search_nn.Replace("''", "'") + "%");
                    }
                    foreach (object[] r in read(c, 8, sql + " order by sno", ps.ToArray()))
                    {
                        sno_db.Add(Convert.ToString(r[0]));
                        // A sco that is null or not an int counts as 0.
                        click_cellnum.Add(r[1] is int n ? n : 0);
                        // Columns 2 to 7 (syoung to snaec) become strings, with null as "", in the
                        // order of the six grid columns.
                        object[] v = r.Skip(2).Take(6).Select(x => (object)(x ?? "").ToString()).ToArray();
                        dt.Rows.Add(v);
                        dataGridView1.Rows.Add(v);
                        // v[1] is sdan. For example, rows 0 to 4 in unit A and rows 5 and on in
                        // unit B give ex_list {A, B} and ex_sum {0, 5}.
                        string sec = v[1].ToString();
                        if (sec != "" && !ex_list.Contains(sec))
                        {
                            ex_list.Add(sec);
                            ex_sum.Add(dt.Rows.Count - 1);
                        }
                    }
                }
            }
            catch (OleDbException) { }
            for (int i = 0; i < click_cellnum.Count; i++) set_cellnum_color(i);
            comboBox_ex.Items.AddRange(ex_list.ToArray());
            load_ex = true;
            // Restored only for a row that exists; 0 is already the top.
            if (firstidx > 0 && firstidx < dataGridView1.Rows.Count) dataGridView1.FirstDisplayedScrollingRowIndex = firstidx;
        }

        void set_cellnum_color(int row)
        {
            int n = click_cellnum[row];
            // Shades column 2 (성취기준) by clicks: 0 white, 1 to 2 light yellow, 3 to 5 khaki, 6 or
            // more orange.
            dataGridView1.Rows[row].Cells[2].Style.BackColor = n == 0 ? Color.White : n < 3 ? Color.LightYellow : n < 6 ? Color.Khaki : Color.Orange;
        }

        private void add_cell_click_num(int row)
        {
            // Rows beyond the loaded counts are ignored.
            if (row >= click_cellnum.Count) return;
            click_cellnum[row]++;
            clicks_changed = true;
            set_cellnum_color(row);
        }

        /// <summary>Writes the click counts of the grid back to the example table they came from.</summary>
        private void save_cell_click_color()
        {
            if (!clicks_changed) return;
            // Cleared before writing, so a failed write is not repeated on the next call.
            clicks_changed = false;
            try
            {
                using (var c = new OleDbConnection(grid_con))
                {
                    c.Open();
                    // Writes every row's count by its sno, changed or not.
                    for (int i = 0; i < sno_db.Count; i++)
                        exec(c, "update [" + grid_table + "] set sco = ? where sno = ?", click_cellnum[i], int.Parse(sno_db[i]));
                }
            }
            catch (OleDbException) { }
        }

        /// <summary>A click on the header of column 2 switches between the shared examples and my own sentences.</summary>
        private void set_mymunjang_ex()
        {
            save_firstrow_idx();
            mysample = !mysample;
            // The header shows which source the grid holds.
            dataGridView1.Columns[2].HeaderText = mysample ? "성취기준 (내 문장)" : "성취기준";
            set_sampledb_hakgi_button();
            exmal_hakgi = radioButton_sample2.Checked ? 2 : 1;
            con_sdb = "subsam" + exmal_hakgi + ".dll";
            if (mysample) load_dlistview2_my();
            else load_dlistview2();
            firstclick = true;
        }

        private void set_mal_maxinum()
        {
            // For example, index 2 gives 60. No selection (-1) is clamped to index 0 and gives 1.
            malmaxnum = new[] { 1, 40, 60, 80, 100 }[Math.Max(0, comboBox_maxium.SelectedIndex)];
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            click_mal = "";
            // Only a left press on a data row in columns 3 and up (잘함, 보통, 노력 요함) yields a phrase.
            // Other presses leave click_mal empty.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 3) return;
            // Trailing periods are dropped, for example "잘 읽음." becomes "잘 읽음".
            click_mal = dataGridView1[e.ColumnIndex, e.RowIndex].FormattedValue.ToString().Trim().TrimEnd('.');
            // The first phrase after a student is loaded starts a new sentence after the stored text.
            if (firstclick && click_mal != "" && textBox1.Text.Trim() != "")
            {
                // Trimmed, stripped of trailing periods, then given exactly one. For example, "글을
                // 씀.." becomes "글을 씀.".
                textBox1.Text = textBox1.Text.Trim().TrimEnd('.') + ".";
                clear_stack();
                mouse_click_button = true;
                textBox1.ForeColor = Color.Blue;
            }
        }

        private void set_sellected_cell_color()
        {
            // Marks recorded cells lavender, skipping rows that no longer exist after a reload.
            for (int i = 0; i < click_row.Count; i++)
                if (click_row[i] < dataGridView1.Rows.Count) dataGridView1[click_colume[i], click_row[i]].Style.BackColor = Color.Lavender;
        }

        private void input_stack1()
        {
            stkb1.Push(selected_row);
            stkb2.Push(sangjung.ToString());
            stkb3.Push(click_mal);
            stkb4.Push(excha.ToString());
            // Each double space is replaced by a single one, the same form
            // compare_stack_with_inputdata compares against.
            stkb5.Push(textBox1.Text.Replace("  ", " "));
        }

        private void clear_stack()
        {
            stkb1.Clear();
            stkb2.Clear();
            stkb3.Clear();
            stkb4.Clear();
            stkb5.Clear();
            // first_text is the text at the moment the stacks were emptied.
            first_text = textBox1.Text;
        }

        /// <summary>Forgets the clicked cells and their marks.</summary>
        private void clear_stack2()
        {
            // Restores the default colour and font of each marked cell and of column 2 in its row,
            // for rows still present.
            for (int i = 0; i < click_row.Count; i++)
                if (click_row[i] < dataGridView1.Rows.Count)
                {
                    dataGridView1[click_colume[i], click_row[i]].Style.BackColor = Color.Empty;
                    dataGridView1[click_colume[i], click_row[i]].Style.Font = null;
                    dataGridView1[2, click_row[i]].Style.Font = null;
                }
            click_colume.Clear();
            click_row.Clear();
        }

        /// <summary>True when the click adds a phrase: no phrase stacked, the text edited since, or another row.</summary>
        private bool compare_stack_with_inputdata()
        {
            // For example, an empty stack gives true, a text edited since the last phrase gives
            // true, and the same text with the same row gives false.
            if (stkb5.Count == 0 || stkb5.Peek() != textBox1.Text.Replace("  ", " ")) return true;
            return stkb1.Peek() != selected_row;
        }

        static readonly string[] bujung = { "어려움", "어려워", "못함", "못하", "부족", "노력이 필요", "노력해야", "않음", "않고", "일부만", "미흡", "서툶", "서툴" };

        /// <summary>True when the last sentence of pre and the phrase now are both praise or both weakness (then they join, otherwise they contrast).</summary>
        private bool pandan_pre_now_click(string pre, string now)
        {
            // Sentences are split at ". ", so only the text after the last one is judged.
            string[] a = pre.Replace(". ", "レ").Split('レ');
            string last = a[a.Length - 1];
            // For example, pre "발표를 잘함. 글쓰기가 부족함" and now "계산을 어려워함" both contain a listed word,
            // so the result is true. A praise phrase after it would give false.
            return bujung.Any(last.Contains) == bujung.Any(now.Contains);
        }

        private string fix_changchejd(string subj)
        {
            // For example, "봉사" gives "창체", and "국어" stays as it is.
            return subj == "자율" || subj == "동아리" || subj == "동아" || subj == "봉사" ? "창체" : subj;
        }

        static string fix_subjname(string subj)
        {
            // Column names use "동아" for "동아리", which fix_changchejd also accepts.
            return subj == "동아리" ? "동아" : subj;
        }

        private void copy_db_to_user(string name)
        {
            // Copies the file under the same name into user_dir, overwriting any copy there.
            File.Copy(name, Path.Combine(user_dir, name), true);
        }

        /// <summary>Backs the comments up into the backup room when they changed since the last backup.</summary>
        private void save_autobackup()
        {
            // Skipped unless textBox1 was edited since the last backup.
            if (!dbchanged2) return;
            try
            {
                var form1 = new dravalio.schoolmaster.db_out_in.Form1(0);
                form1.auto_backup_totalsibj(user_dir, false);
                form1.Dispose();
                // Cleared only after the backup returns, so an IOException leaves it set and the
                // next close tries again.
                dbchanged2 = false;
            }
            catch (IOException) { }
        }

        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            // A modal message with aa and icon, placed by this form's location and size, and
            // disposed once closed.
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
    }
}
