using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    // 특별실 종류 설정: the school's special rooms, one name a row (a new name goes in the last row,
    // the Delete key takes a row out).
    public class pop_tb_setting : Form
    {
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column1;

        public pop_tb_setting()
        {
            InitializeComponent();
        }

        // The caller's own list: 확인 refills it, and Form1.set_tb_setting compares it with the names
        // it had before.
        private List<string> ee_nae = new List<string>();
        public List<string> Ee_nae
        {
            set { ee_nae = value; }
        }

        private void Pop_tb_setting_Load(object sender, EventArgs e)
        {
            foreach (string n in ee_nae)
            {
                dataGridView1.Rows.Add(n);
            }
        }

        // 확인: the names are joined by コ on the server and by ム in Form1's lists, so those
        // characters are taken out; empty and repeated names are left out.
        private void Button1_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            ee_nae.Clear();
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if (r.IsNewRow) continue;
                string n = r.Cells[0].FormattedValue.ToString().Replace("コ", "").Replace("ム", "").Trim();
                if (n != "" && !ee_nae.Contains(n)) ee_nae.Add(n);
            }
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView { Height = 220, BackgroundColor = Color.White, AllowUserToResizeRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false, MultiSelect = false };
            this.Column1 = new DataGridViewTextBoxColumn { Name = "Column1", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, SortMode = DataGridViewColumnSortMode.NotSortable };
            this.dataGridView1.Columns.Add(this.Column1);
            Button button1 = ss_dlg.Lay(this, "특별실 종류 설정", "확 인", "취 소", "특별실 이름", this.dataGridView1);
            button1.Click += new EventHandler(this.Button1_Click);
            this.AcceptButton = null;   // Enter ends a cell's edit
            this.Name = "pop_tb_setting";
            this.Load += new EventHandler(this.Pop_tb_setting_Load);
        }
    }
}
