// edjindo's layout: the controls its code uses, wired to their handlers, in a plain layout.
using System;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster;
using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.edjindo2_form {

    public partial class edjindo {

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            ClientSize = new Size(1200, 622);
            int x = 4, y = 4;
            Func<string, Button> B = t => { Button b = new Button { Text = t, AutoSize = true, Location = new Point(x, y) }; Controls.Add(b); x += b.PreferredSize.Width + 2; if (x > 1100) { x = 4; y += 28; } return b; };
            Func<ToolStripItem[], ContextMenuStrip> M = its => { ContextMenuStrip m = new ContextMenuStrip(components); m.Items.AddRange(its); return m; };
            Func<string, EventHandler, ToolStripMenuItem> I = (t, h) => { ToolStripMenuItem i = new ToolStripMenuItem(t); if (h != null) i.Click += h; return i; };

            radioButton_hak1 = new RadioButton { Text = "1학기", Location = new Point(6, 14), Size = new Size(58, 20) };
            radioButton_hak2 = new RadioButton { Text = "2학기", Location = new Point(66, 14), Size = new Size(58, 20) };
            radioButton_hak1.CheckedChanged += radioButton_hak1_CheckedChanged;
            groupBox1 = new GroupBox { Text = "학기", Size = new Size(130, 40) };
            groupBox1.Controls.AddRange(new Control[] { radioButton_hak1, radioButton_hak2 });
            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 14), Width = 150 };
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            groupBox4 = new GroupBox { Text = "과목", Size = new Size(164, 40) };
            groupBox4.Controls.Add(comboBox1);
            comboBox2 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 14), Width = 90 };
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            comboBox2.Click += comboBox2_Click;
            groupBox5 = new GroupBox { Text = "영역", Size = new Size(104, 40), Visible = false };
            groupBox5.Controls.Add(comboBox2);
            comboBox_gumjung = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(6, 14), Width = 110 };
            comboBox_gumjung.SelectedIndexChanged += comboBox_gumjung_SelectedIndexChanged;
            comboBox_gumjung.Click += comboBox_gumjung_Click;
            comboBox_gumjung.MouseDown += comboBox_gumjung_MouseDown;
            groupBox_gumjung = new GroupBox { Text = "검정교과", Size = new Size(124, 40) };
            groupBox_gumjung.Controls.Add(comboBox_gumjung);
            comboBox_jj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
            comboBox_jj.SelectionChangeCommitted += comboBox_jj_SelectionChangeCommitted;
            Control[] top = { groupBox1, groupBox4, groupBox5, groupBox_gumjung, comboBox_jj };
            foreach (Control c in top) { c.Location = new Point(x, y); Controls.Add(c); x += c.Width + 4; }
            pictureBox_undo = new PictureBox { Size = new Size(20, 20), Location = new Point(x, y + 14) };
            pictureBox_redo = new PictureBox { Size = new Size(20, 20), Location = new Point(x + 22, y + 14) };
            label = new Label { Text = "되돌리기", AutoSize = true, Location = new Point(x + 46, y + 18) };
            pictureBox_undo.MouseDown += pictureBox_undo_MouseDown; pictureBox_undo.MouseEnter += pictureBox_undo_MouseEnter;
            pictureBox_undo.MouseUp += pictureBox_undo_MouseUp; pictureBox_undo.MouseLeave += pictureBox_undo_MouseLeave;
            pictureBox_redo.MouseDown += pictureBox_redo_MouseDown; pictureBox_redo.MouseEnter += pictureBox_redo_MouseEnter;
            pictureBox_redo.MouseUp += pictureBox_redo_MouseUp; pictureBox_redo.MouseLeave += pictureBox_redo_MouseLeave;
            label.MouseDown += label1_MouseDown; label.MouseUp += label1_MouseUp;
            checkBox_autochasi = new CheckBox { Text = "자동차시정렬", AutoSize = true, Location = new Point(x + 110, y + 4) };
            checkBox_autochasi.Click += checkBox_autochasi_Click;
            checkBox_oneline = new CheckBox { Text = "한줄보기", AutoSize = true, Location = new Point(x + 110, y + 22) };
            checkBox_oneline.CheckedChanged += checkBox_oneline_CheckedChanged;
            checkBox_oneline.Click += checkBox_oneline_Click;
            label_guksun = new Label { AutoSize = true, Location = new Point(x + 210, y + 18) };
            Controls.AddRange(new Control[] { pictureBox_undo, pictureBox_redo, label, checkBox_autochasi, checkBox_oneline, label_guksun });
            x = 4; y += 46;

            button_add = B("행추가"); button_add.MouseUp += button_add_MouseUp;
            button_dell = B("행삭제"); button_dell.Click += button_dell_Click;
            button2 = B("▲위로"); button2.Click += button2_Click; button2.MouseEnter += button2_MouseEnter; button2.MouseLeave += button2_MouseLeave;
            button3 = B("▼아래로"); button3.Click += button3_Click; button3.MouseLeave += button2_MouseLeave;
            button_save = B("저장"); button_save.MouseUp += button_save_MouseUp;
            button_addsj = B("새진도추가"); button_addsj.Click += button_addsj_Click;
            button6 = B("차시정렬"); button6.Click += button6_Click;
            button1 = B("진도표업데이트"); button1.Click += button1_Click;
            button_jindojoung = B("진도종류"); button_jindojoung.MouseUp += button_jindojoung_MouseUp;
            button7 = B("검정교과"); button7.Click += button7_Click_1;
            button_gojung = B("고정진도"); button_gojung.Click += button7_Click;
            button_autoarr = B("자동조절");
            button_guk = B("국어순서"); button_guk.Click += button_guk_Click;
            button_jujae = B("주제어"); button_jujae.Click += button_jujae_Click;
            button12hak = B("1-2학기"); button12hak.Click += button12hak_Click;
            button9 = B("전과목편집"); button9.Click += button9_Click;
            button8 = B("학년군"); button8.Click += button8_Click;
            button5 = B("재구성현황"); button5.Click += button5_Click;
            button4 = B("행사시간");
            button_lastyear = B("작년진도표"); button_lastyear.Click += button_lastyear_Click;
            button_damimload = B("자료가져오기"); button_damimload.Click += button_damimload_Click;
            button_cloud = B("클라우드"); button_cloud.MouseUp += button_cloud_MouseUp;
            button_hwpedit = B("한글편집"); button_hwpedit.MouseUp += button_hwpedit_MouseUp;
            button_hwp_j = B("한글저장"); button_hwp_j.MouseUp += (s, e) => contextMenuStrip7.Show(button_hwp_j, e.Location);
            button_print = B("인쇄"); button_print.MouseUp += button_print_MouseUp;
            button_excel = B("엑셀저장"); button_excel.MouseUp += (s, e) => contextMenuStrip4.Show(button_excel, e.Location);
            button_excelload = B("엑셀불러오기"); button_excelload.MouseUp += (s, e) => contextMenuStrip5.Show(button_excelload, e.Location);
            y += 30;

            선택된셀위에행추가ToolStripMenuItem = I("선택된 셀 위에 행추가", 선택된셀위에행추가ToolStripMenuItem_Click);
            선택된셀아래에행추가ToolStripMenuItem = I("선택된 셀 아래에 행추가", 선택된셀아래에행추가ToolStripMenuItem_Click);
            contextMenuStrip1 = M(new ToolStripItem[] { 선택된셀위에행추가ToolStripMenuItem, 선택된셀아래에행추가ToolStripMenuItem });

            복사하기ToolStripMenuItem = I("복사하기", 복사하기ToolStripMenuItem_Click);
            붙여넣기ToolStripMenuItem = I("붙여넣기", 붙여넣기ToolStripMenuItem_Click);
            행추가해서붙여넣기ToolStripMenuItem = I("행추가해서 붙여넣기", null);
            내용지우기ToolStripMenuItem = I("내용 지우기", 내용지우기ToolStripMenuItem_Click);
            내용짤라내기ToolStripMenuItem = I("내용 잘라내기", null);
            내용채우기ToolStripMenuItem = I("내용 채우기", null);
            선택행짤라내기ToolStripMenuItem = I("선택행 잘라내기", 선택행짤라내기ToolStripMenuItem_Click);
            선택된셀삭ToolStripMenuItem = I("선택된 행 삭제", 선택된셀삭ToolStripMenuItem_Click);
            제ToolStripMenuItem = I("선택된 행 위에 행추가", 제ToolStripMenuItem_Click);
            선택된행아래에행추가ToolStripMenuItem = I("선택된 행 아래에 행추가", 선택된행아래에행추가ToolStripMenuItem_Click);
            다른학기로보내기ToolStripMenuItem = I("다른 학기로 보내기", null);
            차시늘리기ToolStripMenuItem = I("차시 늘리기", 차시늘리기ToolStripMenuItem_Click);
            이전차시와합치기ToolStripMenuItem = I("이전 차시와 합치기", 이전차시와합치기ToolStripMenuItem_Click);
            다음차시와합치기ToolStripMenuItem = I("다음 차시와 합치기", 다음차시와합치기ToolStripMenuItem_Click);
            선택한차시합치기감축ToolStripMenuItem = I("선택한 차시 합치기(감축)", 선택한차시합치기감축ToolStripMenuItem_Click);
            날짜고정시키기ToolStripMenuItem = I("날짜 고정시키기", 날짜고정시키기ToolStripMenuItem_Click);
            날짜진도고정해제ToolStripMenuItem = I("날짜-진도 고정 해제", 날짜진도고정해제ToolStripMenuItem_Click);
            진도수정재구성ToolStripMenuItem = I("진도 수정(재구성)", 진도수정재구성ToolStripMenuItem_Click);
            날짜교시옮기기ToolStripMenuItem = I("날짜-교시 옮기기", 날짜교시옮기기ToolStripMenuItem_Click);
            주제통합에서제외ToolStripMenuItem = I("주제통합에서 제외", 주제통합에서제외ToolStripMenuItem_Click);
            차시학습바로가기ToolStripMenuItem = I("차시학습 바로가기", 차시학습바로가기ToolStripMenuItem_Click);
            학교자율과목으로보내기ToolStripMenuItem = I("학교자율과목으로 보내기", 학교자율과목으로보내기ToolStripMenuItem_Click);
            toolStripSeparator1 = new ToolStripSeparator(); toolStripSeparator3 = new ToolStripSeparator(); toolStripSeparator6 = new ToolStripSeparator();
            toolStripSeparator7 = new ToolStripSeparator(); toolStripSeparator9 = new ToolStripSeparator(); toolStripSeparator10 = new ToolStripSeparator(); toolStripSeparator11 = new ToolStripSeparator();
            contextMenuStrip2 = M(new ToolStripItem[] { 복사하기ToolStripMenuItem, 붙여넣기ToolStripMenuItem, 행추가해서붙여넣기ToolStripMenuItem, 내용지우기ToolStripMenuItem,
                내용짤라내기ToolStripMenuItem, 내용채우기ToolStripMenuItem, toolStripSeparator1, 제ToolStripMenuItem,
                선택된행아래에행추가ToolStripMenuItem, 선택된셀삭ToolStripMenuItem, 선택행짤라내기ToolStripMenuItem, 다른학기로보내기ToolStripMenuItem, toolStripSeparator3,
                차시늘리기ToolStripMenuItem, 이전차시와합치기ToolStripMenuItem, 다음차시와합치기ToolStripMenuItem, 선택한차시합치기감축ToolStripMenuItem, toolStripSeparator6,
                날짜고정시키기ToolStripMenuItem, 날짜진도고정해제ToolStripMenuItem, toolStripSeparator7, 진도수정재구성ToolStripMenuItem, 날짜교시옮기기ToolStripMenuItem,
                toolStripSeparator9, 주제통합에서제외ToolStripMenuItem, toolStripSeparator10, 차시학습바로가기ToolStripMenuItem, toolStripSeparator11, 학교자율과목으로보내기ToolStripMenuItem });

            올리기학년공유방으로ToolStripMenuItem = I("올리기(학년공유방으로)", null);
            내려받기교과진도표ToolStripMenuItem = I("내려받기(교과진도표)", null);
            여러과목올리기ToolStripMenuItem = I("여러과목 올리기", null);
            여러과목내려받기ToolStripMenuItem = I("여러과목 내려받기", null);
            전과목묶어서올리기ToolStripMenuItem = I("전과목 묶어서 올리기", null);
            전과목묶어서내려받기ToolStripMenuItem = I("전과목 묶어서 내려받기", null);
            전과목삭제ToolStripMenuItem = I("전과목 삭제", null);
            우리반자료실에전과목올리기ToolStripMenuItem = I("우리반 자료실에 전과목 올리기", null);
            우리반전과목내려받기ToolStripMenuItem = I("우리반 전과목 내려받기", null);
            우리반자료전과목진도표삭제ToolStripMenuItem = I("우리반 자료 전과목 진도표 삭제", null);
            학교공유진도표내려받기ToolStripMenuItem = I("학교공유 진도표 내려받기", 학교공유진도표내려받기ToolStripMenuItem_Click);
            학교공유진도표설정ToolStripMenuItem = I("학교공유 진도표 설정", 학교공유진도표설정ToolStripMenuItem_Click);
            toolStripSeparator2 = new ToolStripSeparator(); toolStripSeparator4 = new ToolStripSeparator(); toolStripSeparator5 = new ToolStripSeparator(); toolStripSeparator8 = new ToolStripSeparator();
            contextMenuStrip3 = M(new ToolStripItem[] { 올리기학년공유방으로ToolStripMenuItem, 내려받기교과진도표ToolStripMenuItem, toolStripSeparator2, 여러과목올리기ToolStripMenuItem,
                여러과목내려받기ToolStripMenuItem, toolStripSeparator4, 전과목묶어서올리기ToolStripMenuItem, 전과목묶어서내려받기ToolStripMenuItem, 전과목삭제ToolStripMenuItem, toolStripSeparator5,
                우리반자료실에전과목올리기ToolStripMenuItem, 우리반전과목내려받기ToolStripMenuItem, 우리반자료전과목진도표삭제ToolStripMenuItem, toolStripSeparator8,
                학교공유진도표내려받기ToolStripMenuItem, 학교공유진도표설정ToolStripMenuItem });

            선택과목저장ToolStripMenuItem = I("선택과목 저장", (s, e) => excel(false, false));
            전과목저장ToolStripMenuItem = I("전과목 저장", (s, e) => excel(true, false));
            contextMenuStrip4 = M(new ToolStripItem[] { 선택과목저장ToolStripMenuItem, 전과목저장ToolStripMenuItem });
            선택과목불러오기ToolStripMenuItem = I("선택과목 불러오기", (s, e) => excel(false, true));
            전과목불러오기ToolStripMenuItem = I("전과목 불러오기", (s, e) => excel(true, true));
            contextMenuStrip5 = M(new ToolStripItem[] { 선택과목불러오기ToolStripMenuItem, 전과목불러오기ToolStripMenuItem });
            EventHandler jj = 표준ToolStripMenuItem_Click;
            contextMenuStrip6 = M(new ToolStripItem[] { 표준ToolStripMenuItem = I("표준", jj), 증배ToolStripMenuItem = I("증배", jj), 감축ToolStripMenuItem = I("감축", jj),
                m1ToolStripMenuItem = I("m1", jj), m2ToolStripMenuItem = I("m2", jj), m3ToolStripMenuItem = I("m3", jj), m4ToolStripMenuItem = I("m4", jj), m5ToolStripMenuItem = I("m5", jj),
                m6ToolStripMenuItem = I("m6", jj), m7ToolStripMenuItem = I("m7", jj), m8ToolStripMenuItem = I("m8", jj), m9ToolStripMenuItem = I("m9", jj), m10ToolStripMenuItem = I("m10", jj),
                m11ToolStripMenuItem = I("m11", jj), m12ToolStripMenuItem = I("m12", jj), m13ToolStripMenuItem = I("m13", jj), m14ToolStripMenuItem = I("m14", jj), m15ToolStripMenuItem = I("m15", jj),
                m16ToolStripMenuItem = I("m16", jj), m17ToolStripMenuItem = I("m17", jj) });
            양식1ToolStripMenuItem = I("양식1", (s, e) => dodo_print());
            양식2날짜별ToolStripMenuItem = I("양식2(날짜별)", (s, e) => dodo_print());
            contextMenuStrip7 = M(new ToolStripItem[] { 양식1ToolStripMenuItem, 양식2날짜별ToolStripMenuItem });
            바슬즐로구분해서출력ToolStripMenuItem = I("바슬즐로 구분해서 출력", 바슬즐로구분해서출력ToolStripMenuItem_Click);
            통합으로출력ToolStripMenuItem = I("통합으로 출력", 통합으로출력ToolStripMenuItem_Click);
            contextMenuStrip8 = M(new ToolStripItem[] { 바슬즐로구분해서출력ToolStripMenuItem, 통합으로출력ToolStripMenuItem });
            hwp편집창열기ToolStripMenuItem = I("hwp 편집창 열기", hwp편집창열기ToolStripMenuItem_Click);
            복사한내용적용하기ToolStripMenuItem = I("복사한 내용 적용하기", 복사한내용적용하기ToolStripMenuItem_Click);
            설명서ToolStripMenuItem = I("설명서", 설명서ToolStripMenuItem_Click);
            contextMenuStrip9 = M(new ToolStripItem[] { hwp편집창열기ToolStripMenuItem, 복사한내용적용하기ToolStripMenuItem, 설명서ToolStripMenuItem });

            Column8 = new DataGridViewTextBoxColumn(); Column10 = new DataGridViewComboBoxColumn(); Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn(); Column5 = new DataGridViewTextBoxColumn(); Column6 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn(); Column4 = new DataGridViewTextBoxColumn(); Column7 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn(); Column55 = new DataGridViewTextBoxColumn(); Column_sp3 = new DataGridViewTextBoxColumn();
            Column_sgno = new DataGridViewTextBoxColumn(); Column_sp1 = new DataGridViewTextBoxColumn(); Column_sp2 = new DataGridViewTextBoxColumn();
            Column_spi = new DataGridViewTextBoxColumn(); Column_h = new DataGridViewTextBoxColumn(); Column_sno2 = new DataGridViewTextBoxColumn();
            Column8.Name = "Column8"; Column10.Name = "Column10"; Column1.Name = "Column1"; Column2.Name = "Column2"; Column5.Name = "Column5"; Column6.Name = "Column6";
            Column3.Name = "Column3"; Column4.Name = "Column4"; Column7.Name = "Column7"; Column9.Name = "Column9"; Column55.Name = "Column55"; Column_sp3.Name = "Column_sp3";
            Column_sgno.Name = "Column_sgno"; Column_sp1.Name = "Column_sp1"; Column_sp2.Name = "Column_sp2"; Column_spi.Name = "Column_spi"; Column_h.Name = "Column_h"; Column_sno2.Name = "Column_sno2";
            dataGridView1 = new DataGridView { Location = new Point(0, y), Size = new Size(1200, 598 - y), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 110, ContextMenuStrip = contextMenuStrip2 };
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column8, Column10, Column1, Column2, Column5, Column6, Column3, Column4, Column7, Column9,
                Column55, Column_sp3, Column_sgno, Column_sp1, Column_sp2, Column_spi, Column_h, Column_sno2 });
            dataGridView1.CellClick += dataGridView1_CellClick;
            dataGridView1.CellMouseDoubleClick += dataGridView1_CellMouseDoubleClick;
            dataGridView1.CellMouseDown += dataGridView1_CellMouseDown;
            dataGridView1.MouseUp += dataGridView1_MouseUp;

            toolStripStatusLabel2 = new ToolStripStatusLabel(); toolStripStatusLabel3 = new ToolStripStatusLabel();
            toolStripStatusLabel_ba = new ToolStripStatusLabel(); toolStripStatusLabel_sl = new ToolStripStatusLabel(); toolStripStatusLabel_jul = new ToolStripStatusLabel();
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel2, toolStripStatusLabel3, toolStripStatusLabel_ba, toolStripStatusLabel_sl, toolStripStatusLabel_jul });

            Controls.Add(dataGridView1);
            Controls.Add(statusStrip1);
            Text = "교과 진도표";
            Load += edjindo_Load;
            Shown += edjindo_Shown;
            FormClosing += edjindo_FormClosing;
            FormClosed += edjindo_FormClosed;
        }
    }
}
