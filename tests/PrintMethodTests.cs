using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ssmain.Tests
{
    // 003's 시간표기초자료 입력 - 프린트 방식, as 017 opens it: the print method it sets is the one 017's prints then take.
    public class PrintMethodTests
    {
        [Fact]
        public void ChoosingTheHwpControlMakes017ShowItsDocumentInTheDocumentWindow()
        {
            PrintTests.Print("button20_Click", "월별 수업일수_시수 통계표.hwp", f =>
            {
                if (!(f is dravalio.schoolmaster.edit_smyangsic.Form3_main)) { f.Close(); return; }
                PrintTests.All(f).OfType<ComboBox>().Single().SelectedIndex = 1;
                PrintTests.Press(f, "확 인");
            }, null, p => typeof(dravalio.schoolmaster.print_goyukgajung.Form1).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p, new object[] { p, EventArgs.Empty }));
            var win = Application.OpenForms.OfType<dravalio.schoolmaster.simple_hy.Form1>().Single(); // the HWP-control path; the HML path opens none
            win.Close();
            Assert.Equal("0", dravalio.schoolmaster.inicls.IniControl.getIni(".\\syss.ini", "set", "hmlp"));
        }
    }
}
