/*
 * Each test starts from a fresh data folder made by TestData.NewFolder, seeds rows through Sql or
 * one of the shared seeding helpers, and runs one document writer inside Written. Written returns
 * the HML text the writer left in hwp. Cells reduces that text to the flat, in-order list of CHAR
 * texts. The assertions find a header cell with IndexOf and check the cells that follow it, so
 * they depend on the writer's cell order and not on table addresses. The seeding helpers assume
 * NewFolder has already run.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using program::System.Data.OleDb;
using Xunit;

namespace ssmain.Tests
{
    // The document writers 017 and 018 call: each writes HML into hwp\ from the databases made from db/ and the templates in data/prt_db.
    public class WriterTests
    {
        public static void Sql(string db, string sql, params object[] args) => TestData.Exec(db, sql, args);

        // Runs a writer; it ends by opening its file with the program set for .hwp, which this machine lacks.
        public static string Written(Action writer, string file)
        {
            // The writers write into hwp, so the folder must exist first. CreateDirectory does
            // nothing when it is already there.
            Directory.CreateDirectory("hwp");
            // Only Win32Exception is swallowed, so any other failure in the writer still fails the
            // test. If the writer stops before writing, ReadAllText throws FileNotFoundException
            // instead.
            try { writer(); } catch (Win32Exception) { }
            return File.ReadAllText(Path.Combine("hwp", file));
        }

        /// <summary>
        /// [^&lt;]* only matches a CHAR that holds plain text, so a CHAR holding a child element
        /// yields no entry, and an empty CHAR yields "". Entity references such as &amp;amp; stay
        /// as written, because the raw HML is searched and not parsed.
        /// </summary>
        public static List<string> Cells(string hml) => Regex.Matches(hml, "<CHAR>([^<]*)</CHAR>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

        // A specialist teaching science to class 3-1 on Monday first periods, with two lessons in its progress plan.
        public static void SpecialistData()
        {
            TestData.SixPeriods();
            // This registers science in grade 3 class 1 as a specialist subject, which the
            // specialist writers look up through the "3-1-과학" key the tests pass.
            Sql("jundam.mdb", "insert into jundam (jyear, jban, jsubj) values ('3', '1', '과학')");
            // The dates updated here are the dates the plan-by-date writer lists; the tests below
            // expect 3.2(월) and 3.9(월) among them.
            Sql("year_table.mdb", "update year_table set asubj = '0' where aday = '월' and achasi = '1' and ailsu = '1'");
            // The writers print scs and sct as "scs/sct": row 1 with scs '1' and sct '2' appears
            // as "1/2".
            Sql("sj1.mdb", "create table [3과] (sno number, sdan text, ssub text, scs text, sct text, sgs text)");
            Sql("sj1.mdb", "insert into [3과] (sno, sdan, ssub, scs, sct, sgs) values (1, '1. 물질의 성질', '물체와 물질 알아보기', '1', '2', '1')");
            Sql("sj1.mdb", "insert into [3과] (sno, sdan, ssub, scs, sct, sgs) values (2, '1. 물질의 성질', '물질의 성질 비교하기', '2', '2', '1')");
        }

        [Fact]
        public void SpecialistWeeklyPlanListsTheClassLessonsByWeek()
        {
            TestData.NewFolder();
            SpecialistData();
            string doc = Written(() => new dravalio.schoolmaster.hf_save_jundam.Form1(1).save_jindo_week_hml_jundam(new List<string> { "3-1-과학" }, 1), "전담교과지도계획_1학기.hwp");
            var cells = Cells(doc);
            Assert.Contains("2026학년도 1학기 3학년 1반", cells);
            // The cell before the week range is the row number. Lesson 2 lands in the second week
            // (3.8~3.14), followed by its title and 2/2.
            Assert.Equal(new[] { "2", "3.8~3.14", "물질의 성질 비교하기", "2/2" }, cells.Skip(cells.IndexOf("3.8~3.14") - 1).Take(4));
        }

        [Fact]
        public void SpecialistPlanByDateListsEachLessonOnItsDate()
        {
            TestData.NewFolder();
            SpecialistData();
            string doc = Written(() => new dravalio.schoolmaster.hf_save_jundam.Form1(1).save_jindo_nal_hml_jundam(new List<string> { "3-1-과학" }, 1), "전담교과지도계획_1학기.hwp");
            var cells = Cells(doc);
            // The first row of a unit carries the unit name. The 3.9 row of the same unit has no
            // unit cell, which is why only four cells are taken there.
            Assert.Equal(new[] { "1", "3.2(월)", "1. 물질의 성질", "물체와 물질 알아보기", "1/2" }, cells.Skip(cells.IndexOf("3.2(월)") - 1).Take(5));
            Assert.Equal(new[] { "2", "3.9(월)", "물질의 성질 비교하기", "2/2" }, cells.Skip(cells.IndexOf("3.9(월)") - 1).Take(4));
        }

        // A plan with a lesson more than the class has dates (two Mondays): the last date keeps its own unit.
        [Fact]
        public void SpecialistPlanByDateKeepsTheLastRowsUnitWhenThePlanIsLonger()
        {
            TestData.NewFolder();
            SpecialistData();
            // Only 3.2 and 3.9 keep asubj '0', so the class has two dates against the three plan
            // rows once 353 adds a third lesson in a new unit.
            Sql("year_table.mdb", "update year_table set asubj = '' where asubj = '0' and adate not in ('3.2', '3.9')");
            Sql("sj1.mdb", "insert into [3과] (sno, sdan, ssub, scs, sct, sgs) values (3, '2. 자석의 이용', '자석에 붙는 물체 찾기', '1', '1', '1')");
            string doc = Written(() => new dravalio.schoolmaster.hf_save_jundam.Form1(1).save_jindo_nal_hml_jundam(new List<string> { "3-1-과학" }, 1), "전담교과지도계획_1학기.hwp");
            var cells = Cells(doc);
            Assert.Equal(new[] { "2", "3.9(월)", "물질의 성질 비교하기", "2/2" }, cells.Skip(cells.IndexOf("3.9(월)") - 1).Take(4));
            // The third lesson has no date, so its unit must not appear anywhere. The 3.9 row
            // still omits its unit, because it repeats the unit of the row before it.
            Assert.DoesNotContain("2. 자석의 이용", cells);
        }

        // A sports day on Friday 8 May (day 69 of the school year) for every grade, in the calendar copy the print windows make in bin\.
        public static void SportsDay()
        {
            Sql("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values (69, '5.8', '운동회', '1', '4', '1,2,3,4,5,6', '1', '1', '1', '1', '1', '1', '금')");
            Directory.CreateDirectory("bin");
            // The overwrite flag lets the copy replace a bin\sm_md.mdb left from an earlier run.
            File.Copy("sm_md.mdb", Path.Combine("bin", "sm_md.mdb"), true);
        }

        [Fact]
        public void VerticalCalendarPutsAnEventInItsDayCell()
        {
            TestData.NewFolder();
            SportsDay();
            // The constructor alone writes the document; no save method is called.
            string doc = Written(() => new dravalio.schoolmaster.hf_save_sisucheck_s.Form1("0"), "학사일정표_세로.hwp");
            var cells = Cells(doc);
            // The day cell "8(금)" is followed directly by its event, prefixed with ‣.
            Assert.Equal("‣운동회", cells[cells.IndexOf("8(금)") + 1]);
        }

        [Fact]
        public void HorizontalCalendarPutsAnEventInItsDayCell()
        {
            TestData.NewFolder();
            SportsDay();
            string doc = Written(() => new dravalio.schoolmaster.hf_save_sisucheck_g.Form1("0"), "학사일정표_가로.hwp");
            // Cutting the list at the "5월" and "6월" headers keeps a same-named cell in another
            // month from matching.
            var may = Cells(doc).SkipWhile(c => c != "5월").TakeWhile(c => c != "6월").ToList();
            Assert.Equal(new[] { "금", "‣운동회" }, may.Skip(may.IndexOf("‣운동회") - 1).Take(2));
            // Eight one-character cells, the weekday names, precede the event, so with one weekday
            // cell per date the event sits on the eighth date of May.
            Assert.Equal(8, may.Take(may.IndexOf("‣운동회")).Count(c => c.Length == 1));
        }

        [Fact]
        public void SecondWholeSchoolSheetAddsTheTermsSchoolDaysForEachGrade()
        {
            TestData.NewFolder();
            string doc = Written(() => new dravalio.schoolmaster.hf_save_sisucheck12.Form1().save_sisucheck2_hml_f(true), "시수책정표2.hwp");
            var cells = Cells(doc);
            // Of the 18 cells after the header, every third one (positions 0, 3, …, 15) is taken,
            // giving one count per grade, six in all.
            int[] Days(string head) => cells.Skip(cells.IndexOf(head) + 1).Take(18).Where((c, i) => i % 3 == 0).Select(int.Parse).ToArray();
            Assert.Equal(Enumerable.Repeat(103, 6), Days("1학기 수업 일수 계"));
            Assert.Equal(Enumerable.Repeat(200, 6), Days("연간 수업 일수 총계"));
        }

        [Fact]
        public void GradeSheetAddsTheTermsSchoolDays()
        {
            TestData.NewFolder();
            string doc = Written(() => new dravalio.schoolmaster.hf_save_sisucheck12.Form1().save_sisucheck3_hml_f("3", true), "3학년_수업일수책정표.hwp");
            var cells = Cells(doc);
            Assert.Equal("2026학년도 3학년 1학기", cells[1]);
            // Each total sits three cells after its header; the 103 and 97 term days add up to the
            // 200 of the year.
            Assert.Equal(new[] { "103", "97", "200" }, new[] { "1학기 계", "2학기 계", "총 계" }.Select(h => cells[cells.IndexOf(h) + 3]));
        }

        // Korean on Monday first periods of the shipped year.
        static void MondayKorean()
        {
            TestData.SixPeriods();
            Sql("year_table.mdb", "update year_table set asubj = '국' where aday = '월' and achasi = '0' and ailsu = '1'"); // 1교시
        }

        [Fact]
        public void TermProgressTablesGiveEachSubjectItsWeeksLessonAndTheTermsHours()
        {
            TestData.NewFolder();
            Sql("sj1.mdb", "delete from 국");
            // Lessons 1–3 (unit 1) are put in week 1 and lessons 4–5 (unit 2) in week 2.
            for (int i = 1; i <= 5; i++) Sql("sj1.mdb", "insert into 국 (sno2, sno, sdan, aweekt) values (?, ?, ?, ?)", i, i, i <= 3 ? "1. 시를 즐겨요" : "2. 문단의 짜임", i <= 3 ? "1" : "2");
            // The vertical and horizontal writers must give the same cell sequence, so one set of
            // assertions checks both.
            foreach (var doc in new[] { Written(() => new dravalio.schoolmaster.hf_save_jindo_one_se.Form1("3"), "3학년_1반_전과목진도표_세로형.hwp"), Written(() => new dravalio.schoolmaster.hf_save_jindo_onega.Form1("3"), "3학년_1반_전과목진도표_가로형.hwp") })
            {
                var cells = Cells(doc);
                Assert.Equal("2026학년도 1학기 3학년 1반 전과목 진도표", cells[1]);
                // In the week 1 row the unit is printed with its spaces removed, followed by 3 for
                // its three lessons.
                Assert.Equal(new[] { "(1~7)", "1.시를즐겨요", "3", "", "" }, cells.Skip(cells.IndexOf("1주") + 1).Take(5));
                // The "계" row carries 5, the number of lessons in the plan.
                Assert.Equal(new[] { "", "5", "", "0" }, cells.Skip(cells.IndexOf("계") + 1).Take(4));
                Assert.DoesNotContain(cells, c => c.Contains("レ"));
            }
        }

        [Fact]
        public void SubjectHoursSheetCountsEachWeeksHoursAndAddsThemUp()
        {
            TestData.NewFolder();
            MondayKorean();
            var cells = Cells(Written(() => new dravalio.schoolmaster.hf_save_sisu_subj.Form1("3"), "3학년_1반_교과_창체_시수책정표.hwp"));
            string[] Row(string head) => cells.Skip(cells.IndexOf(head) + 1).Take(18).ToArray();
            // An 18-cell row holds the school days at positions 0 and 2 and the Korean hours at
            // positions 3, 12 and 17; every other position is 0.
            string[] Hours(int days, int korean) => new[] { days, 0, days, korean, 0, 0, 0, 0, 0, 0, 0, 0, korean, 0, 0, 0, 0, korean }.Select(n => n.ToString()).ToArray();
            // The first week, 3.1~3.7, has 5 school days and one Monday Korean period. The term
            // adds up to 21 such periods and the year to 41.
            Assert.Equal(Hours(5, 1), Row("3.1~3.7"));
            Assert.Equal(Hours(103, 21), Row("1학기 계"));
            Assert.Equal(Hours(200, 41), Row("연간 계"));
        }

        [Fact]
        public void YearTimetableShowsEachWeeksLessonsInTheirPeriods()
        {
            TestData.NewFolder();
            MondayKorean();
            var cells = Cells(Written(() => new dravalio.schoolmaster.hf_save_yeartable.Form1("3"), "3학년_1반_연간시간표.hwp"));
            Assert.Equal("2026학년도 1학기 3학년 1반 연간 시간표", cells[1]);
            Assert.StartsWith("◈1학기: 21시간 ▶국어(21) 수학(0)", cells[2]);
            // After the title and the hours summary come the first week's heading, "교시" and the
            // weekday heads. Period 1 follows: 국 on Monday and an empty Tuesday.
            Assert.Equal(new[] { "1주 (3.1~3.7)", "교시", "월", "화", "수", "목", "금", "1", "국", "" }, cells.Skip(3).Take(10));
        }
    }
}
