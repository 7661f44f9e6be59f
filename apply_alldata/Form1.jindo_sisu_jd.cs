/*
 * Rebuilds each class's lesson-progress table in sj1.mdb or sj2.mdb from the yearly calendar in
 * year_table.mdb, and supplies helpers for code conversion, SQL fragments and calendar clean-up.
 * The set_jindo_sisu_jd overloads form a chain. The outer ones open connections and list every
 * "jsubj-jyear-jban" assignment from jundam.mdb. The innermost one, per assignment and semester,
 * keeps the rows whose sgno must stay, clears all sgno/aweekt, hands the remaining calendar
 * lessons out in calendar order, pads a short table with filler rows, restores the kept rows and
 * renumbers sno by sgno. Connections passed in stay owned by the caller; a method closes only
 * connections it opened itself, and the ayear field is filled lazily from usd.ini and then reused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : Form
    {
        #region 기타함수들 ----------------------------------------

        //연간표의 n월n차에 (자율)시수를 추가함. 
        private void save_nono(string mmdd, string chasi, string nn, string jj, OleDbConnection Conny)
        {
            // Adds the token jj+nn to the sp1 list of the calendar row found by date and period.
            // ano stays empty when no row matches, and that empty value is what skips the update.
            // When several rows match, only the first one read is used.
            string ano = "";
            string chul = "";
            OleDbCommand cmd = new OleDbCommand("Select sp1, ano From year_table Where adate = ? and achasi = ?", Conny);
            cmd.Parameters.AddWithValue("?", mmdd);
            cmd.Parameters.AddWithValue("?", chasi);
            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                dr.Read();
                chul = dr[0].ToString();
                ano = dr[1].ToString();
            }
            dr.Close();
            if (ano != "")
            {
                // Contains is a substring test on the whole sp1 text, so nn found anywhere in it,
                // even inside a longer token, blocks the append. A repeated call therefore adds
                // nothing.
                if (!(chul.Contains(nn)))//같은 단과 또는 특활 시수가 있으면 안붙임.
                {
                    // Tokens are joined with the レ separator, e.g. chul "xA", jj "h", nn "B" gives
                    // "xAレhB". An empty sp1 gets just "hB" on the next line, so no leading
                    // separator is written.
                    string chul2 = chul + "レ" + jj + nn;
                    if (chul == "") { chul2 = jj + nn; }

                    OleDbCommand cmdu = new OleDbCommand("update year_table set sp1 = ? where ano = " + ano, Conny);
                    cmdu.Parameters.AddWithValue("?", chul2);
                    cmdu.ExecuteNonQuery();
                }
            }
        }

        private string conv_jj(string a)
        {
            // Maps only "3", "4", "6" and "11" to a one-letter prefix. Any other input, including
            // null, returns the empty string.
            string s = "";
            if (a == "3") { s = "p"; }
            else if (a == "4") { s = "h"; }
            else if (a == "6") { s = "j"; }
            else if (a == "11") { s = "d"; }
            return s;
        }



        /// <summary>
        /// 주어진 문자(차시로 쓰일)에 포함되지 않은 반대 숫자를 반환함. 
        /// ex) "1" --> "0,2,3,4,5,6,7,8,9"
        /// </summary>
        private string danchasi(string chasi)
        {
            // Tests each digit 0–9 as a character of chasi, so a multi-digit value excludes all
            // its digits: "12" gives "0,3,4,5,6,7,8,9". An empty chasi gives all ten digits, and a
            // chasi holding every digit gives "".
            string s = "";
            for (int i = 0; i < 10; i++)
            {
                if (false == chasi.Contains(i.ToString()))
                {
                    s += i.ToString() + ",";
                }
            }
            // The trailing comma left by the loop is trimmed, so the result can be dropped
            // straight into a comma list.
            return s.TrimEnd(',');
        }


        //22년 초, 학년관련 초기세팅
        public void set_jindo_sisu_jd()
        {
            // For that login name the method returns before opening any database.
            if (IniControl.getIni(@".\usd.ini", "login", "aname") == "교육과정담당자")
            {
                return; //안보냄.(sechul_gj2 에서 보냄.)
            }
            // Passing an empty st2 makes every per-subject call look up the semester boundary
            // itself from time_table.
            set_jindo_sisu_jd("");
        }
        /// <summary>
        /// 진도표시수표의 뼈대를 맞춰서 배열함.
        /// </summary>
        public void set_jindo_sisu_jd(string st2)
        {
            // The capacity of 20 is only an initial size; the list grows with the number of jundam
            // rows.
            List<string> alljd = new List<string>(20);
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select jsubj, jyear, jban From jundam", Conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            // Each entry has the form "jsubj-jyear-jban". The per-subject worker splits it on '-'
            // and needs at least three parts.
            while (dr.Read()) { alljd.Add(dr[0].ToString() + "-" + dr[1].ToString() + "-" + dr[2].ToString()); }
            dr.Close();
            // The jundam connection is closed before the progress and calendar files are opened,
            // so only those three stay open during the loop.
            Conn.Close();
            //
            OleDbConnection Conn1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn1.Open();
            OleDbConnection Conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn2.Open();

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            //
            foreach (string a in alljd)
            {
                // Every assignment is processed twice: semester "1" against sj1.mdb, then semester
                // "2" against sj2.mdb. All calls share one calendar connection.
                set_jindo_sisu_jd(Conny, st2, "1", a, Conn1);
                set_jindo_sisu_jd(Conny, st2, "2", a, Conn2);
            }
            Conn1.Close();
            Conn2.Close();
            Conny.Close();
        }
        /// <summary>
        /// 진도표시수표의 뼈대를 맞춰서 배열함.
        /// </summary>
        public void set_jindo_sisu_jd(string st2, OleDbConnection Connj1, OleDbConnection Connj2)
        {
            // Same loop as the overload above, but the caller supplies the two semester
            // connections and keeps ownership of them. Only the calendar connection is opened and
            // closed here.
            List<string> alljd = new List<string>(20);
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select jsubj, jyear, jban From jundam", Conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) { alljd.Add(dr[0].ToString() + "-" + dr[1].ToString() + "-" + dr[2].ToString()); }
            dr.Close();
            Conn.Close();
            //

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            //
            foreach (string a in alljd)
            {
                set_jindo_sisu_jd(Conny, st2, "1", a, Connj1);
                set_jindo_sisu_jd(Conny, st2, "2", a, Connj2);
            }
            Conny.Close();
        }
        /// <summary>
        /// 학기별로 짜놓았는 걸 1학기 또는 2학기를 받아서 그것만 처리함.
        /// </summary>
        public void set_jindo_sisu_jd(string st2, string hakgi)
        {
            // Any hakgi other than "2" opens sj1.mdb. The worker, however, treats every value
            // except "1" as the second-semester range, so hakgi must be "1" or "2".
            string sourc = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if (hakgi == "2") { sourc = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb"; }
            OleDbConnection Conn1 = new OleDbConnection(sourc);
            Conn1.Open();
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();

            // The four-argument overload reads jundam itself. This method only owns the progress
            // and calendar connections.
            set_jindo_sisu_jd(Conny, st2, hakgi, Conn1);

            Conn1.Close();
            Conny.Close();
        }
        /// <summary>
        /// 학기별로 짜놓았는 걸 1학기 또는 2학기를 받아서 그것만 처리함.
        /// </summary>
        public void set_jindo_sisu_jd(OleDbConnection Conny, string st2, string hakgi, OleDbConnection Conn1)
        {
            // Neither Conny nor Conn1 is opened or closed here; both must already be open when
            // this is called.
            List<string> alljd = new List<string>(20);
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select jsubj, jyear, jban From jundam", Conn);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read()) { alljd.Add(dr[0].ToString() + "-" + dr[1].ToString() + "-" + dr[2].ToString()); }
            dr.Close();
            Conn.Close();
            //

            foreach (string a in alljd)
            {
                set_jindo_sisu_jd(Conny, st2, hakgi, a, Conn1);
            }
        }
        /// <summary>
        /// 년도별 학기별로 Conny를 넣고, 학기와 선택된 과목을 넣으면 진도양식표가 이미 보고되어져있는 경우 '진도영역...'구간의 차시를 첨가하는 것으로 해서 수정완료...
        /// 다만, 실제 진도 기록은 되지 않은 교과가 많은 경우에는 오류가 나올것임.
        /// </summary>
        public void set_jindo_sisu_jd(OleDbConnection Conny, string st2, string hakgi, string selected_subj, OleDbConnection Conn1)
        {
            # region 선언부
            // st2 is a local copy, so the value looked up from time_table lasts only for this
            // call. Callers passing "" repeat the lookup for every assignment.
            if (st2 == "")
            {
                OleDbCommand cmdst2 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny); OleDbDataReader drst2 = cmdst2.ExecuteReader(); drst2.Read();
                st2 = drst2[0].ToString(); drst2.Close();
            }
            string[] sa = selected_subj.Split('-');
            // Worked example for "자율-4-1": jdgg becomes "자-41", the token form used in the
            // calendar's asubj, and pp_sj becomes "4자_1", the progress table name. Only the first
            // character of jsubj is used.
            string jdgg = sa[0][0].ToString() + "-" + sa[1] + sa[2];//
            string pp_sj = sa[1] + sa[0][0].ToString() + "_" + sa[2];
            string selected_ano;
            // st2 is concatenated into the SQL as a number. Semester 1 takes calendar rows before
            // it, and any other hakgi takes rows from it onward.
            if (hakgi == "1") { selected_ano = "ano < " + st2; } else { selected_ano = "ano >= " + st2; }

            List<string> list_jindogwa = new List<string>();//
            // Parallel to list_jindogwa: index i holds the aweekt of the calendar lesson whose
            // anow is list_jindogwa[i].
            List<string> list_chasi_jindogwa = new List<string>();

            List<string> list_sjsubj_sgno_allgwa = new List<string>();//

            List<string> list_jindogwa_no_sjsubj_sgno = new List<string>();//
            // Parallel to list_jindogwa_no_sjsubj_sgno: these are the calendar lessons still to be
            // handed to free rows, with their aweekt.
            List<string> list_chasi_jogwa_no_sjsubj_sgno = new List<string>();
            
            // The three _jogwa lists are parallel by index and describe one row each (sgno, sno2,
            // aweekt). They are used to restore those rows after the wipe below.
            List<string> list_sjsubj_sgno_jogwa = new List<string>();
            List<string> list_sjsubj_sgno2_jogwa = new List<string>();
            List<string> list_sjsubj_aweekt_jogwa = new List<string>();
            List<string> list_sjsubj_sgno2_nonjogwa = new List<string>();
            List<string> list_sjsubj_sgno_jogwa__to_year_table = new List<string>();
            # endregion



            //첨가진도목록 : list_jindogwa, list_sjsubj_sgno_allgwa <-- 진도표, 
            OleDbCommand cmd2 = new OleDbCommand("Select sgno, sno2, sp_i, aweekt, sp1 From " + pp_sj + " order by sgno", Conn1);
            // Rows are read in sgno order. Rows with an empty sgno are skipped here, so they enter
            // no list and are treated as free rows later.
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            while (dr2.Read())
            {
                string csgno = dr2[0].ToString();
                if (csgno != "")
                {
                    list_sjsubj_sgno_allgwa.Add(csgno);
                    // A row keeps its sgno when sp_i is non-empty or sp1 is exactly "g". All other
                    // rows with an sgno lose it at the wipe and may receive a different lesson.
                    if (dr2[2].ToString() != "" || dr2[4].ToString() == "g")
                    {
                        list_sjsubj_sgno_jogwa.Add(csgno);
                        list_sjsubj_sgno2_jogwa.Add(dr2[1].ToString());
                        list_sjsubj_aweekt_jogwa.Add(dr2[3].ToString());
                        list_sjsubj_sgno_jogwa__to_year_table.Add(csgno);
                    }
                    else
                    {
                        list_sjsubj_sgno2_nonjogwa.Add(dr2[1].ToString());
                    }
                }
            }
            dr2.Close();
            //
            set_jd_gosgno_yeartable(pp_sj, list_sjsubj_sgno_jogwa__to_year_table, Conny);
            


            //진도표의 진도차시의 목록 얻기 list_jindogwa , list_chasi_jindogwa <-- 연간표에서 수행
            OleDbCommand cmd = new OleDbCommand("Select anow, aweekt, asubj From year_table Where (" + selected_ano + ") and (ailsu in('1', '5', '4')) order by ano", Conny);
            dr2 = cmd.ExecuteReader();
            while (dr2.Read())
            {
                // asubj holds レ-separated class tokens. A row is added once for each token equal
                // to jdgg, so a duplicated token adds that lesson twice.
                foreach (string jj in dr2[2].ToString().Split('レ'))
                {
                    if (jj == jdgg)
                    {
                        list_jindogwa.Add(dr2[0].ToString());
                        list_chasi_jindogwa.Add(dr2[1].ToString());
                    }
                }
            }
            dr2.Close();

            //진도에는 있지만 교과목록에는 없는 것을 분류해냄
            for (int i = 0; i < list_jindogwa.Count; i++)
            {
                string allsgno = list_jindogwa[i];
                if (false == list_sjsubj_sgno_jogwa.Contains(allsgno))
                {
                    list_jindogwa_no_sjsubj_sgno.Add(allsgno);
                    list_chasi_jogwa_no_sjsubj_sgno.Add(list_chasi_jindogwa[i]);
                }
            }

            //jogwa내의 sgno, sno2, aweekt의 지우기 ,
            new OleDbCommand("update " + pp_sj + " set sgno = '', aweekt = ''", Conn1).ExecuteNonQuery();
            // 연간에는 있는데 교과목록이없는 분류를 대응하는 연간표의 sno로 교과테이블에 삽입하기! (학기말총정리로...)
            int secs1 = list_jindogwa.Count;
            // COUNT comes back as a boxed integer and is unboxed to int. It counts every row of
            // the table, kept ones included.
            int nn2 = (int)new OleDbCommand("Select count(sno) From " + pp_sj, Conn1).ExecuteScalar();
            // The target is one row per calendar lesson of this class. For example, 30 rows and 34
            // lessons append 4 filler rows numbered sno 31 to 34.
            if (nn2 < secs1)
            {
                int nn3 = nn2 + 1;
                int n5 = secs1 - nn2;
                for (int i = 0; i < n5; i++)
                {
                    string ssdan = "학기말 총정리";
                    string ssubj = "한 학기 동안 배운 내용 총정리하기";
                    string ssut = "";
                    //20230418 추가
                    string ssyoung = "";
                    // pp_sj[1] is the subject character, e.g. "자" in "4자_1". Only the four listed
                    // characters give a label; others leave ssyoung empty.
                    if (pp_sj.Length >= 4) {
                        string x1 = pp_sj[1].ToString();
                        if (x1 == "자") { ssyoung = "자율활동"; }
                        else if (x1 == "동") { ssyoung = "동아리활동"; }
                        else if (x1 == "봉") { ssyoung = "봉사활동"; }
                        else if(x1 == "진"){ ssyoung = "진로활동"; }
                    }

                    // Values are inserted by position: ayoung receives ssut, which is always "",
                    // and sgs receives ssyoung. The filler text and scs/sct of '1' are the same
                    // for every appended row.
                    new OleDbCommand("insert into " + pp_sj + "(sno, sdan, ssub, scs, sct, ayoung, sgs) values(" + nn3.ToString() + ", '" + ssdan + "', '" + ssubj + "', '1', '1', '" + ssut + "', '" + ssyoung + "')", Conn1).ExecuteNonQuery();                    
                    nn3++;
                }
            }
            //연간정보를 교과테이블에 삽입
            int secs = list_jindogwa_no_sjsubj_sgno.Count;
            int nn = 0;
            // Free rows, meaning those whose sno2 is not among the kept rows, are visited in sno
            // order and receive queued lessons one by one. Appended filler rows are included when
            // they have an sno2.
            if (secs > 0)
            {
                cmd2 = new OleDbCommand("Select sno2 From " + pp_sj + " order by sno", Conn1);
                dr2 = cmd2.ExecuteReader();
                while (dr2.Read())
                {
                    string sno2 = dr2[0].ToString();
                    if (false == list_sjsubj_sgno2_jogwa.Contains(sno2))
                    {
                        // The loop stops once every queued lesson has a row. If there are fewer
                        // free rows than lessons, the remaining lessons stay unassigned.
                        if (nn >= secs) { break; }

                        OleDbCommand cmdu = new OleDbCommand("update " + pp_sj + " set sgno = ?, aweekt = ? where sno2 = " + sno2, Conn1);
                        cmdu.Parameters.AddWithValue("?", list_jindogwa_no_sjsubj_sgno[nn]);
                        cmdu.Parameters.AddWithValue("?", list_chasi_jogwa_no_sjsubj_sgno[nn]);
                        cmdu.ExecuteNonQuery();
                        nn++; //insert할때마다 nn 증가시킬것.
                    }
                }
                dr2.Close();
            }
            //예전데이터 삽입!! 기존의 것 다시 sgno, aweekt삽입함.
            for (int i = 0; i < list_sjsubj_sgno2_jogwa.Count; i++)
            {
                OleDbCommand cmdu = new OleDbCommand("update " + pp_sj + " set sgno = ?, aweekt = ? where sno2 = " + list_sjsubj_sgno2_jogwa[i], Conn1);
                cmdu.Parameters.AddWithValue("?", list_sjsubj_sgno_jogwa[i]);
                cmdu.Parameters.AddWithValue("?", list_sjsubj_aweekt_jogwa[i]);
                cmdu.ExecuteNonQuery();
            }

            //sno를 진도순서에 맞게 재배열함.
            int num = 8000;
            SortedDictionary<string, string> stsj = new SortedDictionary<string, string>();
            cmd2 = new OleDbCommand("Select sgno, sno2 From " + pp_sj + " order by sno", Conn1);
            dr2 = cmd2.ExecuteReader();
            while (dr2.Read())
            {
                string newsgno = conv_4sgno(dr2[0].ToString(), ref num);
                // When two rows produce the same key, only the first (lowest old sno) is kept. The
                // later row is not renumbered and keeps its old sno.
                if (false == stsj.ContainsKey(newsgno))
                {
                    stsj.Add(newsgno, dr2[1].ToString());
                }
            }
            dr2.Close();

            // Example: keys "0512", "1003", "8001" give sno 1, 2 and 3 to the rows with sgno 512,
            // 1003 and empty.
            int num2 = 1;
            foreach (KeyValuePair<string, string> gg in stsj)
            {
                new OleDbCommand("update " + pp_sj + " set sno = " + num2.ToString() + " where sno2 = " + gg.Value, Conn1).ExecuteNonQuery();
                num2++;
            }

        }




        /// <summary>
        /// 교육과정 진도 작성 직후 각 사용자의 sp1에 선택 교과목이 포함되어 있지 않으면 자동으로 추가해 줌.
        /// </summary>
        private void set_jd_gosgno_yeartable(string subt, List<string> sj_sgno_g, OleDbConnection Conny)
        {
            // For subt "4자_1": search_gwa is "4-1" and changmn_alone is "자-41". Names without '_'
            // or with a first part shorter than two characters are skipped.
            string[] gos = subt.Split('_');
            if (gos.Length >= 2 && gos[0].Length >= 2)
            {
                string search_gwa = subt[0].ToString() + "-" + gos[1];
                string changmn_alone = subt[1].ToString() + "-" + subt[0].ToString() + gos[1];

                foreach (string sgno in sj_sgno_g)
                {
                    // Every calendar row whose anow equals the kept sgno is checked, not just the
                    // first.
                    OleDbCommand cmd = new OleDbCommand("Select asubj, sp1, ano From year_table Where anow = ?", Conny);
                    cmd.Parameters.AddWithValue("?", sgno);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        bool need_add = true;
                        string sp1 = dr[1].ToString();
                        if (sp1 != "")
                        {
                            foreach (string y in sp1.Split(new char[] { 'レ' }))
                            {
                                // Substring(1) drops the first character of each sp1 token before
                                // comparing. A token whose remainder equals search_gwa means the
                                // row already has this class and needs no change.
                                if (y != "" && search_gwa == y.Substring(1)) { need_add = false; break; }
                            }
                        }
                        if (need_add)
                        {
                            string asubj = dr[0].ToString();
                            List<string> allsubj = new List<string>(asubj.Split(new char[] { 'レ' }));
                            // The token is appended only if absent. The update below runs anyway,
                            // writing back the same text when nothing was added.
                            if (false == allsubj.Contains(changmn_alone))
                            {
                                asubj = asubj + "レ" + changmn_alone;
                            }
                            // An empty asubj turns into "レ自-41"-style text with a leading
                            // separator; TrimStart removes it so the stored list starts with the
                            // token itself.
                            asubj = asubj.TrimStart('レ');
                            OleDbCommand cmdu = new OleDbCommand("update year_table set asubj = ? where ano = " + dr[2].ToString(), Conny);
                            cmdu.Parameters.AddWithValue("?", asubj);
                            cmdu.ExecuteNonQuery();
                        }
                    }
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// 영역별 교과목명 영역 빼기
        /// </summary>
        private List<string> dell_youngyuk(List<string> ss)
        {
            // Builds a new list without the seven area codes and keeps the order of the remaining
            // items. The input list is not modified.
            List<string> nn = new List<string>(new string[] { "바", "슬", "즐", "자", "동", "봉", "진" });
            List<string> tt = new List<string>();
            foreach (string be in ss)
            {
                if (!nn.Contains(be)) { tt.Add(be); }
            }
            return tt;
        }
        /// <summary>
        /// 창의적체험활동의 세부영역(자율, 동아리, 봉사, 진로)을 창으로 통일,
        /// </summary>
        private string conv_y_to_chang(string ss)
        {
            // Only the four listed codes become "창". Everything else, including "안", is returned
            // unchanged.
            if (ss == "자" || ss == "동" || ss == "봉" || ss == "진") { return "창"; }
            return ss;
        }
        /// <summary>
        /// 창의적체험활동의 세부영역(자율, 동아리, 봉사, 진로)을 창으로 통일,
        /// </summary>
        private string conv_y_to_chang_tong(string ss)
        {
            // Same as conv_y_to_chang, but "바", "슬" and "즐" also collapse to "통".
            if (ss == "바" || ss == "슬" || ss == "즐") { return "통"; }
            if (ss == "자" || ss == "동" || ss == "봉" || ss == "진") { return "창"; }
            return ss;
        }
        /// <summary>
        /// 창의적체험활동의 세부영역(자율, 동아리, 봉사, 진로)으로 풀이
        /// </summary>
        private string conv_chang_youngyukfull(string ss, string syear)
        {
            // The label for "자" depends on the grade: syear "1" to "4" gives one text, and any
            // other value, including "5", "6" or "", gives the other.
            if (ss == "자")
            {
                if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                {
                    return "자율⋅자치활동";
                }
                else { return "자율활동"; }
            }
            // The other three activity codes map to fixed labels. Any code not listed is returned
            // as is.
            if (ss == "동") { return "동아리활동"; }
            if (ss == "봉") { return "봉사활동"; }
            if (ss == "진") { return "진로활동"; }
            return ss;
        }
        /// <summary>
        /// 영역이 통합교과인지 불연속 체험인지 분류
        /// </summary>
        private bool is_tonghap(string yy) //즐슬바(See()이두사) 통합교과 및 창의적체험활동의 통합
        {
            // Also accepts "통", the value conv_y_to_chang_tong produces, so results of that
            // conversion still test true.
            if (yy == "즐" || yy == "슬" || yy == "바" || yy == "통") { return true; }
            return false;
        }
        /// <summary>
        /// 영역이 통합교과인지 불연속 체험인지 분류
        /// </summary>
        private bool is_changche(string yy)//지자동봉진(금영체음미) : 자율,동아리,봉사,진로
        {
            // Besides the four detail codes, this also accepts "안" and the merged "창".
            if (yy == "자" || yy == "동" || yy == "봉" || yy == "진" || yy == "안" || yy == "창") { return true; }
            return false;
        }
        /// <summary>
        /// 영역이 통합교과인지 불연속 체험인지 분류
        /// </summary>
        private bool is_changchey(string yy)//지자동봉진(금영체음미) : 자율,동아리,봉사,진로, 창의적체험활동의 넓은 영역의 개념 안,창은 대답 안 함.
        {
            // Narrower than is_changche: "안" and "창" return false here.
            if (yy == "자" || yy == "동" || yy == "봉" || yy == "진") { return true; }
            return false;
        }

        //sgno를 4자리로 변환함.
        private string conv_4sgno(string a, ref int num)
        {
            // Each empty sgno advances the shared counter, so successive blanks get distinct,
            // increasing values, e.g. 8001 then 8002 when num starts at 8000.
            if (a == "")
            {
                num = num + 1;
                return num.ToString(); //년간에 없으면 목록 뒤로 처리함.
            }
            else if (a.Length == 3) { return "0" + a; }
            return a;
        }

        //sgno를 3자리로 변환함.
        private string conv_3sgno(string a)
        {
            // The input must be non-empty, since a[0] throws on "". Values starting with 8 or 9,
            // like the ones conv_4sgno makes for blanks, become "". A leading 0 is dropped: "0512"
            // gives "512".
            string s1 = a[0].ToString();
            if (s1 == "8" || s1 == "9") { return ""; }
            else if (s1 == "0") { return a.Substring(1); }
            return a;
        }

        /// <summary>
        /// 진도table의 sgno로 year_table에서 진도차시목록 검색
        /// </summary>
        private string get_aweekt_from_yeartable(string sgno, OleDbConnection Conny)
        {
            // With several matching rows, the aweekt of the last one read is returned, and no
            // ORDER BY fixes which one that is. With no match, "" is returned.
            string asu = "";
            OleDbCommand cmd = new OleDbCommand("Select aweekt From year_table Where anow = ?", Conny);
            cmd.Parameters.AddWithValue("?", sgno);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                asu = dr[0].ToString();
            }
            dr.Close();
            return asu;
        }
        //n학년 ANO학기의 파라미터를 받아서....
        private string year_sql()
        {
            // ayear is loaded from usd.ini only when empty and is stored in the field, so later
            // helpers reuse it without reading the file again.
            if (ayear == "")
            {
                ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            }
            string syear = ayear;
            // Grades "1" to "6" return a fragment like " and y3 = '1'". Any other value returns
            // "1".
            string semsqlano = "1";
            if (syear == "1") { semsqlano = " and y1 = '1'"; }
            else if (syear == "2") { semsqlano = " and y2 = '1'"; }
            else if (syear == "3") { semsqlano = " and y3 = '1'"; }
            else if (syear == "4") { semsqlano = " and y4 = '1'"; }
            else if (syear == "5") { semsqlano = " and y5 = '1'"; }
            else if (syear == "6") { semsqlano = " and y6 = '1'"; }
            return semsqlano;
        }
        private string year_sql(string syear)
        {
            // Same mapping as the parameterless overload, but it takes the grade directly and
            // leaves the ayear field untouched.
            string semsqlano = "1";
            if (syear == "1") { semsqlano = " and y1 = '1'"; }
            else if (syear == "2") { semsqlano = " and y2 = '1'"; }
            else if (syear == "3") { semsqlano = " and y3 = '1'"; }
            else if (syear == "4") { semsqlano = " and y4 = '1'"; }
            else if (syear == "5") { semsqlano = " and y5 = '1'"; }
            else if (syear == "6") { semsqlano = " and y6 = '1'"; }
            return semsqlano;
        }
        /// <summary>
        /// 진도용 과목, 관리형 스샘 추가, 일정 삭제 등의 경우 sno2의 순서대로 차시부터 다시 정렬하게 함. 
        /// </summary>
        private void sj_arrange_sno_by_sgno2(string subj, OleDbConnection Connsj)
        {
            // Rows with an sgno are numbered first, in sgno then sno order. Rows without one
            // follow in their previous sno order. Example: 3 with and 2 without give sno 1 to 3,
            // then 4 and 5.
            List<string> sgno2 = new List<string>();
            List<string> nonsgno2 = new List<string>();

            OleDbCommand cmd = new OleDbCommand("Select sgno, sno2 From " + subj + " order by sgno, sno", Connsj);
            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                if (dr[0].ToString() != "") { sgno2.Add(dr[1].ToString()); }
                else { nonsgno2.Add(dr[1].ToString()); }
            }
            dr.Close();
            // n runs on across both loops, so the second group continues directly after the first
            // without gaps.
            int n = 1;
            for (int i = 0; i < sgno2.Count; i++)
            {
                new OleDbCommand("update " + subj + " set sno = " + n.ToString() + " where sno2 = " + sgno2[i], Connsj).ExecuteNonQuery();
                n++;
            }
            for (int i = 0; i < nonsgno2.Count; i++)
            {
                new OleDbCommand("update " + subj + " set sno = " + n.ToString() + " where sno2 = " + nonsgno2[i], Connsj).ExecuteNonQuery();
                n++;
            }
        }
        /// <summary>
        /// 과목명의 sgno가 4글자가 아니면 앞에 0을 추가해서 반환함. 
        /// </summary>
        private string conv_4num_sgno(string a)
        {
            // Exactly one "0" is added to anything not 4 characters long: "512" gives "0512", but
            // "12" gives "012".
            if (a.Length == 4) { return a; }
            return "0" + a;
        }

        /// <summary>
        /// 1학년용 자율동아리봉사진로 과목명을 학년의 경우 음과 체를 즐길교과로, 최근 두학년은 합해서 안즐로 반환함. 
        /// </summary>
        public string[] convert_goju_subj_name(string[] aa)
        {
            // Loads ayear lazily like year_sql, then delegates with it.
            if (ayear == "")
            {
                ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            }
            return convert_goju_subj_name(aa, ayear);
        }

        /// <summary>
        /// 1학년용 자율동아리봉사진로 과목명을 학년의 경우 음과 체를 즐길교과로, 최근 두학년은 합해서 안즐로 반환함.
        /// </summary>
        public string[] convert_goju_subj_name(string[] aa, string syear)
        {
            // ss refers to the same array as aa, so the caller's array is changed in place and the
            // same array is returned.
            string[] ss = aa;
            // Grades 5 and 6 only turn "안" into "자". Grades outside "1" to "6" leave the array
            // unchanged.
            if (syear == "5" || syear == "6")
            {
                for (int i = 0; i < ss.Length; i++) { if (ss[i] == "안") { ss[i] = "자"; } }
            }
            else if (syear == "3" || syear == "4")
            {
                for (int i = 0; i < ss.Length; i++)
                {
                    switch (ss[i])
                    {
                        case "실":
                            ss[i] = "과";
                            break;
                        case "안":
                        case "봉":
                            ss[i] = "자";
                            break;
                    }
                }
            }
            else if (syear == "1" || syear == "2")
            {
                // Grades 1 and 2 remap many codes, while "안" is left as is in this branch. Null
                // elements match no case and stay null.
                for (int i = 0; i < ss.Length; i++)
                {
                    switch (ss[i])
                    {
                        case "실":
                        case "과":
                            ss[i] = "슬";
                            break;
                        case "영":
                            ss[i] = "자";
                            break;
                        case "체":
                        case "음":
                        case "미":
                            ss[i] = "즐";
                            break;
                        case "도":
                        case "사":
                            ss[i] = "바";
                            break;
                        case "봉":
                            ss[i] = "자";
                            break;
                    }
                }
            }
            return ss;
        }
        public char convert_goju_subj_name2(char aa)
        {
            // Loads ayear lazily, then delegates to the two-argument char version.
            if (ayear == "")
            {
                ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            }
            return convert_goju_subj_name2(aa, ayear);
        }
        /// <summary>
        /// 1학년용 자율동아리봉사진로 과목명을 학년의 경우 음과 체를 즐길교과로, 최근 두학년은 합해서 안즐로 반환함.
        /// </summary>
        public char convert_goju_subj_name2(char aa, string syear)
        {
            // Same grade rules as the array version, except that in grades 1 and 2 '영' has no case
            // here and is returned unchanged.
            char l = aa;
            if (syear == "5" || syear == "6")
            {
                if (l == '안') { l = '자'; }
            }
            else if (syear == "3" || syear == "4")
            {
                switch (l)
                {
                    case '실': l = '과'; break;
                    case '안':
                    case '봉': l = '자'; break;
                }
            }
            else if (syear == "1" || syear == "2")
            {
                switch (l)
                {
                    case '과':
                    case '실': l = '슬'; break;
                    case '체':
                    case '음':
                    case '미': l = '즐'; break;
                    case '도':
                    case '사': l = '바'; break;
                    case '봉': l = '자'; break;
                }
            }
            return l;
        }

        /// <summary>
        /// 학교설정표에 변경사항을 입학, 입학준비 주간들의 값을 바꾼다.
        /// </summary>
        private void set_iphak_jolup(OleDbConnection Conn_year_table, OleDbConnection Conn2_sm_md)
        {
            // Only grades "1" and "6" change anything; other grades return without touching the
            // database.
            if (ayear == "")
            {
                ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            }
            if (ayear == "1")
            {
                // A basesmmd row with abase '8' and a calendar row with that date and achasi '0'
                // must both exist, or reading the reader throws. GetInt32 also requires ano to be
                // a 32-bit integer.
                OleDbCommand cmdj = new OleDbCommand("Select basemd From basesmmd Where abase = '8' ", Conn2_sm_md); OleDbDataReader drj = cmdj.ExecuteReader(); drj.Read();
                string midmd = drj[0].ToString();
                drj.Close();
                OleDbCommand cmdx = new OleDbCommand("Select ano From year_table Where adate = ? and achasi = '0'", Conn_year_table); cmdx.Parameters.AddWithValue("?", midmd); OleDbDataReader drx = cmdx.ExecuteReader(); drx.Read();
                int midano = drx.GetInt32(0); drx.Close();
                // Every calendar row before that boundary gets ailsu '8', and the method returns.
                new OleDbCommand("update year_table set ailsu = '8' where ano < " + midano.ToString(), Conn_year_table).ExecuteNonQuery();
                return;
            }
            else if (ayear == "6")
            {
                OleDbCommand cmdj = new OleDbCommand("Select basemd From basesmmd Where abase = '9' ", Conn2_sm_md); OleDbDataReader drj = cmdj.ExecuteReader(); drj.Read();
                string midmd = drj[0].ToString();
                drj.Close();
                OleDbCommand cmdx = new OleDbCommand("Select ano From year_table Where adate = ? and achasi = '9'", Conn_year_table); cmdx.Parameters.AddWithValue("?", midmd); OleDbDataReader drx = cmdx.ExecuteReader(); drx.Read();
                int midano = drx.GetInt32(0); drx.Close();
                // For grade 6 the boundary comes from abase '9' and achasi '9', and the rows after
                // it get ailsu '8'.
                new OleDbCommand("update year_table set ailsu = '8' where ano > " + midano.ToString(), Conn_year_table).ExecuteNonQuery();
            }

        }

        /// <summary>
        /// 교육과정에 의한 초등학교 입학초기 주간에 대해 교과 스샘 선생님들의 시수 상태를 초등학교 1,2학년 전용으로 변경시킴.
        /// 연간표 <--> 교과표
        /// </summary>
        private void set_iphak_jolup_jd(OleDbConnection Conn_year_table, OleDbConnection Conn2_sm_md, List<string> jd_1hak, List<string> jd_2hak)
        {
            bool not_hak1 = false;
            bool not_hak2 = false;

            // Each entry must be non-empty, since jj[0] throws on "". A leading '1' in jd_1hak, or
            // a leading '6' in jd_2hak, turns on the matching phase.
            foreach (string jj in jd_1hak) { if (jj[0] == '1') { not_hak1 = true; } }
            foreach (string jj in jd_2hak) { if (jj[0] == '6') { not_hak2 = true; } }

            if (not_hak1)
            {
                OleDbCommand cmdj = new OleDbCommand("Select basemd From basesmmd Where abase = '8' ", Conn2_sm_md); OleDbDataReader drj = cmdj.ExecuteReader(); drj.Read();
                string midmd = drj[0].ToString();
                drj.Close();
                OleDbCommand cmdx = new OleDbCommand("Select ano From year_table Where adate = ? and achasi = '0'", Conn_year_table); cmdx.Parameters.AddWithValue("?", midmd); OleDbDataReader drx = cmdx.ExecuteReader(); drx.Read();
                int midano = drx.GetInt32(0); drx.Close();

                OleDbCommand cmd = new OleDbCommand("Select ano, asubj From year_table Where ano < " + midano.ToString(), Conn_year_table);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string exasubj = dr[1].ToString();
                    if (exasubj != "")
                    {
                        List<string> ll = new List<string>();
                        foreach (string jj in exasubj.Split(new Char[] { 'レ' }))
                        {
                            if (jj != "")
                            {
                                // In tokens shaped like jdgg, e.g. "자-41", index 2 is the jyear
                                // digit, so this drops grade-1 tokens before the boundary. Tokens
                                // shorter than 3 characters throw.
                                if (jj[2].ToString() != "1") { ll.Add(jj); }
                            }
                        }
                        // Kept tokens are sorted and rejoined with レ. A row whose tokens were all
                        // removed gets asubj "".
                        ll.Sort();
                        string hxs = "";
                        foreach (string s in ll) { hxs = hxs + s + "レ"; }
                        hxs = hxs.TrimEnd('レ');
                        OleDbCommand cmdu = new OleDbCommand("update year_table set asubj = ? where ano = " + dr[0].ToString(), Conn_year_table);
                        cmdu.Parameters.AddWithValue("?", hxs);
                        cmdu.ExecuteNonQuery();
                    }

                }
                dr.Close();
            }

            // When jolup_later returns true, this branch runs whether or not not_hak2 is set. Its
            // return then skips the not_hak2 phase entirely.
            if (jolup_later(Conn2_sm_md))
            {
                OleDbCommand cmdj = new OleDbCommand("Select basemd From basesmmd Where abase = '7' ", Conn2_sm_md); OleDbDataReader drj = cmdj.ExecuteReader(); drj.Read();
                string midmd = drj[0].ToString();
                drj.Close();
                OleDbCommand cmdx = new OleDbCommand("Select ano From year_table Where adate = ? and achasi = '9'", Conn_year_table); cmdx.Parameters.AddWithValue("?", midmd); OleDbDataReader drx = cmdx.ExecuteReader(); drx.Read();
                int midano = drx.GetInt32(0); drx.Close();
                
                OleDbCommand cmd = new OleDbCommand("Select ano, asubj From year_table Where ano > " + midano.ToString(), Conn_year_table);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string exasubj = dr[1].ToString();
                    if (exasubj != "")
                    {
                        List<string> ll = new List<string>();
                        foreach (string jj in exasubj.Split(new Char[] { 'レ' }))
                        {
                            if (jj != "")
                            {
                                // Opposite filter to the one below: after the abase '7' boundary,
                                // only tokens whose jyear digit is '6' are kept.
                                if (jj[2].ToString() == "6") { ll.Add(jj); }
                            }
                        }
                        ll.Sort();
                        string hxs = "";
                        {
                            foreach (string s in ll) { hxs = hxs + s + "レ"; }
                            hxs = hxs.TrimEnd('レ');
                            OleDbCommand cmdu = new OleDbCommand("update year_table set asubj = ? where ano = " + dr[0].ToString(), Conn_year_table);
                            cmdu.Parameters.AddWithValue("?", hxs);
                            cmdu.ExecuteNonQuery();
                        }
                    }
                }
                dr.Close();
                return;
            }
                
            if (not_hak2)
            {

                OleDbCommand cmdj = new OleDbCommand("Select basemd From basesmmd Where abase = '9' ", Conn2_sm_md); OleDbDataReader drj = cmdj.ExecuteReader(); drj.Read();
                string midmd = drj[0].ToString();
                drj.Close();
                OleDbCommand cmdx = new OleDbCommand("Select ano From year_table Where adate = ? and achasi = '9'", Conn_year_table); cmdx.Parameters.AddWithValue("?", midmd); OleDbDataReader drx = cmdx.ExecuteReader(); drx.Read();
                int midano = drx.GetInt32(0); drx.Close();


                OleDbCommand cmd = new OleDbCommand("Select ano, asubj From year_table Where ano > " + midano.ToString(), Conn_year_table);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    string exasubj = dr[1].ToString();
                    if (exasubj != "")
                    {
                        List<string> ll = new List<string>();
                        foreach (string jj in exasubj.Split(new Char[] { 'レ' }))
                        {
                            if (jj != "")
                            {
                                // After the abase '9' boundary, tokens whose jyear digit is '6'
                                // are removed and all others are kept.
                                if (jj[2].ToString() != "6") { ll.Add(jj); }
                            }
                        }
                        ll.Sort();
                        string hxs = "";
                        {
                            foreach (string s in ll) { hxs = hxs + s + "レ"; }
                            hxs = hxs.TrimEnd('レ');
                            OleDbCommand cmdu = new OleDbCommand("update year_table set asubj = ? where ano = " + dr[0].ToString(), Conn_year_table);
                            cmdu.Parameters.AddWithValue("?", hxs);
                            cmdu.ExecuteNonQuery();
                        }
                    }
                }
                dr.Close();

            }
        }



        //list<string>, list<int>의 배열을 순서대로 랜덤화함.
        private void set_random_arry(List<string> alist)
        {
            // Shuffles in place by swapping each position with a random index anywhere in the
            // list. The seed takes the low 32 bits of the current ticks, and an empty list is left
            // as is.
            Random n = new Random((int)DateTime.Now.Ticks);
            for (int i = 0; i < alist.Count; i++)
            {
                int rnd = n.Next(alist.Count);
                string temp = alist[i];
                alist[i] = alist[rnd];
                alist[rnd] = temp;
            }
        }
        private void set_random_arry(List<int> alist)
        {
            // Same swap loop for integers, but the seed is the current millisecond, a value from 0
            // to 999.
            Random n = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < alist.Count; i++)
            {
                int rnd = n.Next(alist.Count);
                int temp = alist[i];
                alist[i] = alist[rnd];
                alist[rnd] = temp;
            }
        }

        //교과를 비교하여, 서로 다르면 true, 같으면 false
        public bool isdifferentsubj(string aa, string bb)
        {
            // Plain string inequality with no mapping of area codes; see isdifferentsubj2 for
            // that.
            if (aa == bb) { return false; }
            return true;
        }
        /// <summary>
        /// 창의적체험활동 교육과정과 교과의 변기시 영역별 특수성을 강조함.
        /// </summary>
        private bool isdifferentsubj2(string aa, string bb)
        {
            if (aa == bb) { return false; }

            // "창" counts as equal to any of "자", "동", "봉", "진" and "안", in either argument order:
            // ("창", "봉") gives false and ("창", "바") gives true.
            if (aa == "창")
            {
                if (bb == "자" || bb == "동" || bb == "봉" || bb == "진" || bb == "안")
                { return false; }
                return true;
            }
            else if (bb == "창")
            {
                if (aa == "자" || aa == "동" || aa == "봉" || aa == "진" || aa == "안")
                { return false; }
                return true;
            }
            // Two different codes where neither is "창" are always different, e.g. ("자", "동") gives
            // true.
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not during
            // finalization. The base call then releases the form's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
