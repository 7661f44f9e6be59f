using System.Reflection;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using Xunit;

namespace ssmain.Tests
{
    // 020: the settings dialog, as the main window's 환경 설정 opens it, for a personal (unregistered) user.
    public class SettingsTests
    {
        static T Get<T>(Form f, string name) =>
            (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        static void ChangeAndPress(string button)
        {
            var f = new dravalio.schoolmaster.setting_enb.Form1();
            f.Show();
            Get<ComboBox>(f, "comboBox_bigodan").SelectedIndex = 2;
            Assert.Equal("2", IniControl.getIni(".\\sett.ini", "set", "bigop"));
            Get<Button>(f, button).PerformClick();
        }

        [Fact]
        public void CancelPutsTheUsersSettingsBackAndConfirmKeepsThem()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\usd.ini", "login", "jiyuk", "개인");
            IniControl.setIni(".\\sett.ini", "set", "bigop", "1");
            ChangeAndPress("button7");
            Assert.Equal("1", IniControl.getIni(".\\sett.ini", "set", "bigop"));
            ChangeAndPress("button3");
            Assert.Equal("2", IniControl.getIni(".\\sett.ini", "set", "bigop"));
            Assert.Equal("2", IniControl.getIni(".\\demo_1\\sett.ini", "set", "bigop"));
        }
    }
}
