extern alias program;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using Xunit;
using static ssmain.Tests.ChangcheEditorTests;

namespace ssmain.Tests
{
    // 025 (smhamsu.Form_smhamsu): its jobs run through the parts that call them. The example-sentence
    // update (016 → download_ssm) is CommentBuilderTests.UpdatingExamplesBringsTheServersExamples.
    public class SmHamsuTests
    {
        static void Zip(string file, string to)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            using (var zip = new Ionic.Zip.ZipFile(Encoding.UTF8)) { zip.AddFile(file, ""); zip.Save(to); }
        }

        // 007 (진도표 초기화, opened from 004) downloads the published progress tables, then asks which
        // publisher set to use when the school's differs from mine; "학교 설정 사용" keeps the school's.
        [Fact]
        public void ResetDownloadsTheTablesAndTakesTheSchoolsPublisherSet()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                Exec("sjall1.mdb", "create table 마크 (a text)");
                Zip("sjall1.mdb", "web/files/data/sjall/1");
                File.Delete("sjall1.mdb");
                Exec("sjall2.mdb", "select 1");
                Zip("sjall2.mdb", "web/files/data/sjall/2");
                string school = "BAAAAAA_AAAAAAA_AAAAAAAA_AAAAAAAA"; // 체육 differs from mine (data/smm.ini); the publishers listed are the ones schooldata.mdb ships
                File.WriteAllLines("web/db/gumjung", new[] { "yundo=2026&s1=서울&s2=한빛&nn=" + school, "yundo=2026&ano=1&nn=" + school });
                string asked = null;
                using (var f = new dravalio.schoolmaster.edjindoini.Form1("3", true))
                {
                    f.Show();
                    SchoolScheduleTests.Answering(() => Call(f, "button1_Click", f, EventArgs.Empty), d =>
                    {
                        asked = d.Text;
                        d.Controls.OfType<Button>().First(b => b.Text == "학교 설정 사용").PerformClick();
                    });
                }
                Assert.Equal("검정교과 종류 선택", asked);
                Assert.Equal(school, IniControl.getIni(".\\smm.ini", "gumjung", "subj"));
                Assert.Empty(Rows("sjall1.mdb", "select a from 마크"));
                Assert.NotEqual("error", IniControl.getIni(".\\sj1.ini", "sj", "sj1"));
            }
            finally { s.Stop(); }
        }

        // 017 (교육과정 출력) cleans sm_md.mdb's school-schedule tables on opening: a subject lesson whose event
        // is gone goes, an event's missing lessons are added, a class event with no event goes.
        [Fact]
        public void OpeningThePrintWindowCleansTheScheduleTables()
        {
            TestData.NewFolder();
            Exec("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6) values (7, '5.8', '운동회', '4', '체,체', '3,4', '3', '0', '0', '1', '0', '0', '0')");
            Exec("sm_md.mdb", "insert into hangsasubj (ahmd, ahchasi, ahsubj, ahname, huchasi, mdno, huyear, y3) values ('4.1', '2', '국어', '옛행사', '2', 99, '3', '1')");
            Exec("sm_md.mdb", "insert into banh (ayear, mdno, ban, mmdd, chasi, hname) values ('3', 98, '1', '6.1', '1', '없는행사')");
            // the 510 re-apply that a clean-up starts reads its settings beside the program; without them it throws, and Mono ends an
            // unhandled event error with Application.Exit, whose quit message a later test's loop takes.
            var t = Answer();
            try { using (new ProgressEditorTests.Beside()) using (var f = new dravalio.schoolmaster.print_goyukgajung.Form1()) { f.Show(); Application.DoEvents(); } }
            finally { t.Stop(); }
            Assert.Equal(new List<string> { "3체육", "4체육" }, Rows("sm_md.mdb", "select ahchasi || ahsubj from hangsasubj order by ahchasi"));
            Assert.Equal("운동회", Rows("sm_md.mdb", "select ahname from hangsasubj").Distinct().Single());
            Assert.Empty(Rows("sm_md.mdb", "select sno from banh"));
        }

        // 018 (교육과정 출력(담당)) notes on opening whether the data changed since the times last recorded
        // (wfiles_adm, written for the coordinator), and records them on closing when nothing had changed.
        [Fact]
        public void CoordinatorsPrintWindowSeesDataChangedSinceLastRecord()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\usd.ini", "login", "user", "교육과정담당자");
            Directory.CreateDirectory("교육과정담당자");
            Exec("sm_md.mdb", "select 1");
            Exec("gsisup.mdb", "select 1");
            Func<bool> open = () =>
            {
                var t = Answer();
                try
                {
                    using (var f = new dravalio.schoolmaster.print_goyukgajung_adm.Form1()) { f.Show(); Application.DoEvents(); f.Close(); return Get<bool>(f, "g_dbchanged"); }
                }
                finally { t.Stop(); }
            };
            Assert.True(open());
            new dravalio.schoolmaster.smhamsu.Form_smhamsu(1).write_file_writetime("교육과정담당자", true);
            Assert.False(open());
            Assert.True(File.Exists("wfiles"));
            System.Threading.Thread.Sleep(1100);
            Exec("sm_md.mdb", "insert into banh (ayear, mmdd) values ('3', '6.1')");
            Assert.True(open());
        }

        // 004 (진도표) "작년진도표": last year's class archives on last year's server (lijuso_old.uuu) are listed,
        // the chosen class's table replaces the subject's.
        [Fact]
        public void LastYearsProgressTableReplacesTheSubjects()
        {
            TestData.NewFolder();
            WebServer s = SchoolScheduleTests.Serve();
            try
            {
                File.WriteAllText("lijuso_old.uuu", "ロヲレ98" + IniControl.getIni(".\\liju", "serv", "s1") + "old/", Encoding.Unicode);
                Exec("sj1.mdb", "update 국 set ssub = '작년 우리 반 차시' where sno = 1");
                Zip("sj1.mdb", "web/files/old/서울/한빛/ban/3/b_1_a");
                Exec("sj1.mdb", "update 국 set ssub = '올해 차시' where sno = 1");
                using (Form f = ProgressEditorTests.Open())
                    SchoolScheduleTests.Answering(() => Call(f, "button_lastyear_Click", f, EventArgs.Empty), d =>
                    {
                        d.Controls.OfType<ListBox>().First().SelectedIndex = 0;
                        d.Controls.OfType<Button>().First(b => b.Text == "확 인").PerformClick();
                        if (d.DialogResult != DialogResult.OK) d.DialogResult = DialogResult.Cancel;
                    });
                Assert.Equal("작년 우리 반 차시", Rows("sj1.mdb", "select ssub from 국 where sno = 1").Single());
            }
            finally { s.Stop(); }
        }

        // 004 (진도표) opened by a subject teacher (ayear 0) makes the missing tables of the classes taught when
        // the personal database's password is set (its encoded file logdbarm.smp is there; it is not read).
        [Fact]
        public void SubjectTeachersTablesAreMadeWithThePersonalDatabasePassword()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\usd.ini", "login", "ayear", "0");
            Exec("jundam.mdb", "insert into jundam (jyear, jsubj, jban, hakgi1, hakgi2) values ('3', '국어', '1', '1', '1')");
            Exec("sjall1_j.mdb", "insert into [3국] (sno, sdan, ssub) values (1, '1. 시', '시 낭송하기')");
            var t = Answer();
            try { using (Form f = ProgressEditorTests.Open()) { } }
            finally { t.Stop(); }
            Assert.Equal("시 낭송하기", Rows("sj1.mdb", "select ssub from [3국_1]").Single());
        }

        // 001's fix of the subject tables (run as 004, 005 and 017 open) repairs the databases when it found
        // something: a broken settings file is restored, and the school data is marked changed.
        [Fact]
        public void AFoundFaultRepairsTheDatabases()
        {
            TestData.NewFolder();
            Exec("sj1.mdb", "insert into B (sno, ssub, sp1, sp_i) values (1, '놀이', 'g', 3)");
            File.WriteAllText("smm.ini", "");
            // the 510 re-apply reads its settings beside the program (Application.StartupPath), a program run's folder.
            var beside = new[] { "usd.ini", "orid.ini" }.Select(n => Path.Combine(Application.StartupPath, n)).ToList();
            var t = Answer();
            try
            {
                foreach (string b in beside) File.Copy(Path.GetFileName(b), b, true);
                using (var f = new dravalio.schoolmaster.apply_alldata.Form1("1"))
                    Assert.NotEqual(0, f.fix_sj_gojung_jujae_applyall(new Point(0, 0), new Size(800, 600)));
            }
            finally { t.Stop(); foreach (string b in beside) File.Delete(b); }
            Assert.Contains("[gumjung]", File.ReadAllText("smm.ini"));
            Assert.Equal("1", IniControl.getIni(".\\setschool.ini", "school", "gydbchanged"));
            Assert.Equal("", Rows("sj1.mdb", "select sp1 from B where sno = 1").Single());
        }

        // A lesson recorded twice for the same event period keeps the newer row, with the subject the event
        // gives that period (husubj is listed in the order of huchasi).
        [Fact]
        public void ADuplicatedEventLessonKeepsOneRowWithThePeriodsSubject()
        {
            TestData.NewFolder();
            Exec("sm_md.mdb", "insert into huhangsa (huno, shmd, nayoung, huha, husubj, huchasi, huyear, y3) values (7, '5.8', '운동회', '4', '국,체', '3,4', '3', '1')");
            for (int i = 1; i <= 2; i++)
                Exec("sm_md.mdb", "insert into hangsasubj (sno, ahmd, ahchasi, ahsubj, ahname, huchasi, huyear, mdno, y3) values (?, '5.8', '4', '국어', '운동회', '3,4', '3', 7, '1')", i);
            Assert.Equal(2, new dravalio.schoolmaster.smhamsu.Form_smhamsu(1).fix_hangsasubj_nae_jungbok());
            Assert.Equal(new List<string> { "2체육" }, Rows("sm_md.mdb", "select sno || ahsubj from hangsasubj"));
        }

        // The publisher letter of a subject is its slot in the grade's segment of smm.ini [gumjung] subj
        // (체음미영사수과 in grades 3-4, 실체음미영사수과 in 5-6); subjects without publishers get none.
        [Fact]
        public void PublisherLetterIsTheSubjectsSlotInItsGradesSegment()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\smm.ini", "gumjung", "subj", "abcdefg_hijklmn_opqrstuv_wxyz1234");
            Assert.Equal("체a", dravalio.schoolmaster.smhamsu.Class1.get_gumjungsubj_asubj1("3", "체"));
            Assert.Equal("과n", dravalio.schoolmaster.smhamsu.Class1.get_gumjungsubj_asubj1("4", "과"));
            Assert.Equal("실o", dravalio.schoolmaster.smhamsu.Class1.get_gumjungsubj_asubj1("5", "실"));
            Assert.Equal("체x", dravalio.schoolmaster.smhamsu.Class1.get_gumjungsubj_asubj1("6", "체"));
            Assert.Equal("국", dravalio.schoolmaster.smhamsu.Class1.get_gumjungsubj_asubj1("6", "국"));
        }
    }
}
