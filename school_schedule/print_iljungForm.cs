// The print choice (of print_month_plane_calender): the month and school year, or a week or a day
// from a date, the kind of plan, and for the weekly plan by category the categories to print.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.school_schedule
{
    public class print_iljungForm : Form
    {
        readonly ComboBox month = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox year = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ComboBox kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        readonly DateTimePicker day = new DateTimePicker { Format = DateTimePickerFormat.Short };
        readonly CheckBox bunryu = new CheckBox { Text = "분류별 주간 계획" };
        readonly CheckedListBox jj = new CheckedListBox { Height = 100, CheckOnClick = true };
        static readonly string[] ppjj = { "", "1a", "1", "2" };

        public print_iljungForm()
        {
            for (int i = 0; i < 12; i++) month.Items.Add((i + 2) % 12 + 1 + "월");
            year.Items.AddRange(new object[] { "지난 학년도", "이번 학년도" });
            kind.Items.AddRange(new object[] { "월중 계획", "주간 달력", "주간 계획", "일일 계획" });
            kind.SelectedIndex = 0;
            ss_dlg.Lay(this, "일정 인쇄", "인 쇄", "취 소", "월", month, "학년도", year, "인쇄할 것", kind, "주/날짜", day, "", bunryu, "분류", jj);
        }

        public string Ee_month { get { return month.Text.TrimEnd('월'); } set { month.SelectedItem = value; } }   // in "3월", out "3"
        public int Ee_hakyundidx { get { return year.SelectedIndex; } set { year.SelectedIndex = value; } }
        public List<string> Ee_jj_list { set { foreach (string s in value) jj.Items.Add(s, true); } }
        public string Ee_ppjj { get { return ppjj[kind.SelectedIndex]; } }
        public string Ee_jjbb { get { return bunryu.Checked ? "1" : ""; } }
        // The days printed: the week (Sunday to Saturday, as the school calendar's weeks) of the chosen date, or that date alone, as yyyyMMdd.
        public List<string> Ee_ymdlist
        {
            get
            {
                DateTime d = day.Value.Date;
                if (Ee_ppjj == "2") return new List<string> { d.ToString("yyyyMMdd") };
                d = d.AddDays(-(int)d.DayOfWeek);
                return Enumerable.Range(0, 7).Select(i => d.AddDays(i).ToString("yyyyMMdd")).ToList();
            }
        }
        public List<string> Ee_mmdd { get { return Ee_ymdlist; } }
        public List<string> Ee_jj_list_checked { get { return jj.CheckedItems.Cast<string>().ToList(); } }
    }
}
