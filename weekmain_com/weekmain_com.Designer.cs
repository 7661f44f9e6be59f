// The layout part of weekmain_com: the controls its code uses, in a plain layout.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace weekmain_com
{
    partial class weekmain_com
    {
        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1, tabPage2;
        private ToolTip toolTip1;
        private ComboBox comboBox1, comboBox2, comboBox_maxgysi;
        private PictureBox pictureBox1, pictureBox2, pictureBox_undo, pictureBox_redo;
        private Button button1, button3, button4, button5, button6, button7, button8, button10, button11, button15, button43, button44, button45, button46, button47, button48;
        private CheckBox checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8, checkBox9, checkBox10, checkBox6a, checkBox6b, checkBox_name, checkBox_bsj, checkBox_hangsa,
            checkBox_hangsa_color, checkBox_hsisu, checkBox_jujaetong, checkBox_jundam_color, checkBox_suh, checkBox_sungchi, checkBox_toyuil;
        private Label label15, label18, label19, label30, label31, label32, label33, label34, label35, label37, label38, label39, label40, label41, label42, label_weekday, label_weekday2,
            label_ban, label_ban2, label_undo, label_redo, label_1, label_2, label_3, label_4, label_5, label_6, label2_1, label2_2, label2_3, label2_4, label2_5, label2_6,
            label_g1, label_g2, label_g3, label_g4, label_g5, label_g6, label_g7, label_g8, label_gg1, label_gg2, label_gg3, label_gg4, label_gg5, label_gg6, label_gg7, label_gg8;
        private Panel panel1, panel2, panel3, panel4, panel5, panel6, panel2_1, panel2_2, panel2_3, panel2_4, panel2_5, panel2_6, panel_21, panel_22, panel_23, panel_24, panel_25, panel_26, panel2_a1, panel2_a2, panel_achim1, panel_b1, panel_main1;
        private TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, textBox8, textBox9, textBox10, textBox11, textBox12,
            textBox13, textBox14, textBox15, textBox16, textBox17, textBox18, textBox19, textBox20, textBox21, textBox22, textBox23, textBox24,
            textBox_jj1, textBox_jj2, textBox_jj3, textBox_jj4, textBox_jj5, textBox_jj6, textBox_j1, textBox_j2, textBox_j3, textBox_j4, textBox_j5, textBox_j6, textBox_g1, textBox_g2, textBox_g3, textBox_g4, textBox_g5, textBox_g6,
            textBoxb_1, textBoxb_2, textBoxb_3, textBoxb_4, textBoxb_5, textBoxb_6, textBox_gajung1, textBox_gajung1a, textBox_gajung1b, textBox_gajung2, textBox_gajung2a, textBox_gajung2b;
        private DataGridView dataGridView2;
        private weeksisu_com.weeksisu_comcs weeksisu_comcs1, weeksisu_comcs2;
        private weektable_com.weektable_com weektable_com1, weektable_com2, weektable_com3, weektable_com4, weektable_com5, weektable_com6, weektable_com7, weektable_com8, weektable_com9, weektable_com10, weektable_com11, weektable_com12, weektable_com13, weektable_com14, weektable_com15, weektable_com16, weektable_com17, weektable_com18, weektable_com19, weektable_com20,
            weektable_com21, weektable_com22, weektable_com23, weektable_com24, weektable_com25, weektable_com26, weektable_com27, weektable_com28, weektable_com29, weektable_com30, weektable_com31, weektable_com32, weektable_com33, weektable_com34, weektable_com35, weektable_com36, weektable_com37, weektable_com38, weektable_com39, weektable_com40,
            weektable_com41, weektable_com42, weektable_com43, weektable_com44, weektable_com45, weektable_com46, weektable_com47, weektable_com48, weektable_com49, weektable_com50, weektable_com51, weektable_com52, weektable_com53, weektable_com54, weektable_com55, weektable_com56, weektable_com57, weektable_com58, weektable_com59, weektable_com60;
        private weektable2_com.weektable2_comcs weektable2_comcs1, weektable2_comcs2, weektable2_comcs3, weektable2_comcs4, weektable2_comcs5, weektable2_comcs6, weektable2_comcs7, weektable2_comcs8, weektable2_comcs9, weektable2_comcs10, weektable2_comcs11, weektable2_comcs12, weektable2_comcs13, weektable2_comcs14, weektable2_comcs15,
            weektable2_comcs16, weektable2_comcs17, weektable2_comcs18, weektable2_comcs19, weektable2_comcs20, weektable2_comcs21, weektable2_comcs22, weektable2_comcs23, weektable2_comcs24, weektable2_comcs25, weektable2_comcs26, weektable2_comcs27, weektable2_comcs28, weektable2_comcs29, weektable2_comcs30,
            weektable2_comcs31, weektable2_comcs32, weektable2_comcs33, weektable2_comcs34, weektable2_comcs35, weektable2_comcs36, weektable2_comcs37, weektable2_comcs38, weektable2_comcs39, weektable2_comcs40, weektable2_comcs41, weektable2_comcs42, weektable2_comcs43, weektable2_comcs44, weektable2_comcs45,
            weektable2_comcs46, weektable2_comcs47, weektable2_comcs48, weektable2_comcs49, weektable2_comcs50, weektable2_comcs51, weektable2_comcs52, weektable2_comcs53, weektable2_comcs54, weektable2_comcs55, weektable2_comcs56, weektable2_comcs57, weektable2_comcs58, weektable2_comcs59, weektable2_comcs60;
        private ContextMenuStrip contextMenuStrip1, contextMenuStrip2, contextMenuStrip4, contextMenuStrip5;
        private ToolStripSeparator toolStripSeparator1, toolStripSeparator2;
        private ToolStripMenuItem 삭제ToolStripMenuItem, 국어ToolStripMenuItem, 읽기ToolStripMenuItem, 도덕ToolStripMenuItem, 사회ToolStripMenuItem, 수학ToolStripMenuItem,
            과학ToolStripMenuItem, 실과ToolStripMenuItem, 체육ToolStripMenuItem, 음악ToolStripMenuItem, 미술ToolStripMenuItem, 영어ToolStripMenuItem,
            바른생활ToolStripMenuItem, 슬기로운생활ToolStripMenuItem, 즐거운생활ToolStripMenuItem, 창체ToolStripMenuItem, 자율활동ToolStripMenuItem,
            봉사활동ToolStripMenuItem, 학교자율ToolStripMenuItem, 진도표수정ToolStripMenuItem, 한차시뒤로ToolStripMenuItem, 한차시앞으로ToolStripMenuItem,
            이전차시를한시간늘리기ToolStripMenuItem, 현재차시를한시간늘리기ToolStripMenuItem, 연차시한시간줄이기ToolStripMenuItem, 증배toolStripMenuItem,
            이전차시와합치기감축ToolStripMenuItem, 다음차시와합치기감축ToolStripMenuItem, 차시학습바로가기ToolStripMenuItem,
            기준안ToolStripMenuItem, 평가지ToolStripMenuItem, 기준안평가지ToolStripMenuItem;

        static T A<T>(Control p, T c, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.SetBounds(x, y, w, h);
            if (text != null) c.Text = text;
            p.Controls.Add(c);
            return c;
        }
        static Label Lb(Control p, int x, int y, int w, int h, string text = "")
        {
            return A(p, new Label { TextAlign = ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle }, x, y, w, h, text);
        }
        static TextBox T(Control p, int x, int y, int w, int h)
        {
            return A(p, new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, x, y, w, h);
        }
        /// <summary>Left edge of day column d in the six-day layout; set_toyoil_visual moves days 2 to 5.</summary>
        static int X(int d) { return 31 + 107 * d; }
        weektable_com.weektable_com W(int g)
        {
            weektable_com.weektable_com c = A(panel_main1, new weektable_com.weektable_com(), X(g / 10), 1 + 110 * (g % 10), 105, 108);
            c.MouseDown += cell_MouseDown;
            return c;
        }
        weektable2_com.weektable2_comcs W2(int g)
        {
            weektable2_com.weektable2_comcs c = A(new[] { panel_21, panel_22, panel_23, panel_24, panel_25, panel_26 }[g / 10], new weektable2_com.weektable2_comcs(), 0, 22 * (g % 10), 558, 22);
            c.MouseDown += cell_MouseDown;
            return c;
        }
        /// <summary>A teacher's box of one day: validated saves its group (materials, morning or after-school).</summary>
        TextBox day(TextBox b, EventHandler validated)
        {
            b.Click += textBoxb_1_Click;
            b.TextChanged += box_TextChanged;
            b.Validated += validated;
            return b;
        }
        /// <summary>Title, week, class and approval boxes above a tab's table.</summary>
        Label[] head(TabPage p, out Label title, out Label week, out Label ban)
        {
            title = A(p, new Label { Font = new Font(Font.FontFamily, 16f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter }, 150, 2, 420, 30);
            week = A(p, new Label { TextAlign = ContentAlignment.MiddleCenter }, 150, 34, 420, 18);
            ban = A(p, new Label { TextAlign = ContentAlignment.MiddleCenter }, 150, 54, 420, 18);
            Label[] g = new Label[8];
            for (int k = 0; k < 8; k++) g[k] = Lb(p, 620 + k / 2 * 62, k % 2 == 0 ? 2 : 20, 60, k % 2 == 0 ? 18 : 52);
            return g;
        }
        /// <summary>Home letter with the school and grade notices beside it, and the symbol buttons.</summary>
        void letter(Panel p, out TextBox ga, out TextBox school, out TextBox grade, out Button bs, out Button bg)
        {
            ga = T(p, 31, 0, 540, 150);
            school = T(p, 575, 0, 294, 74);
            grade = T(p, 575, 76, 294, 74);
            bs = A(p, new Button(), 31, 152, 130, 24, "학교 공유글 넣기");
            bg = A(p, new Button(), 163, 152, 130, 24, "학년 공유글 넣기");
            int x = 300;
            foreach (string s in new[] { "※", "☞", "○", "◎", "★", "♣" })
            {
                A(p, new Button(), x, 152, 26, 24, s).Click += button21_Click_1;
                x += 28;
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            AutoScroll = true;
            Size = new Size(900, 700);
            Load += weekmain_com_Load;

            pictureBox1 = A(this, new PictureBox { BackgroundImageLayout = ImageLayout.Stretch }, 4, 3, 24, 24);
            comboBox2 = A(this, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 30, 4, 70, 20);
            comboBox2.Items.AddRange(new object[] { "1학기", "2학기" });
            comboBox1 = A(this, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 102, 4, 200, 20);
            pictureBox2 = A(this, new PictureBox { BackgroundImageLayout = ImageLayout.Stretch }, 304, 3, 24, 24);
            pictureBox_undo = A(this, new PictureBox { BackgroundImageLayout = ImageLayout.Stretch }, 340, 3, 24, 24);
            label_undo = A(this, new Label(), 366, 8, 34, 16, "취소");
            pictureBox_redo = A(this, new PictureBox { BackgroundImageLayout = ImageLayout.Stretch }, 404, 3, 24, 24);
            label_redo = A(this, new Label(), 430, 8, 34, 16, "다시");
            comboBox_maxgysi = A(this, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 470, 4, 70, 20);
            comboBox_maxgysi.Items.AddRange(new object[] { "6교시", "7교시", "8교시", "9교시", "10교시" });
            button44 = A(this, new Button(), 796, 2, 78, 26, "저장");
            button3 = A(this, new Button(), 4, 30, 96, 24, "한글로 변환");
            button1 = A(this, new Button(), 100, 30, 22, 24, "▼");
            button47 = A(this, new Button(), 126, 30, 86, 24, "여러 주 변환");
            button46 = A(this, new Button(), 214, 30, 86, 24, "모든 반 변환");
            button43 = A(this, new Button(), 302, 30, 86, 24, "인쇄 양식");
            button45 = A(this, new Button(), 390, 30, 86, 24, "수행 시기");
            button4 = A(this, new Button { Visible = false }, 0, 0, 1, 1);
            button8 = A(this, new Button { Visible = false }, 0, 0, 1, 1);
            button48 = A(this, new Button { Visible = false }, 0, 0, 1, 1);
            string[] ct = { "결재란", "준비물", "가정통신", "시수표", "단원·차시", "학교명", "학년", "반", "담임", "아침활동", "방과후",
                "주제어", "창체영역", "학기시수", "수행평가", "주제통합", "바·슬·즐", "행사", "행사색", "전담색", "성취기준", "토요일" };
            CheckBox[] cb = new CheckBox[ct.Length];
            for (int i = 0; i < ct.Length; i++)
            {
                cb[i] = A(this, new CheckBox { ForeColor = Color.Gray }, 4 + i % 11 * 80, 56 + i / 11 * 20, 78, 18, ct[i]);
                cb[i].CheckStateChanged += i == 8 ? (EventHandler)checkBox_name_CheckStateChanged : checkBox1_CheckStateChanged;
            }
            checkBox1 = cb[0]; checkBox2 = cb[1]; checkBox3 = cb[2]; checkBox4 = cb[3]; checkBox5 = cb[4]; checkBox6 = cb[5];
            checkBox6a = cb[6]; checkBox6b = cb[7]; checkBox_name = cb[8]; checkBox7 = cb[9]; checkBox8 = cb[10]; checkBox9 = cb[11];
            checkBox10 = cb[12]; checkBox_hsisu = cb[13]; checkBox_suh = cb[14]; checkBox_jujaetong = cb[15]; checkBox_bsj = cb[16];
            checkBox_hangsa = cb[17]; checkBox_hangsa_color = cb[18]; checkBox_jundam_color = cb[19]; checkBox_sungchi = cb[20]; checkBox_toyuil = cb[21];
            checkBox_bsj.Visible = false;

            tabControl1 = A(this, new TabControl(), 0, 98, 877, 1200);
            tabPage1 = new TabPage("주간학습(칸)");
            tabPage2 = new TabPage("주간학습(줄)");
            tabControl1.TabPages.AddRange(new[] { tabPage1, tabPage2 });

            Label[] g = head(tabPage1, out label15, out label_weekday, out label_ban);
            label_g1 = g[0]; label_g2 = g[1]; label_g3 = g[2]; label_g4 = g[3]; label_g5 = g[4]; label_g6 = g[5]; label_g7 = g[6]; label_g8 = g[7];
            Label[] dl = new Label[6];
            for (int d = 0; d < 6; d++) dl[d] = Lb(tabPage1, X(d) + 1, 79, 105, 26);
            label_1 = dl[0]; label_2 = dl[1]; label_3 = dl[2]; label_4 = dl[3]; label_5 = dl[4]; label_6 = dl[5];
            panel_achim1 = A(tabPage1, new Panel(), 1, 106, 870, 56);
            panel_main1 = A(tabPage1, new Panel(), 1, 162, 870, 661);
            panel1 = A(tabPage1, new Panel(), 1, 826, 870, 218);
            panel_b1 = A(tabPage1, new Panel(), 1, 1044, 870, 77);
            panel2 = A(tabPage1, new Panel(), 1, 1121, 870, 178);
            panel3 = A(tabPage1, new Panel(), 1, 1299, 870, 116);
            panel5 = A(tabPage1, new Panel(), 1, 1415, 870, 120);
            TextBox[] t = new TextBox[24];
            for (int d = 0; d < 6; d++)
            {
                t[d] = day(T(panel_achim1, X(d), 1, 105, 53), textBox7_Validated);
                t[6 + d] = day(T(panel1, X(d), 1, 105, 108), textBox_jj1_Validated);
                t[12 + d] = A(panel1, new TextBox { Multiline = true, ReadOnly = true }, X(d), 126, 105, 90);
                t[18 + d] = day(T(panel_b1, X(d), 1, 105, 75), textBoxb_1_Validated);
            }
            textBox7 = t[0]; textBox8 = t[1]; textBox9 = t[2]; textBox10 = t[3]; textBox11 = t[4]; textBox12 = t[5];
            textBox_jj1 = t[6]; textBox_jj2 = t[7]; textBox_jj3 = t[8]; textBox_jj4 = t[9]; textBox_jj5 = t[10]; textBox_jj6 = t[11];
            textBox_j1 = t[12]; textBox_j2 = t[13]; textBox_j3 = t[14]; textBox_j4 = t[15]; textBox_j5 = t[16]; textBox_j6 = t[17];
            textBoxb_1 = t[18]; textBoxb_2 = t[19]; textBoxb_3 = t[20]; textBoxb_4 = t[21]; textBoxb_5 = t[22]; textBoxb_6 = t[23];
            button5 = A(panel1, new Button(), 0, 126, 30, 90, "▲");
            letter(panel2, out textBox_gajung1, out textBox_gajung1a, out textBox_gajung1b, out button6, out button7);
            weeksisu_comcs1 = A(panel3, new weeksisu_com.weeksisu_comcs(), 31, 0, 641, 114);
            dataGridView2 = A(panel5, new DataGridView { ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill }, 31, 0, 834, 118);
            dataGridView2.Columns.Add("suh", "이번 주 수행평가");

            g = head(tabPage2, out label19, out label_weekday2, out label_ban2);
            label_gg1 = g[0]; label_gg2 = g[1]; label_gg3 = g[2]; label_gg4 = g[3]; label_gg5 = g[4]; label_gg6 = g[5]; label_gg7 = g[6]; label_gg8 = g[7];
            label18 = Lb(tabPage2, 633, 84, 117, 20, "준비물");
            button15 = A(tabPage2, new Button(), 752, 82, 117, 22, "준비물 붙여넣기");
            Panel[] pd = new Panel[6], pi = new Panel[6];
            Label[] la = new Label[18];
            t = new TextBox[24];
            for (int d = 0; d < 6; d++)
            {
                pd[d] = A(tabPage2, new Panel { BorderStyle = BorderStyle.FixedSingle }, 2, 107 + 244 * d, 870, 241);
                la[d] = Lb(pd[d], 0, 0, 68, 130);
                la[6 + d] = Lb(pd[d], 71, 0, 70, 22, "아침활동");
                t[d] = day(A(pd[d], new TextBox(), 143, 0, 486, 22), textBox7_Validated);
                pi[d] = A(pd[d], new Panel(), 71, 23, 560, 220);
                t[6 + d] = day(T(pd[d], 633, 0, 117, 130), textBox_jj1_Validated);
                t[12 + d] = A(pd[d], new TextBox { Multiline = true, ReadOnly = true }, 752, 0, 117, 130);
            }
            panel2_1 = pd[0]; panel2_2 = pd[1]; panel2_3 = pd[2]; panel2_4 = pd[3]; panel2_5 = pd[4]; panel2_6 = pd[5];
            panel_21 = pi[0]; panel_22 = pi[1]; panel_23 = pi[2]; panel_24 = pi[3]; panel_25 = pi[4]; panel_26 = pi[5];
            label2_1 = la[0]; label2_2 = la[1]; label2_3 = la[2]; label2_4 = la[3]; label2_5 = la[4]; label2_6 = la[5];
            label30 = la[6]; label31 = la[7]; label32 = la[8]; label33 = la[9]; label34 = la[10]; label35 = la[11];
            textBox13 = t[0]; textBox14 = t[1]; textBox15 = t[2]; textBox16 = t[3]; textBox17 = t[4]; textBox18 = t[5];
            textBox1 = t[6]; textBox2 = t[7]; textBox3 = t[8]; textBox4 = t[9]; textBox5 = t[10]; textBox6 = t[11];
            textBox_g1 = t[12]; textBox_g2 = t[13]; textBox_g3 = t[14]; textBox_g4 = t[15]; textBox_g5 = t[16]; textBox_g6 = t[17];
            panel4 = A(tabPage2, new Panel(), 1, 1600, 870, 99);
            for (int d = 0; d < 6; d++)
            {
                la[12 + d] = Lb(panel4, X(d), 1, 105, 20, "월화수목금토"[d].ToString());
                t[18 + d] = day(T(panel4, X(d), 22, 105, 75), textBoxb_1_Validated);
            }
            label37 = la[12]; label38 = la[13]; label39 = la[14]; label40 = la[15]; label41 = la[16]; label42 = la[17];
            textBox19 = t[18]; textBox20 = t[19]; textBox21 = t[20]; textBox22 = t[21]; textBox23 = t[22]; textBox24 = t[23];
            panel2_a1 = A(tabPage2, new Panel(), 1, 1700, 870, 178);
            letter(panel2_a1, out textBox_gajung2, out textBox_gajung2a, out textBox_gajung2b, out button11, out button10);
            panel2_a2 = A(tabPage2, new Panel(), 1, 1880, 870, 116);
            weeksisu_comcs2 = A(panel2_a2, new weeksisu_com.weeksisu_comcs(), 31, 0, 641, 114);
            panel6 = A(tabPage2, new Panel(), 1, 2000, 870, 4);

            weektable_com1 = W(0); weektable_com2 = W(1); weektable_com3 = W(2); weektable_com4 = W(3); weektable_com5 = W(4);
            weektable_com6 = W(5); weektable_com7 = W(6); weektable_com44 = W(7); weektable_com50 = W(8); weektable_com56 = W(9);
            weektable_com8 = W(10); weektable_com9 = W(11); weektable_com10 = W(12); weektable_com11 = W(13); weektable_com12 = W(14);
            weektable_com13 = W(15); weektable_com14 = W(16); weektable_com45 = W(17); weektable_com51 = W(18); weektable_com57 = W(19);
            weektable_com15 = W(20); weektable_com16 = W(21); weektable_com17 = W(22); weektable_com18 = W(23); weektable_com19 = W(24);
            weektable_com20 = W(25); weektable_com21 = W(26); weektable_com46 = W(27); weektable_com52 = W(28); weektable_com58 = W(29);
            weektable_com22 = W(30); weektable_com23 = W(31); weektable_com24 = W(32); weektable_com25 = W(33); weektable_com26 = W(34);
            weektable_com27 = W(35); weektable_com28 = W(36); weektable_com43 = W(37); weektable_com49 = W(38); weektable_com55 = W(39);
            weektable_com29 = W(40); weektable_com30 = W(41); weektable_com31 = W(42); weektable_com32 = W(43); weektable_com33 = W(44);
            weektable_com34 = W(45); weektable_com35 = W(46); weektable_com47 = W(47); weektable_com53 = W(48); weektable_com59 = W(49);
            weektable_com36 = W(50); weektable_com37 = W(51); weektable_com38 = W(52); weektable_com39 = W(53); weektable_com40 = W(54);
            weektable_com41 = W(55); weektable_com42 = W(56); weektable_com48 = W(57); weektable_com54 = W(58); weektable_com60 = W(59);
            weektable2_comcs1 = W2(0); weektable2_comcs2 = W2(1); weektable2_comcs3 = W2(2); weektable2_comcs4 = W2(3); weektable2_comcs5 = W2(4);
            weektable2_comcs6 = W2(5); weektable2_comcs7 = W2(6); weektable2_comcs43 = W2(7); weektable2_comcs59 = W2(8); weektable2_comcs60 = W2(9);
            weektable2_comcs8 = W2(10); weektable2_comcs9 = W2(11); weektable2_comcs10 = W2(12); weektable2_comcs11 = W2(13); weektable2_comcs12 = W2(14);
            weektable2_comcs13 = W2(15); weektable2_comcs14 = W2(16); weektable2_comcs44 = W2(17); weektable2_comcs57 = W2(18); weektable2_comcs58 = W2(19);
            weektable2_comcs15 = W2(20); weektable2_comcs16 = W2(21); weektable2_comcs17 = W2(22); weektable2_comcs18 = W2(23); weektable2_comcs19 = W2(24);
            weektable2_comcs20 = W2(25); weektable2_comcs21 = W2(26); weektable2_comcs45 = W2(27); weektable2_comcs55 = W2(28); weektable2_comcs56 = W2(29);
            weektable2_comcs22 = W2(30); weektable2_comcs23 = W2(31); weektable2_comcs24 = W2(32); weektable2_comcs25 = W2(33); weektable2_comcs26 = W2(34);
            weektable2_comcs27 = W2(35); weektable2_comcs28 = W2(36); weektable2_comcs46 = W2(37); weektable2_comcs53 = W2(38); weektable2_comcs54 = W2(39);
            weektable2_comcs29 = W2(40); weektable2_comcs30 = W2(41); weektable2_comcs31 = W2(42); weektable2_comcs32 = W2(43); weektable2_comcs33 = W2(44);
            weektable2_comcs34 = W2(45); weektable2_comcs35 = W2(46); weektable2_comcs47 = W2(47); weektable2_comcs51 = W2(48); weektable2_comcs52 = W2(49);
            weektable2_comcs36 = W2(50); weektable2_comcs37 = W2(51); weektable2_comcs38 = W2(52); weektable2_comcs39 = W2(53); weektable2_comcs40 = W2(54);
            weektable2_comcs41 = W2(55); weektable2_comcs42 = W2(56); weektable2_comcs48 = W2(57); weektable2_comcs49 = W2(58); weektable2_comcs50 = W2(59);


            삭제ToolStripMenuItem = new ToolStripMenuItem("삭제", null, 삭제ToolStripMenuItem_Click);
            EventHandler s = 국어ToolStripMenuItem_Click;
            국어ToolStripMenuItem = new ToolStripMenuItem("국어", null, s);
            읽기ToolStripMenuItem = new ToolStripMenuItem("읽기", null, s);
            도덕ToolStripMenuItem = new ToolStripMenuItem("도덕", null, s);
            사회ToolStripMenuItem = new ToolStripMenuItem("사회", null, s);
            수학ToolStripMenuItem = new ToolStripMenuItem("수학", null, s);
            과학ToolStripMenuItem = new ToolStripMenuItem("과학", null, s);
            실과ToolStripMenuItem = new ToolStripMenuItem("실과", null, s);
            체육ToolStripMenuItem = new ToolStripMenuItem("체육", null, s);
            음악ToolStripMenuItem = new ToolStripMenuItem("음악", null, s);
            미술ToolStripMenuItem = new ToolStripMenuItem("미술", null, s);
            영어ToolStripMenuItem = new ToolStripMenuItem("영어", null, s);
            바른생활ToolStripMenuItem = new ToolStripMenuItem("바른생활", null, s);
            슬기로운생활ToolStripMenuItem = new ToolStripMenuItem("슬기로운생활", null, s);
            즐거운생활ToolStripMenuItem = new ToolStripMenuItem("즐거운생활", null, s);
            자율활동ToolStripMenuItem = new ToolStripMenuItem("자율활동", null, s);
            봉사활동ToolStripMenuItem = new ToolStripMenuItem("봉사활동", null, s);
            창체ToolStripMenuItem = new ToolStripMenuItem("창체", null, new ToolStripItem[] { 자율활동ToolStripMenuItem,
                new ToolStripMenuItem("동아리활동", null, s), 봉사활동ToolStripMenuItem, new ToolStripMenuItem("진로활동", null, s) });
            학교자율ToolStripMenuItem = new ToolStripMenuItem("학교자율", null, new ToolStripItem[] {
                new ToolStripMenuItem("A 학교자율", null, s), new ToolStripMenuItem("B 학교자율", null, s) });
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator2 = new ToolStripSeparator();
            contextMenuStrip1 = new ContextMenuStrip(components);

            EventHandler m = 한차시뒤로ToolStripMenuItem_Click;
            진도표수정ToolStripMenuItem = new ToolStripMenuItem("진도표 수정");
            한차시뒤로ToolStripMenuItem = new ToolStripMenuItem("이전 차시로 이동", null, m);
            한차시앞으로ToolStripMenuItem = new ToolStripMenuItem("다음 차시로 이동", null, m);
            이전차시를한시간늘리기ToolStripMenuItem = new ToolStripMenuItem("이전 차시를 한시간 늘리기", null, m);
            현재차시를한시간늘리기ToolStripMenuItem = new ToolStripMenuItem("현재 차시를 한시간 늘리기", null, m);
            연차시한시간줄이기ToolStripMenuItem = new ToolStripMenuItem("연차시 한시간 줄이기", null, m);
            증배toolStripMenuItem = new ToolStripMenuItem("증배(같은 차시 한 번 더)", null, 증배toolStripMenuItem_Click);
            이전차시와합치기감축ToolStripMenuItem = new ToolStripMenuItem("이전 차시와 합치기(감축)", null, 이전차시와합치기감축ToolStripMenuItem_Click);
            다음차시와합치기감축ToolStripMenuItem = new ToolStripMenuItem("다음 차시와 합치기(감축)", null, 다음차시와합치기감축ToolStripMenuItem_Click);
            차시학습바로가기ToolStripMenuItem = new ToolStripMenuItem("차시 학습 바로가기", null, 차시학습바로가기ToolStripMenuItem_Click);
            contextMenuStrip2 = new ContextMenuStrip(components);
            contextMenuStrip2.Items.AddRange(new ToolStripItem[] { 진도표수정ToolStripMenuItem, 한차시뒤로ToolStripMenuItem, 한차시앞으로ToolStripMenuItem,
                이전차시를한시간늘리기ToolStripMenuItem, 현재차시를한시간늘리기ToolStripMenuItem, 연차시한시간줄이기ToolStripMenuItem, 증배toolStripMenuItem,
                이전차시와합치기감축ToolStripMenuItem, 다음차시와합치기감축ToolStripMenuItem, 차시학습바로가기ToolStripMenuItem });

            기준안ToolStripMenuItem = new ToolStripMenuItem("기준안");
            평가지ToolStripMenuItem = new ToolStripMenuItem("평가지");
            기준안평가지ToolStripMenuItem = new ToolStripMenuItem("기준안·평가지");
            contextMenuStrip4 = new ContextMenuStrip(components);
            contextMenuStrip4.Items.AddRange(new ToolStripItem[] { 기준안ToolStripMenuItem, 평가지ToolStripMenuItem, 기준안평가지ToolStripMenuItem });
            contextMenuStrip5 = new ContextMenuStrip(components);
            contextMenuStrip5.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("과목형", null, 과목형ToolStripMenuItem_Click),
                new ToolStripMenuItem("과목형 시간표", null, 과목형시간표ToolStripMenuItem_Click),
                new ToolStripMenuItem("과목형 동학년 시간표", null, 과목형동학년시간표ToolStripMenuItem_Click) });

            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            comboBox2.SelectedValueChanged += comboBox2_SelectedValueChanged;
            comboBox_maxgysi.SelectedIndexChanged += comboBox_maxgysi_SelectedIndexChanged;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            pictureBox1.MouseDown += pictureBox1_MouseDown;
            pictureBox1.MouseUp += pictureBox1_MouseUp;
            pictureBox2.MouseDown += pictureBox2_MouseDown;
            pictureBox2.MouseUp += pictureBox2_MouseUp;
            pictureBox_undo.MouseDown += pictureBox_undo_MouseDown;
            pictureBox_undo.MouseEnter += pictureBox_undo_MouseEnter;
            pictureBox_undo.MouseLeave += pictureBox_undo_MouseLeave;
            pictureBox_undo.MouseUp += pictureBox_undo_MouseUp;
            pictureBox_redo.MouseDown += pictureBox_redo_MouseDown;
            pictureBox_redo.MouseEnter += pictureBox_redo_MouseEnter;
            pictureBox_redo.MouseLeave += pictureBox_redo_MouseLeave;
            pictureBox_redo.MouseUp += pictureBox_redo_MouseUp;
            label_undo.MouseDown += label_undo_MouseDown;
            label_undo.MouseUp += label_undo_MouseUp;
            label_redo.MouseDown += label_redo_MouseDown;
            label_redo.MouseUp += label_redo_MouseUp;
            button1.MouseUp += button1_MouseUp;
            button3.Click += button3_Click;
            button43.Click += button43_Click;
            button44.Click += button44_Click;
            button45.Click += button45_Click;
            button46.Click += button46_Click;
            button47.Click += button47_Click;
            button48.Click += button48_Click;
            button5.Click += button5_Click;
            button15.Click += button5_Click;
            button6.Click += button6_Click;
            button7.Click += button6_Click;
            button10.Click += button6_Click;
            button11.Click += button6_Click;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            checkBox2.CheckedChanged += checkBox2_CheckedChanged;
            checkBox3.CheckedChanged += checkBox3_CheckedChanged;
            checkBox4.CheckedChanged += checkBox4_CheckedChanged;
            checkBox5.CheckedChanged += checkBox5_CheckedChanged;
            checkBox6.CheckedChanged += checkBox6_CheckedChanged;
            checkBox6a.CheckedChanged += checkBox6a_CheckedChanged;
            checkBox6b.CheckedChanged += checkBox6b_CheckedChanged;
            checkBox7.CheckedChanged += checkBox7_CheckedChanged;
            checkBox8.CheckedChanged += checkBox8_CheckedChanged;
            checkBox9.CheckedChanged += checkBox9_CheckedChanged;
            checkBox10.CheckedChanged += checkBox10_CheckedChanged;
            checkBox_name.CheckedChanged += checkBox_name_CheckedChanged;
            checkBox_suh.CheckedChanged += checkBox_suh_CheckedChanged;
            checkBox_jujaetong.CheckedChanged += checkBox_jujaetong_CheckedChanged;
            checkBox_hsisu.CheckedChanged += checkBox_hsisu_CheckedChanged;
            checkBox_hsisu.Click += checkBox_hsisu_Click;
            checkBox_toyuil.CheckedChanged += checkBox_toyuil_CheckedChanged;
            checkBox_bsj.CheckedChanged += checkBox_bsj_CheckedChanged;
            checkBox_hangsa.CheckedChanged += checkBox_hangsa_CheckedChanged;
            checkBox_hangsa_color.CheckedChanged += checkBox_hangsa_color_CheckedChanged;
            checkBox_jundam_color.CheckedChanged += checkBox_jundam_color_CheckedChanged;
            checkBox_jundam_color.Click += checkBox_jundam_color_Click;
            checkBox_sungchi.CheckedChanged += checkBox_sungchi_CheckedChanged;
            dataGridView2.CellMouseUp += dataGridView1_CellMouseUp;
            foreach (TextBox b in new[] { textBox_gajung1, textBox_gajung2 })
            {
                b.KeyDown += textBox_gajung1_KeyDown;
                b.Validated += textBox_gajung1_Validated;
                b.TextChanged += box_TextChanged;
            }
            foreach (TextBox b in new[] { textBox_gajung1a, textBox_gajung1b, textBox_gajung2a, textBox_gajung2b }) b.Click += textBox_gajung1a_Click;
        }
    }
}
