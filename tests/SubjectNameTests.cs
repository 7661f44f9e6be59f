/*
 * Checks smhamsu.Class1's static name helpers on fixed inputs: splitting a continued lesson into
 * name and period, expanding subject codes by grade, and taking a publisher letter from per-grade
 * segments.
 */
using dravalio.schoolmaster.smhamsu;
using Xunit;

namespace ssmain.Tests
{
    // The shared name rules (025's Class1) that the progress and print parts rest on.
    public class SubjectNameTests
    {
        [Fact]
        public void AContinuedLessonSplitsIntoItsNameAndPeriodAndAnOrdinaryOneDoesNot()
        {
            // For a "-2-" suffix the name is followed by ロ and the period; a plain name gives "0".
            Assert.Equal("분수의 덧셈ロ2", Class1.get_continue_nae_chasi("분수의 덧셈 -2-"));
            Assert.Equal("분수의 덧셈", Class1.get_continue_nae("분수의 덧셈 -2-"));
            Assert.Equal("0", Class1.get_continue_nae_chasi("분수의 덧셈"));
            Assert.Equal("분수의 덧셈", Class1.get_continue_nae("분수의 덧셈"));
        }

        [Fact]
        public void SubjectCodesGiveTheirNamesByGrade()
        {
            Assert.Equal("국어", Class1.convert_tolongname("국"));
            Assert.Equal("창체", Class1.convert_tolongname("창"));
            Assert.Equal("A", Class1.convert_tolongname("A"));
            // The same code gives different names for grade 3 and grade 5.
            Assert.Equal("자율⋅자치활동", Class1.convert_to_fullname("자", "3"));
            Assert.Equal("자율활동", Class1.convert_to_fullname("자", "5"));
            Assert.Equal("슬기로운생활", Class1.convert_to_fullname("슬", "1"));
        }

        [Fact]
        public void APublisherLetterNamesTheExampleTableOfGrades3To6Only()
        {
            // One segment per grade from 3 to 6; the letter is the subject's slot inside its
            // grade's segment, for example 과 is the last slot of grade 6's "WXYZabcd", which gives
            // d.
            string[] g = { "ABCDEFG", "HIJKLMN", "OPQRSTUV", "WXYZabcd" };
            Assert.Equal("체A", Class1.get_gumsubj_a_subj1("3", "체", g));
            Assert.Equal("과N", Class1.get_gumsubj_a_subj1("4", "과", g));
            Assert.Equal("실O", Class1.get_gumsubj_a_subj1("5", "실", g));
            Assert.Equal("과d", Class1.get_gumsubj_a_subj1("6", "과", g));
            // A subject with no slot (국) or a grade outside 3-6 gives the subject alone.
            Assert.Equal("국", Class1.get_gumsubj_a_subj1("3", "국", g));
            Assert.Equal("수", Class1.get_gumsubj_a_subj1("2", "수", g));
        }
    }
}
