/*
 * Tests the annual timetable editor year_main.Form1 and its hours counter sisucom.sisu. Private
 * fields are read and private handlers invoked through reflection, and the .mdb files are read and
 * written through TestData. Each test builds a fresh folder and opens the form, which Open moves
 * to range 1. It then calls a handler, answers any modal window the handler opens through Answer,
 * and checks year_table rows by ano, the hours array and the form's controls. At range 1, cell
 * index i shows the row ano i + 1, as Change(f, 1) followed by Subj(2) shows.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using program::System.Data.OleDb;
using Xunit;

namespace ssmain.Tests
{
    // 035: the annual timetable, as the main window's 연간시간표 opens it on the shipped year (grade 3, class 1), with 021's hours table.
    public class YearMainTests
    {
        /// <summary>
        /// Covers both private and public instance members, so Get and Call find controls and
        /// handlers alike.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        static object Get(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);
        /// <summary>
        /// MethodInfo.Invoke wraps any exception thrown by the handler in a
        /// TargetInvocationException, which is why the print test catches that type.
        /// </summary>
        static object Call(object o, string name, params object[] a) => o.GetType().GetMethod(name, Any).Invoke(o, a);
        /// <summary>
        /// Calls an event handler with a null sender and empty arguments, as a button click would.
        /// </summary>
        static void Click(object o, string handler) => Call(o, handler, null, EventArgs.Empty);
        /// <summary>
        /// The year_table controls of the range shown; index 0 is the range's first period.
        /// </summary>
        static global::year_table.year_table[] Cells(Form f) => (global::year_table.year_table[])Get(f, "yearTables");
        // 021's table: semester-1 hours per subject of orid.ini [subjlong] 3 (국 … 창체), then the total.
        static int[] Hours1(Form f) => (int[])Get(Get(f, "sisu1"), "z1");

        /// <summary>
        /// Picks the call by a lowercase "select" prefix: queries return one scalar, and any other
        /// statement is executed.
        /// </summary>
        static object Db(string file, string sql, params object[] ps) => sql.StartsWith("select") ? TestData.Scalar(file, sql, ps) : TestData.Exec(file, sql, ps);
        static object Y(string sql, params object[] ps) => Db("year_table.mdb", sql, ps);
        /// <summary>
        /// ToString turns an empty subject into "", which the undo and close tests assert.
        /// </summary>
        static string Subj(int ano) => Y("select asubj from year_table where ano = ?", ano).ToString();
        static string Kind(int ano) => Y("select ailsu from year_table where ano = ?", ano).ToString();

        static void NewYear()
        {
            TestData.NewFolder();
            TestData.SixPeriods();
        }

        /// <summary>
        /// Showing the form and pumping events lets its load code run before any handler is called.
        /// </summary>
        static Form Open()
        {
            var f = new year_main.Form1();
            f.Show();
            Application.DoEvents();
            Click(f, "button1_Click"); // the window opens at today's range; the tests start at range 1
            return f;
        }

        // Runs act; each modal window it opens is handed to answer (once) and closed with the result answer gives.
        static void Answer(Action act, Func<Form, DialogResult> answer) => TestData.Answer(act, answer);
        static DialogResult Ok(Form m) => DialogResult.OK;

        /// <summary>
        /// Calls the form's subject-change handler as if the cell at that index had reported subj.
        /// </summary>
        static void Change(Form f, int cell, string subj) =>
            Call(f, "year_table1_changesub", Cells(f)[cell], subj);

        [Fact]
        public void ACellTakesASubjectTheHoursTableCountsItAndTheRangesMoveOverTheYear()
        {
            NewYear();
            using (Form f = Open())
            {
                // Range 1 and the last range read their dates from their buttons.
                Assert.Equal("3.2~4.25", ((Button)Get(f, "button1")).Text);
                Assert.Equal("2.1~2.27", ((Button)Get(f, "button7")).Text);
                // Choosing 사 for cell 1 writes ano 2 with asubj 사 and ailsu 5. It also counts one
                // hour in index 2 and one in the total at index 10.
                Change(f, 1, "사");
                Assert.Equal("사", Subj(2));
                Assert.Equal("5", Kind(2));
                Assert.Equal(1, Hours1(f)[2]);
                Assert.Equal(1, Hours1(f)[10]);
                // Moves to a later range; its first cell is then ano 961, dated 6.22.
                Click(f, "button3_Click");
                Assert.Equal(961, Cells(f)[0].Ano);
                Assert.Equal("6.22", Cells(f)[0].Month_date);
            }
        }

        // 적용 on a fresh folder with the calendar applied (a closure on Thursday 3.19): a subject added to the base timetable
        // lands on its period of every school day from one date to the other, not on the closure day or in the vacation.
        [Fact]
        public void TheBaseTimetableFillsTheEmptyPeriodsOfSchoolDaysOnly()
        {
            TestData.NewFolder();
            // A closure day on 3.19 with huha 3, the value its row shows after applying.
            Db("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, huyear, y1, y2, y3, y4, y5, y6) values (19, '3.19', '재량휴업일', '3', '1,2,3,4,5,6', '1', '1', '1', '1', '1', '1')");
            ApplyAllDataTests.Run(510);
            // Sets period d0 of the term-1 base timetable to 과.
            Y("update time_table set d0 = '과' where u1 = '1'");
            using (Form f = Open())
            {
                // Applies the base timetable between 3.2 and 7.31.
                Call(f, "userControl11_app", "3.2", "7.31");
                // Joins asubj and ailsu into one string. For example, "과1" means subject 과 on a
                // regular period, while "8" alone means an empty subject with kind 8.
                string At(string md, int p) => Y("select asubj || ailsu from year_table where adate = ? and achasi = ?", md, p.ToString()).ToString();
                Assert.Equal("과1", At("3.12", 0));
                Assert.Equal("8", At("3.12", 1));
                Assert.Equal("3", At("3.19", 0));
                Assert.Equal("9", At("7.23", 0));
                // Only 19 regular periods got 과, because the closure day and the vacation were
                // skipped.
                Assert.Equal(19, Convert.ToInt32(Y("select count(*) from year_table where asubj = '과' and ailsu = '1'")));
            }
        }

        [Fact]
        public void AnEventTakesItsPeriodsMovesWhenEditedAndLeavesWhenDeleted()
        {
            NewYear();
            using (Form f = Open())
            {
                // Selecting cell 10 (ano 11) makes the event dialog open on that cell's date, 3.3.
                Cells(f)[10].Selected = true;
                Answer(() => Click(f, "button_addhangsa_Click"), m =>
                {
                    var boxes = m.Controls.OfType<TextBox>().ToArray();
                    Assert.Equal("3.3", boxes[0].Text);
                    boxes[1].Text = "현장학습";
                    // The periods are entered as the list "1,2"; the asserts show they land on ano
                    // 11 and 12 of that day.
                    boxes[2].Text = "1,2";
                    m.Controls.OfType<ComboBox>().First().Text = "체";
                    return DialogResult.OK;
                });
                Assert.Equal("체4", Subj(11) + Kind(11));
                Assert.Equal("체4", Subj(12) + Kind(12));
                // Index 7 of the hours table counts the event's two periods of 체.
                Assert.Equal(2, Hours1(f)[7]);
                var list = (ListView)Get(f, "listView2");
                Assert.Equal("현장학습", list.Items[0].SubItems[1].Text);
                list.Items[0].Selected = true;
                Answer(() => Click(f, "행사수정ToolStripMenuItem_Click"), m =>
                {
                    // Moving the event to period 3 puts ano 11 back to kind 1 and gives ano 13 the
                    // event.
                    m.Controls.OfType<TextBox>().ToArray()[2].Text = "3";
                    return DialogResult.OK;
                });
                Assert.Equal("1", Kind(11));
                Assert.Equal("체4", Subj(13) + Kind(13));
                Click(f, "button1_Click");
                list.Items[0].Selected = true;
                // Jumping to the event's time selects only its cell, ano 13.
                Click(f, "행사시간바로가기ToolStripMenuItem_Click");
                Assert.Equal(new[] { 13 }, Cells(f).Where(c => c.Selected).Select(c => c.Ano));
                // Deleting removes the huhangsa row and the list entry, restores ano 13 to kind 1
                // and clears the 체 count.
                Click(f, "행사삭제ToolStripMenuItem_Click");
                Assert.Equal(0, Convert.ToInt32(Db("sm_md.mdb", "select count(*) from huhangsa")));
                Assert.Equal("1", Kind(13));
                Assert.Empty(list.Items);
                Assert.Equal(0, Hours1(f)[7]);
            }
        }

        [Fact]
        public void TheMonthMemoKeepsANoteForALessonOfTheMonth()
        {
            NewYear();
            using (Form f = Open())
            {
                Answer(() => Click(f, "button_memo_Click"), m =>
                {
                    // The memo window keeps its grid in a private field; row 0 is the month's
                    // first lesson date.
                    var grid = (DataGridView)Get(m, "grid");
                    Assert.Equal("3.2", grid.Rows[0].Cells[0].Value);
                    grid.Rows[0].Cells[4].Value = "준비물: 색연필";
                    // The note is written to binn before OK, under week 1 and tag 0, as the next
                    // assert reads.
                    Call(m, "save_mm");
                    return DialogResult.OK;
                });
                Assert.Equal("준비물: 색연필", Y("select nae from binn where weekt = '1' and tagn = '0'"));
                Assert.True((bool)Get(f, "time_changed"));
                // The first cell shows the saved note, and the editor records that it changed.
                Assert.Equal("준비물: 색연필", Cells(f)[0].Con_cha);
            }
        }

        [Fact]
        public void ShortenedDaysKeepOnlyTheirPeriods()
        {
            NewYear();
            // Fills every period of 3.3 (ano 11 to 16) with 국, so 6 hours count before the
            // shortening.
            Y("update year_table set asubj = '국' where adate = '3.3'");
            // A shortened day on 3.3 keeping only periods 0 to 3.
            Db("sm_md.mdb", "insert into dan (mdno, md, chasi, y0) values (3, '3.3', '0,1,2,3', '3456')");
            using (Form f = Open())
            {
                Assert.Equal(6, Hours1(f)[0]);
                Answer(() => Click(f, "button9_Click"), Ok);
                Assert.Equal("1", Kind(14));
                // Periods 4 and 5 (ano 15 and 16) become kind 7, ano 14 stays regular, and the 국
                // count drops from 6 to 4.
                Assert.Equal("7", Kind(15));
                Assert.Equal("7", Kind(16));
                Assert.Equal(4, Hours1(f)[0]);
                var list = (ListView)Get(f, "listView3");
                list.Items[0].Selected = true;
                Click(f, "ListView3_Click");
                // Clicking the shortened day selects its four kept cells, ano 11 to 14.
                Assert.Equal(new[] { 11, 12, 13, 14 }, Cells(f).Where(c => c.Selected).Select(c => c.Ano));
            }
        }

        [Fact]
        public void TheIntegratedSubjectsSplitIntoTheirThreeAndJoinAgain()
        {
            NewYear();
            // Sets grade 1 in usd.ini for this split.
            IniControl.setIni(".\\usd.ini", "login", "ayear", "1");
            Y("update year_table set asubj = '통' where ano in (1, 2, 3)");
            using (Form f = Open())
            {
                var box = (CheckBox)Get(f, "checkBox_tongbun");
                box.Checked = true;
                // Ticking the box and calling its click handler splits the three 통 cells into 바, 슬
                // and 즐. It writes tongbun = 1 to smm.ini and counts one hour each at indexes 2 to
                // 4.
                Click(f, "checkBox_tongbun_Click");
                Assert.Equal("바슬즐", Subj(1) + Subj(2) + Subj(3));
                Assert.Equal("1", IniControl.getIni(".\\smm.ini", "subjindo", "tongbun"));
                Assert.Equal(new[] { 1, 1, 1 }, Hours1(f).Skip(2).Take(3));
                box.Checked = false;
                // Unticking turns all three cells back into 통.
                Click(f, "checkBox_tongbun_Click");
                Assert.Equal("통통통", Subj(1) + Subj(2) + Subj(3));
            }
        }

        [Fact]
        public void TheVerticalViewShowsADayARow()
        {
            NewYear();
            Y("update year_table set asubj = '수' where ano = 12");
            using (Form f = Open())
            {
                string[] row = null;
                Answer(() => Click(f, "button8_Click"), m =>
                {
                    var lv = m.Controls.OfType<ListView>().First();
                    row = lv.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
                    return DialogResult.Cancel;
                });
                // The second row is 3.3: date, weekday, then periods. Period 0 is empty and period
                // 1 shows 수 from ano 12.
                Assert.Equal(new[] { "3.3", "화", "", "수" }, row.Take(4));
            }
        }

        [Fact]
        public void TheSameGradeViewShowsEachClassFromItsCopy()
        {
            NewYear();
            // The class-2 copy is read from temp2 as 3_02_year_table.mdb and differs from class 1
            // only in ano 1.
            Directory.CreateDirectory("temp2");
            Y("update year_table set asubj = '국' where ano = 1");
            File.Copy("year_table.mdb", Path.Combine("temp2", "3_02_year_table.mdb"));
            Db(Path.Combine("temp2", "3_02_year_table.mdb"), "update year_table set asubj = '수' where ano = 1");
            using (Form f = Open())
            {
                ListView lv = null;
                Answer(() => Click(f, "button_viewban_Click"), m =>
                {
                    // Keeps the first list view found across every window the handler opens.
                    lv = m.Controls.OfType<ListView>().FirstOrDefault() ?? lv;
                    return DialogResult.OK;
                });
                Assert.Equal(new[] { "날짜", "1반", "2반" }, lv.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "3.2", "국", "수" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
        }

        [Fact]
        public void AutoFitMovesLessonsToTheSubjectsBelowTheSchoolsHours()
        {
            NewYear();
            // Gives all regular periods below ano 1501 to 국, so every other subject starts below
            // its target.
            Y("update year_table set asubj = '국' where ailsu = '1' and ano < 1501");
            int[] want = { 298, 80, 40, 40, 30, 30, 30, 40, 30, 0 };
            // Writes term-1 targets per subject from want, and zero targets for term 2.
            foreach (string h in new[] { "1", "2" })
                for (int i = 0; i < want.Length; i++)
                    Db("gsisup.mdb", "insert into gsisup (gyear, ghakgi, gsisuin) values ('3', ?, ?)", h, h == "1" ? want[i] : 0);
            using (Form f = Open())
            {
                Answer(() => Click(f, "button_auto_Click"), Ok);
                // After the automatic fit each count equals its target, and the total is the sum,
                // 618.
                Assert.Equal(want.Concat(new[] { want.Sum() }), Hours1(f).Take(11));
                // 수 gets exactly its target of 80 periods.
                Assert.Equal(80, Convert.ToInt32(Y("select count(*) from year_table where asubj = '수'")));
            }
        }

        [Fact]
        public void SavedChangesStayWhenTheEditorCloses()
        {
            NewYear();
            Form f = Open();
            Change(f, 0, "국");
            // Saves before closing, so the OK answer to the closing prompt keeps the change.
            Click(f, "button12_Click");
            Answer(f.Close, Ok);
            Assert.Equal("국", Subj(1));
        }

        [Fact]
        public void ClosingWithoutSavingPutsTheYearBack()
        {
            NewYear();
            Form f = Open();
            Change(f, 0, "국");
            // Answering No discards the unsaved change, and the form is disposed.
            Answer(f.Close, m => DialogResult.No);
            Assert.True(f.IsDisposed);
            Assert.Equal("", Subj(1));
        }

        [Fact]
        public void UndoAndRedoStepThroughTheChangesEventsToo()
        {
            NewYear();
            using (Form f = Open())
            {
                Change(f, 0, "국");
                Answer(() => Click(f, "button_addhangsa_Click"), m =>
                {
                    var boxes = m.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = "3.3"; boxes[1].Text = "현장학습"; boxes[2].Text = "1";
                    m.Controls.OfType<ComboBox>().First().Text = "체";
                    return DialogResult.OK;
                });
                var list = (ListView)Get(f, "listView2");
                // The first undo reverts the latest change, the event: its periods, list entry and
                // huhangsa row go, while the cell keeps 국.
                Call(f, "pictureBox_undo_MouseUp", null, null);
                Assert.Equal("1", Kind(11));
                Assert.Empty(list.Items);
                Assert.Equal(0, Convert.ToInt32(Db("sm_md.mdb", "select count(*) from huhangsa")));
                Assert.Equal("국", Cells(f)[0].Label_text);
                // The second undo reverts the cell change and its hour. The two redos then reapply
                // both changes in their original order.
                Call(f, "pictureBox_undo_MouseUp", null, null);
                Assert.Equal("", Subj(1));
                Assert.Equal(0, Hours1(f)[0]);
                Call(f, "pictureBox_redo_MouseUp", null, null);
                Call(f, "pictureBox_redo_MouseUp", null, null);
                Assert.Equal("국", Subj(1));
                Assert.Equal("체4", Subj(11) + Kind(11));
                Assert.Single(list.Items);
                Assert.Equal(1, Hours1(f)[0]);
            }
        }

        [Fact]
        public void PrintWritesTheGradesYearTableOfTheChosenSubjectAndTheOptionWindowsRun()
        {
            NewYear();
            using (Form f = Open())
            {
                Change(f, 0, "사");
                Change(f, 1, "국");
                var seen = new List<string>();
                // Records each option window's type name and chooses 사, so only that subject is
                // printed.
                try { Answer(() => Click(f, "button10_Click"), m => { seen.Add(m.GetType().Name); ((ComboBox)Get(m, "subj")).SelectedItem = "사"; return DialogResult.OK; }); }
                catch (TargetInvocationException e) when (e.InnerException is System.ComponentModel.Win32Exception) { } // no program opens .hwp here; the file is written before
                Assert.Equal(new[] { "pop_print" }, seen);
                // The .hwp file is written before the handler tries to open it.
                var c = WriterTests.Cells(File.ReadAllText(Path.Combine("hwp", "3학년_반_연간시간표.hwp")));
                Assert.Equal("2026학년도 1학기 3학년 1반 연간 시간표", c[1]);
                // Seven cells after the week-1 heading is Monday's row. Period 1 shows 사 and
                // period 2 stays empty because 국 is not the chosen subject.
                Assert.Equal(new[] { "1", "사", "", "", "", "", "2", "" }, c.Skip(c.IndexOf("1주 (3.1~3.7)") + 7).Take(8)); // Monday 1교시; 국 (2교시) left out
            }
            // Ee_ayear reads back what was set, and Ee_nn starts as "".
            using (var p = new year_main.pop_dongprint())
            {
                p.Ee_ayear = "5";
                Assert.Equal("5", p.Ee_ayear);
                Assert.Equal("", p.Ee_nn);
            }
        }
            [Fact]
        public void TheClassTimetableGoesUpToTheSpecialistsAndTheirChangesComeBack()
        {
            NewYear();
            // Starts the local web server that the upload and download go through; it is stopped
            // in finally.
            var server = TestData.Serve();
            try
            {
                using (Form f = Open())
                {
                    Change(f, 0, "국");
                    Answer(() => Click(f, "시간표올리기ToolStripMenuItem_Click"), Ok);
                    // The upload wrote the class's 3_1_year_table.mdb somewhere under web, and it
                    // holds the change.
                    string up = Directory.GetFiles("web", "3_1_year_table.mdb", SearchOption.AllDirectories).Single();
                    Assert.Equal("국", Db(up, "select asubj from year_table where ano = 1"));
                    File.Copy(up, "3_1_jundam_year_table.mdb");
                    // A copy edited as the specialists' file gives ano 2 the subject 음 and is
                    // uploaded to gong/time/.
                    Db("3_1_jundam_year_table.mdb", "update year_table set asubj = '음' where ano = 2");
                    Assert.True(new dravalio.web_hamsu.Form1().up_file("gong/time/", new List<string> { "3_1_jundam_year_table.mdb" }, "", ""));
                    Answer(() => Click(f, "시간표내려받기ToolStripMenuItem_Click"), Ok);
                    // Downloading brings 음 into ano 2 while keeping 국 in ano 1, and index 5 counts
                    // it.
                    Assert.Equal("국음", Subj(1) + Subj(2));
                    Assert.Equal(1, Hours1(f)[5]);
                }
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void ActivityHoursCountOnceInTheTotal()
        {
            NewYear();
            Y("update year_table set asubj = '창' where ano = 1");
            // Index 9 counts 창 and 자 together. ano 1502 shows up in z4 and not in z1.
            Y("update year_table set asubj = '자' where ano in (2, 1502)");
            var s = new sisucom.sisu();
            Assert.Equal(2, ((int[])Get(s, "z1"))[9]);
            Assert.Equal(2, ((int[])Get(s, "z1"))[10]);
            Assert.Equal(1, ((int[])Get(s, "z4"))[10]);
            // The z7 total of 3 matches the z1 total of 2 plus the z4 total of 1.
            Assert.Equal(3, ((int[])Get(s, "z7"))[10]);
        }

        // 기준 시수 saved with OK shows the saved target and reloads the counts; the year row follows them.
        [Fact]
        public void TheTargetDialogsOkShowsTheSavedTargetAndRecomputesTheYearRow()
        {
            NewYear();
            var s = new sisucom.sisu();
            Y("update year_table set asubj = '국' where ano = 1");
            Answer(() => Click(s, "button1_Click"), m =>
            {
                // Sets the first subject's target to 5 and presses the dialog's first button
                // before OK.
                m.Controls.OfType<DataGridView>().First().Rows[0].Cells[1].Value = "5";
                m.Controls.OfType<Button>().First().PerformClick();
                return DialogResult.OK;
            });
            // z2 shows the saved target, while z1 and z7 are recounted to 1 from the single 국 row.
            Assert.Equal(5, ((int[])Get(s, "z2"))[0]);
            Assert.Equal(1, ((int[])Get(s, "z1"))[0]);
            Assert.Equal(1, ((int[])Get(s, "z7"))[0]);
        }
    }
}
