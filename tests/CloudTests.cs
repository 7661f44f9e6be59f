/*
 * Drives the cloud window Form2 through reflection against a local web server and the data folder
 * on disk. Each test makes a fresh folder, starts the server with SchoolScheduleTests.Serve, and
 * opens the window. It then ticks check boxes and invokes the window's private click handlers,
 * checking the files under web/files and the databases afterwards. Open and Click wait for the
 * window's background webthread to end, so the listing or transfer it started has finished before
 * anything is asserted. Most tests are round trips: data is uploaded, changed locally, and then
 * downloaded or restored and compared with what was sent.
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dravalio.schoolmaster.cloud_sisuhak_form;
using Xunit;

namespace ssmain.Tests
{
    // 002: cloud_sisuhak_form.Form2 ("클라우드") against the replacement web server and the local folders.
    public class CloudTests
    {
        /// <summary>
        /// The window's controls and handlers are private instance members, so every reflection
        /// lookup here needs these flags.
        /// </summary>
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        // The window as its program name opens it, once its server listing has come in.
        static Form2 Open()
        {
            var f = new Form2("0");
            f.Show();
            // Without this wait a test could click before the listing has come in, while the
            // window still shows an empty server state.
            Wait(f);
            return f;
        }

        /// <summary>
        /// Reads the private webthread field and pumps the message loop until that thread has
        /// ended, so work it posts back to the window is handled. A null field skips the loop. The
        /// last DoEvents handles messages queued just as the thread finished.
        /// </summary>
        static void Wait(Form2 f)
        {
            var t = (Thread)typeof(Form2).GetField("webthread", Own).GetValue(f);
            while (t != null && t.IsAlive) Application.DoEvents();
            Application.DoEvents();
        }

        /// <summary>
        /// GetField returns null for a wrong name, so a misspelt field fails here with a
        /// NullReferenceException rather than a clear message.
        /// </summary>
        static T Get<T>(Form2 f, string name) { return (T)typeof(Form2).GetField(name, Own).GetValue(f); }

        /// <summary>
        /// Returns the texts of the message boxes shown while the handler ran, in order; most tests
        /// look at the last one, which is the final result.
        /// </summary>
        static System.Collections.Generic.List<string> Click(Form2 f, string handler, params string[] boxes)
        {
            // Boxes are ticked before the handler runs, because the handler acts on whatever is
            // checked at that moment.
            foreach (string b in boxes) Get<CheckBox>(f, b).Checked = true;
            // The handler gets a null sender and an empty EventArgs. Invoke wraps any exception it
            // throws in a TargetInvocationException. The empty lambda leaves each recorded dialog
            // as it is.
            var said = SchoolScheduleTests.Answering(() => typeof(Form2).GetMethod(handler, Own).Invoke(f, new object[] { null, EventArgs.Empty }), d => { });
            // The handler may start the transfer on webthread and return at once, so the wait
            // keeps the returned messages complete.
            Wait(f);
            return said;
        }

        [Fact]
        public void SchoolShareTemplatesUploadedComeBackOnDownload()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Directory.CreateDirectory("hdb");
                // The template must exist locally before the upload; its known text is compared
                // after the download.
                File.WriteAllText("hdb/주간.sjhex", "양식 1");
                using (Form2 f = Open())
                {
                    Assert.Contains("성공적으로 올렸습니다", Click(f, "button12_Click", "checkBox_hccyangsic").Last());
                    // The upload is stored under the fixed name printh in the school's gsisup
                    // folder, not under the local file name.
                    Assert.True(File.Exists("web/files/서울/한빛/gong/gsisup/printh"));
                }
                // weektable1 is read after the first window has closed, so it holds what went up
                // with the upload; it is then overwritten, like the template, to prove the
                // download restores both files.
                string weektable = File.ReadAllText("hdb/weektable1");
                File.WriteAllText("hdb/주간.sjhex", "바뀜");
                File.WriteAllText("hdb/weektable1", "바뀜");
                using (Form2 f = Open())
                {
                    // The box is expected to be enabled only because the new window's listing saw
                    // the upload.
                    Assert.True(Get<CheckBox>(f, "checkBox_h4").Enabled);
                    Assert.Contains("성공적으로 내려받았습니다", Click(f, "button_h1_Click", "checkBox_h4").Last());
                }
                Assert.Equal("양식 1", File.ReadAllText("hdb/주간.sjhex"));
                Assert.Equal(weektable, File.ReadAllText("hdb/weektable1"));
            }
            finally { s.Stop(); }
        }

        /// <summary>
        /// Passes positional values for the ? markers. The select calls in these tests compare its
        /// result with one string, the single value they read.
        /// </summary>
        static object Sql(string db, string sql, params object[] v) { return SchoolScheduleTests.Sql(db, sql, v); }

        [Fact]
        public void GradeShareProgressTablesUploadedComeBackOnDownload()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                // Emptying the table first leaves exactly the one row that the later select reads
                // back.
                Sql("sj1.mdb", "delete from 국");
                Sql("sj1.mdb", "insert into 국(sno, ssub) values(?, ?)", 1, "시 읽기");
                using (Form2 f = Open())
                    Assert.Contains("성공적으로", Click(f, "button_yu1_Click", "checkBox_yc1").Last());
                // A grade-share upload of checkBox_yc1 lands as smmd3 in the school's gsisup
                // folder.
                Assert.True(File.Exists("web/files/서울/한빛/gong/gsisup/smmd3"));
                // The row is removed locally, so the value read on the last line can only have
                // come from the download.
                Sql("sj1.mdb", "delete from 국");
                using (Form2 f = Open())
                    Assert.Contains("성공적으로 내려받았습니다", Click(f, "button_yd1_Click", "checkBox_y7").Last());
                Assert.Equal("시 읽기", Sql("sj1.mdb", "select ssub from 국"));
            }
            finally { s.Stop(); }
        }

        // 내 자료: the user folder saved to the cloud comes back in place of later changes (the window closes to apply it).
        [Fact]
        public void MyCloudBackupRestoresTheDataItSaved()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Sql("sj1.mdb", "delete from 국");
                Sql("sj1.mdb", "insert into 국(sno, ssub) values(?, ?)", 1, "시 읽기");
                using (Form2 f = Open())
                {
                    Assert.Contains("클라우드에 저장시켰습니다", Click(f, "button_mu1_Click").Last());
                    // The personal backup is stored as b_1 under ban/3 on the server.
                    Assert.True(File.Exists("web/files/서울/한빛/ban/3/b_1"));
                }
                Sql("sj1.mdb", "delete from 국");
                using (Form2 f = Open())
                {
                    // The label must no longer show 없음, which shows the listing found the backup
                    // just saved.
                    Assert.DoesNotContain("없음", Get<Label>(f, "label_m1a").Text);
                    Click(f, "button_md1_Click");
                    // The restore hides the window to apply the data; the database is checked only
                    // after the window has been disposed.
                    Assert.False(f.Visible);
                }
                Assert.Equal("시 읽기", Sql("sj1.mdb", "select ssub from 국"));
            }
            finally { s.Stop(); }
        }

        // Cancel on the question before the restore keeps this computer's data and the window.
        [Fact]
        public void CancellingTheCloudRestoreKeepsTheLocalData()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Sql("sj1.mdb", "delete from 국");
                Sql("sj1.mdb", "insert into 국(sno, ssub) values(?, ?)", 1, "시 읽기");
                using (Form2 f = Open()) Click(f, "button_mu1_Click");
                // The local value is changed after the backup, so a restore that went ahead would
                // bring the old value back.
                Sql("sj1.mdb", "update 국 set ssub = ?", "시 쓰기");
                using (Form2 f = Open())
                {
                    // Every dialog is answered with Cancel here, which is why the handler is
                    // invoked directly instead of through Click.
                    using (new SmMainTests.Dialogs(d => { d.DialogResult = DialogResult.Cancel; return true; }))
                        typeof(Form2).GetMethod("button_md1_Click", Own).Invoke(f, new object[] { null, EventArgs.Empty });
                    Assert.True(f.Visible);
                }
                Assert.Equal("시 쓰기", Sql("sj1.mdb", "select ssub from 국"));
            }
            finally { s.Stop(); }
        }

        // A local backup with a comment is listed, and restoring it brings its databases back.
        [Fact]
        public void ALocalBackupWithACommentRestoresItsDatabases()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            Sql("sj1.mdb", "delete from 국");
            Sql("sj1.mdb", "insert into 국(sno, ssub) values(?, ?)", 1, "시 읽기");
            using (Form2 f = Open())
            {
                // Tab 2 holds the local backups list, listView3.
                Get<TabControl>(f, "tabControl1").SelectedIndex = 2;
                // The working sj1.mdb, which holds the inserted row, is copied into the demo_1
                // user folder before the backup is made.
                File.Copy("sj1.mdb", "demo_1/sj1.mdb", true);
                // The backup's comment dialog gets 학기말 in its first text box and is confirmed with
                // OK.
                SchoolScheduleTests.Answering(() => typeof(Form2).GetMethod("button_mycombackup_Click", Own).Invoke(f, new object[] { null, EventArgs.Empty }),
                    d => { d.Controls.OfType<TextBox>().First().Text = "학기말"; d.DialogResult = DialogResult.OK; });
                ListView l = Get<ListView>(f, "listView3");
                // The item text and all its sub-item texts are joined, so the comment is found
                // whichever column shows it.
                Assert.Contains("학기말", l.Items[0].Text + l.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Aggregate("", (a, b) => a + b.Text));
                Sql("sj1.mdb", "delete from 국");
                l.Items[0].Selected = true;
                // The restore asks for confirmation in a dialog whose 복 원 button is clicked to go
                // ahead.
                SchoolScheduleTests.Answering(() => typeof(Form2).GetMethod("복원하기ToolStripMenuItem_Click", Own).Invoke(f, new object[] { null, EventArgs.Empty }),
                    d => d.Controls.OfType<Button>().First(b => b.Text == "복 원").PerformClick());
            }
            s.Stop();
            // Read after the window is disposed, once the restore has written the backup's
            // databases back.
            Assert.Equal("시 읽기", Sql("sj1.mdb", "select ssub from 국"));
        }

        [Fact]
        public void DeletingALocalBackupRemovesItsFile()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            using (Form2 f = Open())
            {
                Get<TabControl>(f, "tabControl1").SelectedIndex = 2;
                // A backup with no comment entered; exactly one .smbd file is expected in
                // backup_db/demo_1.
                SchoolScheduleTests.Answering(() => typeof(Form2).GetMethod("button_mycombackup_Click", Own).Invoke(f, new object[] { null, EventArgs.Empty }), d => d.DialogResult = DialogResult.OK);
                Assert.Single(Directory.GetFiles("backup_db/demo_1", "*.smbd"));
                ListView l = Get<ListView>(f, "listView3");
                l.Items[0].Selected = true;
                // The selected item decides which backup file the delete removes; both the file
                // and the list item must be gone.
                Click(f, "삭제하기ToolStripMenuItem1_Click");
                Assert.Empty(Directory.GetFiles("backup_db/demo_1", "*.smbd"));
                Assert.Equal(0, l.Items.Count);
            }
            s.Stop();
        }

        // A second grade-share upload keeps the one it replaces as a yearly backup, which restores to this computer.
        [Fact]
        public void AYearlyBackupOnTheServerRestoresTheEarlierUploadAndIsDeleted()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                // The first upload carries 국어 1; the second carries 국어 2 and keeps the first on
                // the server as the yearly backup.
                Sql("gsisup.mdb", "insert into gsisup(gyear, gsub) values(?, ?)", "3", "국어 1");
                using (Form2 f = Open()) Click(f, "button_yu1_Click", "checkBox_yc1");
                Sql("gsisup.mdb", "update gsisup set gsub = ?", "국어 2");
                // Keeps the two uploads at least a second apart.
                Thread.Sleep(1000);
                using (Form2 f = Open()) Click(f, "button_yu1_Click", "checkBox_yc1");
                using (Form2 f = Open())
                {
                    ListView y = Get<ListView>(f, "listView_y");
                    Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
                    // With tab 1 selected, button1 fills listView_y with the yearly backups on the
                    // server; one is expected, the earlier upload.
                    Click(f, "button1_Click");
                    Assert.Equal(1, y.Items.Count);
                    y.Items[0].Selected = true;
                    Assert.Contains("성공했습니다", Click(f, "내컴퓨터로다운받기ToolStripMenuItem_Click").Last());
                    // The download writes the backup into gsisup.mdb, so the older value 국어 1
                    // replaces the current 국어 2.
                    Assert.Equal("국어 1", Sql("gsisup.mdb", "select gsub from gsisup"));
                    y.Items[0].Selected = true;
                    // The success text is expected in the second message, at index 1, after the
                    // first message shown by the delete.
                    Assert.Contains("성공적으로 삭제했습니다", Click(f, "삭제ToolStripMenuItem_Click")[1]);
                    Assert.Equal(0, y.Items.Count);
                }
                // No ysmmd3_ file may remain in the server folder after the delete.
                Assert.Empty(Directory.GetFiles("web/files/서울/한빛/gong/gsisup", "ysmmd3_*"));
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void DeletingASharedItemRemovesItFromTheServer()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                using (Form2 f = Open()) Click(f, "button_yu1_Click", "checkBox_yc1");
                Assert.True(File.Exists("web/files/서울/한빛/gong/gsisup/smmd3"));
                using (Form2 f = Open())
                {
                    Label l = Get<Label>(f, "label_ym1");
                    // MouseEnter is raised with the label as sender, as hovering over it would do,
                    // before its delete menu item runs.
                    typeof(Form2).GetMethod("label_ym1_MouseEnter", Own).Invoke(f, new object[] { l, EventArgs.Empty });
                    Assert.Contains("성공적으로 삭제했습니다", Click(f, "삭제하기ToolStripMenuItem_Click")[1]);
                    // After the delete the label shows 없음, and the server file is gone as well.
                    Assert.Contains("없음", l.Text);
                }
                Assert.False(File.Exists("web/files/서울/한빛/gong/gsisup/smmd3"));
            }
            finally { s.Stop(); }
        }

        // The preview sets the grade's cloud calendar beside mine, a changed day in red.
        [Fact]
        public void ThePreviewShowsTheCloudCalendarBesideMine()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                // A schedule row for 3.10 is uploaded with one text and then changed locally, so
                // the cloud and local versions differ on that day.
                Sql("sm_md.mdb", "insert into huhangsa(huno, shmd, nayoung) values(?, ?, ?)", 10, "3.10", "현장학습");
                using (Form2 f = Open()) Click(f, "button_yu1_Click", "checkBox_yc1");
                Sql("sm_md.mdb", "update huhangsa set nayoung = ?", "운동회");
                ListViewItem row = null;
                using (Form2 f = Open())
                    SchoolScheduleTests.Answering(() => typeof(Form2).GetMethod("button_cloudpreview2_Click", Own).Invoke(f, new object[] { null, EventArgs.Empty }),
                        d => { row = d.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(); d.Close(); });
                // The columns read date, cloud text, local text.
                Assert.Equal(new[] { "3.10", "현장학습", "운동회" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
                Assert.Equal(System.Drawing.Color.Red, row.ForeColor);
            }
            finally { s.Stop(); }
        }

        // Closing saves the tab and copies the working databases back into the user's folder.
        [Fact]
        public void ClosingCopiesTheWorkingDataBackToTheUserFolder()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Sql("sj1.mdb", "delete from 국");
                Sql("sj1.mdb", "insert into 국(sno, ssub) values(?, ?)", 1, "시 읽기");
                using (Form2 f = Open())
                {
                    // The selected tab index 2 is what closing saves into usd.ini as
                    // webupdown/tab.
                    Get<TabControl>(f, "tabControl1").SelectedIndex = 2;
                    Click(f, "button8_Click");
                    // button8 closes the window, so it is already disposed when the handler
                    // returns.
                    Assert.True(f.IsDisposed);
                }
                Assert.Equal("2", dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "webupdown", "tab"));
                // The row inserted in the working sj1.mdb must now be in the demo_1 copy.
                Assert.Equal("시 읽기", Sql("demo_1/sj1.mdb", "select ssub from 국"));
            }
            finally { s.Stop(); }
        }

        // The school's 창체 plan of term 1 (table 창 of sj1.mdb) goes to the school's term folder (inis.ini [server] gong_time).
        [Fact]
        public void SchoolShareCreativeActivitiesPlanIsUploadedToTheTermFolder()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Sql("sj1.mdb", "insert into 창(sno, ssub) values(?, ?)", 1, "입학식");
                using (Form2 f = Open())
                    Assert.Contains("성공적으로 올렸습니다", Click(f, "button12_Click", "checkBox_hcc1").Last());
                Directory.CreateDirectory("down");
                // The uploaded file is a zip archive; unpacked, 1학기-0-창체 is itself a database read
                // with Sql.
                new dravalio.schoolmaster.kju_zip_class.kju_zip().unzip_files("web/files/서울/한빛/gong/time/1학기-0-창체", "down");
                Assert.Equal("입학식", Sql("down/1학기-0-창체", "select ssub from 창"));
            }
            finally { s.Stop(); }
        }

        // The start makes the databases a fresh data folder lacks, so the plan's copy of sj1.mdb finds it before any window opened it.
        [Fact]
        public void TheStartMakesTheDatabasesTheCreativeActivitiesUploadCopies()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                // The program assembly's OleDbConnection is reached through the program alias;
                // MakeMissing runs before any window is opened.
                program::System.Data.OleDb.OleDbConnection.MakeMissing();
                using (Form2 f = Open())
                    Assert.Contains("성공적으로 올렸습니다", Click(f, "button12_Click", "checkBox_hcc1").Last());
            }
            finally { s.Stop(); }
        }
    }
}
