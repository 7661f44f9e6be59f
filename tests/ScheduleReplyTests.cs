/*
 * Tests the schedule's reply features by seeding the test server's flat-file tables under web/db,
 * opening Form1 on them through Main, driving its handlers by reflection, and checking the grids,
 * the ini settings and the rewritten table lines. Each test first calls TestData.NewFolder and
 * then Seed, so the files Seed writes are there before Main starts the server and opens the
 * window. The ini files and web/db persist between two Main calls in one test, which is how a
 * restart is simulated.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;
using TenTec.Windows.iGridLib;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019 behind the sign-in: open an item and reply, the collection reply (cchh_replyForm), the 회신 tab, done/undo, hide/show.
    public class ScheduleReplyTests
    {
        /// <summary>
        /// Reaches non-public instance members; Tick needs it because CheckBox.OnClick is
        /// protected.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Item stamps this into s6 and s9, so every seeded request is dated the day the test runs.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyyMMdd");
        static string Year => SchoolScheduleTests.Year;

        // Board records of school 1 (fields s1-20 of the schedule record) in the server's table "ss";
        // the signed-in user's record (the school year kept as its last two digits) as the sign-up left it.
        static void Seed(params string[][] records)
        {
            Directory.CreateDirectory("web/db");
            // yundo keeps the last two digits of the school year, e.g. Year "2026" gives yundo=26;
            // the name is URL-escaped like every other value.
            File.WriteAllText("web/db/user", "sno=1&yundo=" + Year.Substring(2) + "&s1=1&s2=" + Uri.EscapeDataString("홍길동(3-1)") + "\n");
            // Records are numbered in the order given, so the first record is sno=1; value k of a
            // record becomes field s(k+1).
            File.WriteAllLines("web/db/ss", records.Select((r, i) => "sno=" + (i + 1) + "&tn=1" +
                string.Concat(r.Select((v, k) => "&s" + (k + 1) + "=" + Uri.EscapeDataString(v)))));
        }

        // A request for replies of category bun by writer, dated today (s3 title, s4 body, s6 period, s9 reply due).
        static string[] Item(string title, string bun, string writer)
        {
            // Index 6 holds the category, so it becomes s7, and index 10 holds the writer, so it
            // becomes s11.
            return new[] { "1", "0", title, "본문 " + title, "", Today, bun, "", Today, "0", writer, "", "", "", "2026-12-01 09:00:00", "1", "", "", "0", "" };
        }


        // A check box clicked as the user does.
        static void Tick(CheckBox c)
        {
            // Firing OnClick goes through the box's own click handling; the assertion fails the
            // test at once if the click left the box unchanged.
            bool was = c.Checked;
            typeof(CheckBox).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
            Assert.NotEqual(was, c.Checked);
        }

        // The entry numbers a grid shows (placeholder rows left out).
        static string[] Shown(iGrid g) => Enumerable.Range(0, g.Rows.Count).Select(i => g.Cells[i, "c8"].Value.ToString()).Where(v => v != "" && v[0] != '-').ToArray();

        /// <summary>
        /// Index 3 (s4) becomes the reply text and index 13 (s14) the sno of the request it
        /// answers; the first test checks that a stored reply carries s14=1.
        /// </summary>
        static string[] Reply(string parent, string writer)
        {
            string[] r = Item("", "공문", writer);
            r[3] = "참석합니다.";
            r[13] = parent;
            return r;
        }

        /// <summary>
        /// Selects the first row whose c8 matches and stops there; an unknown number throws, so a
        /// row that is missing fails the test.
        /// </summary>
        static void Pick(iGrid g, string sno)
        {
            for (int i = 0; i < g.Rows.Count; i++)
                if (g.Cells[i, "c8"].Value.ToString() == sno) { g.Rows[i].Selected = true; return; }
            throw new Exception("no row " + sno);
        }

        // Form1 opened behind the sign-in on the server's records, in the school year around today, handed to act.
        static void Main(Action<Form1> act)
        {
            SchoolScheduleTests.ThisYear();
            IniControl.setIni(".\\ssj.ini", "ssset", "iljung_checked", "100");   // 관련 (a user who chose it before)
            // The server starts before the form opens so the sign-in reads the seeded tables; the
            // outer finally stops it even if opening the form throws.
            var s = TestData.Serve();
            try { using (Form1 f = TestData.ScheduleMain()) try { act(f); } finally { f.Close(); } }   // closed, its refresh listener stops
            finally { s.Stop(); }
        }

        [Fact]
        public void AReplyWrittenInTheViewIsStoredAndOffersToMarkTheItemDone()
        {
            TestData.NewFolder();
            Seed(Item("운동회 참가 인원", "행사", "김교사(1-1)"));
            Main(f =>
            {
                iGrid g = Field<iGrid>(f, "iGrid1");
                Pick(g, "1");
                // Answering runs the menu click and passes each modal window to the lambda,
                // returning the texts of the messages shown, which are answered OK.
                var said = SchoolScheduleTests.Answering(() => Call(f, "내용보기ToolStripMenuItem_Click"), d =>
                {
                    Assert.Contains("운동회 참가 인원", d.Text);
                    Field<TextBox>(d, "textBox_reply").Text = "3명 참가합니다.";
                    Field<Button>(d, "button_reply").PerformClick();
                    Assert.Equal(new[] { "홍길동(3-1) : 3명 참가합니다." }, Field<ListBox>(d, "listBox_reply").Items.Cast<string>());
                    d.Close();
                });
                // Answering OK to the only prompt marks item 1 done, which the next assertion
                // checks.
                Assert.Equal(new[] { "완료처리 할까요?" }, said);
                Assert.Contains("1", Field<List<string>>(f, "aa_done"));
                Assert.Equal("", IniControl.getIni(".\\ssj.ini", "ssset", "replysno"));
                // The reply is added as the table's second line, after the seeded request.
                string reply = File.ReadAllLines("web/db/ss")[1];
                Assert.Contains("s14=1", reply);
                Pick(g, "1");
                // Column c3 of the request's row reads "1" once the reply is stored.
                Assert.Equal("1", g.Cells[g.SelectedRows[0].Index, "c3"].Value);
            });
        }

        [Fact]
        public void ACollectionIsAnsweredInItsTemplateFromTheView()
        {
            TestData.NewFolder();
            Seed(Item("수련회 명단", "취합", "김교사(1-1)"));
            Directory.CreateDirectory("web/files/schoolschedule/data/c" + Year);   // the template the item's writer put up (Form_add_injung)
            // A template with four fields; the last two are blank and are filled in by the reply.
            File.WriteAllLines("web/files/schoolschedule/data/c" + Year + "/1_1", new[] { "#zw_0=이름", "#zw_1=인원", "#zw_2=", "#zw_3=" });
            Main(f =>
            {
                // The header lists the same four fields separated by ム, the last two empty,
                // matching the template file.
                Assert.True(new cchh_replyForm(1).insert_suhap_db2("1", "1", Year, "이름ム인원ムム", "수련회 명단", "김교사(1-1)", "1"));
                Pick(Field<iGrid>(f, "iGrid1"), "1");
                string head = null;
                var said = SchoolScheduleTests.Answering(() => Call(f, "내용보기ToolStripMenuItem_Click"), d =>
                {
                    // The lambda receives both the view and the reply window the view opens; the
                    // reply window's branch returns, so the view's steps never run on it.
                    if (d is cchh_replyForm)
                    {
                        var hwp = Field<AxHWPCONTROLLib.AxHwpCtrl>(d, "axHwpCtrl1");
                        head = hwp.GetFieldText("#zw_1");
                        hwp.PutFieldText("#zw_2", "3-1");
                        hwp.PutFieldText("#zw_3", "25");
                        Field<Button>(d, "button1").PerformClick();
                        return;
                    }
                    // For a collection the plain reply button is hidden; the answer goes through
                    // button_cchh.
                    Assert.False(Field<Button>(d, "button_reply").Visible);
                    Field<Button>(d, "button_cchh").PerformClick();
                    d.Close();
                });
                Assert.Equal("인원", head);
                Assert.Equal(new[] { "완료처리 할까요?" }, said);
                // The result is split into records on ヲ and into fields on レ; fields 3 and 8 of
                // the first record are compared.
                string[] mine = new dravalio.web_hamsu_ss.Form1(1).ss_select_suhap_reply_allnae("1", "1", Year).Split('ヲ')[0].Split('レ');
                Assert.Equal(new[] { "홍길동(3-1)", "1" }, new[] { mine[3], mine[8] });
            });
        }

        // The school's server failing when the collection reply is confirmed: the reply is not taken as stored, the window says so and stays open.
        [Fact]
        public void ACollectionReplyTheServerFailsToStoreIsNotTakenAsStored()
        {
            TestData.NewFolder();
            Seed(Item("수련회 명단", "취합", "김교사(1-1)"));
            Directory.CreateDirectory("web/files/schoolschedule/data/c" + Year);
            File.WriteAllLines("web/files/schoolschedule/data/c" + Year + "/1_1", new[] { "#zw_0=이름", "#zw_1=인원", "#zw_2=", "#zw_3=" });
            Main(f =>
            {
                Assert.True(new cchh_replyForm(1).insert_suhap_db2("1", "1", Year, "이름ム인원ムム", "수련회 명단", "김교사(1-1)", "1"));
                Pick(Field<iGrid>(f, "iGrid1"), "1");
                // The configured address is saved so it can be restored right after the failing
                // click.
                string server = IniControl.getIni(".\\liju", "serv", "s1");
                bool open = false;
                var said = SchoolScheduleTests.Answering(() => Call(f, "내용보기ToolStripMenuItem_Click"), d =>
                {
                    if (d is cchh_replyForm)
                    {
                        var hwp = Field<AxHWPCONTROLLib.AxHwpCtrl>(d, "axHwpCtrl1");
                        hwp.PutFieldText("#zw_2", "3-1");
                        hwp.PutFieldText("#zw_3", "25");
                        IniControl.setIni(".\\liju", "serv", "s1", "127.0.0.1:1/");   // nothing answers there
                        Field<Button>(d, "button1").PerformClick();
                        // Restored before anything else, so later calls reach the test server
                        // again.
                        IniControl.setIni(".\\liju", "serv", "s1", server);
                        // True only if the reply window is still shown and did not close with OK.
                        open = d.Visible && d.DialogResult != DialogResult.OK;
                        d.Close();
                        return;
                    }
                    Field<Button>(d, "button_cchh").PerformClick();
                    d.Close();
                });
                // The failure message is the only one shown, so no done prompt follows.
                Assert.Equal(new[] { "저장하는 데 실패했습니다." }, said);
                Assert.True(open);
                Assert.Equal("", IniControl.getIni(".\\ssj.ini", "ssset", "replysno"));
            });
        }

        [Fact]
        public void TheReplyTabListsRequestsToMeMineAndAnsweredOnesAndTheIconJumpsThere()
        {
            TestData.NewFolder();
            // Record 1 is a request to me, record 2 one of my own, and record 3 a request that
            // record 4 answers from me.
            Seed(Item("체험학습 신청서", "공문", "김교사(1-1)"), Item("학부모 상담 일정", "행사", "홍길동(3-1)"),
                Item("교과서 수량 조사", "공문", "김교사(1-1)"), Reply("3", "홍길동(3-1)"));
            Main(f =>
            {
                var mun = Field<PictureBox>(f, "pictureBox_mun");
                iGrid g = Field<iGrid>(f, "iGrid_reply");
                Assert.True(mun.Visible);
                Call(f, "pictureBox_mun_Click");
                Assert.Equal("회신", Field<TabControl>(f, "tabControl1").SelectedTab.Text);
                // By default only record 1 is listed; radioButton_r1 lists record 2 and
                // radioButton_r2 lists record 3.
                Assert.Equal(new[] { "1" }, Shown(g));
                Field<RadioButton>(f, "radioButton_r1").PerformClick();
                Assert.Equal(new[] { "2" }, Shown(g));
                Field<RadioButton>(f, "radioButton_r2").PerformClick();
                Assert.Equal(new[] { "3" }, Shown(g));
                // The index is taken over all rows, placeholders included, so it addresses the
                // grid row that shows record 3.
                Assert.Equal("1", g.Cells[Array.IndexOf(Enumerable.Range(0, g.Rows.Count).Select(i => g.Cells[i, "c8"].Value.ToString()).ToArray(), "3"), "c3"].Value);
                Field<RadioButton>(f, "radioButton_r0").PerformClick();
                Pick(g, "1");
                // Hiding the only request to me empties the list and hides the pictureBox_mun
                // icon.
                Call(f, "숨기기ToolStripMenuItem_Click");
                Assert.Empty(Shown(g));
                Assert.False(mun.Visible);
                // checkBox1_hide2 brings the hidden item back into the list.
                Tick(Field<CheckBox>(f, "checkBox1_hide2"));
                Assert.Equal(new[] { "1" }, Shown(g));
                Tick(Field<CheckBox>(f, "checkBox1_pulchigi2"));
                Pick(g, "1");
                // With checkBox1_pulchigi2 on, the selected row is taller than 24 pixels.
                Assert.True(g.SelectedRows[0].Height > 24);
            });
        }

        [Fact]
        public void DoneStrikesAnItemOutForMeAndAReportForTheSchoolAndUndoTakesItBack()
        {
            TestData.NewFolder();
            // Record 1 is an ordinary event and record 2 is a report (공문보고), which the two tests
            // treat differently.
            Seed(Item("운동회", "행사", "김교사(1-1)"), Item("학교폭력 실태조사", "공문보고", "김교사(1-1)"));
            Main(f =>
            {
                iGrid g = Field<iGrid>(f, "iGrid1");
                // A cell with no font counts as not struck.
                Func<string, bool> struck = sno => { Pick(g, sno); return g.Cells[g.SelectedRows[0].Index, "c1"].Font?.Strikeout == true; };
                // Reads s19 of record 2, the table's second line.
                Func<string> flag = () => File.ReadAllLines("web/db/ss")[1].Split('&').Single(v => v.StartsWith("s19="));
                foreach (string sno in new[] { "1", "2" }) { Pick(g, sno); Call(f, "완료처리ToolStripMenuItem_Click"); }
                Assert.True(struck("1") && struck("2"));
                // Only the event goes into aa_done; the report is instead flagged s19=1 on the
                // server, as the next line checks.
                Assert.Equal(new[] { "1" }, Field<List<string>>(f, "aa_done"));
                Assert.Equal("s19=1", flag());
                Call(f, "Form1_Deactivate");
                // Leaving the window writes s6=1 into the user's record.
                Assert.Contains("s6=1", File.ReadAllText("web/db/user"));
                foreach (string sno in new[] { "1", "2" }) { Pick(g, sno); Call(f, "완료취소ToolStripMenuItem_Click"); }
                Assert.False(struck("1") || struck("2"));
                Assert.Empty(Field<List<string>>(f, "aa_done"));
                // Undo clears aa_done and sets the report's flag back to s19=0.
                Assert.Equal("s19=0", flag());
            });
        }

        [Fact]
        public void AHiddenItemStaysHiddenAfterARestartUntilShownAgain()
        {
            TestData.NewFolder();
            Seed(Item("운동회", "행사", "김교사(1-1)"));
            Main(f =>
            {
                iGrid g = Field<iGrid>(f, "iGrid1");
                Pick(g, "1");
                Call(f, "숨기기ToolStripMenuItem_Click");
                Assert.Empty(Shown(g));
                Call(f, "Form1_Deactivate");   // the user turns to another window: the hidden list goes up
            });
            // The second Main reuses the same folder, ini files and tables, so whatever stays
            // hidden was stored by the first run.
            Main(f =>
            {
                iGrid g = Field<iGrid>(f, "iGrid1");
                Assert.Empty(Shown(g));
                Tick(Field<CheckBox>(f, "checkBox1_hide"));
                Pick(g, "1");
                // With hidden items shown, a hidden row's c4 cell has a Silver background.
                Assert.Equal(System.Drawing.Color.Silver, g.Cells[g.SelectedRows[0].Index, "c4"].BackColor);
                Call(f, "보이기ToolStripMenuItem_Click");
                // Unticking turns the display of hidden items off again, and the item still shows
                // because 보이기 cleared its hidden mark.
                Tick(Field<CheckBox>(f, "checkBox1_hide"));
                Assert.Equal(new[] { "1" }, Shown(g));
            });
        }
    }
}
