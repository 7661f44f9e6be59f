// Class-specific event dates: the user's class holds one of its grade's events on a day of its own (banh).
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.ban_hangsa
{
    /// <summary>
    /// Lists the grade's events (usd.ini [login] ayear); for the chosen one the class (aban) gets its own date, kept in
    /// banh (ayear, mdno, mmdd, chasi, hname, yuil; ban: "class_date_periods" entries joined by '^'). OK when something was saved.
    /// </summary>
    public class Form1 : Form
    {
        const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        readonly ListBox list = new ListBox { Location = new Point(8, 8), Size = new Size(344, 300) };
        readonly TextBox tb_md = new TextBox { Location = new Point(110, 318), Width = 70 };
        /// <summary>
        /// One string array per event, in the Load query's column order (huno, shmd, huchasi,
        /// nayoung, yuil). The list box is filled in the same order, so SelectedIndex indexes this
        /// list.
        /// </summary>
        readonly List<string[]> ev = new List<string[]>();
        readonly string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear"), aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");

        public Form1()
        {
            Text = ayear + "학년 " + aban + "반 반별 행사";
            ClientSize = new Size(360, 380);
            StartPosition = FormStartPosition.CenterParent;
            Button set = new Button { Text = "반 날짜 저장", Location = new Point(190, 316), Width = 100 }, close = new Button { Text = "닫 기", Location = new Point(275, 348) };
            set.Click += (s, e) => save();
            close.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { list, new Label { Text = "우리 반 날짜(월.일)", Location = new Point(8, 321), AutoSize = true }, tb_md, set, close });
            // The grade is spliced into the column name y + ayear, so an ayear with no matching
            // column makes this query throw when the form loads.
            Load += (s, e) =>
            {
                using (OleDbConnection c = new OleDbConnection(ConStr))
                {
                    c.Open();
                    OleDbDataReader r = new OleDbCommand("Select huno, shmd, huchasi, nayoung, yuil From huhangsa Where huha = '4' and y" + ayear + " = '1' order by huno", c).ExecuteReader();
                    while (r.Read()) ev.Add(Enumerable.Range(0, 5).Select(i => r[i].ToString()).ToArray());
                    r.Close();
                }
                foreach (string[] x in ev) list.Items.Add(x[1] + " " + x[3]);
            };
        }

        void save()
        {
            // Only the shape is checked: exactly one '.' is required. "5.12" passes, while "5" and
            // "5.12.1" fail. The parts are not checked as numbers, so "a.b" passes.
            if (list.SelectedIndex < 0 || tb_md.Text.Trim().Split('.').Length != 2) { MessageBox.Show("행사를 고르고 날짜(예: 5.12)를 적어 주세요."); return; }
            string[] x = ev[list.SelectedIndex];
            // For example, class 3, date 5.12 and huchasi "2,3" give "3_5.12_2,3".
            string entry = aban + "_" + tb_md.Text.Trim() + "_" + x[2];
            using (OleDbConnection c = new OleDbConnection(ConStr))
            {
                c.Open();
                // The row is found by the event's original date, periods and name, not by mdno. If
                // several rows match, only the first one read is used.
                OleDbCommand cm = new OleDbCommand("Select sno, ban From banh Where ayear = ? and mmdd = ? and chasi = ? and hname = ?", c);
                foreach (string v in new[] { ayear, x[1], x[2], x[3] }) cm.Parameters.AddWithValue("?", v);
                OleDbDataReader r = cm.ExecuteReader();
                string[] row = r.Read() ? new[] { r[0].ToString(), r[1].ToString() } : null;
                r.Close();
                if (row == null)
                {
                    cm = new OleDbCommand("insert into banh (ayear, mdno, ban, mmdd, chasi, hname, yuil, sp1) values(?, ?, ?, ?, ?, ?, ?, '')", c);
                    // int.Parse throws if huno is not numeric.
                    foreach (object v in new object[] { ayear, int.Parse(x[0]), entry, x[1], x[2], x[3], x[4] }) cm.Parameters.AddWithValue("?", v);
                }
                else
                {
                    cm = new OleDbCommand("update banh set ban = ? Where sno = ?", c);
                    // Empty entries and this class's earlier entry are dropped before the new one
                    // is appended, so each class keeps one entry and other classes keep theirs.
                    // For example, "1_5.10_2^3_5.11_2" with the entry "3_5.12_2" becomes
                    // "1_5.10_2^3_5.12_2".
                    cm.Parameters.AddWithValue("?", string.Join("^", row[1].Split('^').Where(b => b != "" && b.Split('_')[0] != aban).Concat(new[] { entry }).ToArray()));
                    cm.Parameters.AddWithValue("?", int.Parse(row[0]));
                }
                cm.ExecuteNonQuery();
            }
            // This is reached only after a write. When the form is shown with ShowDialog, setting
            // this closes it with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
