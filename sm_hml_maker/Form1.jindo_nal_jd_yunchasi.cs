/*
 * Builds the dated teaching-plan rows for one class subject in one term. It reads the school
 * calendar from year_table.mdb, lesson rows from the term's sj database and event rows from
 * sm_md.mdb. The main builder first lists the calendar dates tied to the class and sorts them into
 * lesson days and event days. It then fills the lesson columns from the subject table, pads them,
 * and splices event rows in at their date positions. Afterwards it can number repeated lessons as
 * "n/total" sets through the get_yunchasiset_jd helpers and attach past assessment notes found by
 * select_suhp_sgno_nae, with each switch read from printhml.ini.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;
using dravalio.schoolmaster.inicls;
using System.Data.OleDb;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens year_table.mdb and the term's sj&lt;hakgi&gt;.mdb (hakgi "2" gives sj2.mdb), hands
        /// both open connections to the overload below and closes them after it returns. The
        /// overload's result is passed back unchanged.
        /// </summary>
        private int get_subj_jindo_nal_list_new_jd(string subjname, string ayearr, string hakgi, string cyungyuk, out List<string> a_week, out List<string> a_weekgigan, out List<string> a_date, out List<string> a_yuil,
            out List<string> a_dan, out List<string> a_nae, out List<string> a_chasi, out List<string> a_page, out List<string> a_bigo, out List<string> a_jujae, out List<string> a_spi, out List<string> a_sungch, out List<string> a_young, out List<string> a_month)
        {
            string YearDB = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string SubjDB = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb";
            OleDbConnection Conny = new OleDbConnection(YearDB);
            Conny.Open();
            OleDbConnection Connsj = new OleDbConnection(SubjDB);
            Connsj.Open();
                        
            int result = this.get_subj_jindo_nal_list_new_jd(Conny, Connsj, subjname, ayearr, hakgi, cyungyuk, out a_week, out a_weekgigan, out a_date, out a_yuil,
                out a_dan, out a_nae, out a_chasi, out a_page, out a_bigo, out a_jujae, out a_spi, out a_sungch, out a_young, out a_month);


            Conny.Close(); Connsj.Close();
            return result;
        }

        /// <summary>
        /// 리턴값 0은 실패
        /// </summary>
        private int get_subj_jindo_nal_list_new_jd(OleDbConnection Conny, OleDbConnection Connsj, string subjname, string ayearr, string hakgi, string cyungyuk, out List<string> a_week, out List<string> a_weekgigan, out List<string> a_date, out List<string> a_yuil,
            out List<string> a_dan, out List<string> a_nae, out List<string> a_chasi, out List<string> a_page, out List<string> a_bigo, out List<string> a_jujae, out List<string> a_spi, out List<string> a_sungch, out List<string> a_young, out List<string> a_month)
        {
            //설정
            string[] subjnamear = subjname.Split('-');
            // For subjname "국어-5-1" the parts are "국어", "5" and "1", giving sucont "5국_1" (the
            // lesson table name in the sj database) and subclass "국-51" (the class code searched
            // for in year_table). subjname needs at least three '-'-separated parts, or the
            // indexing here throws.
            string sucont = subjnamear[1] + subjnamear[0][0].ToString() + "_" + subjnamear[2];
            string subclass = subjnamear[0][0].ToString() + "-" + subjnamear[1] + subjnamear[2];
            // This instance, built with argument 1, supplies conv_week_adjsetting and
            // get_subj_year_sisu_jdnew further down.
            g_siilsu_get.Form1 forall = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            

            // pp_subjg keeps the sgno key of each row in the same order as a_dan, and it is the
            // table used to place assessment notes at the end. For event rows it receives the anow
            // value found for the event's date and period.
            List<string> pp_subjg = new List<string>(150);
            a_week = new List<string>(150);
            a_weekgigan = new List<string>(150);
            a_date = new List<string>(150);
            a_yuil = new List<string>(150);
            a_dan = new List<string>(150);
            a_nae = new List<string>(150);
            a_chasi = new List<string>(150);
            a_page = new List<string>(150);
            a_bigo = new List<string>(150);
            a_jujae = new List<string>(150);
            a_spi = new List<string>(150);
            a_sungch = new List<string>(150);
            a_young = new List<string>(150);
            a_month = new List<string>(150);

            // pn_index records the combined positions where event rows must later be inserted,
            // with lesson and event dates counted together. The sa_ lists hold the event rows in
            // query order, so the k-th entry of each pairs with pn_index[k].
            List<int> pn_index = new List<int>(20);
            List<string> sa_dan = new List<string>(150);
            List<string> sa_nae = new List<string>(150);
            List<string> sa_page = new List<string>(40);
            List<string> sa_bigo = new List<string>(150);
            List<string> sa_jujae = new List<string>(150);
            List<string> sa_spi = new List<string>(150);
            List<string> sa_sungch = new List<string>(150);
            List<string> sa_young = new List<string>(150);
            List<string> sa_chasi = new List<string>(150);
            List<string> sa_month = new List<string>(150);
            List<string> sa_sgno = new List<string>(150);

            string st2conv = "";
            int rc = 0;


            // Only the first time_table row with u1 = '2' is read. An empty st2 becomes 0 here and
            // also switches off the term filter below.
            string strq = "Select st2, stw From time_table where u1 = '2'";
            OleDbCommand cmd = new OleDbCommand(strq, Conny);
            OleDbDataReader RS = cmd.ExecuteReader();
            RS.Read();
            string st2v = RS[0].ToString();
            int st2 = st2v == "" ? 0 : int.Parse(st2v);
            int stw = int.Parse(RS[1].ToString());
            RS.Close();
            // st2 is the first ano of term 2. Term 1 takes the rows before it and term 2 takes the
            // rows from it on. An empty st2 applies no term filter.
            st2conv = "(ano < " + st2.ToString() + ")";
            if (hakgi == "2") st2conv = "(ano >= " + st2.ToString() + ")";
            if (st2v == "") st2conv = "(1 = 1)";

            int pagecnt = 0; //페이지 (1) 카운트. ★ 이 카운트가 중요.
            int pagecnt_total = 0; //페이지 총 카운트. 행사 계산에 필수.
            // The LIKE test only narrows candidates by substring, and the loop re-checks each hit
            // by exact membership. ailsu is limited to '1', '5' and '4', and ordering by ano keeps
            // the dates in calendar order, which the positional bookkeeping below depends on.
            strq = "Select aweekt, adate, aday, ailsu, asubj, sp3, amm, anow From year_table Where " + st2conv + " and (asubj like ? or sp3 like ?) and (ailsu in('1', '5', '4')) order by ano";
            OleDbCommand cmd1 = new OleDbCommand(strq, Conny);
            cmd1.Parameters.AddWithValue("?", "%" + subclass + "%");
            cmd1.Parameters.AddWithValue("?", "%" + subclass + "%");
            RS = cmd1.ExecuteReader();

            while (RS.Read())
            {
                // asubj and sp3 hold 'レ'-separated class-code lists. Splitting and testing
                // Contains keeps only exact matches. A date whose sp3 list has the class is an
                // event slot, and any other match is a lesson slot.
                List<string> p_subj3 = new List<string>(RS[4].ToString().Split('レ'));
                List<string> p_subj2b = new List<string>(RS[5].ToString().Split('レ'));

                if (p_subj3.Contains(subclass) || p_subj2b.Contains(subclass))
                {
                    a_week.Add(RS[0].ToString());
                    a_date.Add(RS[1].ToString());
                    a_yuil.Add(RS[2].ToString());
                    a_month.Add(RS[6].ToString());
                    // Example: matched dates lesson, event, lesson, event give pn_index [1, 3],
                    // pagecnt 2 and pagecnt_total 4. pagecnt decides how many lesson rows to load,
                    // while the pn_index positions count both kinds.
                    if (p_subj2b.Contains(subclass))
                    {
                        pn_index.Add(pagecnt_total);
                    }
                    else
                    {
                        pagecnt++; //★중요 : 실페이지 삽입 가능여부 판단.
                    }
                    pagecnt_total++; //★중요 : 행사삽입 여부 판단.
                }
            }
            RS.Close();

            if (a_date.Count == 0) return 0; //주수가 없으면 리턴.

            // Loads the lesson rows numbered up to pagecnt in sno order, with sucont concatenated
            // in as the table name. Rows with an empty sgno are skipped, so a_dan can end up
            // shorter than pagecnt. The padding loop further down tops it up.
            strq = "Select sdan, ssub, scs, sct, sgs, stjun, sp_t, sp_i, sp3, ayoung, sgno, sgt From " + sucont + " where sno <= " + pagecnt.ToString() + " order by sno";
            OleDbCommand cmd2 = new OleDbCommand(strq, Connsj);
            RS = cmd2.ExecuteReader();
            while (RS.Read())
            {
                if (RS[10].ToString() != "")
                {
                                    
                    if (RS[1].ToString() != "")
                    {
                        a_nae.Add(RS[1].ToString());
                    }
                    else
                    {
                        // A lesson with empty content is shown as "-담임 재량-".
                        a_nae.Add("-담임 재량-");
                    }
                    a_jujae.Add(RS[6].ToString());                    
                    // The period text is "scs/sct", e.g. "2/3".
                    a_chasi.Add(RS[2].ToString() + "/" + RS[3].ToString());
                    a_bigo.Add(RS[5].ToString());
                    a_spi.Add(RS[7].ToString());
                    a_sungch.Add(RS[8].ToString());
                    a_young.Add(RS[9].ToString());
                    pp_subjg.Add(RS[10].ToString());

                    //20161109 단원, 학습 비었을 때 대처
                    a_dan.Add(RS[0].ToString());

                    // For subjects starting with 자, 동, 봉 or 진 the page column takes sgt, and for
                    // all others sgs. 안 is not part of that set.
                    if (this.is_chang_y(subjnamear[0][0].ToString()))
                    {
                        a_page.Add(RS[11].ToString()); //성취목표
                    }
                    else
                    {
                        a_page.Add(RS[4].ToString());
                    }
                }
            }
            RS.Close();

            //행사라음
            string k05_add = inicls.IniControl.getIni(".\\printhml.ini", "set", "bigohangsa");

            OleDbConnection Conns = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conns.Open();

            // For "국어-5-1", noan is "5-1" (compared with sp1) and noan2 is "국어" (compared with
            // ahsubj after fix_changhangasname). When the first part is "창체" this whole block is
            // skipped and the sa_ lists stay empty, so every event slot then ends in the message
            // of the insertion loop.
            string noan = subjnamear[1] + "-" + subjnamear[2];
            string noan2 = subjnamear[0];
            if (subjnamear[0] != "창체")
            {
                noan2 = fix_changhangasname(noan2);
                // get_st2_mdno_by_smmd gives "0" when no base row exists. Term 1 then selects mdno
                // < 0 and term 2 every event row. Ordering by mdno and ahchasi keeps the event
                // rows in date and period order, so the k-th row pairs with the k-th event date in
                // pn_index.
                int st2nomd = int.Parse(get_st2_mdno_by_smmd(Conns));
                //행사
                if (hakgi == "1")
                {
                    strq = "Select ahname, ahsubjcon, ahsubj, sp_t, sp3, sp2, exx, ahmd, ahchasi From hangsasubj_j Where mdno < "+ st2nomd.ToString() +" and sp1 = ? and ahsubj = ? order by mdno, ahchasi";
                }
                else
                {
                    //2016후기 꼼수-mdno로 반 만듬.
                    strq = "Select ahname, ahsubjcon, ahsubj, sp_t, sp3, sp2, exx, ahmd, ahchasi From hangsasubj_j Where mdno >= " + st2nomd.ToString() + " and sp1 = ? and ahsubj = ? order by mdno, ahchasi";
                }
                OleDbCommand cmd3 = new OleDbCommand(strq, Conns);
                cmd3.Parameters.AddWithValue("?", noan);
                cmd3.Parameters.AddWithValue("?", noan2);
                RS = cmd3.ExecuteReader();
                while (RS.Read())
                {
                    // get_exx always returns five parts. Part 0 feeds the remarks column (or "◈"
                    // plus the event name when empty), part 3 feeds sa_sungch, and part 1 feeds
                    // the page column in the final else branch.
                    string[] exxs = this.get_exx(RS[6].ToString());

                    string addstr = RS[4].ToString();
                    if (k05_add != "0" && addstr == "")
                    {
                        addstr = "◈" + RS[0].ToString();
                    }
                    sa_dan.Add(addstr); //단원명
                    sa_sgno.Add(RS[0].ToString()); //진도비고용
                    sa_jujae.Add(RS[3].ToString()); //성취목표
                    string exa = "";
                    sa_spi.Add(exa);  //가르친 시간표
                    sa_sungch.Add(exxs[3]); //교재                      
                    sa_young.Add(RS[2].ToString()); //학습활동명
                    if (RS[1].ToString() != "")
                    {
                        sa_nae.Add(RS[1].ToString());
                    }
                    else
                    {
                        // Empty ahsubjcon shows the event name between 《 》.
                        sa_nae.Add("《 " + RS[0].ToString() + " 》");
                    }
                    if (sucont == "창" && cyungyuk == "")
                    {
                        sa_page.Add(RS[2].ToString());
                    }
                    else if (sucont == "창")
                    {
                        sa_page.Add(exxs[2]); //성취목표
                    }
                    else
                    {
                        sa_page.Add(exxs[1]); //보조자료
                    }
                    string addchasi = "";
                    // sp2 holds "current レ total". Only an exact two-part value yields "a/b", and
                    // anything else leaves the period blank.
                    string[] p_chasis = RS[5].ToString().Split('レ');
                    if (p_chasis.Length == 2)
                    {
                        addchasi = p_chasis[0] + "/" + p_chasis[1];
                    }
                    sa_chasi.Add(addchasi);
                    string addspi = exxs[0];
                    if (addspi == "")
                    {
                        addspi = "◈" + RS[0].ToString();
                    }
                    sa_bigo.Add(addspi);
                    // This looks up the anow of the year_table row at the event's date (ahmd) and
                    // period (ahchasi). The value ends up in pp_subjg, so assessment notes can
                    // also be matched to event rows by that key.
                    sa_month.Add(this.get_sgno_from_mmddchasi(RS[7].ToString(), RS[8].ToString(), Conny));
                }
                RS.Close();
            }

            //여기 왼쪽 부분에 행사 들어가는 부분
            while (a_dan.Count < pagecnt)
            {
                a_dan.Add("학기말 총정리");
                a_nae.Add("한 학기 동안 배운 내용 총정리하기");
                a_chasi.Add("1/1");
                a_page.Add("");
                a_bigo.Add("");
                a_jujae.Add("");
                a_spi.Add("");
                a_sungch.Add("");
                a_young.Add("");
                pp_subjg.Add("");
            }
            rc = 0;
            // Inserting in ascending pn_index order puts each event at its absolute position. With
            // lessons [L0, L1] and pn_index [1, 3], inserting at 1 gives [L0, E0, L1] and
            // inserting at 3 gives [L0, E0, L1, E1]. Event page values go through conv_chang_young
            // with ayearr on the way in.
            foreach (int pnvalue in pn_index)
            {
                try
                {
                    // A missing event entry throws and is caught below. The whole event
                    // row is then dropped, and rc still advances so the later events keep their
                    // pairing.
                    a_dan.Insert(pnvalue, sa_dan[rc]);
                    a_nae.Insert(pnvalue, sa_nae[rc]);
                    a_chasi.Insert(pnvalue, sa_chasi[rc]);
                    a_page.Insert(pnvalue, this.conv_chang_young(sa_page[rc], ayearr));
                    a_bigo.Insert(pnvalue, sa_bigo[rc]);
                    a_jujae.Insert(pnvalue, sa_jujae[rc]);
                    a_spi.Insert(pnvalue, sa_spi[rc]);
                    a_sungch.Insert(pnvalue, sa_sungch[rc]);
                    a_young.Insert(pnvalue, sa_young[rc]);
                    pp_subjg.Insert(pnvalue, sa_month[rc]);
                }
                catch
                {
                    MessageBox.Show("행사과목이 올바르게 적용되지 않았습니다. 행사설정을 다시 해 보세요.");
                }
                rc++;
            }

            //조정

            //배열의 count가 넘치는 부분 버리기.
            int jgap = a_dan.Count - a_date.Count; //이전배열-이후배열
            if (jgap > 0)
            {
                a_dan.RemoveRange(a_date.Count, jgap);
            }
            //배열이 부족한 부분 채우기.
            if (jgap < 0)
            {
                // Example: 20 dates and 18 unit rows give jgap -2, and two closing-review rows are
                // appended.
                jgap = jgap * -1;
                for (int i = 0; i < jgap; i++)
                {
                    a_dan.Add("학기말 총정리");
                    a_nae.Add("한 학기 동안 배운 내용 총정리하기");
                    a_chasi.Add("1/1");
                    a_page.Add("");
                    a_bigo.Add("");
                    a_jujae.Add("");
                    a_jujae.Add("");
                    a_spi.Add("");
                    a_sungch.Add("");
                    a_young.Add("");
                }
            }

            //연차시
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                // The single table name sucont has no comma, so the keys returned carry no table
                // prefix. They compare directly with a_dan[i] + "レ" + content. ychs[0] holds the
                // keys and ychs[1] the total counts as strings.
                List<string>[] ychs = this.get_yunchasiset_jd(sucont, Connsj, Conns);
                List<int> ychsets = new List<int>();
                // One running counter per repeated key, each starting at 1.
                for (int i = 0; i < ychs[0].Count; i++) ychsets.Add(1);

                for (int i = 0; i < a_dan.Count; i++)
                {
                    string addnae = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(a_nae[i]); //계속 기호 or 한글이름만
                    int ychs_index = ychs[0].IndexOf(a_dan[i] + "レ" + addnae);
                    if (ychs_index != -1)
                    {
                        // Example: key "2단원レ분수" with total "3" turns the three matching rows, in
                        // list order, into "분수(1/3)", "분수(2/3)" and "분수(3/3)".
                        a_nae[i] = addnae + "(" + ychsets[ychs_index].ToString() + "/" + ychs[1][ychs_index] + ")";
                        ychsets[ychs_index]++;
                    }
                    else if (addnae != a_nae[i])
                    {
                        // Rows without a repeat count still get the value returned by
                        // get_continue_nae when it differs from the stored text.
                        a_nae[i] = addnae;
                    }
                }
            }
            Conns.Close();

            //배열이동
            List<string>[] follow_ans = forall.conv_week_adjsetting(a_week, hakgi);
            // conv_week_adjsetting's first list replaces a_week, and its second becomes
            // a_weekgigan, which stayed empty until this point.
            a_week = follow_ans[0];
            a_weekgigan = follow_ans[1];
            
            //재구성

            //수행평가(평가) 관련 정보 만들기 - 전년도
            string suhp_set1 = inicls.IniControl.getIni(".\\printhml.ini", "set", "sj_suh");
            // sj_suh "1" appends matched assessment notes to the content column and "2" to the
            // remarks column, while any other value skips this step. The call passes auto_save
            // false, so nothing is written back to suh_s.mdb.
            if (suhp_set1 == "1" || suhp_set1 == "2")
            {
                List<string> suh_sgno = new List<string>();
                List<string> suh_nae = new List<string>();
                this.select_suhp_sgno_nae(subjname, hakgi, false, out suh_sgno, out suh_nae, Connsj, Conny);
                if (suhp_set1 == "1")
                {
                    for (int i = 0; i < suh_sgno.Count; i++)
                    {
                        // IndexOf returns the first row with that sgno, so when rows share a key
                        // only the earliest one gets the note.
                        int addindex = pp_subjg.IndexOf(suh_sgno[i]);
                        if (addindex != -1)
                        {
                            a_nae[addindex] = this.add_suhnae_sj(a_nae[addindex], suh_nae[i]);
                        }
                    }
                }
                else if (suhp_set1 == "2")
                {
                    for (int i = 0; i < suh_sgno.Count; i++)
                    {
                        int addindex = pp_subjg.IndexOf(suh_sgno[i]);
                        if (addindex != -1)
                        {
                            a_bigo[addindex] = this.add_suhnae_sj(a_bigo[addindex], suh_nae[i]);
                        }
                    }
                }
            }

            // Term 1 returns -1 here, and term 2 returns the value of get_subj_year_sisu_jdnew for
            // subclass. The early 0 return is the only failure signal this method gives.
            if (hakgi == "1") return -1;
             

            return forall.get_subj_year_sisu_jdnew(subclass, Conny);
        }

        private string conv_cy_2(string nn)
        {
            // Removes every "활동" from the name, e.g. "자율활동" becomes "자율".
            string result = nn;
            result = result.Replace("활동", "");
            return result;
        }

        /// <summary>
        /// Maps one-letter activity codes to display names. For ayearr "1" to "4", "자" becomes
        /// "자율⋅자치", and for any other year it becomes "자율". A value outside the five cases comes
        /// back unchanged.
        /// </summary>
        private string conv_chang_young(string subj, string syear)
        {
            string result = subj;
            if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
            {
                switch (subj)
                {
                    case "자": result = "자율⋅자치"; break;
                    case "동": result = "동아리"; break;
                    case "봉": result = "봉사"; break;
                    case "진": result = "진로"; break;
                    case "안": result = "안전"; break;
                }
            }
            else
            {
                switch (subj)
                {
                    case "자": result = "자율"; break;
                    case "동": result = "동아리"; break;
                    case "봉": result = "봉사"; break;
                    case "진": result = "진로"; break;
                    case "안": result = "안전"; break;
                }
            }
            return result;
        }

        /// <summary>
        /// 리스트 출력 
        /// </summary>
        /// <returns></returns>
        public List<string>[] get_yunchasiset(string subtable, string hakgi)
        {
            // Opens sj<hakgi>.mdb for the overload and closes it once the lists are built.
            OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb");
            Connsj.Open();
            List<string>[] result = this.get_yunchasiset(subtable, Connsj);
            Connsj.Close();
            return result;
        }

        /// <summary>
        /// 연차시를 위한 교과목, 진도비고 리스트 출력. 
        /// </summary>
        /// <returns></returns>
        public List<string>[] get_yunchasiset(string subtable, OleDbConnection Connsj)
        {
            // The two result lists line up by index: gubun holds a unit-and-content key, and bigo
            // holds, as a string, how many rows share it.
            List<string> gubun = new List<string>(100); //단원
            List<string> bigo = new List<string>(100); //비고
            // subtable may name several tables separated by commas, and empty entries are skipped.
            string[] subtableset = subtable.Split(',');

            foreach (string onesubtable in subtableset)
            {
                if (onesubtable != "")
                {
                    List<string> dansubset = new List<string>();
                    List<int> dansubsetcnt = new List<int>();
                    // Counts lesson rows with a non-empty sgno under the key "sdan レ normalized
                    // ssub". With more than one table the key is prefixed by the table name, e.g.
                    // "자レ1단원レ…", so the same unit in different tables is counted separately.
                    string ggg = "Select sdan, ssub, sgs From " + onesubtable + " where sgno <> '' and sgno is not null";
                    OleDbCommand cmd = new OleDbCommand(ggg, Connsj);
                    OleDbDataReader RS = cmd.ExecuteReader();
                    while (RS.Read())
                    {
                        string nae = Class1.get_continue_nae(RS[1].ToString());
                        string subchk = RS[0].ToString() + "レ" + nae;
                        if (subtableset.Length > 1) subchk = onesubtable + "レ" + subchk; //창체구분
                        int aindex = dansubset.IndexOf(subchk);
                        if (aindex == -1)
                        {
                            dansubset.Add(subchk);
                            dansubsetcnt.Add(1);
                        }
                        else
                        {
                            dansubsetcnt[aindex]++;
                        }
                        
                    }
                    RS.Close();

                    // A one-letter table name also counts rows of table 행 for that subject. 통
                    // stands for 바, 슬 and 즐, and 창 for 자, 동, 봉, 진 and 안. A row with an empty sdan
                    // uses its sub column as the unit.
                    if (onesubtable.Length == 1)
                    {
                        ggg = "Select sdan, nae, sub From 행 where subj = '"+onesubtable+"'"; //교과가 1개.
                        if (onesubtable == "통")
                        {
                            ggg = "Select sdan, nae, sub From 행 where subj in ('바', '슬', '즐')";
                        }
                        else if (onesubtable == "창")
                        {
                            ggg = "Select sdan, nae, sub, subj From 행 where subj in ('자', '동', '봉', '진', '안')";
                        }
                        OleDbCommand cmd2 = new OleDbCommand(ggg, Connsj);
                        RS = cmd2.ExecuteReader();
                        while (RS.Read())
                        {
                            string nae = Class1.get_continue_nae(RS[1].ToString());
                            string dan = RS[0].ToString();
                            if (dan == "") dan = RS[2].ToString();
                            string subchk = dan + "レ" + nae;
                            if (subtableset.Length > 1) subchk = onesubtable + "レ" + subchk; //창체구분
                            int aindex = dansubset.IndexOf(subchk);
                            if (aindex == -1)
                            {
                                dansubset.Add(subchk);
                                dansubsetcnt.Add(1);
                            }
                            else
                            {
                                dansubsetcnt[aindex]++;
                            }
                        }
                        RS.Close();
                    }

                    // Counts start at 1, so the != 1 test keeps only keys seen at least twice.
                    // Three rows keyed "1단원レ시 읽기" yield gubun "1단원レ시 읽기" and bigo "3".
                    for (int i = 0; i < dansubset.Count; i++)
                    {
                        if (dansubsetcnt[i] != 1)
                        {
                            gubun.Add(dansubset[i]);
                            bigo.Add(dansubsetcnt[i].ToString());
                        }
                    }
                }
            }


            return new List<string>[] { gubun, bigo };
        }

        public List<string>[] get_yunchasiset_jd(string subtable, string hakgi)
        {
            
            // Opens the term's sj database and sm_md.mdb for the overload and closes both after it
            // returns.
            OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb");
            Connsj.Open();
            OleDbConnection Connsmmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connsmmd.Open();
            List<string>[] result = this.get_yunchasiset_jd(subtable, Connsj, Connsmmd);
            Connsj.Close(); Connsmmd.Close();
            return result;
        }

        /// <summary>
        /// 연차시를 위한 교과목, 진도비고 리스트 출력. 
        /// </summary>
        /// <returns></returns>
        public List<string>[] get_yunchasiset_jd(string subtable, OleDbConnection Connsj, OleDbConnection Connsmmd)
        {
            // Builds the same key and count lists as get_yunchasiset, but the extra rows come from
            // hangsasubj_j events instead of table 행.
            List<string> gubun = new List<string>(100); //단원
            List<string> bigo = new List<string>(100); //비고
            string[] subtableset = subtable.Split(',');

            foreach (string onesubtable in subtableset)
            {
                if (onesubtable != "")
                {
                    List<string> dansubset = new List<string>();
                    List<int> dansubsetcnt = new List<int>();
                    string ggg = "Select sdan, ssub, sgs From " + onesubtable + " where sgno <> '' and sgno is not null";
                    OleDbCommand cmd = new OleDbCommand(ggg, Connsj);
                    OleDbDataReader RS = cmd.ExecuteReader();
                    while (RS.Read())
                    {
                        string nae = Class1.get_continue_nae(RS[1].ToString());
                        string subchk = RS[0].ToString() + "レ" + nae;
                        if (subtableset.Length > 1) subchk = onesubtable + "レ" + subchk; //창체구분
                        int aindex = dansubset.IndexOf(subchk);
                        if (aindex == -1)
                        {
                            dansubset.Add(subchk);
                            dansubsetcnt.Add(1);
                        }
                        else
                        {
                            dansubsetcnt[aindex]++;
                        }
                    }
                    RS.Close();

                    // For a table name such as "5국_1", docname is "5-1" and myq is "국". Event rows
                    // whose sp1 equals docname and whose ahsubj starts with myq add to the same
                    // keys. They use sp3 (or ahname when empty) as the unit and ahsubjcon as the
                    // content, which is how the plan builder labels its event rows.
                    if (onesubtable.Length != 1)
                    {
                        string[] onesubtables = onesubtable.Split('_');
                        if (onesubtables.Length >= 2)
                        {
                            string docname = onesubtables[0][0].ToString() + "-" + onesubtables[1];
                            string myq = onesubtables[0][1].ToString();
                            // docname is concatenated into the SQL, so its quotes are doubled
                            // first.
                            ggg = "Select sp3, ahsubjcon, ahname, ahsubj From hangsasubj_j where sp1 = '"+docname.Replace("'", "''")+"'";
                            cmd = new OleDbCommand(ggg, Connsmmd);
                            RS = cmd.ExecuteReader();
                            while (RS.Read())
                            {
                                string rosubj = RS[3].ToString();
                                if (rosubj != "")
                                {
                                    if (rosubj[0].ToString() == myq)
                                    {
                                        string nae = Class1.get_continue_nae(RS[1].ToString());
                                        string dan = RS[0].ToString();
                                        if (dan == "") dan = RS[2].ToString();
                                        string subchk = dan + "レ" + nae;
                                        if (subtableset.Length > 1) subchk = onesubtable + "レ" + subchk; //창체구분
                                        int aindex = dansubset.IndexOf(subchk);
                                        if (aindex == -1)
                                        {
                                            dansubset.Add(subchk);
                                            dansubsetcnt.Add(1);
                                        }
                                        else
                                        {
                                            dansubsetcnt[aindex]++;
                                        }
                                    }
                                }
                            }
                            RS.Close();
                        }
                    }

                    for (int i = 0; i < dansubset.Count; i++)
                    {
                        if (dansubsetcnt[i] != 1)
                        {
                            gubun.Add(dansubset[i]);
                            bigo.Add(dansubsetcnt[i].ToString());
                        }
                    }
                }
            }


            return new List<string>[] { gubun, bigo };
        }

        /// <summary>
        /// Links each saved assessment of the term in suh_s.mdb to a lesson sgno and returns two
        /// parallel lists, the sgno and the note text. With auto_save_suhp true it first clears the
        /// term's stored links, then writes each new link back through save_suhp_sgno.
        /// </summary>
        private void select_suhp_sgno_nae(string subjname, string hakgi, bool auto_save_suhp, out List<string> suh_sgno, out List<string> suh_nae, OleDbConnection Connsj, OleDbConnection Conny)
        {
            suh_sgno = new List<string>();
            suh_nae = new List<string>();
            
            g_siilsu_get.Form1 forall = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            bool istongmap = false;
            // A '-' means the entries use the "subject-grade-class" form. Otherwise "통합" is
            // expanded to its three subjects before the comma split.
            if (subjname.Contains("-"))
            {
                istongmap = true;
            }
            else
            {
                subjname = subjname.Replace("통합", "바생,슬생,즐생"); //통합
            }
                        
            string strq = "";
            OleDbDataReader RS = null;



            //2020-03-20 - 전년도 저장 -  hp파일에 sgno(찾은 데이터에 대해서)
            OleDbConnection Connlast = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Connlast.Open();

            List<string> subjcodeddd = new List<string>();
            foreach (string onensubj in subjname.Split(','))
            {
                if (onensubj != "")
                {
                    bool isaddook = true;
                    // thesubjg is the lesson table in the sj database: "국어-5-1" gives "5국_1" in
                    // the '-' form, and otherwise only the first letter is kept, with activity
                    // letters mapped to "창".
                    string thesubjg = this.fix_chang_yungyuk_to_chang(onensubj, istongmap);
                    string thesubjname = this.fix_jundam_suhtablenam(onensubj, istongmap);

                    if (istongmap)
                    {
                        // isaddook only guards the reset update, so a table named by two entries
                        // is cleared once but still read for each entry.
                        if (subjcodeddd.Contains(thesubjname))
                        {
                            isaddook = false; //중복됨.
                        }
                        else
                        {
                            subjcodeddd.Add(thesubjname);
                        }
                    }
                    if (thesubjname != "" && thesubjg != "")
                    {
                        // An exception anywhere in this block ends work on the current entry only.
                        // The lists keep what was already added, and the loop goes on to the next
                        // entry.
                        try
                        {
                            if (auto_save_suhp & isaddook)
                            {
                                strq = "update " + thesubjname + " set sgno = null where ahak = ?";
                                OleDbCommand cmd0 = new OleDbCommand(strq, Connlast);
                                cmd0.Parameters.AddWithValue("?", hakgi ?? "");
                                cmd0.ExecuteNonQuery();
                            }

                            // Reads the newest assessments first (sno desc). The note text is
                            // summa, else acha, else anae, and rows with none of these are
                            // skipped.
                            strq = "Select sungchi, sdan, anae, sgno, summa, prim, acha From " + thesubjname + " where ahak = ? order by sno desc";
                            OleDbCommand cmd3 = new OleDbCommand(strq, Connlast);
                            cmd3.Parameters.AddWithValue("?", hakgi ?? "");
                            OleDbDataReader RSsuh = cmd3.ExecuteReader();
                            while (RSsuh.Read())
                            {
                                string nowset = "";
                                string nowset_nae = RSsuh[4].ToString();
                                if (nowset_nae == "") nowset_nae = RSsuh[6].ToString();
                                if (nowset_nae == "") nowset_nae = RSsuh[2].ToString();
                                string nowdan = RSsuh[1].ToString();

                                if (nowset_nae != "")
                                {
                                    string nowsgno = RSsuh[3].ToString();
                                    // The lesson search runs in order and stops at the first hit.
                                    // It tries the stored sgno if it still exists in the lesson
                                    // table, then a 통 row of the same unit for 바, 슬 and 즐, then
                                    // the same unit plus achievement code, then the same unit
                                    // alone, then any lesson of the subject. Every step except the
                                    // 통 one passes over sgno values already claimed in suh_sgno.
                                    if (nowsgno != "")
                                    {
                                        strq = "Select sgno From " + thesubjg + " where sgno = ?"; //예전 수행평가에서 갖고 있는 값
                                        OleDbCommand cmd1 = new OleDbCommand(strq, Connsj);
                                        cmd1.Parameters.AddWithValue("?", nowsgno);
                                        RS = cmd1.ExecuteReader();
                                        // There is no break here, so the last returned row that is
                                        // not yet claimed is the one kept.
                                        while (RS.Read())
                                        {
                                            if (!suh_sgno.Contains(RS[0].ToString()))
                                            {
                                                nowset = RS[0].ToString();
                                            }
                                        }
                                        RS.Close();
                                    }
                                    if (!istongmap && nowset == "")
                                    {
                                        if (onensubj[0].ToString() == "바" || onensubj[0].ToString() == "슬" || onensubj[0].ToString() == "즐")
                                        {
                                            //통합형 수행평가의 특별처리
                                            string exx_add_gg = RSsuh[6].ToString(); //조건
                                            string nowset_dan = RSsuh[1].ToString();

                                            strq = "Select sgno, ssub From 통 where sdan = '" + nowset_dan.Replace("'", "''") + "' order by sno desc";
                                            OleDbCommand cmd1 = new OleDbCommand(strq, Connsj);
                                            RS = cmd1.ExecuteReader();
                                            while (RS.Read())
                                            {
                                                // When acha is empty, Contains("") is true, so the
                                                // first 통 row of that unit (highest sno) is taken.
                                                if (RS[1].ToString().Contains(exx_add_gg))
                                                {
                                                    nowset = RS[0].ToString();
                                                    break;
                                                }
                                            }
                                            RS.Close();
                                        }
                                    }

                                    if (nowset == "")
                                    {
                                        

                                        // get_sungchicode turns sungchi into a code used in a LIKE
                                        // pattern. Brackets are removed and quotes doubled before
                                        // concatenation, and a failing query here is swallowed so
                                        // the search moves on to the unit-only step.
                                        string suhsset = forall.get_sungchicode(RSsuh[0].ToString());
                                        if (suhsset != "")
                                        {
                                            //단원+성취기준
                                            strq = "Select sgno From " + thesubjg + " where sgno <> '' and sgno is not null and sdan = '" + nowdan.Replace("'", "''") + "' and sp3 like '%" + suhsset.Replace("'", "''").Replace("[", "").Replace("]", "") + "%' order by sno desc";
                                            try
                                            {
                                                OleDbCommand cmd1 = new OleDbCommand(strq, Connsj);
                                                RS = cmd1.ExecuteReader();
                                                while (RS.Read())
                                                {
                                                    if (!suh_sgno.Contains(RS[0].ToString()))
                                                    {
                                                        nowset = RS[0].ToString();
                                                        break;
                                                    }
                                                }
                                                RS.Close();
                                            }
                                            catch
                                            {
                                                //오류 - 성취기준에서 나온 걸로 파악됨.
                                            }
                                        }
                                    }

                                    //단원만.
                                    if (nowset == "")
                                    {
                                        strq = "Select sgno From " + thesubjg + " where sgno <> '' and sgno is not null and sdan = '" + nowdan.Replace("'", "''") + "' order by sno desc";
                                        OleDbCommand cmd1 = new OleDbCommand(strq, Connsj);
                                        RS = cmd1.ExecuteReader();
                                        while (RS.Read())
                                        {
                                            if (!suh_sgno.Contains(RS[0].ToString()))
                                            {
                                                nowset = RS[0].ToString();
                                                break;
                                            }
                                        }
                                        RS.Close();
                                    }
                                    if (nowset == "")
                                    {
                                        //과목 뒤져서 - 단원/차시는 막된 걸로 파악됨.
                                        strq = "Select sgno From " + thesubjg + " where sgno <> '' and sgno is not null order by sno desc"; 
                                        // Last resort: the newest unclaimed lesson of the subject,
                                        // whatever its unit.
                                        OleDbCommand cmd1 = new OleDbCommand(strq, Connsj);
                                        RS = cmd1.ExecuteReader();
                                        while (RS.Read())
                                        {
                                            if (!suh_sgno.Contains(RS[0].ToString()))
                                            {
                                                nowset = RS[0].ToString();
                                                break;
                                            }
                                        }
                                        RS.Close();
                                    }
                                    
                                    // An assessment whose search finds nothing is left out of both
                                    // lists, so the two lists stay aligned.
                                    if (nowset != "")
                                    {
                                        suh_sgno.Add(nowset);
                                        suh_nae.Add(nowset_nae);

                                        if (auto_save_suhp)
                                        {
                                            // Writes back only when the found sgno differs from
                                            // the stored one, passing the row's prim value to
                                            // identify it.
                                            if (nowset != nowsgno)
                                            {
                                                //자동으로 이것을 작성하겠다? 라는 것
                                                save_suhp_sgno(thesubjname, RSsuh[5].ToString(), nowset, Connlast, Conny);
                                            }
                                        }
                                    }
                                }
                            }
                            RSsuh.Close();
                        }
                        catch
                        {

                        }

                        
                    }
                }
            }
            Connlast.Close();
            forall.Dispose();
        }

        /// <summary>
        /// 20161104 수행평가(평가) 관련 
        /// </summary>
        private string add_suhnae_sj(string a, string b)
        {
            // Adds the note as "●평가<b>", on a new CRLF line when a already has text. For example,
            // ("", "발표") gives "●평가<발표>".
            if (a == "")
            {
                return "●평가<" + b + ">";
            }
            else
            {
                return a + "\r\n" + "●평가<" + b + ">";
            }
        }

        /// <summary>
        /// True only for 자, 동, 봉 and 진. 안 and every other value give false.
        /// </summary>
        private bool is_chang_y(string a)
        {
            if (a == "자" || a == "동" || a == "봉" || a == "진")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns activity names into their "(창체)" forms before they are compared with ahsubj. Both
        /// "동아" and "동아리" give "동아리(창체)", and other names pass through unchanged.
        /// </summary>
        private string fix_changhangasname(string a)
        {
            if (a == "자율")
            {
                return "자율(창체)";
            }
            if (a == "동아" || a == "동아리")
            {
                return "동아리(창체)";
            }
            if (a == "봉사")
            {
                return "봉사(창체)";
            }
            if (a == "진로")
            {
                return "진로(창체)";
            }
            return a;
        }

        private string get_st2_mdno_by_smmd(OleDbConnection Connsmmd)
        {
            // Returns the first baseno of basesmmd with abase '4', or "0" when there is no such
            // row. The caller int.Parses the result.
            string result = "0";
            string strq = "Select baseno From basesmmd Where abase = '4'";
            OleDbCommand cmd = new OleDbCommand(strq, Connsmmd);
            OleDbDataReader RS = cmd.ExecuteReader();
            while (RS.Read())
            {
                result = RS[0].ToString();
                break;
            }
            RS.Close();
            return result;
        }

        /// <summary>
        ///  exx 분할자. 0: 월차시구성, 1: 차시재구성1, 2: 차시재구성2, 3: 보조자료, 4: 베타Model - hangsasubj_j Chasi_suh
        /// </summary>
        /// <param name="nn">exx</param>
        /// <returns></returns>
        private string[] get_exx(string nn)
        {
            string result0 = "";
            string result1 = "";
            string result2 = "";
            string result3 = "";
            string result4 = "";

            // Splits exx on 'レ' and pads to five entries. "aレb" gives {"a", "b", "", "", ""},
            // parts past the fifth are dropped, and an empty exx gives five empty strings.
            string[] cc = nn.Split('レ');
            result0 = cc[0];
            try
            {
                if (cc.Length > 1) result1 = cc[1];
                if (cc.Length > 2) result2 = cc[2];
                if (cc.Length > 3) result3 = cc[3];
                if (cc.Length > 4) result4 = cc[4];
            }
            catch
            {

            }
            return new string[] { result0, result1, result2, result3, result4 };
        }
        private string get_sgno_from_mmddchasi(string mmdd, string chasi, OleDbConnection Conny)
        {
            // Returns the anow of the first year_table row with that adate and achasi, or "" when
            // none matches. Null arguments are sent as "".
            string result = "";
            string strq = "Select anow From year_table Where adate = ? and achasi = ?";
            OleDbCommand cmd = new OleDbCommand(strq, Conny);
            cmd.Parameters.AddWithValue("?", mmdd ?? "");
            cmd.Parameters.AddWithValue("?", chasi ?? "");
            OleDbDataReader RS = cmd.ExecuteReader();
            while (RS.Read())
            {
                result = RS[0].ToString();
                break;
            }
            RS.Close();
            return result;
        }

        private string fix_chang_yungyuk_to_chang(string sub, bool isjundam)
        {
            // With isjundam, "국어-5-1" gives "5국_1", the same form as sucont, and fewer than three
            // parts give "". Otherwise only the first letter is kept, and 자, 동, 봉, 진 and 안 map to
            // "창". sub[0] needs at least one character, and the caller skips empty entries.
            if (isjundam)
            {
                string[] subarr = sub.Split('-');
                if (subarr.Length >= 3)
                {
                    return subarr[1] + subarr[0][0].ToString() + "_" + subarr[2];
                }
                else
                {
                    return "";
                }
            }
            else
            {
                sub = sub[0].ToString();
                if (sub == "자" || sub == "동" || sub == "봉" || sub == "진" || sub == "안")
                {
                    return "창";
                }
                else return sub;
            }
        }

        

       
    }
}
