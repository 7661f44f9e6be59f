/*
 * Checks that the theme-integration print writes a term's theme lessons in each of its four forms.
 * Theme() inserts one theme with two lessons into sj1.mdb before the print runs. Form(kind, file)
 * picks form number kind in the print window's first combo box, presses 확인 and joins the printed
 * strings with "|", so one assertion can match a run of cells. The editor test makes its lessons
 * through the main window's dialogs instead of SQL.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using dravalio.schoolmaster.subj_tong;

namespace ssmain.Tests
{
    // 026's 주제 통합 진도 인쇄 (pop_print), as 017's 통합교과 출력 opens it: the four forms, written as HML by 022.
    public class ThemePrintTests
    {
        // The term-1 theme 봄 이야기 with two lessons; the print copies sj1, sj2 and year_table into bin first.
        static void Theme()
        {
            TestData.Exec("sj1.mdb", "insert into tong (ano, big_title, sigi, hakgi, bigo) values (1, '봄 이야기', '3월', '1학기', '봄을 느끼는 수업')");
            TestData.Exec("sj1.mdb", "insert into tongnae (ano, sgno, subj, sdan, ssub, w_ssub, so_title, mmdd, yuil, sgs, sp3, stjun) values "
                + "(1, '101', '국', '1. 느낌을 살려 읽기', '봄 시 낭송하기', '시를 읽고 느낌 말하기', '봄 노래', '3.2', '월', '10-13', '[4국05-01]', '시 카드'), "
                + "(1, '102', '음', '2. 봄', '봄 노래 부르기', '노래 부르기', '봄 노래', '3.3', '화', '8-9', '', '')");
            // The counts are discarded: these queries only open sj2 and year_table, which are made
            // when first opened, so the print finds them to copy.
            TestData.Scalar("sj2.mdb", "select count(*) from tong");
            TestData.Scalar("year_table.mdb", "select count(*) from year_table");
        }

        /// <summary>
        /// kind is the combo box index: 0 to 3 select the four forms that the assertions below
        /// check.
        /// </summary>
        static string Form(int kind, string file)
        {
            return string.Join("|", PrintTests.Print("button14_Click", file, f =>
            {
                PrintTests.All(f).OfType<ComboBox>().First().SelectedIndex = kind;
                PrintTests.Press(f, "확인");
            }, Theme));
        }

        // Typed into the theme editor as the main window opens it: a big theme, 국 on 3.2(월) 1교시 and 음 on 3.3(화) 1교시 (a third lesson on
        // the used 3.2 period is refused); then 017 starts (its check of the theme's slots, 001) and prints 제1보 with them and their 차시.
        [Fact]
        public void LessonsTypedIntoTheEditorOutlast017sStartCheck()
        {
            bool refused = false;
            string[] c = PrintTests.Print("button14_Click", "주제통합지도계획_1학기.hwp", f => { PrintTests.All(f).OfType<ComboBox>().First().SelectedIndex = 0; PrintTests.Press(f, "확인"); }, () =>
            {
                // The third entry reuses the 3.2(월) first period that the first entry already
                // took, so the editor should refuse it.
                var lessons = new[] { new[] { "3.2(월)-1교시", "국", "봄 시 읽기" }, new[] { "3.3(화)-1교시", "음", "봄 노래 부르기" }, new[] { "3.2(월)-1교시", "음", "또 한 차시" } };
                int n = 0;
                // A base timetable subject and six subjectless weekday periods give the editor
                // free slots to choose from.
                TestData.Exec("year_table.mdb", "update time_table set a0 = '국'");
                TestData.SixPeriods();
                using (new ProgressEditorTests.Beside())
                using (var main = new ssmain.Form_main(false))
                {
                    main.Show();
                    Ui.Dialogs(d =>
                    {
                        if (d is pop_reg_subj) { TestData.Field<TextBox>(d, "title").Text = "봄 이야기"; TestData.Field<TextBox>(d, "sigi").Text = "3월"; ((Button)d.AcceptButton).PerformClick(); }
                        else if (d is pop_jujae_edit)
                        {
                            // n counts the editor windows opened so far, so the third window gets
                            // the repeated slot.
                            string[] l = lessons[n++];
                            ComboBox slot = TestData.Field<ComboBox>(d, "slot"), subj = TestData.Field<ComboBox>(d, "subj");
                            // FindIndex gives -1 when no item starts with the text, and setting
                            // SelectedIndex to -1 leaves nothing selected.
                            slot.SelectedIndex = slot.Items.Cast<string>().ToList().FindIndex(x => x.StartsWith(l[0]));
                            subj.SelectedIndex = subj.Items.Cast<string>().ToList().FindIndex(x => x.StartsWith(l[1]));
                            TestData.Field<TextBox>(d, "dan").Text = "1. 봄";
                            TestData.Field<TextBox>(d, "nae").Text = l[2];
                            ((Button)d.AcceptButton).PerformClick();
                            // A refused entry leaves the window open with DialogResult None; it is
                            // then closed by hand so the test can go on.
                            if (n == 3) { refused = d.DialogResult == DialogResult.None; d.Close(); }
                        }
                        else if (d is popup_subj_edit p) { for (int i = 0; i < 3; i++) TestData.Call(p, "button3_Click"); p.Close(); }
                        else d.Close();
                    }, () => main.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First(b => b.Text == "주제 통합").PerformClick());
                }
            });
            Assert.True(refused);
            // The 차시 column counts the theme's lessons in date order: 1/2 for 국 on 3.2, then 2/2
            // for 음 on 3.3.
            Assert.Contains("봄 이야기|3.2(월)|국|1. 봄|봄 시 읽기|1/2|3.3(화)|음|1. 봄|봄 노래 부르기|2/2", string.Join("|", c));
        }

        [Fact]
        public void EachFormWritesTheTermsThemeLessons()
        {
            // Two lessons give two hours in total, one for each subject.
            string total = "▣ 1학기 총 시수: 2시간 ◆ 국(1), 음(1)";
            Assert.Contains("대주제|소주제|날짜|과목|단원|내용|차시|쪽수|성취기준|봄 이야기|봄 노래|3.2(월)|국|1. 느낌을 살려 읽기|봄 시 낭송하기|1/2|10-13|[4국05-01]|3.3(화)|음|2. 봄", Form(0, "주제통합지도계획_1학기.hwp"));
            Assert.EndsWith("봄 이야기|3.2(월)|국|1. 느낌을 살려 읽기|봄 시 낭송하기|1/2|10-13|[4국05-01]|3.3(화)|음|2. 봄|봄 노래 부르기|2/2|8-9|" + total, Form(1, "주제통합지도계획_1학기.hwp"));
            Assert.Contains("국|시를 읽고 느낌 말하기|봄 시 낭송하기|1/2", Form(2, "주제통합지도계획_1학기.hwp"));
            // Form 3 is saved under the theme's name, and its learning period runs from the first
            // lesson's date to the last lesson's date.
            Assert.Equal("《 봄 이야기 》 지도계획|2026학년도|3학년 1반 1학기|학습시기 [3월 2일 ~ 3월 3일]|봄을 느끼는 수업|소주제|날짜|과목|단원|내용|차시|쪽수|비고"
                + "|봄 노래|3.2(월)|국|1. 느낌을 살려 읽기|봄 시 낭송하기|1/2|10-13|시 카드|3.3(화)|음|2. 봄|봄 노래 부르기|2/2|8-9|" + total, Form(3, "주제통합 - 봄 이야기.hwp"));
        }
    }
}
