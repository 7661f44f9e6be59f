/*
 * Rewrites subject codes and allocation strings held in Jet databases opened through OleDb. One
 * group reads a semester boundary number, st2, from time_table in year_table.mdb and relabels
 * year_table rows whose asubj is 자, 동, 봉, 진 or 창, either from table 창 of the semester's sj
 * database or from quota lists and random picks. Another group picks, for each dan row in
 * sm_md.mdb, the 'ヲ'/'レ'-delimited entry that lists the ini-configured aban. The rest build
 * subject lists from ini files or jundam.mdb and pass them to the set_chasi_subj2 overload that
 * takes connections. Overloads without connection arguments open their own by relative file name,
 * delegate, then close them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.smhamsu;
using System.Data.OleDb; 

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Handles both semesters in one pass, sharing one year_table.mdb connection. Semester "1"
        /// is paired with sj1.mdb and "2" with sj2.mdb; because the worker selects ano below st2
        /// for one and at or above st2 for the other, the two calls touch disjoint year_table rows.
        /// </summary>
        public void apply_jindo_chang_yungyuk_year_table()
        {
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection ConnSj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
            ConnSj1.Open();
            OleDbConnection ConnSj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
            ConnSj2.Open();

            // The order of the two calls does not matter, since neither call changes which rows
            // the other one selects.
            apply_jindo_chang_yungyuk_year_table("1", Conny, ConnSj1);
            apply_jindo_chang_yungyuk_year_table("2", Conny, ConnSj2);

            Conny.Close();
            ConnSj1.Close();
            ConnSj2.Close();
        }

        /// <summary>
        /// A hakgi of "0" means both semesters and is routed to the parameterless overload. Any
        /// other value becomes part of the file name, so "2" opens sj2.mdb. The worker only checks
        /// for "2", so any other value gets the first-semester row range.
        /// </summary>
        public void apply_jindo_chang_yungyuk_year_table(string hakgi)
        {
            if (hakgi == "0")
            {
                apply_jindo_chang_yungyuk_year_table();
                return;
            }
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection ConnSj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj" + hakgi + ".mdb");
            ConnSj.Open();
            apply_jindo_chang_yungyuk_year_table(hakgi, Conny, ConnSj);
            Conny.Close();
            ConnSj.Close();
        }

        /// <summary>
        /// Matches year_table rows to the semester's table 창 row by row: the n-th non-empty sgs, in
        /// sno order, decides the asubj of the n-th selected ano. Both connections must already be
        /// open, and this method leaves them open.
        /// </summary>
        public void apply_jindo_chang_yungyuk_year_table(string hakgi, OleDbConnection Conny, OleDbConnection ConnSj)
        {
            string sttu1 = "Select st2 From time_table Where u1 = '2' ";
            OleDbCommand com = new OleDbCommand(sttu1, Conny);
            OleDbDataReader reader = com.ExecuteReader();
            // Reads only the first row with u1 = '2'. If no such row exists, the reader[0] access
            // that follows throws, so time_table must have one.
            reader.Read();
            string st2 = reader[0].ToString();
            reader.Close();

            List<string> year_list_anos = new List<string>(100);
            // st2 is concatenated into the SQL as text, so it must be a number. For example, with
            // st2 = 100, semester 1 takes ano 1..99 and semester "2" takes ano 100 and above, both
            // in ascending ano order so they pair with sgs in sno order.
            sttu1 = "Select ano From year_table Where asubj in('자', '동', '봉', '진', '창') and ailsu in('1', '5') and ano < " + st2 + " order by ano";
            if (hakgi == "2")
            {
                sttu1 = "Select ano From year_table Where asubj in('자', '동', '봉', '진', '창') and ailsu in('1', '5') and ano >= " + st2 + " order by ano";
            }
            OleDbCommand com1 = new OleDbCommand(sttu1, Conny);
            reader = com1.ExecuteReader();
            while (reader.Read())
            {
                year_list_anos.Add(reader[0].ToString());
            }
            reader.Close();

            int cn = 0;
            string subj = "";
            int cntcnt = year_list_anos.Count;
            // If no year_table rows qualify, table 창 is never read and nothing changes.
            if (cntcnt > 0)
            {
                sttu1 = "Select sgs From 창 order by sno";
                OleDbCommand com2 = new OleDbCommand(sttu1, ConnSj);
                reader = com2.ExecuteReader();
                while (reader.Read())
                {
                    subj = reader[0].ToString();
                    // Empty sgs values are skipped without using up an ano. Non-empty values use
                    // one slot even when they cause no update.
                    if (subj != "")
                    {
                        // Only the first character counts. For example, with anos [12, 15, 20] and
                        // sgs ["진로", "", "창", "자율"], ano 12 becomes 진, the empty value is skipped,
                        // 15 stays as it is because 창 is not in the list, and 20 becomes 자.
                        subj = subj[0].ToString();
                        if (subj == "자" || subj == "동" || subj == "봉" || subj == "진")
                        {
                            OleDbCommand cmd = new OleDbCommand("update year_table set asubj = '" + subj + "' where ano = " + year_list_anos[cn], Conny);
                            cmd.ExecuteNonQuery();
                        }
                        cn++;
                        // The loop stops once every selected ano has been paired. Extra 창 rows are
                        // ignored, and if there are fewer sgs values, the trailing anos keep their
                        // asubj.
                        if (cn == cntcnt)
                        {
                            break;
                        }
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Returns "-1" when the huno has any active row whose huha is 6, 0, 31, 50 or 7. Otherwise
        /// it returns dchi merged with the huchasi values of its huha '4' rows, sorted and joined
        /// with commas.
        /// </summary>
        private string get_hangsachasi_hap(string[] dchi, string mdno, string yy, OleDbConnection Conn_smmd)
        {
            bool hangsa = false;
            // The column is chosen by yy, so yy "3" tests column y3. Reading a single row is
            // enough to decide the result.
            OleDbCommand cmd = new OleDbCommand("Select huha From huhangsa Where huno = " + mdno + " and y" + yy + "= '1' and huha in ( '6', '0', '31', '50', '7')", Conn_smmd);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                hangsa = true;
                break;
            }
            reader.Close();
            if (hangsa)
            {
                return "-1";
            }

            List<string> hangsa_chasis = new List<string>();
            cmd = new OleDbCommand("Select huchasi From huhangsa Where huno = " + mdno + " and y" + yy + "= '1' and huha = '4'", Conn_smmd);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // huchasi holds a comma list. Values repeated across rows are added only once.
                foreach (string c in reader[0].ToString().Split(','))
                {
                    if (!hangsa_chasis.Contains(c))
                    {
                        hangsa_chasis.Add(c);
                    }
                }
            }
            reader.Close();

            // dchi is copied first, so only the huchasi values are checked against it. Duplicates
            // already inside dchi stay. For example, dchi ["3","1"] with huchasi "2,3" sorts to
            // "1,2,3".
            List<string> uru_chasi = new List<string>(dchi);

            foreach (string c in hangsa_chasis)
            {
                if (!uru_chasi.Contains(c))
                {
                    uru_chasi.Add(c);
                }
            }
            uru_chasi.Sort();
            string tt = "";
            foreach (string c in uru_chasi)
            {
                tt += c + ",";
            }
            // If dchi is empty and no rows are found, the result is an empty string.
            tt = tt.TrimEnd(',');
            return tt;
        }

        /// <summary>
        /// Opens sm_md.mdb only for the duration of the call, and passes it to the overload below.
        /// </summary>
        private void apply_bandanchuk(string syear)
        {
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sm_md.mdb");
            Conn_smmd.Open();
            apply_bandanchuk(syear, Conn_smmd);
            Conn_smmd.Close();
        }

        /// <summary>
        /// Each dan row's bd{syear} value is a list of entries separated by 'ヲ'. Each entry has the
        /// fields mdno, md, mdlong, chasi and a comma list of ban values, separated by 'レ'. The
        /// first entry whose ban list contains aban is copied into the row's own columns.
        /// </summary>
        private void apply_bandanchuk(string syear, OleDbConnection Conn_smmd)
        {
            // An empty syear falls back to ayear from usd.ini. The value "0" means there is
            // nothing to apply.
            if (syear == "")
            {
                syear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (syear == "0")
            {
                return;
            }
            // Builds the clause that clears every other bd column. It is built once, because it
            // depends only on syear.
            string bdnae_sql = get_bdnae_mungi_sql(syear);
            string aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
            string sttt1 = "Select bd" + syear + ", sno From dan";
            OleDbCommand cmdddd = new OleDbCommand(sttt1, Conn_smmd);
            OleDbDataReader redr = cmdddd.ExecuteReader();
            while (redr.Read())
            {
                string bds = redr[0].ToString();
                // For example, with aban "5", the value "11レAレAlongレ1,2レ3,4ヲ12レBレBlongレ3レ5"
                // matches the second entry, so the row gets mdno 12, md B, mdlong Blong and chasi
                // 3.
                foreach (string c in bds.Split('ヲ'))
                {
                    string[] cc = c.Split('レ');
                    // Entries with fewer than five fields cannot carry a ban list, so they are
                    // passed over.
                    if (cc.Length >= 5)
                    {
                        List<string> myban = new List<string>(cc[4].Split(','));
                        if (myban.Contains(aban))
                        {
                            // OleDb binds '?' placeholders by position, not by name. The
                            // AddWithValue calls must therefore follow the order in which the
                            // placeholders appear.
                            sttt1 = "update dan set mdno = ?, md = ?, mdlong = ?, chasi = ? where sno = ?";
                            OleDbCommand cmdddd1 = new OleDbCommand(sttt1, Conn_smmd);
                            cmdddd1.Parameters.AddWithValue("@mdno", cc[0]);
                            cmdddd1.Parameters.AddWithValue("@md", cc[1]);
                            cmdddd1.Parameters.AddWithValue("@mdlong", cc[2]);
                            cmdddd1.Parameters.AddWithValue("@chasi", cc[3]);
                            cmdddd1.Parameters.AddWithValue("@sno", redr[1]);
                            cmdddd1.ExecuteNonQuery();
                            // Only the first matching entry is applied, even if later entries also
                            // list aban.
                            break;
                        }
                    }
                }
                // Every row is rewritten whether or not an entry matched. bd{syear} keeps its
                // value and the other bd columns are set to empty strings.
                sttt1 = "update dan set bd" + syear + " = ?, " + bdnae_sql + " where sno = ?";
                OleDbCommand cmdd1 = new OleDbCommand(sttt1, Conn_smmd);
                cmdd1.Parameters.AddWithValue("@bd", bds);
                cmdd1.Parameters.AddWithValue("@sno", redr[1]);
                cmdd1.ExecuteNonQuery();
            }
            redr.Close();

        }

        /// <summary>
        /// Produces an assignment list for columns bd1 to bd6, leaving out the one equal to yy. For
        /// example, yy "3" gives "bd1 = '', bd2 = '', bd4 = '', bd5 = '', bd6 = ''". A yy outside 1
        /// to 6 clears all six.
        /// </summary>
        private string get_bdnae_mungi_sql(string yy)
        {
            string bdnae_sql = "";
            for (int cc = 1; cc < 7; cc++)
            {
                string cccc = cc.ToString();
                if (cccc != yy)
                {
                    bdnae_sql += "bd" + cccc + " = '', ";
                }
            }
            // The first TrimEnd removes the trailing space, so the second can then remove the
            // final comma.
            return bdnae_sql.TrimEnd().TrimEnd(',');
        }

        /// <summary>
        /// Removes ban from the ban list of every entry in an allocation string. Entries whose list
        /// becomes empty are dropped. For example, removing "3" from
        /// "11レAレAlongレ1レ3,4ヲ12レBレBlongレ3レ3" leaves "11レAレAlongレ1レ4".
        /// </summary>
        private string get_remove_myban(string ban, string nn)
        {
            string bandan = "";
            foreach (string nnnn in nn.Split('ヲ'))
            {
                // An entry with fewer than five fields throws at n[4]. The empty catch then drops
                // it from the result, and only the first five fields of the other entries are
                // written back.
                try
                {
                    string[] n = nnnn.Split('レ');
                    List<string> myban = new List<string>(n[4].Split(','));
                    string updan = "";
                    foreach (string m in myban)
                    {
                        if (m != ban)
                        {
                            updan += m + ",";
                        }
                    }
                    updan = updan.TrimEnd(',');
                    if (updan != "")
                    {
                        bandan += n[0] + "レ" + n[1] + "レ" + n[2] + "レ" + n[3] + "レ" + updan + "ヲ";
                    }
                }
                catch { }
            }
            return bandan.TrimEnd('ヲ');
        }

        public void convert_changche_young(OleDbConnection Conny, OleDbConnection Connsj1, OleDbConnection Consj2)
        {
            string sttu1 = "Select st2 from time_table Where u1 = '2' ";
            OleDbCommand com = new OleDbCommand(sttu1, Conny);
            OleDbDataReader ylli = com.ExecuteReader();
            ylli.Read();
            // int.Parse throws when st2 is not numeric, and the earlier Read throws when
            // time_table has no u1 = '2' row.
            int st2 = int.Parse(ylli[0].ToString());
            ylli.Close();
            convert_changche_young(Conny, st2, Connsj1, Consj2);
        }

        /// <summary>
        /// Decides, for each semester side of stt2, whether any 창 rows with ailsu 1 or 5 remain.
        /// The replacement step runs only for a side that has such rows.
        /// </summary>
        public void convert_changche_young(OleDbConnection Conny, int stt2, OleDbConnection Connsj1, OleDbConnection Consj2)
        {
            bool changche_in_1hak = false, changche_in_2hak = false;
            OleDbCommand cmd = new OleDbCommand("Select asubj from year_table where ano < " + stt2 + " and asubj = '창' and ailsu in ('1', '5')", Conny);
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                changche_in_1hak = true;
            }
            reader.Close();
            cmd = new OleDbCommand("Select asubj from year_table where ano >= " + stt2 + " and asubj = '창' and ailsu in ('1', '5')", Conny);
            reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                changche_in_2hak = true;
            }
            reader.Close();
            convert_changche_young(Conny, stt2, changche_in_1hak, changche_in_2hak, Connsj1, Consj2);
        }

        /// <summary>
        /// Replaces each remaining 창 row with a concrete subject. For each semester it builds a
        /// list of subject codes from the quotas given by get_school_psisu_changche_yung, minus the
        /// rows that already hold those subjects. It pads the list with random picks, then assigns
        /// the codes to the 창 rows in ano order.
        /// </summary>
        public void convert_changche_young(OleDbConnection Conny, int stt2, bool changche_in_1hak, bool changche_in_2hak, OleDbConnection Connsj1, OleDbConnection Consj2)
        {
            // ayear is a shared field. Once it has been loaded from usd.ini it stays set for later
            // calls on this form.
            if (ayear == "")//전체적으로 해야할 경우 ayear 받기 추가
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            OleDbDataReader reader;
            List<string> subjs_1hak = new List<string>(100);
            List<string> subjs_2hak = new List<string>(100);

            List<int>[] arr_div_n;

            List<string> arr_divn_subj = new List<string>();
            // The position of each code in this list is also its index in the quota lists and in
            // the count arrays below. For ayear 1 to 4, 봉 is not offered.
            if (ayear == "1" || ayear == "2" || ayear == "3" || ayear == "4")
            {
                arr_divn_subj.Add("자");
                arr_divn_subj.Add("동");
                arr_divn_subj.Add("진");
            }
            else
            {
                arr_divn_subj.Add("자");
                arr_divn_subj.Add("동");
                arr_divn_subj.Add("봉");
                arr_divn_subj.Add("진");
            }

            // Random is seeded from the clock, so repeated runs can assign different subjects.
            Random randm = new Random();
            int arr_counts = arr_divn_subj.Count;
            if (changche_in_1hak | changche_in_2hak)
            {
                // Index 0 of the result is used for the first semester and index 1 for the second.
                // It is fetched only when at least one side needs filling.
                arr_div_n = new g_siilsu_get.Form1(1).get_school_psisu_changche_yung(ayear);
                if (changche_in_1hak)
                {
                    int[] about_changche_1hak = new int[5];
                    int chang_count = 0;
                    // This count also takes ailsu '4' rows, which the final update does not touch.
                    // chang_count can therefore exceed the number of rows that get replaced.
                    OleDbCommand cmd = new OleDbCommand("Select asubj, ano from year_table where ano < " + stt2 + " and asubj in ('자', '동', '봉', '진', '창') and ailsu in ('1', '5', '4')", Conny);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string sbj = reader[0].ToString();
                        // Counts existing rows per subject position. 봉 gets no per-subject count
                        // when it is not in arr_divn_subj.
                        int ii = arr_divn_subj.IndexOf(sbj);
                        if (ii != -1)
                        {
                            about_changche_1hak[ii]++;
                        }
                        if (sbj == "창")
                        {
                            chang_count++;
                        }
                        else
                        {
                            // The last slot totals all non-창 rows. It is not read by the quota
                            // subtraction, which stops at arr_div_n[0].Count.
                            about_changche_1hak[about_changche_1hak.Length - 1]++;
                        }
                    }
                    reader.Close();
                    // A first quota of -1 means no quota list: every 창 row gets a random subject.
                    if (arr_div_n[0][0] == -1)
                    {
                        for (int g = 0; g < chang_count; g++)
                        {
                            subjs_1hak.Add(arr_divn_subj[randm.Next(arr_counts)]);
                        }
                        set_random_arry(subjs_1hak);
                    }
                    else
                    {
                        // A subject already at or above its quota gets a non-positive div_number
                        // and adds nothing. For example, quotas [3,2,2], existing counts 자 1, 동 2,
                        // 진 0 and chang_count 5 give 자,자,진,진, which is then padded with one random
                        // code.
                        for (int g = 0; g < arr_div_n[0].Count; g++)
                        {
                            int div_number = arr_div_n[0][g] - about_changche_1hak[g];
                            for (int h = 0; h < div_number; h++)
                            {
                                subjs_1hak.Add(arr_divn_subj[g]);
                            }
                        }
                        set_random_arry(subjs_1hak);

                        // Padding is added after set_random_arry, so any random extras come at the
                        // end of the list. A list longer than chang_count is not trimmed; its
                        // extra codes go unused.
                        int dd = chang_count - subjs_1hak.Count;
                        if (dd > 0)
                        {
                            for (int g = 0; g < dd; g++)
                            {
                                subjs_1hak.Add(arr_divn_subj[randm.Next(arr_counts)]);
                            }
                        }
                    }

                }
                if (changche_in_2hak)
                {
                    // Same steps as the first semester, applied to ano at or above stt2 with quota
                    // list index 1.
                    int[] about_changche_1hak = new int[5];
                    int chang_count = 0;
                    OleDbCommand cmd = new OleDbCommand("Select asubj, ano from year_table where ano >= " + stt2 + " and asubj in ('자', '동', '봉', '진', '창') and ailsu in ('1', '5', '4')", Conny);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string sbj = reader[0].ToString();
                        int ii = arr_divn_subj.IndexOf(sbj);
                        if (ii != -1)
                        {
                            about_changche_1hak[ii]++;
                        }
                        if (sbj == "창")
                        {
                            chang_count++;
                        }
                        else
                        {
                            about_changche_1hak[about_changche_1hak.Length - 1]++;
                        }
                    }
                    reader.Close();
                    if (arr_div_n[1][0] == -1)
                    {
                        for (int g = 0; g < chang_count; g++)
                        {
                            subjs_2hak.Add(arr_divn_subj[randm.Next(arr_counts)]);
                        }
                        set_random_arry(subjs_2hak);
                    }
                    else
                    {
                        for (int g = 0; g < arr_div_n[1].Count; g++)
                        {
                            int div_number = arr_div_n[1][g] - about_changche_1hak[g];
                            for (int h = 0; h < div_number; h++)
                            {
                                subjs_2hak.Add(arr_divn_subj[g]);
                            }
                        }
                        set_random_arry(subjs_2hak);
                        int dd = chang_count - subjs_2hak.Count;
                        if (dd > 0)
                        {
                            for (int g = 0; g < dd; g++)
                            {
                                subjs_2hak.Add(arr_divn_subj[randm.Next(arr_counts)]);
                            }
                        }
                    }
                }
            }
            // Assigns the prepared codes one by one to the 창 rows in ascending ano order.
            if (changche_in_1hak)//----------- 1학기
            {
                int nCnt = 0;
                OleDbCommand cmd = new OleDbCommand("Select asubj, ano from year_table where ano < " + stt2 + " and asubj = '창' and ailsu in ('1', '5') order by ano", Conny);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        // Reaching an index past the end of the list, or any failure of this
                        // update, falls through to the catch.
                        OleDbCommand cmd1 = new OleDbCommand("update year_table set asubj ='" + subjs_1hak[nCnt] + "' where ano = " + reader[1].ToString(), Conny);
                        cmd1.ExecuteNonQuery();
                    }
                    catch
                    {
                        // Fallback: a row that could not take its prepared code becomes 자, so no 창
                        // row with ailsu 1 or 5 is left on this side.
                        OleDbCommand cmd1 = new OleDbCommand("update year_table set asubj ='자' where ano = " + reader[1].ToString(), Conny);
                        cmd1.ExecuteNonQuery();
                    }
                    nCnt++;
                }
                reader.Close();
            }
            if (changche_in_2hak)//---- 2 학기 
            {
                int nCnt = 0;
                OleDbCommand cmd = new OleDbCommand("Select asubj, ano from year_table where ano >= " + stt2 + " and asubj = '창' and ailsu in ('1', '5') order by ano", Conny);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    try
                    {
                        OleDbCommand cmd1 = new OleDbCommand("update year_table set asubj ='" + subjs_2hak[nCnt] + "' where ano = " + reader[1].ToString(), Conny);
                        cmd1.ExecuteNonQuery();
                    }
                    catch
                    {
                        OleDbCommand cmd1 = new OleDbCommand("update year_table set asubj ='자' where ano = " + reader[1].ToString(), Conny);
                        cmd1.ExecuteNonQuery();
                    }
                    nCnt++;
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Rebuilds subject chasi data for every subject of the logged-in year. An ayear of "0"
        /// means the jundam table is used instead.
        /// </summary>
        public void new_set_jindochasi_allsubj()
        {
            if (ayear == "")//전체적으로 해야할 경우 ayear 받기 추가
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            string autochasi = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "autochasi");
            // When autochasi is "0", only ayear 1 and 2 continue, and for those years the list is
            // limited to 바, 슬 and 즐.
            if (autochasi == "0" && ayear != "1" && ayear != "2")
            {
                return;
            }

            List<string> list = new List<string>(12);
            OleDbDataReader reader;
            if (ayear != "0")
            {
                // For ayear 1 and 2, the orid.ini entry is replaced by a fixed list.
                string allsubj_str = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear);
                if (ayear == "1" || ayear == "2")
                {
                    if (autochasi == "0")
                    {
                        allsubj_str = "바,슬,즐";
                    }
                    else
                    {
                        allsubj_str = "국,수,바,슬,즐,통,창";
                    }
                }
                // A and B are always appended. If the orid.ini value is empty, this yields an
                // empty first entry followed by A and B.
                allsubj_str += ",A,B";
                foreach (string c in allsubj_str.Split(','))
                {
                    list.Add(c);
                }
                OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
                Connsj1.Open();
                OleDbConnection Consj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
                Consj2.Open();
                OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sm_md.mdb");
                Conn_smmd.Open();
                // No year_table connection is passed for single-year lists; only the jundam branch
                // supplies one.
                set_chasi_subj2(list, Connsj1, Consj2, Conn_smmd, null);

                Connsj1.Close();
                Consj2.Close();
                Conn_smmd.Close();
            }
            else
            {
                OleDbConnection Conn_jundam = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=jundam.mdb");
                Conn_jundam.Open();
                OleDbCommand cmd = new OleDbCommand("Select jyear, jsubj, jban From jundam order by jyear, jban, jsubj", Conn_jundam);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // A key is jyear, the first character of jsubj, '_' and jban. For example,
                    // "3", "국어", "2" gives "3국_2". An empty jsubj throws here.
                    string jundambeum = reader[0].ToString() + reader[1].ToString()[0].ToString() + "_" + reader[2].ToString();
                    if (!list.Contains(jundambeum))
                    {
                        list.Add(jundambeum);
                    }
                }
                reader.Close();
                Conn_jundam.Close();

                OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
                Connsj1.Open();
                OleDbConnection Consj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
                Consj2.Open();
                OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sm_md.mdb");
                Conn_smmd.Open();


                // year_table.mdb is opened only in this branch and handed over with the
                // jundam-based keys.
                OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
                Conny.Open();
                set_chasi_subj2(list, Connsj1, Consj2, Conn_smmd, Conny);

                Connsj1.Close();
                Consj2.Close();
                Conn_smmd.Close();
                Conny.Close();
            }
        }

        /// <summary>
        /// Variant of the method above that uses connections the caller already holds and does not
        /// close them. Only the jundam connection is opened and closed here.
        /// </summary>
        public void new_set_jindochasi_allsubj(OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Conn_smmd, OleDbConnection Conny)
        {
            if (ayear == "")//전체적으로 해야할 경우 ayear 받기 추가
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            string autochasi = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "autochasi");
            if (autochasi == "0" && ayear != "1" && ayear != "2")
            {
                return;
            }

            List<string> list = new List<string>(12);
            OleDbDataReader reader;
            if (ayear != "0")
            {
                string allsubj_str = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear);
                if (ayear == "1" || ayear == "2")
                {
                    if (autochasi == "0")
                    {
                        allsubj_str = "바,슬,즐";
                    }
                    else
                    {
                        allsubj_str = "국,수,바,슬,즐,통,창";
                    }
                }
                foreach (string c in allsubj_str.Split(','))
                {
                    list.Add(c);
                }
                // Appended after the split, so an empty orid.ini value leaves an empty entry
                // before A and B.
                list.Add("A");
                list.Add("B");
            }
            else
            {
                OleDbConnection Conn_jundam = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=jundam.mdb");
                Conn_jundam.Open();
                OleDbCommand cmd = new OleDbCommand("Select jyear, jsubj, jban From jundam order by jyear, jban, jsubj", Conn_jundam);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    string jundambeum = reader[0].ToString() + reader[1].ToString()[0].ToString() + "_" + reader[2].ToString();
                    if (!list.Contains(jundambeum))
                    {
                        list.Add(jundambeum);
                    }
                }
                reader.Close();
                Conn_jundam.Close();
            }

            // Unlike the self-opening overload, Conny is passed through in both branches,
            // including single-year lists.
            set_chasi_subj2(list, Connsj1, Connsj2, Conn_smmd, Conny);
        }

        /// <summary>
        /// Splits a comma list and drops empty pieces, so "국,,수," becomes ["국","수"].
        /// </summary>
        public void set_chasi_subj2(string subj)
        {
            List<string> ll = new List<string>();
            foreach (string c in subj.Split(','))
            {
                if (c != "")
                {
                    ll.Add(c);
                }
            }
            set_chasi_subj2(ll);
        }

        /// <summary>
        /// Opens the connections for a subject list, applying the same autochasi limit as the
        /// methods above. The list passed in can be changed in place.
        /// </summary>
        public void set_chasi_subj2(List<string> subj_list)
        {
            if(subj_list.Count==0)
            {
                return;
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0")
            {
                if (ayear == "")//전체적으로 해야할 경우 ayear 받기 추가
                {
                    ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                if (ayear != "1" && ayear != "2")
                {
                    return;
                }
                else
                {
                    // When autochasi is "0", a list without 통, 바, 슬 or 즐 has nothing to apply.
                    // Otherwise the caller's list is cleared and replaced with exactly 바, 슬 and 즐.
                    if (!subj_list.Contains("통") && !subj_list.Contains("바") && !subj_list.Contains("슬") && !subj_list.Contains("즐"))
                    {
                        return;
                    }
                    else
                    {
                        subj_list.Clear();
                        subj_list.Add("바");
                        subj_list.Add("슬");
                        subj_list.Add("즐");
                    }
                }
            }

            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
            Connsj1.Open();
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
            Connsj2.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sm_md.mdb");
            Conn_smmd.Open();

            // Only the first entry decides the branch. A multi-character key, such as the jundam
            // form "3국_2", opens year_table.mdb; a single-character code passes null.
            if (subj_list[0].Length > 1)
            {
                OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
                Conny.Open();
                set_chasi_subj2(subj_list, Connsj1, Connsj2, Conn_smmd, Conny);
                Conny.Close();
            }
            else
            {
                set_chasi_subj2(subj_list, Connsj1, Connsj2, Conn_smmd, null);
            }

            Connsj1.Close();
            Connsj2.Close();
            Conn_smmd.Close();
        }

        /// <summary>
        /// Wraps one subject in a list and forwards it with the caller's connections. This path
        /// skips the autochasi check of the list-only overload.
        /// </summary>
        public void set_chasi_subj2(string subj, OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Connsmmd, OleDbConnection Conny)
        {
            List<string> ll = new List<string>();
            ll.Add(subj);
            set_chasi_subj2(ll, Connsj1, Connsj2, Connsmmd, Conny);
        }

    }
}
