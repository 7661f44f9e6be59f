// The specialist-taught subjects whose lessons the weekly screen colours (smm.ini [jugan] jundam_color_nn).
using System;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.hmake_week
{
    public class set_jundam_subj : Form
    {
        public set_jundam_subj()
        {
            Text = "전담 과목";
            ClientSize = new System.Drawing.Size(220, 320);
            string y = IniControl.getIni(".\\usd.ini", "login", "ayear");
            // The subject codes and their long names for the login year are parallel comma lists
            // in orid.ini. A code with no name at its position is shown as the code itself.
            string[] code = IniControl.getIni(".\\orid.ini", "subj", y).Split(','), name = IniControl.getIni(".\\orid.ini", "subjlong", y).Split(',');
            string[] on = IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
            CheckedListBox list = new CheckedListBox { CheckOnClick = true, Dock = DockStyle.Fill };
            // An item starts ticked when its code is already in the saved list.
            for (int i = 0; i < code.Length; i++) list.Items.Add(i < name.Length ? name[i] : code[i], on.Contains(code[i]));
            Button ok = new Button { Text = "확인", Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                // Saves the ticked codes, not the shown names, as a comma list in list order. With
                // nothing ticked it writes an empty value.
                IniControl.setIni(".\\smm.ini", "jugan", "jundam_color_nn", string.Join(",", list.CheckedIndices.Cast<int>().Select(i => code[i])));
                Close();
            };
            Controls.Add(list);
            Controls.Add(ok);
        }
    }
}
