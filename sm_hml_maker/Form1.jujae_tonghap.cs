/*
 * Builds the data for HML documents and hands it to hml_maker. The documents are 주제통합 plans (one
 * table for a whole hakgi, or one table per 대주제 project), 단축연장수업 plans and 진도표 previews. Each
 * public method reads rows from gg calls, a caller list or Jet .mdb files. It joins each row's
 * fields with 'も' and pairs template placeholders with their replacements as "placeholder ヲ value"
 * strings. These go into parallel lists of lists, one inner list per table, with a column-format
 * list colmill_ttu chosen by the jj or subj code. The 주제통합 builders share the daejujae_gubun_giho
 * field through get_sojujae_gubun_giho, and hml_jujae_tonghap clears it first. They also share the
 * smm.ini "jutong" flags that drive f_wchasi and get_bigonae.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.OleDb;


namespace dravalio.schoolmaster.sm_hml_maker
{
    /// <summary>
    /// Form1 에 대한 요약 설명입니다.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        //주제통합계획
        public void hml_jujae_tonghap(string hakgi, string jj, string savefilename)
        {
            // An empty name gets a default built from hakgi, where "0" selects the 연간 title and
            // any other value is put before "학기".
            if (savefilename == "")
            {
                if (hakgi == "0") savefilename = "주제통합지도계획_연간";
                else savefilename = "주제통합지도계획_" + hakgi + "학기";
            }

            // The template name is "jujaetong" plus jj, so jj "a1" selects "jujaetonga1".
            string type1 = "jujaetong" + jj;
            // Each outer list holds one inner list per table passed to hml_maker. Only one table
            // is built here, so each gets at most one entry, and weel and days stay empty.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> yearr = new List<List<string>>();
            List<List<string>> giho = new List<List<string>>();
            List<List<string>> gubun = new List<List<string>>();
            List<List<string>> weel = new List<List<string>>();
            List<List<string>> days = new List<List<string>>();

            // replace_tablehead and replace_tablehead1 are kept the same length by always adding
            // to both together. They are paired by index at the end into "placeholder ヲ value"
            // strings in g_dbnae.
            List<string> g_dbnae = new List<string>();
            List<string> replace_tablehead = new List<string>();
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            // Filled two at a time, a 구분 marker and an empty string, so the step-by-2 loop near
            // the end always has an i + 1 element.
            List<string> replace_tablegubun = new List<string>();
            List<int> column_width = new List<int>();
            List<int> row_height_percent = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            dravalio.schoolmaster.g_siilsu_get.Form1 gg = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            List<string> colmill_ttu = new List<string>();
            // The "jutong" value is read as a flag string. Character [1] picks the 비고 column
            // source in get_bigonae, and character [2] turns the 차시 suffix from f_wchasi on or
            // off.
            string hyearban = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "jutong");
            // Anything shorter than four characters is replaced by "0010" and written back. This
            // keeps the [1] and [2] lookups in range, and with the default the 비고 column uses
            // field 15 and the 차시 suffix is shown.
            if (hyearban.Length < 4) { inicls.IniControl.setIni(".\\smm.ini", "subjindo", "jutong", "0010"); hyearban = "0010"; }

            //step1. 주제통합 계획 table 만들기
            List<string> asBig = new List<string>();
            // Clears the shared 대주제 list so markers from get_sojujae_gubun_giho number from 0 in
            // each new document.
            this.daejujae_gubun_giho.Clear();
            int total_time = 0;
            Dictionary<string, int> gwa_sihu = new Dictionary<string, int>();
            // gwa_sihu and total_time are filled by this call and are used later for the 합계 line.
            // Its rows are 'も'-separated strings that the branches below split and index by
            // position.
            List<string> jujaetongsihu = gg.jujaetong_nae(hakgi, jj, out gwa_sihu, out total_time, "");



            // Each jj code gives its own column order and colmill_ttu entries. A jj matching no
            // branch leaves asBig and colmill_ttu empty, but hml_maker is still called.
            if (jj == "1")
            {
                column_width.Add(0);
                column_width.Add(1);
                column_width.Add(2);
                colmill_ttu.Add("5_7_2");
                colmill_ttu.Add("7_3_2");
                colmill_ttu.Add("8_3_2");
                foreach (string jj_nae in jujaetongsihu)
                {
                    string[] dats = jj_nae.Split('も');
                    // Rows with the same dats[1] get the same marker. For example, the values A,
                    // B, A give "ノ0ノ", "ノ1ノ", "ノ0ノ".
                    string gubun_giho = get_sojujae_gubun_giho(dats[1]);
                    replace_tablegubun.Add(gubun_giho);
                    replace_tablegubun.Add("");
                    // The marker is appended to field 2 inside the same cell, and f_wchasi's "(n)"
                    // suffix is appended to field 5 rather than forming a column of its own.
                    asBig.Add(dats[1] + "も" + dats[2] + gubun_giho + "も" + dats[3] + "も" + dats[4] + "も" + dats[5]
                        + f_wchasi(dats[7], hyearban[2].ToString()) + "も" + dats[6] + "も" + dats[8] + "も" + dats[9] + "も" + dats[10]);
                }
            }
            else if (jj == "2")
            {
                column_width.Add(0);
                column_width.Add(1);
                colmill_ttu.Add("4_7_2");
                colmill_ttu.Add("6_3_2");
                colmill_ttu.Add("7_3_2");
                foreach (string jj_nae in jujaetongsihu)
                {
                    string[] dats = jj_nae.Split('も');
                    // Same layout as jj "1" but without field 2 and the 구분 marker, so there is one
                    // less column.
                    asBig.Add(dats[1] + "も" + dats[3] + "も" + dats[4] + "も" + dats[5] + f_wchasi(dats[7], hyearban[2].ToString()) + "も" + dats[6] + "も" + dats[8] + "も" + dats[9] + "も" + dats[10]);
                }
            }
            else if (jj == "3")
            {
                column_width.Add(0);
                column_width.Add(1);

                colmill_ttu.Add("3_7_2");
                colmill_ttu.Add("4_7_2");
                colmill_ttu.Add("6_3_2");
                colmill_ttu.Add("7_3_2");

                foreach (string jj_nae in jujaetongsihu)
                {
                    string[] dats = jj_nae.Split('も');
                    // Uses fields 11 and 12 in place of 5 to 7 and adds no 차시 suffix, so each row
                    // needs at least 13 fields.
                    asBig.Add(dats[1] + "も" + dats[3] + "も" + dats[4] + "も" + dats[11] + "も" + dats[12] + "も" + dats[8] + "も" + dats[9]
                        + "も" + dats[10]);
                }
            }
            else if (jj == "a1")
            {
                column_width.Add(0);
                column_width.Add(1);

                colmill_ttu.Add("4_7_2");
                colmill_ttu.Add("6_3_2");
                colmill_ttu.Add("7_3_2");
                for (int i = 0; i < jujaetongsihu.Count; i++)
                {
                    string[] dats = jujaetongsihu[i].Split('も');
                    // doset[0] is the value for the last column and doset[1] its header label.
                    // Both depend on flag character [1].
                    string[] doset = get_bigonae(dats, hyearban[1].ToString());
                    // A "비고"/label pair is added for every row, always before the fixed
                    // placeholders below, so the pairing at the end stays aligned.
                    replace_tablehead.Add("비고");
                    replace_tablehead1.Add(doset[1]);
                    // Field 3 is put before field 1 here, unlike the other branches.
                    asBig.Add(dats[3] + "も" + dats[1] + "も" + dats[4] + "も" + dats[5] + f_wchasi(dats[7], hyearban[2].ToString()) + "も" + dats[6]
                        + "も" + dats[8] + "も" + dats[9] + "も" + doset[0]);
                }
            }
            else if (jj == "a2")
            {
                column_width.Add(0);
                column_width.Add(1);
                column_width.Add(2);

                colmill_ttu.Add("5_7_2");
                colmill_ttu.Add("7_3_2");
                colmill_ttu.Add("8_3_2");
                foreach (string jj_nae in jujaetongsihu)
                {
                    string[] dats = jj_nae.Split('も');
                    string[] doset = get_bigonae(dats, hyearban[1].ToString());
                    replace_tablehead.Add("비고");
                    replace_tablehead1.Add(doset[1]);
                    string gubun_giho = get_sojujae_gubun_giho(dats[1]);
                    replace_tablegubun.Add(gubun_giho);
                    replace_tablegubun.Add("");
                    // Combines jj "1"'s 구분 marker and jj "a1"'s 비고 column.
                    asBig.Add(dats[1] + "も" + dats[2] + gubun_giho + "も" + dats[3] + "も" + dats[4] + "も" + dats[5] + f_wchasi(dats[7], hyearban[2].ToString())
                        + "も" + dats[6] + "も" + dats[8] + "も" + dats[9] + "も" + doset[0]);
                }
            }

            // Disposed after its last use. Everything after this reads only ini files and the
            // lists built above.
            gg.Dispose();

            // Fills the title, year, 학기, 학년 and 반 placeholders of the template. For hakgi "0" the
            // 학기 placeholder is replaced with an empty string.
            if (hakgi == "0")
            {
                replace_tablehead.Add("○○ 지도계획"); replace_tablehead1.Add("주제통합 연간지도계획");
            }
            else
            {
                replace_tablehead.Add("○○ 지도계획"); replace_tablehead1.Add("주제통합 지도계획");
            }
            replace_tablehead.Add("20○○학년도"); replace_tablehead1.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            if (hakgi == "0")
            {
                replace_tablehead.Add("○학기"); replace_tablehead1.Add("");
            }
            else
            {
                replace_tablehead.Add("○학기"); replace_tablehead1.Add(hakgi + "학기");
            }
            replace_tablehead.Add("○학년"); replace_tablehead1.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
            replace_tablehead.Add("○반"); replace_tablehead1.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            // For example, hakgi "1" with total_time 40 gives "▣ 1학기 총 시수: 40시간 ".
            string hakgi_total = "▣ " + hakgi + "학기 총 시수: " + total_time.ToString() + "시간 ";
            if (hakgi == "0") hakgi_total = "▣ 연간 총 시수: " + total_time.ToString() + "시간 ";
            // With gwa_sihu {국어:3, 수학:2}, the loop builds "◆ 국어(3), 수학(2), ". The two TrimEnd
            // calls then drop the trailing space and comma. An empty dictionary leaves just "◆".
            string hakgi_total_sihu = "◆ ";
            foreach (KeyValuePair<string, int> kvp in gwa_sihu)
            {
                hakgi_total_sihu = hakgi_total_sihu + kvp.Key + "(" + kvp.Value.ToString() + "), ";
            }
            // The same total text goes both into the header replacements and, as a ready-made "▣
            // 합계ヲ" pair, into the tail list.
            replace_tablehead.Add("▣ 합계"); replace_tablehead1.Add(hakgi_total + hakgi_total_sihu.TrimEnd().TrimEnd(','));
            //화면표시를 위해 넣음
            replace_tabletail1.Add("▣ 합계ヲ" + hakgi_total + hakgi_total_sihu.TrimEnd().TrimEnd(','));
            Cursor.Current = Cursors.Default;
            // Pairs header placeholder i with value i. This relies on every Add above being made
            // to both lists together.
            for (int i = 0; i < replace_tablehead.Count; i++) { g_dbnae.Add(replace_tablehead[i] + "ヲ" + replace_tablehead1[i]); }
            // Turns each (marker, "") pair into "marker ヲ " for the gubun table list.
            for (int i = 0; i < replace_tablegubun.Count; i += 2) { replace_tabletail.Add(replace_tablegubun[i] + "ヲ" + replace_tablegubun[i + 1]); }
            nae.Add(asBig);
            yearr.Add(g_dbnae);
            giho.Add(replace_tabletail1);
            gubun.Add(replace_tabletail);
            row_height_percent.Add(1);

            int max_height = 0;
            // Sends one table with the lists built above. gubun carries the 구분 markers, yearr the
            // header pairs and giho the 합계 tail.
            hml_maker(type1, nae, null, null, gubun, yearr, giho, savefilename, column_width, false, false,
                true, "010", 0, "11111111", 3, row_height_percent, "", weel, days, null, true, null, 0, max_height, null, false, 1, "", "", "", "", "", "", null, null, null, 0, true, colmill_ttu);
        }

        /// <summary>
        /// Opens the sj file for the given hakgi, for example sj1.mdb for "1", and closes it after
        /// the overload below has read from it.
        /// </summary>
        private string get_jujaetong_sigi(string hakgi, string ano)
        {
            OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb");
            Connsj.Open();
            string returns = get_jujaetong_sigi(ano,Connsj);
            Connsj.Close();
            return returns;
        }


        /// <summary>
        /// Gathers "sgno레mmdd" pairs from both tongnae and tong_h and sorts them by sgno, so the
        /// first and last entries give the span. Example: "3.2" and "4.15" become "3월 2일 ~ 4월 15일".
        /// The sort compares the digits of sgno as numbers, so lesson numbers keep numeric order.
        /// </summary>
        private string get_jujaetong_sigi(string ano ,OleDbConnection Connsj)
        {
            
            // Each entry is "sgno レ mmdd", so the part after 'レ' is the date used for the span.
            List<string> ret = new List<string>(100);
            // Both queries bind ano as an OleDb positional parameter, so they match rows for that
            // one ano in each table.
            string strSQL = "Select sgno, mmdd From tongnae Where ano = ?";
            OleDbCommand MyCmd = new OleDbCommand(strSQL, Connsj);
            MyCmd.Parameters.AddWithValue("?", ano);
            OleDbDataReader myReader = MyCmd.ExecuteReader();
            while (myReader.Read())
            { ret.Add(myReader[0].ToString() + "レ" + myReader[1].ToString()); }
            myReader.Close();

            strSQL = "Select sgno, mmdd From tong_h Where ano = ?";
            OleDbCommand MyCmd1 = new OleDbCommand(strSQL, Connsj);
            MyCmd1.Parameters.AddWithValue("?", ano);
            myReader = MyCmd1.ExecuteReader();
            while (myReader.Read())
            { ret.Add(myReader[0].ToString() + "レ" + myReader[1].ToString()); }
            myReader.Close();

            ret.Sort(new StringAsNumericComparer());
            // No rows give an empty string. One row gives a single date with no " ~ ".
            if (ret.Count == 0) { return "";  }
            else if (ret.Count == 1) { return get_mmddsigi(ret[0].Split('レ')[1]); }
            else return get_mmddsigi(ret[0].Split('レ')[1]) + " ~ " + get_mmddsigi(ret[ret.Count - 1].Split('レ')[1]);
        }
        private string get_mmddsigi(string mmdd)
        {
            // Only the first two parts are used, so "3.2" gives "3월 2일". A value with no '.' is
            // returned as it is.
            string[] simja = mmdd.Split('.');
            if (simja.Length >= 2) return simja[0] + "월 " + simja[1]+"일";
            else return mmdd;
        }

        /// <summary>
        /// wc 붙임표시
        /// </summary>
        private string f_wchasi(string a, string jj)
        {
            // With the flag "0" the suffix is always empty. Otherwise a value such as "3" becomes
            // "(3)", and an empty value stays empty.
            if (jj == "0") return "";
            if (a == "") return "";
            else return "(" + a + ")";
        }


        /// <summary>
        /// n는 주제통합계획 만들때 앞뒤가 같은 목록이어야 한다.
        /// </summary>
        private string[] get_bigonae(string[] n, string jj)
        {
            // Returns {cell value, header label}. The flag character jj picks the field of n. "0"
            // and any unknown value both take field 15 with "비고". Flag "4" reads field 16, so rows
            // must have at least 17 fields.
            string[] ret = new string[2] { "" ,""};
            if (jj == "0")
            {
                ret[0] = n[15];
                ret[1] = "비고";
            }
            else if (jj == "1")
            {
                ret[0] = n[3];
                ret[1] = "날짜";
            }
            else if (jj == "2")
            {
                ret[0] = n[8];
                ret[1] = "차시";
            }
            else if (jj == "3")
            {
                ret[0] = n[9];
                ret[1] = "쪽수";

            }
            else if (jj == "4")
            {
                ret[0] = n[16];
                ret[1] = "주제어";
            }
            else if (jj == "5")
            {
                ret[0] = n[10];
                ret[1] = "성취기준";
            }
            else
            {
                ret[0] = n[15];
                ret[1] = "비고";
            }
            return ret;
        }

        private string get_sojujae_gubun_giho(string daejuajae)
        {
            // Adds the 대주제 on first sight and then looks it up again, so the returned index is its
            // position in first-seen order.
            int ind = daejujae_gubun_giho.IndexOf(daejuajae);
            if (ind == -1) daejujae_gubun_giho.Add(daejuajae);
            ind = daejujae_gubun_giho.IndexOf(daejuajae);
            // The index is wrapped in 'ノ' on both sides, for example "ノ2ノ".
            return "ノ"+ind.ToString()+"ノ";
        }

        #region 1건 주제통합
        /// <summary>
        /// ano, hakgi, daejujae and jjnn are parallel lists read by the same index, so each must
        /// have at least ano.Count items. Each index produces one table in the output.
        /// </summary>
        public void hml_jujae_tonghap_daej_many(List<string> ano, List<string> hakgi, List<string> daejujae, List<string> jjnn, string jj, string savefilename)
        {
            //step1.대주제어 = 주제어 table 만들기 - 주제통합

            string type1 = "jujaetong" + jj;
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> yearr = new List<List<string>>();
            List<List<string>> giho = new List<List<string>>();
            List<List<string>> gubun = new List<List<string>>();
            List<List<string>> weel = new List<List<string>>();
            List<List<string>> days = new List<List<string>>();

            List<int> column_width = new List<int>();
            List<int> row_height_percent = new List<int>();
            // Both sj1 and sj2 stay open for the whole loop, and each project uses one of them.
            // They are closed only after all projects have been read.
            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Connsj1.Open();
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Connsj2.Open();
            OleDbConnection Connsj = null;
            for (int i = 0; i < ano.Count; i++)
            {
                // hakgi "1" uses sj1.mdb. Every other value, "0" included, uses sj2.mdb.
                if (hakgi[i] == "1") Connsj = Connsj1;
                else Connsj = Connsj2;
                List<string> dbnae, replace_tablehead1x, replace_tabletailx;
                hml_jujae_tonghap_daej(ano[i], hakgi[i], daejujae[i], jjnn[i], jj, Connsj, out dbnae, out replace_tablehead1x, out replace_tabletailx);

                // The project's rows, header pairs and tail pairs go in at the same index of nae,
                // yearr and giho, so table i draws on entry i of each.
                nae.Add(dbnae);
                yearr.Add(replace_tablehead1x);
                giho.Add(replace_tabletailx);
                row_height_percent.Add(1);   //맨 아래 합계부분
            }
            Connsj1.Close();
            Connsj2.Close();


            // A single project is named after its 대주제. Several projects share one generic name.
            if (savefilename == "")
            {
                if(ano.Count == 1)savefilename = "주제통합 - " + daejujae[0];
                else savefilename = "주제통합 프로젝트";
            }

            column_width.Add(0);
            column_width.Add(1);

            List<string> colmill_ttu = new List<string>();
            // Only "b1" and "b2" set column formats. Another jj leaves colmill_ttu empty.
            if (jj == "b1")
            {
                colmill_ttu.Add("4_7_2"); colmill_ttu.Add("6_3_2"); colmill_ttu.Add("7_3_2");
            }
            else if (jj == "b2")
            {
                colmill_ttu.Add("3_7_2"); colmill_ttu.Add("4_7_2"); colmill_ttu.Add("5_3_2");
            }

            int max_height = 0;
            // gubun is passed empty, so these tables carry no 구분 markers.
            hml_maker(type1, nae, null, null, gubun, yearr, giho, savefilename, column_width, false, false,
                true, "010", 0, "11111111", 5, row_height_percent, "", weel, days, null, true, null, 0, max_height, null, false, 1, "", "", "","","", "8_4", null, null, null, 0, true, colmill_ttu);
        }

        //주제통합, 주제어 table
        private void hml_jujae_tonghap_daej(string ano, string hakgi, string daejujae, string jjnn, string jj ,OleDbConnection Connsj , out List<string> dbnae, out List<string> replace_tablehead1, out List<string> replace_tabletail1)
        {
            // All three out lists are created new here, so the caller gets fresh lists for each
            // project.
            dbnae = new List<string>();
            replace_tablehead1 = new List<string>();
            replace_tabletail1 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;
            dravalio.schoolmaster.g_siilsu_get.Form1 gg = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            List<string> replace_tablehead = new List<string>();
            List<string> replace_tablehead_nae = new List<string>();

            string hyearban = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "jutong");
            if(hyearban.Length<4) { inicls.IniControl.setIni(".\\smm.ini", "subjindo", "jutong", "0010"); hyearban = "0010"; }

            //step1. 주제통합 계획 table 만들기
            int total_time = 0;
            Dictionary<string, int> gwa_sihu = new Dictionary<string, int>();
            // This call reads through the connection passed in, limited to the given ano.
            List<string> jujaetongsihu = gg.jujaetong_nae(hakgi, jj, out gwa_sihu, out total_time, ano, Connsj);

            if (jj == "b1")
            {
                // The first row is the column header line, so data rows start at index 1 of dbnae.
                dbnae.Add("소주제も날짜も과목も단원も내용も차시も쪽수も비고");
                foreach (string jj_nae in jujaetongsihu)
                {
                    string[] dats = jj_nae.Split('も');
                    string[] doset = get_bigonae(dats, hyearban[1].ToString());
                    replace_tablehead.Add("비고");
                    replace_tablehead_nae.Add(doset[1]);
                    // Like jj "a1" in hml_jujae_tonghap but without the 대주제 field, since each
                    // table covers one 대주제.
                    dbnae.Add(dats[2] + "も" + dats[3] + "も" + dats[4] + "も" + dats[5] + f_wchasi(dats[7],hyearban[2].ToString())
                        + "も" + dats[6] + "も" + dats[8] + "も" + dats[9] + "も" + doset[0]);
                }
            }
            else if (jj == "b2")
            {
                dbnae.Add("소주제も날짜も과목も재구성전も재구성후も비고");
                foreach (string jj_nae in jujaetongsihu)
                {
                    string[] dats = jj_nae.Split('も');
                    string[] doset = get_bigonae(dats, hyearban[1].ToString());
                    replace_tablehead.Add("비고");
                    replace_tablehead_nae.Add(doset[1]);
                    // Uses the 재구성 fields 11 and 12, so each row needs at least 13 fields.
                    dbnae.Add(dats[1] + "も" + dats[3] + "も" + dats[4] + "も" + dats[11] + "も" + dats[12] + "も" + doset[0]);
                }
            }

            gg.Dispose();
            // The title placeholder gets the 대주제 in 《 》 in place of the generic plan title.
            replace_tablehead.Add("○○ 지도계획"); replace_tablehead_nae.Add("《 " + daejujae + " 》 지도계획");
            replace_tablehead.Add("20○○학년도"); replace_tablehead_nae.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            if (hakgi == "0")
            {
                replace_tablehead.Add("○학기"); replace_tablehead_nae.Add("");
            }
            else
            {
                replace_tablehead.Add("○학기"); replace_tablehead_nae.Add(hakgi + "학기");
            }
            replace_tablehead.Add("○학년"); replace_tablehead_nae.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
            replace_tablehead.Add("○반"); replace_tablehead_nae.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            string hakgi_total = "▣ " + hakgi + "학기 총 시수: " + total_time.ToString() + "시간 ";
            if (hakgi == "0") hakgi_total = "▣ 연간 총 시수: " + total_time.ToString() + "시간 ";
            string hakgi_total_sihu = "◆ ";
            foreach (KeyValuePair<string, int> kvp in gwa_sihu)
            {
                hakgi_total_sihu = hakgi_total_sihu + kvp.Key + "(" + kvp.Value.ToString() + "), ";
            }
            //화면표시를 위해 넣음
            replace_tabletail1.Add("▣ 합계ヲ" + hakgi_total + hakgi_total_sihu.TrimEnd().TrimEnd(','));

            //지도시기
            string sigicheck = get_jujaetong_sigi(ano,Connsj);
            
            replace_tablehead.Add("○학습시기"); replace_tablehead_nae.Add("학습시기 ["+ sigicheck+"]");
            // jjnn is placed as is into the ○설명 placeholder.
            replace_tablehead.Add("○설명"); replace_tablehead_nae.Add(jjnn);

            Cursor.Current = Cursors.Default;
            // Pairs the placeholders with their values into the out list. The 비고 pairs added per
            // row come first.
            for (int i = 0; i < replace_tablehead.Count; i++) { replace_tablehead1.Add(replace_tablehead[i] + "ヲ" + replace_tablehead_nae[i]); }
        }
        #endregion



        #region 단축수업

        /// <summary>
        /// The template name and color are chosen first, then the file name. Both depend only on
        /// whether syear is "0".
        /// </summary>
        public void hml_dan(string syear, string savefilename)
        {
            string type1 = "dan";
            int accordion_color = 4;   //4번째색으로
            // Grade "0" means all grades. It switches to the all-grade template and color 3,
            // whether or not a file name was given.
            if (syear == "0")
            {
                type1 = "dana";
                accordion_color = 3;
            }
            if (savefilename == "")
            {
                if (syear == "0")
                {
                    savefilename = "단축연장수업 운영계획-전학년";
                }
                else savefilename = "단축연장수업 운영계획-" + syear + "학년";
            }

            List<List<string>> nae = new List<List<string>>();
            List<List<string>> yearr = new List<List<string>>();
            List<List<string>> giho = new List<List<string>>();
            List<List<string>> gubun = new List<List<string>>();
            List<List<string>> weel = new List<List<string>>();
            List<List<string>> days = new List<List<string>>();

            List<string> dbnae = new List<string>();
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            List<string> replace_tabletail2 = new List<string>();
            List<string> replace_tablegubun = new List<string>();
            List<int> column_width = new List<int>();
            List<int> row_height_percent = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            dravalio.schoolmaster.g_siilsu_get.Form1 gg = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            //step1. 단축,연장,보강수업 table 만들기
            List<string> yno = new List<string>();
            string hap;
            // dan is read as parallel lists: indexes 0 and 2 are text columns, 3 holds a type
            // code, 4 a comma-separated grade list and 5 and 6 two more text columns. hap is the
            // ready-made total text.
            List<string>[] dan = gg.get_dany_suupil(syear, out hap);
            if (syear == "0")
            {
                for (int i = 0; i < dan[0].Count; i++)
                {
                    string bbb = dan[0][i] + "も" + dan[2][i] + "も";
                    // Code "2" puts ○ in the second of two columns. Any other value puts it in the
                    // first, for example "○もも".
                    string bbb1 = "○もも"; if (dan[3][i] == "2") { bbb1 = "も○も"; }
                    // Only the all-grade table adds six grade columns between the type marks and
                    // the last two fields.
                    string bbb2 = fix_danhak(dan[4][i]);
                    string bbb3 = dan[5][i] + "も" + dan[6][i];
                    yno.Add(bbb + bbb1 + bbb2 + bbb3);
                }

            }
            else
            {
                for (int i = 0; i < dan[0].Count; i++)
                {
                    // Each piece ends with 'も' except the last, so a row reads as field, field,
                    // mark, mark, field, field.
                    string bbb = dan[0][i] + "も" + dan[2][i] + "も";
                    string bbb1 = "○もも"; if (dan[3][i] == "2") { bbb1 = "も○も"; }
                    string bbb3 = dan[5][i] + "も" + dan[6][i];
                    yno.Add(bbb + bbb1 + bbb3);
                }
            }


            List<string> replace_tablehead = new List<string>();


            replace_tablehead.Add("20○○학년도"); replace_tablehead1.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            // The 학년 placeholder takes syear directly.
            replace_tablehead.Add("○학년"); replace_tablehead1.Add(syear + "학년");
            replace_tablehead.Add("○반"); replace_tablehead1.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            // The tail list gets a single "▣ 합계ヲ" pair holding the total text from
            // get_dany_suupil.
            replace_tabletail1.Add("▣ 합계ヲ" + hap);
            Cursor.Current = Cursors.Default;
            for (int i = 0; i < replace_tablehead.Count; i++) { dbnae.Add(replace_tablehead[i] + "ヲ" + replace_tablehead1[i]); }


            nae.Add(yno);
            yearr.Add(dbnae);
            giho.Add(replace_tabletail1);
            // weel and days each get one empty list here, unlike the other builders, where they
            // stay empty.
            weel.Add(replace_tabletail2);
            days.Add(replace_tablegubun);
            row_height_percent.Add(1);   //맨 아래 합계부분
            column_width.Add(0);

            List<string> colmill_ttu = new List<string>();

            // The height from get_table_max_height is passed to hml_maker here, where the 주제통합
            // builders pass 0.
            int max_height = get_table_max_height(5418, 1932, false);
            hml_maker(type1, nae, null, null, gubun, yearr, giho, savefilename, column_width, true, false,
                true, "010", 0, "11111111", accordion_color, row_height_percent, "", weel, days, null, true, null, 0, max_height, null, false, 1, "", "", "", "", "", "", null, null, null, 2000, true, colmill_ttu);
        }

        private string fix_danhak(string yearr)
        {
            string ret = "";
            // The grade list is split on ',' with no trimming, so "1,3" matches grades 1 and 3 but
            // "1, 3" matches only 1.
            List<string> dbnae = new List<string>(yearr.Split(','));
            string[] yy = { "1", "2", "3", "4", "5", "6" };
            // Always produces six cells, one per grade from 1 to 6. For example, "1,3" gives
            // "○もも○もももも".
            foreach (string yn in yy)
            {
                if (dbnae.Contains(yn)) ret += "○も";
                else ret += "も";
            }

            return ret;
        }
        #endregion
        #region 2024년 진도표

        /// <summary>
        /// dbnae is the caller's row list, and it is modified in place below.
        /// </summary>
        public void hml_lastyear_sj(string subj, List<string> dbnae, string savefilename)
        {
            if (savefilename == "")
            {
                savefilename = "미리보기-" + subj + "-진도표";
            }
            string type1 = "lastsj_other";
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> yearr = new List<List<string>>();
            List<List<string>> giho = new List<List<string>>();
            List<List<string>> gubun = new List<List<string>>();
            List<List<string>> weel = new List<List<string>>();
            List<List<string>> days = new List<List<string>>();

            List<int> column_width = new List<int>();
            List<int> row_height_percent = new List<int>();
            Cursor.Current = Cursors.WaitCursor;
            List<string> colmill_ttu = new List<string>();
            // subj chooses both the template and the column formats: "창체", "통합", or any other
            // subject.
            if (subj == "창체")
            {
                type1 = "lastsj_ch";
                colmill_ttu.Add("2_5_4");
                colmill_ttu.Add("5_3_4");
                colmill_ttu.Add("5_3_4");
                colmill_ttu.Add("6_3_4");
            }
            else if (subj == "통합")
            {
                type1 = "lastsj_tong";
                colmill_ttu.Add("2_5_4");
                colmill_ttu.Add("5_3_4");
                colmill_ttu.Add("5_3_4");
                colmill_ttu.Add("7_3_4");
                colmill_ttu.Add("8_3_4");
                colmill_ttu.Add("10_5_4");
            }
            else
            {
                type1 = "lastsj_other";
                colmill_ttu.Add("1_5_4");
                colmill_ttu.Add("4_3_4");
                colmill_ttu.Add("5_3_4");
                colmill_ttu.Add("6_3_4");
                colmill_ttu.Add("7_3_4");
                colmill_ttu.Add("9_5_4");
            }

            // Drops the first row of the caller's list before it is sent on. An empty list makes
            // RemoveAt throw ArgumentOutOfRangeException.
            dbnae.RemoveAt(0);
            Cursor.Current = Cursors.Default;
            nae.Add(dbnae);

            row_height_percent.Add(1);   //맨 아래 합계부분
            int chorom_ver = 0;
            // Only nae and row_height_percent carry data. The other table lists and yearr and giho
            // are passed empty.
            hml_maker(type1, nae, null, null, gubun, yearr, giho, savefilename, column_width, false, false,
                true, "010", 0, "11111111", 1, row_height_percent, "", weel, days, null, true, null, 0, chorom_ver, null, false, 1, "", "", "", "", "", "", null, null, null, 0, false, colmill_ttu);
        }

        #endregion

    }
}
