namespace dravalio.schoolmaster.hmake_hamsu
{
    public sealed partial class Form1
    {

        public delegate void FormSendDataHandler(int arg);

        public enum bigo_joung
        {
            b_bigo, b_mmdd, b_chasi, b_sigi, b_page
        }

        public enum paper_size
        {
            A3, A4, A5, A6, B4, B5
        }

        // The editor's layout: the controls its code uses, in the plainest arrangement.
        private System.ComponentModel.IContainer components = null;
        private AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel_pro, panel_pro2, panel1;
        private System.Windows.Forms.ProgressBar progressBar1, progressBar2;
        private System.Windows.Forms.SplitContainer splitContainer2, splitContainer3;
        private System.Windows.Forms.DataGridView dataGridView1, dataGridView_g1, dataGridView_g2, dataGridView_g3;
        private System.Windows.Forms.Button button_gotoview, button_yangsicview;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1, contextMenuStrip2, contextMenuStrip3, contextMenuStrip4;
        private System.Windows.Forms.ToolStripItem 업데이트하기ToolStripMenuItem1, 업데이트하기ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.axHwpCtrl1 = new AxHWPCONTROLLib.AxHwpCtrl { Name = "axHwpCtrl1", Dock = System.Windows.Forms.DockStyle.Fill, BackColor = System.Drawing.Color.White };
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Top, AutoSize = true };
            this.panel_pro = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Top, Height = 45, Visible = false };
            this.panel_pro2 = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Fill, Visible = false };
            this.progressBar1 = new System.Windows.Forms.ProgressBar { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 12 };
            this.progressBar2 = new System.Windows.Forms.ProgressBar { Dock = System.Windows.Forms.DockStyle.Bottom, Height = 12 };
            this.splitContainer2 = new System.Windows.Forms.SplitContainer { Dock = System.Windows.Forms.DockStyle.Fill, Size = new System.Drawing.Size(1200, 700), FixedPanel = System.Windows.Forms.FixedPanel.Panel1 };
            this.splitContainer3 = new System.Windows.Forms.SplitContainer { Dock = System.Windows.Forms.DockStyle.Fill, Size = new System.Drawing.Size(995, 700), FixedPanel = System.Windows.Forms.FixedPanel.Panel2 };
            this.panel1 = new System.Windows.Forms.Panel { Dock = System.Windows.Forms.DockStyle.Fill, AutoScroll = true };
            this.button_gotoview = new System.Windows.Forms.Button { Name = "button_gotoview", Dock = System.Windows.Forms.DockStyle.Left, Width = 14, Visible = false };
            this.button_yangsicview = new System.Windows.Forms.Button { Name = "button_yangsicview", Dock = System.Windows.Forms.DockStyle.Left, Width = 14, Visible = false };
            this.checkBox1 = new System.Windows.Forms.CheckBox { Text = "모든 학년의 양식", Dock = System.Windows.Forms.DockStyle.Top };
            this.dataGridView1 = grid("dataGridView1", 4);
            this.dataGridView_g1 = grid("dataGridView_g1", 9);
            this.dataGridView_g2 = grid("dataGridView_g2", 9);
            this.dataGridView_g3 = grid("dataGridView_g3", 9);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SuspendLayout();
            // 
            // the buttons of the top row
            // 
            button("다시 열기", this.button4_Click);
            button("저장", this.button_save_Click);
            button("파일로 저장", this.button_savefile_Click);
            button("양식 업데이트", this.button5_Click_1);
            button("공유양식으로 저장", this.button7_Click_1);
            button("새 사용자양식", this.button6_Click_1);
            button("공유양식 검색", this.button2_Click_1);
            button("기본양식 검색", this.기본양식검색ToolStripMenuItem_Click);
            button("시간표기초자료 입력", this.button9_Click);
            this.flowLayoutPanel1.MouseLeave += new System.EventHandler(this.flowLayoutPanel1_MouseLeave);
            // 
            // panel_pro: the progress of an insert (progressBar1) and of an update (panel_pro2, progressBar2)
            // 
            this.panel_pro2.Controls.Add(this.progressBar2);
            this.panel_pro.Controls.Add(this.panel_pro2);
            this.panel_pro.Controls.Add(this.progressBar1);
            // 
            // dataGridView1: the bookmarks (바로가기), row 0 adds one
            // 
            this.dataGridView1.ColumnHeadersVisible = true;
            this.dataGridView1.Columns[0].HeaderText = "바로가기";
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.MouseLeave += new System.EventHandler(this.dataGridView1_MouseLeave);
            this.contextMenuStrip1.Items.Add("수정", null, this.수정ToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.Add("삭제", null, this.삭제ToolStripMenuItem_Click);
            this.button_gotoview.Click += (s, e) => { this.dataGridView1.Visible = true; this.button_gotoview.Visible = false; };
            // 
            // the form lists: g1 standard forms, g2 school forms, g3 user forms
            // 
            this.contextMenuStrip2.Items.Add("미리보기", null, this.미리보기ToolStripMenuItem_Click);
            this.contextMenuStrip2.Items.Add("양식변경", null, this.양식변경ToolStripMenuItem_Click);
            this.contextMenuStrip2.Items.Add("원래양식복원", null, this.원래양식복원ToolStripMenuItem_Click);
            this.contextMenuStrip2.Items.Add(this.toolStripSeparator1);
            this.업데이트하기ToolStripMenuItem1 = this.contextMenuStrip2.Items.Add("업데이트하기", null, this.업데이트하기ToolStripMenuItem1_Click);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            this.contextMenuStrip4.Items.Add("미리보기", null, this.toolStripMenuItem1_Click);
            this.contextMenuStrip4.Items.Add("양식변경", null, this.toolStripMenuItem2_Click);
            this.contextMenuStrip4.Items.Add("원래양식복원", null, this.toolStripMenuItem3_Click);
            this.업데이트하기ToolStripMenuItem2 = this.contextMenuStrip4.Items.Add("업데이트하기", null, this.업데이트하기ToolStripMenuItem2_Click);
            this.contextMenuStrip4.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip4_Opening);
            this.contextMenuStrip3.Items.Add("양식보기", null, this.양식보기ToolStripMenuItem_Click);
            this.contextMenuStrip3.Items.Add("삭제하기", null, this.삭제하기ToolStripMenuItem_Click);
            this.contextMenuStrip3.Items.Add("원래값으로복원", null, this.원래값으로복원ToolStripMenuItem_Click);
            this.contextMenuStrip3.Items.Add("클라우드에올리기", null, this.클라우드에올리기ToolStripMenuItem2_Click);
            this.contextMenuStrip3.Items.Add("업데이트하기", null, this.업데이트하기ToolStripMenuItem_Click);
            this.dataGridView_g1.ContextMenuStrip = this.contextMenuStrip2;
            this.dataGridView_g2.ContextMenuStrip = this.contextMenuStrip4;
            this.dataGridView_g3.ContextMenuStrip = this.contextMenuStrip3;
            this.dataGridView_g1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_g1_CellClick);
            this.dataGridView_g3.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_g3_CellClick);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.panel1.Controls.Add(this.dataGridView_g3);
            this.panel1.Controls.Add(group("button_g3", "▣ 사용자양식"));
            this.panel1.Controls.Add(this.dataGridView_g2);
            this.panel1.Controls.Add(group("button_g2", "▣ 학교양식"));
            this.panel1.Controls.Add(this.dataGridView_g1);
            this.panel1.Controls.Add(group("button_g1", "▣ 기본양식"));
            this.panel1.Controls.Add(this.checkBox1);
            // 
            // splitContainer2: bookmarks | (document | form lists)
            // 
            this.splitContainer2.SplitterDistance = 200;
            this.splitContainer3.SplitterDistance = 730;
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer2.Panel1.Controls.Add(this.button_gotoview);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer3.Panel1.Controls.Add(this.axHwpCtrl1);
            this.splitContainer3.Panel2.Controls.Add(this.panel1);
            this.splitContainer3.Panel2.Controls.Add(this.button_yangsicview);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1200, 780);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.panel_pro);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "Form1";
            this.Text = "스쿨마스터 교육과정편집";
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button(string text, System.EventHandler click)
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button { Text = text, AutoSize = true };
            b.Click += click;
            this.flowLayoutPanel1.Controls.Add(b);
        }

        // A group title button; a click shows or hides its grid (set_containbutton).
        private System.Windows.Forms.Button group(string name, string text)
        {
            System.Windows.Forms.Button b = new System.Windows.Forms.Button { Name = name, Text = text, Tag = "1", Dock = System.Windows.Forms.DockStyle.Top, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            b.Click += new System.EventHandler(this.button_g1_Click);
            b.MouseEnter += new System.EventHandler(this.button_g1_MouseEnter);
            b.MouseLeave += new System.EventHandler(this.button_g1_MouseLeave);
            return b;
        }

        // A list whose first column is shown; the others carry the row's values.
        private System.Windows.Forms.DataGridView grid(string name, int cols)
        {
            System.Windows.Forms.DataGridView g = new System.Windows.Forms.DataGridView
            {
                Name = name, Dock = System.Windows.Forms.DockStyle.Top, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false,
                ColumnHeadersVisible = false, AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = System.Drawing.Color.White
            };
            for (int i = 0; i < cols; i++) g.Columns.Add("c" + i, "");
            for (int i = 1; i < cols; i++) g.Columns[i].Visible = false;
            if (name != "dataGridView1")
            {
                g.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_11_CellMouseEnter);
                g.MouseLeave += new System.EventHandler(this.dataGridView_11_MouseLeave);
            }
            else g.Dock = System.Windows.Forms.DockStyle.Fill;
            return g;
        }
    }
}
