/*
 * Drives the weekly screen through reflection and checks its effects in the databases and ini
 * files. Ui reaches private fields, properties and handlers, and answers modal dialogs from a
 * timer while a body runs. Each test calls Open, which makes a fresh data folder, writes a base
 * timetable, shows the main window, finds its single weekly control and picks week 42 of 2학기. The
 * test then sets fields such as click_tag, calls handlers or menu items, and queries
 * year_table.mdb, sj2.mdb or suh_s.mdb. The data writes in Open have to come after NewFolder and
 * before the window is made.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;
using W = weekmain_com.weekmain_com;

namespace ssmain.Tests
{
    // Reflection and database helpers for the parts' forms, and modal dialogs answered by a timer.
    static class Ui
    {
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Unlike TestData.Call, no (null, EventArgs.Empty) is filled in: the overload is matched
        /// by parameter count, so handlers must be given both arguments, as the tests do with null,
        /// null.
        /// </summary>
        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethods(F).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        public static T Get<T>(object o, string name)
        {
            // The walk goes up through the base types because a private member declared on a base
            // class is not returned when looking it up on the derived type. At each level a field
            // wins over a property.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, F);
                if (f != null) return (T)f.GetValue(o);
                var p = t.GetProperty(name, F);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(name);
        }
        /// <summary>
        /// Only the object's own type is searched, so the field must be visible there; there is no
        /// walk up to base classes.
        /// </summary>
        public static void Set(object o, string name, object v) => o.GetType().GetField(name, F).SetValue(o, v);
        public static void Click(object o, string item) => Get<ToolStripItem>(o, item).PerformClick();

        // The weekly screen (032) opens on today's week; a test picks its own as a user does: the term, then the week ("42주 (12.13~12.19)").
        public static void ChooseWeek(object w, string term, int week)
        {
            Get<ComboBox>(w, "comboBox2").SelectedItem = term;
            var weeks = Get<ComboBox>(w, "comboBox1");
            // The trailing space keeps week 4 from matching "42주 (…)". When no week matches,
            // FindIndex gives -1 and the selection is cleared.
            weeks.SelectedIndex = weeks.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(week + "주 "));
            // DoEvents lets the selection handlers reload the chosen week before the test reads
            // it.
            Application.DoEvents();
        }

        // Each modal form that opens while body runs is handed to answer (which closes it), outside the timer's tick.
        public static void Dialogs(Action<Form> answer, Action body)
        {
            // Forms already open before body runs are counted as seen, so only windows that body
            // opens are answered.
            var seen = Application.OpenForms.Cast<Form>().ToList();
            // This is a Windows Forms timer, so it ticks on the UI thread while the modal loop
            // that body enters keeps pumping messages.
            var t = new Timer { Interval = 150 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && f.Visible && !seen.Contains(f)) { seen.Add(f); f.BeginInvoke(answer, f); }
            };
            t.Start();
            try { body(); } finally { t.Dispose(); }
        }
        public static void CloseAll(Action body) => Dialogs(f => f.Close(), body);

        public static object Scalar(string db, string sql, params object[] args) => TestData.Scalar(db, sql, args);
        public static void Exec(string db, string sql, params object[] args) => TestData.Exec(db, sql, args);
    }

    // 032 (with 034): the weekly screen as the main window hosts it, on the shipped year plan of grade 3.
    public class WeekMainTests
    {
        // A base timetable (Mondays' first two periods) and Monday's first period of the shown week as 국, then the main window,
        // its weekly screen on week 42 of term 2 (a school week of the shipped year, not its last).
        static W Open(out Form main, bool fresh = true)
        {
            // fresh false keeps the current folder, for a test that has already written its data
            // there.
            if (fresh) TestData.NewFolder();
            Ui.Exec("year_table.mdb", "update time_table set a0 = '국', a1 = '수'");
            main = new ssmain.Form_main(false);
            main.Show();
            Application.DoEvents();
            // Single throws unless the main window hosts exactly one weekly control.
            var w = main.Controls.OfType<W>().Single();
            Ui.ChooseWeek(w, "2학기", 42);
            return w;
        }

        static string Week(W w) => Ui.Get<int>(w, "CurrentWeekNumber").ToString();
        /// <summary>
        /// arranow holds one key per cell; the tests use it as year_table's anow and as the 국
        /// table's sgno.
        /// </summary>
        static string Slot(W w, int cell) => Ui.Get<System.Collections.Generic.List<string>>(w, "arranow")[cell];

        // Data of another school year (inis.ini ayear) opens on 3.2, term 1's first week, and the window it leaves in smm.ini opens again.
        [Fact]
        public void AnotherYearsDataOpensOnTheFirstWeekOfTerm1AndStartsAgain()
        {
            TestData.NewFolder();
            // ayear is set to 2000, a year other than the shipped data's, so the screen should
            // open on term 1's first week.
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\inis.ini", "ayear", "ayear", "2000");
            Ui.Exec("year_table.mdb", "update time_table set a0 = '국', a1 = '수'");
            // The second pass opens a new main window on what the first pass left in smm.ini, and
            // it must still land on term 1, week 1.
            for (int start = 0; start < 2; start++)
                using (var main = new ssmain.Form_main(false))
                {
                    main.Show();
                    Application.DoEvents();
                    var w = main.Controls.OfType<W>().Single();
                    Assert.Equal("1학기", Ui.Get<ComboBox>(w, "comboBox2").SelectedItem);
                    Assert.StartsWith("1주 ", Ui.Get<ComboBox>(w, "comboBox1").SelectedItem.ToString());
                }
        }

        [Fact]
        public void NextWeekShowsThatWeeksHomeLetter()
        {
            var w = Open(out Form main);
            using (main)
            {
                int week = int.Parse(Week(w));
                // The next week's letter is written before moving, so the screen has to read it
                // from the database when it loads that week.
                Ui.Exec("year_table.mdb", "update gajungtongsin set naeyoung = ? where aweekt = ? and hakgi = ?", "다음 주 소풍", week + 1, Ui.Call(w, "get_hakgi"));
                // pictureBox2_MouseUp moves the screen forward one week.
                Ui.Call(w, "pictureBox2_MouseUp", null, null);
                Assert.Equal((week + 1).ToString(), Week(w));
                Assert.Equal("다음 주 소풍", Ui.Get<TextBox>(w, "textBox_gajung1").Text);
            }
        }

        [Fact]
        public void TypedMaterialsAreStoredForTheirDay()
        {
            var w = Open(out Form main);
            using (main)
            {
                var box = Ui.Get<TextBox>(w, "textBox_jj2");
                box.Text = "색연필";
                Ui.Set(w, "junbimul_change_undo", true);
                // The Validated handler is called directly with textBox_jj2 as sender; the stored
                // row is the one with yuil '1' in the shown week.
                Ui.Call(w, "textBox_jj1_Validated", box, EventArgs.Empty);
                Assert.Equal("색연필", Ui.Scalar("year_table.mdb", "select naeyoung from junbimul where aweekt = ? and yuil = '1'", int.Parse(Week(w))));
            }
        }

        [Fact]
        public void SchoolNoticeIsAddedToTheHomeLetter()
        {
            var w = Open(out Form main);
            using (main)
            {
                Ui.Get<TextBox>(w, "textBox_gajung1").Text = "숙제 확인";
                Ui.Get<TextBox>(w, "textBox_gajung1a").Text = "금요일 단축수업";
                Ui.Call(w, "button6_Click", Ui.Get<Button>(w, "button6"), EventArgs.Empty);
                // The two text boxes are stored as one value joined by \r\n.
                Assert.Equal("숙제 확인\r\n금요일 단축수업", Ui.Scalar("year_table.mdb", "select naeyoung from gajungtongsin where aweekt = ? and hakgi = ?", int.Parse(Week(w)), Ui.Call(w, "get_hakgi")));
            }
        }

        [Fact]
        public void ChosenSubjectIsStoredInTheSlot()
        {
            var w = Open(out Form main);
            using (main)
            {
                // click_tag picks the cell that the menu item acts on, here cell 2.
                Ui.Set(w, "click_tag", "2");
                Ui.Click(w, "과학ToolStripMenuItem");
                Assert.Equal("과", Ui.Scalar("year_table.mdb", "select asubj from year_table where anow = ?", Slot(w, 2)));
                // Picking a subject also changes the slot's ailsu from the value it had to "5".
                Assert.Equal("5", Ui.Scalar("year_table.mdb", "select ailsu from year_table where anow = ?", Slot(w, 2)));
            }
        }

        [Fact]
        public void SaveCopiesTheDatabasesToTheUserFolder()
        {
            var w = Open(out Form main);
            using (main)
            {
                Ui.Call(w, "button44_Click", null, EventArgs.Empty);
                Assert.True(File.Exists(Path.Combine("demo_1", "year_table.mdb")));
                Assert.Contains("gydbchanged=1", File.ReadAllText("setschool.ini"));
            }
        }

        [Fact]
        public void UndoTakesBackTheSubjectAndRedoPutsItAgain()
        {
            var w = Open(out Form main);
            using (main)
            {
                Ui.Set(w, "click_tag", "3");
                Ui.Click(w, "음악ToolStripMenuItem");
                // After the undo, the slot's asubj is an empty string, not null.
                Ui.Call(w, "label_undo_MouseUp", null, null);
                Assert.Equal("", Ui.Scalar("year_table.mdb", "select asubj from year_table where anow = ?", Slot(w, 3)));
                Ui.Call(w, "label_redo_MouseUp", null, null);
                Assert.Equal("음", Ui.Scalar("year_table.mdb", "select asubj from year_table where anow = ?", Slot(w, 3)));
            }
        }

        // A lesson slot without a subject shows its cell's note (binn); the month memo (year_table_memo) deletes the row of a
        // note it clears, and the week still loads, the slot empty.
        [Fact]
        public void WeekWithAClearedSlotNoteLoads()
        {
            var w = Open(out Form main);
            using (main)
            {
                int week = int.Parse(Week(w));
                // The week after the shown one loses its binn rows with tagn '0', then the screen
                // moves to it and must still load its home letter.
                TestData.SixPeriods();
                Ui.Exec("year_table.mdb", "update gajungtongsin set naeyoung = ? where aweekt = ? and hakgi = ?", "다음 주 소풍", week + 1, Ui.Call(w, "get_hakgi"));
                Ui.Exec("year_table.mdb", "delete from binn where weekt = ? and tagn = '0'", (week + 1).ToString());
                Ui.Call(w, "pictureBox2_MouseUp", null, null);
                Assert.Equal((week + 1).ToString(), Week(w));
                Assert.Equal("다음 주 소풍", Ui.Get<TextBox>(w, "textBox_gajung1").Text);
            }
        }

        [Fact]
        public void ViewOptionIsKeptInSmmIni()
        {
            var w = Open(out Form main);
            using (main)
            {
                var cb = Ui.Get<CheckBox>(w, "checkBox1");
                // The check box's own handler writes the new state straight into smm.ini, with no
                // save step in between.
                cb.Checked = !cb.Checked;
                Assert.Contains("check1=" + (cb.Checked ? "1" : "0"), File.ReadAllText("smm.ini"));
            }
        }

        [Fact]
        public void HoursTableCountsTheLessonsOfTheWeek()
        {
            var w = Open(out Form main);
            using (main)
            {
                var sisu = Ui.Get<weeksisu_com.weeksisu_comcs>(w, "weeksisu_comcs1");
                // Cells 1 and 12 both get 국어, so the weekly count for 국어 and the total both read
                // "2".
                int i = Array.IndexOf(sisu.Sa, "국어");
                Ui.Set(w, "click_tag", "1");
                Ui.Click(w, "국어ToolStripMenuItem");
                Ui.Set(w, "click_tag", "12");
                Ui.Click(w, "국어ToolStripMenuItem");
                Assert.Equal("2", sisu.Ab[i]);
                Assert.Equal("2", sisu.Tt2);
            }
        }

        // The school's planned hours, set with the annual timetable's 기준 시수 (021's hours table, as 035 hosts it), are the hours table's planned row for the shown semester.
        [Fact]
        public void PlannedHoursSetInTheYearTableAreTheHoursTablesPlannedRow()
        {
            TestData.NewFolder();
            using (var y = new year_main.Form1())
            {
                y.Show();
                Application.DoEvents();
                Ui.Dialogs(f =>
                {
                    var g = f.Controls.OfType<DataGridView>().Single();
                    // Row 0 gets 102 hours in column 1 and 96 in column 2, the two semesters'
                    // planned hours that the assertion below checks.
                    g.Rows[0].Cells[1].Value = "102";
                    g.Rows[0].Cells[2].Value = "96";
                    f.Controls.OfType<Button>().Single().PerformClick();
                }, () => Ui.Get<Button>(Ui.Get<object>(y, "sisu1"), "button1").PerformClick());
            }
            // fresh false keeps the hours that the year window just saved in this folder.
            var w = Open(out Form main, false);
            using (main)
            {
                var sisu = Ui.Get<weeksisu_com.weeksisu_comcs>(w, "weeksisu_comcs1");
                // Which value is expected depends on the shown semester: 102 for term 1, otherwise
                // 96.
                Assert.Equal((string)Ui.Call(w, "get_hakgi") == "1" ? "102" : "96", sisu.Aa[Array.IndexOf(sisu.Sa, "국어")]);
            }
        }

        [Fact]
        public void PrintFormSettingsAreKeptInWeektableIni()
        {
            var w = Open(out Form main);
            using (main)
                Ui.Dialogs(f => { f.Controls.OfType<TextBox>().First().Text = "주간학습안내ロ1"; f.AcceptButton.PerformClick(); },
                    () => Ui.Call(w, "button43_Click", null, EventArgs.Empty));
            Assert.Contains("weekset=주간학습안내ロ1", File.ReadAllText("weektable.ini"));
        }

        [Fact]
        public void LessonMovedToThePreviousPeriodShiftsTheSubjectsLessons()
        {
            var w = Open(out Form main);
            using (main)
            {
                // Three 국 lessons with empty sgno are inserted, so the assignments below fill
                // their slot keys in order.
                for (int i = 1; i <= 3; i++) Ui.Exec("sj2.mdb", "insert into 국 (sno, sgno, sdan, ssub, sgs, sgt) values (?, '', '1. 시', ?, '1', '1')", i, "차시" + i);
                // Cells 0, 1 and 10 get 국어, which places 차시1 in cell 0, as the next assertion
                // checks.
                foreach (string tag in new[] { "0", "1", "10" }) { Ui.Set(w, "click_tag", tag); Ui.Click(w, "국어ToolStripMenuItem"); }
                Assert.Equal(Slot(w, 0), Ui.Scalar("sj2.mdb", "select sgno from 국 where ssub = '차시1'").ToString());
                Ui.Set(w, "click_tag", "0");
                Ui.Set(w, "click_sub1", "국");
                // CloseAll closes whatever dialogs the move opens, without answering them.
                Ui.CloseAll(() => Ui.Click(w, "한차시뒤로ToolStripMenuItem"));
                Assert.Equal(Slot(w, 1), Ui.Scalar("sj2.mdb", "select sgno from 국 where ssub = '차시1'").ToString());
                Assert.Equal("차시3", Ui.Get<System.Collections.Generic.List<string>>(w, "arr_naeyoung")[0]);
            }
        }

        [Fact]
        public void LessonMergedWithTheNextBecomesOneLesson()
        {
            var w = Open(out Form main);
            // The lesson renumbering after the merge (001) reads its settings and databases beside the program (Application.StartupPath), the run folder when it runs.
            Ui.Scalar("sm_md.mdb", "select count(*) from hangsasubj");
            var beside = new[] { "smm.ini", "orid.ini", "usd.ini", "sm_md.mdb", "year_table.mdb" }.Select(n => Path.Combine(Application.StartupPath, n)).ToList();
            using (main)
                try
                {
                    // The copies overwrite whatever is already beside the program, and the finally
                    // block deletes them even if the merge throws.
                    foreach (string b in beside) File.Copy(Path.GetFileName(b), b, true);
                    for (int i = 1; i <= 3; i++) Ui.Exec("sj2.mdb", "insert into 국 (sno, sno2, sgno, sdan, ssub, sgs, sgt) values (?, ?, '', '1. 시', ?, '1', '1')", i, i, "차시" + i);
                    foreach (string tag in new[] { "0", "1", "10" }) { Ui.Set(w, "click_tag", tag); Ui.Click(w, "국어ToolStripMenuItem"); }
                    Ui.Set(w, "click_tag", "0");
                    Ui.Set(w, "click_sub1", "국");
                    // Only the merge window is confirmed; any other dialog it opens is closed.
                    Ui.Dialogs(d => { if (d is dravalio.schoolmaster.edjindo2_form.pop_makeone) PrintTests.Press(d, "확 인"); else d.Close(); }, () => Ui.Click(w, "다음차시와합치기감축ToolStripMenuItem"));
                }
                finally { foreach (string b in beside) File.Delete(b); }
            // The merged lesson keeps sno 1 and joins both titles with ", ".
            Assert.Equal("차시1, 차시2", Ui.Scalar("sj2.mdb", "select ssub from 국 where sno = 1"));
            // After the merge 차시3 moves up into cell 1.
            Assert.Equal(Slot(w, 1), Ui.Scalar("sj2.mdb", "select sgno from 국 where ssub = '차시3'").ToString());
        }

        [Fact]
        public void AssessmentWeekIsStoredWithItsItem()
        {
            var w = Open(out Form main);
            using (main)
                Ui.Dialogs(f =>
                {
                    var grid = f.Controls.OfType<DataGridView>().Single();
                    // Column 4 of the first row whose column 2 starts with "5." gets week 43; the
                    // database check reads the row with prim 3 in the 국어 table.
                    grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[2].Value.ToString().StartsWith("5.")).Cells[4].Value = "43";
                    f.Controls.OfType<Button>().Single().PerformClick();
                }, () => Ui.Call(w, "button45_Click", null, EventArgs.Empty));
            Assert.Equal("43", Ui.Scalar("suh_s.mdb", "select aweekt from 국어 where prim = 3"));
        }
    }
}
