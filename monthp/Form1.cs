// The month plan (월중 계획) of 학교 일정's print, as an HML document through hml_prt's maker: templates prt_db2\sms_month1
// (the month as a calendar, a row a week) and prt_db2\sms_month2 (a row a day with its weekday and remarks); saved under hwp\ and opened.
using System.Collections.Generic;
using dravalio.schoolmaster.school_schedule;

namespace dravalio.schoolmaster.monthp
{
    public class Form1
    {
        // dd, naep and ilsu hold a cell a day of the Sunday-first weeks in weektarr; the days outside the month are "ロ", left blank.
        public void save_monthp_hml(string month, List<string> dd, List<string> naep, List<string> ilsu, List<string> weektarr, string s, string year)
        {
            List<string> rows = new List<string>();
            List<string> fills = new List<string>();
            for (int w = 0; w < weektarr.Count; w++)
            {
                string row = weektarr[w] + "주";
                string fill = "";
                for (int i = w * 7; i < w * 7 + 7; i++)
                {
                    row += "も" + (dd[i] == "ロ" ? "" : dd[i] + "\r\n" + naep[i]);
                    fill += "も" + get_fill(ilsu[i]);
                }
                rows.Add(row);
                fills.Add(fill);
            }
            make("sms_month1", month, year, rows, fills);
        }

        public void save_monthp_se_hml(string month, List<string> dd, List<string> yuil, List<string> naep, List<string> ilsu, string s, string year, List<string> bigop)
        {
            List<string> rows = new List<string>();
            List<string> fills = new List<string>();
            for (int i = 0; i < dd.Count; i++)
            {
                if (dd[i] == "ロ")
                {
                    continue;
                }
                rows.Add(dd[i] + "も" + yuil[i] + "も" + naep[i] + "も" + bigop[i]);
                fills.Add(get_fill(ilsu[i]) + "も" + get_fill(ilsu[i]) + "もも");
            }
            make("sms_month2", month, year, rows, fills);
        }

        // Head "レ0" the month, "20○○" the school year; a cell a value, its fill per cell; two head rows, no tail.
        void make(string pjj, string month, string year, List<string> rows, List<string> fills)
        {
            new hml_prt(1).hml_maker(pjj, rows, new List<string> { month }, null, null, null, null, "월중계획_" + year + "학년도_" + month + "월", null, false, false, true,
                "000", 0, "11111111", 2, new List<int> { 0 }, "", fills, null, null, true, null, 0, 0, null, false, 1, "", "", year, "", "", "8_3", null, null);
        }

        // The day's code (sm_mdm bcolor) as its cell's fill, in the colours of Form_hwp.set_field_backcolor_haksa_s: the templates'
        // BORDERFILL 3 opening day, 4 holiday and vacation, 5 exam, 6 weekend; "" keeps the cell's own.
        string get_fill(string ilsu)
        {
            if (ilsu == "2")
            {
                return "3";
            }
            if (ilsu == "8" || ilsu == "9" || ilsu == "10" || ilsu == "11" || ilsu == "12" || ilsu == "13" || ilsu == "30" || ilsu == "7" || ilsu == "3")
            {
                return "4";
            }
            if (ilsu == "6")
            {
                return "5";
            }
            if (ilsu == "0" || ilsu == "50" || ilsu == "31")
            {
                return "6";
            }
            return "";
        }
    }
}
