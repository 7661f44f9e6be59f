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
                string school = "1111111_1111111_11111111_11111111";
                File.WriteAllLines("web/db/gumjung", new[] { "yundo=2026&s1=서울&s2=한빛&nn=" + school, "yundo=2026&ano=1&nn=" + school });
                Exec("schooldata.mdb", "insert into subjlist (ano, ayear, subj, chulpansa, anum) values (1, '34', '체육', '가출판', 'a')");
                Exec("schooldata.mdb", "insert into subjlist (ano, ayear, subj, chulpansa, anum) values (2, '34', '체육', '나출판', '1')");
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
    }
}
