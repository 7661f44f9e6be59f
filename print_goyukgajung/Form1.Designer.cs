// Layout of the teacher's curriculum-print window: the controls its code uses, after 018's groups.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.print_goyukgajung
{
    public partial class Form1
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            groupBox1 = G("《 교육과정 편제표 》", 8, 8, 360, 72);
            comboBox1 = K(groupBox1, 10, 20); comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            button2 = B(groupBox1, "교육과정 편제표", 80, 19, 120, button2_Click);
            button10 = B(groupBox1, "학교자율시수 편제표", 204, 19, 140, button10_Click);
            radioButton_sp1 = R(groupBox1, "양식1", 9, 48); radioButton_sp2 = R(groupBox1, "양식2", 66, 48); radioButton_sp3 = R(groupBox1, "양식3", 123, 48);
            radioButton_sp4 = R(groupBox1, "양식4", 180, 48); radioButton_sp5 = R(groupBox1, "양식5", 237, 48); radioButton_sp6 = R(groupBox1, "양식6", 294, 48);
            groupBox4 = G("《 학사 일정표 》", 376, 8, 304, 72);
            radioButton4 = R(groupBox4, "세로양식", 72, 16); radioButton3 = R(groupBox4, "가로양식", 149, 16); radioButton_haksac1 = R(groupBox4, "달력형", 226, 16);
            comboBox3 = K(groupBox4, 14, 42);
            button18 = B(groupBox4, "학사 일정표", 83, 41, 99, button18_Click);
            checkBox_nohak = C(groupBox4, "학기구분", 195, 44); checkBox_nohak.Click += checkBox_nohak_Click;
            button1 = B(this, "시간표 기초자료 입력", 690, 12, 142, button1_Click); button1.Height = 26;
            button36 = B(this, "출력 환경 설정", 690, 44, 142, button36_Click); button36.Height = 26;

            groupBox2 = G("《 수업일수/시수 책정표 》", 8, 86, 420, 72);
            button15 = B(groupBox2, "수업일수/시수 책정표", 10, 18, 200, button15_Click);
            radioButton_schak1 = R(groupBox2, "양식1", 220, 20); radioButton_schak2 = R(groupBox2, "양식2", 280, 20);
            checkBox_subjvisual = C(groupBox2, "행사적용과목표시", 10, 46); checkBox_banh = C(groupBox2, "반별행사표시", 140, 46); checkBox_monthh = C(groupBox2, "월간행사표시", 250, 46);
            checkBox_subjvisual.CheckedChanged += checkBox_monthh_CheckedChanged; checkBox_banh.CheckedChanged += checkBox_monthh_CheckedChanged; checkBox_monthh.CheckedChanged += checkBox_monthh_CheckedChanged;
            groupBox3 = G("《 시수 누계표 》", 436, 86, 190, 72);
            checkBox_sisu = C(groupBox3, "누계표시", 10, 22);
            button17 = B(groupBox3, "시수 누계표", 85, 19, 95, button17_Click);
            groupBox6 = G("《 월별 수업일수 》", 634, 86, 198, 72);
            comboBox5 = K(groupBox6, 10, 20);
            button20 = B(groupBox6, "월별 수업일수표", 78, 19, 110, button20_Click);

            groupBox5 = G("《 행사 운영 계획 》", 8, 164, 420, 72);
            comboBox4 = K(groupBox5, 10, 20);
            button19 = B(groupBox5, "행사 운영계획1", 78, 19, 110, button19_Click);
            button27 = B(groupBox5, "행사 운영계획3", 192, 19, 110, button27_Click);
            button25 = B(groupBox5, "행사 운영계획4", 306, 19, 108, button25_Click);
            button28 = B(groupBox5, "주요학사 일정표", 10, 45, 120, button28_Click);
            checkBox_monh1 = C(groupBox5, "월간행사표시", 140, 48); checkBox_monh1.CheckedChanged += checkBox_monh1_CheckedChanged;
            groupBox11 = G("《 단축-연장 수업 》", 436, 164, 190, 72);
            comboBox2 = K(groupBox11, 10, 20);
            button8 = B(groupBox11, "단축-연장수업", 78, 19, 100, button8_Click);
            groupBox7 = G("《 요일별 시수 》", 634, 164, 198, 72);
            button21 = B(groupBox7, "요일별 기준 수업 시수", 10, 19, 178, button21_Click);
            button48 = B(groupBox7, "요일별 시수표", 10, 45, 178, button48_Click);

            groupBox9 = G("《 교과-창체 연간 지도 계획 》", 8, 242, 824, 118);
            label1 = new Label { Text = "교과", AutoSize = true, Location = new Point(14, 22) }; label3 = new Label { Text = "창체", AutoSize = true, Location = new Point(14, 63) };
            groupBox9.Controls.Add(label1); groupBox9.Controls.Add(label3);
            string[] subj = { "국어", "사회", "도덕", "수학", "과학", "실과", "체육", "음악", "미술", "영어", "A", "B" };
            CheckBox[] sb = new CheckBox[12];
            for (int i = 0; i < 12; i++) sb[i] = C(groupBox9, subj[i], 75 + 52 * i, 20);
            checkBox1 = sb[0]; checkBox2 = sb[1]; checkBox3 = sb[2]; checkBox4 = sb[3]; checkBox5 = sb[4]; checkBox6 = sb[5];
            checkBox7 = sb[6]; checkBox8 = sb[7]; checkBox9 = sb[8]; checkBox10 = sb[9]; checkBox11 = sb[10]; checkBox12 = sb[11];
            radioButton_12hak = R(groupBox9, "1,2학기", 75, 40); radioButton_1hak = R(groupBox9, "1학기", 150, 40); radioButton_2hak = R(groupBox9, "2학기", 210, 40);
            radioButton_12hak.Checked = true;
            checkBox20 = C(groupBox9, "자율", 75, 61); checkBox19 = C(groupBox9, "동아리", 130, 61); checkBox18 = C(groupBox9, "봉사", 195, 61);
            checkBox17 = C(groupBox9, "진로", 250, 61); checkBox_changche = C(groupBox9, "창체", 305, 61);
            button37 = B(groupBox9, "기본선택", 705, 17, 55, button37_Click); button38 = B(groupBox9, "해제", 765, 17, 50, button38_Click);
            button40 = B(groupBox9, "영역선택", 705, 58, 55, button40_Click); button39 = B(groupBox9, "해제", 765, 58, 50, button39_Click);
            button23 = B(groupBox9, "교과-창체 연간지도계획", 10, 88, 170, button23_Click);
            button3 = B(groupBox9, "창체 지도계획(영역별)", 185, 88, 150, button3_Click);
            button4 = B(groupBox9, "창체 지도계획(전체)", 340, 88, 140, button4_Click);
            button_tonghap = B(groupBox9, "통합교과 지도계획", 485, 88, 130, button_tonghap_Click);
            button_sjweek = B(groupBox9, "주별 교과지도계획", 620, 88, 130, button_sjweek_Click);

            groupBox10 = G("《 전과목 진도표 》", 8, 366, 824, 50);
            button31 = B(groupBox10, "전과목 진도표", 10, 19, 110, button31_Click);
            button32 = B(groupBox10, "전과목 진도표(한장-세로)", 125, 19, 160, button32_Click);
            button33 = B(groupBox10, "전과목 진도표(한장-가로)", 290, 19, 160, button33_Click);
            button13 = B(groupBox10, "주별 진도표", 455, 19, 110, button13_Click);
            button43 = B(groupBox10, "전과목 진도표 저장", 570, 19, 130, button43_Click);
            button_excel = B(groupBox10, "엑셀로 저장", 705, 19, 110, null); button_excel.MouseUp += button_excel_MouseUp;
            button_excel.ImageAlign = ContentAlignment.MiddleLeft;

            groupBox13 = G("《 창체 진도표 검색 (주제 / 비고) 》", 8, 420, 410, 50);
            comboBox_changjujae = new ComboBox { Location = new Point(10, 19), Size = new Size(130, 20) }; comboBox_changjujae.KeyDown += comboBox_changjujae_KeyDown;
            comboBox_changbigo = new ComboBox { Location = new Point(208, 19), Size = new Size(130, 20) }; comboBox_changbigo.KeyDown += comboBox_changbigo_KeyDown;
            groupBox13.Controls.Add(comboBox_changjujae); groupBox13.Controls.Add(comboBox_changbigo);
            button6 = B(groupBox13, "주제", 145, 18, 55, button6_Click);
            button7 = B(groupBox13, "비고", 343, 18, 55, button7_Click);
            groupBox18 = G("《 창의적체험활동 》", 424, 420, 408, 50);
            button49 = B(groupBox18, "영역별 지도계획", 10, 19, 125, button49_Click);
            button44 = B(groupBox18, "활동별 운영계획", 140, 19, 125, button44_Click);
            button45 = B(groupBox18, "활동별 시수표", 270, 19, 125, button45_Click);

            groupBox19 = G("《 범교과 / 안전교육 》", 8, 474, 410, 50);
            button9 = B(groupBox19, "범교과 주제별 지도계획", 10, 19, 150, button9_Click_1);
            button46 = B(groupBox19, "7대안전 지도계획", 165, 19, 120, button46_Click);
            button16 = B(groupBox19, "주제 학기별 시수", 290, 19, 112, button16_Click);
            groupBox12 = G("《 시수표 》", 424, 474, 408, 50);
            button5 = B(groupBox12, "교과-창체 시수표", 10, 19, 125, null); button5.MouseUp += button5_MouseUp;
            button12 = B(groupBox12, "시수 책정표", 140, 19, 125, null); button12.MouseUp += button12_MouseUp;
            button47 = B(groupBox12, "학습준비물", 270, 19, 125, button47_Click_1);

            groupBox17 = G("《 시간표 》", 8, 528, 410, 76);
            button41 = B(groupBox17, "학급시간표 1학기", 10, 19, 125, button41_Click);
            button42 = B(groupBox17, "학급시간표 2학기", 140, 19, 125, button42_Click);
            button26 = B(groupBox17, "기초시간표", 270, 19, 130, null); button26.MouseUp += button26_MouseUp;
            button11 = B(groupBox17, "전담-특별실 시간표", 10, 45, 125, button11_Click);
            button_jujaep = B(groupBox17, "주제별 지도내용", 140, 45, 125, button_jujaep_Click);
            button22 = B(groupBox17, "연간 시간표", 270, 45, 130, null); button22.MouseUp += button22_MouseUp;
            groupBox14 = G("《 정보공시 》", 424, 528, 130, 76);
            button29 = B(groupBox14, "공시용 진도표", 10, 19, 110, button29_Click);
            groupBox15 = G("《 통합교육 · 기타 》", 560, 528, 272, 76);
            button30 = B(groupBox15, "통합교육주간 계획", 10, 19, 125, button30_Click);
            button34 = B(groupBox15, "주안 검토 인쇄", 140, 19, 125, button34_Click);
            button14 = B(groupBox15, "통합교과 출력", 10, 45, 125, button14_Click);
            button35 = B(groupBox15, "재구성 교육과정", 140, 45, 125, button35_Click);

            contextMenuStrip1 = CM(); 양식1주별ToolStripMenuItem = M(contextMenuStrip1.Items, "양식1 - 주별", null); 양식2날짜별ToolStripMenuItem = M(contextMenuStrip1.Items, "양식2 - 날짜별", null);
            contextMenuStrip2 = CM(); 학기ToolStripMenuItem = M(contextMenuStrip2.Items, "1학기", 학기ToolStripMenuItem_Click); 학기ToolStripMenuItem1 = M(contextMenuStrip2.Items, "2학기", 학기ToolStripMenuItem1_Click);
            contextMenuStrip3 = CM(); toolStripMenuItem1 = M(contextMenuStrip3.Items, "1학기", toolStripMenuItem1_Click); toolStripMenuItem2 = M(contextMenuStrip3.Items, "2학기", toolStripMenuItem2_Click);
            contextMenuStrip4 = CM(); 가로형시간표ToolStripMenuItem = M(contextMenuStrip4.Items, "가로형 시간표", null); 시간표형ToolStripMenuItem = M(contextMenuStrip4.Items, "시간표형", null);
            학기ToolStripMenuItem2 = M(가로형시간표ToolStripMenuItem.DropDownItems, "1학기", 학기ToolStripMenuItem2_Click); 학기ToolStripMenuItem3 = M(가로형시간표ToolStripMenuItem.DropDownItems, "2학기", 학기ToolStripMenuItem3_Click);
            학기ToolStripMenuItem4 = M(시간표형ToolStripMenuItem.DropDownItems, "1학기", 학기ToolStripMenuItem4_Click); 학기ToolStripMenuItem5 = M(시간표형ToolStripMenuItem.DropDownItems, "2학기", 학기ToolStripMenuItem5_Click);
            contextMenuStrip5 = CM(); 우리반ToolStripMenuItem = M(contextMenuStrip5.Items, "우리반", 우리반ToolStripMenuItem_Click);
            동학년전체ToolStripMenuItem = M(contextMenuStrip5.Items, "동학년 전체", 동학년전체ToolStripMenuItem_Click); 동학년묶음ToolStripMenuItem = M(contextMenuStrip5.Items, "동학년 묶음", 동학년묶음ToolStripMenuItem_Click);
            contextMenuStrip6 = CM(); 우리반ToolStripMenuItem1 = M(contextMenuStrip6.Items, "우리반", 우리반ToolStripMenuItem1_Click); 동학년전체ToolStripMenuItem1 = M(contextMenuStrip6.Items, "동학년 전체", 동학년전체ToolStripMenuItem1_Click);
            contextMenuStrip7 = CM(); 우리반ToolStripMenuItem2 = M(contextMenuStrip7.Items, "우리반", 우리반ToolStripMenuItem2_Click); 동학년ToolStripMenuItem = M(contextMenuStrip7.Items, "동학년", 동학년ToolStripMenuItem_Click);

            ClientSize = new Size(840, 612);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "교육과정 출력";
            Load += Form1_Load;
            Shown += Form1_Shown;
            FormClosing += Form1_FormClosing;
            FormClosed += Form1_FormClosed;
            ResumeLayout(false);
        }

        private GroupBox G(string text, int x, int y, int w, int h)
        {
            GroupBox g = new GroupBox { Text = text, Location = new Point(x, y), Size = new Size(w, h) };
            Controls.Add(g);
            return g;
        }
        private static Button B(Control p, string text, int x, int y, int w, EventHandler click)
        {
            Button b = new Button { Text = text, Location = new Point(x, y), Size = new Size(w, 23), UseVisualStyleBackColor = true };
            if (click != null) b.Click += click;
            p.Controls.Add(b);
            return b;
        }
        private static CheckBox C(Control p, string text, int x, int y)
        {
            CheckBox c = new CheckBox { Text = text, Location = new Point(x, y), AutoSize = true };
            p.Controls.Add(c);
            return c;
        }
        private static RadioButton R(Control p, string text, int x, int y)
        {
            RadioButton r = new RadioButton { Text = text, Location = new Point(x, y), AutoSize = true };
            p.Controls.Add(r);
            return r;
        }
        /// <summary>A grade combo: index 0 is every grade, 1 to 6 the grades (load_ini and set_year_view set the index).</summary>
        private static ComboBox K(Control p, int x, int y)
        {
            ComboBox k = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x, y), Size = new Size(63, 20) };
            k.Items.AddRange(new object[] { "전학년", "1학년", "2학년", "3학년", "4학년", "5학년", "6학년" });
            p.Controls.Add(k);
            return k;
        }
        private ContextMenuStrip CM()
        {
            return new ContextMenuStrip(components);
        }
        private static ToolStripMenuItem M(ToolStripItemCollection items, string text, EventHandler click)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(text);
            if (click != null) m.Click += click;
            items.Add(m);
            return m;
        }
    }
}
