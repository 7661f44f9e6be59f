// 시간표기초자료 입력 - 프린트 방식 (missing): the window 015 and 017 open with ShowDialog; its inputs are not in the code.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edit_smyangsic
{
	public class Form3_main : Form
	{
		public Form3_main(string jj)
		{
			Text = "시간표기초자료 입력";
			ClientSize = new Size(400, 120);
			StartPosition = FormStartPosition.CenterParent;
			Button close = new Button { Text = "닫 기", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(310, 85) };
			Controls.Add(close);
			CancelButton = close;
		}
	}
}
