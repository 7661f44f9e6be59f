// The editor's layout and fields: creates and wires the controls its code uses; the day cells are laid out by the school year's dates, as 023's.
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace sm_main_hak
{
    partial class Form_haksa
    {
        private System.ComponentModel.IContainer components;
        private haksa_com1.haksa_com haksa_com1, haksa_com2, haksa_com3, haksa_com4, haksa_com5, haksa_com6, haksa_com7, haksa_com8, haksa_com9, haksa_com10, haksa_com11, haksa_com12, haksa_com13, haksa_com14, haksa_com15, haksa_com16, haksa_com17, haksa_com18, haksa_com19, haksa_com20, haksa_com21;
        private haksa_com1.haksa_com haksa_com22, haksa_com23, haksa_com24, haksa_com25, haksa_com26, haksa_com27, haksa_com28, haksa_com29, haksa_com30, haksa_com31, haksa_com32, haksa_com33, haksa_com34, haksa_com35, haksa_com36, haksa_com37, haksa_com38, haksa_com39, haksa_com40, haksa_com41, haksa_com42;
        private haksa_com1.haksa_com haksa_com43, haksa_com44, haksa_com45, haksa_com46, haksa_com47, haksa_com48, haksa_com49, haksa_com50, haksa_com51, haksa_com52, haksa_com53, haksa_com54, haksa_com55, haksa_com56, haksa_com57, haksa_com58, haksa_com59, haksa_com60, haksa_com61, haksa_com62, haksa_com63;
        private haksa_com1.haksa_com haksa_com64, haksa_com65, haksa_com66, haksa_com67, haksa_com68, haksa_com69, haksa_com70, haksa_com71, haksa_com72, haksa_com73, haksa_com74, haksa_com75, haksa_com76, haksa_com77, haksa_com78, haksa_com79, haksa_com80, haksa_com81, haksa_com82, haksa_com83, haksa_com84;
        private haksa_com1.haksa_com haksa_com85, haksa_com86, haksa_com87, haksa_com88, haksa_com89, haksa_com90, haksa_com91, haksa_com92, haksa_com93, haksa_com94, haksa_com95, haksa_com96, haksa_com97, haksa_com98, haksa_com99, haksa_com100, haksa_com101, haksa_com102, haksa_com103, haksa_com104, haksa_com105;
        private haksa_com1.haksa_com haksa_com106, haksa_com107, haksa_com108, haksa_com109, haksa_com110, haksa_com111, haksa_com112, haksa_com113, haksa_com114, haksa_com115, haksa_com116, haksa_com117, haksa_com118, haksa_com119, haksa_com120, haksa_com121, haksa_com122, haksa_com123, haksa_com124, haksa_com125, haksa_com126;
        private haksa_com1.haksa_com haksa_com127, haksa_com128, haksa_com129, haksa_com130, haksa_com131, haksa_com132, haksa_com133, haksa_com134, haksa_com135, haksa_com136, haksa_com137, haksa_com138, haksa_com139, haksa_com140, haksa_com141, haksa_com142, haksa_com143, haksa_com144, haksa_com145, haksa_com146, haksa_com147;
        private haksa_com1.haksa_com haksa_com148, haksa_com149, haksa_com150, haksa_com151, haksa_com152, haksa_com153, haksa_com154, haksa_com155, haksa_com156, haksa_com157, haksa_com158, haksa_com159, haksa_com160, haksa_com161, haksa_com162, haksa_com163, haksa_com164, haksa_com165, haksa_com166, haksa_com167, haksa_com168;
        private haksa_com1.haksa_com haksa_com169, haksa_com170, haksa_com171, haksa_com172, haksa_com173, haksa_com174, haksa_com175, haksa_com176, haksa_com177, haksa_com178, haksa_com179, haksa_com180, haksa_com181, haksa_com182, haksa_com183, haksa_com184, haksa_com185, haksa_com186, haksa_com187, haksa_com188, haksa_com189;
        private haksa_com1.haksa_com haksa_com190, haksa_com191, haksa_com192, haksa_com193, haksa_com194, haksa_com195, haksa_com196, haksa_com197, haksa_com198, haksa_com199, haksa_com200, haksa_com201, haksa_com202, haksa_com203, haksa_com204, haksa_com205, haksa_com206, haksa_com207, haksa_com208, haksa_com209, haksa_com210;
        private haksa_com1.haksa_com haksa_com211, haksa_com212, haksa_com213, haksa_com214, haksa_com215, haksa_com216, haksa_com217, haksa_com218, haksa_com219, haksa_com220, haksa_com221, haksa_com222, haksa_com223, haksa_com224, haksa_com225, haksa_com226, haksa_com227, haksa_com228, haksa_com229, haksa_com230, haksa_com231;
        private haksa_com1.haksa_com haksa_com232, haksa_com233, haksa_com234, haksa_com235, haksa_com236, haksa_com237, haksa_com238, haksa_com239, haksa_com240, haksa_com241, haksa_com242, haksa_com243, haksa_com244, haksa_com245, haksa_com246, haksa_com247, haksa_com248, haksa_com249, haksa_com250, haksa_com251, haksa_com252;
        private haksa_com1.haksa_com haksa_com253, haksa_com254, haksa_com255, haksa_com256, haksa_com257, haksa_com258, haksa_com259, haksa_com260, haksa_com261, haksa_com262, haksa_com263, haksa_com264, haksa_com265, haksa_com266, haksa_com267, haksa_com268, haksa_com269, haksa_com270, haksa_com271, haksa_com272, haksa_com273;
        private haksa_com1.haksa_com haksa_com274, haksa_com275, haksa_com276, haksa_com277, haksa_com278, haksa_com279, haksa_com280, haksa_com281, haksa_com282, haksa_com283, haksa_com284, haksa_com285, haksa_com286, haksa_com287, haksa_com288, haksa_com289, haksa_com290, haksa_com291, haksa_com292, haksa_com293, haksa_com294;
        private haksa_com1.haksa_com haksa_com295, haksa_com296, haksa_com297, haksa_com298, haksa_com299, haksa_com300, haksa_com301, haksa_com302, haksa_com303, haksa_com304, haksa_com305, haksa_com306, haksa_com307, haksa_com308, haksa_com309, haksa_com310, haksa_com311, haksa_com312, haksa_com313, haksa_com314, haksa_com315;
        private haksa_com1.haksa_com haksa_com316, haksa_com317, haksa_com318, haksa_com319, haksa_com320, haksa_com321, haksa_com322, haksa_com323, haksa_com324, haksa_com325, haksa_com326, haksa_com327, haksa_com328, haksa_com329, haksa_com330, haksa_com331, haksa_com332, haksa_com333, haksa_com334, haksa_com335, haksa_com336;
        private haksa_com1.haksa_com haksa_com337, haksa_com338, haksa_com339, haksa_com340, haksa_com341, haksa_com342, haksa_com343, haksa_com344, haksa_com345, haksa_com346, haksa_com347, haksa_com348, haksa_com349, haksa_com350, haksa_com351, haksa_com352, haksa_com353, haksa_com354, haksa_com355, haksa_com356, haksa_com357;
        private haksa_com1.haksa_com haksa_com358, haksa_com359, haksa_com360, haksa_com361, haksa_com362, haksa_com363, haksa_com364, haksa_com365, haksa_com366, haksa_com367, haksa_com368, haksa_com369, haksa_com370, haksa_com371, haksa_com372, haksa_com373, haksa_com374, haksa_com375, haksa_com376, haksa_com377, haksa_com378;
        private haksa_com1.haksa_com haksa_com379, haksa_com380, haksa_com381, haksa_com382, haksa_com383, haksa_com384, haksa_com385, haksa_com386, haksa_com387, haksa_com388, haksa_com389, haksa_com390, haksa_com391, haksa_com392, haksa_com393, haksa_com394, haksa_com395, haksa_com396, haksa_com397, haksa_com398, haksa_com399;
        private haksa_com1.haksa_com haksa_com400, haksa_com401, haksa_com402, haksa_com403, haksa_com404, haksa_com405, haksa_com406, haksa_com407, haksa_com408, haksa_com409, haksa_com410, haksa_com411, haksa_com412, haksa_com413, haksa_com414, haksa_com415, haksa_com416, haksa_com417, haksa_com418, haksa_com419, haksa_com420;
        private haksa_com1.haksa_com[] days;
        private Label label1_si, label1_sust, label1_sula, label1_two, label1_wist, label1_wila, label1_jong, label1_iphaksik, label1_jolupsik;
        private Label label_si, label_sst, label_sla, label_two, label_wst, label_wla, label_jong, label_ipjaksik, label_jolupsik;
        private Label label_1ilsu, label_1ilsu2, label_1ilsu3, label_1ilsu4, label_1ilsu5, label_1ilsu6, label_2ilsu, label_2ilsu2, label_2ilsu3, label_2ilsu4, label_2ilsu5, label_2ilsu6;
        private Label label_tilsu, label_tilsu2, label_tilsu3, label_tilsu4, label_tilsu5, label_tilsu6;
        private Label label_sc11, label_sc12, label_sc13, label_sc14, label_sc15, label_sc16, label_sc21, label_sc22, label_sc23, label_sc24, label_sc25, label_sc26;
        private Label label_sc31, label_sc32, label_sc33, label_sc34, label_sc35, label_sc36;
        private Label label_w1, label_w2, label_w3, label_dangi1, label_dangi2, label_batotal, label_suilsu, label_wiilsu, label7, label8;
        /// <summary>The class-day labels [term 1, term 2, total][grade - 1].</summary>
        private Label[][] ilsu_labels;
        private Label[] cansisu, cansisu1, cansisu2;
        private Label[][] cansisu_hak;
        private ListView listView1, listView2;
        private Button button1, button2, button4, button_cloud;
        private CheckBox checkBox_nowinter;
        private PictureBox pictureBox29, pictureBox30, pictureBox_cloud;
        private ContextMenuStrip contextMenuStrip7;
        private ToolStripMenuItem 자료올리기학교공유방ToolStripMenuItem, 내려받기특별보충계획ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip1, toolTip_cloud;
        private dravalio.schoolmaster.loading_form.Form1 loadform;
        private dravalio.schoolmaster.sisucan_form.Form1 sisuCanForm;
        private int[][] punsung_sisu;
        private Thread webthread;
        private bool isadmin, gaein, isyun, restart_form, reload_from, setsize, is_saved, is_notsaved, hu_changed, bang_changed, two_reok, stok;
        private Point pr_point;
        private Size pr_size;
        private int hakdel, sil, wil, bil, dangiOneCount, dangiTwoCount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            toolTip_cloud = new ToolTip(components);
            ClientSize = new Size(1000, 650);
            Font = new Font("굴림", 9f);
            StartPosition = FormStartPosition.CenterScreen;
            Panel panel2 = new Panel { Location = new Point(0, 0), Size = new Size(548, 620) };
            Panel panel3 = new Panel { Location = new Point(552, 4), Size = new Size(444, 642) };
            Controls.Add(panel2);
            Controls.Add(panel3);
            panel2.Paint += panel2_Paint;

            // Day k of the year (from 3.1) is haksa_com(7 + k + 7 per month block passed), as set_haksa_array maps them;
            // each month is a 7 x 5 grid (a sixth week wraps to the first row), three months a row.
            int year = int.Parse(dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"));
            for (int k = 0; k < 366; k++)
            {
                DateTime d = new DateTime(year, 3, 1).AddDays(k);
                if (k == 365 && d.Month == 3) break;
                int n = 7 + k + 7 * new[] { 61, 122, 153, 214, 245, 306 }.Count(b => k >= b);
                int m = (d.Month + 9) % 12, pos = (int)new DateTime(d.Year, d.Month, 1).DayOfWeek + d.Day - 1;
                haksa_com1.haksa_com c = new haksa_com1.haksa_com { Location = new Point(11 + 23 * (pos % 7) + 181 * (m % 3), 76 + 21 * (pos / 7 % 5) + 144 * (m / 3)) };
                c.dayclick += haksa_com2_dayclick;
                typeof(Form_haksa).GetField("haksa_com" + n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this, c);
                panel2.Controls.Add(c);
            }

            // Key dates: caption and date; hovering a date picks the base date its menu deletes.
            GroupBox g = G(panel3, "학사 일정", 0, 0, 440, 132);
            string[] kn = { "시업식", "입학식", "여름방학", "여름방학 끝", "2학기 개학", "겨울방학", "겨울방학 끝", "종업식", "졸업식" };
            Label[] kc = new Label[9], kv = new Label[9];
            for (int i = 0; i < 9; i++)
            {
                kc[i] = L(g, kn[i], 10 + 215 * (i % 2), 22 + 21 * (i / 2));
                kv[i] = L(g, "", 100 + 215 * (i % 2), 22 + 21 * (i / 2));
                kv[i].AutoSize = false;
                kv[i].Size = new Size(60, 16);
            }
            label1_si = kc[0]; label1_iphaksik = kc[1]; label1_sust = kc[2]; label1_sula = kc[3]; label1_two = kc[4]; label1_wist = kc[5]; label1_wila = kc[6]; label1_jong = kc[7]; label1_jolupsik = kc[8];
            label_si = kv[0]; label_ipjaksik = kv[1]; label_sst = kv[2]; label_sla = kv[3]; label_two = kv[4]; label_wst = kv[5]; label_wla = kv[6]; label_jong = kv[7]; label_jolupsik = kv[8];
            label1_iphaksik.ForeColor = label1_jolupsik.ForeColor = Color.Green;
            label1_two.ForeColor = Color.MediumVioletRed;
            label1_jong.ForeColor = Color.SteelBlue;
            ContextMenuStrip del_haksa = Menu("삭제", 삭제ToolStripMenuItem2_Click), del_summer = Menu("여름방학 삭제", 삭제ToolStripMenuItem3_Click);
            ContextMenuStrip del_winter = Menu("겨울방학 삭제", 삭제ToolStripMenuItem4_Click), del_jong = Menu("종업식 삭제", 삭제ToolStripMenuItem5_Click);
            Hover(label_si, label_si_MouseEnter, label_si_MouseLeave, label_si_MouseUp, null);
            Hover(label_ipjaksik, label_ipjaksik_MouseEnter, label_ipjaksik_MouseLeave, label_ipjaksik_MouseUp, del_haksa);
            Hover(label_two, label_two_MouseEnter, label_two_MouseLeave, label_two_MouseUp, del_haksa);
            Hover(label_jolupsik, label_jolupsik_MouseEnter, label_jolupsik_MouseLeave, label_jolupsik_MouseUp, del_haksa);
            Hover(label_jong, label_jong_MouseEnter, label_jong_MouseLeave, label_jong_MouseUp, del_jong);
            Hover(label_sst, label_sst_MouseEnter, label_sst_MouseLeave, label_sst_MouseUp, del_summer);
            Hover(label_sla, label_sla_MouseEnter, label_sla_MouseLeave, label_sla_MouseUp, del_summer);
            Hover(label_wst, label_wst_MouseEnter, label_wst_MouseLeave, label_wst_MouseUp, del_winter);
            Hover(label_wla, label_wla_MouseEnter, label_wla_MouseLeave, label_wla_MouseUp, del_winter);

            // Counts per grade: class days, hours secured less planned
            ilsu_labels = Grid(G(panel3, "수업일수", 0, 134, 440, 100), "1학기", "2학기", "계");
            Label[][] il = ilsu_labels;
            label_1ilsu = il[0][0]; label_1ilsu2 = il[0][1]; label_1ilsu3 = il[0][2]; label_1ilsu4 = il[0][3]; label_1ilsu5 = il[0][4]; label_1ilsu6 = il[0][5];
            label_2ilsu = il[1][0]; label_2ilsu2 = il[1][1]; label_2ilsu3 = il[1][2]; label_2ilsu4 = il[1][3]; label_2ilsu5 = il[1][4]; label_2ilsu6 = il[1][5];
            label_tilsu = il[2][0]; label_tilsu2 = il[2][1]; label_tilsu3 = il[2][2]; label_tilsu4 = il[2][3]; label_tilsu5 = il[2][4]; label_tilsu6 = il[2][5];
            Label[][] sc = Grid(G(panel3, "시수 과부족 (확보 - 계획)", 0, 236, 440, 100), "1학기", "2학기", "계");
            label_sc11 = sc[0][0]; label_sc12 = sc[0][1]; label_sc13 = sc[0][2]; label_sc14 = sc[0][3]; label_sc15 = sc[0][4]; label_sc16 = sc[0][5];
            label_sc21 = sc[1][0]; label_sc22 = sc[1][1]; label_sc23 = sc[1][2]; label_sc24 = sc[1][3]; label_sc25 = sc[1][4]; label_sc26 = sc[1][5];
            label_sc31 = sc[2][0]; label_sc32 = sc[2][1]; label_sc33 = sc[2][2]; label_sc34 = sc[2][3]; label_sc35 = sc[2][4]; label_sc36 = sc[2][5];

            // Vacation days and weeks
            g = G(panel3, "방학일수 / 주수", 0, 338, 440, 62);
            string[] vn = { "여름", "겨울", "종업 후", "단기1", "단기2", "합계", "1학기", "2학기", "계" };
            Label[] vv = new Label[9];
            for (int i = 0; i < 9; i++)
            {
                L(g, vn[i], 8 + 72 * (i % 6), 18 + 20 * (i / 6));
                vv[i] = L(g, "", 50 + 72 * (i % 6), 18 + 20 * (i / 6));
            }
            label_suilsu = vv[0]; label_wiilsu = vv[1]; label7 = vv[2]; label_dangi1 = vv[3]; label_dangi2 = vv[4]; label_batotal = vv[5]; label_w1 = vv[6]; label_w2 = vv[7]; label_w3 = vv[8];

            button1 = B(panel3, "요일별 기준시수", 0, 404, button1_Click);
            button2 = B(panel3, "", 0, 404, null);
            button2.Visible = false;
            button4 = B(panel3, "저 장", 104, 404, button4_Click);
            button4.Enabled = false;
            pictureBox29 = P(panel3, 212, 409);
            pictureBox30 = P(panel3, 236, 409);
            pictureBox29.MouseDown += pictureBox29_MouseDown; pictureBox29.MouseEnter += pictureBox29_MouseEnter;
            pictureBox29.MouseUp += pictureBox29_MouseUp; pictureBox29.MouseLeave += pictureBox29_MouseLeave;
            pictureBox30.MouseDown += pictureBox30_MouseDown; pictureBox30.MouseEnter += pictureBox30_MouseEnter;
            pictureBox30.MouseUp += pictureBox30_MouseUp; pictureBox30.MouseLeave += pictureBox30_MouseLeave;
            button_cloud = B(panel3, "클라우드", 264, 404, null);
            button_cloud.MouseUp += button_cloud_MouseUp;
            pictureBox_cloud = P(panel3, 368, 409);
            pictureBox_cloud.Visible = false;
            pictureBox_cloud.Click += toolStripStatusLabel2_Click;
            checkBox_nowinter = new CheckBox { Text = "겨울방학 전 종업", Location = new Point(0, 436), AutoSize = true, AutoCheck = false };
            panel3.Controls.Add(checkBox_nowinter);
            contextMenuStrip7 = new ContextMenuStrip(components);
            자료올리기학교공유방ToolStripMenuItem = new ToolStripMenuItem("자료 올리기 (학교 공유방)", null, 학교공부방에자료올리기ToolStripMenuItem_Click);
            내려받기특별보충계획ToolStripMenuItem = new ToolStripMenuItem("내려받기 (학교 학사일정)", null, 공유자료내려받기ToolStripMenuItem_Click);
            contextMenuStrip7.Items.AddRange(new ToolStripItem[] { 자료올리기학교공유방ToolStripMenuItem, toolStripSeparator1 = new ToolStripSeparator(), 내려받기특별보충계획ToolStripMenuItem });

            // Closure days and public holidays
            listView1 = V(panel3, new[] { "날짜", "재량휴업일", "학년" }, 0, 460, Menu("수정", 수정ToolStripMenuItem_Click, "삭제", 삭제ToolStripMenuItem_Click));
            listView2 = V(panel3, new[] { "날짜", "공휴일" }, 222, 460, Menu("수정", 수정ToolStripMenuItem1_Click, "삭제", 삭제ToolStripMenuItem1_Click));
            label8 = L(panel3, "", 0, 624);

            Load += Form_haksa_Load;
            Shown += Form_haksa_Shown;
            FormClosing += Form_haksa_FormClosing;
            FormClosed += Form_haksa_FormClosed;
        }

        Label L(Control p, string t, int x, int y)
        {
            Label l = new Label { Text = t, Location = new Point(x, y), AutoSize = true };
            p.Controls.Add(l);
            return l;
        }

        GroupBox G(Control p, string t, int x, int y, int w, int h)
        {
            GroupBox g = new GroupBox { Text = t, Location = new Point(x, y), Size = new Size(w, h) };
            p.Controls.Add(g);
            return g;
        }

        /// <summary>Rows of six value labels under grade headings 1..6.</summary>
        Label[][] Grid(GroupBox g, params string[] rows)
        {
            for (int j = 0; j < 6; j++) L(g, (j + 1) + "학년", 60 + 60 * j, 18);
            return rows.Select((r, i) => { L(g, r, 8, 38 + 20 * i); return Enumerable.Range(0, 6).Select(j => L(g, "", 65 + 60 * j, 38 + 20 * i)).ToArray(); }).ToArray();
        }

        Button B(Control p, string t, int x, int y, EventHandler h)
        {
            Button b = new Button { Text = t, Location = new Point(x, y), Size = new Size(100, 28) };
            if (h != null) b.Click += h;
            p.Controls.Add(b);
            return b;
        }

        PictureBox P(Control p, int x, int y)
        {
            PictureBox b = new PictureBox { Location = new Point(x, y), Size = new Size(19, 19), SizeMode = PictureBoxSizeMode.StretchImage };
            p.Controls.Add(b);
            return b;
        }

        ListView V(Control p, string[] cols, int x, int y, ContextMenuStrip menu)
        {
            ListView v = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Location = new Point(x, y), Size = new Size(218, 160), ContextMenuStrip = menu };
            foreach (string c in cols) v.Columns.Add(c, c == "날짜" ? 50 : 110);
            p.Controls.Add(v);
            return v;
        }

        ContextMenuStrip Menu(string t, EventHandler h, string t2 = null, EventHandler h2 = null)
        {
            ContextMenuStrip m = new ContextMenuStrip(components);
            m.Items.Add(t, null, h);
            if (t2 != null) m.Items.Add(t2, null, h2);
            return m;
        }

        void Hover(Label l, EventHandler enter, EventHandler leave, MouseEventHandler up, ContextMenuStrip menu)
        {
            l.MouseEnter += enter; l.MouseLeave += leave; l.MouseUp += (s, e) => { if (e.Button == MouseButtons.Left) up(s, e); };
            l.ContextMenuStrip = menu;
        }
    }
}
