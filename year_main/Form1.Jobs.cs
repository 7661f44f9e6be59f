// The annual timetable editor's constructor, handlers and helpers: the year's slots (year_table.mdb, 60 a week) shown eight weeks at a time, the grade's events, closures and shortened days (sm_md.mdb), undo/redo over copies of year_table.mdb and sm_md.mdb.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace year_main
{
    using year_table = global::year_table.year_table;

    public sealed partial class Form1
    {
        /// <summary>
        /// Both databases are opened by relative path, so the working directory must hold
        /// year_table.mdb and sm_md.mdb. The undo copies, restore and upload all work on these same
        /// file names.
        /// </summary>
        const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        const string ConStr_sm = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// The index 0 to 5 is a day's place in the week. base_subj turns it into the column letter
        /// a to f, and the grid labels day column c with yuil[c % 6].
        /// </summary>
        static readonly string[] yuil = { "월", "화", "수", "목", "금", "토" };
        /// <summary>The 480 cells in order: ten periods a day, six days a week, eight weeks; cell i is slot (whatbutton - 1) * 480 + i + 1.</summary>
        year_table[] yearTables;
        /// <summary>
        /// Both are read from usd.ini at load. ayear must be a single digit from 1 to 6, and it
        /// also picks the y&lt;grade&gt; column in the huhangsa queries.
        /// </summary>
        string ayear, aban;
        /// <summary>
        /// whatbutton is the range shown, from 1 to 7. st2 is the slot number where the second
        /// semester starts, so slots below it use the first semester's base timetable.
        /// </summary>
        int whatbutton = 1, st2;
        /// <summary>
        /// time_changed is true while the files on disk differ from the copy marked saved. The two
        /// picture flags say whether undo and redo are available.
        /// </summary>
        bool time_changed, picturebox_undo_enable, picturebox_redo_enable;
        /// <summary>Copies of year_table.mdb after each change; undo_pos is the one in force, saved_pos the one saved.</summary>
        readonly List<string> undo_files = new List<string>();
        /// <summary>
        /// undo_pos stays -1 until the first copy is made at load.
        /// </summary>
        int undo_pos = -1, saved_pos;

        public Form1()
        {
            InitializeComponent();
            // Cells are ordered by the number after the 10-character prefix "year_table". It is
            // parsed as an integer, so year_table2 comes before year_table10, and a year_table in
            // panel1 named any other way makes int.Parse throw.
            yearTables = panel1.Controls.OfType<year_table>().OrderBy(c => int.Parse(c.Name.Substring(10))).ToArray();
        }

        /// <summary>
        /// The caller owns the open connection and must close it.
        /// </summary>
        static OleDbConnection open(string cs)
        {
            OleDbConnection Conn = new OleDbConnection(cs);
            Conn.Open();
            return Conn;
        }

        /// <summary>
        /// Runs any statement and returns its first value, or null both for no row and for a
        /// database null; the handlers also run update and delete statements through it. OLE DB
        /// binds "?" by position, so ps must follow the order of the question marks.
        /// </summary>
        static object scalar(OleDbConnection Conn, string sql, params object[] ps)
        {
            OleDbCommand Cmd = new OleDbCommand(sql, Conn);
            foreach (object p in ps) Cmd.Parameters.AddWithValue("?", p);
            object o = Cmd.ExecuteScalar();
            return o is DBNull ? null : o;
        }

        /// <summary>The rows of a select (its columns named plainly, "Select a, b From …") as strings.</summary>
        static List<string[]> rows(OleDbConnection Conn, string sql, params object[] ps)
        {
            OleDbCommand Cmd = new OleDbCommand(sql, Conn);
            // Parameters bind by position here too.
            foreach (object p in ps) Cmd.Parameters.AddWithValue("?", p);
            var l = new List<string[]>();
            // The column count comes from the text between "Select " (7 characters) and " From ".
            // For example, "Select ano, adate From year_table" gives "ano, adate", which is two
            // columns. So the keyword must be written " From " in this casing, and no column
            // expression may contain a comma.
            int n = sql.Substring(7, sql.IndexOf(" From ") - 7).Split(',').Length;
            OleDbDataReader rd = Cmd.ExecuteReader();
            while (rd.Read())
            {
                string[] r = new string[n];
                // Every value is turned into a string, and database nulls become empty strings.
                for (int i = 0; i < r.Length; i++) r[i] = rd[i].ToString();
                l.Add(r);
            }
            // The reader is closed before returning, so the same connection can run the next
            // command.
            rd.Close();
            return l;
        }

        void message(string s)
        {
            // A modal message owned by this form, disposed when it closes.
            using (var f = new dravalio.schoolmaster.kjuclass.Form1(1, false, s, "확인", "", "")) f.ShowDialog(this);
        }

        /// <summary>
        /// Index i is range i + 1, covering slots i * 480 + 1 to i * 480 + 480.
        /// </summary>
        Button[] range_buttons() { return new[] { button1, button2, button3, button4, button5, button6, button7 }; }

        private void Form1_Load(object sender, EventArgs e)
        {
            ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            aban = IniControl.getIni(@".\usd.ini", "login", "aban");
            // Anything but one character from '1' to '6', such as an empty value or "7", ends the
            // form after the message.
            if (ayear.Length != 1 || ayear[0] < '1' || ayear[0] > '6')
            {
                message("전담은 연간시간표가 지원되지 않습니다.");
                // Close is posted with BeginInvoke so that it runs after Load returns rather than
                // inside it.
                BeginInvoke(new Action(Close));
                return;
            }
            Text += " - " + ayear + "학년 " + aban + "반";
            // The split/combined checkbox applies only to grades 1 and 2, and reload_whatbutton
            // also tests whether it is visible.
            checkBox_tongbun.Visible = ayear == "1" || ayear == "2";
            checkBox_tongbun.Checked = IniControl.getIni(@".\smm.ini", "subjindo", "tongbun") == "1";
            foreach (year_table t in yearTables) t.Ayear = ayear;
            OleDbConnection Conn = open(ConStr);
            // The time_table row with u1 '2' must exist and hold a numeric st2, or parsing fails
            // and the form cannot load.
            st2 = int.Parse(scalar(Conn, "Select st2 From time_table Where u1 = '2'").ToString());
            label_st2.Text = "2학기 시작일: " + scalar(Conn, "Select adate From year_table Where ano = ?", st2);
            Button[] bs = range_buttons();
            for (int i = 0; i < 7; i++)
            {
                // Range i starts at slot i * 480 + 1; for the third button (i = 2) that is 961.
                object a = scalar(Conn, "Select adate From year_table Where ano = ?", i * 480 + 1);
                // The end date comes from the highest existing slot not above i * 480 + 480. A
                // last range that stops at, say, slot 2900 therefore still shows its final date.
                object b = scalar(Conn, "Select adate From year_table Where ano = (Select max(ano) From year_table Where ano <= ?)", i * 480 + 480);
                bs[i].Text = a == null ? "" : a + "~" + b;
                // A range whose first slot is missing gets an empty, disabled button.
                bs[i].Enabled = a != null;
            }
            // Today is written as month.day without leading zeros, for example "3.5", the form
            // adate uses. min(ano) gives its first slot.
            object today = scalar(Conn, "Select min(ano) From year_table Where adate = ?", DateTime.Today.Month + "." + DateTime.Today.Day);
            // Slot 1000 gives 999 / 480 + 1 = 3, the third range. With no match the range stays 1.
            if (today != null) whatbutton = (Convert.ToInt32(today) - 1) / 480 + 1;
            Conn.Close();
            // The folder holds the undo copies.
            Directory.CreateDirectory("temp");
            load_hangsaily();
            // The opening state becomes the first copy and is marked saved. So undo cannot go
            // further back, and closing without changes asks nothing.
            backup_db_undoredo(true);
            saved_pos = undo_pos;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // The grid is filled once the form is shown.
            reload_whatbutton();
            set_undo_redo_button();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Changes are written to the files as they happen, so nothing is asked when none are
            // pending.
            if (!time_changed) return;
            DialogResult r;
            using (var f = new dravalio.schoolmaster.kjuclass.Form1(3, false, "바뀐 연간시간표를 저장할까요?", "저장", "저장 안 함", "취소")) r = f.ShowDialog(this);
            // Saving only marks the current copy as saved. Not saving copies the last saved state
            // back over both databases, and the third answer cancels closing.
            if (r == DialogResult.Yes) button12_Click(sender, e);
            else if (r == DialogResult.No) restore(undo_files[saved_pos]);
            else e.Cancel = true;
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each copy and its .sm partner is deleted. An IOException on one is ignored so the
            // rest are still deleted.
            foreach (string f in undo_files) try { File.Delete(f); File.Delete(f + ".sm"); } catch (IOException) { }
        }

        /// <summary>Day kinds for the slots that are not lessons: 8 weekend or vacation, 7 school day, 6 other day off, 3 closure, 2 whole-day event.</summary>
        Dictionary<string, int> day_kinds()
        {
            var d = new Dictionary<string, int>();
            OleDbConnection Conn = open(ConStr_sm);
            // Each sm_md date gets a kind from its bcolor code: a code in the first list gives 8,
            // one in the second gives 7, and any other gives 6. For example, 13 gives 8, 20 gives
            // 7 and 2 gives 6.
            foreach (string[] r in rows(Conn, "Select amd, bcolor From sm_md"))
                d[r[0]] = ",0,12,13,".Contains("," + r[1] + ",") ? 8 : ",1,3,4,5,6,14,15,20,21,22,25,26,27,28,".Contains("," + r[1] + ",") ? 7 : 6;
            // Closure (3) and whole-day event (6) rows of this grade are read after sm_md, so they
            // replace the date's kind with 3 or 2.
            foreach (string[] r in rows(Conn, "Select shmd, huha From huhangsa Where huha in ('3', '6') and y" + ayear + " = '1'"))
                d[r[0]] = r[1] == "3" ? 3 : 2;
            Conn.Close();
            return d;
        }

        /// <summary>Shows the range of the pressed button: subjects, kinds, dates and the notes (binn) of its 480 slots.</summary>
        private void reload_whatbutton()
        {
            Dictionary<string, int> days = day_kinds();
            OleDbConnection Conn = open(ConStr);
            // Notes are keyed as "week/position", and for duplicate keys the first row wins.
            var notes = rows(Conn, "Select weekt, tagn, nae From binn").GroupBy(r => r[0] + "/" + r[1]).ToDictionary(g => g.Key, g => g.First()[2]);
            // Range 3 covers slots 961 to 1440, so b is 960.
            int b = (whatbutton - 1) * 480;
            // Every cell is cleared first. Cells past the last slot keep Ano 0, no date and no
            // subject, which panel1_Paint and re_select_cells rely on.
            foreach (year_table t in yearTables) { t.Ano = 0; t.Label_text = ""; t.Month_date = null; t.Con_cha = ""; t.Selected = false; }
            // True for grades 1 and 2 with the checkbox unchecked; any of the three split subjects
            // is then shown as the combined one.
            bool tong = checkBox_tongbun.Visible && !checkBox_tongbun.Checked;
            foreach (string[] r in rows(Conn, "Select ano, adate, ailsu, asubj, sjg, aweekt From year_table Where ano > ? and ano <= ? order by ano", b, b + 480))
            {
                int ano = int.Parse(r[0]), k;
                // Slot 961 with b = 960 goes to cell 0.
                year_table t = yearTables[ano - b - 1];
                t.Ano = ano;
                t.Month_date = r[1];
                // The != "" test is needed because Contains is true for an empty subject.
                t.Label_text = tong && "바슬즐".Contains(r[3]) && r[3] != "" ? "통" : r[3];
                // Event slots (ailsu '4') give 4. Lesson slots '1' and '5' give 9 when sjg is "j",
                // and otherwise 1 or 5. Any other ailsu takes the date's kind from day_kinds, or 7
                // when the date has none, so an '8' slot on a bcolor 0 date gives 8.
                t.Pre_schedule = r[2] == "4" ? 4 : (r[2] == "1" || r[2] == "5") ? (r[4] == "j" ? 9 : int.Parse(r[2])) : days.TryGetValue(r[1], out k) ? k : 7;
                string n;
                // The note's position is the slot's place in its 60-slot week: slot 125 gives 124
                // % 60 = 4.
                if (notes.TryGetValue(r[5] + "/" + ((ano - 1) % 60), out n)) t.Con_cha = n;
            }
            Conn.Close();
            Button[] bs = range_buttons();
            // The pressed range is shown dark and the others light.
            for (int i = 0; i < 7; i++) bs[i].BackColor = i == whatbutton - 1 ? Color.RoyalBlue : Color.LightSkyBlue;
            // Makes panel1_Paint redraw the date, day and period labels for the new dates.
            panel1.Invalidate();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            using (Font f = new Font("굴림", 7f))
            {
                // Each of the 48 day columns is ten consecutive cells, so cell c * 10 is period 1
                // of day c.
                for (int c = 0; c < 48 && yearTables != null; c++)
                {
                    year_table t = yearTables[c * 10];
                    if (t.Month_date == null) continue;
                    string[] md = t.Month_date.Split('.');
                    // The full month.day is drawn for the first column of each 24-column band,
                    // after an empty column, or when the month changes; otherwise only the day is
                    // drawn. Columns 3.30, 3.31 and 4.1 are labelled 30, 31 and 4.1.
                    bool first = c % 24 == 0 || yearTables[c * 10 - 10].Month_date == null || yearTables[c * 10 - 10].Month_date.Split('.')[0] != md[0];
                    // The longer full date is moved 4 pixels to the left.
                    TextRenderer.DrawText(e.Graphics, first ? t.Month_date : md[1], f, new Point(t.Left - (first ? 4 : 0), t.Top - 28), Color.Black);
                    // The column where c % 6 == 5, the last of each week, is drawn in blue.
                    TextRenderer.DrawText(e.Graphics, yuil[c % 6], f, new Point(t.Left + 2, t.Top - 15), c % 6 == 5 ? Color.Blue : Color.DimGray);
                }
                // Period numbers 1 to 10 are drawn at the left of both bands, level with cells 0–9
                // and 240–249.
                for (int p = 0; p < 10; p++)
                    foreach (int band in new[] { 0, 240 })
                        TextRenderer.DrawText(e.Graphics, (p + 1).ToString(), f, new Point(0, yearTables[band + p].Top + 1), Color.DimGray);
            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // The frame is drawn one pixel outside panel1's bounds so that it surrounds that
            // panel.
            e.Graphics.DrawRectangle(Pens.SteelBlue, panel1.Left - 1, panel1.Top - 1, panel1.Width + 1, panel1.Height + 1);
        }

        void go_button(int n)
        {
            // The selection is cleared before switching; otherwise the new range's slots would
            // show as selected in the same cells.
            re_select_cells(true);
            whatbutton = n;
            reload_whatbutton();
        }

        private void button1_Click(object sender, EventArgs e) { go_button(1); }
        private void button2_Click(object sender, EventArgs e) { go_button(2); }
        private void button3_Click(object sender, EventArgs e) { go_button(3); }
        private void button4_Click(object sender, EventArgs e) { go_button(4); }
        private void button5_Click(object sender, EventArgs e) { go_button(5); }
        private void button6_Click(object sender, EventArgs e) { go_button(6); }
        private void button7_Click(object sender, EventArgs e) { go_button(7); }

        private void re_select_cells(bool clear)
        {
            // With clear false, only empty cells (Ano 0) are unselected.
            foreach (year_table t in yearTables) if (clear || t.Ano == 0) t.Selected = false;
        }

        /// <summary>Subject of the base timetable (time_table row of the slot's semester) at the slot's day and period.</summary>
        string base_subj(OleDbConnection Conn, int ano, string aday, string achasi)
        {
            int d = Array.IndexOf(yuil, aday);
            // A day name that is not among the six gives an empty subject.
            if (d < 0) return "";
            // The column is the day letter plus the period, so day index 2 and period "3" read
            // column c3. It comes from the first semester's row (u1 '1') when the slot is before
            // st2, and from the second's otherwise.
            object o = scalar(Conn, "Select " + "abcdef"[d] + achasi + " From time_table Where u1 = ?", ano < st2 ? "1" : "2");
            return o == null ? "" : o.ToString();
        }

        /// <summary>Gives a lesson slot a subject: ailsu '1' when it is the base timetable's, '5' when not; an event slot stays '4'.</summary>
        void set_subj(OleDbConnection Conn, int ano, string subj)
        {
            var r = rows(Conn, "Select aday, achasi, ailsu From year_table Where ano = ?", ano);
            // An unknown slot is left alone.
            if (r.Count == 0) return;
            // This also turns '7' or '8' slots into lessons. With a base subject X, setting X
            // gives '1' and setting any other subject gives '5'.
            string ailsu = r[0][2] == "4" ? "4" : subj == base_subj(Conn, ano, r[0][0], r[0][1]) ? "1" : "5";
            OleDbCommand Cmd = new OleDbCommand("update year_table set asubj = ?, ailsu = ? Where ano = ?", Conn);
            Cmd.Parameters.AddWithValue("?", subj);
            Cmd.Parameters.AddWithValue("?", ailsu);
            Cmd.Parameters.AddWithValue("?", ano);
            Cmd.ExecuteNonQuery();
        }

        void after_change()
        {
            // The copy is taken first, so the change becomes one undo step and any redo copies are
            // dropped. The grid is reloaded last, from the changed file.
            backup_db_undoredo(true);
            time_changed = true;
            button12.Enabled = true;
            set_undo_redo_button();
            // sisu1 recounts its hours from the changed data.
            sisu1.loadsisu(); sisu1.load_gijun();
            reload_whatbutton();
        }

        private void year_table1_changesub(object sender, string subj)
        {
            year_table t = (year_table)sender;
            // Read before after_change reloads the cell's text, so sisu1 can be told the old and
            // new subject as "old.new".
            string old = t.Label_text;
            OleDbConnection Conn = open(ConStr);
            set_subj(Conn, t.Ano, subj);
            Conn.Close();
            after_change();
            sisu1.Chasub = old + "." + subj;
        }

        /// <summary>First (or last) slot of a date "m.d", from casear; a Sunday gives the slots around it.</summary>
        int slot_of(string md, bool last)
        {
            OleDbConnection Conn = open(ConStr);
            object o = scalar(Conn, "Select yno From casear Where amd = ?", md);
            Conn.Close();
            if (o == null) return 0;
            string[] y = o.ToString().Split('.');
            // A one-part yno such as "61" gives first slot 61 and last slot 70, ten periods. A
            // two-part Sunday value such as "60.61" gives first slot 61 and last slot 60, the
            // slots after and before it.
            return y.Length == 2 ? int.Parse(y[last ? 0 : 1]) : int.Parse(y[0]) + (last ? 9 : 0);
        }

        /// <summary>
        /// The base timetable goes into every lesson slot (not event slots) from one date to another, and into
        /// the empty periods ('8') of school days up to the weekday's last base subject.
        /// </summary>
        private void userControl11_app(string from_md, string to_md)
        {
            int a = slot_of(from_md, false), b = slot_of(to_md, true), k;
            // A date missing from casear gives 0, and a start after the end is rejected too.
            if (a == 0 || b == 0 || a > b)
            {
                message("날짜를 월.일로 적어 주세요. (예: 3.2 ~ 7.20)");
                return;
            }
            // last caches the last period with a base subject, for each semester and day.
            Dictionary<string, int> days = day_kinds(), last = new Dictionary<string, int>();
            OleDbConnection Conn = open(ConStr);
            foreach (string[] r in rows(Conn, "Select ano, aday, achasi, ailsu, adate From year_table Where ano >= ? and ano <= ? and ailsu in ('1', '5', '8') order by ano", a, b))
            {
                int ano = int.Parse(r[0]);
                // The key is the semester digit plus the day name, so each weekday is worked out
                // once per semester.
                string t = (ano < st2 ? "1" : "2") + r[1];
                // The highest 0-based period with a base subject, or -1 when the day has none, in
                // which case no empty slot of that day is filled.
                if (!last.ContainsKey(t)) last[t] = Enumerable.Range(0, 10).Where(p => base_subj(Conn, ano, r[1], p.ToString()) != "").DefaultIfEmpty(-1).Max();
                // && binds tighter than ||. Lesson slots ('1', '5') always take the base subject,
                // but empty slots ('8') only on school days (kind 7) and only up to that last
                // period. With base subjects in periods 0–5, an empty period 6 stays empty.
                if (r[3] != "8" || days.TryGetValue(r[4], out k) && k == 7 && int.Parse(r[2]) <= last[t])
                    set_subj(Conn, ano, base_subj(Conn, ano, r[1], r[2]));
            }
            Conn.Close();
            after_change();
        }

        // ---- events (sm_md.mdb huhangsa: kind 4 with periods, 6 whole day, 3 closure), closures, shortened days (dan)

        private void load_hangsaily()
        {
            OleDbConnection Conn = open(ConStr_sm);
            listView2.Items.Clear();
            // Events of kinds 4 and 6 for this grade, in huno order. The periods are converted for
            // display, and the Tag keeps sno for selected_event.
            foreach (string[] r in rows(Conn, "Select shmd, nayoung, huchasi, husubj, sno From huhangsa Where huha in ('4', '6') and y" + ayear + " = '1' order by huno"))
                listView2.Items.Add(new ListViewItem(new[] { r[0], r[1], fix_chasi_p1(r[2]), r[3] }) { Tag = r[4] });
            listView1.Items.Clear();
            // Closures (kind 3) of this grade.
            foreach (string[] r in rows(Conn, "Select shmd, nayoung From huhangsa Where huha = '3' and y" + ayear + " = '1' order by huno"))
                listView1.Items.Add(new ListViewItem(new[] { r[0], r[1] }));
            listView3.Items.Clear();
            // y0 holds grade digits as text, so a row is shown when it contains this grade's
            // digit.
            foreach (string[] r in rows(Conn, "Select mdno, md, y0, chasi From dan order by mdno"))
                if (r[2].Contains(ayear)) listView3.Items.Add(new ListViewItem(new[] { r[0], r[1], r[2], fix_chasi_p1(r[3]) }));
            Conn.Close();
        }

        private void reset_listview_click_backcolor()
        {
            foreach (ListView lv in new[] { listView1, listView2, listView3 })
                foreach (ListViewItem it in lv.Items) it.BackColor = Color.White;
        }

        /// <summary>Shows the range of a date and marks its cells (only the given 0-based periods, when there are some).</summary>
        void go_date(string md, string chasi, ListView lv)
        {
            int a = slot_of(md, false);
            if (a == 0) return;
            // Slot 1000 opens range 3.
            whatbutton = (a - 1) / 480 + 1;
            reload_whatbutton();
            // With no periods given, every cell of the date is selected.
            string[] ps = (chasi ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (year_table t in yearTables)
                t.Selected = t.Month_date == md && (ps.Length == 0 || ps.Contains(t.Chasi.ToString()));
            reset_listview_click_backcolor();
            // The clicked entry is tinted after all lists are reset.
            if (lv.SelectedItems.Count > 0) lv.SelectedItems[0].BackColor = Color.LightYellow;
        }

        private void ListView1_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0) go_date(listView1.SelectedItems[0].Text, null, listView1);
        }

        private void ListView3_Click(object sender, EventArgs e)
        {
            // In listView3 the date is the second column and the periods the fourth, which are
            // converted back to 0-based.
            if (listView3.SelectedItems.Count > 0) go_date(listView3.SelectedItems[0].SubItems[1].Text, fix_chasi_m1(listView3.SelectedItems[0].SubItems[3].Text), listView3);
        }

        private void listView2_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && listView2.SelectedItems.Count > 0) contextMenuStrip2.Show(listView2, e.Location);
        }

        private void 행사시간바로가기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In listView2 the periods are in the third column.
            if (listView2.SelectedItems.Count > 0) go_date(listView2.SelectedItems[0].Text, fix_chasi_m1(listView2.SelectedItems[0].SubItems[2].Text), listView2);
        }

        /// <summary>The event dialog: date, name, periods (1-based, "1,2"), subject; null when cancelled.</summary>
        string[] ask_event(params string[] v)
        {
            // v must hold four values in the order date, name, periods, subject.
            var f = new Form { Text = "행사", FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ClientSize = new Size(270, 150), StartPosition = FormStartPosition.CenterParent };
            string[] cap = { "날짜 (월.일)", "행사명", "교시 (예: 1,2)", "과목" };
            var c = new Control[4];
            for (int i = 0; i < 4; i++)
            {
                f.Controls.Add(new Label { Text = cap[i], Location = new Point(8, 12 + i * 28), AutoSize = true });
                // The subject field is a ComboBox, so a value not in the list can still be typed.
                c[i] = i == 3 ? (Control)new ComboBox() : new TextBox();
                c[i].SetBounds(105, 8 + i * 28, 155, 21);
                c[i].Text = v[i];
                f.Controls.Add(c[i]);
            }
            ((ComboBox)c[3]).Items.AddRange((IniControl.getIni(@".\orid.ini", "subj", ayear) + ",A,B").Split(','));
            var ok = new Button { Text = "확인", DialogResult = DialogResult.OK, Location = new Point(95, 120) };
            f.Controls.Add(ok);
            f.AcceptButton = ok;
            // Closing the dialog any way other than the OK button gives null. The values are
            // trimmed.
            string[] res = f.ShowDialog(this) == DialogResult.OK ? c.Select(x => x.Text.Trim()).ToArray() : null;
            f.Dispose();
            return res;
        }

        /// <summary>The slots of an event's periods go back to the base timetable.</summary>
        void clear_event_slots(OleDbConnection Conn, string md, string chasi)
        {
            // chasi is the stored 0-based list. Each slot of that date and period still marked '4'
            // returns to '1' with its base subject, set directly rather than through set_subj.
            foreach (string p in chasi.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                foreach (string[] r in rows(Conn, "Select ano, aday From year_table Where adate = ? and achasi = ? and ailsu = '4'", md, p))
                {
                    OleDbCommand Cmd = new OleDbCommand("update year_table set ailsu = '1', asubj = ? Where ano = ?", Conn);
                    Cmd.Parameters.AddWithValue("?", base_subj(Conn, int.Parse(r[0]), r[1], p));
                    Cmd.Parameters.AddWithValue("?", int.Parse(r[0]));
                    Cmd.ExecuteNonQuery();
                }
        }

        /// <summary>Writes an event (new when sno is null) and puts the grade's events into their slots.</summary>
        void save_event(string sno, string[] v)
        {
            OleDbConnection Conn = open(ConStr_sm);
            // The date must exist in sm_md. Its mdno, atweek and ay become huno, huweek and yuil.
            var d = rows(Conn, "Select mdno, atweek, ay From sm_md Where amd = ?", v[0]);
            if (d.Count == 0 || v[1] == "")
            {
                Conn.Close();
                message("날짜(월.일)와 행사명을 확인해 주세요.");
                return;
            }
            // Only all-digit parts separated by commas or spaces are kept, so "1, 2,x" becomes
            // "1,2". The result is then converted to the stored 0-based form.
            string chasi = fix_chasi_m1(string.Join(",", v[2].Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s.All(char.IsDigit))));
            // A new row gets kind '4' and this grade's y column set to '1'. An edit keeps the
            // row's kind and grade flags.
            OleDbCommand Cmd = new OleDbCommand(sno == null
                ? "insert into huhangsa (huno, huweek, shmd, nayoung, huchasi, husubj, yuil, huha, huyear, y" + ayear + ") values (?, ?, ?, ?, ?, ?, ?, '4', ?, '1')"
                : "update huhangsa set huno = ?, huweek = ?, shmd = ?, nayoung = ?, huchasi = ?, husubj = ?, yuil = ?, huyear = ? Where sno = ?", Conn);
            // The values follow the question marks in order. The insert takes the first eight, and
            // the update also needs sno for its Where.
            foreach (object o in new object[] { int.Parse(d[0][0]), d[0][1], v[0], v[1], chasi, v[3], d[0][2], ayear, sno == null ? null : (object)int.Parse(sno) }.Take(sno == null ? 8 : 9))
                Cmd.Parameters.AddWithValue("?", o);
            Cmd.ExecuteNonQuery();
            Conn.Close();
            apply_events();
        }

        void apply_events()
        {
            // The user control writes the events into their slots before after_change copies and
            // reloads.
            userControl11.apply_myhangsa_to_hangsasubj();
            after_change();
            load_hangsaily();
        }

        private void button_addhangsa_Click(object sender, EventArgs e)
        {
            // The first selected cell that has a date fills in the date in advance.
            string md = yearTables.Where(t => t.Selected && t.Month_date != null).Select(t => t.Month_date).FirstOrDefault() ?? "";
            string[] v = ask_event(md, "", "", "");
            if (v != null) save_event(null, v);
        }

        string[] selected_event(OleDbConnection Conn)
        {
            if (listView2.SelectedItems.Count == 0) return null;
            // sno is read back from the Tag as text.
            var r = rows(Conn, "Select sno, shmd, nayoung, huchasi, husubj From huhangsa Where sno = ?", int.Parse((string)listView2.SelectedItems[0].Tag));
            return r.Count == 0 ? null : r[0];
        }

        private void 행사수정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OleDbConnection Conn = open(ConStr_sm);
            string[] ev = selected_event(Conn);
            Conn.Close();
            if (ev == null) return;
            string[] v = ask_event(ev[1], ev[2], fix_chasi_p1(ev[3]), ev[4]);
            if (v == null) return;
            Conn = open(ConStr);
            // The old event's slots go back to the base timetable before saving, so periods
            // dropped in the edit do not stay event slots.
            clear_event_slots(Conn, ev[1], ev[3]);
            Conn.Close();
            save_event(ev[0], v);
        }

        private void 행사삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OleDbConnection Conn = open(ConStr_sm);
            string[] ev = selected_event(Conn);
            // The delete runs through scalar, which returns null for it.
            if (ev != null) scalar(Conn, "delete From huhangsa Where sno = ?", int.Parse(ev[0]));
            Conn.Close();
            if (ev == null) return;
            Conn = open(ConStr);
            clear_event_slots(Conn, ev[1], ev[3]);
            Conn.Close();
            apply_events();
        }

        /// <summary>On the grade's shortened days (dan, periods 0-based in chasi) the lesson slots of the other periods become '7' (no lesson), and those of the listed periods lessons again.</summary>
        private void button9_Click(object sender, EventArgs e)
        {
            OleDbConnection Connsm = open(ConStr_sm);
            var dans = rows(Connsm, "Select md, chasi, y0 From dan").Where(r => r[2].Contains(ayear)).ToList();
            Connsm.Close();
            int n = 0;
            OleDbConnection Conn = open(ConStr);
            foreach (string[] d in dans)
            {
                // The periods to keep, 0-based like achasi.
                string[] ps = d[1].Split(',');
                foreach (string[] r in rows(Conn, "Select ano, achasi, ailsu, asubj From year_table Where adate = ? and ailsu in ('1', '5', '4', '7')", d[0]))
                {
                    bool keep = ps.Contains(r[1]);
                    // Slots that are already right are skipped: a kept period that is not '7', or
                    // a dropped one that is already '7'. With periods "0,1,2,3", a '1' slot at
                    // period 5 becomes '7', as does an event slot there. A '7' slot at period 2
                    // becomes a lesson again through set_subj, with its stored subject.
                    if (keep == (r[2] != "7")) continue;
                    if (keep) set_subj(Conn, int.Parse(r[0]), r[3]);
                    else scalar(Conn, "update year_table set ailsu = '7' Where ano = ?", int.Parse(r[0]));
                    n++;
                }
            }
            Conn.Close();
            // Only an actual change makes an undo step.
            if (n > 0) after_change();
            message(dans.Count == 0 ? "단축수업일이 없습니다." : "단축수업 " + dans.Count + "일, " + n + "시간을 고쳤습니다.");
        }

        /// <summary>바슬즐 분리: checked, each 통 lesson becomes 바, 슬, 즐 in turn; unchecked, they become 통 again (smm.ini [subjindo] tongbun).</summary>
        private void checkBox_tongbun_Click(object sender, EventArgs e)
        {
            // Click is raised after Checked has toggled, so this is the new state.
            bool split = checkBox_tongbun.Checked;
            IniControl.setIni(@".\smm.ini", "subjindo", "tongbun", split ? "1" : "0");
            OleDbConnection Conn = open(ConStr);
            var l = rows(Conn, split ? "Select ano From year_table Where asubj = '통' and ailsu in ('1', '5', '4') order by ano"
                : "Select ano From year_table Where asubj in ('바', '슬', '즐') and ailsu in ('1', '5', '4') order by ano");
            // In slot order the three characters take turns: the 1st, 4th and 7th slots get the
            // first, the 2nd and 5th get the second, and so on.
            for (int i = 0; i < l.Count; i++) set_subj(Conn, int.Parse(l[i][0]), split ? "바슬즐"[i % 3].ToString() : "통");
            Conn.Close();
            // With nothing to change, the grid is still reloaded, because the combined display
            // depends on the checkbox.
            if (l.Count > 0) after_change(); else reload_whatbutton();
        }

        /// <summary>Per semester, lessons of subjects above the school's target hours (gsisup) go, from the semester's end, to the subjects below it; event slots stay.</summary>
        private void button_auto_Click(object sender, EventArgs e)
        {
            // The subjects are the first characters of the grade's long names in orid.ini.
            string[] subj = IniControl.getIni(@".\orid.ini", "subjlong", ayear).Split(',').Select(s => s.Substring(0, 1)).ToArray();
            OleDbConnection Connp = open("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb");
            object gc = scalar(Connp, "Select gc From gmemo Where gg = '0'");
            // A gmemo gc of "1" uses the shared gsisup table; anything else uses the grade's own
            // table, for example gsisup3.
            string table = gc != null && gc.ToString() == "1" ? "gsisup" : "gsisup" + ayear;
            // One target list per semester, in gnum order; entry i belongs to subject i.
            var target = new[] { "1", "2" }.Select(h => rows(Connp, "Select gsisuin From " + table + " Where gyear = ? and ghakgi = ? order by gnum", ayear, h).Select(r => int.Parse(r[0])).ToArray()).ToArray();
            Connp.Close();
            // Each semester needs at least one target per subject.
            if (target[0].Length < subj.Length || target[1].Length < subj.Length)
            {
                message("학교 기준 시수가 없습니다. 기준 시수를 먼저 넣어 주세요.");
                return;
            }
            int n = 0;
            OleDbConnection Conn = open(ConStr);
            for (int h = 0; h < 2; h++)
            {
                // Both conditions take st2 as the first parameter, which splits the slots at the
                // second semester's start.
                string w = h == 0 ? "ano < ?" : "ano >= ?";
                int[] diff = new int[subj.Length];
                // diff is the count minus the target, and event slots are counted too. The subject
                // "창" counts its group of five subjects together, so its query binds only st2.
                for (int i = 0; i < subj.Length; i++)
                    diff[i] = Convert.ToInt32(scalar(Conn, "Select count(ano) From year_table Where " + w + " and asubj " + (subj[i] == "창" ? "in ('창', '자', '동', '봉', '진')" : "= ?") + " and ailsu in ('1', '5', '4')", subj[i] == "창" ? new object[] { st2 } : new object[] { st2, subj[i] })) - target[h][i];
                // Lesson slots are walked from the semester's end, and event slots are never
                // changed.
                foreach (string[] r in rows(Conn, "Select ano, asubj From year_table Where " + w + " and ailsu in ('1', '5') order by ano desc", st2))
                {
                    // u is the subject furthest below its target. When even that one is not below,
                    // every target is met and the walk stops.
                    int o = Array.IndexOf(subj, r[1]), u = Array.IndexOf(diff, diff.Min());
                    if (diff[u] >= 0) break;
                    // Slots whose subject is not in the list, such as the group's other members,
                    // or is not above its target are skipped.
                    if (o < 0 || diff[o] <= 0) continue;
                    set_subj(Conn, int.Parse(r[0]), subj[u]);
                    // One hour moves per slot. With only two subjects off target, at +2 and -1,
                    // the last slot of the first goes to the second, leaving +1 and 0, and the
                    // walk then stops.
                    diff[o]--; diff[u]++; n++;
                }
            }
            Conn.Close();
            if (n > 0) after_change();
            message(n + "시간을 바꿔 학교 기준 시수에 맞췄습니다.");
        }

        private void button12_Click(object sender, EventArgs e)
        {
            // The files already hold every change, so saving only marks the current copy as the
            // saved one.
            saved_pos = undo_pos;
            time_changed = false;
            button12.Enabled = false;
        }

        /// <summary>Vertical view of the range: a row per day, a column per period.</summary>
        private void button8_Click(object sender, EventArgs e)
        {
            var lv = new ListView { Dock = DockStyle.Fill, View = View.Details, GridLines = true, FullRowSelect = true };
            lv.Columns.Add("날짜", 50);
            lv.Columns.Add("요일", 40);
            for (int p = 1; p <= 10; p++) lv.Columns.Add(p + "교시", 45);
            // Only day columns with a date become rows, and each row reads that day's ten cells.
            for (int c = 0; c < 48; c++)
                if (yearTables[c * 10].Month_date != null)
                    lv.Items.Add(new ListViewItem(new[] { yearTables[c * 10].Month_date, yuil[c % 6] }.Concat(Enumerable.Range(0, 10).Select(p => yearTables[c * 10 + p].Label_text)).ToArray()));
            using (var f = new Form { Text = "세로형 시간표 " + range_buttons()[whatbutton - 1].Text, ClientSize = new Size(560, 640), StartPosition = FormStartPosition.CenterParent })
            {
                f.Controls.Add(lv);
                f.ShowDialog(this);
            }
        }

        /// <summary>Same-grade view: the day's subjects (or one subject's periods) of each class of the grade in the range, from the classes' copies temp2\grade_class_year_table.mdb (as simple_hy fetches them from the web) and this class's own.</summary>
        private void button_viewban_Click(object sender, EventArgs e)
        {
            string g, nn;
            using (var p = new pop_dongprint())
            {
                if (p.ShowDialog(this) != DialogResult.OK) return;
                g = p.Ee_ayear;
                nn = p.Ee_nn;
            }
            var files = new SortedDictionary<string, string>();
            // Files are named grade_class_year_table.mdb, and the key is the class number without
            // leading zeros plus the suffix, so "3_02_year_table.mdb" gives class 2. The keys sort
            // as strings, which puts class 10 before class 2.
            if (Directory.Exists("temp2"))
                foreach (string f in Directory.GetFiles("temp2", g + "_*_year_table.mdb")) files[Path.GetFileName(f).Split('_')[1].TrimStart('0') + "반"] = f;
            // This class is read from its own file, replacing any copy with the same key.
            if (g == ayear) files[aban + "반"] = "year_table.mdb";
            int b = (whatbutton - 1) * 480;
            var lv = new ListView { Dock = DockStyle.Fill, View = View.Details, GridLines = true };
            lv.Columns.Add("날짜", 50);
            var cols = new List<Dictionary<int, string>>();
            foreach (var f in files)
            {
                lv.Columns.Add(f.Key, 75);
                var d = new Dictionary<int, string>();
                OleDbConnection Conn = open("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + f.Value);
                foreach (string[] r in rows(Conn, "Select ano, asubj, achasi From year_table Where ano > ? and ano <= ? and ailsu in ('1', '5', '4') order by ano", b, b + 480))
                {
                    // The day index within the range: slots b + 1 to b + 10 are day 0.
                    int c = (int.Parse(r[0]) - b - 1) / 10;
                    // Without a chosen subject, the day's subjects are joined in period order.
                    // With one, its 1-based periods are joined, so periods 0 and 3 give "14".
                    string v = nn == "" ? r[1] : r[1] == nn ? (int.Parse(r[2]) + 1).ToString() : "";
                    d[c] = (d.ContainsKey(c) ? d[c] : "") + v;
                }
                Conn.Close();
                cols.Add(d);
            }
            // Rows follow this class's dated days, and the other classes' values are matched by
            // day index.
            for (int c = 0; c < 48; c++)
                if (yearTables[c * 10].Month_date != null)
                    lv.Items.Add(new ListViewItem(new[] { yearTables[c * 10].Month_date }.Concat(cols.Select(d => d.ContainsKey(c) ? d[c] : "")).ToArray()));
            // The width grows by 75 pixels for each class column.
            using (var f = new Form { Text = g + "학년 동학년 연간시간표 " + range_buttons()[whatbutton - 1].Text + (nn == "" ? "" : " (" + nn + ")"), ClientSize = new Size(100 + 75 * files.Count, 640), StartPosition = FormStartPosition.CenterParent })
            {
                f.Controls.Add(lv);
                f.ShowDialog(this);
            }
        }

        /// <summary>Prints the grade's year table through 022, as 017's 연간시간표 does: Ee_jj "1" the vertical layout, Ee_nn the subject only ("" all).</summary>
        private void button10_Click(object sender, EventArgs e)
        {
            using (var p = new pop_print { Ee_ayear = ayear })
            {
                if (p.ShowDialog(this) != DialogResult.OK) return;
                if (p.Ee_jj == "1") new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_year_table_t(ayear, "0", p.Ee_nn);
                else new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_year_table(ayear, "0", p.Ee_nn);
            }
        }

        // ---- the cloud: this class's year table up to the subject-specialist teachers, and their changes back

        private void button_cloud_Click(object sender, EventArgs e)
        {
            // A left click opens the cloud menu just below the button.
            contextMenuStrip1.Show(button_cloud, 0, button_cloud.Height);
        }

        private void button_cloud_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) contextMenuStrip1.Show(button_cloud, e.Location);
        }

        private void 시간표올리기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Directory.CreateDirectory("webup");
            string file = Path.Combine("webup", ayear + "_" + aban + "_year_table.mdb");
            // A copy under the grade_class name is uploaded rather than the open file, and an
            // earlier copy is overwritten.
            File.Copy("year_table.mdb", file, true);
            bool ok = new dravalio.web_hamsu.Form1().up_file(IniControl.getIni(@".\inis.ini", "server", "gong_time"), new List<string> { file }, "시간표를 올리고 있습니다.", "");
            message(ok ? "전담 선생님께 시간표를 올렸습니다." : "시간표를 올리지 못했습니다.");
        }

        /// <summary>The specialists' copy of this class's year table ("grade_class_jundam_year_table.mdb"): its lesson subjects that differ go into this one.</summary>
        private void 시간표내려받기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string name = ayear + "_" + aban + "_jundam_year_table.mdb";
            Directory.CreateDirectory("webdown");
            // The server address comes from inis.ini. A failed or missing download stops here.
            if (!new dravalio.web_hamsu.Form1().down_one_file_fromweb(IniControl.getIni(@".\inis.ini", "server", "gong_time"), ".\\webdown\\", name, name, false, "0"))
            {
                message("전담 선생님이 올린 시간표가 없습니다.");
                return;
            }
            OleDbConnection Connj = open("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=webdown\\" + name);
            // Only lesson and event slots of the downloaded file are compared.
            var theirs = rows(Connj, "Select ano, asubj From year_table Where ailsu in ('1', '5', '4') order by ano");
            Connj.Close();
            OleDbConnection Conn = open(ConStr);
            var mine = rows(Conn, "Select ano, asubj From year_table Where ailsu in ('1', '5', '4')").ToDictionary(r => r[0], r => r[1]);
            int n = 0;
            // Slots are matched by the text of their slot numbers. Only slots present in both
            // files with a different subject change, and set_subj recomputes their ailsu against
            // this class's base timetable.
            foreach (string[] r in theirs)
                if (mine.ContainsKey(r[0]) && mine[r[0]] != r[1]) { set_subj(Conn, int.Parse(r[0]), r[1]); n++; }
            Conn.Close();
            if (n > 0) after_change();
            message("전담 시간표에서 " + n + "시간을 바꿨습니다.");
        }

        // ---- undo / redo

        bool same_file(string a, string b)
        {
            // Both files are read whole and compared byte by byte, and a missing file counts as
            // different.
            return File.Exists(a) && File.Exists(b) && File.ReadAllBytes(a).SequenceEqual(File.ReadAllBytes(b));
        }

        /// <summary>Keeps a copy of year_table.mdb (and of sm_md.mdb, whose events it holds) as it is now (unless unchanged); the copies after the one in force are dropped.</summary>
        private void backup_db_undoredo(bool drop_redo)
        {
            // Nothing is copied when both databases equal the copy in force, so an after_change
            // that changed nothing adds no undo step.
            if (undo_pos >= 0 && same_file("year_table.mdb", undo_files[undo_pos]) && same_file("sm_md.mdb", undo_files[undo_pos] + ".sm")) return;
            // A new step drops the redo copies. With copies 0–4 and undo_pos 2, copies 3 and 4 are
            // deleted and the new copy becomes 3.
            while (drop_redo && undo_files.Count > undo_pos + 1)
            {
                File.Delete(undo_files[undo_pos + 1]);
                File.Delete(undo_files[undo_pos + 1] + ".sm");
                undo_files.RemoveAt(undo_pos + 1);
            }
            // A GUID keeps each copy's name unique in temp. The sm_md copy sits next to it with
            // ".sm" added.
            string f = Path.Combine("temp", "year_table_undo" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy("year_table.mdb", f);
            File.Copy("sm_md.mdb", f + ".sm");
            undo_files.Add(f);
            undo_pos = undo_files.Count - 1;
        }

        void restore(string f)
        {
            // Both databases are overwritten together, so events and slots come from the same
            // moment.
            File.Copy(f, "year_table.mdb", true);
            File.Copy(f + ".sm", "sm_md.mdb", true);
        }

        void undo_redo_to(int pos)
        {
            undo_pos = pos;
            restore(undo_files[pos]);
            // The position is compared with saved_pos. If saved at 2, an undo to 1 marks changes,
            // and a redo back to 2 clears them and disables saving.
            time_changed = undo_pos != saved_pos;
            button12.Enabled = time_changed;
            sisu1.loadsisu(); sisu1.load_gijun();
            reload_whatbutton();
            // The event lists are reloaded because sm_md.mdb was restored too.
            load_hangsaily();
        }

        /// <summary>
        /// Undo stops at copy 0, the state at load.
        /// </summary>
        private void do_undo() { if (undo_pos > 0) undo_redo_to(undo_pos - 1); }
        private void do_redo() { if (undo_pos < undo_files.Count - 1) undo_redo_to(undo_pos + 1); }

        private void set_undo_redo_button()
        {
            picturebox_undo_enable = undo_pos > 0;
            picturebox_redo_enable = undo_pos < undo_files.Count - 1;
            // Arrows that are not available show the "_g" images.
            pictureBox_undo.Image = (Image)Properties.Resources.ResourceManager.GetObject(picturebox_undo_enable ? "blue17_back" : "blue17_back_g");
            pictureBox_redo.Image = (Image)Properties.Resources.ResourceManager.GetObject(picturebox_redo_enable ? "blue17_next" : "blue17_next_g");
            toolTip1.SetToolTip(pictureBox_undo, "되돌리기");
            toolTip1.SetToolTip(pictureBox_redo, "다시 실행");
        }

        void arrow_image(PictureBox p, bool on, string name)
        {
            // Unavailable arrows keep their grey image on hover and press.
            if (on) p.Image = (Image)Properties.Resources.ResourceManager.GetObject(name);
        }

        private void pictureBox_undo_MouseEnter(object sender, EventArgs e) { arrow_image(pictureBox_undo, picturebox_undo_enable, "blue17_back_m"); }
        private void pictureBox_undo_MouseLeave(object sender, EventArgs e) { arrow_image(pictureBox_undo, picturebox_undo_enable, "blue17_back"); }
        private void pictureBox_undo_MouseDown(object sender, MouseEventArgs e) { arrow_image(pictureBox_undo, picturebox_undo_enable, "blue17_back_c"); }
        private void pictureBox_undo_MouseUp(object sender, MouseEventArgs e)
        {
            // MouseUp acts as the click, and nothing happens while the arrow is unavailable.
            if (!picturebox_undo_enable) return;
            do_undo();
            set_undo_redo_button();
        }
        private void pictureBox_redo_MouseEnter(object sender, EventArgs e) { arrow_image(pictureBox_redo, picturebox_redo_enable, "blue17_next_m"); }
        private void pictureBox_redo_MouseLeave(object sender, EventArgs e) { arrow_image(pictureBox_redo, picturebox_redo_enable, "blue17_next"); }
        private void pictureBox_redo_MouseDown(object sender, MouseEventArgs e) { arrow_image(pictureBox_redo, picturebox_redo_enable, "blue17_next_c"); }
        private void pictureBox_redo_MouseUp(object sender, MouseEventArgs e)
        {
            if (!picturebox_redo_enable) return;
            do_redo();
            set_undo_redo_button();
        }
    }
}
