extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using W = weekmain_com.weekmain_com;

namespace ssmain.Tests
{
    // 032's weekly study guide (주간학습안내) exports, written by 022 from data/prt_db2/weektable1, on the shipped grade-3 year plan.
    public class WeeklyGuideTests
    {
        static W Open(out Form main)
        {
            TestData.NewFolder();
            Ui.Exec("year_table.mdb", "update time_table set a0 = '국', a1 = '수'");
            main = new ssmain.Form_main(false);
            main.Show();
            Application.DoEvents();
            return main.Controls.OfType<W>().Single();
        }

        // Grid cell (day*10 + period) gets subject item, as the cell menu does.
        static void Put(W w, int cell, string item)
        {
            Ui.Set(w, "click_tag", cell.ToString());
            Ui.Click(w, item);
        }

        static string Week(W w) => Ui.Get<int>(w, "CurrentWeekNumber").ToString();

        // The text of the cell at row r, column c of the written document's table.
        static string Cell(string file, int r, int c)
        {
            var x = XDocument.Load(Path.Combine("hwp", file));
            var cell = x.Descendants("CELL").First(e => (int)e.Attribute("RowAddr") == r && (int)e.Attribute("ColAddr") == c);
            return string.Join("\n", cell.Element("PARALIST").Elements("P").Select(p => string.Concat(p.Descendants("CHAR").Select(ch => ch.Value))));
        }

        static string Export(W w)
        {
            try { Ui.Call(w, "button3_Click", null, EventArgs.Empty); }
            catch (TargetInvocationException ex) when (ex.InnerException is System.ComponentModel.Win32Exception) { } // no program opens .hwp here
            return Path.GetFileName(Directory.GetFiles("hwp", "주간학습안내_*.hwp").Single());
        }

        [Fact]
        public void WeekExportHoldsTheWeeksLessons()
        {
            var w = Open(out Form main);
            using (main)
            {
                Put(w, 0, "국어ToolStripMenuItem");
                Put(w, 12, "수학ToolStripMenuItem");
                string f = Export(w);
                Assert.StartsWith("주간학습안내_3학년_", f);
                Assert.Contains("국어", Cell(f, 4, 1));
                Assert.Contains("수학", Cell(f, 10, 2));
            }
        }
    }
}
