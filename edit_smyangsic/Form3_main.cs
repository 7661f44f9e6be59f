// 시간표기초자료 입력 - 프린트 방식: the window 015 and 017 open with ShowDialog; it sets the print method that the
// print windows read (set_hmlprt): syss.ini [set] hmlp "0" fills the document through the HWP control, any other writes HML files.
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.school_schedule;

namespace dravalio.schoolmaster.edit_smyangsic
{
	public class Form3_main : Form
	{
		public Form3_main(string jj)
		{
			ComboBox hmlp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			hmlp.Items.AddRange(new object[] { "HML 파일로 만들기", "한글 컨트롤로 채우기" });
			hmlp.SelectedIndex = IniControl.getIni(".\\syss.ini", "set", "hmlp") == "0" ? 1 : 0;
			Button ok = ss_dlg.Lay(this, "시간표기초자료 입력 - 프린트 방식", "확 인", "취 소", "프린트 방식", hmlp);
			ok.Click += (s, e) => IniControl.setIni(".\\syss.ini", "set", "hmlp", hmlp.SelectedIndex == 1 ? "0" : "1");
		}
	}
}
