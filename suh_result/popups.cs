// 027's missing dialogs (pop_mouse, pop_selectsubj, pop_print_subj, pop_print_student, pop_snupp), written from Form1's calls in the plainest layout.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.suh_result
{
    /// <summary>The hint that follows the mouse in bulk entry.</summary>
    public class pop_mouse : Form
    {
        /// <summary>
        /// Puts a borderless, topmost yellow strip with one fixed hint at screen point p;
        /// StartPosition is Manual so that the given Location is used rather than a system-chosen
        /// one.
        /// </summary>
        public pop_mouse(Point p)
        {
            FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; TopMost = true;
            StartPosition = FormStartPosition.Manual; Location = p; Size = new Size(170, 24); BackColor = Color.LightYellow;
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = "일괄 적용할 단계를 클릭하세요", TextAlign = ContentAlignment.MiddleCenter });
        }

        /// <summary>
        /// Returning true lets the hint appear without taking focus, so keyboard input keeps going
        /// to the window underneath while the hint is up.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }
    }

    /// <summary>A list of checked entries with OK/Cancel; the base of the pickers below.</summary>
    public class pop_check : Form
    {
        protected readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        /// <summary>
        /// Right-to-left flow puts the first added control at the right edge, so controls a
        /// subclass adds later (pop_print_student's combo) end up to the left of the buttons.
        /// </summary>
        protected readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        public bool Ee_jundam { get; set; }
        public string Ee_hakgi { get; set; } = "1";
        List<string> ee_subj = new List<string>();
        /// <summary>
        /// Assigning replaces the backing list and refills the check list with every entry checked.
        /// The same list object is later pruned by run(), which is how the caller sees the choice:
        /// assign {국어, 수학, 통합}, uncheck 수학, press OK, and the caller's list becomes {국어, 통합}.
        /// </summary>
        public List<string> Ee_subj { get { return ee_subj; } set { ee_subj = value; list.Items.Clear(); foreach (string s in value) list.Items.Add(s, true); } }

        /// <summary>
        /// Cancel carries DialogResult.Cancel and is the CancelButton, so Esc closes the form. OK
        /// has no DialogResult, so the form stays open until run() sets one.
        /// </summary>
        public pop_check(string title, string ok)
        {
            Text = title; Size = new Size(320, 420); StartPosition = FormStartPosition.CenterParent; MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Button bok = new Button { Text = ok, AutoSize = true }, bno = new Button { Text = "취소", DialogResult = DialogResult.Cancel };
            // OK does nothing while no entry is checked, so run() is never reached with an empty
            // selection.
            bok.Click += delegate { if (checked_items().Count > 0) { run(); } };
            bar.Controls.AddRange(new Control[] { bno, bok });
            Controls.Add(list); Controls.Add(bar);
            CancelButton = bno;
        }

        protected List<string> checked_items() { return list.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList(); }

        /// <summary>
        /// Removes unchecked entries from the caller's list in place, keeping the order of those
        /// left, then closes with OK.
        /// </summary>
        protected virtual void run() { ee_subj.RemoveAll(s => !checked_items().Contains(s)); DialogResult = DialogResult.OK; }
    }

    /// <summary>Picks which subjects of a loaded file to take; the caller's list keeps only the checked ones.</summary>
    public class pop_selectsubj : pop_check
    {
        /// <summary>
        /// Keeps the base run(), so only the title and the OK text differ.
        /// </summary>
        public pop_selectsubj() : base("불러올 과목 선택", "불러오기") { }
    }

    /// <summary>Prints the results of the checked subjects, a table a subject (022's HML maker).</summary>
    public class pop_print_subj : pop_check
    {
        public pop_print_subj() : base("과목별 출력", "출력") { }

        protected override void run()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Hands the checked subject names and the term to the HML maker. The wait cursor is
            // set before this call because the call runs on the UI thread.
            new sm_hml_maker.Form1(1).hml_suh_result_subj_hap(checked_items(), Ee_hakgi, "");
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>Prints each checked student's results in all subjects, in the chosen layout (022's HML maker).</summary>
    public class pop_print_student : pop_check
    {
        readonly ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };

        public pop_print_student() : base("학생별 출력", "출력")
        {
            // combo.Text is passed to the printer as the layout; selecting index 0 makes "1" the
            // default, so the text is never empty.
            combo.Items.AddRange(new object[] { "1", "2", "3", "4", "5a", "5b" });
            combo.SelectedIndex = 0;
            bar.Controls.Add(combo);
        }

        /// <summary>The homeroom subjects, as Form1 lists them: grades 1-2 a fixed list, else orid.ini's with 창체, A and B.</summary>
        internal static List<string> subjects(string ayear)
        {
            // Grades 1 and 2 skip the ini. For other grades, each 창체 in the comma list gains A and
            // B right after it: "국어,창체,영어" becomes 국어, 창체, A, B, 영어.
            if (ayear == "1" || ayear == "2") return new List<string> { "국어", "수학", "통합", "창체", "A", "B" };
            return IniControl.getIni(@".\orid.ini", "subjlong", ayear).Replace("창체", "창체,A,B").Split(',').ToList();
        }

        protected override void run()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Keeps the text before the first 번, so "12번 홍길동" becomes "12"; an entry without 번
            // passes through whole.
            List<string> bno = checked_items().Select(s => s.Split('번')[0]).ToList();
            // The subject list comes from the logged-in grade in usd.ini, not from the checked
            // entries.
            new sm_hml_maker.Form1(1).hml_suh_result_st_hap(bno, Ee_hakgi, combo.Text, "", subjects(IniControl.getIni(@".\usd.ini", "login", "ayear")));
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Prepares the NEIS upload: the chosen item's results (levels, or comments when Ee_susul), one line a student
    /// "number\tname\tresult", to copy or to save as a text file. Closing shows the owner again.
    /// </summary>
    public class pop_snupp : Form
    {
        public List<string> Bunholist { get; set; }
        public List<string> Namelist { get; set; }
        public bool Ee_susul { get; set; }
        readonly string hakgi;
        readonly ComboBox comboSubj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        readonly ComboBox comboItem = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
        readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        /// <summary>
        /// Holds each item's prim, parallel by index to comboItem's entries; results() looks it up
        /// with comboItem's SelectedIndex.
        /// </summary>
        readonly List<string> prims = new List<string>();

        /// <summary>
        /// The homeroom form: its subjects are the same list pop_print_student prints.
        /// </summary>
        public pop_snupp(string ayear, string hakgi) : this(ayear, hakgi, pop_print_student.subjects(ayear), null) { }

        public pop_snupp(string ayear, string hakgi, List<string> subj, List<string> subj2)
        {
            this.hakgi = hakgi;
            Text = "NEIS 올리기 - " + hakgi + "학기"; Size = new Size(560, 480); StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            Button bcopy = new Button { Text = "복사", AutoSize = true }, bsave = new Button { Text = "파일로 저장", AutoSize = true };
            top.Controls.AddRange(new Control[] { comboSubj, comboItem, bcopy, bsave });
            Controls.Add(text); Controls.Add(top);
            comboSubj.Items.AddRange(subj.ToArray());
            // Picking a subject reloads the items, which selects the first item, which rebuilds
            // the text. Together with the Load handler, this chain fills the form once it appears.
            comboSubj.SelectedIndexChanged += delegate { load_items(); };
            comboItem.SelectedIndexChanged += delegate { text.Text = results(); };
            bcopy.Click += delegate { if (text.Text != "") Clipboard.SetText(text.Text); };
            bsave.Click += delegate { save(); };
            Load += delegate { if (comboSubj.Items.Count > 0) comboSubj.SelectedIndex = 0; };
            // Shows the owner again on close, but only if one was set.
            FormClosed += delegate { if (Owner != null) Owner.Visible = true; };
        }

        /// <summary>A specialist's entry "subj_grade_class": items in suh_s.mdb «grade»«subj», results in bname.mdb «entry», students in «grade»«class».</summary>
        string[] tables()
        {
            // "국어_3_2" gives items table "3국어", results table "국어_3_2" and student table "32".
            // With fewer than three parts, the subject name serves as both item table and result
            // table, and students come from "ban".
            string[] x = comboSubj.Text.Split('_');
            return x.Length >= 3 ? new[] { x[1] + x[0], comboSubj.Text, x[1] + x[2] } : new[] { comboSubj.Text, comboSubj.Text, "ban" };
        }

        static OleDbConnection open(string db)
        {
            // The Jet data source is a bare file name, so it is resolved against the current
            // directory. The connection is returned already open, and the caller disposes it.
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db);
            c.Open();
            return c;
        }

        void load_items()
        {
            // prims is cleared along with the items to keep the two in step. The text is cleared
            // so that no stale results remain when the subject has no items.
            comboItem.Items.Clear(); prims.Clear(); text.Text = "";
            try
            {
                using (OleDbConnection c = open("suh_s.mdb"))
                {
                    // Items of the chosen term, ordered by sgno and then sdan, are listed as "sdan
                    // - anae".
                    OleDbCommand cmd = new OleDbCommand("Select prim, sdan, anae From [" + tables()[0] + "] Where ahak = ? order by sgno, sdan", c);
                    cmd.Parameters.AddWithValue("?", hakgi);
                    OleDbDataReader r = cmd.ExecuteReader();
                    while (r.Read()) { prims.Add(r[0].ToString()); comboItem.Items.Add(r[1] + " - " + r[2]); }
                    r.Close();
                }
            }
            catch { }
            // Selecting the first item triggers results(); if nothing loaded, the text stays
            // empty.
            if (comboItem.Items.Count > 0) comboItem.SelectedIndex = 0;
        }

        string results()
        {
            if (comboItem.SelectedIndex < 0) return "";
            string[] t = tables();
            // The column is "r" plus the item's prim, with "a" appended for comments; prim 7 gives
            // r7, or r7a for comments.
            string col = "r" + prims[comboItem.SelectedIndex] + (Ee_susul ? "a" : "");
            StringBuilder sb = new StringBuilder();
            try
            {
                using (OleDbConnection c = open("bname.mdb"))
                {
                    // Names drop everything up to "번 ", so "3번 김철수" becomes "김철수".
                    List<string> bno = Bunholist, name = Namelist == null ? null : Namelist.Select(n => n.Substring(n.IndexOf("번 ") + 2)).ToList();
                    // Specialist entries, or homeroom entries given no list, read the roster from
                    // the student table instead, leaving out rows with binout '1' and ordering by
                    // bno.
                    if (bno == null || t[2] != "ban")
                    {
                        bno = new List<string>(); name = new List<string>();
                        OleDbDataReader r = new OleDbCommand("Select bno, bname From [" + t[2] + "] Where binout <> '1' order by bno", c).ExecuteReader();
                        while (r.Read()) { bno.Add(r[0].ToString()); name.Add(r[1].ToString()); }
                        r.Close();
                    }
                    for (int i = 0; i < bno.Count; i++)
                    {
                        string v = "";
                        OleDbCommand cmd = new OleDbCommand("Select [" + col + "] From [" + t[1] + "] Where bno = ?", c);
                        cmd.Parameters.AddWithValue("?", bno[i]);
                        // A missing row, a null result or a failing query leaves v empty.
                        try { object o = cmd.ExecuteScalar(); v = o == null ? "" : o.ToString(); } catch { }
                        // Level results drop their first character ("x3" becomes "3"; one
                        // character or fewer becomes ""). Comments keep only the text before the
                        // first ヲ.
                        v = Ee_susul ? v.Split('ヲ')[0] : (v.Length > 1 ? v.Substring(1) : "");
                        // One tab-separated line a student with CRLF endings, the layout the copy
                        // and save buttons hand on.
                        sb.Append(bno[i] + "\t" + name[i] + "\t" + v + "\r\n");
                    }
                }
            }
            catch { }
            // If the database fails partway, the lines built so far are still returned.
            return sb.ToString();
        }

        void save()
        {
            if (text.Text == "") return;
            // The default file name combines the term and the subject text. Encoding.UTF8 writes a
            // byte-order mark ahead of the text.
            using (SaveFileDialog d = new SaveFileDialog { Filter = "*.txt|*.txt", FileName = "수행평가_" + hakgi + "학기_" + comboSubj.Text })
                if (d.ShowDialog() == DialogResult.OK) File.WriteAllText(d.FileName, text.Text, Encoding.UTF8);
        }
    }
}
