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
        // Opens the main window's weekly screen on a base timetable and week 42 of term 2, runs body, and closes the window once the
        // screen's notice download (its own thread, started on each load of a week) has ended, so it never lands on a closed window.
        static void Run(Action<W> body)
        {
            TestData.NewFolder();
            Ui.Exec("year_table.mdb", "update time_table set a0 = '국', a1 = '수'");
            TestData.SixPeriods();
            using (Form main = new ssmain.Form_main(false))
            {
                main.Show();
                Application.DoEvents();
                var w = main.Controls.OfType<W>().Single();
                Ui.ChooseWeek(w, "2학기", 42);
                try { body(w); }
                finally
                {
                    var t = Ui.Get<System.Threading.Thread>(w, "webthread");
                    for (int i = 0; i < 250 && t != null && t.IsAlive; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                }
            }
        }

        // Grid cell (day*10 + period) gets subject item, as the cell menu does.
        static void Put(W w, int cell, string item)
        {
            Ui.Set(w, "click_tag", cell.ToString());
            Ui.Click(w, item);
        }

        static string Week(W w) => Ui.Get<int>(w, "CurrentWeekNumber").ToString();

        // The cell at row r, column c of the written document's table, and its text.
        static XElement At(string file, int r, int c) =>
            XDocument.Load(Path.Combine("hwp", file)).Descendants("CELL").First(e => (int)e.Attribute("RowAddr") == r && (int)e.Attribute("ColAddr") == c);
        static string Cell(string file, int r, int c) =>
            string.Join("\n", At(file, r, c).Element("PARALIST").Elements("P").Select(p => string.Concat(p.Descendants("CHAR").Select(ch => ch.Value))));
        static string[] Docs() => Directory.GetFiles("hwp", "주간학습안내_*.hwp");

        static string Export(W w)
        {
            try { Ui.Call(w, "button3_Click", null, EventArgs.Empty); }
            catch (TargetInvocationException ex) when (ex.InnerException is System.ComponentModel.Win32Exception) { } // no program opens .hwp here
            return Path.GetFileName(Docs().Single());
        }

        [Fact]
        public void WeekExportHoldsTheWeeksLessons()
        {
            Run(w =>
            {
                Put(w, 0, "국어ToolStripMenuItem");
                Put(w, 12, "수학ToolStripMenuItem");
                string f = Export(w);
                Assert.StartsWith("주간학습안내_3학년_1반_", f);
                // Row 3 is the morning row; from row 4 each period has a subject, a lesson and a page row, a column a day.
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Contains(Ui.Scalar("sj2.mdb", "select ssub from 국 where sgno = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]).ToString(), Cell(f, 5, 1));
                Assert.Equal("수학", Cell(f, 10, 2));
            });
        }

        // Days off fill their column through all periods; a cell's note (binn) fills a slot without a lesson; the table is as long as the longest day.
        [Fact]
        public void DayOffAndNotesTakeTheirCells()
        {
            Run(w =>
            {
                string week = Week(w), thu = Ui.Scalar("year_table.mdb", "select adate from year_table where aweekt = ? and aday = '목'", week).ToString();
                Ui.Exec("year_table.mdb", "update year_table set ailsu = '0' where adate = ?", thu);
                Ui.Exec("sm_md.mdb", "insert into huhangsa (shmd, nayoung) values (?, ?)", thu, "개교기념일");
                Ui.Exec("year_table.mdb", "update binn set nae = ? where weekt = ? and tagn = '41'", "현장체험학습", week);
                Put(w, 24, "과학ToolStripMenuItem");
                string f = Export(w);
                Assert.Equal("과학", Cell(f, 16, 3));
                Assert.Equal("현장체험학습", Cell(f, 8, 5));
                Assert.Equal("개교기념일", Cell(f, 4, 4).Replace("\n", ""));
                Assert.Equal("15", At(f, 4, 4).Attribute("RowSpan").Value);
                Assert.Equal("준비물", Cell(f, 19, 0));
            });
        }

        // A slot whose subject has no lesson of the plan on it (the plan used up) keeps its column: its subject, no lesson text.
        [Fact]
        public void SlotWithoutALessonExportsItsSubjectOnly()
        {
            Run(w =>
            {
                Ui.Exec("year_table.mdb", "update year_table set asubj = '국' where anow = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]);
                Put(w, 12, "수학ToolStripMenuItem");
                string f = null;
                Ui.CloseAll(() => f = Export(w));
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Equal("", Cell(f, 5, 1));
                Assert.Equal("수학", Cell(f, 10, 2));
            });
        }

        // After such a slot, the day's next lesson keeps its own pages.
        [Fact]
        public void LessonAfterASlotWithoutALessonKeepsItsPages()
        {
            Run(w =>
            {
                Ui.Exec("year_table.mdb", "update year_table set asubj = '국' where anow = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]);
                Put(w, 1, "수학ToolStripMenuItem");
                Ui.Exec("sj2.mdb", "update 수 set sgs = '10', sgt = '12' where sgno = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[1]);
                string f = null;
                Ui.CloseAll(() => f = Export(w));
                Assert.Equal("수학", Cell(f, 7, 1));
                Assert.Equal("10(12)쪽", Cell(f, 9, 1));
            });
        }

        // 전체 주 변환: the ticked weeks of the term, one document each, each with its own week's lessons.
        [Fact]
        public void ManyWeeksExportOneDocumentAWeek()
        {
            Run(w =>
            {
                Put(w, 0, "국어ToolStripMenuItem");
                Ui.Dialogs(f =>
                {
                    if (f is dravalio.schoolmaster.hmake_week.pop_manyweek)
                    {
                        var list = PrintTests.All(f).OfType<CheckedListBox>().Single();
                        list.SetItemChecked(list.CheckedIndices[0] - 1, true);
                        PrintTests.Press(f, "변환");
                    }
                    else f.Close();
                }, () => Ui.Call(w, "button47_Click", null, EventArgs.Empty));
                string[] d = Docs().Select(Path.GetFileName).ToArray();
                Assert.Equal(2, d.Length);
                Assert.Equal(new[] { "", "국어" }, d.Select(x => Cell(x, 4, 1)).OrderBy(x => x));
            });
        }

        // 전체 학급 변환 is for registered users only: an individual user (usd.ini jiyuk 개인) is told so and nothing is written.
        [Fact]
        public void AllClassesExportIsRefusedUnregistered()
        {
            Run(w =>
            {
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "login", "jiyuk", "개인");
                string said = "";
                Ui.Dialogs(f => { said += string.Concat(PrintTests.All(f).Select(c => c.Text)); f.Close(); },
                    () => Ui.Call(w, "button46_Click", null, EventArgs.Empty));
                Assert.Contains("정식 사용자", said);
                Assert.Empty(Docs());
            });
        }

        // 전체 학급 변환: class 2 of the grade saved its week to the cloud (its backup b_2_a, by 002's upload as that class);
        // with both classes ticked, each class's document holds its own week.
        [Fact]
        public void AllClassesExportHoldsEachClassesWeek()
        {
            Run(w =>
            {
                WebServer s = SchoolScheduleTests.Serve();
                try
                {
                    dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "login", "aban", "2");
                    Put(w, 0, "과학ToolStripMenuItem");
                    Ui.Scalar("sj1.mdb", "select count(*) from 국"); // a class's sj1.mdb, as every class has one
                    new dravalio.schoolmaster.arrange_ending.Form1(1, "demo_1").copy_userdir();
                    new dravalio.schoolmaster.db_out_in.Form1(1).auto_backupdb_cloud(false);
                    dravalio.schoolmaster.inicls.IniControl.setIni(".\\usd.ini", "login", "aban", "1");
                    Put(w, 0, "국어ToolStripMenuItem");
                    Ui.Dialogs(f => { if (f is dravalio.schoolmaster.week_allprint.Form1) PrintTests.Press(f, "변환"); else f.Close(); },
                        () => Ui.Call(w, "button46_Click", null, EventArgs.Empty));
                }
                finally { s.Stop(); }
                string[] d = Docs().Select(Path.GetFileName).OrderBy(x => x).ToArray();
                Assert.Equal(2, d.Length);
                Assert.StartsWith("주간학습안내_3학년_2반_", d[1]);
                Assert.Equal(new[] { "국어", "과학" }, d.Select(x => Cell(x, 4, 1)));
            });
        }

        // 주간학습(줄) tab → 한글로 변환 (data/prt_db2/weektable2j): after the morning row a row per lesson with its unit
        // and lesson text, the day merged down its rows.
        [Fact]
        public void ListExportHoldsTheWeeksRows()
        {
            Run(w =>
            {
                Put(w, 0, "국어ToolStripMenuItem");
                Put(w, 1, "수학ToolStripMenuItem");
                Ui.Get<TabControl>(w, "tabControl1").SelectedIndex = 1;
                string f = Export(w);
                Assert.Contains("(월)", Cell(f, 3, 0));
                Assert.Equal("4", At(f, 3, 0).Attribute("RowSpan").Value);
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Equal(Ui.Scalar("sj2.mdb", "select ssub from 국 where sgno = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]).ToString(), Cell(f, 4, 3));
                Assert.Equal("수학", Cell(f, 5, 1));
            });
        }

        // With 단원·차시 unticked the list export is made from data/prt_db2/weektable2jn: no unit column.
        [Fact]
        public void ListExportWithoutUnitsHoldsTheWeeksRows()
        {
            Run(w =>
            {
                Put(w, 0, "국어ToolStripMenuItem");
                Ui.Get<CheckBox>(w, "checkBox5").Checked = false;
                Ui.Get<TabControl>(w, "tabControl1").SelectedIndex = 1;
                string f = Export(w);
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Equal(Ui.Scalar("sj2.mdb", "select ssub from 국 where sgno = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]).ToString(), Cell(f, 4, 2));
            });
        }

        // With 준비물 unticked the list export is made from data/prt_db2/weektable2 (no supplies column); with 단원·차시
        // also unticked from weektable2n, whose rows (022's hml_maker_weektable2n) each take their own row address.
        [Fact]
        public void ListExportWithoutSuppliesHoldsTheWeeksRows()
        {
            Run(w =>
            {
                Put(w, 0, "국어ToolStripMenuItem");
                Put(w, 10, "수학ToolStripMenuItem");
                Ui.Get<CheckBox>(w, "checkBox2").Checked = false;
                Ui.Get<TabControl>(w, "tabControl1").SelectedIndex = 1;
                string f = Export(w), ssub = Ui.Scalar("sj2.mdb", "select ssub from 국 where sgno = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]).ToString();
                Assert.Equal("6", At(f, 2, 0).Parent.Parent.Attribute("ColCount").Value);
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Equal(ssub, Cell(f, 4, 3));
                File.Delete(Path.Combine("hwp", f));
                Ui.Get<CheckBox>(w, "checkBox5").Checked = false;
                f = Export(w);
                Assert.Equal("5", At(f, 2, 0).Parent.Parent.Attribute("ColCount").Value);
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Equal(ssub, Cell(f, 4, 2));
                Assert.Equal("수학", Cell(f, 8, 1));
            });
        }

        // In the list export a slot without a lesson of the plan keeps its row, and the day's later lessons keep their own hours.
        [Fact]
        public void ListExportKeepsTheDayOfASlotWithoutALesson()
        {
            Run(w =>
            {
                Ui.Exec("year_table.mdb", "update year_table set asubj = '국' where anow = ?", Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[0]);
                Put(w, 1, "수학ToolStripMenuItem");
                Ui.Get<TabControl>(w, "tabControl1").SelectedIndex = 1;
                string f = null;
                Ui.CloseAll(() => f = Export(w));
                string sgno = Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[1];
                Assert.Equal("국어", Cell(f, 4, 1));
                Assert.Equal("", Cell(f, 4, 4)); // no hours of its own
                Assert.Equal("수학", Cell(f, 5, 1));
                Assert.Equal(Ui.Scalar("sj2.mdb", "select ssub from 수 where sgno = ?", sgno).ToString(), Cell(f, 5, 3));
                Assert.Equal(Ui.Scalar("sj2.mdb", "select scs from 수 where sgno = ?", sgno) + "/" + Ui.Scalar("sj2.mdb", "select sct from 수 where sgno = ?", sgno), Cell(f, 5, 4));
            });
        }

        // 028: the usable width of the home-letter cell (#$g3) of the weekly guide document hdb\weektable1.
        [Fact]
        public void HomeLetterCellWidthIsReadFromTheWeeklyDocument()
        {
            TestData.NewFolder();
            using (var h = new dravalio.schoolmaster.sul_makemunjae.Form_gajungtong_hwp())
                Assert.Equal(45000 - 283 - 283, h.get_gajung_cell_weidth(1));
        }
    }
}
