/*
 * Runs the shared 창체 table settings window (edjindo) against a replacement web server, one fresh
 * data folder per test, and checks three places: the local changche_h.mdb table, the window's
 * grid, and the copy held on the server. Row seeds the local table, and PutShared and OnServer
 * place and read the server copy through the program's own web upload and download methods. The
 * window's clicks block while a modal dialog is open, so a WinForms timer answers those dialogs by
 * polling Application.OpenForms for the last modal form. Each test stops its server in finally.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using Xunit;
using Settings = dravalio.schoolmaster.edjindo2_form3.edjindo;
using static ssmain.Tests.ChangcheEditorTests;

namespace ssmain.Tests
{
    // 006: the school-shared 창체 table settings, opened from 004's menu, against the replacement web server.
    public class SharedChangcheTests
    {
        /// <summary>
        /// The file name of the shared copy, used as both the local and the remote name when
        /// uploading (PutShared) and downloading (OnServer).
        /// </summary>
        const string Shared = "0학기-0-창체";

        // A data folder whose web settings point at a replacement web server of its own (web/files/gong/time/ holds the shared copy).
        static WebServer Serve()
        {
            TestData.NewFolder();
            return TestData.Serve();
        }

        /// <summary>
        /// Inserts one row with sno 1 into the given table; only ssub varies, while y_h, sp1 and
        /// the y3 flag are "1" and the other y flags "0". Tests read back ssub, and once y3.
        /// </summary>
        static void Row(string ssub, string table = "자율활동")
        {
            Exec("changche_h.mdb", "insert into " + table + " (sno, sgs, sdan, ssub, y_h, y1, y2, y3, y4, y5, y6, sp1) values (1, '자율활동', '적응', ?, '1', '0', '0', '1', '0', '0', '0', '1')", ssub);
        }

        // The shared copy on the server: a table with one row, uploaded as 006 uploads it; the local table stays without it.
        static void PutShared(string ssub, string table = "자율활동", bool lastyear = false)
        {
            Row(ssub, table);
            Directory.CreateDirectory("webup");
            // Copies the database that now holds the new row into webup under the shared name;
            // overwrite is on so a second call in the same folder does not fail.
            File.Copy("changche_h.mdb", Path.Combine("webup", Shared), true);
            // Ee_lastyear comes from the lastyear argument, so LastYearsSharedCopyIsLoaded can
            // place the copy where the window's last-year load reads it; the upload must report
            // success.
            Assert.True(new dravalio.web_hamsu.Form1 { Ee_lastyear = lastyear }.up_file_zip_from_webdup("gong/time/", new List<string> { Shared }, "0", new List<string> { Shared }, false, "", ""));
            // Empties the local table after the upload, so any row found there later can only have
            // come from the server.
            Exec("changche_h.mdb", "delete from " + table);
        }

        /// <summary>
        /// Orders by sno2, not by the sno that Row sets.
        /// </summary>
        static List<string> Local(string table = "자율활동") { return Rows("changche_h.mdb", "select ssub from " + table + " order by sno2"); }

        // What the server keeps as the shared copy, downloaded anew.
        static List<string> OnServer()
        {
            Directory.CreateDirectory("check");
            // A failed download returns null; the delete test relies on this (Assert.Null) to see
            // that the shared copy is gone.
            if (!new dravalio.web_hamsu.Form1().down_file_fromweb("gong/time/", "check\\", new List<string> { Shared }, new List<string> { Shared }, true, "0")) return null;
            // Reads the downloaded file under a fixed .mdb name, the same form of name the other
            // queries use.
            File.Copy(Path.Combine("check", Shared), "check.mdb", true);
            return Rows("check.mdb", "select ssub from 자율활동 order by sno2");
        }

        static Settings Open()
        {
            // Ee_ayear is set before Show; DoEvents then lets the shown events run before the test
            // touches the controls.
            var f = new Settings { Ee_ayear = "3" };
            f.Show();
            Application.DoEvents();
            return f;
        }

        static List<string> Grid(Settings f)
        {
            // Skips the new-row placeholder, so an empty table gives an empty list instead of one
            // blank entry.
            return Get<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Column2"].FormattedValue.ToString()).ToList();
        }

        [Fact]
        public void OpenedFrom004ItShowsTheLatestSharedCopy()
        {
            WebServer s = Serve();
            try
            {
                // 004's subject is 국어: the settings open for the school's shared 국어 table.
                PutShared("학교 둘러보기", "국어");
                List<string> shown = null;
                // Opens the 004 window the way the program builds it, so the settings window is
                // reached through the real menu.
                using (Form main = Program.FormFor("edjindo2_form"))
                {
                    main.Show();
                    Application.DoEvents();
                    var t = new Timer { Interval = 300 };
                    // Until the settings window appears, answers each modal dialog: a
                    // kjuclass.Form1 with Yes, any other with OK. Once the settings window
                    // appears, the timer stops, its grid is read, and the window is closed.
                    t.Tick += (a, b) =>
                    {
                        Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                        if (d is Settings) { t.Stop(); shown = Grid((Settings)d); d.Close(); }
                        else if (d != null) d.DialogResult = d is dravalio.schoolmaster.kjuclass.Form1 ? DialogResult.Yes : DialogResult.OK;
                    };
                    t.Start();
                    // The click returns only after the modal chain closes, so shown is already set
                    // when the asserts run.
                    Click(main, "학교공유진도표설정ToolStripMenuItem");
                    t.Dispose();
                }
                Assert.Equal(new List<string> { "학교 둘러보기" }, shown);
                // The shared row also lands in the local 국어 table, which PutShared had emptied, so
                // opening downloads the copy into the local table.
                Assert.Equal(new[] { "학교 둘러보기" }, Local("국어"));
            }
            finally { s.Stop(); }
        }

        /// <summary>
        /// Makes the cell the only selected one and the current one, then calls the private
        /// mouse-up handler directly with a left-button event for that cell, in place of a real
        /// click.
        /// </summary>
        static void Pick(Settings f, int row, string col)
        {
            var g = Get<DataGridView>(f, "dataGridView1");
            g.ClearSelection();
            g.CurrentCell = g[col, row];
            g[col, row].Selected = true;
            Call(f, "dataGridView1_CellMouseUp", g, new DataGridViewCellMouseEventArgs(g.Columns[col].Index, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        }

        // Runs a job while a timer answers its dialogs: the row editor gets the activity text and 확인, a question Yes, any other OK.
        static void Job(Action job, string activity = null)
        {
            // With activity null, the row editor is answered OK like any other dialog, which the
            // delete and cloud tests rely on.
            var t = new Timer { Interval = 200 };
            t.Tick += (a, b) =>
            {
                Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (d is dravalio.schoolmaster.edjindo2_form3.pop_edit_nae_chang && activity != null)
                {
                    Get<ComboBox>(d, "cnae").Text = activity;
                    // Finds the confirm button by the part "확" of its text.
                    d.Controls.OfType<Button>().First(x => x.Text.Contains("확")).PerformClick();
                }
                else if (d != null) d.DialogResult = d is dravalio.schoolmaster.kjuclass.Form1 ? DialogResult.Yes : DialogResult.OK;
            };
            t.Start();
            // The timer is disposed even when the job throws, so it cannot answer a later step's
            // dialogs.
            try { job(); } finally { t.Dispose(); }
        }

        [Fact]
        public void AnEditedRowAndItsGradesAreStored()
        {
            WebServer s = Serve();
            try
            {
                Row("학교 둘러보기");
                using (Settings f = Open())
                {
                    Pick(f, 0, "Column2");
                    // The edit menu opens the row editor, and Job fills it with the new activity
                    // text.
                    Job(() => Click(f, "진도수정재구성ToolStripMenuItem"), "학교 탐방");
                    Assert.Equal(new[] { "학교 탐방" }, Local());
                    Assert.Equal(new List<string> { "학교 탐방" }, Grid(f));
                    var g = Get<DataGridView>(f, "dataGridView1");
                    Pick(f, 0, "Column_y5");
                    // Ticks the grade-5 box and calls the content-click handler as the grid would.
                    g["Column_y5", 0].Value = true;
                    Call(f, "dataGridView1_CellContentClick", g, new DataGridViewCellEventArgs(g.Columns["Column_y5"].Index, 0));
                    // Joins y3 and y5 and maps "11" to "1", so the check passes when both flags
                    // are "1": grade 5 stored and grade 3 kept.
                    Assert.Equal(new[] { "1" }, Rows("changche_h.mdb", "select y3 || y5 from 자율활동").Select(v => v == "11" ? "1" : v));
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void SavedAndClosedTheTableIsUploadedAsTheSharedCopy()
        {
            WebServer s = Serve();
            try
            {
                Row("학교 둘러보기");
                // Not disposed by using, because Job(f.Close) closes it and answers the dialogs
                // that closing raises.
                Settings f = Open();
                Pick(f, 0, "Column2");
                Job(() => Click(f, "진도수정재구성ToolStripMenuItem"), "학교 탐방");
                Get<Button>(f, "button_save").PerformClick();
                Job(f.Close);
                // Only save and close ran after the edit, so the edited row reaching the server
                // shows that closing uploads the table.
                Assert.Equal(new List<string> { "학교 탐방" }, OnServer());
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void UndoBringsBackADeletedRow()
        {
            WebServer s = Serve();
            try
            {
                Row("학교 둘러보기");
                using (Settings f = Open())
                {
                    Pick(f, 0, "Column2");
                    // Deletes the selected row; the default OK answers any confirmation.
                    Job(() => Click(f, "선택된셀삭ToolStripMenuItem"));
                    Assert.Empty(Local());
                    var up = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                    // Calls MouseEnter before MouseUp, in the order a real pointer gives them;
                    // both handlers are called with a null sender.
                    Call(f, "pictureBox_undo_MouseEnter", null, EventArgs.Empty);
                    Call(f, "pictureBox_undo_MouseUp", null, up);
                    Assert.Equal(new[] { "학교 둘러보기" }, Local());
                    Assert.Equal(new List<string> { "학교 둘러보기" }, Grid(f));
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void TheCloudMenuUploadsDownloadsAndDeletesTheSharedCopy()
        {
            WebServer s = Serve();
            try
            {
                Row("학교 둘러보기");
                using (Settings f = Open())
                {
                    Job(() => Click(f, "올리기학교공유창체진도표ToolStripMenuItem"));
                    Assert.Equal(new List<string> { "학교 둘러보기" }, OnServer());
                    // Wipes the local table so the download that follows is seen restoring it.
                    Exec("changche_h.mdb", "delete from 자율활동");
                    Job(() => Click(f, "내려받기학교공유창체진도표ToolStripMenuItem"));
                    Assert.Equal(new[] { "학교 둘러보기" }, Local());
                    Assert.Equal(new List<string> { "학교 둘러보기" }, Grid(f));
                    Job(() => Click(f, "학교공유삭제ToolStripMenuItem"));
                    // After the delete menu, the download fails and OnServer gives null.
                    Assert.Null(OnServer());
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void LastYearsSharedCopyIsLoaded()
        {
            WebServer s = Serve();
            try
            {
                // The server copy holds last year's row, and Row then adds this year's row
                // locally.
                PutShared("작년 활동", lastyear: true);
                Row("올해 활동");
                using (Settings f = Open())
                {
                    Job(() => Click(f, "불러오기기존자료삭제하고ToolStripMenuItem"));
                    // Only last year's row remains, so the load replaced the local rows instead of
                    // appending to them.
                    Assert.Equal(new[] { "작년 활동" }, Local());
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void HelpOpensItsWindow()
        {
            WebServer s = Serve();
            try
            {
                using (Settings f = Open())
                {
                    bool shown = false;
                    var t = new Timer { Interval = 200 };
                    // Only records whether the help window appears and closes it; any other dialog
                    // is left alone.
                    t.Tick += (a, b) =>
                    {
                        Form d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                        if (d is dravalio.schoolmaster.edjindo2_form3.pop_help_Form1) { shown = true; d.Close(); }
                    };
                    t.Start();
                    Get<Button>(f, "button4").PerformClick();
                    t.Dispose();
                    Assert.True(shown);
                }
            }
            finally { s.Stop(); }
        }
    

        [Fact]
        public void PrintWritesTheClassesActivityPlan()
        {
            WebServer s = Serve();
            try
            {
                // Two rows in sj1.mdb's 창 table with different activities; the total line is
                // checked as 2시간 for these two rows.
                Exec("sj1.mdb", "insert into 창 (sno, sgs, sdan, ssub, stjun, ayoung, sgno) values (1, '자율⋅자치활동', '적응', '학급 세우기', '모둠별', '적응활동', '101')");
                Exec("sj1.mdb", "insert into 창 (sno, sgs, sdan, ssub, stjun, ayoung, sgno) values (2, '동아리활동', '조직', '동아리 조직', '', '동아리', '102')");
                using (Settings f = Open())
                    Get<Button>(f, "button_print").PerformClick();
                string doc = File.ReadAllText(Path.Combine("hwp", "창의적체험활동_활동별_지도계획.hwp"));
                Assert.Contains("창의적체험활동 활동별 지도계획", doc);
                Assert.Contains("학급 세우기", doc);
                Assert.Contains("동아리 조직", doc);
                Assert.Contains("총계: 2시간", doc);
            }
            finally { s.Stop(); }
        }

        // An activity's sessions are listed by session number (9 before 10), numbered 1/2, 2/2 in that order.
        [Fact]
        public void PrintListsAnActivitysSessionsInNumberOrder()
        {
            WebServer s = Serve();
            try
            {
                // The row with sgno '10' is inserted first with sno 1, so ordering by insertion,
                // by sno or by the sgno text would list it first; the print must order by number.
                Exec("sj1.mdb", "insert into 창 (sno, sgs, sdan, ssub, stjun, ayoung, sgno) values (1, '자율⋅자치활동', '적응', '둘째 시간', '모둠별', '적응활동', '10')");
                Exec("sj1.mdb", "insert into 창 (sno, sgs, sdan, ssub, stjun, ayoung, sgno) values (2, '자율⋅자치활동', '적응', '첫째 시간', '모둠별', '적응활동', '9')");
                using (Settings f = Open())
                    Get<Button>(f, "button_print").PerformClick();
                var cells = WriterTests.Cells(File.ReadAllText(Path.Combine("hwp", "창의적체험활동_활동별_지도계획.hwp")));
                int first = cells.IndexOf("첫째 시간"), second = cells.IndexOf("둘째 시간");
                Assert.True(first >= 0 && first < second);
                // The session cell is two cells after the activity name in the written table.
                Assert.Equal("1/2", cells[first + 2]);
                Assert.Equal("2/2", cells[second + 2]);
            }
            finally { s.Stop(); }
        }
    }
}
