// The theme-word window (pop_set_jujaea): 범교과 themes and 7대 안전 areas, one a line, in sett.ini [set] jujaea ('ロ'-joined).
using System;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.setting_enb
{
    public class pop_set_jujaea : Form
    {
        static readonly string[] basic = { "안전･건강교육", "인성교육", "진로교육", "민주시민교육", "인권교육", "다문화교육", "통일교육", "독도교육", "경제･금융교육",
            "환경･지속가능발전교육", "생활안전", "교통안전", "폭력 및 신변안전", "약물 및 사이버중독", "재난안전", "직업안전", "응급처치" };
        TextBox tb = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(260, 300) };

        /// <summary>The saved theme words, or the basic list when none are saved.</summary>
        static string[] items()
        {
            string s = IniControl.getIni(".\\sett.ini", "set", "jujaea");
            return s == "error" || s == "" ? basic : s.Split('ロ');
        }

        /// <summary>Fills the combo box with the theme words.</summary>
        public ComboBox jujae_item
        {
            set
            {
                value.Items.Clear();
                value.Items.AddRange(items());
            }
        }

        public pop_set_jujaea(int ayear) : this() { }

        public pop_set_jujaea()
        {
            Text = "주제어(범교과, 7대안전) 설정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 355);
            tb.Text = string.Join("\r\n", items());
            Button ok = new Button { Text = "확 인", Location = new Point(100, 320) };
            ok.Click += (s, e) =>
            {
                IniControl.setIni(".\\sett.ini", "set", "jujaea", string.Join("ロ", tb.Text.Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)));
                DialogResult = DialogResult.OK;
            };
            Controls.Add(tb);
            Controls.Add(ok);
        }
    }
}
