/*
 * Drives the teacher's curriculum print window from start to finish. Each test seeds data into a
 * fresh test folder, and Print then opens the window, calls one private click handler by
 * reflection and answers its dialogs from a polling timer. The test then parses the HML file the
 * handler wrote and checks its cells. Print, Press and All are internal and are also used by the
 * print-method test. Every index found with IndexOf, and every Skip/Take count, assumes that empty
 * cells have already been dropped, so the written table's layout fixes each position used here.
 */
extern alias program;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;
using P = dravalio.schoolmaster.print_goyukgajung;

namespace ssmain.Tests
{
    // 017: the teacher's 교육과정 출력 window (print_goyukgajung.dll); one job of each of its groups, written as HML into hwp\ by 022.
    public class PrintTests
    {
        // Opens the window as the program does, clicks a button (its handler), answers its dialogs with answer (before: data to lay first, set: the window's choices), returns the cells of hwp\<file>.
        internal static string[] Print(string handler, string file, Action<Form> answer = null, Action before = null, Action<P.Form1> set = null)
        {
            // The folder is made fresh first, so that whatever before writes lands in this test's
            // copies of the databases and settings.
            TestData.NewFolder();
            before?.Invoke();
            // A WinForms timer ticks on the UI thread, and it keeps ticking inside the message
            // loop of a modal dialog that the handler opens. That is how the dialogs get answered
            // while Invoke is still blocked, with a check every 200 ms.
            var t = new Timer { Interval = 200 };
            P.Form1 form = null;
            t.Tick += (s, e) => {
                // The open forms are copied with ToList because an answer may close or open forms
                // and so change Application.OpenForms mid-loop. The window itself and the document
                // window are skipped, and without an answer any other visible form is simply
                // closed. The timer is stopped while an answer runs, so a tick cannot take up the
                // same dialog again during it.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f != form && f.Visible && !(f is dravalio.schoolmaster.simple_hy.Form1)) { t.Stop(); if (answer != null) answer(f); else f.Close(); t.Start(); }   // the document window is the caller's to read and close
            };
            using (form = new P.Form1())
            {
                // The timer is started before Show and before the handler runs, so any dialog
                // shown during either one is answered.
                t.Start();
                form.Show();
                // set runs after Show, so the window's Load has already filled its controls and
                // the choices made here are the ones the handler reads.
                set?.Invoke(form);
                var m = typeof(P.Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
                // The handler's second parameter decides the event arguments. Mouse handlers get a
                // single left click at (3,3), and all the others get EventArgs.Empty.
                object arg = m.GetParameters()[1].ParameterType == typeof(MouseEventArgs) ? new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0) : EventArgs.Empty;
                // Reflection wraps whatever the handler throws in a TargetInvocationException.
                // Only a Win32Exception inside it is swallowed, and any other failure propagates
                // and fails the test.
                try { m.Invoke(form, new[] { form, arg }); }
                catch (TargetInvocationException ex) when (ex.InnerException is Win32Exception) { } // no program opens .hwp here; the file is written before
                // The timer is stopped once the handler returns, so it cannot close forms opened
                // later by other tests in the same process.
                t.Stop();
            }
            // The HML file is read as text and the inner text of each CHAR element becomes one
            // cell, with empty ones left out. For example, <CHAR>3
            // 월</CHAR><CHAR></CHAR><CHAR>1(일)</CHAR> gives ["3 월", "1(일)"].
            return Regex.Matches(File.ReadAllText(Path.Combine("hwp", file)), "<CHAR>([^<]*)</CHAR>").Cast<Match>().Select(m => m.Groups[1].Value).Where(c => c != "").ToArray();
        }
        /// <summary>
        /// Clicks the first button anywhere in the form's control tree whose text matches exactly.
        /// First throws when there is none, so a renamed button fails the test at once.
        /// </summary>
        internal static void Press(Form f, string text) => All(f).OfType<Button>().First(b => b.Text == text).PerformClick();
        /// <summary>
        /// Walks the control tree depth-first, yielding each control before its children, at any
        /// depth.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void SchoolCalendarListsTheYearsDaysWithTheirWeekdays()
        {
            var c = Print("button18_Click", "학사일정표_세로.hwp");
            Assert.Contains(c, x => x.StartsWith("2026학년도"));
            // The cells are located from the month head. The six cells that start six places after
            // "3 월" are expected to be day 1 with its weekday.
            int m = Array.IndexOf(c, "3 월");
            Assert.Equal(new[] { "1(일)", "1(수)", "1(금)", "1(월)", "1(수)", "1(토)" }, c.Skip(m + 6).Take(6));
        }

