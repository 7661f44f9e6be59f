// The calendar's day cell: shows a day's kind by colour and its events; its menu adds an event to the day or makes it a closure day.
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace haksa_com1
{
    /// <summary>
    /// Handlers get the code, the day kind, the date and the day number, in that order; the day
    /// number is sm_md's mdno when the code is "11" and sm_md_haksa's mdno when it is "10".
    /// </summary>
    public delegate void dayclick_eventhandler(string cmm, byte ism, string mdm, int mdn);

    public class haksa_com : UserControl
    {
        /// <summary>
        /// Backing store of Ilsu; set only through Ilsu so the colour follows it.
        /// </summary>
        byte ilsu;
        /// <summary>
        /// naeyoung is the day's note (event names); month_day is the date as "month.day", and
        /// while it is empty no day number is drawn and no menu opens.
        /// </summary>
        string naeyoung = "", month_day = "";
        readonly ToolTip tip = new ToolTip();
        readonly ContextMenuStrip menu = new ContextMenuStrip();
        /// <summary>Raised after a change with its code ("11": the day's events changed, "10": it became a closure day), the day kind, the date and the day number.</summary>
        public event dayclick_eventhandler dayclick;

        public haksa_com()
        {
            Size = new Size(23, 21);
            Font = new Font("굴림", 8f);
            BorderStyle = BorderStyle.FixedSingle;
            menu.Items.Add("행사 추가", null, (s, e) => add_hangsa());
            menu.Items.Add("재량휴업일 지정", null, (s, e) => add_huupil());
            // Fires on any mouse button; a cell with no date gets no menu.
            MouseUp += (s, e) => { if (month_day != "") menu.Show(this, e.Location); };
        }

        /// <summary>The day kind (sm_md.bcolor): 0 holiday, 1 class day, 3/7 closure, 4 grade event, 6 all-day event, 12/13 vacation, 30 after the closing day, 14..28 key dates, 50 holiday with classes.</summary>
        public byte Ilsu
        {
            get { return ilsu; }
            set
            {
                ilsu = value;
                // Kinds not named here fall to Gold, which covers the key dates 14..28 and any
                // other value: 13 gives Gainsboro, 20 gives Gold.
                BackColor = value == 0 ? Color.MistyRose : value == 1 ? Color.White : value == 3 || value == 7 ? Color.Khaki
                    : value == 4 ? Color.PaleGreen : value == 6 ? Color.LightSkyBlue : value == 12 || value == 13 || value == 30 ? Color.Gainsboro
                    : value == 50 ? Color.Plum : Color.Gold;
            }
        }
        /// <summary>
        /// Both setters store null as "", rebuild the tooltip from date and note, and repaint so
        /// the note mark follows the text.
        /// </summary>
        public string Naeyoung { get { return naeyoung; } set { naeyoung = value ?? ""; tip.SetToolTip(this, month_day + " " + naeyoung); Invalidate(); } }
        public string Month_day { get { return month_day; } set { month_day = value ?? ""; tip.SetToolTip(this, month_day + " " + naeyoung); Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the part after the first dot is drawn: "3.15" shows "15"; a date with no dot
            // shows nothing.
            string d = month_day.Contains('.') ? month_day.Split('.')[1] : "";
            TextRenderer.DrawText(e.Graphics, d, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            // A 3×3 red mark in the top right tells that the day has a note.
            if (naeyoung != "") e.Graphics.FillRectangle(Brushes.Red, Width - 6, 1, 3, 3);
        }

        /// <summary>Makes the day a discretionary closure day (huhangsa huha 3, all grades) and reports code "10".</summary>
        void add_huupil()
        {
            using (OleDbConnection c = new OleDbConnection(pop_hangsa.ConStr))
            {
                c.Open();
                // The day's number, week and ay come from sm_md_haksa; a date not found there
                // leaves everything unchanged.
                OleDbCommand cm = new OleDbCommand("Select mdno, atweek, ay From sm_md_haksa Where amd = ?", c);
                cm.Parameters.AddWithValue("?", month_day);
                OleDbDataReader r = cm.ExecuteReader();
                if (!r.Read()) { r.Close(); return; }
                // The values follow the insert's column list: a closure (huha 3) named 재량휴업일 for
                // grades 1..6 with y1..y6 all "1", and yuil taken from ay.
                object[] v = { r[0], r[1].ToString(), month_day, "재량휴업일", "3", "1,2,3,4,5,6", "1", "1", "1", "1", "1", "1", r[2].ToString() };
                r.Close();
                cm = new OleDbCommand("insert into huhangsa (huno, huweek, shmd, nayoung, huha, huyear, y1, y2, y3, y4, y5, y6, yuil) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", c);
                // The parameters are positional "?" markers, so they are added in exactly the
                // column order.
                foreach (object o in v) cm.Parameters.AddWithValue("?", o);
                cm.ExecuteNonQuery();
                // set_day must run before the next update, because that update copies the note
                // set_day has just written to sm_md.
                pop_hangsa.set_day(c, month_day);
                cm = new OleDbCommand("update sm_md_haksa set bcolor = '3', toolnaeyoung = (Select toolnaeyoung From sm_md Where amd = ?) Where amd = ?", c);
                cm.Parameters.AddWithValue("?", month_day); cm.Parameters.AddWithValue("?", month_day);
                cm.ExecuteNonQuery();
                // Kind 3 turns the cell Khaki at once, without reloading the calendar.
                Ilsu = 3;
                cm = new OleDbCommand("Select toolnaeyoung From sm_md Where amd = ?", c);
                cm.Parameters.AddWithValue("?", month_day);
                // The note is read back from sm_md so the tooltip and mark show the closure with
                // any other events of the day.
                Naeyoung = cm.ExecuteScalar().ToString();
                if (dayclick != null) dayclick("10", ilsu, month_day, int.Parse(v[0].ToString()));
            }
        }

        void add_hangsa()
        {
            // An empty name opens the dialog in add mode for this cell's date.
            pop_hangsa f = new pop_hangsa("", "", "", month_day);
            if (f.ShowDialog() == DialogResult.OK)
            {
                using (OleDbConnection c = new OleDbConnection(pop_hangsa.ConStr))
                {
                    c.Open();
                    // After a save the cell takes its kind and note again from sm_md, where
                    // set_day wrote them; mdno stays 0 if no row matches.
                    OleDbDataReader r = new OleDbCommand("Select bcolor, toolnaeyoung, mdno From sm_md Where amd = '" + month_day + "'", c).ExecuteReader();
                    int mdno = 0;
                    if (r.Read()) { Ilsu = byte.Parse(r[0].ToString()); Naeyoung = r[1].ToString(); mdno = int.Parse(r[2].ToString()); }
                    r.Close();
                    if (dayclick != null) dayclick("11", ilsu, month_day, mdno);
                }
            }
            // The dialog is disposed whether it was saved or cancelled.
            f.Dispose();
        }
    }

    /// <summary>
    /// One event of a day (huhangsa): name, grades, periods (none: the whole day), subjects, an all-day mark (huha 6,
    /// else 4) and, when allowed, its date. Saving writes the event and the day's kind and note in sm_md.
    /// </summary>
    public class pop_hangsa : Form
    {
        public const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// The values the dialog was opened with; in edit mode they are the key that finds the row
        /// to update.
        /// </summary>
        protected readonly string old_nae, old_year, old_chasi, old_md;
        protected readonly TextBox tb_nae = new TextBox(), tb_subj = new TextBox(), tb_md = new TextBox();
        /// <summary>
        /// Six grade boxes and ten period boxes; period box i is labelled i+1 but stands for the
        /// zero-based period i.
        /// </summary>
        protected readonly CheckBox[] years = new CheckBox[6], chasis = new CheckBox[10];
        protected readonly CheckBox cb_all = new CheckBox { Text = "전일 행사(수업 없음)", AutoSize = true };

        /// <summary>An empty name adds a new event on md; otherwise the event (name, grades, zero-based periods) of md is edited.</summary>
        public pop_hangsa(string nae, string year, string chasi, string md)
        {
            old_nae = nae; old_year = year; old_chasi = chasi; old_md = md;
            Text = nae == "" ? md + " 행사 추가" : md + " 행사 수정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 230);
            string hu = "";
            // Only in edit mode are the subject and the all-day mark read from the matching event
            // row.
            if (nae != "")
                using (OleDbConnection c = new OleDbConnection(ConStr))
                {
                    c.Open();
                    OleDbCommand cm = new OleDbCommand("Select husubj, huha From huhangsa Where shmd = ? and nayoung = ? and huyear = ? and huchasi = ?", c);
                    foreach (string v in new[] { md, nae, year, chasi }) cm.Parameters.AddWithValue("?", v);
                    OleDbDataReader r = cm.ExecuteReader();
                    if (r.Read()) { tb_subj.Text = r[0].ToString(); hu = r[1].ToString(); }
                    r.Close();
                }
            // The date box starts disabled; a subclass can unlock it through Canedit.
            tb_nae.Text = nae; tb_md.Text = md; tb_md.Enabled = false; cb_all.Checked = hu == "6";
            row("날짜", 10, tb_md); row("행사명", 40, tb_nae); row("과목", 160, tb_subj);
            // A grade is ticked if its number is in the list: "1,3" ticks 1학년 and 3학년.
            for (int i = 0; i < 6; i++)
                years[i] = new CheckBox { Text = (i + 1) + "학년", Checked = year.Split(',').Contains((i + 1).ToString()), Location = new Point(80 + i * 52, 70), AutoSize = true };
            // Periods are kept zero-based: "0,2" ticks the boxes labelled 1 and 3.
            for (int i = 0; i < 10; i++)
                chasis[i] = new CheckBox { Text = (i + 1).ToString(), Checked = chasi.Split(',').Contains(i.ToString()), Location = new Point(80 + i * 31, 100), AutoSize = true };
            Controls.AddRange(years); Controls.AddRange(chasis);
            Controls.Add(new Label { Text = "학년", Location = new Point(10, 72), AutoSize = true });
            Controls.Add(new Label { Text = "교시", Location = new Point(10, 102), AutoSize = true });
            cb_all.Location = new Point(80, 130); Controls.Add(cb_all);
            Button ok = new Button { Text = "확 인", Location = new Point(220, 195) }, no = new Button { Text = "취 소", Location = new Point(305, 195), DialogResult = DialogResult.Cancel };
            // The dialog closes with OK only when save succeeds; on a failed check it stays open.
            ok.Click += (s, e) => { if (save()) DialogResult = DialogResult.OK; };
            Controls.Add(ok); Controls.Add(no);
            AcceptButton = ok; CancelButton = no;
        }

        /// <summary>
        /// The label sits 3 pixels lower so its text lines up with the box.
        /// </summary>
        void row(string t, int y, TextBox tb)
        {
            Controls.Add(new Label { Text = t, Location = new Point(10, y + 3), AutoSize = true });
            tb.Location = new Point(80, y); tb.Width = 300; Controls.Add(tb);
        }

        protected bool Canedit { get { return tb_md.Enabled; } set { tb_md.Enabled = value; } }
        protected string New_md { get { return tb_md.Text.Trim(); } }

        bool save()
        {
            string nae = tb_nae.Text.Trim(), md = New_md;
            string year = string.Join(",", Enumerable.Range(1, 6).Where(i => years[i - 1].Checked).Select(i => i.ToString()).ToArray());
            // An all-day event keeps no periods, whatever boxes are ticked.
            string chasi = cb_all.Checked ? "" : string.Join(",", Enumerable.Range(0, 10).Where(i => chasis[i].Checked).Select(i => i.ToString()).ToArray());
            // A name and at least one grade are needed, with either periods or the all-day mark.
            if (nae == "" || year == "" || (chasi == "" && !cb_all.Checked))
            {
                MessageBox.Show("행사명, 학년, 교시(또는 전일 행사)를 정해 주세요.");
                return false;
            }
            using (OleDbConnection c = new OleDbConnection(ConStr))
            {
                c.Open();
                // The date must exist in sm_md; its mdno, week and ay fill the row.
                OleDbDataReader r = new OleDbCommand("Select mdno, atweek, ay From sm_md Where amd = '" + md.Replace("'", "") + "'", c).ExecuteReader();
                if (!r.Read()) { r.Close(); MessageBox.Show("날짜는 학년도 안의 '월.일'로 적어 주세요. (예: 3.15)"); return false; }
                // Eight values here, in the column order of both statements; yuil, the ninth, is
                // added below.
                object[] v = { r[0], r[1].ToString(), md, nae, cb_all.Checked ? "6" : "4", tb_subj.Text.Trim(), chasi, year };
                r.Close();
                string ys = string.Concat(Enumerable.Range(1, 6).Select(i => ", y" + i + " = '" + (years[i - 1].Checked ? "1" : "0") + "'"));
                // An edit matches only event rows (huha 4 or 6), so closures with the same date
                // and name are not touched.
                OleDbCommand cm = new OleDbCommand(old_nae == ""
                    ? "insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, yuil) values (?, ?, ?, ?, ?, ?, ?, ?, ?)"
                    : "update huhangsa set huno = ?, huweek = ?, shmd = ?, nayoung = ?, huha = ?, husubj = ?, huchasi = ?, huyear = ?, yuil = ? Where shmd = ? and nayoung = ? and huyear = ? and huchasi = ? and huha in ('4', '6')", c);
                foreach (object o in v) cm.Parameters.AddWithValue("?", o);
                // yuil is looked up again as the ay of the day's mdno.
                cm.Parameters.AddWithValue("?", new OleDbCommand("Select ay From sm_md Where mdno = " + v[0], c).ExecuteScalar().ToString());
                // The old key follows the nine new values, matching the order of the update's
                // Where clause.
                if (old_nae != "") foreach (string o in new[] { old_md, old_nae, old_year, old_chasi }) cm.Parameters.AddWithValue("?", o);
                cm.ExecuteNonQuery();
                // ys begins with ", ", which Substring(2) drops: grades 1 and 3 give "y1 = '1', y2
                // = '0', y3 = '1', …". The row is found by its new key, so this runs after the
                // insert or update.
                cm = new OleDbCommand("update huhangsa set " + ys.Substring(2) + " Where shmd = ? and nayoung = ? and huyear = ? and huchasi = ?", c);
                foreach (string o in new[] { md, nae, year, chasi }) cm.Parameters.AddWithValue("?", o);
                cm.ExecuteNonQuery();
                // On an edit, the event's subject rows in hangsasubj move to the new key and day
                // number too.
                if (old_nae != "")
                {
                    cm = new OleDbCommand("update hangsasubj set ahmd = ?, ahname = ?, huchasi = ?, huyear = ?, mdno = ? Where ahmd = ? and ahname = ? and huyear = ? and huchasi = ?", c);
                    foreach (object o in new[] { md, nae, chasi, year, v[0], old_md, old_nae, old_year, old_chasi }) cm.Parameters.AddWithValue("?", o);
                    cm.ExecuteNonQuery();
                }
                // The day's kind and note in sm_md are rebuilt for the saved date.
                set_day(c, md);
            }
            return true;
        }

        /// <summary>A day's note is the names of its events and closures; its kind is the event kind (4, 6) or closure kind (3, 7, 50), else kept.</summary>
        public static void set_day(OleDbConnection c, string md)
        {
            string nae = "", ha = "";
            // Only closure kinds (3, 7, 50) and event kinds (4, 6) count toward the day.
            OleDbCommand cm = new OleDbCommand("Select nayoung, huha From huhangsa Where shmd = ? and huha in ('3', '7', '50', '4', '6')", c);
            cm.Parameters.AddWithValue("?", md);
            OleDbDataReader r = cm.ExecuteReader();
            while (r.Read())
            {
                // Names are joined with a leading comma, trimmed when written: "개학식", "현장학습"
                // become "개학식,현장학습".
                nae += "," + r[0];
                // Once a 4 or 6 is read it stays, so events win over closures; among closures the
                // last one read wins. Rows 3, 4 give "4"; rows 3, 7 give "7".
                if (ha != "4" && ha != "6") ha = r[1].ToString();
            }
            r.Close();
            // With no such rows the day goes back to its kind in sm_md_haksa, or 1 if that date is
            // missing there.
            if (ha == "")
            {
                cm = new OleDbCommand("Select bcolor From sm_md_haksa Where amd = ?", c);
                cm.Parameters.AddWithValue("?", md);
                object o = cm.ExecuteScalar();
                ha = o == null ? "1" : o.ToString();
            }
            cm = new OleDbCommand("update sm_md set bcolor = ?, toolnaeyoung = ? Where amd = ?", c);
            foreach (string v in new[] { ha, nae.TrimStart(','), md }) cm.Parameters.AddWithValue("?", v);
            cm.ExecuteNonQuery();
        }
    }
}
