/*
 * Reads day entries from the huhangsa and sm_md tables over an OLE DB connection and turns them
 * into display text or into parallel lists of day number and code. bigo_week2 queries each week of
 * two periods and packs every row into a 'ロ'-separated record. It hands each week's bucket to
 * set_bigo_hap_subj, which unifies text spelling, sorts, merges matching records and renders one
 * line per entry. get_mmdd_ilsu and get_mmdd_ilsu_banghak return two lists whose indexes line up;
 * their overloads without a connection open and close their own on ConStr2. The set_day_* methods
 * reuse the same merge passes on other record layouts, and each reader is closed before the next
 * command runs on the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;


namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns a [2][2] array. The first index is the period: 0 for rows with huno below the
        /// st2_mdno boundary, 1 for the rest. In each period, list 0 holds the text built from
        /// codes 4, 6 and 11 plus the entries from get_banh_bigo, and list 1 holds the text from
        /// the other codes. Each inner list gets one string per week of
        /// getn_month_week_gigan_perhakgi, possibly empty, so positions follow the week list until
        /// blank weeks are removed when view_banhak is false.
        /// </summary>
        public List<string>[][] bigo_week2(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_monthhangsa, bool view_banhak, OleDbConnection Conn)
        {
            //방학 전체 저장
            List<string> e_weekno = new List<string>(30);
            List<string> e_bigo2 = new List<string>(30);
            List<string>[] list1 = { e_weekno, e_bigo2 };
            //학사 전체 저장
            List<string> h_weekno = new List<string>(30);
            List<string> h_bigo2 = new List<string>(30);
            List<string>[] list2 = { h_weekno, h_bigo2 };
            // list3 holds these same list objects, so the Add calls through list3[isHanggsa][n]
            // below fill e_weekno, e_bigo2, h_weekno and h_bigo2 directly.
            List<string>[][] list3 = { list1, list2 };
            // The boundary day number is pasted into the SQL text for both periods; int.Parse on
            // the next line throws unless it is an integer, before any query runs.
            string st2_mdno = get_st2_mdno(Conn);
            int begin_hangsa = int.Parse(st2_mdno);

            // [k][1] is the week list of period k; the loops below take their counts from it, and
            // bansisu2 is indexed in step with it.
            List<string>[][] list_month_week_gigan = getn_month_week_gigan_perhakgi(Conn);

            //성취도 포함?
            bool realbanh = false;
            // Filled by get_banh_bigo and searched with keys of the form grade 'レ' shmd 'ヲ'
            // nayoung 'ヲ' huchasi, built from each query row below.
            List<string> bindan_year_subj_nayoung = new List<string>();
            Dictionary<string, string> banh_bigo = null;
            if (showbanh)
            {
                //해당 학년의 성취도
                banh_bigo = get_banh_bigo(Conn, syear, out bindan_year_subj_nayoung);
                // realbanh turns on only when the out list is non-null and has at least one key;
                // while it is off, no query rows are filtered and the banh_bigo dictionary is
                // never read.
                if (bindan_year_subj_nayoung != null)
                {
                    if (bindan_year_subj_nayoung.Count > 0) realbanh = true;
                } else
                {
                    realbanh = false;
                }
                if (!showbanh) realbanh = false;
            }

            // Pass 0 fills list3[0] and pass 1 fills list3[1], each over its own week list.
            for (int isHanggsa = 0; isHanggsa < 2; isHanggsa++)
            {
                for (int i = 0; i < list_month_week_gigan[isHanggsa][1].Count; i++)
                {
                    //성취도
                    List<string> banh_bigo_4 = new List<string>();
                    //날짜
                    List<string> date_bigo = new List<string>();
                    //날짜, 비고
                    string month_week = list_month_week_gigan[isHanggsa][1][i];
                    // Period 0 takes day numbers strictly below the boundary and period 1 the
                    // boundary and above, so each row falls in exactly one period.
                    string hsWhereStr = " and huno < " + st2_mdno;
                    if (isHanggsa == 1)
                    {
                        hsWhereStr = " and huno >= " + st2_mdno;
                    }
                    // The y{syear} column must hold '1' for the row to count; syear is pasted into
                    // the column name, so it must name an existing column.
                    string strsql2 = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huweek = ? " +
                        "and huha in ('3', '4', '6', '0', '50', '31') and y" + syear + " = '1'" + hsWhereStr + "";
                    // Month entries (code 11) are queried only when show_monthhangsa is set; they
                    // go to the first bucket with codes 4 and 6.
                    if (show_monthhangsa)
                    {
                        strsql2 = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huweek = ? " +
                        "and huha in ('3', '4', '6', '0', '50', '31', '11') and y" + syear + " = '1'" + hsWhereStr + "";
                    }
                    // syear "0" drops the column filter and reads rows for every value of that
                    // column, with the same code sets as above.
                    if (syear == "0")
                    {
                        strsql2 = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huweek = ? " +
                        "and huha in ('3', '4', '6', '0', '50', '31')" + hsWhereStr + "";
                        if (show_monthhangsa)
                        {
                            strsql2 = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huweek = ? " +
                            "and huha in ('3', '4', '6', '0', '50', '31', '11')" + hsWhereStr + "";
                        }
                    }
                    OleDbCommand cmd2 = new OleDbCommand(strsql2, Conn);
                    // OLE DB binds '?' markers by position, so this single value fills the huweek
                    // marker whatever name is given.
                    cmd2.Parameters.AddWithValue("@huweek", month_week);
                    OleDbDataReader dr2 = cmd2.ExecuteReader();
                    while (dr2.Read())
                    {
                        bool add_dr2 = true;
                        //성취도 포함이면, 성취도 날짜의 학년이 존재하면 담지 않는다.
                        if (realbanh)
                        {
                            // huyear may list several grades separated by commas; the row is
                            // dropped if any one of its grades, with the same shmd, nayoung and
                            // huchasi, is already a key. The entries for that week from
                            // get_banh_bigo are added below in its place.
                            string[] tyear = dr2[4].ToString().Split(',');
                            foreach (string ty in tyear)
                            {
                                string sabun = ty + "レ" + dr2[2].ToString() + "ヲ" + dr2[1].ToString() + "ヲ" + dr2[6].ToString();

                                if (bindan_year_subj_nayoung.Contains(sabun))
                                {
                                    //성취도로 이미 담겨있으니 skip
                                    add_dr2 = false;
                                    break;
                                }
                            }
                        }
                        if (add_dr2)
                        {
                            string md = dr2[2].ToString();
                            // Record layout read by set_bigo_hap_subj: 0 huno padded to three
                            // digits, 1 nayoung, 2 shmd, 3 yuil, 4 huyear, 5 husubj, 6 huha. The
                            // padding makes the later string sort follow the number: 7 and 12
                            // become 007 and 012, where unpadded '12' would sort before '7'.
                            string temp_two = conv_3_int(dr2[0].ToString()) + "ロ" + dr2[1].ToString() + "ロ" + md + "ロ" + dr2[3].ToString() + "ロ" + dr2[4].ToString() + "ロ" + dr2[5].ToString() + "ロ" + dr2[7].ToString();
                            string ha = dr2[7].ToString();
                            // Codes 4, 6 and 11 go to the first bucket (list index 0); every other
                            // queried code (3, 0, 50, 31) goes to the second.
                            if (ha == "4" || ha == "6" || ha == "11")
                            {
                                banh_bigo_4.Add(temp_two);
                            } else
                            {
                                date_bigo.Add(temp_two);
                            }
                        }
                    }
                    dr2.Close();
                    // Every banh_bigo entry whose key equals this week contributes. Its value
                    // holds records separated by 'レ', each needing at least six 'ロ' fields in the
                    // order above, or indexing vs1[5] throws.
                    if (showbanh)
                    {
                        if (realbanh)
                        {
                            foreach (KeyValuePair<string, string> kvp in banh_bigo)
                            {
                                if (month_week == kvp.Key)
                                {
                                    string[] val_split = kvp.Value.Split('レ');
                                    foreach (string v in val_split)
                                    {
                                        string[] vs1 = v.Split('ロ');
                                        string md = vs1[2];
                                        string ha = "4";
                                        // The code becomes 6 when the subject field is empty and 4
                                        // otherwise, so both kinds land in the first bucket and
                                        // format like queried rows.
                                        if (vs1[5] == "") ha = "6";
                                        banh_bigo_4.Add(conv_3_int(vs1[0]) + "ロ" + vs1[1] + "ロ" + vs1[2] + "ロ" + vs1[3] + "ロ" + vs1[4] + "ロ" + vs1[5] + "ロ" + ha);
                                    }
                                }
                            }
                        }
                    }
                    // set_bigo_hap_subj rewrites and sorts the bucket in place while producing its
                    // text. One string is appended per week even when the bucket is empty, which
                    // keeps each list aligned with the week index.
                    string banh_bigo_4_nae = set_bigo_hap_subj(banh_bigo_4, showsubj, showyear, headtext, show_only_banh).TrimEnd('\r').TrimEnd('\n');
                    list3[isHanggsa][0].Add(banh_bigo_4_nae);
                    string date_bigo_nae = set_bigo_hap_subj(date_bigo, showsubj, showyear, headtext, show_only_banh).TrimEnd('\r').TrimEnd('\n');
                    list3[isHanggsa][1].Add(date_bigo_nae);
                }
            }
            List<string>[] bansisu2 = null;
            if (!view_banhak)
            {
                // bansisu2[k][i] is read for every week i of period k, so conv_bangsisu2 must
                // return at least that many entries per period; an empty entry marks a week to
                // drop from both lists.
                bansisu2 = conv_bangsisu2(Conn);
                List<int> list_e_nae = new List<int>();
                List<int> list_h_nae = new List<int>();
                List<int>[] cont_intlist = { list_e_nae, list_h_nae };
                for (int k = 0; k < 2; k++)
                {
                    for (int i = 0; i < list_month_week_gigan[k][1].Count; i++)
                    {
                        if (bansisu2[k][i] == "")
                        {
                            //매주 삭제할 위치
                            cont_intlist[k].Add(i);
                        }
                    }
                }

                for (int k = 0; k < 2; k++)
                {
                    if (cont_intlist[k].Count > 0)
                    {
                        // Indexes are removed from the highest down so earlier positions stay
                        // valid: with blanks at 2 and 5, index 5 goes first, then 2. Ascending
                        // order would shift week 5 to 4 before it is removed.
                        for (int i = cont_intlist[k].Count - 1; i >= 0; i--)
                        {
                            list3[k][0].RemoveAt(cont_intlist[k][i]);
                            list3[k][1].RemoveAt(cont_intlist[k][i]);
                        }
                    }
                }
            }
            return list3;
        }
        /// <summary>
        /// Opens a connection on ConStr2 for this one call and closes it after the overload below
        /// returns.
        /// </summary>
        public List<string>[] get_mmdd_ilsu(string syear, bool subjhangsa, bool juilhangsa, bool huupil, bool sunday, bool gohuil, bool toyohuupil, bool banh, bool month_hangsa)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();
            List<string>[] list = get_mmdd_ilsu(syear, subjhangsa, juilhangsa, huupil, sunday, gohuil, toyohuupil, banh, month_hangsa, Conn);
            Conn.Close();
            return list;
        }
        /// <summary>
        /// Returns {day numbers, codes} as two lists of equal length, where position i of each
        /// describes one day; the flags choose which codes are kept. Among codes 4, 6 and 11 a day
        /// is listed once, with 6 preferred over 4 and 4 over 11 in whatever order rows arrive.
        /// Codes 7, 3 and 0/31/50 are added without a duplicate check, so a day can appear more
        /// than once.
        /// </summary>
        public List<string>[] get_mmdd_ilsu(string syear, bool subjhangsa, bool juilhangsa, bool huupil, bool sunday, bool gohuil, bool toyohuupil, bool banh, bool month_hangsa, OleDbConnection Conn)
        {
            List<string> a1_mmdd = new List<string>();
            List<string> a2_ha = new List<string>();
            // syear picks the y{syear} column that must hold '1'; "0" reads every row.
            string strsql2 = "Select huno, huha From huhangsa Where y" + syear + " = '1'";
            if (syear == "0") strsql2 = "Select huno, huha From huhangsa";
            OleDbCommand cmd2 = new OleDbCommand(strsql2, Conn);
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            while (dr2.Read())
            {
                string ha = dr2[1].ToString();
                if (ha == "4")
                {
                    string md = dr2[0].ToString();
                    if (subjhangsa)
                    {
                        // IndexOf finds the first entry for the day whatever its code. An existing
                        // 11 is upgraded to 4; any other existing code is left and this 4 is
                        // dropped.
                        int ha_index = a1_mmdd.IndexOf(md);
                        if (ha_index == -1)
                        {
                            a1_mmdd.Add(md);
                            a2_ha.Add(ha);
                        }
                        else
                        {
                            //월6회도 같이 있으면 4로 변경
                            if (a2_ha[ha_index] == "11") a2_ha[ha_index] = "4";
                        }
                    }
                }
                else if (ha == "6")
                {
                    string md = dr2[0].ToString();
                    if (juilhangsa)
                    {
                        // An existing entry for the day is overwritten with 6 whatever its code,
                        // including 3, 7 or 4.
                        int ha_index = a1_mmdd.IndexOf(md);
                        if (ha_index == -1)
                        {
                            a1_mmdd.Add(md);
                            a2_ha.Add(ha);
                        }
                        else
                        {
                            //월6회도 같이 있으면 6로 변경
                            a2_ha[ha_index] = "6";
                        }
                    }
                }
                else if (ha == "7")
                {
                    // Codes 7, 0/31/50 and 3 are each added on their own flag with no check for an
                    // earlier entry of the same day.
                    if (toyohuupil)
                    {
                        a1_mmdd.Add(dr2[0].ToString());
                        a2_ha.Add(ha);
                    }
                }
                else if (ha == "0" || ha == "31" || ha == "50")
                {
                    if (gohuil)
                    {
                        a1_mmdd.Add(dr2[0].ToString());
                        a2_ha.Add(ha);
                    }
                }
                else if (ha == "3")
                {
                    if (huupil)
                    {
                        a1_mmdd.Add(dr2[0].ToString());
                        a2_ha.Add(ha);
                    }
                }
                else if (ha == "11")
                {
                    // A month entry is added only when the day is not listed yet, so any code
                    // already present wins over 11.
                    if (month_hangsa)
                    {
                        //겹치면 추가 하지 않는다.
                        if (!a1_mmdd.Contains(dr2[0].ToString()))
                        {
                            a1_mmdd.Add(dr2[0].ToString());
                            a2_ha.Add(ha);
                        }
                    }
                }
            }
            dr2.Close();

            // get_banh_mdno fills mdno and ha as parallel lists; they are merged only when it
            // returns true.
            if (banh)
            {
                List<string> mdno = new List<string>();
                List<string> ha = new List<string>();
                //6회와 4회 추가됨
                if (get_banh_mdno(syear, mdno, ha, Conn))
                {
                    for (int i = 0; i < ha.Count; i++)
                    {
                        string t_ha = ha[i];
                        string t_md = mdno[i];
                        // A code 4 day is added only when the day is not listed at all; unlike the
                        // query loop it does not upgrade an existing 11.
                        if (t_ha == "4")
                        {
                            if (subjhangsa)
                            {
                                if (!a1_mmdd.Contains(t_md))
                                {
                                    a1_mmdd.Add(t_md);
                                    a2_ha.Add(t_ha);
                                }
                            }
                        }
                        else
                        {
                            // Every code other than 4 is handled like 6: a new day is added with
                            // its own code, and an existing day has its code overwritten with 6.
                            if (juilhangsa)
                            {
                                int ha_index = a1_mmdd.IndexOf(t_md);
                                if (ha_index == -1)
                                {
                                    a1_mmdd.Add(t_md);
                                    a2_ha.Add(t_ha);
                                }
                                else
                                {
                                    a2_ha[ha_index] = "6";
                                }
                            }
                        }
                    }
                }
            }

            List<string>[] list3 = { a1_mmdd, a2_ha };
            return list3;
        }
        /// <summary>
        /// Opens a connection on ConStr2 for this one call and closes it after the overload below
        /// returns.
        /// </summary>
        public List<string>[] get_mmdd_ilsu_banghak(bool dangibanghak)
        { 
            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();
            List<string>[] list = get_mmdd_ilsu_banghak(Conn, dangibanghak);
            Conn.Close();
            return list;
        }
        /// <summary>
        /// Returns {day numbers, codes} from sm_md_haksa rows whose bcolor is in the listed set, in
        /// reader order. When dangibanghak is set, the days from elements 6 and 7 of
        /// get_dangibanghak_num("") follow with codes 12 and 13; both lists always grow together.
        /// </summary>
        public List<string>[] get_mmdd_ilsu_banghak(OleDbConnection Conn, bool dangibanghak)
        {
            List<string> a1_mmdd = new List<string>();
            List<string> b1_ha = new List<string>();
            string strsql = "Select mdno, bcolor From sm_md_haksa Where bcolor in ('8', '9', '10', '11', '12', '13', '30')";
            OleDbCommand cmd = new OleDbCommand(strsql, Conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                a1_mmdd.Add(dr[0].ToString());
                b1_ha.Add(dr[1].ToString());
            }
            dr.Close();

            if (dangibanghak)
            {
                string[] c = get_dangibanghak_num("");

                // Elements 6 and 7 are comma lists; empty pieces, such as the one after a trailing
                // comma, are skipped so no blank day is added.
                string[] s = c[6].Split(',');
                string[] e = c[7].Split(',');
                foreach (var t in s)
                {
                    if (t != "")
                    {
                        a1_mmdd.Add(t);
                        b1_ha.Add("12");
                    }
                }
                foreach (var t in e)
                {
                    if (t != "")
                    {
                        a1_mmdd.Add(t);
                        b1_ha.Add("13");
                    }
                }
            }
            List<string>[] list3 = { a1_mmdd, b1_ha };
            return list3;
        }
        /// <summary>
        /// Left-pads to three characters: "5" → "005", "42" → "042". An empty string and anything
        /// of three or more characters come back unchanged.
        /// </summary>
        public string conv_3_int(string aa)
        {
            if (aa.Length == 1)
            {
                return "00" + aa;
            }
            else if (aa.Length == 2)
            {
                return "0" + aa;
            }
            return aa;
        }

        /// <summary>
        /// Same as the overload below with show_only_banh false.
        /// </summary>
        public string set_bigo_hap_subj(List<string> bigo2, bool showsubj, bool showyear, string headtext)
        {
            return set_bigo_hap_subj(bigo2, showsubj, showyear, headtext, false);
        }
        /// <summary>
        /// Takes records of at least six 'ロ' fields (0 padded number, 1 text, 2 date, 3 weekday, 4
        /// grades, 5 subject); fewer throws on indexing. Returns one line per remaining record and
        /// changes the caller's list in place: text spelling unified, sorted and merged. An empty
        /// list gives "".
        /// </summary>
        public string set_bigo_hap_subj(List<string> bigo2, bool showsubj, bool showyear, string headtext, bool show_only_banh)
        {
            if (bigo2.Count == 0) return "";
            //읽은 항목이 있는지
            List<string> nae = new List<string>();
            List<int> hap_ok = new List<int>();
            // For each pair i < j whose text matches once spaces are removed, record j is rebuilt
            // with record i's text, so later merges compare equal strings. hap_ok keeps a record
            // from being rewritten twice; since matching is transitive, every duplicate takes the
            // spelling of its first occurrence. Example: 'A B' at 0 and 'AB' at 3 leave record 3
            // with 'A B'. A rebuilt record keeps only fields 0 to 5.
            for (int i = 0; i < bigo2.Count - 1; i++)
            {
                //0번실 1공백제외날짜 2날짜월식이 있는 날짜 3yuil 4학년 5교과
                string b1 = bigo2[i].Split('ロ')[1];
                string b2 = b1.Replace(" ", "");
                for (int j = i + 1; j < bigo2.Count; j++)
                {
                    if (!hap_ok.Contains(j))
                    {
                        string[] ss2 = bigo2[j].Split('ロ');
                        string y3 = ss2[1];
                        if (b2 == y3.Replace(" ", ""))
                        {
                            hap_ok.Add(j);
                            //0 - 송년과 - 12월1일(월) - 1, 2, 4, 5 - 01교무원, 03교사, 07교장, 11대체 <- ss2 넣기1
                            //0 b1 b2 b3 b4 b5 <- 기준
                            nae.Add(ss2[0] + "ロ" + b1 + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + ss2[4] + "ロ" + ss2[5]);
                        }
                    }
                }
            }
            // nae and hap_ok were filled together, so nae[i] belongs at hap_ok[i]. The writes wait
            // until after the scan so the scan sees the original texts.
            for (int i = 0; i < hap_ok.Count; i++)
            {
                bigo2[hap_ok[i]] = nae[i];
            }
            // The sort on the whole string orders first by the padded field 0. The merge below
            // compares only neighbours, so records with equal text and date merge only when the
            // sort puts them side by side.
            bigo2.Sort();

            //같은 날자 합치기
            string ok_str = "";
            int ok_status = 0;
            // Each pass scans neighbours from the start for the first pair with equal text and
            // date and folds the pair into one record. The record takes the union of grades from
            // get_hakyun_sort and, when showsubj is on, get_subj_hap's subject, otherwise empty.
            // The scan then restarts, so three equal records fold over two passes. Example:
            // X/3.02/grades '1,3'/subject 'a' and X/3.02/'2'/'b' become X/3.02/'1,2,3'/'[a][b]'.
            while (true)
            {
                for (int i = 0; i < bigo2.Count - 1; i++)
                {
                    ok_status = i;
                    string[] ss2 = bigo2[i].Split('ロ');
                    string[] ss3 = bigo2[i + 1].Split('ロ');
                    string k1 = ss2[1] + ss2[2];
                    string k2 = ss3[1] + ss3[2];
                    if (k1 == k2)
                    {
                        string subjstr = "";
                        if (showsubj)
                        {
                            subjstr = get_subj_hap(ss2[5], ss3[5]);
                        }
                        ok_str = ss2[0] + "ロ" + ss2[1] + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + get_hakyun_sort(ss2[4], ss3[4]) + "ロ" + subjstr;
                        ok_status = i;
                        break;
                    }
                }
                // A pass with no match leaves ok_status at Count-2 and ends here. A match in the
                // last pair also ends the loop and is applied after it, and a single record ends
                // it at once (0 ≥ -1).
                if (ok_status >= bigo2.Count - 2) break;
                // Record i is removed, so record i+1 moves to index i and is overwritten with the
                // merged text.
                bigo2.RemoveAt(ok_status);
                if (ok_str != "")
                {
                    bigo2[ok_status] = ok_str;
                }
                ok_str = "";
            }
            // Applies a merge found in the last pair, which broke out of the loop before being
            // written.
            if (ok_str != "")
            {
                bigo2.RemoveAt(ok_status);
                bigo2[ok_status] = ok_str;
            }

            //같은 날자 합치기 2 - 같은 학년, 교과인데 요일이 다른 경우 합치기
            ok_str = "";
            ok_status = 0;
            int ok_status2 = 0;
            // Second merge: records with the same text and the same grade string merge even when
            // not adjacent. Record i gets record j's date and weekday appended after 'ム', j is
            // removed, and the scan restarts. Example: X on 3.02 (월) and X on 3.03 (화), both grade
            // 1, become date '3.02ム3.03' and weekday '월ム화'.
            while (true)
            {
                for (int i = 0; i < bigo2.Count - 1; i++)
                {
                    ok_status = i;
                    string[] ss2 = bigo2[i].Split('ロ');
                    string k1 = ss2[1] + ss2[4];
                    for (int j = i + 1; j < bigo2.Count; j++)
                    {
                        ok_status2 = j;
                        string[] ss3 = bigo2[j].Split('ロ');
                        string k2 = ss3[1] + ss3[4];
                        if (k1 == k2)
                        {
                            string subjstr = "";
                            if (showsubj)
                            {
                                subjstr = get_subj_hap(ss2[5], ss3[5]);
                            }
                            // Grades are kept from record i since they are equal by the key; the
                            // subject merges as in the first pass.
                            ok_str = ss2[0] + "ロ" + ss2[1] + "ロ" + ss2[2] + "ム" + ss3[2] + "ロ" + ss2[3] + "ム" + ss3[3] + "ロ" + ss2[4] + "ロ" + subjstr;
                            break;
                        }
                    }
                    if (ok_str != "") break;
                }
                // As in the first merge, no match ends the scan with ok_status at Count-2, and a
                // match at i = Count-2 is applied after the loop.
                if (ok_status >= bigo2.Count - 2) break;
                bigo2.RemoveAt(ok_status2);
                if (ok_str != "")
                {
                    bigo2[ok_status] = ok_str;
                }
                ok_str = "";
            }
            // Removing j, which lies after i, leaves index i in place for the merged record.
            if (ok_str != "")
            {
                bigo2.RemoveAt(ok_status2);
                bigo2[ok_status] = ok_str;
            }

            // Each record becomes one or more CRLF-ended lines; the trailing line break is trimmed
            // on return.
            string hap_nae = "";
            for (int i = 0; i < bigo2.Count; i++)
            {
                string[] bb = bigo2[i].Split('ロ');
                string p = "";
                // With show_only_banh, only a grade string containing '-' is shown, in parentheses
                // without the grade suffix; every other record gets no grade part.
                if (show_only_banh)
                {
                    if (bb[4].Contains("-"))
                    {
                        p = "(" + conv_conyear(bb[4]) + ")";
                    }
                    else
                    {
                        p = "";
                    }
                }
                else if (bb[4] == "1,2,3,4,5,6" || !showyear)
                {
                    // All six grades, showyear off, or an empty grade field give no grade part.
                    p = "";
                }
                else if (bb[4] == "")
                {
                    p = "";
                }
                else
                {
                    // A dashed string is shown as is. A comma list goes through conv_conyear:
                    // '1,2,3' gives '(1~3학년)', while '1,3' and '1,2' stay as lists.
                    if (bb[4].Contains("-"))
                    {
                        p = "(" + conv_conyear(bb[4]) + ")";
                    }
                    else
                    {
                        p = "(" + conv_conyear(bb[4]) + "학년)";
                    }
                }

                // 'ム' marks a record from the second merge. get_conday_yuil returns either one
                // range text or several date(weekday) pieces joined by 'ム', and each piece becomes
                // its own line with the same text, grades and subject. If only the text holds 'ム',
                // the plain date(weekday) form comes back, matching the branch below.
                if (bigo2[i].Contains("ム"))
                {
                    string q = get_conday_yuil(bb[2], bb[3]);
                    string[] q1 = q.Split('ム');
                    if (q1.Length == 1)
                    {
                        hap_nae += headtext + q + " " + bb[1] + p + get_subj_last(bb[5], showsubj) + "\r\n";
                    } else
                    {
                        string hap_nae2 = "";
                        foreach (var a in q1)
                        {
                            hap_nae2 += headtext + a + " " + bb[1] + p + get_subj_last(bb[5], showsubj) + "\r\n";
                        }
                        hap_nae += hap_nae2;
                    }
                }
                else
                {
                    // Unmerged line: headtext, date, weekday in parentheses, a space, text, grade
                    // part and subject tag. Example with empty headtext: '3.02(월) X(1~3학년)[a]'.
                    hap_nae += headtext + bb[2] + "(" + bb[3] + ") " + bb[1] + p + get_subj_last(bb[5], showsubj) + "\r\n";
                }
            }
            return hap_nae.TrimEnd('\r').TrimEnd('\n');
        }
        /// <summary>
        /// Turns a comma list of strictly consecutive numbers into 'first~last': '2,3,4' → '2~4'.
        /// Strings with '-', strings of three characters or fewer such as '1,2', lists with a gap
        /// such as '1,3,5', and strings that fail int.Parse come back unchanged.
        /// </summary>
        private string conv_conyear(string coyear)
        {
            try
            {
                if (coyear.Contains("-"))
                    return coyear;
                if (coyear.Length <= 3)
                    return coyear;
                string[] andongyear = coyear.Split(',');
                for (int i = 0; i < andongyear.Length - 1; i++)
                {
                    int cnt = int.Parse(andongyear[i]) + 1;
                    int cnt2 = int.Parse(andongyear[i + 1]);
                    if (cnt != cnt2)
                    {
                        return coyear;
                    }
                }
                return andongyear[0] + "~" + andongyear[andongyear.Length - 1];
            }
            catch
            {
                return coyear;
            }
        }
        /// <summary>
        /// Wraps grades for display: "" gives "", all six grades give '(1~6학년)' or "" depending on
        /// showallyear, and any other string goes through conv_conyear with the suffix, e.g.
        /// '4,5,6' → '(4~6학년)'.
        /// </summary>
        public string conv_coyear2(string coyear, bool showallyear)
        {
            if (coyear == "")
                return "";
            else if (coyear == "1,2,3,4,5,6")
            {
                if (showallyear)
                    return "(1~6학년)";
                else
                    return "";
            }
            else
                return "(" + conv_conyear(coyear) + "학년)";
        }
        //날짜가 ム(장구문자) 일 경우에 처리하는 루틴 추가
        //날짜의 (월(요일))이 아닌 (요일)만 출력하기
        private string get_conday_yuil(string mmdd, string yuil)
        {
            // An unmerged date returns 'date(weekday)'. A merged date is split on 'ム'; if the date
            // and weekday counts differ, only the dates come back, comma-joined.
            if (!mmdd.Contains("ム"))
            {
                return mmdd + "(" + yuil + ")";
            }

            string[] mmdd_a = mmdd.Split('ム');
            string[] yuil_a = yuil.Split('ム');
            int mmdd_count = mmdd_a.Length - 1;
            int yuil_count = yuil_a.Length - 1;
            if (mmdd_a.Length != yuil_a.Length)
            {
                string a = "";
                foreach (string bb in mmdd_a)
                {
                    a = a + bb + ",";
                }
                return a.TrimEnd(',');
            }
            else
            {
                List<string> yoil_names = new List<string>(new string[] { "일", "월", "화", "수", "목", "금", "토" });
                // The pieces count as a run when the last weekday sits exactly count-1 places
                // after the first in the Sunday-first list; only the two ends are checked.
                // Example: '월ム화ム수' with three dates gives 1+2 = 3, the index of 수. '월ム금' with two
                // dates gives 2, not 5, so each date is listed separately, joined by 'ム' for the
                // caller to split.
                int start_index = yoil_names.IndexOf(yuil_a[0]) + yuil_a.Length - 1;
                int last_index = yoil_names.IndexOf(yuil_a[yuil_count]);
                if (start_index == last_index)
                {
                    // The end of a range keeps only the part after '.', e.g. '3.02(월)-04(수)', so
                    // every date must contain a '.' or indexing [1] throws.
                    return mmdd_a[0] + "(" + yuil_a[0] + ")-" + mmdd_a[mmdd_count].Split('.')[1] + "(" + yuil_a[yuil_count] + ")";
                }
                else
                {
                    string bb = "";
                    for (int i = 0; i < mmdd_a.Length; i++)
                    {
                        bb = bb + mmdd_a[i] + "(" + yuil_a[i] + ")ム";
                    }
                    return bb.TrimEnd('ム');
                }
            }
        }
        //날짜가 ム(장구문자) 일 경우에 처리하는 루틴 추가
        //날짜의 (월(요일))이 아닌 (요일)만 출력하기
        private string get_conday_yuil_month(string mmdd, string yuil, bool show_month, OleDbConnection Conn)
        {
            // Same shape as get_conday_yuil, but each date passes through conv_dd so the month can
            // be left off. A run is decided by walking sm_md in is_conday_month instead of by
            // weekday positions. Pieces that are not a run return as a bracketed comma list, e.g.
            // '[02(월),06(금)]' when show_month is false.
            if (!mmdd.Contains("ム"))
            {
                return conv_dd(mmdd, show_month) + "(" + yuil + ")";
            }

            string[] mmdd_a = mmdd.Split('ム');
            string[] yuil_a = yuil.Split('ム');
            int mmdd_count = mmdd_a.Length - 1;
            int yuil_count = yuil_a.Length - 1;
            if (mmdd_a.Length != yuil_a.Length)
            {
                string a = "";
                foreach (string bb in mmdd_a)
                {
                    a = a + conv_dd(bb, show_month) + ",";
                }
                return a.TrimEnd(',');
            }
            else
            {
                List<string> yoil_names = new List<string>(new string[] { "일", "월", "화", "수", "목", "금", "토" });
                int start_index = yoil_names.IndexOf(yuil_a[0]);
                int length = yuil_a.Length;
                int last_index = yoil_names.IndexOf(yuil_a[yuil_count]);

                // Each neighbouring pair must pass the sm_md walk, so a run can span days that are
                // stepped over. The range end uses only the part after '.' whatever show_month is.
                if (is_conday_month(mmdd, Conn))
                {
                    return conv_dd(mmdd_a[0], show_month) + "(" + yuil_a[0] + ")-" + mmdd_a[mmdd_count].Split('.')[1] + "(" + yuil_a[yuil_count] + ")";
                }
                else
                {
                    string bb = "";
                    for (int i = 0; i < mmdd_a.Length; i++)
                    {
                        bb = bb + conv_dd(mmdd_a[i], show_month) + "(" + yuil_a[i] + "),";
                    }
                    bb = bb.TrimEnd(',');
                    return "[" + bb + "]";
                }
            }
        }
        /// <summary>
        /// Returns the date whole, or with showmm off only the part after the first '.', e.g.
        /// '3.02' → '02'; a date without '.' throws.
        /// </summary>
        private string conv_dd(string mmdd, bool showmm)
        {
            if (showmm)
                return mmdd;
            else
                return mmdd.Split('.')[1];
        }

        /// <summary>
        /// True only for two or more 'ム' pieces where every neighbouring pair passes the pair
        /// check; a single date gives false.
        /// </summary>
        private bool is_conday_month(string mmdd, OleDbConnection Conn)
        {
            string[] mmdd_a = mmdd.Split('ム');
            if (mmdd_a.Length < 2) return false;

            for (int i = 0; i < mmdd_a.Length - 1; i++)
            {
                if (!is_conday_month(mmdd_a[i], mmdd_a[i + 1], Conn))
                {
                    return false;
                }
            }
            //연속
            return true;
        }

        /// <summary>
        /// Finds the mdno of mmdd in sm_md (the last matching row if several) and walks the rows
        /// mdno+1, mdno+2, … in order. A row whose amd equals mmdd2 gives true, and a row with
        /// bcolor 0, 31, 50, 2, 3 or 7 is stepped over. Any other bcolor, including the empty value
        /// left when no row has that number, gives false, as do an unknown mmdd and reaching 300
        /// steps. Example: mmdd at 40, rows 41 and 42 with bcolor 7, mmdd2 at 43 → true.
        /// </summary>
        private bool is_conday_month(string mmdd, string mmdd2, OleDbConnection Conn)
        {
            string mdno = "";
            string strsql = "Select mdno From sm_md Where amd = ?";
            OleDbCommand cmd = new OleDbCommand(strsql, Conn);
            cmd.Parameters.AddWithValue("@amd", mmdd);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                mdno = dr[0].ToString();
            }
            dr.Close();
            if (mdno == "") return false;
            int mdno2 = int.Parse(mdno) + 1;
            for (int i = 0; i < 300; i++)
            {
                string bcolor = "";
                string strsql2 = "Select mdno, amd, bcolor From sm_md Where mdno = " + mdno2.ToString();
                OleDbCommand cmd2 = new OleDbCommand(strsql2, Conn);
                dr = cmd2.ExecuteReader();
                while (dr.Read())
                {
                    // mdno is reused here to hold the row's amd for the comparison with mmdd2; the
                    // row number itself is carried by mdno2.
                    mdno = dr[1].ToString();
                    bcolor = dr[2].ToString();
                }
                dr.Close();
                if (mdno == "")
                {
                    return false;
                }
                else
                {
                    if (mdno == mmdd2)
                    {
                        return true;
                    }
                    else
                    {
                        //건너뛰어도 되는 것들은 진행시키기
                        if (bcolor == "0" || bcolor == "31" || bcolor == "50" || bcolor == "2" || bcolor == "3" || bcolor == "7")
                        {
                            mdno2 = mdno2 + 1;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Union of two comma lists, sorted as strings and comma-joined: '1,3' and '2,3' give
        /// '1,2,3'. Duplicates already inside y1 are kept.
        /// </summary>
        private string get_hakyun_sort(string y1, string y2)
        {
            string[] y1_arr = y1.Split(',');
            string[] y2_arr = y2.Split(',');
            List<string> hap_year = new List<string>(y1_arr);
            foreach (var t in y2_arr)
            {
                if (!hap_year.Contains(t))
                {
                    hap_year.Add(t);
                }
            }
            hap_year.Sort();
            string t2 = "";
            foreach (var t3 in hap_year)
            {
                t2 = t2 + t3 + ",";
            }
            return t2.TrimEnd(',');
        }
        /// <summary>
        /// Returns empty when either side is empty, the shared subject when both are equal, and
        /// '[a][b]' otherwise. Merging that result again wraps it once more: '[a][b]' with 'c'
        /// gives '[[a][b]][c]'.
        /// </summary>
        private string get_subj_hap(string subj1, string subj2)
        {
            if (subj1 == "" || subj2 == "") return "";
            if (subj1 == "" && subj2 != "") return subj2;
            if (subj1 != "" && subj2 == "") return subj1;
            if (subj1 == subj2) return subj1;
            return "[" + subj1 + "][" + subj2 + "]";
        }
        /// <summary>
        /// Returns the tag for a line: empty when showsubj is off or the subject is empty. A
        /// subject already starting with '[' from get_subj_hap is kept as is; any other subject is
        /// wrapped, 'a' → '[a]'.
        /// </summary>
        private string get_subj_last(string subj, bool showsubj)
        {
            if (!showsubj) return "";
            if (subj == "")
                return "";
            else
            {
                if (subj[0].ToString() == "[")
                    return subj;
                else
                    return "[" + subj + "]";
            }
        }
        /// <summary>
        /// Applies the same spelling unification and the same-text, same-date merge as
        /// set_bigo_hap_subj to the same six-field layout, in place, but has no second merge. Its
        /// lines hold only headtext, text, grade part and subject, with no date.
        /// </summary>
        public string set_day_nae(List<string> bigo2, bool showsubj, bool showyear, string headtext)
        {
            if (bigo2.Count == 0) return "";
            //읽은 항목이 있는지
            List<string> nae = new List<string>();
            List<int> hap_ok = new List<int>();
            for (int i = 0; i < bigo2.Count - 1; i++)
            {
                //0번실 1공백제외날짜 2날짜월식이 있는 날짜 3yuil 4학년 5교과
                string b1 = bigo2[i].Split('ロ')[1];
                string b2 = b1.Replace(" ", "");
                for (int j = i + 1; j < bigo2.Count; j++)
                {
                    if (!hap_ok.Contains(j))
                    {
                        string[] ss2 = bigo2[j].Split('ロ');
                        string y3 = ss2[1];
                        if (b2 == y3.Replace(" ", ""))
                        {
                            hap_ok.Add(j);
                            //0 - 송년과 - 12월1일(월) - 1, 2, 4, 5 - 01교무원, 03교사, 07교장, 11대체 <- ss2 넣기1
                            //0 b1 b2 b3 b4 b5 <- 기준
                            nae.Add(ss2[0] + "ロ" + b1 + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + ss2[4] + "ロ" + ss2[5]);
                        }
                    }
                }
            }
            for (int i = 0; i < hap_ok.Count; i++)
            {
                bigo2[hap_ok[i]] = nae[i];
            }
            // Sorting depends on key hmuk in section set of .\printhml.ini, a path resolved
            // against the current directory. Any value but '0' sorts; '0' keeps the caller's
            // order, so only records that already sit next to each other with equal text and date
            // merge.
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "hmuk") != "0")
            {
                bigo2.Sort();
            }

            //같은 날자 합치기
            string ok_str = "";
            int ok_status = 0;
            while (true)
            {
                for (int i = 0; i < bigo2.Count - 1; i++)
                {
                    ok_status = i;
                    string[] ss2 = bigo2[i].Split('ロ');
                    string[] ss3 = bigo2[i + 1].Split('ロ');
                    string k1 = ss2[1] + ss2[2];
                    string k2 = ss3[1] + ss3[2];
                    if (k1 == k2)
                    {
                        string subjstr = "";
                        if (showsubj)
                        {
                            subjstr = get_subj_hap(ss2[5], ss3[5]);
                        }
                        ok_str = ss2[0] + "ロ" + ss2[1] + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + get_hakyun_sort(ss2[4], ss3[4]) + "ロ" + subjstr;
                        ok_status = i;
                        break;
                    }
                }
                if (ok_status >= bigo2.Count - 2) break;
                bigo2.RemoveAt(ok_status);
                if (ok_str != "")
                {
                    bigo2[ok_status] = ok_str;
                }
                ok_str = "";
            }
            if (ok_str != "")
            {
                bigo2.RemoveAt(ok_status);
                bigo2[ok_status] = ok_str;
            }

            string hap_nae = "";
            for (int i = 0; i < bigo2.Count; i++)
            {
                string[] bb = bigo2[i].Split('ロ');
                string p = "";
                if (bb[4] == "1,2,3,4,5,6" || !showyear)
                {
                    p = "";
                }
                else if (bb[4] == "")
                {
                    p = "";
                }
                else
                {
                    // Testing conv_conyear's output for '-' matches testing the input, since
                    // dashed strings come back unchanged.
                    string pp = conv_conyear(bb[4]);
                    if (pp.Contains("-"))
                    {
                        p = "(" + pp + ")";
                    }
                    else
                    {
                        p = "(" + pp + "학년)";
                    }
                }
                if (bigo2[i].Contains("ム"))
                {
                    hap_nae += headtext + bb[1] + p + get_subj_last(bb[5], showsubj) + "\r\n";
                }
                else
                {
                    hap_nae += headtext + bb[1] + p + get_subj_last(bb[5], showsubj) + "\r\n";
                }
            }
            return hap_nae.TrimEnd('\n').TrimEnd('\r');
        }
        /// <summary>
        /// Works in place on five-field records laid out as in the inline comment and returns
        /// nothing; the caller reads the rewritten list. After spelling unification and sorting,
        /// neighbours with equal text and field 2 are merged. Field 4 is combined piece by piece
        /// through get_yearsubj_hap, and field 3 is kept from the first record.
        /// </summary>
        public void set_day_hangsa_nae(List<string> bigo2)
        {
            if (bigo2.Count == 0) return;
            //읽은 항목이 있는지
            List<string> nae = new List<string>();
            List<int> hap_ok = new List<int>();
            for (int i = 0; i < bigo2.Count - 1; i++)
            {
                //0반  1공백제외 2yo* 3형식있는*appday 4학년, 
                string b1 = bigo2[i].Split('ロ')[1];
                string b2 = b1.Replace(" ", "");
                for (int j = i + 1; j < bigo2.Count; j++)
                {
                    if (!hap_ok.Contains(j))
                    {
                        string[] ss2 = bigo2[j].Split('ロ');
                        string y3 = ss2[1];
                        if (b2 == y3.Replace(" ", ""))
                        {
                            hap_ok.Add(j);
                            //0반  -> b1
                            //1공공 -> b2
                            //2yoil -> ss2[2],
                            //3hhmmdd -> ss2[3]
                            //4학년, -> ss[4]
                            nae.Add(ss2[0] + "ロ" + b1 + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + ss2[4]);
                        }
                    }
                }
            }
            for (int i = 0; i < hap_ok.Count; i++)
            {
                bigo2[hap_ok[i]] = nae[i];
            }
            bigo2.Sort();
            //같은 날자 합치기
            string ok_str = "";
            int ok_status = 0;
            while (true)
            {
                for (int i = 0; i < bigo2.Count - 1; i++)
                {
                    ok_status = i;
                    string[] ss2 = bigo2[i].Split('ロ');
                    string[] ss3 = bigo2[i + 1].Split('ロ');
                    string k1 = ss2[1] + ss2[2];
                    string k2 = ss3[1] + ss3[2];
                    if (k1 == k2)
                    {
                        // Both field-4 strings must split into matching piece counts, as required
                        // by get_yearsubj_hap.
                        string subjstr = get_yearsubj_hap(ss2[4], ss3[4]);
                        ok_str = ss2[0] + "ロ" + ss2[1] + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + subjstr;
                        ok_status = i;
                        break;
                    }
                }
                if (ok_status >= bigo2.Count - 2) break;
                bigo2.RemoveAt(ok_status);
                if (ok_str != "")
                {
                    bigo2[ok_status] = ok_str;
                }
                ok_str = "";
            }
            if (ok_str != "")
            {
                bigo2.RemoveAt(ok_status);
                bigo2[ok_status] = ok_str;
            }
        }
        /// <summary>
        /// Same in-place steps as set_day_hangsa_nae, but merged neighbours take the sorted union
        /// of their field 3 comma lists via get_year_hap and keep field 4 from the first record.
        /// Example: field 3 '2,1' and '3,2' give '1,2,3'.
        /// </summary>
        public void set_day_hangsa_nae_samedayhap(List<string> bigo2)
        {
            if (bigo2.Count == 0) return;
            //읽은 항목이 있는지
            List<string> nae = new List<string>();
            List<int> hap_ok = new List<int>();
            for (int i = 0; i < bigo2.Count - 1; i++)
            {
                //0번실 1공백제외날짜 2날짜월식이 있는 날짜 3yuil 4학년 5교과
                string b1 = bigo2[i].Split('ロ')[1];
                string b2 = b1.Replace(" ", "");
                for (int j = i + 1; j < bigo2.Count; j++)
                {
                    if (!hap_ok.Contains(j))
                    {
                        string[] ss2 = bigo2[j].Split('ロ');
                        string y3 = ss2[1];
                        if (b2 == y3.Replace(" ", ""))
                        {
                            hap_ok.Add(j);
                            nae.Add(ss2[0] + "ロ" + b1 + "ロ" + ss2[2] + "ロ" + ss2[3] + "ロ" + ss2[4]);
                        }
                    }
                }
            }
            for (int i = 0; i < hap_ok.Count; i++)
            {
                bigo2[hap_ok[i]] = nae[i];
            }
            bigo2.Sort();
            //같은 날자 합치기
            string ok_str = "";
            int ok_status = 0;
            while (true)
            {
                for (int i = 0; i < bigo2.Count - 1; i++)
                {
                    ok_status = i;
                    string[] ss2 = bigo2[i].Split('ロ');
                    string[] ss3 = bigo2[i + 1].Split('ロ');
                    string k1 = ss2[1] + ss2[2];
                    string k2 = ss3[1] + ss3[2];
                    if (k1 == k2)
                    {
                        string subjstr = get_year_hap(ss2[3], ss3[3]);
                        ok_str = ss2[0] + "ロ" + ss2[1] + "ロ" + ss2[2] + "ロ" + subjstr + "ロ" + ss2[4];
                        ok_status = i;
                        break;
                    }
                }
                if (ok_status >= bigo2.Count - 2) break;
                bigo2.RemoveAt(ok_status);
                if (ok_str != "")
                {
                    bigo2[ok_status] = ok_str;
                }
                ok_str = "";
            }
            if (ok_str != "")
            {
                bigo2.RemoveAt(ok_status);
                bigo2[ok_status] = ok_str;
            }
        }
        /// <summary>
        /// Sorted union of two comma lists with duplicates removed on both sides, comma-joined. An
        /// empty input gives an empty piece that sorts first: '' and '2' give ',2'.
        /// </summary>
        private string get_year_hap(string year1, string year2)
        {
            string ok_str = "";
            List<string> dx = new List<string>();
            string[] y1 = year1.Split(',');
            string[] y2 = year2.Split(',');
            for (int i = 0; i < y1.Length; i++)
            {
                if (!dx.Contains(y1[i]))
                {
                    dx.Add(y1[i]);
                }
            }
            for (int j = 0; j < y2.Length; j++)
            {
                if (!dx.Contains(y2[j]))
                {
                    dx.Add(y2[j]);
                }
            }
            dx.Sort();
            for (int j = 0; j < dx.Count; j++)
            {
                ok_str = ok_str + dx[j] + ",";
            }
            return ok_str.TrimEnd(',');
        }
        /// <summary>
        /// Pairs the i-th comma piece of each side through hap_subj and joins the results with
        /// commas. subj2 must have at least as many pieces as subj1 or indexing throws, and any
        /// extra pieces of subj2 are ignored. Split always yields at least one piece, so Substring
        /// always has a trailing comma to drop.
        /// </summary>
        private string get_yearsubj_hap(string subj1, string subj2)
        {
            string ok_str = "";
            string[] s1 = subj1.Split(',');
            string[] s2 = subj2.Split(',');
            for (int i = 0; i < s1.Length; i++)
            {
                ok_str = ok_str + hap_subj(s1[i], s2[i]) + ",";
            }
            return ok_str.Substring(0, ok_str.Length - 1);
        }
    }
}
