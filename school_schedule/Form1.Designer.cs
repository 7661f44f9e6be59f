// The missing layout of Form1: the controls its code uses, in the plainest layout, with their handlers.
using System;
using System.Drawing;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;

namespace dravalio.schoolmaster.school_schedule
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new ToolTip(this.components);
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.SuspendLayout();
            int x = 3;
            Func<string, int, Button> B = (t, w) => { Button b = new Button { Text = t, Location = new Point(x, 3), Size = new Size(w, 26) }; x += w + 2; Controls.Add(b); return b; };
            this.button_add = B("일정 추가", 80);
            this.button_add.Click += this.Button_add_Click;
            this.dateTimePicker1 = new DateTimePicker { Location = new Point(x, 5), Width = 110, Format = DateTimePickerFormat.Short };
            x += 112;
            this.dateTimePicker1.ValueChanged += this.DateTimePicker1_ValueChanged;
            this.dateTimePicker1.CloseUp += this.dateTimePicker1_CloseUp;
            this.dateTimePicker1.DropDown += this.dateTimePicker1_DropDown;
            this.pictureBox_undo = new PictureBox { Location = new Point(x, 8), Size = new Size(17, 17) };
            this.pictureBox_redo = new PictureBox { Location = new Point(x + 19, 8), Size = new Size(17, 17) };
            x += 38;
            this.pictureBox_undo.MouseDown += this.pictureBox_undo_MouseDown;
            this.pictureBox_undo.MouseUp += this.pictureBox_undo_MouseUp;
            this.pictureBox_undo.MouseEnter += this.pictureBox_undo_MouseEnter;
            this.pictureBox_undo.MouseLeave += this.pictureBox_undo_MouseLeave;
            this.pictureBox_redo.MouseDown += this.pictureBox_redo_MouseDown;
            this.pictureBox_redo.MouseUp += this.pictureBox_redo_MouseUp;
            this.pictureBox_redo.MouseEnter += this.pictureBox_redo_MouseEnter;
            this.pictureBox_redo.MouseLeave += this.pictureBox_redo_MouseLeave;
            this.comboBox1 = new ComboBox { Location = new Point(x, 5), Width = 60, DropDownStyle = ComboBoxStyle.DropDownList };
            x += 62;
            this.comboBox1.SelectedIndexChanged += this.ComboBox1_SelectedIndexChanged;
            Controls.AddRange(new Control[] { this.dateTimePicker1, this.pictureBox_undo, this.pictureBox_redo, this.comboBox1 });
            this.button_refresh = B("", 28);
            this.button_refresh.Click += this.Button_refresh_Click;
            this.button_setting = B("", 28);
            this.button_setting.Click += this.Button_setting_Click;
            this.button_user = B("", 28);
            this.button_user.Click += this.Button_user_Click;
            this.button_print = B("", 28);
            this.button_print.Click += this.button_print_Click;
            this.button_printscreen = B("", 28);
            this.button_printscreen.Click += this.button_printscreen_Click;
            this.button_save_ical = B("", 28);
            this.button_save_ical.Click += this.button_save_ical_Click;
            this.button_help = B("", 28);
            this.button_help.Click += this.button_help_Click;
            this.button_weather = B("날씨", 40);
            this.button_weather.Click += this.button_weather_Click;
            this.pictureBox_mun = new PictureBox { Location = new Point(x, 5), Size = new Size(24, 24), Visible = false };
            this.pictureBox_mun.Click += this.pictureBox_mun_Click;
            this.checkBox_memo = new CheckBox { Text = "메모", Location = new Point(x + 26, 7), AutoSize = true };
            this.checkBox_memo.CheckedChanged += this.checkBox_memo_CheckedChanged;
            Controls.AddRange(new Control[] { this.pictureBox_mun, this.checkBox_memo });

            this.splitContainer1 = new SplitContainer { Location = new Point(0, 32), Size = new Size(640, 568), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Orientation = Orientation.Horizontal, SplitterDistance = 460 };
            this.splitContainer1.SplitterMoved += this.splitContainer1_SplitterMoved;
            this.textBox_memo = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            this.textBox_memo.TextChanged += this.textBox_memo_TextChanged;
            this.splitContainer1.Panel2.Controls.Add(this.textBox_memo);
            Controls.Add(this.splitContainer1);

            this.tabControl1 = new TabControl { Dock = DockStyle.Fill };
            this.tabControl1.SelectedIndexChanged += this.tabControl1_SelectedIndexChanged;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            Func<string, TabPage> P = t => { TabPage p = new TabPage(t); this.tabControl1.TabPages.Add(p); return p; };
            this.tabPage1 = P("일정");
            this.tabPage2 = P("회신");
            this.tabPage3 = P("복무");
            this.tabPage4 = P("");
            this.tabPage5 = P("검색");
            this.tabPage6 = P("");
            this.tabPage7 = P("");
            this.tabPage8 = P("특별실");
            this.tabPage9 = P("날씨");

            // Lists: c0 category, c1-c6 shown, c7-c10 kept hidden (c8 the record number).
            Func<int, iGrid> G = n => { iGrid g = new iGrid { Dock = DockStyle.Fill }; for (int i = 0; i < n; i++) g.Cols.Add("c" + i, "", i == 1 ? 240 : 70).Visible = i < 7; return g; };
            int rx = 3, ry = 3;
            Func<Control, string, Control> R = (c, t) => { c.Text = t; c.Location = new Point(rx, ry); c.Size = new Size(78, 22); rx += 80; return c; };
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.내용보기ToolStripMenuItem = new ToolStripMenuItem("내용보기", null, this.내용보기ToolStripMenuItem_Click);
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.수정ToolStripMenuItem = new ToolStripMenuItem("수정", null, this.수정ToolStripMenuItem_Click);
            this.삭제ToolStripMenuItem = new ToolStripMenuItem("삭제", null, this.삭제ToolStripMenuItem_Click);
            this.복사ToolStripMenuItem = new ToolStripMenuItem("복사", null, this.복사ToolStripMenuItem_Click);
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.완료처리ToolStripMenuItem = new ToolStripMenuItem("완료처리", null, this.완료처리ToolStripMenuItem_Click);
            this.완료취소ToolStripMenuItem = new ToolStripMenuItem("완료취소", null, this.완료취소ToolStripMenuItem_Click);
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.숨기기ToolStripMenuItem = new ToolStripMenuItem("숨기기", null, this.숨기기ToolStripMenuItem_Click);
            this.보이기ToolStripMenuItem = new ToolStripMenuItem("보이기", null, this.보이기ToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.내용보기ToolStripMenuItem, this.toolStripSeparator1, this.수정ToolStripMenuItem, this.삭제ToolStripMenuItem, this.복사ToolStripMenuItem, this.toolStripSeparator2, this.완료처리ToolStripMenuItem, this.완료취소ToolStripMenuItem, this.toolStripSeparator3, this.숨기기ToolStripMenuItem, this.보이기ToolStripMenuItem });

            // 일정: filters over the list, period and calendar views.
            this.radioButton_iljung1 = new RadioButton();
            this.radioButton_iljung2 = new RadioButton();
            this.radioButton_iljung3 = new RadioButton();
            this.checkBox1_hide = new CheckBox();
            this.checkBox1_pulchigi = new CheckBox();
            Panel bar = new Panel { Height = 26, Dock = DockStyle.Top };
            bar.Controls.AddRange(new[] { R(this.radioButton_iljung1, "관련"), R(this.radioButton_iljung2, "내글"), R(this.radioButton_iljung3, "전체"), R(this.checkBox1_hide, "숨김보기"), R(this.checkBox1_pulchigi, "펼치기") });
            this.radioButton_iljung1.Checked = true;
            foreach (RadioButton r in new[] { this.radioButton_iljung1, this.radioButton_iljung2, this.radioButton_iljung3 })
            {
                r.CheckedChanged += this.radioButton_iljung1_CheckedChanged;
                r.Click += this.radioButton_iljung1_Click;
            }
            this.checkBox1_hide.Click += this.CheckBox1_hide_Click;
            this.checkBox1_pulchigi.Click += this.CheckBox1_pulchigi_Click;
            this.tabControl_0 = new TabControl { Dock = DockStyle.Fill };
            this.tabControl_0.SelectedIndexChanged += this.TabControl_0_SelectedIndexChanged;
            this.tabControl_0.Click += this.tabControl_0_Click;
            this.tabPage_giljung1 = new TabPage("오늘");
            this.tabPage_giljung2 = new TabPage("기간");
            this.tabPage_giljung3 = new TabPage("달력");
            this.tabControl_0.TabPages.AddRange(new[] { this.tabPage_giljung1, this.tabPage_giljung2, this.tabPage_giljung3 });
            this.tabPage1.Controls.Add(this.tabControl_0);
            this.tabPage1.Controls.Add(bar);
            this.iGrid1 = G(11);
            this.iGrid1.CellClick += this.IGrid1_CellClick;
            this.iGrid1.CellDoubleClick += this.IGrid1_CellDoubleClick;
            this.iGrid1.CellMouseUp += this.IGrid1_CellMouseUp;
            this.iGrid1c = G(45);
            for (int i = 7; i < 45; i++) this.iGrid1c.Cols[i].Visible = i >= 10;
            this.iGrid1c.CellDoubleClick += this.IGrid1c_CellDoubleClick;
            this.iGrid1c.CellMouseUp += this.IGrid1c_CellMouseUp;
            this.iGrid1c2 = G(9);
            this.iGrid1c2.Cols[3].Visible = true;
            this.iGrid1c2.CellDoubleClick += this.iGrid1c2_CellDoubleClick;
            this.iGrid1c2.CellMouseUp += this.iGrid1c2_CellMouseUp;
            this.iGrid1c2.PostPaint += this.iGrid1c2_PostPaint;
            this.tabPage_giljung1.Controls.Add(this.iGrid1);
            this.tabPage_giljung2.Controls.Add(this.iGrid1c);
            this.tabPage_giljung3.Controls.Add(this.iGrid1c2);

            // 회신
            rx = 3;
            this.radioButton_r0 = new RadioButton();
            this.radioButton_r1 = new RadioButton();
            this.radioButton_r2 = new RadioButton();
            this.checkBox1_pulchigi2 = new CheckBox();
            this.checkBox1_hide2 = new CheckBox();
            bar = new Panel { Height = 26, Dock = DockStyle.Top };
            bar.Controls.AddRange(new[] { R(this.radioButton_r0, "받은요청"), R(this.radioButton_r1, "내요청"), R(this.radioButton_r2, "회신함"), R(this.checkBox1_pulchigi2, "펼치기"), R(this.checkBox1_hide2, "숨김보기") });
            this.radioButton_r0.Checked = true;
            foreach (RadioButton r in new[] { this.radioButton_r0, this.radioButton_r1, this.radioButton_r2 })
            {
                r.CheckedChanged += this.radioButton_iljung1_CheckedChanged;
                r.Click += this.radioButton_iljung1_Click;
            }
            this.checkBox1_pulchigi2.CheckedChanged += this.checkBox1_pulchigi2_CheckedChanged;
            this.checkBox1_hide2.Click += this.CheckBox1_hide_Click;
            this.iGrid_reply = G(11);
            this.iGrid_reply.CellClick += this.IGrid1_CellClick;
            this.iGrid_reply.CellDoubleClick += this.IGrid1_CellDoubleClick;
            this.iGrid_reply.CellMouseUp += this.IGrid1_CellMouseUp;
            this.tabPage2.Controls.Add(this.iGrid_reply);
            this.tabPage2.Controls.Add(bar);

            // 복무
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.수정ToolStripMenuItem1 = new ToolStripMenuItem("수정", null, this.수정ToolStripMenuItem1_Click);
            this.삭제ToolStripMenuItem1 = new ToolStripMenuItem("삭제", null, this.삭제ToolStripMenuItem1_Click);
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] { this.수정ToolStripMenuItem1, this.삭제ToolStripMenuItem1 });
            this.iGrid_bokmu = G(11);
            this.iGrid_bokmu.ContextMenuStrip = this.contextMenuStrip2;
            this.iGrid_bokmu.CellClick += this.iGrid_bokmu_CellClick;
            this.iGrid_bokmu.CellMouseUp += this.iGrid_bokmu_CellMouseUp;
            this.tabPage3.Controls.Add(this.iGrid_bokmu);

            // 검색
            rx = 3;
            ry = 30;
            this.comboBox_searchdae = new ComboBox { Location = new Point(3, 3), Width = 70, DropDownStyle = ComboBoxStyle.DropDownList };
            this.comboBox_searchdae.Items.AddRange(new object[] { "제목", "내용", "작성자", "전체" });
            this.textBox_serch = new TextBox { Location = new Point(76, 3), Width = 150 };
            this.textBox_serch.KeyDown += this.textBox_serch_KeyDown;
            this.button_search = new Button { Location = new Point(229, 2), Size = new Size(28, 24) };
            this.button_search.Click += this.button_search_Click_1;
            this.checkBox_s1 = new CheckBox();
            this.checkBox_s2 = new CheckBox();
            this.radioButton_s1 = new RadioButton();
            this.radioButton_s2 = new RadioButton();
            this.checkBox_spulchigi = new CheckBox();
            bar = new Panel { Height = 54, Dock = DockStyle.Top };
            bar.Controls.AddRange(new Control[] { this.comboBox_searchdae, this.textBox_serch, this.button_search });
            bar.Controls.AddRange(new[] { R(this.checkBox_s1, "지난학년도"), R(this.checkBox_s2, "이번학년도"), R(this.radioButton_s1, "모든글"), R(this.radioButton_s2, "내글"), R(this.checkBox_spulchigi, "펼치기") });
            this.checkBox_s2.Checked = this.radioButton_s1.Checked = true;
            this.checkBox_spulchigi.Click += this.checkBox_spulchigi_Click;
            this.iGrid_search = G(11);
            this.iGrid_search.CellClick += this.IGrid1_CellClick;
            this.iGrid_search.CellDoubleClick += this.IGrid1_CellDoubleClick;
            this.iGrid_search.CellMouseUp += this.IGrid1_CellMouseUp;
            this.tabPage5.Controls.Add(this.iGrid_search);
            this.tabPage5.Controls.Add(bar);
            foreach (iGrid g in new[] { this.iGrid1, this.iGrid1c, this.iGrid1c2, this.iGrid_reply, this.iGrid_search }) g.ContextMenuStrip = this.contextMenuStrip1;

            // 특별실: a week of 10 periods a room.
            this.comboBox_tb_gigan = new ComboBox { Location = new Point(30, 3), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            this.comboBox_tb_gigan.SelectedIndexChanged += this.comboBox_tb_gigan_SelectedIndexChanged;
            this.button_back = new Button { Location = new Point(3, 3), Size = new Size(24, 22) };
            this.button_back.Click += this.button_back_Click;
            this.button_forward = new Button { Location = new Point(183, 3), Size = new Size(24, 22) };
            this.button_forward.Click += this.button_forward_Click;
            this.combobox_tb_name = new ComboBox { Location = new Point(212, 3), Width = 110, DropDownStyle = ComboBoxStyle.DropDownList };
            this.combobox_tb_name.SelectedIndexChanged += this.combobox_tb_name_SelectedIndexChanged;
            this.button_tbmy = new Button { Text = "내 예약", Location = new Point(326, 2), Size = new Size(60, 24) };
            this.button_tbmy.Click += this.button_tbmy_Click;
            this.button_tb_hwp = new Button { Text = "인쇄", Location = new Point(389, 2), Size = new Size(50, 24) };
            this.button_tb_hwp.Click += this.button_tb_hwp_Click;
            bar = new Panel { Height = 28, Dock = DockStyle.Top };
            bar.Controls.AddRange(new Control[] { this.button_back, this.comboBox_tb_gigan, this.button_forward, this.combobox_tb_name, this.button_tbmy, this.button_tb_hwp });
            this.contextMenuStrip3 = new ContextMenuStrip(this.components);
            this.예약하ToolStripMenuItem = new ToolStripMenuItem("예약하기", null, this.예약하ToolStripMenuItem_Click);
            this.예약취소ToolStripMenuItem = new ToolStripMenuItem("예약취소", null, this.예약취소ToolStripMenuItem_Click);
            this.contextMenuStrip3.Items.AddRange(new ToolStripItem[] { this.예약하ToolStripMenuItem, this.예약취소ToolStripMenuItem });
            this.dataGridView_tb = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 40, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            this.dataGridView_tb.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView_tb.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.Column1 = new DataGridViewTextBoxColumn { Name = "Column1", HeaderText = "월" };
            this.Column2 = new DataGridViewTextBoxColumn { Name = "Column2", HeaderText = "화" };
            this.Column3 = new DataGridViewTextBoxColumn { Name = "Column3", HeaderText = "수" };
            this.Column4 = new DataGridViewTextBoxColumn { Name = "Column4", HeaderText = "목" };
            this.Column5 = new DataGridViewTextBoxColumn { Name = "Column5", HeaderText = "금" };
            this.dataGridView_tb.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3, this.Column4, this.Column5 });
            foreach (DataGridViewColumn c in this.dataGridView_tb.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridView_tb.CellMouseUp += this.dataGridView_tb_CellMouseUp;
            this.tabPage8.Controls.Add(this.dataGridView_tb);
            this.tabPage8.Controls.Add(bar);

            // 날씨
            this.webBrowser1 = new WebBrowser { Dock = DockStyle.Fill };
            this.webBrowser1.DocumentCompleted += this.WebBrowser1_DocumentCompleted;
            this.tabPage9.Controls.Add(this.webBrowser1);

            this.ClientSize = new Size(640, 600);
            this.Text = "일정관리";
            this.Activated += this.Form1_Activated;
            this.Deactivate += this.Form1_Deactivate;
            this.Load += this.Form1_Load;
            this.Shown += this.Form1_Shown;
            this.FormClosing += this.Form1_FormClosing;
            this.FormClosed += this.Form1_FormClosed;
            this.Click += this.Form1_Click;
            this.SizeChanged += this.Form1_SizeChanged;
            this.ResumeLayout(false);
        }
    }
}
