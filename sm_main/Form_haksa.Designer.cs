// The form's layout: creates and wires the controls its code uses; the 420 day cells are laid out by the school year's dates.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace sm_main
{
    partial class Form_haksa
    {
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
            Text = "행사 편성";
            ClientSize = new Size(1180, 660);
            Font = new Font("굴림", 9f);
            StartPosition = FormStartPosition.CenterScreen;
            panel2 = new Panel { Location = new Point(0, 0), Size = new Size(548, 620) };
            panel3 = new Panel { Location = new Point(552, 4), Size = new Size(624, 652) };
            Controls.Add(panel2);
            Controls.Add(panel3);
            panel2.Paint += panel2_Paint;

            // Day cells: day k of the year (from 3.1) is haksa_com(7 + k + 7 per month block passed), as set_haksa_array maps them;
            // each month is a 7 x 5 grid (a sixth week wraps to the first row), three months a row.
            int year = int.Parse(dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"));
            var f = typeof(Form_haksa);
            for (int k = 0; k < 366; k++)
            {
                DateTime d = new DateTime(year, 3, 1).AddDays(k);
                if (k == 365 && d.Month == 3) break;
                int n = 7 + k + 7 * new[] { 61, 122, 153, 214, 245, 306 }.Count(b => k >= b);
                int m = (d.Month + 9) % 12, pos = (int)new DateTime(d.Year, d.Month, 1).DayOfWeek + d.Day - 1;
                global::haksa_com1.haksa_com c = new global::haksa_com1.haksa_com { Location = new Point(11 + 23 * (pos % 7) + 181 * (m % 3), 76 + 21 * (pos / 7 % 5) + 144 * (m / 3)) };
                c.dayclick += haksa_com2_dayclick;
                f.GetField("haksa_com" + n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(this, c);
                panel2.Controls.Add(c);
            }
            label_sunung = L(panel2, "", 10, 12);
            panel_progress = new Panel { Size = new Size(420, 30), Visible = false };
            progressBar1 = new ProgressBar { Location = new Point(0, 4), Size = new Size(200, 20) };
            label_progressbar = L(panel_progress, "", 205, 8);
            panel_progress.Controls.Add(progressBar1);
            panel2.Controls.Add(panel_progress);
            panel_progress.BringToFront();

            // Key dates
            groupBox2 = G("학사 일정", 0, 0, 300, 150);
            string[] kn = { "시업일", "여름방학", "여름방학 끝", "2학기 개학", "겨울방학", "겨울방학 끝", "종업일", "입학식", "졸업식" };
            Label[] kv = new Label[9], kc = new Label[9];
            for (int i = 0; i < 9; i++)
            {
                kc[i] = L(groupBox2, kn[i], 10 + 150 * (i % 2), 22 + 24 * (i / 2));
                kv[i] = L(groupBox2, "", 90 + 150 * (i % 2), 22 + 24 * (i / 2));
            }
            label1_si = kc[0]; label1_sust = kc[1]; label1_sula = kc[2]; label1_two = kc[3]; label1_wist = kc[4]; label1_wila = kc[5]; label1_jong = kc[6]; label1_iphaksik = kc[7]; label1_jolupsik = kc[8];
            label_si = kv[0]; label_sst = kv[1]; label_sla = kv[2]; label_two = kv[3]; label_wst = kv[4]; label_wla = kv[5]; label_jong = kv[6]; label_ipjaksik = kv[7]; label_jolupsik = kv[8];

            // Counts per grade: class days, event days, hours secured less planned
            Label[][] il = Grid(G("수업일수", 310, 0, 310, 105), "1학기", "2학기", "계");
            label_1ilsu = il[0][0]; label_1ilsu2 = il[0][1]; label_1ilsu3 = il[0][2]; label_1ilsu4 = il[0][3]; label_1ilsu5 = il[0][4]; label_1ilsu6 = il[0][5];
            label_2ilsu = il[1][0]; label_2ilsu2 = il[1][1]; label_2ilsu3 = il[1][2]; label_2ilsu4 = il[1][3]; label_2ilsu5 = il[1][4]; label_2ilsu6 = il[1][5];
            label_tilsu = il[2][0]; label_tilsu2 = il[2][1]; label_tilsu3 = il[2][2]; label_tilsu4 = il[2][3]; label_tilsu5 = il[2][4]; label_tilsu6 = il[2][5];
            Label[][] u = Grid(G("전일 행사일수", 310, 108, 310, 105), "1학기", "2학기", "계");
            u1_1 = u[0][0]; u1_2 = u[0][1]; u1_3 = u[0][2]; u1_4 = u[0][3]; u1_5 = u[0][4]; u1_6 = u[0][5];
            u2_1 = u[1][0]; u2_2 = u[1][1]; u2_3 = u[1][2]; u2_4 = u[1][3]; u2_5 = u[1][4]; u2_6 = u[1][5];
            u3_1 = u[2][0]; u3_2 = u[2][1]; u3_3 = u[2][2]; u3_4 = u[2][3]; u3_5 = u[2][4]; u3_6 = u[2][5];
            Label[][] sc = Grid(G("시수 과부족 (확보 - 계획)", 310, 216, 310, 105), "1학기", "2학기", "계");
            label_sc11 = sc[0][0]; label_sc12 = sc[0][1]; label_sc13 = sc[0][2]; label_sc14 = sc[0][3]; label_sc15 = sc[0][4]; label_sc16 = sc[0][5];
            label_sc21 = sc[1][0]; label_sc22 = sc[1][1]; label_sc23 = sc[1][2]; label_sc24 = sc[1][3]; label_sc25 = sc[1][4]; label_sc26 = sc[1][5];
            label_sc31 = sc[2][0]; label_sc32 = sc[2][1]; label_sc33 = sc[2][2]; label_sc34 = sc[2][3]; label_sc35 = sc[2][4]; label_sc36 = sc[2][5];

            // Undo, redo, save
            groupBox4 = G("되돌리기 / 저장", 0, 152, 300, 60);
            pictureBox_undo = new PictureBox { Location = new Point(15, 25), Size = new Size(19, 19), BorderStyle = BorderStyle.FixedSingle };
            pictureBox_redo = new PictureBox { Location = new Point(45, 25), Size = new Size(19, 19), BorderStyle = BorderStyle.FixedSingle };
            toolTip1.SetToolTip(pictureBox_undo, "되돌리기");
            toolTip1.SetToolTip(pictureBox_redo, "다시 하기");
            groupBox4.Controls.Add(pictureBox_undo);
            groupBox4.Controls.Add(pictureBox_redo);
            pictureBox_undo.MouseDown += pictureBox29_MouseDown; pictureBox_undo.MouseEnter += pictureBox29_MouseEnter;
            pictureBox_undo.MouseUp += pictureBox29_MouseUp; pictureBox_undo.MouseLeave += pictureBox29_MouseLeave;
            pictureBox_redo.MouseDown += pictureBox30_MouseDown; pictureBox_redo.MouseEnter += pictureBox30_MouseEnter;
            pictureBox_redo.MouseUp += pictureBox30_MouseUp; pictureBox_redo.MouseLeave += pictureBox30_MouseLeave;
            button4 = B(groupBox4, "저 장", 180, 20, button4_Click);

            button2 = B(panel3, "단축-연장 수업", 0, 222, button2_Click);
            button3 = B(panel3, "요일별 기준시수", 104, 222, button3_Click);
            button_banh = B(panel3, "반별 행사", 208, 222, button_banh_Click);
            button_loadlastyear = B(panel3, "작년 행사 가져오기", 0, 255, button_loadlastyear_Click);
            button1 = B(panel3, "행사 모두 삭제", 104, 255, button1_Click);
            button_hap = B(panel3, "같은 행사 묶기", 208, 255, button_hap_Click);
            button_hap.Visible = false;
            button_cloud = B(panel3, "클라우드", 0, 288, null);
            button_cloud.MouseUp += button_cloud_MouseUp;
            pictureBox_cloud = new PictureBox { Location = new Point(104, 292), Size = new Size(20, 20) };
            panel3.Controls.Add(pictureBox_cloud);

            listView2 = V(new[] { "날짜", "행사", "학년", "교시", "과목" }, new[] { 60, 250, 90, 90, 110 }, 326, 200);
            listView1 = V(new[] { "날짜", "날짜(요일)", "학년", "교시" }, new[] { 60, 160, 120, 120 }, 532, 118);

            // Context menus: events, shortened days, cloud
            contextMenuStrip1 = new ContextMenuStrip(components);
            수정ToolStripMenuItem = M(contextMenuStrip1.Items, "수정", 수정ToolStripMenuItem_Click);
            삭제ToolStripMenuItem = M(contextMenuStrip1.Items, "삭제", 삭제ToolStripMenuItem_Click);
            다른날로복사하기ToolStripMenuItem = M(contextMenuStrip1.Items, "다른 날로 복사하기", 다른날로복사하기ToolStripMenuItem_Click);
            contextMenuStrip1.Items.Add(toolStripSeparator2 = new ToolStripSeparator());
            동학년행사분리하기ToolStripMenuItem = M(contextMenuStrip1.Items, "학년 행사 분리하기", 동학년행사분리하기ToolStripMenuItem_Click);
            다른학년행사분리하기ToolStripMenuItem = M(contextMenuStrip1.Items, "다른 학년 행사 분리하기", null);
            ToolStripMenuItem[] bun = Enumerable.Range(1, 6).Select(i => M(다른학년행사분리하기ToolStripMenuItem.DropDownItems, i + "학년 행사 분리하기", 학년행사분리하기ToolStripMenuItem_Click)).ToArray();
            학년행사분리하기ToolStripMenuItem = bun[0]; 학년행사분리하기ToolStripMenuItem1 = bun[1]; 학년행사분리하기ToolStripMenuItem2 = bun[2];
            학년행사분리하기ToolStripMenuItem3 = bun[3]; 학년행사분리하기ToolStripMenuItem4 = bun[4]; 학년행사분리하기ToolStripMenuItem5 = bun[5];
            listView2.MouseUp += (s, e) =>
            {
                if (listView2.SelectedItems.Count == 0) return;
                set_context_year_menu();
                contextMenuStrip1.Show(listView2, e.Location);
            };
            contextMenuStrip2 = new ContextMenuStrip(components);
            삭제ToolStripMenuItem1 = M(contextMenuStrip2.Items, "삭제", 삭제ToolStripMenuItem1_Click);
            listView1.MouseUp += listView2_MouseUp;

            contextMenuStrip7 = new ContextMenuStrip(components);
            자료올리기학교공유방ToolStripMenuItem = M(contextMenuStrip7.Items, "자료 올리기 (학교 공유방)", 학교공부방에자료올리기ToolStripMenuItem_Click);
            내려받기특별보충계획ToolStripMenuItem = M(contextMenuStrip7.Items, "내려받기 (학교 학사-행사일정)", 공유자료내려받기ToolStripMenuItem_Click);
            contextMenuStrip7.Items.Add(toolStripSeparator1 = new ToolStripSeparator());
            올리기학년공유학사행사일정ToolStripMenuItem = M(contextMenuStrip7.Items, "올리기 (학년 공유 학사-행사일정)", null);
            내려받기학년공유학사행사일정ToolStripMenuItem = M(contextMenuStrip7.Items, "내려받기 (학년 공유 학사-행사일정)", null);
            올리기해당학년행사ToolStripMenuItem = M(contextMenuStrip7.Items, "올리기 - ( 학년 행사 )", 올리기해당학년행사ToolStripMenuItem_Click);
            올리기다른학년행사ToolStripMenuItem = M(contextMenuStrip7.Items, "올리기 - ( 다른 학년 행사 )", null);
            ToolStripMenuItem[] up = Enumerable.Range(1, 6).Select(i => M(올리기다른학년행사ToolStripMenuItem.DropDownItems, i + "학년 행사 올리기", 학년행사올리기ToolStripMenuItem_Click)).ToArray();
            학년행사올리기ToolStripMenuItem = up[0]; 학년행사올리기ToolStripMenuItem1 = up[1]; 학년행사올리기ToolStripMenuItem2 = up[2];
            학년행사올리기ToolStripMenuItem3 = up[3]; 학년행사올리기ToolStripMenuItem4 = up[4]; 학년행사올리기ToolStripMenuItem5 = up[5];

            Load += Form_haksa_Load;
            FormClosing += Form_haksa_FormClosing;
            FormClosed += Form_haksa_FormClosed;
        }

        Label L(Control p, string t, int x, int y)
        {
            Label l = new Label { Text = t, Location = new Point(x, y), AutoSize = true };
            p.Controls.Add(l);
            return l;
        }

        GroupBox G(string t, int x, int y, int w, int h)
        {
            GroupBox g = new GroupBox { Text = t, Location = new Point(x, y), Size = new Size(w, h) };
            panel3.Controls.Add(g);
            return g;
        }

        /// <summary>Rows of six value labels under grade headings 1..6.</summary>
        Label[][] Grid(GroupBox g, params string[] rows)
        {
            for (int j = 0; j < 6; j++) L(g, (j + 1) + "학년", 55 + 42 * j, 18);
            return rows.Select((r, i) => { L(g, r, 8, 38 + 20 * i); return Enumerable.Range(0, 6).Select(j => L(g, "", 60 + 42 * j, 38 + 20 * i)).ToArray(); }).ToArray();
        }

        Button B(Control p, string t, int x, int y, EventHandler h)
        {
            Button b = new Button { Text = t, Location = new Point(x, y), Size = new Size(100, 28) };
            if (h != null) b.Click += h;
            p.Controls.Add(b);
            return b;
        }

        ListView V(string[] cols, int[] w, int y, int h)
        {
            ListView v = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Location = new Point(0, y), Size = new Size(620, h) };
            for (int i = 0; i < cols.Length; i++) v.Columns.Add(cols[i], w[i]);
            panel3.Controls.Add(v);
            return v;
        }

        ToolStripMenuItem M(ToolStripItemCollection items, string t, EventHandler h)
        {
            ToolStripMenuItem m = new ToolStripMenuItem(t);
            if (h != null) m.Click += h;
            items.Add(m);
            return m;
        }
    }
}
