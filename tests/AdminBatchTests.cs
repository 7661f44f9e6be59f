extern alias program;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Adm = dravalio.schoolmaster.print_goyukgajung_adm.Form1;
using Ini = program::dravalio.schoolmaster.inicls.IniControl;

namespace ssmain.Tests
{
    // 018's per-class batch outputs, over the class archives that the homeroom teachers' cloud uploads leave on the server.
    public class AdminBatchTests
    {
        // Class g of grade g (1–6) has g periods of 국어 on the first Monday and its own unit in week 1; each uploads
        // its data as 002 does after a grade-share upload (the automatic backup b_«class»_a); then the coordinator signs in.
        static WebServer Classes()
        {
            WebServer s = SchoolScheduleTests.Serve();
            TestData.SixPeriods();
            for (int g = 1; g <= 6; g++)
            {
                Ini.setIni(".\\usd.ini", "login", "ayear", g.ToString());
                Ini.setIni(".\\usd.ini", "login", "aban", g.ToString());
                TestData.Exec("year_table.mdb", "update year_table set asubj = case when ano <= ? then '국' else '' end", g);
                TestData.Exec("sj1.mdb", "delete from 국");
                TestData.Exec("sj1.mdb", "insert into 국(sno, sdan, ssub, aweekt) values(1, ?, '시 읽기', '1')", g + "반단원");
                foreach (string db in new[] { "sm_md.mdb", "gsisup.mdb", "sj2.mdb" }) TestData.Scalar(db, "select 1");
                new dravalio.schoolmaster.arrange_ending.Form1(1, "demo_1").copy_userdir();
                new dravalio.schoolmaster.db_out_in.Form1(1).auto_backupdb_cloud(false);
            }
            Ini.setIni(".\\usd.ini", "login", "aname", "교육과정담당자");
            Ini.setIni(".\\usd.ini", "login", "ayear", "0");
            return s;
        }

        // Clicks the button (and its semester menu item); every dialog is accepted: the options, all classes, the folder.
        static void Run(string handler, string menu = null)
        {
            using (var f = new Adm())
            {
                f.Show();
                Ui.Dialogs(d => { if (d.AcceptButton != null) d.AcceptButton.PerformClick(); else d.DialogResult = DialogResult.OK; }, () =>
                {
                    Ui.Call(f, handler, f, EventArgs.Empty);
                    if (menu != null) Ui.Click(f, menu);
                });
            }
        }

        static System.Collections.Generic.List<string> Doc(string name) => WriterTests.Cells(File.ReadAllText(Path.Combine("hwp", name + ".hwp")));

        [Fact]
        public void ClassHoursSheetsCountEachClassesOwnTimetable()
        {
            TestData.NewFolder();
            WebServer s = Classes();
            try { Run("button42_Click", "학기ToolStripMenuItem2"); }
            finally { s.Stop(); }
            for (int g = 1; g <= 6; g++)
            {
                var c = Doc(g + "학년_" + g + "반_1학기_교과_창체_시수책정표");
                int w = c.IndexOf("3.1~3.7");
                Assert.Equal(new[] { "5", "0", "5", g.ToString() }, c.Skip(w + 1).Take(4));
                Assert.Equal(g.ToString(), c[c.Count - 2]);
            }
        }

        // 양식2: the first week's lesson days, the school's hours by weekday (none set), then 국어; the term total ends the last row.
        [Fact]
        public void ClassHoursSheetsByWeekdayCountEachClassesOwnTimetable()
        {
            TestData.NewFolder();
            WebServer s = Classes();
            try { Run("button46_Click", "학기ToolStripMenuItem2"); }
            finally { s.Stop(); }
            for (int g = 1; g <= 6; g++)
            {
                var c = Doc(g + "학년_" + g + "반_1학기_교과_창체_시수책정표");
                Assert.Contains(g + "학년 " + g + "반", c[1]);
                int w = c.IndexOf("3.1~3.7");
                Assert.Equal(new[] { "5", "0", "0", "0", "0", "0", g.ToString() }, c.Skip(w + 1).Take(7));
                Assert.Equal(g.ToString(), c[c.Count - 2]);
            }
        }

        [Fact]
        public void ClassYearlyTimetablesShowEachClassesLessons()
        {
            TestData.NewFolder();
            WebServer s = Classes();
            try { Run("button43_Click", "학기ToolStripMenuItem2"); }
            finally { s.Stop(); }
            for (int g = 1; g <= 6; g++)
                Assert.Contains("국어(" + g + ")", Doc(g + "학년_" + g + "반_1학기_연간시간표")[2]);
        }

        [Fact]
        public void ClassYearlyPlansCountEachClassesHours()
        {
            TestData.NewFolder();
            WebServer s = Classes();
            try { Run("button45_Click", "학기ToolStripMenuItem2"); }
            finally { s.Stop(); }
            for (int g = 1; g <= 6; g++)
                Assert.Contains("1학기 " + g + "시간", Doc("교과-창체-연간지도계획_" + g + "학년_" + g + "반_1학기"));
        }

        // 범교과 and 7대안전 plans: one per class, headed by the class its archive names; the school's own theme files stay.
        [Fact]
        public void ClassThemePlansAreWrittenForEachClass()
        {
            TestData.NewFolder();
            string themes = File.ReadAllText("jujaea");
            WebServer s = Classes();
            try { Run("button48_Click"); Run("button47_Click"); }
            finally { s.Stop(); }
            for (int g = 1; g <= 6; g++)
            {
                Assert.Contains(" " + g + "학년 " + g + "반 ", Doc("범교과주제별 운영계획_" + g + "학년_" + g + "반"));
                Assert.Contains(" " + g + "학년 " + g + "반 ", Doc("7대안전교육 운영계획_" + g + "학년_" + g + "반"));
            }
            Assert.Equal(themes, File.ReadAllText("jujaea"));
        }

        // 전과목 진도표, its upright and its landscape form: each class's own unit in its first week.
        [Fact]
        public void ClassProgressTablesShowEachClassesUnits()
        {
            TestData.NewFolder();
            WebServer s = Classes();
            try { Run("button49_Click"); Run("button50_Click"); Run("button51_Click"); }
            finally { s.Stop(); }
            foreach (string form in new[] { "", "_세로형", "_가로형" })
                for (int g = 1; g <= 6; g++)
                {
                    var c = Doc(g + "학년_" + g + "반_전과목진도표" + form);
                    Assert.Contains(g + "반단원", string.Join("|", c));
                    Assert.DoesNotContain((g % 6 + 1) + "반단원", string.Join("|", c));
                }
        }

        // 학급별 주간학습: the classes of the coordinator's grade (3) come from their archives; class 3's week counts its own 국어 lessons.
        [Fact]
        public void ClassWeeklyPlansAreWrittenForTheGradesClasses()
        {
            TestData.NewFolder();
            WebServer s = Classes();
            Ini.setIni(".\\usd.ini", "login", "ayear", "3");
            try
            {
                using (var f = new Adm())
                {
                    f.Show();
                    Ui.Dialogs(d => { if (d is dravalio.schoolmaster.week_allprint.Form1) PrintTests.Press(d, "변환"); else d.Close(); },
                        () => Ui.Call(f, "button_jagan_all_Click", f, EventArgs.Empty));
                }
            }
            finally { s.Stop(); }
            string doc = Directory.GetFiles("hwp", "주간학습안내_3학년_3반_*.hwp").Single();
            var c = WriterTests.Cells(File.ReadAllText(doc));
            Assert.Contains(c, x => x.Contains("3학년 3반"));
            Assert.Equal("3", c[c.IndexOf("실시") + 1]);
        }
    }
}
