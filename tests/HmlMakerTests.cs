/*
 * Runs document jobs of the sm_hml_maker form and checks the HWP markup they write. Write calls
 * TestData.NewFolder, creates hwp\, runs the job on a new H(1) and reads the named file back as
 * text. The tests pick cell texts out of it with a CHAR regular expression or WriterTests.Cells,
 * then compare row spans, repeated values and totals. The database edits a job needs sit inside
 * its delegate, so they run after NewFolder, not before it.
 */
extern alias program;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using program::System.Data.OleDb;
using Xunit;
using H = dravalio.schoolmaster.sm_hml_maker.Form1;

namespace ssmain.Tests
{
    // 022: the rules the documents rest on (the jobs themselves run from 017 in PrintTests).
    public class HmlMakerTests
    {
        static string Write(System.Action<H> job, string file)
        {
            TestData.NewFolder();
            Directory.CreateDirectory("hwp");
            try { job(new H(1)); } catch (Win32Exception) { } // no program opens .hwp here; the file is written before
            return File.ReadAllText(Path.Combine("hwp", file));
        }

        [Fact]
        public void EngineSizesTheTableToItsRowsAndMergesRepeatedValuesOfAMergeColumn()
        {
            // Each of the three rows is 3학년 followed by fourteen copies of its own number, joined
            // by も, so only the first value repeats across rows; row 2, for one, adds fourteen 2s.
            var rows = Enumerable.Range(1, 3).Select(i => "3학년も" + string.Join("も", Enumerable.Repeat(i.ToString(), 14))).ToList();
            string s = Write(h => h.hml_maker("milsu", new List<List<string>> { rows }, null, null, null, null, null, "엔진", new List<int> { 0 }, false, false, true, "010", 0), "엔진.hwp");
            Assert.Contains("RowCount=\"7\"", s); // 3 head rows, 3 rows, 1 tail row
            // The three equal 3학년 values must come out as one cell with RowSpan 3, while every
            // other value keeps its own cell, hence exactly fourteen 2s.
            Assert.Single(Regex.Matches(s, "<CHAR>3학년</CHAR>").Cast<Match>());
            Assert.Matches("RowSpan=\"3\"[^>]*><PARALIST[^>]*><P[^>]*><TEXT[^>]*><CHAR>3학년", s);
            Assert.Equal(14, Regex.Matches(s, "<CHAR>2</CHAR>").Count);
        }

        [Fact]
        public void MonthlyDaysForEveryGradeGiveThreeRowsAGradeEachSummingTheYear()
        {
            string s = Write(h => h.hml_milsu("0"), "월별 수업일수_시수 통계표.hwp");
            var c = Regex.Matches(s, "<CHAR>([^<]*)</CHAR>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(new[] { "1학년", "2학년", "3학년", "4학년", "5학년", "6학년" }, c.Where(x => x.Length == 3 && x.EndsWith("학년")));
            // Each 수업일수 label is followed by twelve monthly counts and then their total, so cells
            // r+1 to r+12 must sum to cell r+13; a non-numeric cell there makes int.Parse throw
            // and fails the test.
            foreach (int r in Enumerable.Range(0, c.Count).Where(i => c[i] == "수업일수"))
                Assert.Equal(c.Skip(r + 1).Take(12).Sum(int.Parse), int.Parse(c[r + 13]));
        }

        // Fewer lessons than lesson days: the event on the term's last 국어 day keeps its row, after a review row for the missing lesson.
        [Fact]
        public void YearPlanKeepsAnEventOnTheLastDayWhenLessonsRunShort()
        {
            string s = Write(h =>
            {
                TestData.Exec("year_table.mdb", "update year_table set asubj = '국', ailsu = '1' where ano in (1, 11)");
                TestData.Exec("year_table.mdb", "update year_table set asubj = '국', ailsu = '4' where ano = 21");
                // Only one 국 lesson is left in sj1, fewer than the 국 days set on year_table just
                // above, which gives the shortfall the final assertion depends on.
                TestData.Exec("sj1.mdb", "delete from 국");
                TestData.Exec("sj1.mdb", "insert into 국 (sno2, sno, sgno, ssub) values (1, 1, 1, '차시 1')");
                TestData.Exec("sj1.mdb", "insert into 행 (sno, sgno, subj, sub, nae) values (1, 9001, '국', '현장체험', '현장체험학습 다녀오기')");
                Ui.CloseAll(() => h.sj(new List<string> { "3レ1レ국어レ" })); // the error box of a dropped event
            }, "국어_연간지도계획.hwp");
            var c = WriterTests.Cells(s);
            // The filter keeps just the lesson, the review row and the event, so Equal checks
            // their order: lesson first, review next, event last.
            Assert.Equal(new[] { "차시 1", "한 학기 동안 배운 내용 총정리하기", "현장체험학습 다녀오기" }, c.Where(x => x == "차시 1" || x.StartsWith("한 학기") || x.StartsWith("현장체험학습")));
        }

        // The hours sheet in form 1 (layout 3y) for every grade, as a subject teacher (grade 0) prints it: its year row is the two terms' rows added.
        [Fact]
        public void HoursSheetOfEveryGradeYearRowIsTheTwoTermRowsAdded()
        {
            string s = Write(h => h.hml_sisucheck_all_hak("0", "0", "3y", ""), "0학년_연간수업일수및시수책정표.hwp");
            // Blank cells are dropped so each total label is followed directly by its twelve
            // numbers.
            var c = WriterTests.Cells(s).Where(x => x != "").ToList();
            int[] Row(string head, int from = 0) => c.Skip(c.IndexOf(head, from) + 1).Take(12).Select(int.Parse).ToArray();
            // The 1학기 계 row is looked up only from the first 2학기 계 onward, so a 1학기 계 cell earlier
            // in the sheet is passed over.
            Assert.Equal(Row("연간 계"), Row("1학기 계", c.IndexOf("2학기 계")).Zip(Row("2학기 계"), (a, b) => a + b));
            Assert.Equal(200, Row("연간 계")[6]);
        }

        [Fact]
        public void MainDatesShowAShortVacationWithItsDaysWhenTheCalendarHasOne()
        {
            string s = Write(h =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb"))
                {
                    con.Open();
                    // Two consecutive dates each get a huhangsa row, with that date's mdno from
                    // sm_md as its huno, matching the 2일 expected below.
                    foreach (string d in new[] { "5.4", "5.5" })
                    {
                        var q = new OleDbCommand("select mdno from sm_md where amd = ?", con);
                        q.Parameters.AddWithValue("?", d);
                        // OleDb binds ? markers by position, so huno is added before shmd.
                        var cmd = new OleDbCommand("insert into huhangsa (huno, huha, nayoung, shmd) values (?, '3', '단기방학', ?)", con);
                        cmd.Parameters.AddWithValue("?", q.ExecuteScalar());
                        cmd.Parameters.AddWithValue("?", d);
                        cmd.ExecuteNonQuery();
                    }
                }
                h.h_hs_jhaksa("3");
            }, "주요학사일정표.hwp");
            var c = Regex.Matches(s, "<CHAR>([^<]*)</CHAR>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.StartsWith("5.4", c[c.IndexOf("단기방학") + 1]);
            Assert.Equal("2일", c[c.IndexOf("단기방학 일수") + 1]);
        }
    }
}
