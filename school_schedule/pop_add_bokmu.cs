// 복무 추가 / 수정: one duty record of the school, sent to the web server in the 21-field 'レ' layout that Form1 parses:
// 0 sno, 1 haksno, 2 "a", 3 remark, 4 time "hhコmmコhhコmm", 5 targets joined by ",", 6 days yyyyMMdd joined by ",",
// 7 duty, 11 writer, 16 school year, 17 and 18 the first and last day.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_add_bokmu : Form
    {
        /// <summary>
        /// Left as an editable drop-down, so a duty outside the listed kinds can be typed and is
        /// saved as typed.
        /// </summary>
        ComboBox comboBox_bokmu = new ComboBox();
        ComboBox comboBox_group = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        CheckedListBox checkedListBox_user = new CheckedListBox { Height = 124, CheckOnClick = true };
        DateTimePicker dateTimePicker_st = new DateTimePicker();
        DateTimePicker dateTimePicker_en = new DateTimePicker();
        ComboBox[] comboBox_time = new ComboBox[4];
        TextBox textBox_bigo = new TextBox();

        public pop_add_bokmu()
        {
            comboBox_bokmu.Items.AddRange(new object[] { "출장", "연가", "병가", "공가", "특별휴가", "외출", "조퇴", "지참", "연수" });
            Panel time = new Panel { Height = 24 };
            for (int i = 0; i < 4; i++)
            {
                // hour, minute, hour, minute; an empty pick leaves that end of the time out
                comboBox_time[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(i * 55, 0), Width = 50 };
                comboBox_time[i].Items.Add("");
                // Hours run 0 to 23 in steps of 1, minutes 0 to 50 in steps of 10, each combo
                // after a blank first item.
                for (int k = 0; k < (i % 2 == 0 ? 24 : 60); k += (i % 2 == 0 ? 1 : 10))
                {
                    // Hours have no padding and minutes have two digits, so a loaded time part
                    // selects an item only when it equals one of these texts, e.g. "9" and "00",
                    // not "09" or "0".
                    comboBox_time[i].Items.Add(i % 2 == 0 ? k.ToString() : k.ToString("00"));
                }
                time.Controls.Add(comboBox_time[i]);
            }
            Button button_save = ss_dlg.Lay(this, "복무 추가", "저 장", "취 소", "복무", comboBox_bokmu, "그룹", comboBox_group, "대상자", checkedListBox_user,
                "시작일", dateTimePicker_st, "종료일", dateTimePicker_en, "시간(시:분~시:분)", time, "비고", textBox_bigo);
            // None keeps the dialog open after a missing duty or a failed save; the handler sets
            // OK itself on success.
            button_save.DialogResult = DialogResult.None;
            button_save.Click += button_save_Click;
            // Picking a group only adds checks; targets already checked stay checked.
            comboBox_group.SelectedIndexChanged += comboBox_group_SelectedIndexChanged;
            // The data is read in Load because the Ee_ properties are set after construction and
            // before the dialog is shown.
            Load += pop_add_bokmu_Load;
        }

        public string Ee_writer { get; set; }
        public string Ee_haksno { get; set; }
        public string Ee_hakyundo { get; set; }
        public List<string> Ee_userlist { get; set; }
        public Dictionary<string, string> Ee_group_user { get; set; }
        public string Ee_gijun_yymmdd { get; set; }
        public string Ee_nae { get; set; }   // the record to edit; none to add

        /// <summary>
        /// Expects exactly eight digits; any other text throws.
        /// </summary>
        static DateTime ymd(string s)
        {
            return DateTime.ParseExact(s, "yyyyMMdd", null);
        }

        /// <summary>
        /// A name not in the list, such as a grade or group name from a stored record, is appended
        /// and then checked. With duplicates the first match is checked.
        /// </summary>
        void check_user(string name)
        {
            int i = checkedListBox_user.Items.IndexOf(name);
            if (i == -1)
            {
                i = checkedListBox_user.Items.Add(name);
            }
            checkedListBox_user.SetItemChecked(i, true);
        }

        private void pop_add_bokmu_Load(object sender, EventArgs e)
        {
            comboBox_group.Items.Add("");
            // Ee_group_user, Ee_userlist and Ee_gijun_yymmdd must be set before the dialog loads;
            // a null list or dictionary throws here.
            comboBox_group.Items.AddRange(Ee_group_user.Keys.ToArray());
            foreach (string u in Ee_userlist)
            {
                checkedListBox_user.Items.Add(u.Split('レ').Last());   // a user record ends with the name
            }
            // For an add, both pickers start on the reference day, giving a range of one day.
            dateTimePicker_st.Value = dateTimePicker_en.Value = ymd(Ee_gijun_yymmdd);
            if (Ee_nae == null)
            {
                return;
            }
            Text = "복무 수정";
            string[] w = Ee_nae.Split('レ');
            comboBox_bokmu.Text = w[7];
            textBox_bigo.Text = w[3];
            string[] t = w[4].Split('コ');
            // A time field with fewer than four parts fills only the first combos.
            for (int i = 0; i < 4 && i < t.Length; i++)
            {
                comboBox_time[i].SelectedItem = t[i];
            }
            foreach (string n in w[5].Split(','))
            {
                if (n != "")
                {
                    check_user(n);
                }
            }
            // Only the first and last day are kept. The save fills every day between them, so
            // "20240302,20240305" is saved back as the four days 02 to 05.
            string[] days = w[6].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (days.Length > 0)
            {
                dateTimePicker_st.Value = ymd(days.Min());
                dateTimePicker_en.Value = ymd(days.Max());
            }
        }

        // A group's members (a comma list) are checked as targets.
        private void comboBox_group_SelectedIndexChanged(object sender, EventArgs e)
        {
            string members;
            if (Ee_group_user.TryGetValue(comboBox_group.Text, out members))
            {
                // A trailing comma is dropped and empty names are skipped, e.g. "kim,lee," checks
                // kim and lee.
                foreach (string n in members.TrimEnd(',').Split(','))
                {
                    if (n != "")
                    {
                        check_user(n);
                    }
                }
            }
        }

        private void button_save_Click(object sender, EventArgs e)
        {
            // Only the duty is required; saving with no targets checked gives an empty field 5.
            if (comboBox_bokmu.Text == "")
            {
                ss_dlg.Say(this, "복무를 입력하세요.");
                return;
            }
            List<string> days = new List<string>();
            // The earlier of the two dates is the start whatever picker holds it, and times of day
            // are dropped. Start on the 5th and end on the 3rd give the 3rd to the 5th.
            DateTime st = dateTimePicker_st.Value.Date < dateTimePicker_en.Value.Date ? dateTimePicker_st.Value.Date : dateTimePicker_en.Value.Date;
            DateTime en = dateTimePicker_st.Value.Date < dateTimePicker_en.Value.Date ? dateTimePicker_en.Value.Date : dateTimePicker_st.Value.Date;
            // The loop adds at least one day, so days[0] and the last day below always exist.
            for (DateTime d = st; d <= en; d = d.AddDays(1))
            {
                days.Add(d.ToString("yyyyMMdd"));
            }

            // Fields this dialog does not set are sent as empty texts between separators.
            string[] w = new string[21];
            for (int i = 0; i < w.Length; i++)
            {
                w[i] = "";
            }
            // For an edit, a stored record longer than 21 fields is cut to 21; a shorter one
            // leaves the rest empty.
            if (Ee_nae != null)
            {
                Ee_nae.Split('レ').Take(21).ToArray().CopyTo(w, 0);   // an edit keeps its sno, writer and the rest
            }
            else
            {
                w[11] = Ee_writer;
            }
            w[1] = Ee_haksno;
            w[2] = "a";
            w[3] = textBox_bigo.Text;
            // Blank combos give empty parts; a start time of 9:00 alone gives "9コ00ココ".
            w[4] = string.Join("コ", comboBox_time.Select(c => c.Text));
            // Targets keep the list order, not the order in which they were checked.
            w[5] = string.Join(",", checkedListBox_user.CheckedItems.Cast<string>());
            w[6] = string.Join(",", days);
            w[7] = comboBox_bokmu.Text;
            w[16] = Ee_hakyundo;
            w[17] = days[0];
            w[18] = days[days.Count - 1];

            dravalio.web_hamsu_ss.Form1 web = new dravalio.web_hamsu_ss.Form1(1);
            string ret = Ee_nae == null ? web.ss_insert_bokmu(string.Join("レ", w)) : web.ss_update_bokmu_webdb(string.Join("レ", w));
            web.Dispose();
            // A reply holding "1" counts as saved; a null reply is read as empty and counts as
            // failed.
            if ((ret ?? "").Contains("1"))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                ss_dlg.Say(this, "복무를 저장하지 못했습니다.");
            }
        }
    }
}
