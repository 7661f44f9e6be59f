// 016's missing dialogs: the example editor (pop_editdb), the input status (pop_gigan), the comments of a whole class (pop_hwphml, Form_sjmal), joining the terms (pop_hapcigi) and replacing characters (pop_replacemunja).
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.input_sub_jd
{
    /// <summary>The plain frame of these dialogs: a column of controls and a row of buttons.</summary>
    public class pop_frame : Form
    {
        /// <summary>
        /// The column every dialog fills through add(): controls stack top to bottom without
        /// wrapping, and the panel scrolls when they run past its height.
        /// </summary>
        protected FlowLayoutPanel body = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(8) };
        /// <summary>
        /// Buttons flow right to left, so the first one added by button() sits at the far right. In
        /// pop_editdb this puts 취소 at the right edge, with the others to its left in the order they
        /// were added.
        /// </summary>
        protected FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
        protected const string bname = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb";

        protected pop_frame(string title, Size size)
        {
            Text = title;
            ClientSize = size;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            // body goes in before bar because docking is laid out from the last-added control
            // backward. bar claims the bottom strip first and body fills what is left; swapped,
            // the fill panel would run under the buttons.
            Controls.Add(body);
            Controls.Add(bar);
        }

        /// <summary>
        /// A result other than None makes the button close a modal dialog with that result even
        /// without a handler. Handlers such as save() close the dialog instead by setting
        /// DialogResult themselves.
        /// </summary>
        protected Button button(string text, EventHandler click, DialogResult result = DialogResult.None)
        {
            Button b = new Button { Text = text, AutoSize = true, DialogResult = result };
            if (click != null) b.Click += click;
            bar.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// An empty label adds the control alone. The control is returned so a caller can keep it,
        /// as pop_editdb does with tb[i] = add(...).
        /// </summary>
        protected T add<T>(string label, T c) where T : Control
        {
            if (label != "") body.Controls.Add(new Label { Text = label, AutoSize = true });
            body.Controls.Add(c);
            return c;
        }
    }

    /// <summary>Edits one example row (sdan, snae and the three phrases), adds it to my sentences, or deletes one of mine.</summary>
    public class pop_editdb : pop_frame
    {
        /// <summary>
        /// The order here matches the order of tb, w and ed and the order of placeholders in every
        /// statement below, so all four must change together.
        /// </summary>
        static readonly string[] cols = { "sdan", "snae", "snaea", "snaeb", "snaec" };
        readonly string sno, conpath, table;
        readonly TextBox[] tb = new TextBox[5];
        /// <summary>
        /// w holds the values read on Load. ed holds the trimmed values that save() wrote, which
        /// the caller reads through E1..E5; before a save every element of ed is null.
        /// </summary>
        string[] w = new string[5], ed = new string[5];

        public string Haksubj { get; set; } = "";
        public string Username { get; set; } = "";
        public bool Mymode { get; set; }
        public string Aa1 { get; set; } = "";
        public string Aa2 { get; set; } = "";
        public string Aa3 { get; set; } = "";
        public string W3 { get { return w[0]; } }
        public string W4 { get { return w[1]; } }
        public string W5 { get { return w[2]; } }
        public string W6 { get { return w[3]; } }
        public string W7 { get { return w[4]; } }
        public string E1 { get { return ed[0]; } }
        public string E2 { get { return ed[1]; } }
        public string E3 { get { return ed[2]; } }
        public string E4 { get { return ed[3]; } }
        public string E5 { get { return ed[4]; } }

        /// <summary>
        /// sno is parsed with int.Parse on Load, save and delete, so it must be a whole number.
        /// </summary>
        public pop_editdb(string sno, string conpath, string table) : base("예시문 수정", new Size(620, 520))
        {
            this.sno = sno;
            this.conpath = conpath;
            this.table = table;
            string[] heads = { "단원", "성취기준", "잘함", "보통", "노력 요함" };
            // The first two boxes are single-line and 24 high; the three phrase boxes are
            // multiline and 60 high.
            for (int i = 0; i < 5; i++) tb[i] = add(heads[i], new TextBox { Width = 580, Height = i < 2 ? 24 : 60, Multiline = i >= 2 });
            button("취소", null, DialogResult.Cancel);
            button("수정", (s, e) => save());
            button("내 문장에 추가", (s, e) => add_my());
            // The title, the delete button and the query wait for Load because Haksubj, Mymode and
            // the other properties are set after construction and before the dialog is shown.
            Load += (s, e) =>
            {
                Text = Haksubj + " 예시문 " + (Mymode ? "(내 문장) " : "") + "수정";
                if (Mymode) button("삭제", (s2, e2) => delete());
                using (var c = new OleDbConnection(conpath))
                {
                    c.Open();
                    // One row is expected for sno. If several match, the last one wins; if none
                    // match, w keeps its nulls and the boxes come up empty.
                    foreach (object[] r in inputsub.read(c, 5, "Select sdan, snae, snaea, snaeb, snaec From [" + table + "] Where sno = ?", int.Parse(sno)))
                        w = r.Select(x => Convert.ToString(x)).ToArray();
                }
                for (int i = 0; i < 5; i++) tb[i].Text = w[i];
            };
        }

        void save()
        {
            // ed is filled before the update, so E1..E5 report exactly what was written.
            ed = tb.Select(t => t.Text.Trim()).ToArray();
            using (var c = new OleDbConnection(conpath))
            {
                c.Open();
                // There are six positional parameters: the five values in cols order, then sno.
                // For example: update [t] set sdan = ?, snae = ?, snaea = ?, snaeb = ?, snaec = ?
                // where sno = ?.
                inputsub.exec(c, "update [" + table + "] set " + string.Join(", ", cols.Select(x => x + " = ?")) + " where sno = ?", ed.Concat(new object[] { int.Parse(sno) }).ToArray());
            }
            DialogResult = DialogResult.OK;
        }

        void add_my()
        {
            // The new row goes to subsammy.mdb, not to conpath, into a table of the same name that
            // make_mytable creates on first use.
            using (var c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=subsammy.mdb"))
            {
                c.Open();
                make_mytable(c, table);
                object max = new OleDbCommand("select max(sno) from [" + table + "]", c).ExecuteScalar();
                // An empty table gives DBNull and starts at 1. Otherwise the number is the maximum
                // plus one; a maximum of 7 gives 8.
                int next = max is DBNull || max == null ? 1 : Convert.ToInt32(max) + 1;
                // There are seven placeholders for seven values: next, the literal 0 for sco, Aa3
                // for syoung, then the five trimmed boxes.
                inputsub.exec(c, "insert into [" + table + "] (sno, sco, syoung, " + string.Join(", ", cols) + ") values (?, 0, ?, ?, ?, ?, ?, ?)",
                    new object[] { next, Aa3 }.Concat(tb.Select(t => t.Text.Trim())).ToArray());
            }
            // Retry rather than OK tells the caller that the set of my sentences changed, as
            // opposed to an edit of the shown row.
            DialogResult = DialogResult.Retry;
        }

        void delete()
        {
            using (var c = new OleDbConnection(conpath))
            {
                c.Open();
                inputsub.exec(c, "delete from [" + table + "] where sno = ?", int.Parse(sno));
            }
            DialogResult = DialogResult.Retry;
        }

        /// <summary>My sentences of a subject: a copy of the template ex in subsammy.mdb, keyed on sno.</summary>
        internal static void make_mytable(OleDbConnection c, string table)
        {
            // The schema query is restricted to user tables; column 2 of that rowset is
            // TABLE_NAME. If the table already exists, nothing is created.
            foreach (System.Data.DataRow r in c.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows)
                if (r[2].ToString() == table) return;
            // select into copies both the columns and the rows of ex. The primary key is added
            // afterwards, so it fails if the copied rows repeat an sno.
            new OleDbCommand("select * into [" + table + "] from ex", c).ExecuteNonQuery();
            new OleDbCommand("alter table [" + table + "] add primary key(sno)", c).ExecuteNonQuery();
        }
    }

    /// <summary>How many students of each class of the term have their comment written.</summary>
    public class pop_gigan : pop_frame
    {
        readonly DataGridView g = new DataGridView { Width = 560, Height = 380, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public int Hakgi { get; set; } = 1;
        public List<string> Ar_subjnamelist_hak1 { get; set; } = new List<string>();
        public List<string> Ar_subjnamelist_hak2 { get; set; } = new List<string>();
        public bool Jundam { get; set; }
        public string Select_hakban_come { get; set; } = "";
        public bool Okok { get { return DialogResult == DialogResult.OK; } }

        public pop_gigan(string subj) : base("입력 현황", new Size(580, 440))
        {
            add("", g);
            g.Columns.Add("ban", "학급-과목");
            g.Columns.Add("all", "학생");
            g.Columns.Add("done", "입력");
            g.Columns.Add("not", "입력 안 한 학생");
            // Against the default weight of 100, a weight of 250 makes the names column two and a
            // half times as wide as each of the others.
            g.Columns[3].FillWeight = 250;
            button("확인", null, DialogResult.OK);
            Load += (s, e) =>
            {
                Text = Hakgi + "학기 입력 현황";
                using (var c = new OleDbConnection(bname))
                {
                    c.Open();
                    foreach (string a in Hakgi == 1 ? Ar_subjnamelist_hak1 : Ar_subjnamelist_hak2)
                    {
                        var rows = new List<object[]>();
                        // A class whose table or column does not exist throws here; its row then
                        // shows 0 students and 0 written.
                        try
                        {
                            rows = inputsub.read(c, 2, "Select bname, [" + inputsub.subma_column(a, Hakgi.ToString()) + "] From [" + inputsub.ban_table(a) +
                                "] Where binout = '0' and bname <> '' order by bno");
                        }
                        catch (OleDbException) { }
                        // A comment counts as unwritten when it is blank after trimming (DBNull
                        // converts to ""). For example, 30 students with 4 blank comments show 30,
                        // 26 and the four names.
                        var not = rows.Where(r => Convert.ToString(r[1]).Trim() == "").Select(r => Convert.ToString(r[0])).ToList();
                        int i = g.Rows.Add(a, rows.Count, rows.Count - not.Count, string.Join(", ", not));
                        // Highlights the class the caller passed in, if it is in the list.
                        if (a == Select_hakban_come) g.Rows[i].Selected = true;
                    }
                }
            };
        }
    }

    /// <summary>The comments of every student of one class, to read and edit together; 저장 writes the edited ones.</summary>
    public class pop_bulk : pop_frame
    {
        readonly ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        readonly DataGridView g = new DataGridView { Width = 860, Height = 520, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells };
        /// <summary>
        /// first is the entry selected on Load; the subclasses set it.
        /// </summary>
        protected string first = "";
        /// <summary>
        /// changed turns true once any comment has been written, and it stays true for the life of
        /// the dialog.
        /// </summary>
        protected bool changed;
        /// <summary>
        /// ban and col name the table and column the grid is showing now. save() writes there, not
        /// to whatever the combo box has just switched to.
        /// </summary>
        string ban = "", col = "";

        public string Ee_hakgi { get; set; } = "1";
        public List<string> Ee_subjlist { get; set; } = new List<string>();

        public pop_bulk() : base("의견 모아 보기", new Size(880, 620))
        {
            add("", cb);
            add("", g);
            g.Columns.Add("bno", "번호");
            g.Columns.Add("bname", "이름");
            g.Columns.Add(new DataGridViewTextBoxColumn { Name = "nae", HeaderText = "의견", Width = 640, DefaultCellStyle = { WrapMode = DataGridViewTriState.True } });
            g.Columns[0].ReadOnly = g.Columns[1].ReadOnly = true;
            g.Columns[0].Width = 50;
            button("닫기", null, DialogResult.Cancel);
            button("저장", (s, e) => save());
            // save() must run before load(): at this point ban and col still point at the previous
            // class, so its edits are written before the grid is refilled. On the first selection
            // ban is "", so nothing is saved.
            cb.SelectedIndexChanged += (s, e) => { save(); load(); };
            Load += (s, e) =>
            {
                cb.Items.AddRange(Ee_subjlist.ToArray());
                // IndexOf gives -1 when first is not in the list, and Math.Max turns that into 0.
                // Moving the selection off -1 raises SelectedIndexChanged, which loads the grid.
                if (cb.Items.Count > 0) cb.SelectedIndex = Math.Max(0, Ee_subjlist.IndexOf(first));
            };
            // Closing also saves, so edits are written even when the dialog is left through 닫기.
            FormClosing += (s, e) => save();
        }

        void load()
        {
            g.Rows.Clear();
            ban = inputsub.ban_table(cb.Text);
            col = inputsub.subma_column(cb.Text, Ee_hakgi);
            using (var c = new OleDbConnection(bname))
            {
                c.Open();
                foreach (object[] r in inputsub.read(c, 3, "Select bno, bname, [" + col + "] From [" + ban + "] Where binout = '0' and bname <> '' order by bno"))
                    g.Rows[g.Rows.Add(r.Select(x => Convert.ToString(x)).ToArray())].Tag = Convert.ToString(r[2]);
            }
        }

        void save()
        {
            if (ban == "") return;
            // Commits the cell still being edited; without this its new text would not yet be in
            // Cells[2].Value.
            g.EndEdit();
            using (var c = new OleDbConnection(bname))
            {
                c.Open();
                foreach (DataGridViewRow r in g.Rows)
                {
                    string nae = Convert.ToString(r.Cells[2].Value);
                    // Unchanged rows are skipped. Both sides convert DBNull or null to "", so an
                    // untouched empty comment also matches.
                    if (nae == (string)r.Tag) continue;
                    inputsub.exec(c, "update [" + ban + "] set [" + col + "] = ? where bno = ?", nae, int.Parse(r.Cells[0].Value.ToString()));
                    // Updating Tag stops a later save, such as 저장 followed by closing, from
                    // writing the same row again.
                    r.Tag = nae;
                    changed = true;
                }
            }
        }
    }

    /// <summary>
    /// pop_bulk under the property names its callers use: Ee_subj picks the class shown first, and
    /// Ee_applychanged reports whether anything was written.
    /// </summary>
    public class pop_hwphml : pop_bulk
    {
        public bool Ee_jundam { get; set; }
        /// <summary>The class shown first, as "grade-class-subject".</summary>
        public string Ee_subj { set { first = value; } }
        public bool Ee_applychanged { get { return changed; } }
    }

    public class Form_sjmal : pop_bulk
    {
        string subj = "", hakban = "";
        /// <summary>
        /// Both setters recompute first, so they can be set in either order. Ee_subjlist must be
        /// filled before the last of them, because hakban_subj searches it.
        /// </summary>
        public string Ee_subj { set { subj = value; first = hakban_subj(); } }
        /// <summary>The class shown first, as grade and class run together ("32").</summary>
        public string Ee_hakban { set { hakban = value; first = hakban_subj(); } }
        public bool Ee_changed { get { return changed; } }

        string hakban_subj()
        {
            // An entry matches when inputsub.ban_table maps it to hakban and its third
            // dash-separated part equals subj. With no match the result is "", and pop_bulk falls
            // back to the first entry.
            return Ee_subjlist.FirstOrDefault(a => inputsub.ban_table(a) == hakban && a.Split('-')[2] == subj) ?? "";
        }
    }

    /// <summary>Joins each student's comments of the two terms into the column of one of them.</summary>
    public class pop_hapcigi : pop_frame
    {
        /// <summary>
        /// Both choices append term 2 after term 1; they differ only in which column receives the
        /// result. The two buttons share body, so checking one clears the other.
        /// </summary>
        readonly RadioButton to2 = new RadioButton { Text = "1학기 의견 뒤에 2학기 의견을 이어 2학기 칸에", AutoSize = true, Checked = true };
        readonly RadioButton to1 = new RadioButton { Text = "1학기 의견 뒤에 2학기 의견을 이어 1학기 칸에", AutoSize = true };

        public bool Ee_jundam { get; set; }
        /// <summary>The class, as "grade-class-subject".</summary>
        public string Ee_subj { get; set; } = "";

        public pop_hapcigi() : base("학기 의견 합치기", new Size(420, 150))
        {
            add("", to2);
            add("", to1);
            button("취소", null, DialogResult.Cancel);
            button("합치기", (s, e) => hapci());
        }

        void hapci()
        {
            string ban = inputsub.ban_table(Ee_subj), c1 = inputsub.subma_column(Ee_subj, "1"), c2 = inputsub.subma_column(Ee_subj, "2");
            using (var c = new OleDbConnection(bname))
            {
                c.Open();
                // Every row of the table is read here, without the binout and bname filter used in
                // the other dialogs.
                foreach (object[] r in inputsub.read(c, 3, "Select bno, [" + c1 + "], [" + c2 + "] From [" + ban + "]"))
                {
                    // The two parts are joined with a space and trimmed: "A " and " B" give "A B",
                    // a blank second term gives "A", and two blanks give "".
                    string nae = (Convert.ToString(r[1]).Trim() + " " + Convert.ToString(r[2]).Trim()).Trim();
                    // Only the chosen column is overwritten; the other term's column keeps its
                    // text.
                    inputsub.exec(c, "update [" + ban + "] set [" + (to1.Checked ? c1 : c2) + "] = ? where bno = ?", nae, Convert.ToInt32(r[0]));
                }
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Replaces a word in every comment of the given class columns ("32_국어1"); Ee_num is the number of comments changed.</summary>
    public class pop_replacemunja : pop_frame
    {
        readonly TextBox from = new TextBox { Width = 300 }, to = new TextBox { Width = 300 };

        public bool Ee_jundam { get; set; }
        public List<string> Ee_ban { get; set; } = new List<string>();
        public int Ee_num { get; private set; }

        public pop_replacemunja() : base("문자 바꾸기", new Size(340, 170))
        {
            add("찾을 말", from);
            add("바꿀 말", to);
            button("닫기", null, DialogResult.Cancel);
            button("모두 바꾸기", (s, e) => replace());
        }

        void replace()
        {
            // An empty search text is ignored; string.Replace throws on an empty old value.
            if (from.Text == "") return;
            int n = 0;
            using (var c = new OleDbConnection(bname))
            {
                c.Open();
                foreach (string b in Ee_ban)
                {
                    // Each entry is split at its first '_', so each entry needs one. For example,
                    // "32_국어1" gives table "32" and column "국어1".
                    int u = b.IndexOf('_');
                    string ban = b.Substring(0, u), col = b.Substring(u + 1);
                    foreach (object[] r in inputsub.read(c, 2, "Select bno, [" + col + "] From [" + ban + "]"))
                    {
                        string nae = Convert.ToString(r[1]);
                        // The match is case-sensitive. Rows without the text are neither written
                        // nor counted.
                        if (!nae.Contains(from.Text)) continue;
                        inputsub.exec(c, "update [" + ban + "] set [" + col + "] = ? where bno = ?", nae.Replace(from.Text, to.Text), Convert.ToInt32(r[0]));
                        // The count is of comments, not of occurrences: a comment holding the text
                        // twice counts once.
                        n++;
                    }
                }
            }
            // Ee_num adds up every run while the dialog is open, whereas the message shows only
            // this run's count.
            Ee_num += n;
            MessageBox.Show(n + "개의 의견에서 바꾸었습니다.");
        }
    }
}
