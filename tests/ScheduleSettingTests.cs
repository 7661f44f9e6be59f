extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;
using Xunit;
using static ssmain.Tests.TestData;

namespace ssmain.Tests
{
    // 019's main window behind the sign-in: 환경 설정 (pop_setting and the forms it opens), memo, refresh and log out.
    public class ScheduleSettingTests
    {
        const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static Button Button(Form f, string text) => f.Controls.OfType<Button>().First(b => b.Text == text);

        // A folder with the signed-in user's record on the school's server (this year's, the records the code reads), then the server.
        static program::ssmain.WebServer Server(params string[] users)
        {
            TestData.NewFolder();
            Directory.CreateDirectory("web/db");
            File.WriteAllLines("web/db/user", new[] { "sno=1&yundo=26&s1=1&s2=" + Uri.EscapeDataString("홍길동(3-1)") + "&s3=1234&s4=hong&s5=12" }.Concat(users));
            return TestData.Serve();
        }

        // A program the window starts by name, here a script that leaves the file "restarted".
        static void Marker(string exe)
        {
            File.WriteAllText(exe, "#!/bin/sh\ntouch restarted\n");
            System.Diagnostics.Process.Start("chmod", "+x " + exe).WaitForExit();
        }

        static bool Restarted()
        {
            for (int i = 0; i < 50 && !File.Exists("restarted"); i++) System.Threading.Thread.Sleep(100);
            return File.Exists("restarted");
        }

        static string Record(string table, int line) => Uri.UnescapeDataString(File.ReadAllLines("web/db/" + table)[line]);

        // The settings of 019 opened from Form1's button, answered by answer for each modal form (messages are answered OK).
        static System.Collections.Generic.List<string> Setting(Form1 f, Action<Form> answer)
        {
            return SchoolScheduleTests.Answering(() => Field<Button>(f, "button_setting").PerformClick(), answer);
        }

        [Fact]
        public void SettingsSaveTheSchoolsCategoriesGroupsPortTheUsersColourAndTheViewSettings()
        {
            var s = Server();
            try
            {
                Form1 f = TestData.ScheduleMain();
                Setting(f, d =>
                {
                    if (d is pop_myschedule_hangmok)
                    {
                        var g = d.Controls.OfType<DataGridView>().Single();
                        g.Rows.Add("수업");
                        g.Rows.Add("동아리");
                        Button(d, "확 인").PerformClick();
                    }
                    if (!(d is pop_setting)) return;
                    var grids = d.Controls.OfType<DataGridView>().ToList();
                    grids[0].Rows.Add("일정", "학년회의", "-6943");
                    grids[1].Rows.Add("3학년", "홍길동(3-1),김교사(3-2)");
                    d.Controls.OfType<TextBox>().First().Text = "53999";
                    d.Controls.OfType<CheckBox>().First(c => c.Text == "달력에서 토요일 숨김").Checked = true;
                    d.Controls.OfType<CheckBox>().First(c => c.Text == "알림 소리").Checked = true;
                    d.Controls.OfType<Button>().First(b => b.Text == "").BackColor = System.Drawing.Color.FromArgb(-984833);
                    Button(d, "내일정 항목").PerformClick();
                    Button(d, "확 인").PerformClick();
                });
                Assert.Equal("s1=1&yundo=26&z1=일정コ학년회의よ-6943よも양식コ&z2=3학년コ홍길동(3-1),김교사(3-2)&z3=53999", Record("hak", 0));
                Assert.Equal("홍길동(3-1),김교사(3-2)", Field<System.Collections.Generic.Dictionary<string, string>>(f, "gg_group_user")["3학년"]);
                Assert.Equal(new[] { "학년회의" }, Field<System.Collections.Generic.List<string>>(f, "gg_injung_bunryu_list"));
                Assert.Equal(53999, Field<int>(f, "port"));
                Assert.Equal("-984833", Field<string>(f, "myschedule_color"));
                Assert.Contains("s8=-984833", Record("user", 0));
                Assert.False(Field<TenTec.Windows.iGridLib.iGrid>(f, "iGrid1c2").Cols["c6"].Visible);
                Assert.Equal("수업,동아리", IniControl.getIni(".\\ssj.ini", "ssset", "myhangmok"));
                // with the sound on, a message of another user plays it (the file is a blank placeholder) and reloads the duty list
                f.GetType().GetMethod("ShowMessageMethod", any).Invoke(f, new object[] { "ロss_김교사(3-2)_a" });
                System.Threading.Thread.Sleep(1000);
                f.Close();
            }
            finally { s.Stop(); }
        }

        // The password changes only with the current one; the hint is asked for, and the window closes for a new sign-in.
        [Fact]
        public void ChangingThePasswordNeedsTheCurrentOneAndClosesTheWindow()
        {
            var s = Server();
            try
            {
                Form1 f = TestData.ScheduleMain();
                string current = "0000";
                var said = Setting(f, d =>
                {
                    if (d is pop_input_bihint)
                    {
                        var boxes = d.Controls.OfType<TextBox>().ToList();
                        Assert.Equal(new[] { "5678", "hong" }, boxes.Select(b => b.Text).Reverse());
                        boxes[0].Text = "파랑";
                        Button(d, "확 인").PerformClick();
                    }
                    if (!(d is pop_setting)) return;
                    var pass = d.Controls.OfType<TextBox>().Where(t => t.UseSystemPasswordChar).ToList();
                    pass[1].Text = "5678";
                    foreach (string c in new[] { current, "1234" })
                    {
                        pass[0].Text = c;
                        Button(d, "비밀번호 변경").PerformClick();
                    }
                });
                Assert.Equal(new[] { "현재 비밀번호가 맞지 않습니다.", "비밀번호를 바꿨습니다. 다시 로그인하세요." }, said);
                Assert.StartsWith("sno=1&yundo=26&s1=1&s2=홍길동(3-1)&s3=5678&s4=파랑", Record("user", 0));
                Assert.True(f.IsDisposed);
                Assert.Equal("", IniControl.getIni(".\\ssj.ini", "login", "sno"));
            }
            finally { s.Stop(); }
        }

