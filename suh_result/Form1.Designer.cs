// Layout of the assessment-results window: the controls its code uses, in a plain layout.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.suh_result
{
    public partial class Form1
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            Text = "수행평가 결과 입력";
            ClientSize = new Size(1180, 660);
            Font = new Font("Gulim", 9F);
            toolTip1 = new ToolTip(components);
            folderBrowserDialog1 = new FolderBrowserDialog();
            openFileDialog1 = new OpenFileDialog { Multiselect = true, Filter = "*.hwp|*.hwp" };

            // Left: term, subject (homeroom) or class subject (specialist), the items of the term.
            Panel left = new Panel { Dock = DockStyle.Left, Width = 440 };
            Panel top = new Panel { Dock = DockStyle.Top, Height = 32 };
            radioButton_1hak = R(top, "1학기", 10, 6, radioButton_1hak_Click);
            radioButton_2hak = R(top, "2학기", 80, 6, radioButton_1hak_Click);
            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(160, 5), Width = 260, Visible = false };
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            top.Controls.Add(comboBox1);
            groupBox2 = new GroupBox { Text = "과목", Dock = DockStyle.Top, Height = 80 };
            RadioButton[] r = new RadioButton[13];
            for (int i = 0; i < 13; i++)
            {
                r[i] = R(groupBox2, "", 10 + 60 * (i % 7), 20 + 26 * (i / 7), radioButton1_Click);
                r[i].Visible = false;
            }
            radioButton1 = r[0]; radioButton2 = r[1]; radioButton3 = r[2]; radioButton4 = r[3]; radioButton5 = r[4]; radioButton6 = r[5]; radioButton7 = r[6];
            radioButton8 = r[7]; radioButton9 = r[8]; radioButton10 = r[9]; radioButton11 = r[10]; radioButton12 = r[11]; radioButton13 = r[12];
            dataGridView1 = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Column1 = new DataGridViewTextBoxColumn { Name = "Column1", HeaderText = "단원", FillWeight = 40 };
            Column2 = new DataGridViewTextBoxColumn { Name = "Column2", HeaderText = "평가 내용", FillWeight = 60 };
            Column3 = new DataGridViewTextBoxColumn { Name = "Column3", Visible = false };
            Column4 = new DataGridViewTextBoxColumn { Name = "Column4", Visible = false };
            Column5 = new DataGridViewTextBoxColumn { Name = "Column5", HeaderText = "완료", FillWeight = 10 };
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column1, Column2, Column3, Column4, Column5 });
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;
            left.Controls.AddRange(new Control[] { dataGridView1, groupBox2, top });

            // Right: the item, the students, the entry buttons and the file/print commands.
            Panel right = new Panel { Dock = DockStyle.Fill };
            label1 = new Label { Location = new Point(8, 6), Size = new Size(720, 20), ForeColor = Color.Navy };
            label2 = new Label { Location = new Point(326, 32), Size = new Size(200, 20), Font = new Font(Font, FontStyle.Bold) };
            right.Controls.AddRange(new Control[] { label1, label2 });
            listView1 = new ListView
            {
                Location = new Point(8, 32), Size = new Size(310, 580), View = View.Details, CheckBoxes = true, FullRowSelect = true,
                MultiSelect = false, HideSelection = false, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left
            };
            columnHeader1 = new ColumnHeader { Text = "학생", Width = 110 };
            columnHeader2 = new ColumnHeader { Text = "결과", Width = 85 };
            columnHeader3 = new ColumnHeader { Text = "", Width = 0 };
            columnHeader4 = new ColumnHeader { Text = "서술", Width = 0 };
            columnHeader5 = new ColumnHeader { Text = "누가", Width = 0 };
            listView1.Columns.AddRange(new[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5 });
            listView1.Click += listView1_Click;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            listView1.KeyUp += button_mu_KeyUp;
            right.Controls.Add(listView1);

            Button[] lv = new Button[5];
            for (int i = 0; i < 5; i++) { lv[i] = B(right, (i + 1).ToString(), 326, 58 + 34 * i, 110, button1_Click); lv[i].Tag = (i + 1).ToString(); }
            button1 = lv[0]; button2 = lv[1]; button3 = lv[2]; button4 = lv[3]; button5 = lv[4];
            button8 = B(right, "체크 학생 일괄 적용", 446, 58, 130, button8_Click);
            button6 = B(right, "모두 체크", 446, 92, 130, button6_Click);
            button7 = B(right, "체크 해제", 446, 126, 130, button7_Click);
            button13 = B(right, "결과 지우기", 446, 160, 130, button13_Click);
            button15 = B(right, "◀ 이전", 446, 194, 64, button15_Click);
            button16 = B(right, "다음 ▶", 512, 194, 64, button16_Click);
            checkBox_susul = C(right, "서술형 입력", 590, 60); checkBox_susul.CheckedChanged += checkBox_susul_CheckedChanged; checkBox_susul.Click += checkBox_susul_Click;
            checkBox_nu = C(right, "누가 기록", 590, 86); checkBox_nu.CheckedChanged += checkBox_nu_CheckedChanged; checkBox_nu.Click += checkBox_nu_Click;
            checkBox1 = C(right, "소리", 590, 112); checkBox1.Click += checkBox1_Click;
            button9 = B(right, "출력", 590, 160, 120, null); button9.MouseUp += button9_MouseUp;
            button10 = B(right, "NEIS 올리기", 590, 194, 120, button10_Click);
            button11 = B(right, "결과 파일로 저장", 590, 228, 120, button11_Click);
            button12 = B(right, "결과 불러오기", 590, 262, 120, button12_Click);
            button_hwp = B(right, "HWP", 590, 296, 120, null); button_hwp.MouseUp += button_hwp_MouseUp;

            // Descriptive comments: the text, a phrase button a level, the phrase windows.
            panel_susul = new Panel { Location = new Point(326, 336), Size = new Size(440, 160), Visible = false };
            textBox_susul = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(0, 0), Size = new Size(440, 90) };
            textBox_susul.KeyUp += textBox_susul_KeyUp; textBox_susul.Leave += textBox_susul_Leave;
            panel_susul.Controls.Add(textBox_susul);
            Button[] sm = new Button[5];
            for (int i = 0; i < 5; i++) { sm[i] = B(panel_susul, "", 88 * i, 94, 84, button_aa_Click); sm[i].Name = "button_" + (i + 1); sm[i].Tag = ""; }
            button_1 = sm[0]; button_2 = sm[1]; button_3 = sm[2]; button_4 = sm[3]; button_5 = sm[4];
            button14 = B(panel_susul, "문구 모음", 0, 128, 100, button14_Click);
            button17 = B(panel_susul, "예시 문장", 104, 128, 100, button17_Click);

            // Cumulative record: three rows of level toggles (a, b, c).
            panel_nu = new Panel { Location = new Point(326, 336), Size = new Size(440, 110), Visible = false };
            Button[,] nb = new Button[3, 5];
            EventHandler[] nh = { button_1a_Click, button_1b_Click, button_1c_Click };
            for (int j = 0; j < 3; j++)
                for (int i = 0; i < 5; i++)
                {
                    nb[j, i] = B(panel_nu, (i + 1).ToString(), 88 * i, 2 + 34 * j, 84, nh[j]);
                    nb[j, i].Name = "button_" + (i + 1) + "abc"[j]; nb[j, i].Tag = (i + 1).ToString(); nb[j, i].BackColor = Color.WhiteSmoke;
                }
            button_1a = nb[0, 0]; button_2a = nb[0, 1]; button_3a = nb[0, 2]; button_4a = nb[0, 3]; button_5a = nb[0, 4];
            button_1b = nb[1, 0]; button_2b = nb[1, 1]; button_3b = nb[1, 2]; button_4b = nb[1, 3]; button_5b = nb[1, 4];
            button_1c = nb[2, 0]; button_2c = nb[2, 1]; button_3c = nb[2, 2]; button_4c = nb[2, 3]; button_5c = nb[2, 4];

            panel_progress = new Panel { Location = new Point(326, 510), Size = new Size(300, 22), Visible = false };
            progressBar1 = new ProgressBar { Dock = DockStyle.Fill };
            panel_progress.Controls.Add(progressBar1);
            right.Controls.AddRange(new Control[] { panel_susul, panel_nu, panel_progress });

            contextMenuStrip1 = new ContextMenuStrip(components);
            학생별출력ToolStripMenuItem = M(contextMenuStrip1, "학생별 출력", 학생별출력ToolStripMenuItem_Click);
            과목별출력ToolStripMenuItem = M(contextMenuStrip1, "과목별 출력", 과목별출력ToolStripMenuItem_Click);
            contextMenuStrip2 = new ContextMenuStrip(components);
            hwp편집하기ToolStripMenuItem = M(contextMenuStrip2, "HWP 입력표 만들기", hwp편집하기ToolStripMenuItem_Click);
            hwp에서복사한것적용ToolStripMenuItem = M(contextMenuStrip2, "HWP에서 복사한 것 적용", hwp에서복사한것적용ToolStripMenuItem_Click);
            hwp파일로저장ToolStripMenuItem = M(contextMenuStrip2, "HWP 파일로 저장", hwp파일로저장ToolStripMenuItem_Click);
            hwp파일불러오기ToolStripMenuItem = M(contextMenuStrip2, "HWP 파일 불러오기", hwp파일불러오기ToolStripMenuItem_Click);
            toolStripSeparator1 = new ToolStripSeparator();
            contextMenuStrip2.Items.Add(toolStripSeparator1);
            사용설명서ToolStripMenuItem = M(contextMenuStrip2, "사용 설명서", 사용설명서ToolStripMenuItem_Click);

            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel { Text = "F1: 이전 학생  F2: 다음 학생" };
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2 });

            Controls.AddRange(new Control[] { right, left, statusStrip1 });
            Load += Form1_Load;
            Shown += Form1_Shown;
            FormClosing += Form1_FormClosing;
            FormClosed += Form1_FormClosed;
            ResumeLayout(false);
        }

        static RadioButton R(Control p, string text, int x, int y, EventHandler click)
        {
            RadioButton r = new RadioButton { Text = text, Location = new Point(x, y), Size = new Size(60, 22) };
            r.Click += click;
            p.Controls.Add(r);
            return r;
        }

        static Button B(Control p, string text, int x, int y, int w, EventHandler click)
        {
            Button b = new Button { Text = text, Location = new Point(x, y), Size = new Size(w, 30) };
            if (click != null) b.Click += click;
            p.Controls.Add(b);
            return b;
        }

        static CheckBox C(Control p, string text, int x, int y)
        {
            CheckBox c = new CheckBox { Text = text, AutoSize = true, Location = new Point(x, y) };
            p.Controls.Add(c);
            return c;
        }

        static ToolStripMenuItem M(ContextMenuStrip m, string text, EventHandler click)
        {
            ToolStripMenuItem t = new ToolStripMenuItem(text);
            t.Click += click;
            m.Items.Add(t);
            return t;
        }
    }
}
