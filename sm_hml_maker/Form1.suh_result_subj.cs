/*
 * Builds one combined document of results for several subjects. For each subject, a helper pulls
 * body rows, header placeholder pairs and an entry list through g_siilsu_get.Form1, and subjects
 * with no entries are dropped. The two database connections are opened once, shared by every
 * per-subject call, and closed before the document maker runs. The tables, per-subject column
 * widths and an INI-chosen alignment pair then go positionally to hml_maker_suhr, so table1,
 * table2, column_widths and tablehead1_add must stay index-aligned per subject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Security.Cryptography;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1
    {

        public void hml_suh_result_subj_hap(List<string> subj,string hakgi,string savefilename)
        {
            string doc_type = "suhr";
            // An empty name falls back to a fixed default file name.
            if (savefilename == "")
            {
                savefilename = "수행평가결과(과목별)";
            }

            List<List<string>> table1 = new List<List<string>>();
            List<List<string>> table2 = new List<List<string>>();
            List<List<string>> table3 = new List<List<string>>();
            List<List<string>> replace = new List<List<string>>();

            string subj_gubun = "010";

            List<int> column_widths = new List<int>();
            List<int> tablehead1_add = new List<int>();

            OleDbConnection Conn_suhs = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suhs.Open();
            OleDbConnection Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();

            for (int i = 0; i < subj.Count; i++)
            {
                List<string> dbnae;
                List<string> replace_tablehead1;
                List<string> suh_list;
                hml_suh_result_subj(subj[i], hakgi, "", Conn_suhs, Conn_ban, out dbnae, out replace_tablehead1, out suh_list);
                // Only subjects with a non-empty suh_list add to the four lists, which keeps them
                // the same length; for example, three subjects where the second has no entries
                // give two items in each.
                if (suh_list.Count > 0)
                {
                    int col_width = suh_list.Count;
                    // The width is the entry count capped at 12, so 15 entries give 12 and 5 give
                    // 5.
                    if (col_width > 12) { col_width = 12; }
                    table1.Add(dbnae);
                    string suh_all = get_suh_hist_all(suh_list);
                    // The numbered entry text becomes one extra header item after the placeholder
                    // pairs built by the helper.
                    replace_tablehead1.Add("レヲ" + suh_all);
                    table2.Add(replace_tablehead1);
                    column_widths.Add(col_width);
                    tablehead1_add.Add(0);
                }
            }

            Conn_suhs.Close();
            Conn_ban.Close();

            List<string> replace_otherdatas;
            replace_otherdatas = new List<string>();
            // If either the printmal or the susul flag in suh.ini is "1", a different alignment
            // pair is passed; otherwise the pair has two empty sides.
            if ((inicls.IniControl.getIni(".\\suh.ini", "suhang", "printmal") == "1") || (inicls.IniControl.getIni(".\\suh.ini", "suhang", "susul") == "1"))
            {
                replace_otherdatas.Add("のCenterヲJustify");
            }
            else
            {
                replace_otherdatas.Add("のヲ");
            }


            List<string> replace_cover;
            replace_cover = new List<string>();

            int basic_area = 0;

            hml_maker_suhr(doc_type, table1, null, null, replace, table2, table3, savefilename, null, false, false, true, subj_gubun, 0, "11111111", 4, tablehead1_add, "", null, null, replace_otherdatas, false, null, 0, basic_area, null, false, 1, "", "", "", "", "", "", null, null, null, 0, true, replace_cover, column_widths);
        }
        
        private void hml_suh_result_subj(string subj, string hakgi, string savefilename, OleDbConnection Conn_suhs, OleDbConnection Conn_ban, out List<string> dbnae, out List<string> replace_tablehead1, out List<string> suh_list)
        {
            /* 본문dbnae, 문서설정replace_tablehead1, 학생정보suh_list 추출*/
            dbnae = new List<string>();
            replace_tablehead1 = new List<string>();
            // The wait cursor covers the database work and is reset at the end of the method.
            Cursor.Current = Cursors.WaitCursor;
            string ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");

            g_siilsu_get.Form1 dsu = new g_siilsu_get.Form1(1);

            suh_list = new List<string>();
            List<string> query3 = dsu.suh_result_subj(subj, hakgi, out suh_list, Conn_suhs, Conn_ban);

            dsu.Dispose();

            dbnae = new List<string>();   //table1 본문

            foreach (string s1 in query3) //본문
            {
                dbnae.Add(s1);
            }

            List<string> replace_tablehead1b;
            replace_tablehead1 = new List<string>();
            replace_tablehead1b = new List<string>();

            // solms[0] is always read, but [1] and [2] are read only when ayear is "0", so a
            // subject with fewer than three parts fails only in that branch.
            string[] solms = subj.Split('_');

            replace_tablehead1.Add("○○ 수행평가");
            replace_tablehead1b.Add(solms[0] + "과 수행평가 성취도 결과");

            replace_tablehead1.Add("○학기");
            replace_tablehead1b.Add(hakgi + "학기");

            // With ayear "0", grade and class come from the subject string; otherwise they come
            // from the login values ayear and aban in usd.ini.
            if (ayear == "0")
            {
                replace_tablehead1.Add("○학년");
                replace_tablehead1b.Add(solms[1] + "학년");

                replace_tablehead1.Add("○반");
                replace_tablehead1b.Add(solms[2] + "반");
            }
            else
            {
                replace_tablehead1.Add("○학년");
                replace_tablehead1b.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");

                replace_tablehead1.Add("○반");
                replace_tablehead1b.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }
            replace_tablehead1.Add("○-○-○");
            replace_tablehead1b.Add(get_suhdan());
            // The two lists are filled in lockstep, so pairing by index joins each placeholder
            // with its value through "ヲ", in place in replace_tablehead1.
            for (int i = 0; i < replace_tablehead1.Count; i++)
            {
                string m = replace_tablehead1[i] + "ヲ" + replace_tablehead1b[i];
                replace_tablehead1[i] = m;
            }
            Cursor.Current = Cursors.Default;
        }
        
        /// <summary>
        /// Joins entries into numbered lines; ["AもBもC", "DもEもF"] gives "1-《A》B(C)", a newline, then
        /// "2-《D》E(F)".
        /// </summary>
        private string get_suh_hist_all(List<string> suh_list)
        {
            string allstr = "";
            int a = 1;
            foreach (string all in suh_list)
            {
                // Each entry must hold at least three 'も'-separated parts, or indexing alls[2]
                // throws.
                string[] alls = all.Split('も');
                allstr = allstr + a.ToString() + "-《" + alls[0] + "》" + alls[1] + "(" + alls[2] + ")" + Environment.NewLine;
                a = a + 1;
            }
            // Trimming '\n' and then '\r' removes only the final line break, so inner line breaks
            // stay and an empty list returns "".
            allstr = allstr.TrimEnd('\n').TrimEnd('\r');
            return allstr;
        }
    }
}
