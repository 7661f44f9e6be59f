/*
 * Checks adding, editing, copying and deleting events through the main form's private handlers,
 * which are reached by reflection. Run gives each test a fresh folder, calls ThisYear, starts the
 * server and opens the form, and it disposes the form before the server stops. Seed writes events
 * straight to the server through ss_insert_iljung_webdb and Button_refresh_Click loads them into
 * the form. Events then reads the form's ww_iljung_web list and splits each record on 'レ' into
 * fields. Dialog fills the Form_add_injung dialog and clicks its OK button, and it hands any other
 * dialog to an optional handler.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.school_schedule;
using TenTec.Windows.iGridLib;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019: adding, editing, copying and deleting an event (Form_add_injung, dell_iljung_web) from Form1 opened
    // behind the sign-in, against the replacement web server.
    public class ScheduleEventTests
    {
        /// <summary>
        /// yyyyMMdd is the format of date fields 6, 17 and 18.
        /// </summary>
        static string Today => DateTime.Today.ToString("yyyyMMdd");
        static string Year => SchoolScheduleTests.Year;

        // An event of user 홍길동(3-1) for today, as the server keeps it (fields 0–20).
        static string Seed(string title, string bunryu = "학교행사", string parent = "")
        {
            // Field 0 stays empty for the server to number. Field 3 is the title, 4 the content, 5
            // the target, 6 the date, 7 the category, 11 the writer, 14 the parent event's sno and
            // 16 the year.
            string rec = string.Join("レ", new[] { "", "1", "0", title, "내용", "3학년", Today, bunryu, "", "", "0", "홍길동(3-1)", "", "", parent, "", Year, Today, Today, "0", "0" });
            // The return value is used as the new event's sno, which Pick and the asserts match
            // against c8 and field 0.
            return new dravalio.web_hamsu_ss.Form1(1).ss_insert_iljung_webdb(rec);
        }

        /// <summary>
        /// A snapshot of the form's list, current only as of the last load or refresh.
        /// </summary>
        static List<string[]> Events(Form1 f) => Field<List<string>>(f, "ww_iljung_web").Select(r => r.Split('レ')).ToList();

        // The row of the day list with the event's sno, selected as a click leaves it.
        static void Pick(Form1 f, string sno)
        {
            iGrid g = Field<iGrid>(f, "iGrid1");
            // The cast needs c8 to hold a string, and First throws if the sno isn't listed.
            g.Rows[Enumerable.Range(0, g.Rows.Count).First(r => (string)g.Cells[r, "c8"].Value == sno)].Selected = true;
        }

        // Runs the job; the event dialog is filled by fill and confirmed with 확 인.
        static List<string> Dialog(Action job, Action<Form_add_injung> fill, Action<Form> other = null) =>
            SchoolScheduleTests.Answering(job, d =>
            {
                // With no other handler, other dialogs are ignored.
                if (!(d is Form_add_injung a)) { other?.Invoke(d); return; }
                fill(a);
                Field<Button>(a, "button_ok").PerformClick();
            });

        static void Run(Action<Form1> job)
        {
            TestData.NewFolder();
            SchoolScheduleTests.ThisYear();
            var s = TestData.Serve();
            try
            {
                using (Form1 f = TestData.ScheduleMain()) job(f);
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void AddingAnEventListsItForItsDay()
        {
            Run(f =>
            {
                var said = Dialog(() => Call(f, "Button_add_Click"), a =>
                {
                    Field<ComboBox>(a, "comboBox_bunryu").Text = "학교행사";
                    Field<TextBox>(a, "textBox_title").Text = "학부모 상담";
                    var targets = Field<CheckedListBox>(a, "checkedListBox_daesang");
                    targets.SetItemChecked(targets.Items.IndexOf("3학년"), true);
                });
                // No message was shown while saving.
                Assert.Empty(said);
                string[] e = Events(f).Single();
                // The writer is user 1, and fields 17 and 18 both hold today.
                Assert.Equal(new[] { "1", "0", "학부모 상담", "3학년", Today, "학교행사", "홍길동(3-1)", Year, Today, Today },
                    new[] { e[1], e[2], e[3], e[5], e[6], e[7], e[11], e[16], e[17], e[18] });
                iGrid g = Field<iGrid>(f, "iGrid1");
                // The new row's c8 must equal the stored sno.
                Assert.Contains(Enumerable.Range(0, g.Rows.Count), r => (string)g.Cells[r, "c1"].Value == "학부모 상담" && (string)g.Cells[r, "c8"].Value == e[0]);
            });
        }

        [Fact]
        public void EditingAnEventChangesItInPlace()
        {
            Run(f =>
            {
                string sno = Seed("학부모 상담");
                // The refresh loads the seeded event into the day list before Pick looks for it.
                Call(f, "Button_refresh_Click");
                Pick(f, sno);
                Dialog(() => Call(f, "수정ToolStripMenuItem_Click"), a =>
                {
                    Assert.Equal("학부모 상담", Field<TextBox>(a, "textBox_title").Text);
                    Field<TextBox>(a, "textBox_title").Text = "학부모 상담 주간";
                    Field<DateTimePicker>(a, "dateTimePicker2").Value = DateTime.Today.AddDays(1);
                });
                string[] e = Events(f).Single();
                string next = DateTime.Today.AddDays(1).ToString("yyyyMMdd");   // each day of the event, as the day list matches them
                // The sno is kept. Field 6 lists every day, for example 20260302 and 20260303
                // become "20260302,20260303", and field 18 moves to the new end day.
                Assert.Equal(new[] { sno, "학부모 상담 주간", "3학년", "내용", Today + "," + next, next }, new[] { e[0], e[3], e[5], e[4], e[6], e[18] });
            });
        }

        [Fact]
        public void CopyingAnEventAddsANewOneByTheUser()
        {
            Run(f =>
            {
                string sno = Seed("학부모 상담");
                Call(f, "Button_refresh_Click");
                Pick(f, sno);
                Dialog(() => Call(f, "복사ToolStripMenuItem_Click"), a => Field<TextBox>(a, "textBox_title").Text = "학부모 상담 2차");
                var e = Events(f);
                // The original comes first and the copy after it.
                Assert.Equal(new[] { "학부모 상담", "학부모 상담 2차" }, e.Select(x => x[3]));
                // A copy gets its own sno instead of overwriting the picked event.
                Assert.NotEqual(sno, e[1][0]);
            });
        }

        // The event goes with its replies, its collection's rows and its template on the server.
        [Fact]
        public void DeletingACollectionRemovesItsRepliesRowsAndTemplate()
        {
            Run(f =>
            {
                string sno = Seed("명단 취합", "취합");
                // A reply is linked to the collection through field 14, the parent sno.
                Seed("회신", "", sno);
                // Adds a collection row under the event's sno, later looked up with
                // ss_select_suhap_reply_allnae.
                new cchh_replyForm(1).insert_suhap_db2(sno, "1", Year, "이름ム", "명단 취합", "홍길동(3-1)", "1");
                // The template path is c{Year}/1_{sno}; for example, Year 2026 and sno 5 give
                // c2026/1_5.
                string template = Path.Combine("web", "files", "schoolschedule", "data", "c" + Year, "1_" + sno);
                Directory.CreateDirectory(Path.GetDirectoryName(template));
                File.WriteAllText(template, "<HWPML/>");
                Call(f, "Button_refresh_Click");
                Pick(f, sno);
                var said = SchoolScheduleTests.Answering(() => Call(f, "삭제ToolStripMenuItem_Click"), d => { });
                Assert.Contains("《명단 취합》을 삭제하시겠습니까?", said.Single());
                // The seeded reply is dated today, so an empty list shows it was deleted along
                // with the collection.
                Assert.Empty(Events(f));
                Assert.Equal("", new dravalio.web_hamsu_ss.Form1(1).ss_select_suhap_reply_allnae(sno, "1", Year));
                Assert.False(File.Exists(template));
            });
        }

        // 삭제 on the search tab deletes the search result picked there, not the row still selected in the day list.
        [Fact]
        public void DeletingASearchResultDeletesThatEvent()
        {
            Run(f =>
            {
                string kept = Seed("학부모 상담");
                string found = Seed("체육대회");
                Call(f, "Button_refresh_Click");
                // The day-list row is selected first, so the delete has to use the search
                // selection.
                Pick(f, kept);
                var tabs = Field<TabControl>(f, "tabControl1");
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == "검색");
                Field<ComboBox>(f, "comboBox_searchdae").Text = "제목";
                Field<TextBox>(f, "textBox_serch").Text = "체육대회";
                Call(f, "button_search_Click_1");
                iGrid g = Field<iGrid>(f, "iGrid_search");
                g.Rows[Enumerable.Range(0, g.Rows.Count).First(r => (string)g.Cells[r, "c8"].Value == found)].Selected = true;
                var said = SchoolScheduleTests.Answering(() => Call(f, "삭제ToolStripMenuItem_Click"), d => { });
                Assert.Contains("《체육대회》을 삭제하시겠습니까?", said.Single());
                // Going back to the first tab and refreshing reloads the list from the server.
                tabs.SelectedIndex = 0;
                Call(f, "Button_refresh_Click");
                Assert.Equal(new[] { kept }, Events(f).Select(e => e[0]));
            });
        }

        // A 취합 item takes its template through cchh_hwp_load; down_suhap_file brings it back for cchh_replyForm.
        [Fact]
        public void ACollectionKeepsItsTemplateOnTheServer()
        {
            Run(f =>
            {
                string hwp = Path.GetFullPath("명단.hwp");
                // A one-row table with "이름" in its first cell and an empty second cell.
                File.WriteAllText(hwp, "<HWPML><BODY><SECTION><P><TEXT><TABLE RowCount=\"1\" ColCount=\"2\"><ROW>"
                    + "<CELL ColAddr=\"0\" RowAddr=\"0\" Height=\"282\"><PARALIST><P><TEXT><CHAR>이름</CHAR></TEXT></P></PARALIST></CELL>"
                    + "<CELL ColAddr=\"1\" RowAddr=\"0\" Height=\"282\"><PARALIST><P><TEXT><CHAR></CHAR></TEXT></P></PARALIST></CELL>"
                    + "</ROW></TABLE></TEXT></P></SECTION></BODY></HWPML>");
                var said = Dialog(() => Call(f, "Button_add_Click"), a =>
                {
                    Field<ComboBox>(a, "comboBox_bunryu").Text = "취합";
                    Field<TextBox>(a, "textBox_title").Text = "명단 취합";
                    // button_cchh raises cchh_hwp_load, and the file chooser goes to
                    // TestData.Choose with the hwp path.
                    Field<Button>(a, "button_cchh").PerformClick();
                }, d =>
                {
                    if (d is cchh_hwp_load h)
                    {
                        // This Windows Forms timer ticks on the UI thread while the dialog is open
                        // and polls every 100 ms. It stops on the first tick where ccfile is set,
                        // so button1 is clicked only once.
                        var t = new Timer { Interval = 100 };
                        t.Tick += (s, e) => { if (Field<string>(h, "ccfile") != "") { t.Stop(); Field<Button>(h, "button1").PerformClick(); } };
                        t.Start();
                    }
                    else TestData.Choose(d, hwp);
                });
                Assert.Empty(said);
                string sno = Events(f).Single()[0];
                // Backslashes become '/' in the returned local path before it is read.
                string back = new Form_add_injung(1).down_suhap_file(Year, "1", sno);
                // The template downloaded again contains an element named "#zw_1".
                Assert.Contains("Name=\"#zw_1\"", File.ReadAllText(back.Replace('\\', '/')));
                string[] row = new dravalio.web_hamsu_ss.Form1(1).ss_select_suhap_reply_allnae(sno, "1", Year).Split('レ');
                // Field 3 of the collection row holds the writer and field 5 the title.
                Assert.Equal(new[] { "홍길동(3-1)", "명단 취합" }, new[] { row[3], row[5] });
            });
        }
    }
}
