extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using program::dravalio.schoolmaster.inicls;
using Xunit;
using Cloud = dravalio.schoolmaster.edit_smyangsic.Form_cloud;

namespace ssmain.Tests
{
    // 015's curriculum-book editor (교육과정 편집) and 003's template cloud it opens (기본양식 검색), on the HWP stand-in and the replacement web server.
    public class CurriculumEditorTests
    {
        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(object f, string name) => (T)f.GetType().GetField(name, Own).GetValue(f);

        static void Run(object f, string handler) => f.GetType().GetMethod(handler, Own).Invoke(f, new object[] { f, EventArgs.Empty });

        // A fresh data folder with the web server on a free port; two catalogued templates in hdb\.
        static program::ssmain.WebServer Serve()
        {
            TestData.NewFolder();
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            IniControl.setIni(".\\liju", "serv", "s1", address);
            IniControl.setIni(".\\liju", "serv", "w2", address);
            foreach (string f in Directory.GetFiles(".", "lijuso*.uuu"))
                File.WriteAllText(f, "ロヲレ98" + address, Encoding.Unicode);
            var s = new program::ssmain.WebServer("web", program::ssmain.WebServer.Port());
            s.Start();
            Directory.CreateDirectory("hdb");
            File.WriteAllText(Path.Combine("hdb", "t1"), "제목=학년 교육과정 운영 계획");
            File.WriteAllText(Path.Combine("hdb", "t2"), "제목=학급 특색 활동");
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, ve, vy, sun) values ('1', 't1', '운영 계획', '1', '1', '1')");
            WriterTests.Sql("hdb.mdb", "insert into hdb (yid, fname, yname, ve, vy, sun) values ('2', 't2', '특색 활동', '1', '1', '2')");
            return s;
        }

        // Answers each popup of the window with 예 (its confirmations and notices); records the other windows opened.
        static Timer Answer(System.Collections.Generic.List<Form> seen)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    seen?.Add(f);
                    if (f is program::dravalio.schoolmaster.kjuclass.Form1) f.DialogResult = DialogResult.Yes; else f.Close();
                }
            };
            t.Start();
            return t;
        }

        static void Check(CheckedListBox l, string item) => l.SetItemChecked(l.Items.IndexOf(item), true);

        [Fact]
        public void SchoolStoreUploadListsDownloadsAndDeletes()
        {
            var s = Serve();
            var t = Answer(null);
            try
            {
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    var mine = Field<CheckedListBox>(c, "checkedListBox_mycom");
                    var school = Field<CheckedListBox>(c, "checkedListBox_hakcloud");
                    Assert.Equal(new[] { "운영 계획", "특색 활동" }, mine.Items.Cast<string>());
                    Assert.Empty(school.Items);
                    Check(mine, "운영 계획");
                    Run(c, "button1_Click");
                    Assert.Equal(new[] { "운영 계획" }, school.Items.Cast<string>());
                    File.WriteAllText(Path.Combine("hdb", "t1"), "");
                    Run(c, "button3_Click");
                    Run(c, "button2_Click");
                    Assert.Equal("제목=학년 교육과정 운영 계획", File.ReadAllText(Path.Combine("hdb", "t1")));
                    Run(c, "삭제ToolStripMenuItem_Click");
                    Assert.Empty(school.Items);
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void ClassStoreKeepsTheCheckedTemplatesAcrossWindowsAndDeletes()
        {
            var s = Serve();
            var t = Answer(null);
            try
            {
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<TabControl>(c, "tabControl1").SelectedIndex = 1;
                    Run(c, "button6_Click");
                    Run(c, "button1_Click");
                    c.Close();
                }
                Directory.Delete("hdbmydown", true);
                File.WriteAllText(Path.Combine("hdb", "t2"), "");
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<TabControl>(c, "tabControl1").SelectedIndex = 1;
                    Run(c, "tabControl1_Click");
                    var mine = Field<CheckedListBox>(c, "checkedListBox_mycloud");
                    Assert.Equal(new[] { "운영 계획", "특색 활동" }, mine.Items.Cast<string>());
                    Check(mine, "특색 활동");
                    Run(c, "button11_Click");
                    Assert.Equal("제목=학급 특색 활동", File.ReadAllText(Path.Combine("hdb", "t2")));
                    Run(c, "삭제ToolStripMenuItem_Click");
                    Assert.Equal(new[] { "운영 계획" }, mine.Items.Cast<string>());
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void LastYearsStoreSelectsAllDownloadsAndRefusesDeletion()
        {
            var s = Serve();
            var seen = new System.Collections.Generic.List<Form>();
            var t = Answer(seen);
            try
            {
                new program::dravalio.web_hamsu.Form1(1) { Ee_lastyear = true }.up_file(IniControl.getIni(".\\inis.ini", "server", "gedit") + "7/", new System.Collections.Generic.List<string> { "hdb\\t2" }, "", "");
                File.WriteAllText(Path.Combine("hdb", "t2"), "");
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<TabControl>(c, "tabControl1").SelectedIndex = 2;
                    var last = Field<CheckedListBox>(c, "checkedListBox_hakcloud_lastyear");
                    Assert.Equal(new[] { "특색 활동" }, last.Items.Cast<string>());
                    Field<Button>(c, "button19").PerformClick();
                    Assert.Equal(1, last.CheckedItems.Count);
                    Run(c, "button20_Click");
                    Assert.Equal("제목=학급 특색 활동", File.ReadAllText(Path.Combine("hdb", "t2")));
                    seen.Clear();
                    Run(c, "삭제ToolStripMenuItem_Click");
                    Assert.Single(seen);
                    Assert.Equal(new[] { "특색 활동" }, last.Items.Cast<string>());
                    Field<Button>(c, "button18").PerformClick();
                    Assert.Equal(0, last.CheckedItems.Count);
                }
            }
            finally { t.Stop(); s.Stop(); }
        }

        [Fact]
        public void PreviewShowsTheSchoolTemplatesText()
        {
            var s = Serve();
            string shown = null;
            var t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                var p = Application.OpenForms.OfType<program::dravalio.schoolmaster.hmake_hamsu.Form3>().FirstOrDefault();
                if (p == null) return;
                shown = string.Join("|", p.Controls.OfType<TextBox>().Select(x => x.Text));
                p.Close();
            };
            try
            {
                new program::dravalio.web_hamsu.Form1(1).up_file(IniControl.getIni(".\\inis.ini", "server", "gedit") + "7/", new System.Collections.Generic.List<string> { "hdb\\t1" }, "", "");
                File.WriteAllText(Path.Combine("hdb", "t1"), "");
                using (var c = new Cloud())
                {
                    c.Show();
                    Application.DoEvents();
                    Field<CheckedListBox>(c, "checkedListBox_hakcloud").SelectedIndex = 0;
                    t.Start();
                    Run(c, "미리보기ToolStripMenuItem_Click");
                }
            }
            finally { t.Stop(); s.Stop(); }
            Assert.Contains("제목=학년 교육과정 운영 계획", shown);
        }
    }
}
