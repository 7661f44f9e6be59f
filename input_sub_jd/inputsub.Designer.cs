// 016's missing layout code: the controls its code uses, in the plainest layout (buttons on top, students left, phrases centre, text below).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.input_sub_jd
{
    public partial class inputsub
    {
        private System.ComponentModel.IContainer components;
        DataGridView dataGridView1;
        TextBox textBox1, textBox_search;
        ComboBox comboBox1, comboBox_ex, comboBox_maxium;
        GroupBox groupBox_samplehakgi;
        RadioButton radioButton18, radioButton19, radioButton_sample1, radioButton_sample2;
        CheckBox checkBox_sound, checkBox_sim;
        Label label1;
        Button button4;
        ContextMenuStrip contextMenuStrip1;
        TableLayoutPanel tableLayoutPanel_1;
        ListView listView1;

        Button button(Control parent, string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        static ToolStripMenuItem item(string text, EventHandler click)
        {
            ToolStripMenuItem t = new ToolStripMenuItem(text);
            t.Click += click;
            return t;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = "교과-창체-종합의견 (전담)";
            ClientSize = new Size(1200, 760);
            StartPosition = FormStartPosition.CenterScreen;
            Load += inputsub_Load;
            Shown += inputsub_Shown;
            FormClosing += inputsub_FormClosing;

            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130 };
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            radioButton18 = new RadioButton { Text = "1학기", AutoSize = true, Checked = true };
            radioButton19 = new RadioButton { Text = "2학기", AutoSize = true };
            radioButton18.Click += radioButton18_Click;
            radioButton18.CheckedChanged += radioButton18_CheckedChanged;
            FlowLayoutPanel hak = new FlowLayoutPanel { AutoSize = true };
            hak.Controls.AddRange(new Control[] { radioButton18, radioButton19 });
            groupBox_samplehakgi = new GroupBox { Text = "예시문", Size = new Size(200, 46) };
            radioButton_sample1 = new RadioButton { Text = "1학기", AutoSize = true, Checked = true };
            radioButton_sample2 = new RadioButton { Text = "2학기", AutoSize = true };
            radioButton_sample1.Click += radioButton_sample1_Click;
            radioButton_sample2.Click += radioButton_sample1_Click;
            FlowLayoutPanel sample = new FlowLayoutPanel { Dock = DockStyle.Fill };
            sample.Controls.AddRange(new Control[] { radioButton_sample1, radioButton_sample2 });
            groupBox_samplehakgi.Controls.Add(sample);
            comboBox_ex = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            comboBox_ex.SelectedIndexChanged += comboBox_ex_SelectedIndexChanged;
            textBox_search = new TextBox { Width = 110 };
            textBox_search.KeyDown += textBox_search_KeyDown;
            top.Controls.AddRange(new Control[] { comboBox1, hak, groupBox_samplehakgi, comboBox_ex, textBox_search });
            button(top, "검색", button_search_Click);
            comboBox_maxium = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            comboBox_maxium.Items.AddRange(new object[] { "한 줄에 한 문장", "40자 문장", "60자 문장", "80자 문장", "100자 문장" });
            comboBox_maxium.SelectedIndexChanged += comboBox_maxium_SelectedIndexChanged;
            checkBox_sim = new CheckBox { Text = "쉼표", AutoSize = true };
            checkBox_sim.Click += checkBox_sim_Click;
            checkBox_sound = new CheckBox { Text = "소리", AutoSize = true };
            checkBox_sound.CheckedChanged += checkBox_sound_CheckedChanged;
            top.Controls.AddRange(new Control[] { comboBox_maxium, checkBox_sim, checkBox_sound });
            button4 = button(top, "예시문 관리", null);
            button4.MouseUp += button4_MouseUp;
            contextMenuStrip1 = new ContextMenuStrip(components);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { item("최신 예시문으로 업데이트", 최신예시문으로업데이ToolStripMenuItem_Click),
                item("내가 수정한 내역 불러오기", 내가수정한내역불러오기ToolStripMenuItem_Click) });
            button(top, "클릭수 초기화", button11_Click);
            button(top, "도움말", button14_Click);

            FlowLayoutPanel top2 = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            button(top2, "내보내기", button13_Click);
            button(top2, "가져오기", button12_Click);
            button(top2, "한글 출력", button_hwp_Click);
            button(top2, "자동백업 불러오기", button_dbroom_Click);
            button(top2, "입력 현황", button15_Click);
            button(top2, "시험지 출력", button16_Click);
            button(top2, "수행평가", button17_Click);
            button(top2, "누가기록", button_nuga_Click);
            button(top2, "모아 보기", button18_Click);
            button(top2, "합치기", button19_Click);
            button(top2, "문자 바꾸기", button21_Click);
            button(top2, "백업", button20_Click);
            button(top2, "가+", button_big_Click);
            button(top2, "가-", button_small_Click);
            button(top2, "▲", button_narrow_Click);
            button(top2, "▼", button_wide_Click);

            listView1 = new ListView { Dock = DockStyle.Left, Width = 150, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false };
            listView1.Columns.Add("번호", 45);
            listView1.Columns.Add("이름", 80);
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            listView1.Click += listView1_Click;
            listView1.MouseUp += listView1_MouseUp;
            listView1.MouseMove += listView1_MouseMove;

            dataGridView1 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false,
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dataGridView1.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            string[] heads = { "영역", "단원", "성취기준", "잘함", "보통", "노력 요함" };
            string[] names = { "syoung", "sdan", "snae", "snaea", "snaeb", "snaec" };
            int[] widths = { 50, 70, 160, 200, 200, 200 };
            for (int i = 0; i < heads.Length; i++)
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { Name = names[i], HeaderText = heads[i], FillWeight = widths[i],
                    SortMode = DataGridViewColumnSortMode.NotSortable });
            dataGridView1.CellMouseDown += dataGridView1_CellMouseDown;
            dataGridView1.CellContentClick += dataGridView1_CellContentClick;
            // Mono raises no CellContentClick for a header, whose click switches to my sentences.
            if (Type.GetType("Mono.Runtime") != null)
                dataGridView1.ColumnHeaderMouseClick += (s, e) => dataGridView1_CellContentClick(s, new DataGridViewCellEventArgs(e.ColumnIndex, -1));
            dataGridView1.CellMouseClick += dataGridView1_CellMouseClick;
            dataGridView1.CellDoubleClick += dataGridView1_CellDoubleClick;

            tableLayoutPanel_1 = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 130, ColumnCount = 1, RowCount = 2 };
            tableLayoutPanel_1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel_1.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            label1 = new Label { AutoSize = true };
            textBox1 = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Font = new Font(Font.FontFamily, 11f) };
            textBox1.MouseDown += textBox1_MouseDown;
            textBox1.TextChanged += textBox1_TextChanged;
            ContextMenuStrip contextMenuStrip2 = new ContextMenuStrip(components);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { item("복사", 복사ToolStripMenuItem_Click), item("붙여넣기", 붙여넣기ToolStripMenuItem_Click),
                item("잘라내기", 잘라내기ToolStripMenuItem_Click), item("모두 선택", 모두선택ToolStripMenuItem_Click) });
            textBox1.ContextMenuStrip = contextMenuStrip2;
            tableLayoutPanel_1.Controls.Add(label1, 0, 0);
            tableLayoutPanel_1.Controls.Add(textBox1, 0, 1);

            Controls.Add(dataGridView1);
            Controls.Add(listView1);
            Controls.Add(tableLayoutPanel_1);
            Controls.Add(top2);
            Controls.Add(top);
        }
    }
}
