// The 창체 editor's layout: the controls its code uses, in the plainest arrangement.
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            dataGridView1 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 150, AutoGenerateColumns = false };
            dataGridView2 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false };
            Column8 = col("Column8", "번호", 40, true); Column1 = col("Column1", "활동", 140, false); Column2 = col("Column2", "활동 내용", 260, false);
            Column5 = col("Column5", "차시", 40, false); Column6 = col("Column6", "총차시", 50, false); Column7 = col("Column7", "준비물", 100, false);
            Column3 = col("Column3", "비고", 100, false); Column55 = col("Column55", "주제어", 80, false); Column16 = col("Column16", "쪽", 50, false);
            Column9 = new DataGridViewComboBoxColumn { Name = "Column9", HeaderText = "영역", Width = 110, SortMode = DataGridViewColumnSortMode.NotSortable, FlatStyle = FlatStyle.Flat };
            Column_ayoung = col("Column_ayoung"); Column17 = col("Column17"); Column_sgno = col("Column_sgno"); Column_sp1 = col("Column_sp1");
            Column_sp2 = col("Column_sp2"); Column_sp3 = col("Column_sp3"); Column_h = col("Column_h"); Column_sno2 = col("Column_sno2");
            // The order of load_data's row values.
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column8, Column9, Column1, Column2, Column5, Column6, Column7, Column3, Column55,
                Column_ayoung, Column16, Column17, Column_sgno, Column_sp1, Column_sp2, Column_sp3, Column_h, Column_sno2 });
            foreach (string c in new[] { "sno", "영역", "활동", "활동 내용", "비고", "준비물", "쪽", "주제어" }) dataGridView2.Columns.Add("ex" + dataGridView2.Columns.Count, c);
            dataGridView1.CellBeginEdit += dataGridView1_CellBeginEdit;
            dataGridView1.CellClick += dataGridView1_CellClick;
            dataGridView1.CellMouseDown += dataGridView1_CellMouseDown;
            dataGridView1.CellValueChanged += dataGridView1_CellValueChanged;
            dataGridView1.MouseHover += dataGridView1_MouseHover;
            dataGridView1.MouseUp += dataGridView1_MouseUp;
            dataGridView1.DataError += (s, e) => { e.ThrowException = false; };

            contextMenuStrip2 = new ContextMenuStrip(components);
            contextMenuStrip4 = new ContextMenuStrip(components);
            다른학기로보내기ToolStripMenuItem = item("2학기로 보내기", 다른학기로보내기ToolStripMenuItem_Click);
            다른학기로복사하기ToolStripMenuItem = item("2학기로 복사하기", 다른학기로복사하기ToolStripMenuItem_Click);
            차시늘리기ToolStripMenuItem = item("차시 늘리기(나누기)", 차시늘리기ToolStripMenuItem_Click);
            이전차시와합치기ToolStripMenuItem = item("이전 차시와 합치기", 이전차시와합치기ToolStripMenuItem_Click);
            다음차시와합치기ToolStripMenuItem = item("다음 차시와 합치기", 다음차시와합치기ToolStripMenuItem_Click);
            선택한차시합치기감축ToolStripMenuItem = item("선택한 차시 합치기(감축)", 선택한차시합치기감축ToolStripMenuItem_Click);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { 다른학기로보내기ToolStripMenuItem, 다른학기로복사하기ToolStripMenuItem, new ToolStripSeparator(),
                차시늘리기ToolStripMenuItem, 이전차시와합치기ToolStripMenuItem, 다음차시와합치기ToolStripMenuItem, 선택한차시합치기감축ToolStripMenuItem });
            dataGridView1.ContextMenuStrip = contextMenuStrip2;
            양식1주별ToolStripMenuItem = item("양식1 (주별)", 양식1주별ToolStripMenuItem_Click);
            양식2날짜별ToolStripMenuItem = item("양식2 (날짜별)", 양식2날짜별ToolStripMenuItem_Click);
            contextMenuStrip4.Items.AddRange(new ToolStripItem[] { 양식1주별ToolStripMenuItem, 양식2날짜별ToolStripMenuItem });
            // Items the code enables, names or gives images, with no handler in this part: made, not shown.
            선택된셀위에행추가ToolStripMenuItem = item(); 선택된셀아래에행추가ToolStripMenuItem = item(); 선택된셀삭ToolStripMenuItem = item(); 제ToolStripMenuItem = item();
            선택된행아래에행추가ToolStripMenuItem = item(); 복사하기ToolStripMenuItem = item(); 붙여넣기ToolStripMenuItem = item(); 내용지우기ToolStripMenuItem = item();
            내용짤라내기ToolStripMenuItem = item(); 내용채우기ToolStripMenuItem = item(); 행추가해서붙여넣기ToolStripMenuItem = item(); 선택행복사후삭제ToolStripMenuItem = item();
            우리반자료실에올리기창체진도표ToolStripMenuItem = item(); 우리반자료실에서내려받기창체진도표ToolStripMenuItem = item(); 우리반자료실진도표삭제ToolStripMenuItem = item();
            진도수정재구성ToolStripMenuItem = item(); 날짜진도고정시키기ToolStripMenuItem = item(); 날짜진도고정해제ToolStripMenuItem = item(); 주제통합에서제외ToolStripMenuItem = item();
            날짜시간바꾸기ToolStripMenuItem = item(); 학교자율과목으로보내기ToolStripMenuItem = item(); 진도표에넣기ToolStripMenuItem = item();
            button4 = new Button(); button6 = new Button(); button7 = new Button(); button_add = new Button(); button_dell = new Button(); button_cloud = new Button();
            button_hwp_j = new Button(); button_lastyear = new Button(); button_hwpedit = new Button(); button_haldongsisu = new Button(); button12hak = new Button();
            button_iphak = new Button(); button_addsj = new Button(); checkBox_oneline = new CheckBox(); label1 = new Label();

            radioButton_hak1 = new RadioButton { Text = "1학기", Size = new Size(68, 20), Location = new Point(8, 16) };
            radioButton_hak2 = new RadioButton { Text = "2학기", Size = new Size(68, 20), Location = new Point(80, 16) };
            radioButton_hak1.CheckedChanged += radioButton_hak1_CheckedChanged;
            groupBox1 = new GroupBox { Size = new Size(155, 42) };
            groupBox1.Controls.AddRange(new Control[] { radioButton_hak1, radioButton_hak2 });
            comboBox2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            pictureBox_undo = new PictureBox { Size = new Size(28, 28), BorderStyle = BorderStyle.FixedSingle };
            pictureBox_redo = new PictureBox { Size = new Size(28, 28), BorderStyle = BorderStyle.FixedSingle };
            pictureBox_undo.Click += pictureBox_undo_Click;
            pictureBox_redo.Click += pictureBox_redo_Click;
            button2 = new Button { Text = "▲ 위로", AutoSize = true };
            button3 = new Button { Text = "▼ 아래로", AutoSize = true };
            button2.Click += button2_Click; button3.Click += button3_Click;
            button2.MouseEnter += button2_MouseEnter; button2.MouseLeave += button2_MouseLeave; button3.MouseLeave += button2_MouseLeave;
            button_save = new Button { Text = "저장", AutoSize = true };
            button_save.Click += button_save_Click;
            checkBox_fixx = new CheckBox { Text = "날짜고정", AutoSize = true };
            checkBox_autochasi = new CheckBox { Text = "차시자동정렬", AutoSize = true };
            button5 = new Button { Text = "행사시간", AutoSize = true };
            button5.Click += button5_Click;
            button_print = new Button { Text = "한글로 출력", AutoSize = true };
            button_print.MouseUp += button_print_MouseUp;
            button_excel = new Button { Text = "엑셀", AutoSize = true };
            button_excel.Click += button_excel_Click;
            button_ex = new Button { Text = "예시자료보기", AutoSize = true };
            button_ex.Click += button_ex_Click;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true };
            bar.Controls.AddRange(new Control[] { groupBox1, comboBox2, pictureBox_undo, pictureBox_redo, button2, button3, button_save, checkBox_fixx,
                checkBox_autochasi, button5, button_print, button_excel, button_ex });
            panel1 = new Panel { Dock = DockStyle.Top, Height = 50 };
            panel1.Controls.Add(bar);

            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80, Visible = false };
            comboBox1.Items.AddRange(new object[] { "전학년", "1학년", "2학년", "3학년", "4학년", "5학년", "6학년" });
            comboBox_ex = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110, Visible = false };
            textBox_search = new TextBox { Width = 100, Visible = false };
            button_search = new Button { Text = "찾기", AutoSize = true, Visible = false };
            FlowLayoutPanel exbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            exbar.Controls.AddRange(new Control[] { comboBox1, comboBox_ex, textBox_search, button_search });
            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Panel2Collapsed = true };
            splitContainer1.Panel1.Controls.Add(dataGridView1);
            splitContainer1.Panel2.Controls.Add(dataGridView2);
            splitContainer1.Panel2.Controls.Add(exbar);

            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel(); toolStripStatusLabel2 = new ToolStripStatusLabel(); toolStripStatusLabel3 = new ToolStripStatusLabel();
            toolStripStatusLabel4 = new ToolStripStatusLabel(); toolStripStatusLabel5 = new ToolStripStatusLabel(); toolStripStatusLabel6 = new ToolStripStatusLabel();
            toolStripStatusLabel_an = new ToolStripStatusLabel();
            statusStrip1.Items.AddRange(new[] { toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, toolStripStatusLabel4, toolStripStatusLabel5, toolStripStatusLabel6 });

            ClientSize = new Size(1100, 650);
            Text = "창체 진도표";
            Controls.Add(splitContainer1);
            Controls.Add(panel1);
            Controls.Add(statusStrip1);
            Load += edjindo_Load;
            FormClosing += edjindo_FormClosing;
            FormClosed += edjindo_FormClosed;
        }

        // A column of the grid; one with no header is hidden.
        static DataGridViewTextBoxColumn col(string name, string header = "", int width = 5, bool ro = true)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Width = width, ReadOnly = ro, Visible = header != "", SortMode = DataGridViewColumnSortMode.NotSortable };
        }

        static ToolStripMenuItem item(string text = "", System.EventHandler click = null)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text);
            if (click != null) m.Click += click;
            return m;
        }
    }
}
