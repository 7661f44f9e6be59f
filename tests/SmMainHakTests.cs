/*
 * Drives the calendar base editor from the sm_main_hak program through its own handlers, then
 * checks the rows in sm_md.mdb and the class-day counts on its labels. Each test calls
 * TestData.NewFolder and opens the form, and most first mark 5.6 as a closure day through the day
 * cell's context menu. Handlers are invoked by reflection with the form as sender. The modal
 * dialogs they raise are answered by the Dialogs helper imported from SmMainTests.
 */
extern alias program;
using System;
using System.Linq;
using System.Windows.Forms;
using program::System.Data.OleDb;
using Xunit;
using static ssmain.Tests.SmMainTests;

namespace ssmain.Tests
{
    // 024: the calendar base editor, started as the program sm_main_hak.dll (and from the main window's 학사일정).
    public class SmMainHakTests
    {
        /// <summary>
        /// Builds the editor through Program.FormFor and shows it; DoEvents lets the messages
        /// queued by showing run before a test reads any control.
        /// </summary>
        static Form Open()
        {
            Form f = ssmain.Program.FormFor("sm_main_hak");
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Opens the editor and clicks the 재량휴업일 지정 item on the day cell md, so the test starts
        /// with one closure row for that date.
        /// </summary>
        static Form WithClosure(string md)
        {
            Form f = Open();
            CellMenu(Cell(f, md), "재량휴업일 지정");
            return f;
        }

        /// <summary>
        /// Invokes the named handler with the form itself as sender and empty event args; Call
        /// matches on name and argument count only.
        /// </summary>
        static void Click(object f, string item) { Call(f, item, f, EventArgs.Empty); }
        static long Count(string sql) { return Convert.ToInt64(Scalar("sm_md.mdb", sql)); }

        [Fact]
        public void TheEditorOpensWithTheBaseDatesAndClassDayCounts()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                Assert.IsType<sm_main_hak.Form_haksa>(f);
                // These are the base counts before any change: 103 first-semester class days, 200
                // in total, and 3.2 as the start label. Later tests measure against them.
                Assert.Equal("103", Get<Label>(f, "label_1ilsu3").Text);
                Assert.Equal("200", Get<Label>(f, "label_tilsu3").Text);
                Assert.Equal("3.2", Get<Label>(f, "label_si").Text);
            }
        }

