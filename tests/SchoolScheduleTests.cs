/*
 * Tests drive Form_ss_start in a fresh folder. Each seeds susd.smd with Sql, starts the web server
 * with Serve where the handler needs it, shows the form, selects a grid row and invokes private
 * handlers through Call. While a handler blocks on modal windows, Answering closes them: message
 * boxes of kjuclass.Form1 have their label text collected for asserts, and other dialogs go to the
 * test's answer delegate. The server is stopped in finally, so a failed assert does not leave it
 * listening. The helpers are internal so other test classes can reuse them.
 */
extern alias program;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;
using program::System.Data.OleDb;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019: the login list of school_schedule.exe (Form_ss_start) against the replacement web server.
    public class SchoolScheduleTests
    {
        internal static WebServer Serve() => TestData.Serve();

        internal static object Sql(string db, string sql, params object[] values) => TestData.Scalar(db, sql, values);

        // The school year of today and the next day (3.1 to the end of February; on its last day the next, as installed before it
        // starts), laid as inis.ini [ayear] ayear: 019's day and the event dialog's dates are held within it and the year before
        // (Form1.set_yymmdd_max_min), so after the shipped year they stopped at its last day.
        internal static int SchoolYear(DateTime d) => d.Month <= 2 ? d.Year - 1 : d.Year;
        /// <summary>
        /// Year takes tomorrow, so on the last day of February the coming year is already chosen.
        /// </summary>
        internal static string Year => SchoolYear(DateTime.Today.AddDays(1)).ToString();
        /// <summary>
        /// Writing it into inis.ini keeps Form1's date limits around the current year.
        /// </summary>
        internal static void ThisYear() => IniControl.setIni(".\\inis.ini", "ayear", "ayear", Year);

        // Runs act while a timer answers each modal dialog once (answer returns the messages shown).
        internal static List<string> Answering(Action act, Action<Form> answer)
        {
            var said = new List<string>();
            // A timer keeps ticking while a dialog stays open; HashSet.Add returns false for a
            // form already handled, so each dialog is answered only once.
            var seen = new HashSet<Form>();
            // A WinForms Timer ticks on the UI thread inside the modal message loop that act
            // blocks in, which is what lets it reach the dialogs.
            var t = new Timer { Interval = 150 };
            t.Tick += (s, e) =>
            {
                // ToList snapshots OpenForms before answering, since closing forms changes that
                // collection.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                {
                    if (f is dravalio.schoolmaster.kjuclass.Form1)
                    {
                        said.Add(f.Controls.OfType<Label>().First().Text);
                        // Setting DialogResult closes the modal box: Yes when it offers a "예"
                        // button, OK otherwise.
                        f.DialogResult = f.Controls.OfType<Button>().Any(b => b.Text == "예") ? DialogResult.Yes : DialogResult.OK;
                    }
                    else f.BeginInvoke(new Action(() => answer(f)));
                }
            };
            t.Start();
            // The timer is stopped in finally, so a throwing act leaves no timer answering later
            // tests' dialogs.
            try { act(); } finally { t.Stop(); }
            return said;
        }

        static Form_ss_start Start()
        {
            var f = new Form_ss_start();
            // Show runs the form's Load, which fills dataGridView1 and puts the calendars in
            // bin_ss.
            f.Show();
            return f;
        }

        static void Select(Form_ss_start f, int row)
        {
            var g = Field<DataGridView>(f, "dataGridView1");
            // Both the current cell and the selection are moved to the row's first cell.
            g.CurrentCell = g[0, row];
            g.Rows[row].Cells[0].Selected = true;
        }

        [Fact]
        public void TheLoginListShowsTheRegisteredSchoolsButNotTestOnes()
        {
            TestData.NewFolder();
            Sql("susd.smd", "insert into hak(jiyuk, ahak, haksno) values(?, ?, ?)", "서울", "한빛초등학교", "7");
            // The "테스트" region row is inserted only to be left out of the grid.
            Sql("susd.smd", "insert into hak(jiyuk, ahak, haksno) values(?, ?, ?)", "테스트", "시험초등학교", "8");
            using (var f = Start())
            {
                var g = Field<DataGridView>(f, "dataGridView1");
                Assert.Equal(1, g.Rows.Count);
                Assert.Equal("한빛초등학교", g["Column2", 0].Value);
                Assert.True(File.Exists("bin_ss/sm_md.mdb"));
            }
        }

        // The server has no registration of the school: the job refuses and the local list stays empty.
        [Fact]
        public void RegisteringASchoolTheServerDoesNotKnowIsRefused()
        {
            TestData.NewFolder();
            WebServer s = Serve();
            try
            {
                using (var f = Start())
                {
                    var said = Answering(() => Call(f, "button1_Click"), d =>
                    {
                        var boxes = d.Controls.OfType<TextBox>().ToList();
                        // pop_select_school gets region, name and code. pop_queForm1 shows a sum
                        // question whose answer goes in its first text box.
                        if (d is pop_select_school) { boxes[0].Text = "서울"; boxes[1].Text = "한빛"; boxes[2].Text = "1234"; d.DialogResult = DialogResult.OK; }
                        if (d is pop_queForm1)
                        {
                            // Example: a label "3+4=" splits on '+' and '=' into "3", "4" and "",
                            // and 7 is typed.
                            string[] q = d.Controls.OfType<Label>().First().Text.Split(new[] { '+', '=' });
                            boxes[0].Text = (int.Parse(q[0]) + int.Parse(q[1])).ToString();
                            d.Controls.OfType<Button>().First().PerformClick();
                        }
                    });
                    Assert.Contains("학교사용신청을 하지 않은 학교", said.Single());
                    // Scalar returns an object, so the count is converted before comparing with
                    // 0L.
                    Assert.Equal(0L, Convert.ToInt64(Sql("susd.smd", "select count(*) from hak")));
                }
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void DeletingASchoolRemovesItFromTheListAndTheDatabase()
        {
            TestData.NewFolder();
            Sql("susd.smd", "insert into hak(jiyuk, ahak, haksno) values(?, ?, ?)", "서울", "한빛초등학교", "7");
            Sql("susd.smd", "insert into hak(jiyuk, ahak, haksno) values(?, ?, ?)", "부산", "바다초등학교", "9");
            using (var f = Start())
            {
                Select(f, 0);
                // The only window is the confirmation box, which the kjuclass branch answers with
                // Yes.
                var said = Answering(() => Call(f, "학교삭제ToolStripMenuItem_Click"), d => { });
                Assert.Contains("를 삭제할까요?", said.Single());
                Assert.Equal("바다초등학교", Sql("susd.smd", "select ahak from hak"));
                Assert.Equal(1, Field<DataGridView>(f, "dataGridView1").Rows.Count);
            }
        }

        // A user of the local list who is not signed up on the school's server does not reach the main window.
        [Fact]
        public void LoggingIntoASchoolNeedsTheUserOnTheSchoolsServer()
        {
            TestData.NewFolder();
            WebServer s = Serve();
            try
            {
                Sql("susd.smd", "insert into hak(jiyuk, ahak, haksno) values(?, ?, ?)", "서울", "한빛초등학교", "7");
                // The list dialog shows this row as aname(ayear-aban), here "김교사(3-2)".
                Sql("susd.smd", "insert into usd(jiyuk, ahak, aname, ayear, aban, amho, sp2) values(?, ?, ?, ?, ?, ?, ?)", "서울", "한빛초등학교", "김교사", "3", "2", "0", "0");
                using (var f = Start())
                {
                    Select(f, 0);
                    var users = new List<string>();
                    var said = Answering(() => Call(f, "login_hak"), d =>
                    {
                        var list = d.Controls.OfType<ListBox>().First();
                        users.AddRange(list.Items.Cast<string>());
                        list.SelectedIndex = 0;
                        d.Controls.OfType<Button>().First(b => b.Text == "로그인").PerformClick();
                        // After the login click, Cancel closes the list dialog if it is still
                        // open.
                        d.DialogResult = DialogResult.Cancel;
                    });
                    Assert.Equal(new[] { "김교사(3-2)" }, users);
                    Assert.Equal("학교 서버에 등록된 사용자가 아닙니다.", said.Single());
                    // No main window and an empty ssj.ini sno both show that no sign-in happened.
                    Assert.False(f.Ee_start_mainform);
                    Assert.Equal("", IniControl.getIni(".\\ssj.ini", "login", "sno"));
                }
            }
            finally { s.Stop(); }
        }
    }
}
