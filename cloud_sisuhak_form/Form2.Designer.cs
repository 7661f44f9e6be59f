// Form2's layout: the controls its code uses, wired to the handlers their names give, in a plain layout.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public sealed partial class Form2
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new ToolTip(components);
            Text = "클라우드 자료 관리";
            ClientSize = new Size(600, 560);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            tabControl1 = new TabControl { Location = new Point(4, 4), Size = new Size(592, 516) };
            tabPage1 = new TabPage("학교 공유 자료");
            tabPage2 = new TabPage("학년 공유 자료");
            tabPage3 = new TabPage("내 자료");
            tabControl1.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3 });
            button8 = new Button { Text = "닫 기", Location = new Point(516, 526) };
            button8.Click += button8_Click;
            Controls.AddRange(new Control[] { tabControl1, button8 });

            Control at = tabPage1;
            Func<string, int, int, Label> L = (t, x, y) => { Label l = new Label { Text = t, AutoSize = true, Location = new Point(x, y) }; at.Controls.Add(l); return l; };
            Func<string, int, int, CheckBox> C = (t, x, y) => { CheckBox c = new CheckBox { Text = t, AutoSize = true, Location = new Point(x, y), Enabled = false, ForeColor = Color.DimGray }; at.Controls.Add(c); return c; };
            Func<string, int, int, EventHandler, Button> B = (t, x, y, h) => { Button b = new Button { Text = t, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText, Location = new Point(x, y) }; if (h != null) b.Click += h; at.Controls.Add(b); return b; };
            Func<int, int, int, PictureBox> P = (x, y, s) => { PictureBox p = new PictureBox { Location = new Point(x, y), Size = new Size(s, s), SizeMode = PictureBoxSizeMode.Zoom }; at.Controls.Add(p); return p; };
            Func<string, int, int, Label> T = (n, x, y) => { Label l = L(": (없음)", x, y); l.Tag = ""; l.AccessibleName = n; l.ContextMenuStrip = contextMenuStrip1; l.MouseEnter += label_ym1_MouseEnter; l.MouseLeave += label_ym1_MouseLeave; return l; };
            Func<ToolStripMenuItem[], ContextMenuStrip> M = its => { ContextMenuStrip m = new ContextMenuStrip(components); m.Items.AddRange(its); return m; };
            Func<string, EventHandler, ToolStripMenuItem> I = (t, h) => { ToolStripMenuItem i = new ToolStripMenuItem(t); i.Click += h; return i; };
            Func<ListView> V = () => { ListView v = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false }; at.Controls.Add(v); return v; };

            삭제하기ToolStripMenuItem = I("클라우드에서 삭제하기", 삭제하기ToolStripMenuItem_Click);
            contextMenuStrip1 = M(new[] { 삭제하기ToolStripMenuItem });
            내컴퓨터로다운받기ToolStripMenuItem = I("내 컴퓨터로 내려받기", 내컴퓨터로다운받기ToolStripMenuItem_Click);
            삭제ToolStripMenuItem = I("삭제", 삭제ToolStripMenuItem_Click);
            contextMenuStrip2 = M(new[] { 내컴퓨터로다운받기ToolStripMenuItem, 삭제ToolStripMenuItem });
            복원하기ToolStripMenuItem = I("복원하기", 복원하기ToolStripMenuItem_Click);
            삭제하기ToolStripMenuItem1 = I("삭제하기", 삭제하기ToolStripMenuItem1_Click);
            contextMenuStrip3 = M(new[] { 복원하기ToolStripMenuItem, 삭제하기ToolStripMenuItem1 });
            복원하기ToolStripMenuItem1 = I("복원하기", 복원하기ToolStripMenuItem1_Click);
            삭제하기ToolStripMenuItem2 = I("삭제하기", 삭제하기ToolStripMenuItem2_Click);
            contextMenuStrip4 = M(new[] { 복원하기ToolStripMenuItem1, 삭제하기ToolStripMenuItem2 });
            내려ToolStripMenuItem = I("내 자료로 내려받기", 내려ToolStripMenuItem_Click);
            contextMenuStrip5 = M(new[] { 내려ToolStripMenuItem });

            // Tab 1: the school's share (smmd, printh, 0학기-0-창체) down, the administrator's items up.
            pictureBox1 = P(10, 10, 32); pictureBox_webdownh = P(46, 10, 32); pictureBox2 = P(82, 10, 32);
            L("학교 교육과정 담당자가 올린 자료 내려받기", 124, 18);
            checkBox_h1 = C("연간 기준시수", 20, 54); checkBox_h2 = C("학사일정·휴업일·요일별 기준시수", 20, 78);
            checkBox_h3 = C("학교 행사 (내 행사에 더하기)", 20, 102); checkBox_h6 = C("단축 수업일", 20, 126);
            label_hm1 = T("smmd", 300, 56); pictureBox_h1 = P(540, 52, 20);
            checkBox_h4 = C("출력 양식", 20, 154); label_hm4 = T("printh", 300, 156); pictureBox_h2 = P(540, 152, 20);
            checkBox_hc1 = C("창체 진도표 (학교 공유)", 20, 178); label_hm2 = T("0학기-0-창체", 300, 180); pictureBox_h3 = P(540, 176, 20);
            button_h1 = B("내려받기", 20, 210, button_h1_Click);
            button_cloudpreview1 = B("미리보기", 130, 210, button_cloudpreview1_Click);
            pictureBox_webuph = P(10, 270, 32);
            L("학교 공유 클라우드에 올리기 (교육과정 담당자)", 50, 280);
            checkBox_hccyangsic = C("출력 양식", 20, 314); checkBox_hcc1 = C("1학기 창체 진도표", 20, 338); checkBox_hcc2 = C("2학기 창체 진도표", 20, 362);
            foreach (CheckBox c in new[] { checkBox_hccyangsic, checkBox_hcc1, checkBox_hcc2 }) { c.Enabled = true; c.ForeColor = Color.Black; }
            button_h2 = B("올리기", 20, 394, button12_Click);

            // Tab 2: the grade's share (smmd«grade», timetable, suhs, printh) down and up, the progress tables through their editor.
            at = tabPage2;
            pictureBox3 = P(10, 10, 32); pictureBox_webdowny = P(46, 10, 32); pictureBox4 = P(82, 10, 32);
            L("학년 대표가 올린 자료 내려받기", 124, 18);
            checkBox_y1 = C("연간 시수", 20, 50); checkBox_y2 = C("학사일정·휴업일·요일별 기준시수", 20, 72);
            checkBox_y3 = C("학년 행사 (내 행사에 더하기)", 20, 94); checkBox_y4a = C("교과 배정", 20, 116); checkBox_y7 = C("진도표", 20, 138);
            label_ym1 = T("smmd@", 300, 52); pictureBox_y1 = P(540, 48, 20);
            checkBox_y4 = C("시간표", 20, 160); label_ym2 = T("timetable@", 300, 162); pictureBox_y2 = P(540, 158, 20);
            checkBox_y5 = C("수행평가", 20, 182); label_ym3 = T("suhs@", 300, 184); pictureBox_y3 = P(540, 180, 20);
            checkBox_y6 = C("출력 양식", 20, 204); label_ym4 = T("printh@", 300, 206); pictureBox_y4 = P(540, 202, 20);
            button10 = B("모두 선택", 20, 232, button10_Click); button13 = B("선택 해제", 110, 232, button13_Click);
            button_yd1 = B("내려받기", 200, 232, button_yd1_Click); button_cloudpreview2 = B("미리보기", 310, 232, button_cloudpreview2_Click);
            button1 = B("지난 학년 자료", 400, 232, button1_Click);
            listView_y = V(); listView_y.SetBounds(300, 264, 276, 100); listView_y.Visible = false;
            listView_y.Columns.Add("올린 때", 130); listView_y.Columns.Add("이름", 130);
            listView_y.MouseUp += listView_y_MouseUp;
            pictureBox_webupy = P(10, 270, 32);
            L("학년 공유 클라우드에 올리기", 50, 280);
            checkBox_yc1 = C("학년 교육과정 (학사일정·시수·시간표·진도표)", 20, 306); checkBox_yc2 = C("시간표", 20, 328);
            checkBox_yc3 = C("수행평가", 20, 350); checkBox_yc4 = C("출력 양식", 20, 372);
            foreach (CheckBox c in new[] { checkBox_yc1, checkBox_yc2, checkBox_yc3, checkBox_yc4 }) { c.Enabled = true; c.ForeColor = Color.Black; }
            button15 = B("모두 선택", 20, 398, button15_Click); button14 = B("선택 해제", 110, 398, button14_Click);
            button_yu1 = B("올리기", 200, 398, button_yu1_Click);
            button_yu1.MouseEnter += button_yu1_MouseEnter; button_yu1.MouseLeave += button_yu1_MouseLeave;
            L("진도표·주제통합", 20, 440);
            button_yu2 = B("진도표 올리기", 120, 434, button_yu2_Click); button_yd2 = B("진도표 내려받기", 230, 434, button_yd2_Click);
            button_yu3 = B("주제통합 올리기", 350, 434, button_yu3_Click); button_yd3 = B("주제통합 내려받기", 460, 434, button_yd3_Click);
            button_yd3.MouseEnter += button_yd3_MouseEnter; button_yd3.MouseLeave += button_yd3_MouseLeave;

            // Tab 3: my data in the cloud, and my backups on this computer.
            at = tabPage3;
            pictureBox8 = P(10, 10, 32);
            label2 = L("<내 자료 - 클라우드 자료>", 50, 18);
            L("클라우드에 저장한 때:", 20, 54); label_m1a = L("(없음)", 160, 54); label_m1a.ForeColor = Color.DimGray;
            button_mu1 = B("클라우드에 올리기", 20, 78, button_mu1_Click); button_md1 = B("클라우드에서 내려받기", 180, 78, button_md1_Click);
            listView1 = V(); listView1.SetBounds(20, 112, 556, 60);
            listView1.Columns.Add("저장한 때", 200); listView1.Columns.Add("이름", 200);
            listView1.MouseUp += listView1_MouseUp;
            label5 = L("★ 작업한 자료를 클라우드에 저장하고 다른 컴퓨터에서 내려받을 수 있습니다.", 20, 178);
            label6 = L("☞ 목록의 지난 자료는 오른쪽 단추로 골라 내려받을 수 있습니다.", 20, 194);
            label19 = L("<주의!> 성적 관련 자료는 클라우드에 저장되지 않습니다.", 20, 210);
            label20 = L("☞ 성적 관련 자료는 파일로 저장하셔야 합니다.", 20, 226);
            pictureBox7 = P(10, 256, 32);
            L("<내 컴퓨터에 백업한 자료>", 50, 264);
            button_mycombackup = B("지금 백업하기", 20, 292, button_mycombackup_Click);
            L("백업 파일 최대 수:", 200, 298);
            comboBox_backupmax = new ComboBox { Location = new Point(320, 294), Width = 60 };
            comboBox_backupmax.Items.AddRange(new object[] { "30", "100", "365" });
            comboBox_backupmax.Validating += comboBox_backupmax_Validating;
            at.Controls.Add(comboBox_backupmax);
            listView3 = V(); listView3.SetBounds(20, 324, 556, 76);
            listView3.Columns.Add("파일", 240); listView3.Columns.Add("백업한 때", 300);
            listView3.MouseUp += listView3_MouseUp;
            L("자동 백업:", 20, 406);
            listView2 = V(); listView2.SetBounds(20, 424, 556, 60);
            listView2.Columns.Add("파일", 240); listView2.Columns.Add("백업한 때", 300);
            listView2.MouseUp += listView2_MouseUp;

            Load += Form2_Load;
            FormClosing += Form2_FormClosing;
            FormClosed += Form2_FormClosed;
        }
    }
}
