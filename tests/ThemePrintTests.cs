using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ssmain.Tests
{
    // 026's 주제 통합 진도 인쇄 (pop_print), as 017's 통합교과 출력 opens it: the four forms, written as HML by 022.
    public class ThemePrintTests
    {
        // The term-1 theme 봄 이야기 with two lessons; the print copies sj1, sj2 and year_table into bin first.
        static void Theme()
        {
            TestData.Exec("sj1.mdb", "insert into tong (ano, big_title, sigi, hakgi, bigo) values (1, '봄 이야기', '3월', '1학기', '봄을 느끼는 수업')");
            TestData.Exec("sj1.mdb", "insert into tongnae (ano, sgno, subj, sdan, ssub, w_ssub, so_title, mmdd, yuil, scs, sct, sgs, sp3, stjun) values "
                + "(1, '0101', '국', '1. 느낌을 살려 읽기', '봄 시 낭송하기', '시를 읽고 느낌 말하기', '봄 노래', '3.2', '월', '2', '5', '10-13', '[4국05-01]', '시 카드'), "
                + "(1, '0102', '음', '2. 봄', '봄 노래 부르기', '노래 부르기', '봄 노래', '3.3', '화', '1', '3', '8-9', '', '')");
            TestData.Scalar("sj2.mdb", "select count(*) from tong");
            TestData.Scalar("year_table.mdb", "select count(*) from year_table");
        }

        static string Form(int kind, string file)
        {
            return string.Join("|", PrintTests.Print("button14_Click", file, f =>
            {
                PrintTests.All(f).OfType<ComboBox>().First().SelectedIndex = kind;
                PrintTests.Press(f, "확인");
            }, Theme));
        }

        [Fact]
        public void EachFormWritesTheTermsThemeLessons()
        {
            string total = "▣ 1학기 총 시수: 2시간 ◆ 국(1), 음(1)";
            Assert.Contains("대주제|소주제|날짜|과목|단원|내용|차시|쪽수|성취기준|봄 이야기|봄 노래|3.2(월)|국|1. 느낌을 살려 읽기|봄 시 낭송하기|2/5|10-13|[4국05-01]|3.3(화)|음|2. 봄", Form(0, "주제통합지도계획_1학기.hwp"));
            Assert.EndsWith("봄 이야기|3.2(월)|국|1. 느낌을 살려 읽기|봄 시 낭송하기|2/5|10-13|[4국05-01]|3.3(화)|음|2. 봄|봄 노래 부르기|1/3|8-9|" + total, Form(1, "주제통합지도계획_1학기.hwp"));
            Assert.Contains("국|시를 읽고 느낌 말하기|봄 시 낭송하기|2/5", Form(2, "주제통합지도계획_1학기.hwp"));
            Assert.Equal("《 봄 이야기 》 지도계획|2026학년도|3학년 1반 1학기|학습시기 [3월 2일 ~ 3월 3일]|봄을 느끼는 수업|소주제|날짜|과목|단원|내용|차시|쪽수|비고"
                + "|봄 노래|3.2(월)|국|1. 느낌을 살려 읽기|봄 시 낭송하기|2/5|10-13|시 카드|3.3(화)|음|2. 봄|봄 노래 부르기|1/3|8-9|" + total, Form(3, "주제통합 - 봄 이야기.hwp"));
        }
    }
}
