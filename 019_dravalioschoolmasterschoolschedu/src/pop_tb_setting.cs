// Stand-in for the missing editor of the special-room names: adds to and removes from the list it is given.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_tb_setting : Form
    {
        readonly ListBox names = new ListBox { Height = 150 };
        readonly TextBox name = new TextBox();
        List<string> nae = new List<string>();

        public pop_tb_setting()
        {
            Button add = new Button { Text = "추가" }, del = new Button { Text = "삭제" };
            ss_dlg.Lay(this, "특별실 설정", "확 인", "취 소", "특별실", names, "이름", name, "", add, "", del);
            add.Click += (s, e) =>
            {
                string n = name.Text.Trim().Replace("コ", "").Replace("ム", "");
                if (n != "" && !nae.Contains(n)) { nae.Add(n); names.Items.Add(n); }
                name.Text = "";
            };
            del.Click += (s, e) =>
            {
                if (names.SelectedIndex < 0) return;
                nae.RemoveAt(names.SelectedIndex);
                names.Items.RemoveAt(names.SelectedIndex);
            };
        }

        // The caller's list itself is edited.
        public List<string> Ee_nae
        {
            set
            {
                nae = value;
                names.Items.AddRange(value.ToArray());
            }
        }
    }
}
