// The base timetable of both semesters on time_table cells (the host form of 029).
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

namespace time_table
{
    public class time_table_form : Form
    {
        /// <summary>A cell was changed, so year_table's slots may need the new base timetable.</summary>
        public bool Changed { get; private set; }

        public time_table_form()
        {
            Text = "기초시간표";
            ClientSize = new Size(660, 290);
            // The database is opened by relative path, so it is taken from the working directory.
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            c.Open();
            string cols = "a0";
            // This builds the 60 column names: the letter gives the day and the digit the period
            // index. For example, i = 23 gives "abcdef"[2] + "3", which is c3.
            for (int i = 1; i < 60; i++) cols += ", " + "abcdef"[i / 10] + (i % 10);
            for (int h = 0; h < 2; h++)
            {
                int x0 = 10 + h * 330;
                Controls.Add(new Label { Text = (h + 1) + "학기", Location = new Point(x0, 4), AutoSize = true });
                // Each term has its own row, selected by u1 = "1" or "2".
                OleDbCommand cmd = new OleDbCommand("Select " + cols + " From time_table Where u1 = ?", c);
                cmd.Parameters.AddWithValue("?", (h + 1).ToString());
                OleDbDataReader r = cmd.ExecuteReader();
                // When a term has no row, row is false and its cells keep their default text.
                bool row = r.Read();
                for (int d = 0; d < 6; d++)
                {
                    Controls.Add(new Label { Text = "월화수목금토"[d].ToString(), Location = new Point(x0 + 30 + d * 48, 22), Size = new Size(44, 16), TextAlign = ContentAlignment.MiddleCenter });
                    for (int p = 0; p < 10; p++)
                    {
                        if (d == 0) Controls.Add(new Label { Text = (p + 1).ToString(), Location = new Point(x0, 42 + p * 24), Size = new Size(26, 22) });
                        time_table t = new time_table
                        {
                            Hakgi = (char)('1' + h), Ttime = "abcdef"[d] + p.ToString(), Location = new Point(x0 + 30 + d * 48, 40 + p * 24),
                            Bcolor = d < 5 && p < 6 ? Color.White : Color.Gainsboro
                        };
                        // The reader column d*10 + p follows the order of cols: d = 2, p = 3 reads
                        // column 23, which is c3.
                        if (row) t.Time_Label_text = label(r[d * 10 + p].ToString());
                        // A click only sets Changed; nothing is written back to time_table here.
                        t.click_time += (a, b, k) => Changed = true;
                        Controls.Add(t);
                    }
                }
                r.Close();
            }
            c.Close();
        }

        /// <summary>The cell text of a stored code: 국 gives 국어, 자 gives 창(자); -1 and unknown codes show as stored.</summary>
        static string label(string code)
        {
            if (code == "-1") return "";
            // The check for "" is needed because Contains("") is true. Any substring matches too:
            // "자동" becomes 창(자동).
            if (code != "" && "자동봉진안".Contains(code)) return "창(" + code + ")";
            foreach (string s in "국어,도덕,사회,수학,과학,실과,체육,음악,미술,영어,바생,슬생,즐생,통합,창체".Split(','))
                if (code == s.Substring(0, 1)) return s;
            return code;
        }
    }
}
