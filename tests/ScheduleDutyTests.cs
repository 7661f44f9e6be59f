/*
 * Drives the main schedule form's duty, iCalendar and search features by calling its private
 * handlers and reading its private controls through TestData's Field and Call helpers. Each test
 * first writes the server's user, hak and ss table files, then starts the server, opens the form
 * and stops the server in a finally block. SchoolScheduleTests.Answering runs a handler, passes
 * each dialog it raises to a filler, and returns the messages shown, which the tests check with
 * Single and Contains. Grid checks go through Column and Pick, which skip rows whose c8 cell is
 * null or "-1".
 */
extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.school_schedule;
using program::ssmain;
using TenTec.Windows.iGridLib;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019's duty tab (pop_add_bokmu), iCalendar export (pop_ical_maker) and search, from Form1 opened behind the
    // sign-in, against the replacement web server.
    public class ScheduleDutyTests
    {
        // The school's settings, users and events on the server (its table files: one record a line, as sent).
        static WebServer Serve(params string[] events)
        {
            // The table files must exist before TestData.Serve starts, so writing them comes
            // first.
            Directory.CreateDirectory("web/db");
            // The duty test expects user 1's name in the writer column.
            File.WriteAllLines("web/db/user", new[] { "sno=1&s1=1&yundo=26&s2=홍길동(3-1)", "sno=2&s1=1&yundo=26&s2=김교사(2-1)" });
            File.WriteAllLines("web/db/hak", new[] { "s1=1&yundo=26&z1=&z2=&z3=&z4=" });
            // With no events the params array is empty, and an empty ss file is written.
            File.WriteAllLines("web/db/ss", events);
            return TestData.Serve();
        }

        static void Tab(Form1 f, string text)
        {
            var tabs = Field<TabControl>(f, "tabControl1");
            // First throws if no tab page has exactly this text, so a misspelt tab name fails the
            // test here.
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == text);
        }

        static string[] Column(iGrid g, string col)
        {
            // A null c8 counts as "-1", so such rows are left out, and a null cell in the asked
            // column reads as "". For example, a grid holding one "-1" row and one event row gives
            // a one-element array.
            return Enumerable.Range(0, g.Rows.Count).Where(r => (g.Cells[r, "c8"].Value ?? "-1").ToString() != "-1").Select(r => (g.Cells[r, col].Value ?? "").ToString()).ToArray();
        }

        static void Pick(iGrid g)
        {
            // Selects the first row Column would count; a grid with no such row throws.
            g.Rows[Enumerable.Range(0, g.Rows.Count).First(r => (g.Cells[r, "c8"].Value ?? "-1").ToString() != "-1")].Selected = true;
        }

        [Fact]
        public void ADutyIsAddedEditedAndDeletedInTheDutyTab()
        {
            TestData.NewFolder();
            WebServer s = Serve();
            try
            {
                using (Form1 f = TestData.ScheduleMain())
                {
                    Tab(f, "복무");
                    var g = Field<iGrid>(f, "iGrid_bokmu");
                    // The dialog's only Panel holds four ComboBoxes, set here in the order start
                    // hour, start minute, end hour, end minute.
                    SchoolScheduleTests.Answering(() => Call(f, "Button_add_Click"), d =>
                    {
                        d.Controls.OfType<ComboBox>().First().Text = "출장";
                        var users = d.Controls.OfType<CheckedListBox>().Single();
                        users.SetItemChecked(users.Items.IndexOf("김교사(2-1)"), true);
                        var time = d.Controls.OfType<Panel>().Single().Controls.OfType<ComboBox>().ToArray();
                        time[0].SelectedItem = "9"; time[1].SelectedItem = "00"; time[2].SelectedItem = "12"; time[3].SelectedItem = "30";
                        d.Controls.OfType<TextBox>().Single().Text = "교육청";
                        d.Controls.OfType<Button>().First(b => b.Text == "저 장").PerformClick();
                    });
                    Assert.Equal(new[] { "출장" }, Column(g, "c1"));
                    Assert.Equal(new[] { "김교사(2-1)" }, Column(g, "c2"));
                    // The content column joins the text with the times: hour "9" and minute "00"
                    // show as "9:00", with no leading zero.
                    Assert.Equal(new[] { "교육청【 9:00 ~ 12:30 】" }, Column(g, "c3"));
                    // The writer column holds user 1 even though user 2 was the only one checked.
                    Assert.Equal(new[] { "홍길동(3-1)" }, Column(g, "c4"));

                    // Pick runs again because the edit menu acts on the selected row.
                    Pick(g);
                    string title = null;
                    SchoolScheduleTests.Answering(() => Call(f, "수정ToolStripMenuItem1_Click"), d =>
                    {
                        // The title is captured inside the filler and asserted after the handler
                        // returns.
                        title = d.Text;
                        var duty = d.Controls.OfType<ComboBox>().First();
                        Assert.Equal("출장", duty.Text);
                        duty.Text = "연수";
                        d.Controls.OfType<Button>().First(b => b.Text == "저 장").PerformClick();
                    });
                    Assert.Equal("복무 수정", title);
                    Assert.Equal(new[] { "연수" }, Column(g, "c1"));
                    // The checked user survives an edit that only changes the duty type.
                    Assert.Equal(new[] { "김교사(2-1)" }, Column(g, "c2"));

                    Pick(g);
                    // The empty filler leaves the confirmation to Answering, whose returned
                    // messages are checked next.
                    var said = SchoolScheduleTests.Answering(() => Call(f, "삭제ToolStripMenuItem1_Click"), d => { });
                    // The question joins the c1 value with the content text, without the time
                    // part.
                    Assert.Contains("《연수-교육청》을 삭제하시겠습니까?", said.Single());
                    Assert.Empty(Column(g, "c1"));
                    // Trim lets an empty table that ends in a newline still match.
                    Assert.Equal("", File.ReadAllText("web/db/bokmu").Trim());
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void TheEventsOfAPeriodAreSavedAsAnICalendarFile()
        {
            TestData.NewFolder();
            // Three days ahead keeps the event in the future, and yyyyMMdd matches both the s6
            // field and the DTSTART value.
            string day = DateTime.Today.AddDays(3).ToString("yyyyMMdd");
            // Only sno=1 should be exported; sno=2 is for another grade and sno=3 lies in 2020
            // with s16 2019.
            WebServer s = Serve("sno=1&tn=1&s1=1&s2=0&s3=학부모 상담&s4=1학기 상담 주간&s5=3학년&s6=" + day + "&s11=김교사(2-1)&s15=2026-03-02 09:00:00&s16=2026",
                "sno=2&tn=1&s1=1&s2=0&s3=2학년 현장학습&s5=2학년&s6=" + day + "&s11=김교사(2-1)&s15=2026-03-02 09:00:00&s16=2026",
                "sno=3&tn=1&s1=1&s2=0&s3=지난 회의&s6=20200101&s11=김교사(2-1)&s15=2020-01-01 09:00:00&s16=2019");
            try
            {
                using (Form1 f = TestData.ScheduleMain())
                {
                    string to = Path.GetFullPath("out");
                    Directory.CreateDirectory(to);
                    // Presetting SelectedPath lets the folder dialog be answered with OK alone.
                    Field<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = to;
                    var said = SchoolScheduleTests.Answering(() => Call(f, "button_save_ical_Click"), d =>
                    {
                        // Both dialogs pass through this filler: the pop_ical_maker one is
                        // confirmed with 만들기.
                        if (d is pop_ical_maker) d.Controls.OfType<Button>().First(b => b.Text == "만들기").PerformClick();
                        else d.DialogResult = DialogResult.OK;   // the folder picked before
                    });
                    Assert.Contains("스쿨마스터일정.ics 파일로 저장을 했습니다.", said.Single());
                    // only the event for the user's grade; all-day on its day
                    Assert.Equal("BEGIN:VCALENDAR\r\nPRODID:-//Example Soft//Schoommaster Calendar 1.0//KO\r\nVERSION:2.0\r\nBEGIN:VEVENT\r\n"
                        + "DTSTART;VALUE=DATE:" + day + "\r\nDTEND;VALUE=DATE:" + day + "\r\nSUMMARY:학부모 상담\r\nDESCRIPTION:1학기 상담 주간\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n",
                        File.ReadAllText(Path.Combine(to, "스쿨마스터일정.ics")).Replace("\r\n", "\n").Replace("\n", "\r\n"));
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void SearchFindsTitlesContentsAndWritersInTheCheckedSchoolYears()
        {
            TestData.NewFolder();
            // The three events carry s16 2026, 2025 and 2024, and their writers are 김교사, 홍길동 and
            // 김교사.
            WebServer s = Serve("sno=1&tn=1&s1=1&s2=0&s3=체육대회 준비&s4=운동장 정리&s6=20260505&s11=김교사(2-1)&s15=2026-04-01 09:00:00&s16=2026",
                "sno=2&tn=1&s1=1&s2=0&s3=체육대회 결과&s4=사진 정리&s6=20250505&s11=홍길동(3-1)&s15=2025-05-06 09:00:00&s16=2025",
                "sno=3&tn=1&s1=1&s2=0&s3=체육대회 기록&s4=&s6=20240505&s11=김교사(2-1)&s15=2024-05-06 09:00:00&s16=2024");
            try
            {
                using (Form1 f = TestData.ScheduleMain())
                {
                    Tab(f, "검색");
                    var g = Field<iGrid>(f, "iGrid_search");
                    var dae = Field<ComboBox>(f, "comboBox_searchdae");
                    var text = Field<TextBox>(f, "textBox_serch");
                    // Results are sorted so the asserts don't depend on grid order.
                    Func<string, string, string[]> search = (by, what) =>
                    {
                        dae.Text = by;
                        text.Text = what;
                        Call(f, "button_search_Click_1");
                        return Column(g, "c1").OrderBy(x => x).ToArray();
                    };
                    // Without the checkbox only the 2026 event is found.
                    Assert.Equal(new[] { "체육대회 준비" }, search("제목", "체육대회"));
                    Field<CheckBox>(f, "checkBox_s1").Checked = true;   // 지난학년도 too
                    // The 2024 event is still missing with the checkbox set, so only one earlier
                    // year is added.
                    Assert.Equal(new[] { "체육대회 결과", "체육대회 준비" }, search("제목", "체육대회"));
                    Assert.Equal(new[] { "체육대회 결과" }, search("내용", "사진"));
                    // The 2024 event by the same writer stays out because of its year.
                    Assert.Equal(new[] { "체육대회 준비" }, search("작성자", "김교사"));
                    Field<RadioButton>(f, "radioButton_s2").Checked = true;   // 내글
                    // Only the event written by 홍길동(3-1), user 1 in the seeded table, remains.
                    Assert.Equal(new[] { "체육대회 결과" }, search("제목", "체육대회"));
                }
            }
            finally { s.Stop(); }
        }
    }
}
