// The add/edit/copy event dialog of Form1 (add_gong_iljung, edit_iljung,
// copy_iljung); the record Form1 parses and web_hamsu_ss posts (fields split on レ, 21 of them):
// 0 sno, 1 school, 2 "0" shared (peers are told) / "1" 내일정, 3 title, 4 content, 5 targets, 6 days
// (each yyyyMMdd, comma-joined, as the day list matches them), 7 category, 8 colours, 9 reply deadline, 10, 11 writer, 12 files,
// 13 assignees, 14 parent of a reply, 15 time written, 16 school year, 17 first day, 18 last day, 19 done by
// the school, 20. A 취합 (collection) item keeps its template on the server as c<year>/<school>_<sno>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_add_injung : Form
    {
        /// <summary>
        /// Stays "" until cchh_hwp_load returns OK. button_ok_Click refuses a new or copied 취합 item
        /// while this is empty, and uploads only when it is set.
        /// </summary>
        private string hwp_file = "";   // the template cchh_hwp_load gave, and its cells' texts
        private string hwp_nae = "";

        /// <summary>
        /// Builds the controls. Every handler below depends on them.
        /// </summary>
        public Form_add_injung()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skips InitializeComponent, so every control stays null. down_suhap_file touches no
        /// control and still works on such an instance.
        /// </summary>
        public Form_add_injung(int anyok)
        {
        }

        public string Ee_writer { get; set; }
        public string Ee_haksno { get; set; }
        public string Ee_hakyundo { get; set; }
        public List<string> Ee_userlist { get; set; } = new List<string>();
        public Dictionary<string, string> Ee_group_user { get; set; } = new Dictionary<string, string>();
        public List<string> Ee_bunryu_list { get; set; } = new List<string>();
        public DateTime Ee_dt_maxdate { get; set; } = DateTimePicker.MaximumDateTime;
        public DateTime Ee_dt_mindate { get; set; } = DateTimePicker.MinimumDateTime;
        public string Ee_gijun_yymmdd { get; set; } = "";
        public string Ee_nae { get; set; } = "";   // the record to edit or copy; "" adds
        /// <summary>
        /// Has effect only when Ee_nae is set; it makes the save insert a new record built from the
        /// old one instead of updating it.
        /// </summary>
        public bool Ee_copy { get; set; }
        public string Ee_jj { get; private set; } = "";   // field 2 of the record saved

        /// <summary>
        /// Decides between update and insert, and whether the number, writer, files, parent, time
        /// written, school year and done-flag carry over from the old record.
        /// </summary>
        private bool is_edit { get { return Ee_nae != "" && !Ee_copy; } }

        /// <summary>
        /// Pads to 21 fields so that every index up to 20 can be read. An empty Ee_nae gives one
        /// empty field, padded to 21 empties.
        /// </summary>
        private string[] old_nae()
        {
            List<string> ff = new List<string>(Ee_nae.Split('レ'));
            while (ff.Count < 21) ff.Add("");
            return ff.ToArray();
        }

        private void Form_add_injung_Load(object sender, EventArgs e)
        {
            Text = Ee_nae == "" ? "일정 추가" : Ee_copy ? "일정 복사" : "일정 수정";
            comboBox_bunryu.Items.AddRange(Ee_bunryu_list.ToArray());
            checkedListBox_daesang.Items.AddRange(new object[] { "전교사", "전학년", "1학년", "2학년", "3학년", "4학년", "5학년", "6학년", "전담" });
            // Group names follow the fixed targets, and the users follow the groups, so a saved
            // target name is found by text and not by position.
            checkedListBox_daesang.Items.AddRange(Ee_group_user.Keys.ToArray());
            foreach (string u in Ee_userlist)
            {
                // Only the last レ-separated part of each user entry is listed and saved; for
                // example, "xレyレz" shows as "z".
                string name = u.Split('レ').Last();
                checkedListBox_daesang.Items.Add(name);
                checkedListBox_damdang.Items.Add(name);
            }
            // Ranges are set before any Value. DateTimePicker throws on a Value outside them,
            // which is why get_day clamps into the same range.
            dateTimePicker1.MinDate = dateTimePicker2.MinDate = dateTimePicker_reply.MinDate = Ee_dt_mindate;
            dateTimePicker1.MaxDate = dateTimePicker2.MaxDate = dateTimePicker_reply.MaxDate = Ee_dt_maxdate;
            DateTime gijun = get_day(Ee_gijun_yymmdd, DateTime.Today);
            if (Ee_nae == "")
            {
                dateTimePicker1.Value = dateTimePicker2.Value = dateTimePicker_reply.Value = gijun;
                // A new item starts with no reply deadline, so field 9 is saved empty unless the
                // box is ticked.
                dateTimePicker_reply.Checked = false;
                return;
            }
            string[] ff = old_nae();
            comboBox_bunryu.Text = ff[7];
            textBox_title.Text = ff[3];
            textBox_nae.Text = ff[4];
            check_items(checkedListBox_daesang, ff[5]);
            check_items(checkedListBox_damdang, ff[13]);
            // Each missing or unreadable date falls back in a chain: the first day to the base
            // day, the last day to the first day, and the deadline to the last day.
            dateTimePicker1.Value = get_day(ff[17], gijun);
            dateTimePicker2.Value = get_day(ff[18], dateTimePicker1.Value);
            dateTimePicker_reply.Value = get_day(ff[9], dateTimePicker2.Value);
            dateTimePicker_reply.Checked = ff[9] != "";
        }

        /// <summary>
        /// Parses yyyyMMdd and uses other when the string is empty or malformed. The result is then
        /// clamped to the min/max dates so the pickers accept it.
        /// </summary>
        private DateTime get_day(string ymd, DateTime other)
        {
            DateTime dd;
            if (!DateTime.TryParseExact(ymd, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dd)) dd = other;
            if (dd < Ee_dt_mindate) return Ee_dt_mindate;
            if (dd > Ee_dt_maxdate) return Ee_dt_maxdate;
            return dd;
        }

        /// <summary>
        /// Splits a comma list and skips blank parts. A name not already listed is appended and
        /// checked, so saved targets are kept through an edit.
        /// </summary>
        private void check_items(CheckedListBox list, string nn)
        {
            foreach (string a in nn.Split(','))
            {
                if (a.Trim() == "") continue;
                int idx = list.Items.IndexOf(a.Trim());
                if (idx == -1) idx = list.Items.Add(a.Trim());
                list.SetItemChecked(idx, true);
            }
        }

        private void comboBox_bunryu_TextChanged(object sender, EventArgs e)
        {
            // Needs an exact match; any other text, including "취합 " with a trailing space,
            // disables the template button.
            button_cchh.Enabled = comboBox_bunryu.Text == "취합";
        }

        // 취합 양식: the template is picked (or, for an item that has one, the kept one is opened) in cchh_hwp_load.
        private void button_cchh_Click(object sender, EventArgs e)
        {
            cchh_hwp_load hl = new cchh_hwp_load();
            // The first time this is opened for an existing 취합 record, the kept template is
            // fetched from the server. Afterwards the file picked in this dialog is passed back
            // in.
            if (Ee_nae != "" && hwp_file == "")
            {
                string[] ff = old_nae();
                if (ff[7] == "취합") hl.Ee_nn = down_suhap_file(ff[16], ff[1], ff[0]);
                hl.Ee_editmode = is_edit;
            }
            else hl.Ee_nn = hwp_file;
            if (hl.ShowDialog() == DialogResult.OK)
            {
                hwp_file = hl.Ee_nn;
                hwp_nae = hl.Ee_nae;
                button_cchh.Text = "취합 양식 (올림)";
            }
            hl.Dispose();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            if (textBox_title.Text.Trim() == "")
            {
                ss_dlg.Say(this, "제목을 입력하세요.");
                return;
            }
            string bunryu = comboBox_bunryu.Text.Trim();
            // An edit may keep the template already on the server, but an add or copy must supply
            // one.
            if (bunryu == "취합" && !is_edit && hwp_file == "")
            {
                ss_dlg.Say(this, "취합할 hwp 양식을 올리세요.");
                return;
            }
            string[] ff = old_nae();
            DateTime d1 = dateTimePicker1.Value.Date, d2 = dateTimePicker2.Value.Date;
            // Swaps the two dates so that d1 ≤ d2 whichever picker the user moved.
            if (d2 < d1) { DateTime d3 = d1; d1 = d2; d2 = d3; }
            string ymd1 = d1.ToString("yyyyMMdd"), ymd2 = d2.ToString("yyyyMMdd");

            string[] rr = new string[21];
            // An insert sends an empty number; the number comes back from ss_insert_iljung_webdb.
            rr[0] = is_edit ? ff[0] : "";
            rr[1] = Ee_haksno;
            rr[2] = bunryu == "내일정" ? "1" : "0";
            rr[3] = textBox_title.Text.Trim();
            rr[4] = textBox_nae.Text;
            rr[5] = string.Join(",", checkedListBox_daesang.CheckedItems.Cast<string>());
            // Lists every day from d1 to d2 inclusive; for example, d2 three days after d1 gives
            // four yyyyMMdd entries.
            rr[6] = string.Join(",", Enumerable.Range(0, (d2 - d1).Days + 1).Select(i => d1.AddDays(i).ToString("yyyyMMdd")));
            rr[7] = bunryu;
            rr[8] = ff[8];
            rr[9] = dateTimePicker_reply.Checked ? dateTimePicker_reply.Value.ToString("yyyyMMdd") : "";
            // A new record gets "0" here and in field 20, while an edit or a copy keeps the old
            // values.
            rr[10] = Ee_nae == "" ? "0" : ff[10];
            rr[11] = is_edit ? ff[11] : Ee_writer;
            rr[12] = is_edit ? ff[12] : "";   // a copy does not share the original's files, which its delete removes
            rr[13] = string.Join(",", checkedListBox_damdang.CheckedItems.Cast<string>());
            rr[14] = is_edit ? ff[14] : "";
            rr[15] = is_edit ? ff[15] : "";
            rr[16] = is_edit ? ff[16] : Ee_hakyundo;
            rr[17] = ymd1;
            rr[18] = ymd2;
            rr[19] = is_edit ? ff[19] : "0";
            rr[20] = Ee_nae == "" ? "0" : ff[20];
            string nae = string.Join("レ", rr);

            dravalio.web_hamsu_ss.Form1 wf1 = new dravalio.web_hamsu_ss.Form1(1);
            string sno = rr[0];
            int num;
            // An update succeeds only on "1". An insert succeeds only when the reply parses as an
            // integer, and that reply becomes sno for the file name.
            bool ok = is_edit ? wf1.ss_update_iljung_webdb(nae) == "1" : int.TryParse(sno = wf1.ss_insert_iljung_webdb(nae), out num);
            // The template goes up as c<school year>/<school>_<sno>, its cells' texts as the collection's first row.
            if (ok && bunryu == "취합" && hwp_file != "")
            {
                ok = wf1.ss_up_file("c" + rr[16], rr[1] + "_" + sno, hwp_file);
                cchh_replyForm cf = new cchh_replyForm(1);
                // An edit updates the existing collection row, while an add or copy inserts one
                // under the new sno.
                if (ok) ok = is_edit ? cf.update_suhap_db2(rr[1], sno, hwp_nae) : cf.insert_suhap_db2(sno, rr[1], rr[16], hwp_nae, rr[3], rr[11], "1");
                cf.Dispose();
            }
            wf1.Dispose();
            // button_ok carries DialogResult.None, so on failure the dialog stays open with the
            // user's input intact.
            if (!ok)
            {
                ss_dlg.Say(this, "일정을 저장하지 못했습니다.");
                return;
            }
            // Set only after a successful save, so callers read it only on OK.
            Ee_jj = rr[2];
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The template of collection dbsno, downloaded from the server into temp_ss; "" when it has none.
        /// </summary>
        public string down_suhap_file(string yundo, string haksno, string dbsno)
        {
            // The server path is c<yundo>/<school>_<sno>, and the file is downloaded into temp_ss\
            // under that same name.
            string name = haksno + "_" + dbsno;
            dravalio.web_hamsu_ss.Form1 wf1 = new dravalio.web_hamsu_ss.Form1(1);
            bool ok = wf1.ss_down_file("c" + yundo + "/" + name, "temp_ss\\", name);
            wf1.Dispose();
            return ok ? "temp_ss\\" + name : "";
        }
    }
}