        // 업데이트 closes the window and starts the updater (aaup2.exe, an outside program: here a script that marks it).
        [Fact]
        public void TheUpdateClosesTheWindowAndStartsTheUpdater()
        {
            var s = Server();
            try
            {
                Marker("aaup2.exe");
                Form1 f = TestData.ScheduleMain();
                Setting(f, d => { if (d is pop_setting) Button(d, "업데이트").PerformClick(); });
                Assert.True(f.IsDisposed);
                Assert.True(Restarted());
            }
            finally { s.Stop(); }
        }

        // Last year's users not in this year's list are offered; the checked ones, their names mended, join this year with their passwords.
        [Fact]
        public void LastYearsUsersAreAddedWithTheirMendedNames()
        {
            var s = Server("sno=2&yundo=25&s1=1&s2=" + Uri.EscapeDataString("홍길동(3-1)") + "&s3=1234&s4=hong",
                           "sno=3&yundo=25&s1=1&s2=" + Uri.EscapeDataString("김교사(2-2)") + "&s3=abcd&s4=kim");
            try
            {
                Form1 f = TestData.ScheduleMain();
                var offered = new System.Collections.Generic.List<string>();
                var said = Setting(f, d =>
                {
                    if (d is pop_setting)
                    {
                        Button(d, "작년 사용자 불러오기").PerformClick();
                        Button(d, "취 소").PerformClick();
                    }
                    if (d is pop_lastuserloadForm)
                    {
                        var list = d.Controls.OfType<CheckedListBox>().Single();
                        offered.AddRange(list.Items.Cast<string>());
                        list.SetItemChecked(0, true);
                        d.Controls.OfType<CheckBox>().Single().Checked = true;
                        Button(d, "체크한 사용자 불러오기").PerformClick();
                    }
                    if (d is pop_edit_username)
                    {
                        d.Controls.OfType<DataGridView>().Single()[0, 0].Value = "김교사(3-2)";
                        Button(d, "불러오기").PerformClick();
                    }
                });
                Assert.Equal(new[] { "김교사(2-2)" }, offered);
                Assert.Equal("1명의 사용자를 불러왔습니다.", said.Single());
                Assert.Equal("yundo=26&s1=1&s2=김교사(3-2)&s3=abcd&s4=kim&sno=4", Record("user", 3));
                f.Close();
            }
            finally { s.Stop(); }
        }

        // The memo pane opens from its check box; the memo goes to the user's record when the window is left and comes back next time.
        [Fact]
        public void TheMemoIsKeptOnTheServerAndShownAgain()
        {
            var s = Server();
            try
            {
                Form1 f = TestData.ScheduleMain();
                Field<CheckBox>(f, "checkBox_memo").Checked = true;
                Assert.False(Field<SplitContainer>(f, "splitContainer1").Panel2Collapsed);
                Field<TextBox>(f, "textBox_memo").Text = "분필사기";
                f.GetType().GetMethod("OnDeactivate", any).Invoke(f, new object[] { EventArgs.Empty });
                Assert.Contains("s7=분필사기", Record("user", 0));
                Assert.Contains("s5=12", Record("user", 0));   // only the memo changed
                f.Close();
                f = TestData.ScheduleMain();
                Assert.Equal("분필사기", Field<TextBox>(f, "textBox_memo").Text);
                Assert.True(Field<CheckBox>(f, "checkBox_memo").Checked);
                f.Close();
            }
            finally { s.Stop(); }
        }

        // Refresh reads the school's settings and users again, as another user left them.
        [Fact]
        public void RefreshReadsTheSchoolsSettingsAgain()
        {
            var s = Server();
            try
            {
                Form1 f = TestData.ScheduleMain();
                var w = new dravalio.web_hamsu_ss.Form1(1);
                w.ss_update_group("1", "2026", "교무부コ홍길동(3-1)");
                w.ss_insert_user("김교사(3-2)レabcdレkim", "1", "2026");
                Field<Button>(f, "button_refresh").PerformClick();
                Assert.Equal("홍길동(3-1)", Field<System.Collections.Generic.Dictionary<string, string>>(f, "gg_group_user")["교무부"]);
                Assert.Equal(2, Field<System.Collections.Generic.List<string>>(f, "gg_web_userlist").Count);
                f.Close();
            }
            finally { s.Stop(); }
        }

        // Log out asks first, leaves loginout=1, clears the sign-in and starts the program again (here a script that marks it).
        [Fact]
        public void LoggingOutClearsTheSignInAndStartsTheProgramAgain()
        {
            var s = Server();
            try
            {
                Marker("school_schedule.exe");
                Form1 f = TestData.ScheduleMain();
                var said = SchoolScheduleTests.Answering(() => Field<Button>(f, "button_user").PerformClick(), d => { });
                Assert.Equal("로그아웃 하시겠습니까?", said.Single());
                Assert.True(f.IsDisposed);
                Assert.Equal("1", IniControl.getIni(".\\ssj.ini", "login", "loginout"));
                Assert.Equal("", IniControl.getIni(".\\ssj.ini", "login", "aname"));
                Assert.True(Restarted());
            }
            finally { s.Stop(); }
        }
    }
}
