// iCalendar 저장: the school's events of a period (web do_ss_select_all_ical), all or those that concern the user,
// handed back one a day as Form1's make_ical_file writes them: "day beforeレdayレtitleレcontent" (days yyyyMMdd).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class pop_ical_maker : Form
    {
        DateTimePicker dateTimePicker_st = new DateTimePicker();
        DateTimePicker dateTimePicker_en = new DateTimePicker();
        ComboBox comboBox_dae = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        CheckBox checkBox_jongil = new CheckBox { Text = "종일 일정으로", Checked = true };

        public pop_ical_maker()
        {
            comboBox_dae.Items.AddRange(new object[] { "관련 일정", "모든 일정" });
            comboBox_dae.SelectedIndex = 0;
            dateTimePicker_en.Value = DateTime.Today.AddMonths(1);
            Button button_ok = ss_dlg.Lay(this, "iCalendar 저장", "만들기", "취 소", "시작일", dateTimePicker_st, "종료일", dateTimePicker_en, "일정", comboBox_dae, "", checkBox_jongil);
            button_ok.Click += button_ok_Click;
        }

        public string Ee_haksno { get; set; }
        public Dictionary<string, string> Ee_group_user { get; set; }
        public string Ee_name { get; set; }
        public string Aa_hakyun { get; set; }   // "3학년", "전담"
        public string Ee_jj { get; private set; } = "0";   // "0": all-day events
        public List<string> Ee_nae { get; } = new List<string>();

        // As Form1 tells an event that concerns the user: for all, written by or in charge of the user, or aimed at
        // the user, the user's grade, all grades or teachers, or a group the user is in.
        bool ismy(string writer, string dd, string damdangja)
        {
            if (dd == "" || writer == Ee_name || damdangja.Contains(Ee_name))
            {
                return true;
            }
            bool damim = Aa_hakyun.Length == 3 && Aa_hakyun.EndsWith("학년");
            foreach (string a in dd.Split(','))
            {
                string members;
                if (a != "" && (a == Ee_name || a == Aa_hakyun || (a == "전학년" && damim) || (a == "전교사" && (damim || Aa_hakyun == "전담"))
                    || (Ee_group_user.TryGetValue(a, out members) && members.TrimEnd(',').Split(',').Contains(Ee_name))))
                {
                    return true;
                }
            }
            return false;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            string st = dateTimePicker_st.Value.ToString("yyyyMMdd");
            string en = dateTimePicker_en.Value.ToString("yyyyMMdd");
            Ee_jj = checkBox_jongil.Checked ? "0" : "1";

            dravalio.web_hamsu_ss.Form1 web = new dravalio.web_hamsu_ss.Form1(1);
            string[] results = web.ss_select_all_ical(st, en, Ee_haksno, Ee_name).Split('ヲ');
            web.Dispose();
            foreach (string result in results)
            {
                string[] yy = result.Split('レ');
                // events only (a reply has the event's sno in field 14): 3 title, 4 content, 5 targets, 6 days, 11 writer, 13 in charge
                if (yy.Length < 21 || yy[14] != "" || (comboBox_dae.SelectedIndex == 0 && !ismy(yy[11], yy[5], yy[13])))
                {
                    continue;
                }
                foreach (string day in yy[6].Split(','))
                {
                    if (day != "" && string.CompareOrdinal(day, st) >= 0 && string.CompareOrdinal(day, en) <= 0)
                    {
                        string before = DateTime.ParseExact(day, "yyyyMMdd", null).AddDays(-1).ToString("yyyyMMdd");
                        Ee_nae.Add(before + "レ" + day + "レ" + yy[3].Replace("\r", "").Replace("\n", "\\n") + "レ" + yy[4].Replace("\r", "").Replace("\n", "\\n"));
                    }
                }
            }
        }
    }
}