        [Fact]
        public void WeekdayHoursSheetTotalsEachWeeksDays()
        {
            // SixPeriods seeds a timetable before the window opens. Without it the weekly counts
            // would have no periods to add up.
            var c = Print("button48_Click", "요일별 시수 책정표_3학년_1반.hwp", before: TestData.SixPeriods);
            int w = Array.IndexOf(c, "1주");
            // The seven numbers after "1주" are six day counts and then the week's total. For
            // example, 6,6,6,6,6,0 gives 30, and the test checks that total against the sum.
            var row = c.Skip(w + 1).Take(7).Select(int.Parse).ToArray();
            Assert.Equal(row.Take(6).Sum(), row[6]);
            Assert.True(row[6] > 0);
        }

        [Fact]
        public void ClassTimetableHeadsTheTermsSheetWithYearGradeAndClass()
        {
            var c = Print("button41_Click", "1학기_학급시간표.hwp");
            Assert.Equal("2026학년도 1학기 3학년 1반 시간표", c[0]);
            Assert.Equal(new[] { "1교시", "2교시", "3교시", "4교시", "5교시", "6교시" }, c.Where(x => x.EndsWith("교시")));
        }

        [Fact]
        public void MonthlySchoolDaysAddUpToTheYearsTotal()
        {
            var c = Print("button20_Click", "월별 수업일수_시수 통계표.hwp");
            // The search starts at cell 2, so a "수업일수" among the first two cells (the title area)
            // is not taken as the row head. The cell just before the match must be the grade.
            int r = Array.IndexOf(c, "수업일수", 2);
            // The row holds thirteen numbers: twelve monthly school-day counts, then their sum,
            // which is the year's 200.
            var days = c.Skip(r + 1).Take(13).Select(int.Parse).ToArray();
            Assert.Equal("3학년", c[r - 1]);
            Assert.Equal(days.Take(12).Sum(), days[12]);
            Assert.Equal(200, days[12]);
        }

        [Fact]
        public void MainSchoolDatesGiveTheTermsSchoolDaysAndTheirYearTotal()
        {
            var c = Print("button28_Click", "주요학사일정표.hwp");
            // V returns the cell right after a label, because each value in this sheet follows its
            // label cell.
            string V(string k) => c[Array.IndexOf(c, k) + 1];
            Assert.Equal("3.2(월)", V("개학일"));
            Assert.Equal(int.Parse(V("연간 수업일수")), int.Parse(V("1학기 수업일수")) + int.Parse(V("2학기 수업일수")));
            Assert.Equal("200", V("연간 수업일수"));
        }

        [Fact]
        public void HoursSheetYearRowIsTheTwoTermRowsAdded()
        {
            var c = Print("button15_Click", "3학년_연간수업일수및시수책정표.hwp");
            // Row reads the twelve numbers after the first occurrence of a head at or after
            // position from.
            int[] Row(string head, int from = 0) => c.Skip(Array.IndexOf(c, head, from) + 1).Take(12).Select(int.Parse).ToArray();
            // "1학기 계" is searched from the position of "2학기 계" onward. The first term's total used
            // here is therefore the one that comes after the second term's row in the written
            // sheet.
            int t2 = Array.IndexOf(c, "2학기 계");
            int[] first = Row("1학기 계", t2), second = Row("2학기 계"), year = Row("연간 계");
            Assert.Equal(year, first.Zip(second, (a, b) => a + b));
            Assert.Equal(200, year[6]);
            // The numbers at indexes 0-5 add up to the one at index 6. In the year row that one is
            // the calendar's 200 days.
            Assert.Equal(year.Take(6).Sum(), year[6]);
        }

