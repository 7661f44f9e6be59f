using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ssmain.Tests
{
    // 013: the whole-school lesson-days sheet, written as HML into hwp\ from the 2026 calendar and the templates in data/prt_db.
    public class HoursSheetTests
    {
        [Fact]
        public void EachGradesYearTotalIsItsTwoTermsAdded()
        {
            TestData.NewFolder();
            Directory.CreateDirectory("hwp");
            try { new dravalio.schoolmaster.hf_save_sisucheck12.Form1("00"); }
            catch (Win32Exception) { } // no program opens .hwp on this machine; the file is written before
            var cells = Regex.Matches(File.ReadAllText("hwp/시수표책정표1.hwp"), "<CHAR>([^<]*)</CHAR>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            int[] Row(string head) => cells.Skip(cells.IndexOf(head) + 1).Take(6).Select(int.Parse).ToArray();
            int[] first = Row("1학기 계"), second = Row("2학기 계"), year = Row("총 계");
            Assert.Equal(new[] { 200, 200, 200, 200, 200, 200 }, year);
            Assert.Equal(year, first.Zip(second, (a, b) => a + b));
        }
    }
}
