// Class hours secured by the calendar against the planned hours, per term and grade, and the window for the per-weekday base hours.
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sisucan_form
{
    public class Form1 : Form
    {
        /// <summary>
        /// The database path is relative, so sm_md.mdb is opened from the working directory. The
        /// window's load, save and can_sisu_hak all use this same string.
        /// </summary>
        const string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        /// <summary>
        /// Rows are added only by the Load handler, one per grade and term. Because users cannot
        /// add rows, every row carries the Tag that save casts to a key.
        /// </summary>
        readonly DataGridView grid = new DataGridView { Location = new Point(8, 8), Size = new Size(424, 290), AllowUserToAddRows = false, RowHeadersWidth = 110 };

        /// <summary>The user's grade ("0": every grade), whose base hours the window shows.</summary>
        public string Ayear { get; set; }

        /// <summary>
        /// This constructor has an empty body, so no grid columns or buttons are set up. The public
        /// methods that never touch the grid still work on an instance made this way.
        /// </summary>
        public Form1(int anyok) { }

        /// <summary>The base class hours of each weekday (yuiltime: grade, term, Mon..Sat), per grade and term.</summary>
        public Form1()
        {
            Text = "요일별 기준 시수";
            ClientSize = new Size(440, 340);
            StartPosition = FormStartPosition.CenterParent;
            // Six columns are made, one per weekday character, in the order of y1..y6. Column i is
            // loaded from and saved to field y(i+1).
            foreach (char d in "월화수목금토") grid.Columns.Add(d.ToString(), d.ToString());
            foreach (DataGridViewColumn c in grid.Columns) c.Width = 50;
            Button ok = new Button { Text = "저 장", Location = new Point(270, 305) }, no = new Button { Text = "닫 기", Location = new Point(355, 305), DialogResult = DialogResult.Cancel };
            // save runs before DialogResult is set, so the dialog closes with OK only after save
            // returns without throwing.
            ok.Click += (s, e) => { save(); DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { grid, ok, no });
            CancelButton = no;
            // The rows are filled on Load rather than in the constructor, because the Ayear
            // property can only be set after the constructor returns.
            Load += (s, e) =>
            {
                using (OleDbConnection c = new OleDbConnection(ConStr))
                {
                    c.Open();
                    // When Ayear is "0", null or empty, all six grades are loaded, giving 12 rows
                    // (6 grades × 2 terms). Otherwise that one grade gives 2 rows.
                    foreach (string g in Ayear == "0" || string.IsNullOrEmpty(Ayear) ? new[] { "1", "2", "3", "4", "5", "6" } : new[] { Ayear })
                        foreach (string h in new[] { "1", "2" })
                        {
                            OleDbCommand cm = new OleDbCommand("Select y1, y2, y3, y4, y5, y6 From yuiltime Where ayear = ? and hakgi = ?", c);
                            // OleDb binds "?" markers by position, so the grade has to be added
                            // before the term.
                            cm.Parameters.AddWithValue("?", g); cm.Parameters.AddWithValue("?", h);
                            OleDbDataReader r = cm.ExecuteReader();
                            // Only the first matching record is read. When there is none, the row
                            // gets six null cells, which save then writes as empty strings.
                            int i = grid.Rows.Add(r.Read() ? Enumerable.Range(0, 6).Select(k => (object)r[k].ToString()).ToArray() : new object[6]);
                            r.Close();
                            grid.Rows[i].HeaderCell.Value = g + "학년 " + h + "학기";
                            // The grade and term kept here are the key that save uses for its
                            // delete and insert.
                            grid.Rows[i].Tag = new[] { g, h };
                        }
                }
            };
        }

        /// <summary>
        /// For each grid row, save deletes every yuiltime record with that grade and term and then
        /// inserts one record with the row's six cells. Records for grades not shown in the grid
        /// are left as they are.
        /// </summary>
        void save()
        {
            using (OleDbConnection c = new OleDbConnection(ConStr))
            {
                c.Open();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    string[] k = (string[])row.Tag;
                    OleDbCommand cm = new OleDbCommand("delete from yuiltime Where ayear = ? and hakgi = ?", c);
                    cm.Parameters.AddWithValue("?", k[0]); cm.Parameters.AddWithValue("?", k[1]);
                    cm.ExecuteNonQuery();
                    cm = new OleDbCommand("insert into yuiltime (ayear, hakgi, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?)", c);
                    cm.Parameters.AddWithValue("?", k[0]); cm.Parameters.AddWithValue("?", k[1]);
                    // Null cells become "" and every value is trimmed before it is bound, so all
                    // six fields are stored as text.
                    for (int i = 0; i < 6; i++) cm.Parameters.AddWithValue("?", (row.Cells[i].Value ?? "").ToString().Trim());
                    cm.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Hours secured, [term][grade - 1]: the lesson hours of the grade's class days in the term (009's count).</summary>
        public int[][] get_can_sisu_hak(OleDbConnection Conn)
        {
            g_siilsu_get.Form1 g = new g_siilsu_get.Form1(1);
            // For each grade 1..6, this takes element [2] of get_yuil_sisu and keeps its first two
            // entries, one per term. Each entry is split on も, empty pieces are dropped and the
            // rest are summed: "6も5もも4" gives 15. A non-numeric piece makes int.Parse throw. The
            // result is y[grade-1][term].
            int[][] y = Enumerable.Range(1, 6).Select(n => g.get_yuil_sisu(n.ToString(), false, Conn)[2].Take(2).Select(t => t.Split('も').Where(s => s != "").Sum(s => int.Parse(s))).ToArray()).ToArray();
            // This transposes y from [grade][term] to [term][grade]. For example, y[0] = {30, 28}
            // gives result[0][0] = 30 and result[1][0] = 28.
            return Enumerable.Range(0, 2).Select(h => y.Select(t => t[h]).ToArray()).ToArray();
        }

        public int[][] can_sisu_hak
        {
            get
            {
                // The property opens its own connection from ConStr, and the using block closes it
                // once the array is returned.
                using (OleDbConnection c = new OleDbConnection(ConStr))
                {
                    c.Open();
                    return get_can_sisu_hak(c);
                }
            }
        }

        /// <summary>Hours planned, [term][grade - 1]: the planned hours of the grade's subjects in gsisup.mdb (with the A/B activities when ab).</summary>
        public int[][] get_punsung_sisu_hak(bool ab)
        {
            g_siilsu_get.Form1 g = new g_siilsu_get.Form1(1);
            var p = Enumerable.Range(1, 6).Select(n => g.get_school_psisu_hakgi(n.ToString(), ab)).ToArray();
            // Each grade's result from get_school_psisu_hakgi is indexed by term, and t[h].Sum()
            // totals that term's values. The totals are then laid out as [term][grade-1].
            return Enumerable.Range(0, 2).Select(h => p.Select(t => t[h].Sum()).ToArray()).ToArray();
        }
    }
}