        [Fact]
        public void ActivityHoursSheetSumsEachAreasActivities()
        {
            // before seeds three activity rows for grade 3 into gsisup.mdb.
            var c = Print("button45_Click", "창의적체험활동_영역별_시수계획-3학년.hwp", null, () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb"))
                {
                    con.Open();
                    foreach (var r in new[] { new object[] { 1, "자율⋅자치활동", "학급회의", "20" }, new object[] { 2, "자율⋅자치활동", "학교행사", "14" }, new object[] { 3, "동아리활동", "독서반", "30" } })
                    {
                        var cmd = new OleDbCommand("insert into changche_y3 (sno, sno2, dae_y1, dae_y2, y3) values (?, ?, ?, ?, ?)", con);
                        // The row's number r[0] fills both sno and sno2, and the area, activity
                        // and hours follow.
                        foreach (var v in new[] { r[0], r[0], r[1], r[2], r[3] }) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            Assert.Contains("학급회의", c);
            // Each area's total is the sum of its rows. 자율⋅자치활동 gets 20+14=34, 동아리활동 gets 30, and
            // 진로활동 has no rows, so it gets 0.
            Assert.Equal("▪ 자율⋅자치활동(34) ▪ 동아리활동(30) ▪ 진로활동(0)", c.Last());
        }

        [Fact]
        public void ProgressTableCountsEachWeeksLessonsAndTheTermsTotal()
        {
            // Any dialog is answered with 확 인, and the seeded 국 lessons become the only ones.
            var c = Print("button31_Click", "3학년_1반_전과목진도표.hwp", f => Press(f, "확 인"), () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb"))
                {
                    con.Open();
                    new OleDbCommand("delete from 국", con).ExecuteNonQuery(); // the shipped lessons out of the way
                    for (int i = 1; i <= 5; i++)
                    {
                        var cmd = new OleDbCommand("insert into 국 (sno2, sno, sdan, aweekt) values (?, ?, ?, ?)", con);
                        // Lessons 1-3 belong to the first unit with aweekt "1", and lessons 4-5 to
                        // the second unit with "2".
                        foreach (var v in new object[] { i, i, i <= 3 ? "1. 시를 즐겨요" : "2. 문단의 짜임", i <= 3 ? "1" : "2" }) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            int r1 = Array.FindIndex(c, x => x.StartsWith("1. 시를 즐겨요"));
            // Each unit's cell is followed by its lesson count: 3 for the first unit and 2 for the
            // second.
            Assert.Equal(new[] { "1. 시를 즐겨요", "3" }, c.Skip(r1).Take(2));
            int r2 = Array.FindIndex(c, x => x.StartsWith("2. 문단의 짜임"));
            Assert.Equal(new[] { "2. 문단의 짜임", "2" }, c.Skip(r2).Take(2));
            // The cell after "계" is the term total, 3+2=5.
            Assert.Equal("5", c[Array.IndexOf(c, "계") + 1]);
        }

        [Fact]
        public void ChangcheSearchListsTheLessonsWhoseUnitHoldsTheWord()
        {
            // The three units go into the 창 table. Only two of them contain the search word.
            var c = Print("button6_Click", "한글변환파일.hwp", null, () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb"))
                {
                    con.Open();
                    string[] units = { "독서 토론", "학급 회의", "독서 감상문" };
                    for (int i = 0; i < 3; i++)
                    {
                        var cmd = new OleDbCommand("insert into 창 (sno2, sno, sdan, ssub, scs, sct) values (?, ?, ?, ?, ?, ?)", con);
                        foreach (var v in new object[] { i + 1, i + 1, units[i], "활동 " + (i + 1), (i + 1).ToString(), "3" }) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            }, f => ((ComboBox)typeof(P.Form1).GetField("comboBox_changjujae", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "독서");
            // Only units that contain 독서 are listed, in order: 독서 토론 and 독서 감상문. 학급 회의 is left
            // out.
            Assert.Equal(new[] { "독서 토론", "독서 감상문" }, c.Where(x => x.StartsWith("독서 ")));
            Assert.Contains("1/2", c);
            Assert.Contains("2/2", c);
            // The matches are numbered 1/2 and 2/2, and the summary gives the word with its count
            // of 2.
            Assert.Contains("주제별 차시 독서(2)", c);
        }

        [Fact]
        public void ShortenedLessonsPlanListsTheGradesDaysWithTheirPeriods()
        {
            var c = Print("button8_Click", "단축연장수업 운영계획-3학년.hwp", null, () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb"))
                {
                    con.Open();
                    // The dan rows have to carry the mdno of the day they belong to. That number
                    // is looked up in sm_md by the day's text.
                    var q = new OleDbCommand("select mdno from sm_md where amd = ?", con);
                    q.Parameters.AddWithValue("?", "4.15");
                    object day = q.ExecuteScalar();
                    // Both rows are for the same day, with different periods and notes.
                    foreach (var r in new[] { new object[] { day, "4.15", "0,1,2,3", "3,4", "평가" }, new object[] { day, "4.15", "0,1", "5,6", "" } })
                    {
                        var cmd = new OleDbCommand("insert into dan (mdno, md, chasi, y0, bd) values (?, ?, ?, ?, ?)", con);
                        foreach (var v in r) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            int r0 = Array.IndexOf(c, "4.15(수)");
            // The row for the day starts with its date and weekday, then the period, the mark, the
            // value and the note of the first seeded row.
            Assert.Equal(new[] { "4.15(수)", "4교시", "○", "4", "평가" }, c.Skip(r0).Take(5));
            // The two rows share one day, so the closing cell counts 1일.
            Assert.Equal("1일", c.Last());
        }

        [Fact]
        public void SuppliesListTheChosenSubjectsLessonsThatNeedSomething()
        {
            var c = Print("button47_Click_1", "교과 학습 준비물.hwp", f =>
            {
                // The first subject in the dialog's list is ticked before 확 인.
                All(f).OfType<CheckedListBox>().First().SetItemChecked(0, true);
                Press(f, "확 인");
            }, () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb"))
                {
                    con.Open();
                    new OleDbCommand("delete from 국", con).ExecuteNonQuery(); // the shipped lessons out of the way
                    // The second lesson gets an empty supply, and the asserts below expect it to
                    // be left out of the list.
                    string[] jun = { "색연필", "", "국어사전" };
                    for (int i = 0; i < 3; i++)
                    {
                        var cmd = new OleDbCommand("insert into 국 (sno2, sno, sdan, ssub, sjun) values (?, ?, ?, ?, ?)", con);
                        foreach (var v in new object[] { i + 1, i + 1, "1. 시를 즐겨요", "차시 " + (i + 1), jun[i] }) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            // After the unit head, only lessons 1 and 3 appear, each followed by its supply.
            Assert.Equal(new[] { "차시 1", "색연필", "차시 3", "국어사전" }, c.SkipWhile(x => x != "1. 시를 즐겨요").Where(x => x.StartsWith("차시") || x.EndsWith("필") || x.EndsWith("사전")));
            Assert.DoesNotContain("차시 2", c);
        }

        [Fact]
        public void RestructuredLessonsAreListedAndCountedByUnit()
        {
            // The dialog is answered with 출 력 instead of 확 인.
            var c = Print("button35_Click", "차시별재구성 지도계획_1학기.hwp", f => Press(f, "출 력"), () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb"))
                {
                    con.Open();
                    new OleDbCommand("delete from 국", con).ExecuteNonQuery(); // the shipped lessons out of the way
                    // The second lesson gets no note, so only lessons 1 and 3 count as
                    // restructured.
                    string[] note = { "재구성: 순서 바꿈", "", "재구성: 통합" };
                    for (int i = 0; i < 3; i++)
                    {
                        var cmd = new OleDbCommand("insert into 국 (sno2, sno, sdan, ssub, scs, sct, stjun) values (?, ?, ?, ?, ?, ?, ?)", con);
                        foreach (var v in new object[] { i + 1, i + 1, "1. 시를 즐겨요", "차시 " + (i + 1), (i + 1).ToString(), "3", note[i] }) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            Assert.Equal(new[] { "차시 1", "차시 3" }, c.Where(x => x.StartsWith("차시 ") && x != "차시 주제"));
            // "3/3" is the third lesson's scs over sct, so it is listed as lesson 3 of 3 in its
            // unit.
            Assert.Contains("3/3", c);
            // The closing line counts the unit's two noted lessons.
            Assert.Equal("▣ 재구성 적용 차시: 1. 시를 즐겨요(2)", c.Last());
        }

        [Fact]
        public void ThemePlanCountsEachThemesLessonsBySubjectAndTerm()
        {
            var c = Print("button9_Click_1", "범교과주제별 운영계획_3학년_1반.hwp", f => Press(f, "확 인"), () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb"))
                {
                    con.Open();
                    // 국 is tagged "인성 교육" and 수 "인성교육, 진로 교육". The expected "인성 교육(2)" counts both
                    // spellings as one theme.
                    foreach (var r in new[] { new object[] { "국", "1. 시를 즐겨요", "인성 교육" }, new object[] { "수", "1. 덧셈", "인성교육, 진로 교육" } })
                    {
                        // Each subject's table is emptied first, so its single inserted lesson is
                        // the only one counted.
                        new OleDbCommand("delete from " + r[0], con).ExecuteNonQuery();
                        var cmd = new OleDbCommand("insert into " + r[0] + " (sno2, sno, sdan, ssub, sp_t) values (1, 1, ?, ?, ?)", con);
                        foreach (var v in new[] { r[1], "차시 1", r[2] }) cmd.Parameters.AddWithValue("?", v);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            int i = Array.IndexOf(c, "인성 교육(2)");
            Assert.Equal(new[] { "2", "0" }, c.Skip(i + 2).Take(2));
            Assert.Contains("진로 교육(1)", c);
            // The total is 3: two lessons under the first theme plus one under 진로 교육.
            Assert.Equal("계: 3시간", c.Last());
        }

        [Fact]
        public void DisclosurePlanGivesEachAssessmentItsCriteriaAndCountsThem()
        {
            var c = Print("toolStripMenuItem1_Click", "2026학년도 한빛초 1학기 3학년 국어과 교수학습 및 평가계획.hwp", f =>
            {
                var l = All(f).OfType<CheckedListBox>().First();
                // Only 국어 is left ticked, and every other subject is unticked.
                for (int i = 0; i < l.Items.Count; i++) l.SetItemChecked(i, l.Items[i].ToString() == "국어");
                Press(f, "확 인");
            }, () =>
            {
                using (var con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb"))
                {
                    con.Open();
                    new OleDbCommand("delete from 국어", con).ExecuteNonQuery();
                    foreach (var r in new[] { new object[] { 1, "3", "2", "시 낭송하기", "운율을 살려 읽음", "끝까지 읽음", "도움 받아 읽음" }, new object[] { 2, "4", "1", "문단 쓰기", "A", "B", "C" } })
                    {
                        // ahak is fixed at '1'. The row's seven values fill prim through d33, and
                        // the extra parameter below repeats asigim as aweekt.
                        var cmd = new OleDbCommand("insert into 국어 (prim, asigim, asigiw, anae, d31, d32, d33, ahak, aweekt) values (?, ?, ?, ?, ?, ?, ?, '1', ?)", con);
                        foreach (var v in r) cmd.Parameters.AddWithValue("?", v);
                        cmd.Parameters.AddWithValue("?", r[1]);
                        cmd.ExecuteNonQuery();
                    }
                }
            });
            Assert.Contains("2026학년도 1학기 3학년 국어과 교수·학습 및 평가 계획", c);
            int i1 = Array.IndexOf(c, "3월 2주");
            // The row is found by its month and week, "3월 2주", built from asigim 3 and asigiw 2.
            Assert.Equal(new[] { "시 낭송하기", "잘함", "운율을 살려 읽음", "보통", "끝까지 읽음", "노력요함", "도움 받아 읽음" }, c.Skip(i1 + 1).Take(7)); // the levels of suh.ini [suhang] pgijun
            // The assessment in month 4, week 1 comes after the one in month 3.
            Assert.True(Array.IndexOf(c, "4월 1주") > i1);
            // The closing line counts the two seeded assessments.
            Assert.Equal("1학기 국어 평가 횟수: 2회", c.Last());
        }

        [Fact]
        public void YearPlanGivesEachCheckedSubjectItsOwnTableWithTheTermsHours()
        {
            // The dialog is answered with 예.
            var c = Print("button23_Click", "교과-창체-연간지도계획_3학년_1반_1학기.hwp", f => Press(f, "예"));
            // The first cell is skipped so that the document title is not taken as a subject
            // heading.
            var titles = c.Skip(1).Where(x => x.EndsWith(" 연간 지도 계획")).Select(x => x.Replace(" 연간 지도 계획", "")).ToArray();
            Assert.Equal(new[] { "국어", "사회", "도덕", "수학", "과학", "체육", "음악", "미술", "영어", "창체" }, titles);
            Assert.Equal(9, c.Count(x => x == "1학기 0시간")); // no base timetable yet, so no lesson falls on a day
            Assert.Equal("1학기 0시간 [ 자:0, 동:0, 진:0 ]", c.Last()); // 창체 gives its areas' hours (grade 3: three areas)
        }

        [Fact]
        public void RunningHoursSheetHasARowForEverySchoolWeekOfBothTerms()
        {
            var c = Print("button17_Click", "교과및창체시수누계표_3학년_1반.hwp");
            // The week cells are the ones shaped like M.D~M.D.
            var weeks = c.Where(x => Regex.IsMatch(x, @"^\d+\.\d+~\d+\.\d+$")).ToList();
            Assert.Equal(41, weeks.Count); // 21 school weeks in term 1, 20 in term 2 of the 2026 calendar
            Assert.Equal("3.1~3.7", weeks[0]);
            // The word 실시 appears once for each term, and 연간 실시 only once.
            Assert.Equal(2, c.Count(x => x == "실시"));
            Assert.Single(c.Where(x => x == "연간 실시"));
        }

        [Fact]
        public void CurriculumHourSheetAddsTheBandsTermsAndComparesThemWithTheStandardHours()
        {
            var c = Print("button2_Click", "3학년_교육과정_시수편제표.hwp");
            Assert.Equal("2026학년도 한빛초등학교 3학년 교육과정 편제표", c[0]);
            // The twelve cells after the first term's head are the hours of ten columns, their sum
            // 493, and one more value.
            Assert.Equal(new[] { "102", "51", "17", "68", "51", "51", "34", "34", "34", "51", "493", "9" }, c.Skip(Array.IndexOf(c, "3학년 1학기") + 1).Take(12));
            // The grade total is twice the first term in every column. For example, 102 becomes
            // 204, and 493 becomes 986.
            Assert.Equal(new[] { "204", "102", "34", "136", "102", "102", "68", "68", "68", "102", "986" }, c.Skip(Array.IndexOf(c, "3학년 계") + 1).Take(11));
            // The band total covers both grades of the band. Its last cell, 1972, is twice the
            // grade-3 total of 986.
            Assert.Equal(new[] { "408", "272", "272", "204", "204", "272", "136", "204", "1972" }, c.Skip(Array.IndexOf(c, "3~4학년 계") + 1).Take(9));
            Assert.Equal(Enumerable.Repeat("⋅", 9), c.Skip(Array.IndexOf(c, "비율") + 1).Take(9)); // planned as the standard: no ratio
        }
    }
}