        [Fact]
        public void AClosureDaySetThroughADayCellIsListedAndCounted()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                // The closure shows as bcolor '3' in the base day table and as one row in
                // listView1, and it drops the first-semester count by one, from 103 to 102.
                Assert.Equal("3", Scalar("sm_md.mdb", "select bcolor from sm_md_haksa where amd = '5.6'"));
                Assert.Equal(1, Get<ListView>(f, "listView1").Items.Count);
                Assert.Equal("102", Get<Label>(f, "label_1ilsu3").Text);
            }
        }

        [Fact]
        public void EditingAClosureDayRenamesIt()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                Get<ListView>(f, "listView1").Items[0].Selected = true;
                // Only the Form_huupil dialog is filled: its first TextBox gets the new name and 확
                // 인 is pressed. Any other dialog is confirmed by Dialogs.
                using (new Dialogs(d =>
                {
                    if (!(d is sm_main_hak.Form_huupil)) return false;
                    d.Controls.OfType<TextBox>().First().Text = "개교기념일";
                    ((Button)Find(d, "확 인")).PerformClick();
                    return true;
                })) Click(f, "수정ToolStripMenuItem_Click");
                Assert.Equal("개교기념일", Scalar("sm_md.mdb", "select nayoung from huhangsa where shmd = '5.6' and huha = '3'"));
                Assert.Equal("개교기념일", Get<ListView>(f, "listView1").Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void DeletingAClosureDayGivesTheClassDayBack()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                Get<ListView>(f, "listView1").Items[0].Selected = true;
                // A null action makes Dialogs confirm the delete prompt with Yes or OK.
                using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem_Click");
                Assert.Equal(0L, Count("select count(*) from huhangsa where huha = '3'"));
                Assert.Equal("1", Scalar("sm_md.mdb", "select bcolor from sm_md_haksa where amd = '5.6'"));
                // Removing the closure sets bcolor for 5.6 back to '1' and restores the
                // first-semester count from 102 to 103.
                Assert.Equal("103", Get<Label>(f, "label_1ilsu3").Text);
            }
        }

        [Fact]
        public void DeletingTheSummerVacationStartMakesItsDaysClassDays()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                // The private hakdel field is written to 2 through reflection before the delete.
                // The asserts then expect no abase '2' row in basesmmd and an empty label_sst.
                f.GetType().GetField("hakdel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(f, 2);
                using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem3_Click");
                Assert.Equal(0L, Count("select count(*) from basesmmd where abase = '2'"));
                Assert.Equal("", Get<Label>(f, "label_sst").Text);
                Assert.Equal("1", Scalar("sm_md.mdb", "select bcolor from sm_md_haksa where amd = '7.30'"));
                // Day 7.30 becomes a class day again: bcolor is '1', the cell's Ilsu is 1, and the
                // second-semester count reads 97.
                Assert.Equal(1, Cell(f, "7.30").Ilsu);
                Assert.Equal("97", Get<Label>(f, "label_2ilsu3").Text);
            }
        }

        [Fact]
        public void WithoutAClosingDayADeletedClosureDayIsAClassDayAgain()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                // MouseEnter on label_jong is raised before its delete menu item is used; after
                // that no abase '7' row may remain in basesmmd.
                Call(f, "label_jong_MouseEnter", f, EventArgs.Empty);
                using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem5_Click");
                Assert.Equal(0L, Count("select count(*) from basesmmd where abase = '7'"));
                Get<ListView>(f, "listView1").Items[0].Selected = true;
                using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem_Click");
                Assert.Equal("1", Scalar("sm_md.mdb", "select bcolor from sm_md_haksa where amd = '5.6'"));
            }
        }

        [Fact]
        public void WeekdayBaseHoursAreStoredFromTheEditor()
        {
            TestData.NewFolder();
            using (var f = Open())
            {
                using (new Dialogs(d =>
                {
                    // Only the weekday-hours dialog is filled: the five cells of its grid's first
                    // row are set to 5 and 저 장 is pressed, which should store y5 for hakgi '1'.
                    if (!(d is dravalio.schoolmaster.sisucan_form.Form1)) return false;
                    var g = d.Controls.OfType<DataGridView>().First();
                    for (int i = 0; i < 5; i++) g.Rows[0].Cells[i].Value = "5";
                    ((Button)Find(d, "저 장")).PerformClick();
                    return true;
                })) Click(f, "button1_Click");
                Assert.Equal("5", Scalar("sm_md.mdb", "select y5 from yuiltime where hakgi = '1'"));
            }
        }

        [Fact]
        public void SavingCopiesTheCalendarToTheUsersFolder()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                Click(f, "button4_Click");
                Assert.Equal(1L, Convert.ToInt64(Scalar(System.IO.Path.Combine("demo_1", "sm_md.mdb"), "select count(*) from huhangsa where huha = '3'")));
            }
        }

        [Fact]
        public void UndoTakesBackAClosureDayAndRedoSetsItAgain()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                // A left-button single click; the MouseUp handlers of pictureBox29 and
                // pictureBox30 act as undo and redo.
                var up = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                Call(f, "pictureBox29_MouseUp", f, up);
                Assert.Equal(0L, Count("select count(*) from huhangsa where huha = '3'"));
                Assert.Equal("103", Get<Label>(f, "label_1ilsu3").Text);
                Call(f, "pictureBox30_MouseUp", f, up);
                Assert.Equal(1L, Count("select count(*) from huhangsa where huha = '3'"));
            }
        }

        [Fact]
        public void AfterARestartUndoStepsBackThroughTheSavedHistory()
        {
            TestData.NewFolder();
            using (var f = WithClosure("5.6"))
            {
                CellMenu(Cell(f, "5.7"), "재량휴업일 지정");
                // With closure days on 5.6 and 5.7, ldb and ldbnum are written to setm.ini and
                // save_undoredo_db is called directly. The second editor g then steps back twice,
                // and one closure row is expected to remain.
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\setm.ini", "set", "ldb", "1");
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\setm.ini", "set", "ldbnum", "3-0");
                Call(f, "save_undoredo_db");
                using (var g = Open())
                {
                    var up = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                    Call(g, "pictureBox29_MouseUp", g, up);
                    Call(g, "pictureBox29_MouseUp", g, up);
                    Assert.Equal(1L, Count("select count(*) from huhangsa where huha = '3'"));
                }
            }
        }

        [Fact]
        public void ClosingAfterSavingReappliesTheCalendarToTheProgress()
        {
            TestData.NewFolder();
            // Progress data is seeded and run before the editor opens, so that closing has
            // year_table and sj1.mdb rows to reapply the calendar to.
            ApplyAllDataTests.Seed();
            ApplyAllDataTests.Run(502);
            var f = WithClosure("3.9");
            Click(f, "button4_Click");
            // Closing raises prompts that Dialogs confirms. Afterwards 3.9 carries ailsu '3' in
            // year_table, and the 3.16 anow value matches the second 국 slot read from sj1.mdb.
            using (new Dialogs(null)) f.Close();
            Assert.Equal("3", Scalar("year_table.mdb", "select ailsu from year_table where adate = '3.9' and achasi = '0'"));
            Assert.Equal(Scalar("year_table.mdb", "select anow from year_table where adate = '3.16' and achasi = '0'").ToString(), ApplyAllDataTests.Slots("sj1.mdb", "국")[1]);
        }

        [Fact]
        public void TheCalendarGoesUpToTheSchoolCloudAndComesBackDown()
        {
            TestData.NewFolder();
            // Serve starts the test web server; the finally block stops it even when an assertion
            // fails.
            var web = Serve();
            try
            {
                using (var f = WithClosure("5.6"))
                {
                    using (new Dialogs(null)) Click(f, "학교공부방에자료올리기ToolStripMenuItem_Click");
                    Assert.Equal(1, System.IO.Directory.GetFiles("web", "sm_md", System.IO.SearchOption.AllDirectories).Length);
                    Get<ListView>(f, "listView1").Items[0].Selected = true;
                    using (new Dialogs(null)) Click(f, "삭제ToolStripMenuItem_Click");
                    Assert.Equal(0L, Count("select count(*) from huhangsa where huha = '3'"));
                    // After the upload and the delete, downloading brings the closure row back, so
                    // the count goes from 0 to 1.
                    using (new Dialogs(null)) Click(f, "공유자료내려받기ToolStripMenuItem_Click");
                    Assert.Equal(1L, Count("select count(*) from huhangsa where huha = '3'"));
                }
            }
            finally { web.Stop(); }
        }
    }
}
