/*
 * Tests open setting_enb.Form1 in a fresh folder, change its combo boxes and press its buttons
 * through private fields read by reflection, then read sett.ini back with Set. Setting usd.ini
 * [login] jiyuk to "개인" makes the user personal. Tests without it start the web server and check
 * now/sett.ini through web_hamsu.Form1. Open waits for the form's stok flag before handing it out,
 * and modal windows that buttons raise are answered through TestData.Answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using Xunit;

namespace ssmain.Tests
{
    // 020: the settings dialog, as the main window's 환경 설정 opens it, for a personal (unregistered) user.
    public class SettingsTests
    {
        /// <summary>
        /// GetField looks only at non-public instance fields of the concrete type; an unknown name
        /// returns null, and GetValue then throws NullReferenceException.
        /// </summary>
        static T Get<T>(Form f, string name) =>
            (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        /// <summary>
        /// The combo change is written to sett.ini at once, as asserted before the press. The
        /// button's effect therefore shows as whether "2" stays or goes back.
        /// </summary>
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
            // button7 puts the earlier "1" back.
            ChangeAndPress("button7");
            Assert.Equal("1", IniControl.getIni(".\\sett.ini", "set", "bigop"));
            // button3 keeps "2" and also writes it to demo_1\sett.ini.
            ChangeAndPress("button3");
            Assert.Equal("2", IniControl.getIni(".\\sett.ini", "set", "bigop"));
            Assert.Equal("2", IniControl.getIni(".\\demo_1\\sett.ini", "set", "bigop"));
        }

        static dravalio.schoolmaster.setting_enb.Form1 Open()
        {
            var f = new dravalio.schoolmaster.setting_enb.Form1();
            f.Show();
            // Polls at most 100 times, 50 ms apart (about 5 s), pumping messages with DoEvents
            // until stok is true. If it never becomes true, the form is returned anyway.
            for (int i = 0; i < 100 && !(bool)f.GetType().GetField("stok", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); i++) { System.Threading.Thread.Sleep(50); Application.DoEvents(); }
            return f;
        }

        // Runs act; each modal window it opens is handed to answer once and closed with the result answer gives.
        static void Answer(Action act, Func<Form, DialogResult> answer) => TestData.Answer(act, answer);

        static string Set(string key) => IniControl.getIni(".\\sett.ini", "set", key);

        // The replacement web server on a free port, as liju [serv] s1 names it.
        static WebServer Serve() => TestData.Serve();

        [Fact]
        public void TheVisibleSettingsGoIntoSettIniAndMarchHoursAreAskedFor()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\usd.ini", "login", "jiyuk", "개인");
            using (var f = Open())
            {
                Get<ComboBox>(f, "comboBox_haksachange").SelectedIndex = 0;
                Get<ComboBox>(f, "comboBox_bangweek").SelectedIndex = 1;
                Get<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                Get<ComboBox>(f, "comboBox_bigodan").SelectedIndex = 1;
                // Choosing index 2 opens a dialog whose three NumericUpDown values (20, 25, 45)
                // appear in label_may and in sett.ini as maychang2 "20-25-45".
                Answer(() => Get<ComboBox>(f, "comboBox_may").SelectedIndex = 2, m =>
                {
                    var n = m.Controls.OfType<NumericUpDown>().ToArray();
                    n[0].Value = 20; n[1].Value = 25; n[2].Value = 45;
                    m.Controls.OfType<Button>().First().PerformClick();
                    return DialogResult.OK;
                });
                Assert.Equal("자율:20 통합:25 국어:45", Get<Label>(f, "label_may").Text);
                Get<ComboBox>(f, "comboBox_toyo").SelectedIndex = 1;
                // toyoil reads "0" right after the change, while the list checked after confirming
                // expects "1".
                Assert.Equal("0", Set("toyoil"));
                Get<Button>(f, "button3").PerformClick();
            }
            // Keys and expected values pair up in order, e.g. bigop "1" from comboBox_bigodan
            // index 1 and edith "2" from comboBox_haksachange index 0.
            Assert.Equal(new[] { "2", "1", "0", "1", "2", "20-25-45", "1" }, new[] { "edith", "bangno", "st2week", "bigop", "maychang", "maychang2", "toyoil" }.Select(Set));
        }

        [Fact]
        public void ARegisteredUsersConfirmUploadsTheSettingsAndTheSchoolCalendarHonoursThem()
        {
            TestData.NewFolder();
            WebServer s = Serve();
            try
            {
                using (var f = Open())
                {
                    Get<ComboBox>(f, "comboBox_haksachange").SelectedIndex = 0;
                    // The confirm's message window is answered with OK.
                    Answer(() => Get<Button>(f, "button3").PerformClick(), m => DialogResult.OK);
                }
                // Reading now/sett.ini back from the server shows the confirmed edith=2 was
                // uploaded.
                Assert.Contains("edith=2", new dravalio.web_hamsu.Form1(1).get_web_textfile_loadingform("now/sett.ini", Encoding.UTF8));
            }
            finally { s.Stop(); }
            // Form_haksa is built after the server stops and reads the saved settings; its
            // checkBox_nowinter is expected to be disabled.
            using (var h = new sm_main_hak.Form_haksa())
                Assert.False(((CheckBox)typeof(sm_main_hak.Form_haksa).GetField("checkBox_nowinter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h)).Enabled);
        }

        [Fact]
        public void ARegisteredUserGetsTheSettingsKeptInTheCloud()
        {
            TestData.NewFolder();
            WebServer s = Serve();
            try
            {
                IniControl.setIni(".\\sett.ini", "set", "bigop", "0");
                // The server copy gets bigop=2 while the local file holds 0, so a 2 in the form
                // can only come from the server.
                Assert.True(new dravalio.web_hamsu.Form1(1).edit_web_textfile("now/sett.ini", File.ReadAllText("sett.ini").Replace("bigop=0", "bigop=2")));
                using (var f = Open())
                {
                    // Waits, as Open does, up to about 5 s for webloadingok before checking the
                    // combo.
                    for (int i = 0; i < 100 && !Get<bool>(f, "webloadingok"); i++) { System.Threading.Thread.Sleep(50); Application.DoEvents(); }
                    Assert.Equal(2, Get<ComboBox>(f, "comboBox_bigodan").SelectedIndex);
                }
                // After the form closes, the local sett.ini holds the server's value.
                Assert.Equal("2", Set("bigop"));
            }
            finally { s.Stop(); }
        }

        [Fact]
        public void ThemeWordsOfAPersonalUserFillTheLessonsThemeList()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\usd.ini", "login", "jiyuk", "개인");
            using (var f = Open())
            {
                Assert.True(Get<Button>(f, "button_jujae").Visible);
                Answer(() => Get<Button>(f, "button_jujae").PerformClick(), m =>
                {
                    // Two lines are entered, and sett.ini stores them joined by "ロ" under jujaea.
                    m.Controls.OfType<TextBox>().First().Text = "독도교육\r\n통일교육";
                    m.Controls.OfType<Button>().First().PerformClick();
                    return DialogResult.OK;
                });
            }
            Assert.Equal("독도교육ロ통일교육", Set("jujaea"));
            var box = new ComboBox();
            // Only constructing and disposing pop_set_jujaea, without showing it, is enough for
            // the given combo box to be filled from jujaea.
            new dravalio.schoolmaster.setting_enb.pop_set_jujaea(3) { jujae_item = box }.Dispose();
            Assert.Equal(new object[] { "독도교육", "통일교육" }, box.Items.Cast<object>());
        }

        [Fact]
        public void RestoringDefaultsPutsTheShippedSettingsBack()
        {
            TestData.NewFolder();
            IniControl.setIni(".\\usd.ini", "login", "jiyuk", "개인");
            using (var f = Open())
            {
                Get<ComboBox>(f, "comboBox_bigodan").SelectedIndex = 2;
                Get<ComboBox>(f, "comboBox_haksachange").SelectedIndex = 0;
                // button5 writes the shipped values at once: bigop back to "0", edith to "1", and
                // the combo back to index 1.
                Get<Button>(f, "button5").PerformClick();
                Assert.Equal("0", Set("bigop"));
                Assert.Equal("1", Set("edith"));
                Assert.Equal(1, Get<ComboBox>(f, "comboBox_haksachange").SelectedIndex);
                // Confirming afterwards copies the restored edith "1" into demo_1\sett.ini.
                Get<Button>(f, "button3").PerformClick();
            }
            Assert.Equal("1", IniControl.getIni(".\\demo_1\\sett.ini", "set", "edith"));
        }
    }
}
