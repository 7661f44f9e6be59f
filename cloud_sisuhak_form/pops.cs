// Form2's small dialogs: the comment of a local backup, the pick of files to restore from one, and the preview of shared cloud data.
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    /// <summary>Asks for a comment that goes into the backup's file name.</summary>
    public class pop_backupdb_comment : Form
    {
        readonly Label label1 = new Label { Location = new Point(8, 10), AutoSize = true };
        readonly TextBox textBox1 = new TextBox { Location = new Point(8, 34), Width = 304 };
        /// <summary>
        /// Write-only: the caller sets the text of the top label.
        /// </summary>
        public string mmdd { set { label1.Text = value; } }
        /// <summary>
        /// Read after ShowDialog returns to get the typed comment.
        /// </summary>
        public string Nae { get { return textBox1.Text; } }

        public pop_backupdb_comment()
        {
            Text = "백업 메모";
            ClientSize = new Size(320, 96);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // The button's DialogResult closes the dialog with OK, and AcceptButton lets Enter do
            // the same.
            Button ok = new Button { Text = "확 인", Location = new Point(236, 64), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { label1, textBox1, ok });
            AcceptButton = ok;
        }
    }

    /// <summary>Lists the files of a restored backup (databases checked) and copies the checked ones into the working folder and the user folder.</summary>
    public class pop_selectdb : Form
    {
        readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true, Location = new Point(8, 28), Size = new Size(304, 200) };
        readonly Label label1 = new Label { Location = new Point(8, 8), AutoSize = true, ForeColor = Color.Red };
        /// <summary>
        /// Each setter acts only on true; false leaves the title or warning as it was.
        /// </summary>
        public bool Isadmin_db { set { if (value) Text = "교육과정 담당자 자료 복원"; } }
        /// <summary>
        /// The warnings are appended, so both can show together in the red label.
        /// </summary>
        public bool Notsame_year { set { if (value) label1.Text += "다른 학년의 자료입니다. "; } }
        public bool Different_user { set { if (value) label1.Text += "다른 사용자의 자료입니다. "; } }
        /// <summary>
        /// Left empty, only the working folder receives the files.
        /// </summary>
        public string Userdir { get; set; } = "";

        public pop_selectdb(string dir, Point loc, Size size)
        {
            Text = "복원할 자료 선택";
            ClientSize = new Size(320, 270);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.Manual;
            // Centres the dialog on the given bounds: with loc (100, 100), a 600-wide parent and a
            // dialog W wide, X = 100 + (600 − W) / 2.
            Location = loc + new Size((size.Width - Width) / 2, (size.Height - Height) / 2);
            foreach (string f in Directory.GetFiles(dir))
                list.Items.Add(Path.GetFileName(f), f.EndsWith(".mdb"));
            Button ok = new Button { Text = "복 원", Location = new Point(148, 236) }, no = new Button { Text = "취 소", Location = new Point(232, 236), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                foreach (string f in list.CheckedItems)
                {
                    // The full path is rebuilt from dir; the copy into the working folder
                    // overwrites a file of the same name.
                    File.Copy(dir + "\\" + f, f, true);
                    if (Userdir != "") File.Copy(dir + "\\" + f, Userdir + "\\" + f, true);
                }
                // Setting DialogResult closes the modal dialog with OK after all copies.
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { label1, list, ok, no });
            CancelButton = no;
        }
    }

    /// <summary>The events of the shared calendar (webdown\g«Ee_cc»\sm_md.mdb) beside the user's own, a row a day, differing days in red.</summary>
    public class Form_preview : Form
    {
        public string Ee_jj { get; set; } = "";
        /// <summary>
        /// "0" means the school's share, any other value a grade; Ee_jj is the user's grade and
        /// appears only in the title.
        /// </summary>
        public string Ee_cc { get; set; } = "0";
        readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };

        public Form_preview()
        {
            ClientSize = new Size(560, 480);
            StartPosition = FormStartPosition.CenterParent;
            list.Columns.Add("날짜", 80);
            list.Columns.Add("클라우드 자료", 230);
            list.Columns.Add("내 자료", 230);
            Controls.Add(list);
            Load += (s, e) =>
            {
                Text = (Ee_cc == "0" ? "학교" : Ee_cc + "학년") + " 공유 자료와 내 자료 (" + Ee_jj + "학년)";
                // days is keyed by huno, so rows come in huno order; both databases write into it,
                // and where they share a huno the user's date, read second, wins.
                SortedDictionary<double, string> days = new SortedDictionary<double, string>();
                Dictionary<string, string> cloud = events("webdown\\g" + Ee_cc + "\\sm_md.mdb", days), mine = events("sm_md.mdb", days);
                // Distinct drops a date that several huno keys point to, giving one row per date.
                foreach (string d in days.Values.Distinct())
                {
                    // A date missing on one side shows empty there; cloud "개학식" beside an empty
                    // mine is drawn red.
                    string a = cloud.ContainsKey(d) ? cloud[d] : "", b = mine.ContainsKey(d) ? mine[d] : "";
                    list.Items.Add(new ListViewItem(new[] { d, a, b }) { ForeColor = a == b ? Color.Black : Color.Red });
                }
            };
        }

        static Dictionary<string, string> events(string db, SortedDictionary<double, string> days)
        {
            Dictionary<string, string> ev = new Dictionary<string, string>();
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db))
            {
                c.Open();
                // Ordering by huno and then sno fixes the order in which a day's events are
                // joined.
                OleDbDataReader r = new OleDbCommand("Select huno, shmd, nayoung From huhangsa order by huno, sno", c).ExecuteReader();
                while (r.Read())
                {
                    string d = r[1].ToString();
                    days[System.Convert.ToDouble(r[0])] = d;
                    // Several events on one date are joined with ", ", e.g. "입학식, 개학식".
                    ev[d] = ev.ContainsKey(d) ? ev[d] + ", " + r[2] : r[2].ToString();
                }
                r.Close();
            }
            return ev;
        }
    }
}
