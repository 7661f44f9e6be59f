// 026's missing layout code: the controls its code uses, in the plainest layout (themes left, lessons right, hour counts below).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit
    {
        private System.ComponentModel.IContainer components;
        DataGridView dataGridView1, dataGridView2;
        DataGridViewTextBoxColumn Column_1, topicColumn, subjectColumn, sectionColumn, titleColumn, Column_6, senoColumn, ayoungColumn, Column9, Column12, Column_ilsu, Column_sc,
            Column_sc2;
        ComboBox comboBox1, comboBox2, comboBox3, comboBox4;
        TextBox textBox1;
        Label label1, label4;
        Button button1, button3, button8, button_ex;
        CheckBox checkBox_sc;
        SplitContainer splitContainer2;
        Panel panel_progressbar;
        ProgressBar progressBar1;
        PictureBox pictureBox_undo, pictureBox_redo;
        ContextMenuStrip contextMenuStrip1, contextMenuStrip4;
        ToolStripSeparator toolStripSeparator1;
        ToolStripDropDownButton toolStripDropDownButton1;
        ToolStripMenuItem toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3, 주제통합으로선택ToolStripMenuItem, 주제통합학습에서제외ToolStripMenuItem,
            교과목진도표ToolStripMenuItem, 진ToolStripMenuItem, 선택한진도삭제ToolStripMenuItem, 선택한차시날짜시간변경ToolStripMenuItem, 선택한시간에새차시삽입ToolStripMenuItem,
            날짜진도고정시키기ToolStripMenuItem, 날짜진도고정해제ToolStripMenuItem, 날짜시간변경ToolStripMenuItem, 이전차시와합치기ToolStripMenuItem, 다음차시와합치기ToolStripMenuItem;
        ToolStripStatusLabel toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, toolStripStatusLabel4, toolStripStatusLabel5, toolStripStatusLabel6,
            toolStripStatusLabel7, toolStripStatusLabel8, toolStripStatusLabel9, toolStripStatusLabel10, toolStripStatusLabel11, toolStripStatusLabel12, toolStripStatusLabel13,
            toolStripStatusLabel14, toolStripStatusLabel15, toolStripStatusLabel16, toolStripStatusLabel_sisu, toolStripStatusLabel_newsisu;

        static DataGridViewTextBoxColumn col(string name, string header, bool visible = false, int width = 60)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Visible = visible, Width = width, SortMode = DataGridViewColumnSortMode.NotSortable };
        }

        static ToolStripMenuItem item(string text, EventHandler click)
        {
            ToolStripMenuItem t = new ToolStripMenuItem(text);
            t.Click += click;
            return t;
        }

        Button button(Control parent, string text, EventHandler click)
        {
            Button b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = "주제 통합 학습";
            ClientSize = new Size(1200, 720);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            Load += popup_subj_edit_Load;
            FormClosing += popup_subj_edit_FormClosing;

            // Left: the big theme and its lessons.
            FlowLayoutPanel top1 = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 230 };
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            comboBox1.Click += comboBox1_Click;
            top1.Controls.Add(comboBox1);
            button(top1, "대주제 관리", button2_Click);
            button3 = button(top1, "수업일 추가", button3_Click);
            button3.MouseUp += button3_MouseUp;
            button(top1, "행사 추가", button7_Click);
            button8 = button(top1, "▲", button8_Click);
            button8.MouseUp += button8_MouseUp;
            button8.MouseLeave += button_up_MouseLeave;
            button(top1, "▼", button_down_Click);
            button(top1, "인쇄", button_print_Click);
            button(top1, "한글 편집", button_hwpedit_Click);
            button(top1, "파일 저장", button5_Click);
            button(top1, "파일 불러오기", button6_Click);
            button(top1, "자료 받기", button_cloud_Click);
            button(top1, "?", button_question_Click);
            pictureBox_undo = new PictureBox { Size = new Size(17, 17) };
            pictureBox_redo = new PictureBox { Size = new Size(17, 17) };
            Label label_undo = new Label { Text = "되돌리기", AutoSize = true }, label_redo = new Label { Text = "다시 실행", AutoSize = true };
            pictureBox_undo.MouseDown += pictureBox_undo_MouseDown; pictureBox_undo.MouseEnter += pictureBox_undo_MouseEnter;
            pictureBox_undo.MouseUp += pictureBox_undo_MouseUp; pictureBox_undo.MouseLeave += pictureBox_undo_MouseLeave;
            pictureBox_redo.MouseDown += pictureBox_redo_MouseDown; pictureBox_redo.MouseEnter += pictureBox_redo_MouseEnter;
            pictureBox_redo.MouseUp += pictureBox_redo_MouseUp; pictureBox_redo.MouseLeave += pictureBox_redo_MouseLeave;
            label_undo.MouseDown += label_undo_MouseDown; label_undo.MouseUp += label_undo_MouseUp;
            label_redo.MouseDown += label_redo_MouseDown; label_redo.MouseUp += label_redo_MouseUp;
            top1.Controls.AddRange(new Control[] { pictureBox_undo, label_undo, pictureBox_redo, label_redo });

            dataGridView1 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false };
            Column_1 = col("Column_1", "날짜-교시", true, 90);
            topicColumn = col("Column_2", "소주제", true, 90);
            subjectColumn = col("Column_3", "과목", true, 40);
            sectionColumn = col("Column_4", "단원", true, 110);
            titleColumn = col("Column_5", "학습 내용", true, 160);
            Column_6 = col("Column_6", "비고", true);
            senoColumn = col("Column_7", "seno");
            ayoungColumn = col("Column8", "sno");
            Column9 = col("Column9", "sgno");
            Column12 = col("Column12", "순서");
            Column_ilsu = col("Column_ilsu", "ilsu");
            Column_sc = col("Column_sc", "성취기준");
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column_1, topicColumn, subjectColumn, sectionColumn, titleColumn, Column_6, senoColumn, ayoungColumn,
                Column9, Column12, Column_ilsu, Column_sc });
            foreach (DataGridViewColumn c in dataGridView1.Columns) c.ReadOnly = c.Index != 1 && c.Index != 4;
            dataGridView1.CellEndEdit += dataGridView1_CellEndEdit;
            dataGridView1.CellMouseClick += dataGridView1_CellMouseClick;
            dataGridView1.CellMouseDoubleClick += dataGridView1_CellMouseDoubleClick;
            dataGridView1.CellMouseDown += dataGridView1_CellMouseDown;
            dataGridView1.CellMouseEnter += dataGridView1_CellMouseEnter;
            dataGridView1.CellMouseMove += dataGridView1_CellMouseMove;
            dataGridView1.CellMouseUp += dataGridView1_CellMouseUp;
            dataGridView1.MouseEnter += dataGridView1_MouseEnter;
            dataGridView1.MouseLeave += dataGridView1_MouseLeave;
            dataGridView1.MouseUp += dataGridView1_MouseUp;
            ContextMenuStrip contextMenuStrip2 = new ContextMenuStrip(components);
            날짜시간변경ToolStripMenuItem = item("날짜-시간 변경", 날짜시간변경ToolStripMenuItem_Click);
            이전차시와합치기ToolStripMenuItem = item("이전 차시와 합치기", 이전차시와합치기ToolStripMenuItem_Click);
            다음차시와합치기ToolStripMenuItem = item("다음 차시와 합치기", 다음차시와합치기ToolStripMenuItem_Click);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { item("진도 수정", 진도표수정ToolStripMenuItem_Click), 날짜시간변경ToolStripMenuItem,
                이전차시와합치기ToolStripMenuItem, 다음차시와합치기ToolStripMenuItem, new ToolStripSeparator(), item("수업일 추가", 수업일추가ToolStripMenuItem_Click),
                item("행사 적용 수업일 추가", 행사적용수업일추가ToolStripMenuItem_Click), item("주제 통합에서 제외", 교과통합에서제외ToolStripMenuItem_Click),
                item("여러 차시 제외", 주제통합학습에서제외여러개ToolStripMenuItem_Click) });
            dataGridView1.ContextMenuStrip = contextMenuStrip2;
            contextMenuStrip4 = new ContextMenuStrip(components);
            contextMenuStrip4.Items.AddRange(new ToolStripItem[] { item("주제 통합 시간 자동 모으기", 주제통합시간자동모으기ToolStripMenuItem_Click),
                item("주제 통합 시간 순서 조정", 주제통합시간순서조정ToolStripMenuItem_Click) });

            // Right: the term's lessons by date and period.
            FlowLayoutPanel top2 = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            comboBox3 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
            comboBox3.Items.AddRange(new object[] { "1학기", "2학기" });
            comboBox3.SelectedIndexChanged += comboBox3_SelectedIndexChanged;
            comboBox2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            comboBox4 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
            comboBox4.Items.AddRange(new object[] { "6교시", "7교시", "8교시", "9교시" });
            comboBox4.SelectedIndexChanged += comboBox4_SelectedIndexChanged;
            checkBox_sc = new CheckBox { Text = "성취기준", AutoSize = true };
            checkBox_sc.CheckedChanged += checkBox_sc_CheckedChanged;
            label4 = new Label { Text = "찾기", AutoSize = true };
            textBox1 = new TextBox { Width = 120 };
            textBox1.KeyDown += textBox1_KeyDown;
            label1 = new Label { AutoSize = true };
            top2.Controls.AddRange(new Control[] { comboBox3, comboBox2, comboBox4, checkBox_sc, label4, textBox1 });
            button1 = button(top2, "검색", button1_Click);
            button_ex = button(top2, "▶진도표감추기", button_ex_Click);
            top2.Controls.Add(label1);

            dataGridView2 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect, MultiSelect = false };
            Column_sc2 = col("Column_sc2", "성취기준");
            dataGridView2.Columns.AddRange(new DataGridViewColumn[] { col("Column1", "날짜-교시", true, 90), col("Column2", "과목", true, 40), col("Column3", "단원", true, 130),
                col("Column4", "학습 내용", true, 200), col("Column5", "sno"), col("Column6", "sgno"), col("Column7", "sp_i"), col("Column8", "요일"), col("Column9", "비고", true),
                col("Column11", "주제어"), col("Column_ilsu2", "ilsu"), Column_sc2, col("Column_sp1", "고정") });
            foreach (DataGridViewColumn c in dataGridView2.Columns) c.ReadOnly = c.Index != 1;
            dataGridView2.CellBeginEdit += dataGridView2_CellBeginEdit;
            dataGridView2.CellEndEdit += dataGridView2_CellEndEdit;
            dataGridView2.CellMouseClick += dataGridView2_CellMouseClick;
            dataGridView2.CellMouseDoubleClick += dataGridView2_CellMouseDoubleClick;
            dataGridView2.CellMouseDown += dataGridView2_CellMouseDown;
            dataGridView2.CellMouseEnter += dataGridView2_CellMouseEnter;
            dataGridView2.CellMouseMove += dataGridView2_CellMouseMove;
            dataGridView2.CellMouseUp += dataGridView2_CellMouseUp;
            dataGridView2.DataError += dataGridView2_DataError;
            dataGridView2.KeyDown += dataGridView2_KeyDown;
            dataGridView2.MouseEnter += dataGridView2_MouseEnter;
            dataGridView2.MouseHover += dataGridView2_MouseHover;
            dataGridView2.MouseLeave += dataGridView2_MouseLeave;
            contextMenuStrip1 = new ContextMenuStrip(components);
            주제통합으로선택ToolStripMenuItem = item("주제 통합으로 선택", 주제통합으로선택ToolStripMenuItem_Click);
            주제통합학습에서제외ToolStripMenuItem = item("주제 통합 학습에서 제외", 주제통합학습에서제외ToolStripMenuItem_Click);
            toolStripSeparator1 = new ToolStripSeparator();
            교과목진도표ToolStripMenuItem = item("교과목 진도표에서 바꾸기", 교과목진도표ToolStripMenuItem_Click);
            진ToolStripMenuItem = item("진도 수정", 진ToolStripMenuItem_Click);
            선택한진도삭제ToolStripMenuItem = item("선택한 진도 삭제", 선택한진도삭제ToolStripMenuItem_Click);
            선택한차시날짜시간변경ToolStripMenuItem = item("선택한 차시 날짜-시간 변경", 선택한차시날짜시간변경ToolStripMenuItem_Click);
            선택한시간에새차시삽입ToolStripMenuItem = item("선택한 시간에 새 차시 삽입", 선택한시간에새차시삽입ToolStripMenuItem_Click);
            날짜진도고정시키기ToolStripMenuItem = item("날짜-진도 고정", 날짜진도고정시키기ToolStripMenuItem_Click);
            날짜진도고정해제ToolStripMenuItem = item("날짜-진도 고정 해제", 날짜진도고정해제ToolStripMenuItem_Click);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { 주제통합으로선택ToolStripMenuItem, 주제통합학습에서제외ToolStripMenuItem, toolStripSeparator1,
                교과목진도표ToolStripMenuItem, 진ToolStripMenuItem, 선택한진도삭제ToolStripMenuItem, 선택한차시날짜시간변경ToolStripMenuItem, 선택한시간에새차시삽입ToolStripMenuItem,
                날짜진도고정시키기ToolStripMenuItem, 날짜진도고정해제ToolStripMenuItem });
            dataGridView2.ContextMenuStrip = contextMenuStrip1;

            splitContainer2 = new SplitContainer { Dock = DockStyle.Fill };
            splitContainer2.Panel1.Controls.Add(dataGridView1);
            splitContainer2.Panel1.Controls.Add(top1);
            splitContainer2.Panel2.Controls.Add(dataGridView2);
            splitContainer2.Panel2.Controls.Add(top2);

            // Below: planned hours against the standard, and the theme's hours.
            StatusStrip statusStrip1 = new StatusStrip();
            toolStripStatusLabel_sisu = new ToolStripStatusLabel();
            statusStrip1.Items.Add(toolStripStatusLabel_sisu);
            ToolStripStatusLabel[] ls = new ToolStripStatusLabel[16];
            for (int i = 0; i < 16; i++) statusStrip1.Items.Add(ls[i] = new ToolStripStatusLabel { Visible = false });
            toolStripStatusLabel1 = ls[0]; toolStripStatusLabel2 = ls[1]; toolStripStatusLabel3 = ls[2]; toolStripStatusLabel4 = ls[3];
            toolStripStatusLabel5 = ls[4]; toolStripStatusLabel6 = ls[5]; toolStripStatusLabel7 = ls[6]; toolStripStatusLabel8 = ls[7];
            toolStripStatusLabel9 = ls[8]; toolStripStatusLabel10 = ls[9]; toolStripStatusLabel11 = ls[10]; toolStripStatusLabel12 = ls[11];
            toolStripStatusLabel13 = ls[12]; toolStripStatusLabel14 = ls[13]; toolStripStatusLabel15 = ls[14]; toolStripStatusLabel16 = ls[15];
            toolStripMenuItem1 = item("전체 주제 통합 적용 시수:", toolStripMenuItem1_Click);
            toolStripMenuItem2 = item("학기 주제 통합 적용 시수:", toolStripMenuItem2_Click);
            toolStripMenuItem3 = item("", toolStripMenuItem3_Click);
            toolStripDropDownButton1 = new ToolStripDropDownButton(toolStripMenuItem1.Text);
            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3 });
            toolStripStatusLabel_newsisu = new ToolStripStatusLabel();
            statusStrip1.Items.Add(toolStripDropDownButton1);
            statusStrip1.Items.Add(toolStripStatusLabel_newsisu);

            panel_progressbar = new Panel { Size = new Size(300, 50), Location = new Point(450, 300), BorderStyle = BorderStyle.FixedSingle, Visible = false };
            progressBar1 = new ProgressBar { Location = new Point(5, 22), Size = new Size(288, 20) };
            panel_progressbar.Controls.Add(progressBar1);

            Controls.Add(panel_progressbar);
            Controls.Add(splitContainer2);
            Controls.Add(statusStrip1);
        }
    }
}
