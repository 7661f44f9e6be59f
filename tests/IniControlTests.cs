/*
 * Checks the INI helpers on files in a fresh test folder. Reading an absent file, section or key
 * returns the string "error" rather than throwing. A write lands in its own section and adds or
 * replaces only that key.
 */
using dravalio.schoolmaster.inicls;
using Xunit;

namespace ssmain.Tests
{
    public class IniControlTests
    {
        [Fact]
        public void MissingFileSectionOrKeyReadsAsError()
        {
            TestData.NewFolder();
            Assert.Equal("error", IniControl.getIni(".\\none.ini", "ayear", "ayear"));
            IniControl.setIni(".\\t.ini", "ayear", "ayear", "2026");
            Assert.Equal("error", IniControl.getIni(".\\t.ini", "ayear", "other"));
            Assert.Equal("error", IniControl.getIni(".\\t.ini", "other", "ayear"));
        }

        [Fact]
        public void SetWritesIntoItsOwnSectionAndOverwrites()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\t.ini", "a", "k", "1");
            IniControl.setIni(".\\t.ini", "b", "k", "2");
            IniControl.setIni(".\\t.ini", "a", "k2", "학년");
            // Section and key names match regardless of case. Writing A/K replaces the value first
            // written under a/k, which is why the read below expects 3 and not 1.
            IniControl.setIni(".\\t.ini", "A", "K", "3");
            Assert.Equal("3", IniControl.getIni(".\\t.ini", "a", "k"));
            Assert.Equal("학년", IniControl.getIni(".\\t.ini", "a", "k2"));
            Assert.Equal("2", IniControl.getIni(".\\t.ini", "b", "k"));
        }
    }
}
