// The homeroom comment writer (input_sub.inputsub): only the members the specialist's version (016) calls, fetching my edited examples from the web and printing the example list.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.input_sub
{
    public class inputsub : Form
    {
        public inputsub(int jj) { }

        public inputsub(int jj, Point location, Size size)
        {
            Location = location;
            Size = size;
        }

        /// <summary>
        /// Fetches from the web the example edits the user sent (records "user レ year+subject レ 5 fields レ 0 old / 1 new
        /// レ term レ regok レ area レ yundo", the old one before its new one) and writes each into the example file it came from.
        /// </summary>
        public bool myedit_down_jd(string user, string yundo, bool showmessage)
        {
            var web = new dravalio.web_hamsu_ss.popup_load_filenamelist_from_web("do_select_myedit", user, yundo).run();
            var recs = web.webfile_time.Select(x => x.Split('レ')).Where(x => x.Length >= 12).ToList();
            int n = 0;
            for (int i = 0; i + 1 < recs.Count; i++)
            {
                string[] old = recs[i], now = recs[i + 1];
                if (old[7] != "0" || now[7] != "1" || old[1] != now[1] || old[1].Length < 2) continue;
                string file = now[8] == "0" ? ".\\ssi\\ctotal.dll" : ".\\ssi\\" + now[1][0] + "\\subsam" + now[8] + ".dll";
                try
                {
                    using (var c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file))
                    {
                        c.Open();
                        var cmd = new OleDbCommand("update [" + now[1].Substring(1) + "] set sdan = ?, snae = ?, snaea = ?, snaeb = ?, snaec = ? where syoung = ? and snae = ?", c);
                        foreach (string v in now.Skip(2).Take(5).Concat(new[] { now[10], old[3] })) cmd.Parameters.AddWithValue("?", v);
                        n += cmd.ExecuteNonQuery();
                    }
                }
                catch (OleDbException) { }
                i++;
            }
            if (showmessage) MessageBox.Show(n > 0 ? "수정한 내역 " + n + "개를 불러왔습니다." : "불러올 수정 내역이 없습니다.");
            return n > 0;
        }

        /// <summary>Prints the rows of the example grid (all columns but the first), headed by title, through the print preview.</summary>
        public void print_testpaaper(string title, DataGridView grid)
        {
            var lines = new List<string> { title, "" };
            foreach (DataGridViewRow r in grid.Rows)
                lines.Add(string.Join(" | ", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => Convert.ToString(c.Value)).Where(v => v != "")));
            int next = 0;
            var doc = new PrintDocument { DocumentName = title };
            doc.BeginPrint += (s, e) => next = 0;
            doc.PrintPage += (s, e) =>
            {
                using (var font = new Font("Gulim", 9f))
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Count)
                    {
                        SizeF size = e.Graphics.MeasureString(lines[next], font, e.MarginBounds.Width);
                        if (y + size.Height > e.MarginBounds.Bottom && y > e.MarginBounds.Top) break;
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, size.Height));
                        y += size.Height + 2;
                    }
                    e.HasMorePages = next < lines.Count;
                }
            };
            try
            {
                using (var p = new PrintPreviewDialog { Document = doc, Width = 800, Height = 900 })
                    p.ShowDialog();
            }
            catch (Exception ex) when (ex is InvalidPrinterException || ex is InvalidOperationException)
            {
                MessageBox.Show("인쇄할 수 없습니다: " + ex.Message);
            }
        }
    }
}
