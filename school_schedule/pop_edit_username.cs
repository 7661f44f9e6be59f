// 사용자 이름 고치기 (opened by pop_lastuserloadForm with the checked users of last year, each "name레password레hint"):
// the names are mended for this year (e.g. a new class) and each user is added to this year's users of the school on the web.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_edit_username : Form
    {
        DataGridView dataGridView1;
        List<string> ee_nae = new List<string>();

        public pop_edit_username()
        {
            dataGridView1 = new DataGridView { Height = 260, AllowUserToAddRows = false, AllowUserToDeleteRows = true, RowHeadersWidth = 24 };
            dataGridView1.Columns.Add("Column1", "사용자 이름 (올해 학년-반으로 고치세요)");
            dataGridView1.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Button ok = ss_dlg.Lay(this, "불러올 사용자 이름 고치기", "불러오기", "취 소", "사용자", dataGridView1);
            ok.DialogResult = DialogResult.None;
            ok.Click += button1_Click;
            Load += (s, e) => { foreach (string a in ee_nae) dataGridView1.Rows[dataGridView1.Rows.Add(a.Split('レ')[0])].Tag = a; };
        }

        public List<string> Ee_nae { set { ee_nae = value; } }

        // Each row keeps the password and hint of its user; a row deleted from the grid is not added.
        private void button1_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            string haksno = IniControl.getIni(".\\ssj.ini", "login", "hak_sno");
            string hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            int n = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string name = Convert.ToString(dataGridView1[0, i].Value).Trim();
                if (name == "") continue;
                string[] uu = ((string)dataGridView1.Rows[i].Tag).Split('レ');
                w.ss_insert_user(name + "レ" + uu[1] + "レ" + uu[2], haksno, hakyundo);
                n++;
            }
            w.Dispose();
            ss_dlg.Say(this, n + "명의 사용자를 불러왔습니다.");
            DialogResult = DialogResult.OK;
        }
    }
}
