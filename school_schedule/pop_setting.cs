// 환경 설정 (the missing settings dialog, from its caller Button_setting_Click and what Form1 reads after it):
// this user's settings (ssj.ini [ssset], 내일정 colour and items, password with its hint), the school's settings on
// the web (categories and groups as load_school_webini parses them, the UDP port), last year's users, the room types and the update.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_setting : Form
    {
        Button button_color, button_hangmok, button_lastuser, button_tb, button_update, button_pass, button_ok, button_cancel;
        CheckBox checkBox_sound, checkBox_sun, checkBox_sat;
        NumericUpDown numeric_opacity;
        TextBox textBox_port, textBox_pass0, textBox_pass1;
        Label label_port;
        DataGridView grid_bunryu, grid_group;

        public pop_setting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Ee_ values are given by the caller before showing. The Ea_ flags and Ee_donejj tell
        /// the caller after close what to reload.
        /// </summary>
        public string Ee_user { get; set; }
        public string Ee_hak_sno { get; set; }
        public string Ee_user_sno { get; set; }
        public string Ee_user_amh { get; set; }
        public string Ee_hakyundo { get; set; }
        public string Ee_user_color { get; set; }
        public string Ee_port { get; set; }
        public bool Ee_portok { get; set; }
        /// <summary>
        /// Set to "tb" when the room-type button closes the dialog, so the caller can tell that OK
        /// apart from a normal save.
        /// </summary>
        public string Ee_donejj { get; private set; } = "";
        public bool Ee_update_direct { get; private set; }
        public bool Ea_changed_haksetting { get; private set; }
        public bool Ea_changed_userbibun { get; private set; }
        public bool Ea_changed_webdb { get; private set; }

        string[] hak = { "", "" };       // the school's categories and groups as loaded
        string[] shown = { "", "" };     // the categories and groups as the grids first show them

        private void pop_setting_Load(object sender, EventArgs e)
        {
            // The colour is stored as an ARGB integer text; text that is not a number throws here.
            if (Ee_user_color != "" && Ee_user_color != null) button_color.BackColor = Color.FromArgb(int.Parse(Ee_user_color));
            checkBox_sound.Checked = IniControl.getIni(".\\ssj.ini", "ssset", "sound") == "1";
            checkBox_sun.Checked = IniControl.getIni(".\\ssj.ini", "ssset", "hide_sunday") == "1";
            checkBox_sat.Checked = IniControl.getIni(".\\ssj.ini", "ssset", "hide_satuday") == "1";
            int op;
            // Clamped to 0–100, and 50 when the value is missing or not a number; "150" gives 100.
            numeric_opacity.Value = int.TryParse(IniControl.getIni(".\\ssj.ini", "ssset", "jj_opacity"), out op) ? Math.Max(0, Math.Min(100, op)) : 50;
            textBox_port.Text = Ee_port;
            label_port.Text = Ee_portok ? "" : "연결 실패";

            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            string[] s = w.ss_select_hak_settings(Ee_hak_sno, Ee_hakyundo).Split('レ');
            w.Dispose();
            // A reply with fewer than three fields leaves both texts empty. The grids then get the
            // default section names and no rows.
            if (s.Length >= 3) hak = new[] { s[0], s[1] };
            // categories: sections "nameコitemムitem" split on も, an item "nameよcolorよvalue"; the first section is the 일정 kinds, the second the 양식 kinds
            var col = (DataGridViewComboBoxColumn)grid_bunryu.Columns[0];
            // "ロ" is read as no categories at all.
            string[] sec = hak[0] == "ロ" ? new string[0] : hak[0].Split('も');
            for (int i = 0; i < 2; i++)
            {
                string[] bb = i < sec.Length ? sec[i].Split('コ') : new string[0];
                // Section i's name becomes combo item i, with a default name when missing, so
                // exactly two sections are always offered.
                col.Items.Add(bb.Length >= 2 && bb[0] != "" ? bb[0] : (i == 0 ? "일정" : "양식"));
                if (bb.Length < 2) continue;
                foreach (string item in bb[1].Split('ム'))
                {
                    string[] dd = item.Split('よ');
                    // Items with fewer than three parts are skipped and are not written back.
                    if (dd.Length < 3) continue;
                    // The third part is kept in the row's Tag, not shown, and written back
                    // unchanged by get_bunryu_nae.
                    int r = grid_bunryu.Rows.Add(col.Items[i], dd[0], dd[1]);
                    grid_bunryu.Rows[r].Tag = dd[2];
                }
            }
            // groups: "groupコname,name" split on ム
            if (hak[1] != "ロ")
            {
                foreach (string item in hak[1].Split('ム'))
                {
                    string[] bb = item.Split('コ');
                    // Parts after the second are dropped, e.g. "aコb,cコd" gives group a with
                    // members "b,c".
                    if (bb.Length >= 2) grid_group.Rows.Add(bb[0], bb[1]);
                }
            }
            foreach (DataGridViewRow r in grid_bunryu.Rows) paint(r);
            // The snapshot is built by the same writers the save uses, so formatting differences
            // in the loaded text do not count as a change; only real edits are sent.
            shown = new[] { get_bunryu_nae(), get_group_nae() };
        }

        /// <summary>
        /// The cell's fore and back colours are both set to the stored colour, so the number is
        /// hidden behind its own colour. Text that is not a number is left unpainted.
        /// </summary>
        void paint(DataGridViewRow r)
        {
            int c;
            if (int.TryParse(Convert.ToString(r.Cells[2].Value), out c)) r.Cells[2].Style.BackColor = r.Cells[2].Style.SelectionBackColor = r.Cells[2].Style.ForeColor = r.Cells[2].Style.SelectionForeColor = Color.FromArgb(c);
        }

        private void grid_bunryu_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the colour column of an existing row opens the picker; headers and the new row
            // are ignored.
            if (e.ColumnIndex != 2 || e.RowIndex < 0 || e.RowIndex == grid_bunryu.NewRowIndex) return;
            using (ColorDialog cd = new ColorDialog())
            {
                if (cd.ShowDialog() != DialogResult.OK) return;
                // Stored as the signed ARGB integer, e.g. pure red gives "-65536".
                grid_bunryu[2, e.RowIndex].Value = cd.Color.ToArgb().ToString();
                paint(grid_bunryu.Rows[e.RowIndex]);
            }
        }

        /// <summary>
        /// One section per combo item, in combo order, written even when empty, e.g.
        /// "일정コ회의よ-65536よx" and "양식コ" joined by 'も'. Rows with a blank name are dropped, and a
        /// blank colour becomes white.
        /// </summary>
        string get_bunryu_nae()
        {
            var col = (DataGridViewComboBoxColumn)grid_bunryu.Columns[0];
            List<string> sec = new List<string>();
            foreach (object name in col.Items)
            {
                List<string> items = new List<string>();
                foreach (DataGridViewRow r in grid_bunryu.Rows)
                {
                    string nn = Convert.ToString(r.Cells[1].Value).Trim();
                    if (r.IsNewRow || nn == "" || !name.Equals(r.Cells[0].Value)) continue;
                    string c = Convert.ToString(r.Cells[2].Value);
                    items.Add(nn + "よ" + (c == "" ? Color.White.ToArgb().ToString() : c) + "よ" + Convert.ToString(r.Tag));
                }
                sec.Add(name + "コ" + string.Join("ム", items));
            }
            return string.Join("も", sec);
        }

        string get_group_nae()
        {
            // Rows with a blank group name are skipped; group and member texts are trimmed as
            // typed.
            return string.Join("ム", grid_group.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow && Convert.ToString(r.Cells[0].Value).Trim() != "")
                .Select(r => Convert.ToString(r.Cells[0].Value).Trim() + "コ" + Convert.ToString(r.Cells[1].Value).Trim()));
        }

        private void button_color_Click(object sender, EventArgs e)
        {
            using (ColorDialog cd = new ColorDialog { Color = button_color.BackColor })
            {
                if (cd.ShowDialog() == DialogResult.OK) button_color.BackColor = cd.Color;
            }
        }

        // 내일정 항목: kept in ssj.ini [ssset] myhangmok, joined by "," (which an item may not hold)
        private void button_hangmok_Click(object sender, EventArgs e)
        {
            string nn = IniControl.getIni(".\\ssj.ini", "ssset", "myhangmok");
            pop_myschedule_hangmok fm = new pop_myschedule_hangmok();
            // "error" or an empty value from the ini file is read as no items.
            fm.Ee_myhangmok = nn == "error" || nn == "" ? new List<string>() : nn.Split(',').ToList();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                IniControl.setIni(".\\ssj.ini", "ssset", "myhangmok", string.Join(",", fm.Ee_myhangmok.Where(a => a != "")));
            }
            fm.Dispose();
        }

        // 작년 사용자 불러오기: the users (name레sno레password레hint) of this and last school year
        private void button_lastuser_Click(object sender, EventArgs e)
        {
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            pop_lastuserloadForm fm = new pop_lastuserloadForm();
            fm.Ee_nn0 = w.ss_select_userlist(Ee_hak_sno, Ee_hakyundo);
            // Ee_hakyundo must be an integer year; the previous year's users are loaded beside
            // this year's.
            fm.Ee_nn1 = w.ss_select_userlist(Ee_hak_sno, (int.Parse(Ee_hakyundo) - 1).ToString());
            w.Dispose();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                // Only an OK from the users dialog marks the web data as changed.
                Ea_changed_webdb = true;
            }
            fm.Dispose();
        }

        private void button_tb_Click(object sender, EventArgs e)
        {
            Ee_donejj = "tb";
            DialogResult = DialogResult.OK;
        }

        private void button_update_Click(object sender, EventArgs e)
        {
            Ee_update_direct = true;
            DialogResult = DialogResult.OK;
        }

        // 비밀번호 변경: the current password must match; the hint is asked for, then name, password and hint go to the web
        private void button_pass_Click(object sender, EventArgs e)
        {
            // The current password is compared untrimmed, while the new one is trimmed before use.
            if (textBox_pass0.Text != Ee_user_amh)
            {
                ss_dlg.Say(this, "현재 비밀번호가 맞지 않습니다.");
                return;
            }
            if (textBox_pass1.Text.Trim() == "")
            {
                ss_dlg.Say(this, "새 비밀번호를 입력하세요.");
                return;
            }
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            string hint = "";
            // The hint comes from field 3 of the row whose field 1 is this user's sno; the last
            // match wins, and it stays empty when none matches.
            foreach (string r in w.ss_select_userlist(Ee_hak_sno, Ee_hakyundo).Split('ヲ'))
            {
                string[] f = r.Split('レ');
                if (f.Length >= 4 && f[1] == Ee_user_sno) hint = f[3];
            }
            pop_input_bihint fm = new pop_input_bihint { Ee_nn = textBox_pass1.Text.Trim(), Ee_nnh = hint };
            if (fm.ShowDialog() == DialogResult.OK)
            {
                // The user's name is sent with the password and hint as returned by the hint
                // dialog, which may have changed either.
                w.ss_update_usertable_usernamebibun(Ee_hakyundo, Ee_hak_sno, Ee_user_sno, Ee_user + "レ" + fm.Ee_nn + "レ" + fm.Ee_nnh);
                Ea_changed_userbibun = true;
                ss_dlg.Say(this, "비밀번호를 바꿨습니다. 다시 로그인하세요.");
                // This closes the settings without running the OK handler, so other changes made
                // in this dialog are not saved.
                DialogResult = DialogResult.OK;
            }
            fm.Dispose();
            w.Dispose();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so its text is included when the grids are read
            // below.
            grid_bunryu.EndEdit();
            grid_group.EndEdit();
            IniControl.setIni(".\\ssj.ini", "ssset", "sound", checkBox_sound.Checked ? "1" : "0");
            IniControl.setIni(".\\ssj.ini", "ssset", "hide_sunday", checkBox_sun.Checked ? "1" : "0");
            IniControl.setIni(".\\ssj.ini", "ssset", "hide_satuday", checkBox_sat.Checked ? "1" : "0");
            IniControl.setIni(".\\ssj.ini", "ssset", "jj_opacity", numeric_opacity.Value.ToString());
            // The button keeps SystemColors.Control until a colour is loaded or picked. Only then
            // is Ee_user_color replaced.
            if (button_color.BackColor != SystemColors.Control) Ee_user_color = button_color.BackColor.ToArgb().ToString();

            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            string bunryu = get_bunryu_nae(), group = get_group_nae(), port = textBox_port.Text.Trim();
            // Each school setting is sent only when it differs from its value at load, and any
            // sent change raises Ea_changed_haksetting.
            if (bunryu != shown[0])
            {
                w.ss_update_bunryu(Ee_hak_sno, Ee_hakyundo, bunryu);
                Ea_changed_haksetting = true;
            }
            if (group != shown[1])
            {
                w.ss_update_group(Ee_hak_sno, Ee_hakyundo, group);
                Ea_changed_haksetting = true;
            }
            if (port != Ee_port)
            {
                w.ss_update_port(Ee_hak_sno, Ee_hakyundo, port);
                Ea_changed_haksetting = true;
            }
            w.Dispose();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each row is placed left to right from x 10, with 8 pixels between controls and labels
        /// moved down 4. A row is as tall as its tallest control plus 8, and OK and cancel sit
        /// below the last row. A new category row starts in the first section, and Escape closes
        /// with Cancel, saving nothing.
        /// </summary>
        private void InitializeComponent()
        {
            button_color = new Button { Text = "", Size = new Size(60, 22), BackColor = SystemColors.Control };
            button_hangmok = new Button { Text = "내일정 항목", Size = new Size(100, 24) };
            checkBox_sound = new CheckBox { Text = "알림 소리", AutoSize = true };
            checkBox_sun = new CheckBox { Text = "달력에서 일요일 숨김", AutoSize = true };
            checkBox_sat = new CheckBox { Text = "달력에서 토요일 숨김", AutoSize = true };
            numeric_opacity = new NumericUpDown { Maximum = 100, Width = 60 };
            textBox_port = new TextBox { Width = 80 };
            label_port = new Label { AutoSize = true, ForeColor = Color.Firebrick };
            grid_bunryu = new DataGridView { Size = new Size(520, 150), AllowUserToResizeRows = false, RowHeadersWidth = 24 };
            grid_bunryu.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "구분", Width = 110, FlatStyle = FlatStyle.Flat });
            grid_bunryu.Columns.Add("c1", "분류");
            grid_bunryu.Columns.Add("c2", "색 (두 번 누르면 고름)");
            grid_bunryu.Columns[1].Width = 170;
            grid_bunryu.Columns[2].Width = 190;
            grid_group = new DataGridView { Size = new Size(520, 110), AllowUserToResizeRows = false, RowHeadersWidth = 24 };
            grid_group.Columns.Add("c0", "그룹");
            grid_group.Columns.Add("c1", "사용자 (쉼표로 나눔)");
            grid_group.Columns[0].Width = 110;
            grid_group.Columns[1].Width = 360;
            textBox_pass0 = new TextBox { Width = 120, UseSystemPasswordChar = true };
            textBox_pass1 = new TextBox { Width = 120, UseSystemPasswordChar = true };
            button_pass = new Button { Text = "비밀번호 변경", Size = new Size(110, 24) };
            button_lastuser = new Button { Text = "작년 사용자 불러오기", Size = new Size(150, 26) };
            button_tb = new Button { Text = "특별실 설정", Size = new Size(100, 26) };
            button_update = new Button { Text = "업데이트", Size = new Size(90, 26) };
            button_ok = new Button { Text = "확 인", Size = new Size(80, 26) };
            button_cancel = new Button { Text = "취 소", Size = new Size(80, 26), DialogResult = DialogResult.Cancel };

            Control[][] rows =
            {
                new Control[] { new Label { Text = "내일정 색", AutoSize = true }, button_color, button_hangmok },
                new Control[] { checkBox_sound, checkBox_sun, checkBox_sat },
                new Control[] { new Label { Text = "창 흐리기(%)", AutoSize = true }, numeric_opacity, new Label { Text = "통신 포트", AutoSize = true }, textBox_port, label_port },
                new Control[] { new Label { Text = "▣ 학교 일정 분류", AutoSize = true } },
                new Control[] { grid_bunryu },
                new Control[] { new Label { Text = "▣ 학교 그룹", AutoSize = true } },
                new Control[] { grid_group },
                new Control[] { new Label { Text = "현재 비밀번호", AutoSize = true }, textBox_pass0, new Label { Text = "새 비밀번호", AutoSize = true }, textBox_pass1, button_pass },
                new Control[] { button_lastuser, button_tb, button_update },
            };
            int y = 10;
            foreach (Control[] row in rows)
            {
                int x = 10, h = 0;
                foreach (Control c in row)
                {
                    Controls.Add(c);
                    c.Location = new Point(x, y + (c is Label ? 4 : 0));
                    x += (c is Label ? c.PreferredSize.Width : c.Width) + 8;
                    h = Math.Max(h, c.Height);
                }
                y += h + 8;
            }
            button_ok.Location = new Point(362, y + 4);
            button_cancel.Location = new Point(450, y + 4);
            Controls.Add(button_ok);
            Controls.Add(button_cancel);
            CancelButton = button_cancel;
            ClientSize = new Size(540, y + 40);
            Text = "환경 설정";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            button_color.Click += button_color_Click;
            button_hangmok.Click += button_hangmok_Click;
            button_lastuser.Click += button_lastuser_Click;
            button_tb.Click += button_tb_Click;
            button_update.Click += button_update_Click;
            button_pass.Click += button_pass_Click;
            button_ok.Click += button_ok_Click;
            grid_bunryu.CellDoubleClick += grid_bunryu_CellDoubleClick;
            grid_bunryu.DefaultValuesNeeded += (s, e) => e.Row.Cells[0].Value = ((DataGridViewComboBoxColumn)grid_bunryu.Columns[0]).Items[0];
            Load += pop_setting_Load;
        }
    }
}
