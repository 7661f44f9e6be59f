/*
 * Drives the coordinator's print form (Adm) by invoking its private click handlers through
 * reflection, then reads back the .hwp files it writes into the hwp folder and checks their cells
 * in order. Each test calls TestData.NewFolder, may seed rows into sm_md.mdb or gsisup.mdb with
 * WriterTests.Sql, shows the form, runs one or more handlers through Run, and disposes the form
 * before reading the output. Run lets through only the Win32Exception raised when a finished
 * document is opened. Dialogs a handler opens are answered by a Forms timer that polls
 * Application.OpenForms while the handler is still running.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Adm = dravalio.schoolmaster.print_goyukgajung_adm.Form1;

namespace ssmain.Tests
{
    // 018: the coordinator's print window (교육과정 출력(담당)), its print groups run as their buttons and menus do.
    public class AdminPrintTests
    {
        /// <summary>
        /// Matches non-public instance members only, so Field, Run and the OnClick lookup find
        /// nothing that is public under these flags.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Reads a control the form keeps in a private field; a wrong name makes GetField return
        /// null and the call throw a NullReferenceException.
        /// </summary>
        static T Field<T>(Form f, string name) => (T)f.GetType().GetField(name, Own).GetValue(f);

        // A job ends by opening its document with the program set for .hwp, which this machine lacks.
        static void Run(Form f, string handler)
        {
            // Invoke runs the handler synchronously and wraps anything it throws in
            // TargetInvocationException; only a Win32Exception inside is swallowed, and any other
            // exception fails the test.
            try { f.GetType().GetMethod(handler, Own).Invoke(f, new object[] { f, EventArgs.Empty }); }
            catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { }
        }

        [Fact]
        public void CoordinatorsMainWindowOpensThePrintWindow()
        {
            TestData.NewFolder();
            // Set only if a tick finds the print window while the click is still running, because
            // the timer is stopped as soon as OnClick returns.
            Form opened = null;
            var t = new Timer { Interval = 300 };
            t.Tick += (s, e) => { var f = Application.OpenForms.OfType<Adm>().FirstOrDefault(); if (f != null) { opened = f; f.Close(); } };
            using (var main = (ssmain.Form_main)ssmain.Program.FormFor("ssmain_adm"))
            {
                Button b = main.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(x => x.Text == "교육과정 출력(담당)");
                t.Start();
                // PerformClick raises Click only when the button can be selected, which it cannot
                // on a main form that is never shown; invoking the protected OnClick raises Click
                // regardless.
                typeof(Control).GetMethod("OnClick", Own).Invoke(b, new object[] { EventArgs.Empty });
                t.Stop();
            }
            Assert.NotNull(opened);
            Assert.True(Directory.Exists("hwp"));
        }

        [Fact]
        public void SchoolCalendarPrintsVerticalAndHorizontalSheets()
        {
            TestData.NewFolder();
            WriterTests.SportsDay();
            using (var f = new Adm())
            {
                f.Show();
                // button18_Click runs twice on the same form, once with the default choice and
                // once with radioButton3 checked; the two runs are expected to leave a 세로 and a 가로
                // sheet, each listing ‣운동회.
                Run(f, "button18_Click");
                Field<RadioButton>(f, "radioButton3").Checked = true;
                Run(f, "button18_Click");
            }
            Assert.Contains("‣운동회", WriterTests.Cells(File.ReadAllText(Path.Combine("hwp", "학사일정표_세로.hwp"))));
            Assert.Contains("‣운동회", WriterTests.Cells(File.ReadAllText(Path.Combine("hwp", "학사일정표_가로.hwp"))));
        }

        [Fact]
        public void PrintSettingsAreSavedToTheIniAndReloaded()
        {
            TestData.NewFolder();
            var t = new Timer { Interval = 300 };
            // Polls every 300 ms while button1_Click runs; once the settings dialog is open, it
            // checks only the box captioned 주제어 표시, clears every other box in its flow panels and
            // accepts.
            t.Tick += (s, e) =>
            {
                var d = Application.OpenForms.OfType<dravalio.schoolmaster.hmake_hamsu.pop_set_update>().FirstOrDefault();
                if (d == null) return;
                foreach (CheckBox c in d.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<CheckBox>())) c.Checked = c.Text == "주제어 표시";
                d.AcceptButton.PerformClick();
            };
            using (var f = new Adm())
            {
                f.Show();
                t.Start();
                Run(f, "button1_Click");
                t.Stop();
            }
            // With only 주제어 표시 checked, printhml.ini must hold danjujae 1 and nusisu 0, which
            // shows that the dialog's choices reach the file.
            Assert.Equal("1", program::dravalio.schoolmaster.inicls.IniControl.getIni(".\\printhml.ini", "set", "danjujae"));
            Assert.Equal("0", program::dravalio.schoolmaster.inicls.IniControl.getIni(".\\printhml.ini", "set", "nusisu"));
        }

        static string[] Cells(string file) => WriterTests.Cells(File.ReadAllText(Path.Combine("hwp", file))).ToArray();

        [Fact]
        public void WeekdayHoursAndShortenedLessonsSheetsListEveryGrade()
        {
            TestData.NewFolder();
            WriterTests.Sql("sm_md.mdb", "insert into yuiltime (ayear, hakgi, y1, y2, y3, y4, y5, y6) values ('3', '1', '5', '6', '5', '6', '4', '0')");
            WriterTests.Sql("sm_md.mdb", "insert into yuiltime (ayear, hakgi, y1, y2, y3, y4, y5, y6) values ('3', '2', '5', '5', '5', '5', '5', '0')");
            WriterTests.Sql("sm_md.mdb", "insert into dan (mdno, md, chasi, y0, bd) select mdno, '4.15', '0,1,2,3', '3,5', '평가' from sm_md where amd = '4.15'");
            using (var f = new Adm())
            {
                f.Show();
                Run(f, "button21_Click");
                Run(f, "button8_Click");
            }
            var w = Cells("요일별 기준 수업시수.hwp");
            // Each weekday cell pairs the term 1 value with the term 2 value, and the last cell
            // sums both rows: 5+6+5+6+4 = 26 against 5×5 = 25.
            Assert.Equal(new[] { "3학년", "5 / 5", "6 / 5", "5 / 5", "6 / 5", "4 / 5", "26 / 25" }, w.Skip(Array.IndexOf(w, "3학년")).Take(7));
            var d = Cells("단축연장수업 운영계획-전학년.hwp");
            // The dan row's chasi lists four entries, 0 to 3, and the row is expected to show 4교시;
            // the sheet's last cell counts the one shortened day.
            Assert.Equal(new[] { "4.15(수)", "4교시", "○", "", "", "", "○", "", "○", "", "4", "평가" }, d.Skip(Array.IndexOf(d, "4.15(수)")).Take(12));
            Assert.Equal("1일", d.Last());
        }

        [Fact]
        public void CurriculumHourSheetOfAllGradesHasEachGradesPage()
        {
            TestData.NewFolder();
            using (var f = new Adm())
            {
                f.Show();
                Run(f, "button2_Click");
            }
            var c = Cells("교육과정_시수편제표.hwp").Where(x => x != "").ToArray();
            Assert.Equal(new[] { "1학년", "2학년", "3학년", "4학년", "5학년", "6학년" }, c.Where(x => x.Length == 3 && x.EndsWith("학년")));
            // The eight cells after 1학년 1학기 are six values, then their sum 112+64+32+48+96+42 =
            // 394, then 5.
            Assert.Equal(new[] { "112", "64", "32", "48", "96", "42", "394", "5" }, c.Skip(Array.IndexOf(c, "1학년 1학기") + 1).Take(8));
            // For each of the four row labels the last occurrence is found and the ninth filled
            // cell after it is read: 5~6학년 계 and 기준 시수 both give 2176, and 증감 and 비율 give ⋅.
            Assert.Equal(new[] { "2176", "2176", "⋅", "⋅" }, new[] { "5~6학년 계", "기준 시수", "증감", "비율" }.Select(h => c[Array.LastIndexOf(c, h) + 9]));
        }

        [Fact]
        public void EventPlanAndActivityHoursOfAllGradesListTheirRows()
        {
            TestData.NewFolder();
            WriterTests.Sql("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values (69, '5.8', '운동회', '6', '', '3,4', '0', '0', '1', '1', '0', '0', '금')");
            WriterTests.Sql("gsisup.mdb", "insert into changche_y3 (sno, dae_y1, dae_y2, y3) values (1, '자율활동', '적응활동', '10')");
            using (var f = new Adm())
            {
                f.Show();
                Run(f, "button19_Click");
                Run(f, "button38_Click");
            }
            var h = Cells("행사현황 - 전학년.hwp");
            Assert.Equal(new[] { "5", "5.8(금)", "운동회", "○", "", "", "", "○", "○", "", "", "", "", "전일" }, h.Skip(Array.IndexOf(h, "5.8(금)") - 1).Take(14));
            var c = Cells("창의적체험활동_영역별_시수계획.hwp");
            Assert.Equal(new[] { "자율활동", "적응활동", "0", "0", "10", "0", "0", "0", "1학년(0) 2학년(0) 3학년(10) 4학년(0) 5학년(0) 6학년(0)" }, c.Skip(Array.IndexOf(c, "6학년") + 1));
        }

        [Fact]
        public void WholeSchoolHoursSheetsOneToThreeGiveEachTermAndTheYear()
        {
            TestData.NewFolder();
            using (var f = new Adm())
            {
                f.Show();
                foreach (string b in new[] { "button16_Click", "button9_Click", "button25_Click" })
                {
                    Run(f, b);
                    var c = Cells("0학년_연간수업일수및시수책정표.hwp");
                    // t1 is the last 1학기 계 that comes before 연간 계, and t2 is the last 2학기 계
                    // anywhere in the document.
                    int y = Array.IndexOf(c, "연간 계"), t1 = Array.LastIndexOf(c, "1학기 계", y), t2 = Array.LastIndexOf(c, "2학기 계");
                    Assert.Contains("2026학년도 1학기 수업일수 및 시수 책정표", c);
                    int[] Row(int at) => c.Skip(at + 1).Take(6).Select(int.Parse).ToArray();
                    // Row reads the six numbers after a label; the annual row must equal the two
                    // term rows added column by column, and a sum above 150 keeps an all-zero
                    // sheet from passing.
                    Assert.Equal(Row(y), Row(t1).Zip(Row(t2), (a, d) => a + d));
                    Assert.True(Row(y).Sum() > 150);
                }
            }
        }

        [Fact]
        public void WholeSchoolHoursSheetOneSplitsEachTermsSchoolDaysAtItsVacation()
        {
            TestData.NewFolder();
            WriterTests.Sql("sm_md.mdb", "update sm_md_haksa set bcolor = '1' where amd in ('8.17', '8.18', '8.19', '8.20', '8.21')"); // a school week of term 1 after the summer vacation
            using (var f = new Adm())
            {
                f.Show();
                Run(f, "button16_Click");
            }
            var c = Cells("0학년_연간수업일수및시수책정표.hwp");
            int[] g3 = c.Skip(Array.IndexOf(c, "1학기 계") + 13).Take(3).Select(int.Parse).ToArray(); // grade 3: 방학 전, 방학 후, 계
            Assert.Equal(5, g3[1]);
            Assert.Equal(g3[2], g3[0] + g3[1]);
        }

        /// <summary>
        /// Thirteen placeholders: huno, date, name, subject, huchasi, huyear, y1 to y6 and yuil,
        /// while huha is fixed at '4'.
        /// </summary>
        static readonly string SubjectEvent = "insert into huhangsa (huno, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values (?, ?, ?, '4', ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

        [Fact]
        public void EventPlansTwoAndThreeListTheYearsEventsAndTheirLessonsByGrade()
        {
            TestData.NewFolder();
            WriterTests.Sql("sm_md.mdb", SubjectEvent, 20, "3.27", "과학관 견학", "과학", "0,1", "3,4", "0", "0", "1", "1", "0", "0", "금");
            WriterTests.Sql("sm_md.mdb", SubjectEvent, 150, "9.15", "학예회", "음악", "2", "4", "0", "0", "0", "1", "0", "0", "화");
            using (var f = new Adm())
            {
                f.Show();
                Run(f, "button26_Click");
                Run(f, "button27_Click");
            }
            var h2 = Cells("행사운영계획[2].hwp");
            Assert.Equal(new[] { "3", "3.27(금)", "과학관 견학", "", "", "", "", "", "", "", "", "", "", "", "", "과", "과" }, h2.Skip(Array.IndexOf(h2, "3.27(금)") - 1).Take(17));
            Assert.Contains("9.15(화)", h2);
            // Grade reads the 18 cells after the last heading of a grade; grade 3 expects 2 in
            // cell 4, and grade 4 expects 2, 1 and their sum 3 in cells 4, 7 and 17, matching 과학
            // in two periods plus 음악 in one.
            string[] Grade(string g) => h2.Skip(Array.LastIndexOf(h2, g) + 1).Take(18).ToArray();
            Assert.Equal("2", Grade("3학년")[4]);
            Assert.Equal(new[] { "2", "1", "3" }, new[] { Grade("4학년")[4], Grade("4학년")[7], Grade("4학년")[17] });
            var h3 = Cells("행사운영계획.hwp");
            Assert.Equal(new[] { "3", "3.27(금)", "과학관 견학", "3,4", "4", "", "", "○", "○", "", "", "1,2", "1" }, h3.Skip(Array.IndexOf(h3, "3.27(금)") - 1).Take(13));
            Assert.Contains("9.15(화)", h3);
            Assert.Contains("◈ 4학년: 과학(2), 음악(1), 합계(3)", h3);
        }
    }
}
