// Stand-in for the missing editor of last year's users: lists them and closes.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_edit_username : Form
    {
        readonly ListBox users = new ListBox { Height = 150 };

        public pop_edit_username()
        {
            ss_dlg.Lay(this, "사용자 불러오기", "닫 기", null, "사용자", users);
        }

        public List<string> Ee_nae { set { users.Items.AddRange(value.ToArray()); } }
    }
}
