/*
 * Builds a weekly teaching plan for a specialist teacher and hands it to hml_maker_weektable_jd.
 * h_weektable_jd reads on/off switches and approval-line settings from ini files. It turns each
 * per-lesson record in jdbnae into one 'も'-joined row with a matching layout code, and fills a
 * 30-slot hours summary from the parallel subject and hour lists. Header and summary label/value
 * pairs are joined with 'ヲ' and wrapped in one-element lists, then passed with the row lists and
 * row counts. The output file is named from the period text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// jundam_list, sisu_gijun, sisu_now and sisu_nu are read by the same index, so the three
        /// hour lists must be at least as long as jundam_list when the hours summary is on. Each
        /// jdbnae entry must split on 'も' into at least 16 fields, because indexes up to 15 are
        /// read without a guard.
        /// </summary>
        public void h_weektable_jd(List<string> jundam_list, //전담 과목 리스트
            List<string> binsub, //미반영 과목 리스트
            List<int> sisu_gijun, List<int> sisu_now, List<int> sisu_nu,
            List<string> suhnae, List<string> jdbnae, string hakgi, string gigan, string jname)
        {
            // The wait cursor covers the ini reads and the row building, and is set back to the
            // default just before the output lists are assembled.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Used only when the lesson-time fix is on, to list the subjects whose time labels get
            // converted.
            dravalio.schoolmaster.g_siilsu_get.Form1 f_tbl_jd = new g_siilsu_get.Form1(1);

            //전체

            //요소 on/off
            bool weeksub_list_yn = false; //전행 수행평가 출력 여부
            bool jujae_yn = false; //창체 개별로 묶을지 말지
            bool suhview_yn = false; //수행평가 출력
            bool weeksub_yn = false; //수행평가 포함, 출력?
            bool sisu_yn = false; // 수업 시수 확인 출력
            bool jname_yn = false; //전담 시간표 출력
            bool kalsa_yn = false; //진도 상황 직인란 출력
            bool bojul_yn = false; // 보정란 출력

            // Each switch is read in its own try, so a failing read leaves only that flag false
            // and the others are still read. Only the exact value "1" turns a flag on.
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1") //수행평가 출력
                { weeksub_list_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1") //시수 확인
                { sisu_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1") //창체 통합 출력
                { jujae_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1") //수행평가 비율 출력
                { suhview_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1") //수행평가 반영
                { weeksub_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1") //전담 시간표 출력
                { jname_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check11") == "1") //교사 직무 출력
                { kalsa_yn = true; }
            }
            catch { }

            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1") //보정 출력
                { bojul_yn = true; }
            }
            catch { }

            List<string> giaun_dar_list = new List<string>(); //부장 교감 교장 결재란
            List<string> giaun_nam_list = new List<string>(); //부장 교감 교장 결재란
            List<string> sisuban = new List<string>(); //하단 수업시수구하기
            List<string> sisuban2 = new List<string>(); //하단 수업시수구하기

            // Number of approval boxes. It stays 4 unless weektable.ini gives a parseable "gulm",
            // and it is set to 0 when the hours check is off; the final call receives whichever
            // value results.
            int abc = 4; //결재선을 몇개로 할것인지
            bool gull = true; //결재선 데이터 불러오기

            if (sisu_yn)
            {
                if (gull)
                {
                    string[] tmphae = { "담당", "부장", "교감", "교장" };
                    string[] tmphae_a = { "담당", "부장", "교감", "교장" };

                    // The stored approval titles are 'ロ'-separated. The value "error" counts as
                    // absent and keeps the default titles, which then match the defaults, so no
                    // approval pairs are added.
                    string gullval = IniControl.getIni(".\\weektable.ini", "weektable", "gul");
                    if (gullval != "error")
                    {
                        tmphae_a = gullval.Split('ロ');
                    }

                    gullval = IniControl.getIni(".\\weektable.ini", "weektable", "gulm");
                    if (gullval != "error")
                    {
                        try
                        {
                            abc = Int32.Parse(gullval);
                        }
                        catch { }

                    }

                    //scg로 불원온 결재한 인간들 체크
                    bool chkgull_true = false;
                    // Compares only the first abc titles. An index past either array throws inside
                    // the try and is skipped. Example: gulm 3 with stored "담당ロ부장ロ교무" differs at
                    // index 2 and sets the flag.
                    for (int chk = 0; chk < abc; chk++)
                    {
                        try
                        {
                            if (tmphae[chk] != tmphae_a[chk])
                            {
                                chkgull_true = true;
                                break;
                            }
                        }
                        catch { }
                    }

                    // Approval pairs are added only when the titles differ from the defaults;
                    // otherwise only the title, center and period pairs below reach the header
                    // list.
                    if (chkgull_true)
                    {
                        // tmphae and tmphae_a are added in pairs. Both values are read before
                        // either is added, so an index that throws skips the whole pair, and the
                        // pairing loop below reads them by the same index.
                        for (int chk = 0; chk < abc; chk++)
                        {
                            try
                            {
                                string dar_val = tmphae[chk];
                                string nam_val = tmphae_a[chk];
                                giaun_dar_list.Add(dar_val);
                                giaun_nam_list.Add(nam_val);
                            }
                            catch { }
                        }
                    }
                }
            }
            else
            {
                abc = 0;
            }

            //제목
            string[] weekset = IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');

            // The title from weekset is used only when the setting splits into at least two parts;
            // a single value keeps the default title. In each header pair, a fixed marker text is
            // on the left and its value is on the right.
            string name1 = "주간지도계획";
            if (weekset.Length >= 2)
                name1 = weekset[0];
            giaun_dar_list.Add("주간지도계획");
            giaun_nam_list.Add(name1);


            //센터 제목
            string stmp = IniControl.getIni(".\\usd.ini", "login", "jiyuk");
            // The school name is the stored "ahak2" value followed by the school suffix and two
            // spaces.
            string stmp2 = IniControl.getIni(".\\usd.ini", "login", "ahak2") + "초등학교  ";

            string stmp4 = jname;

            string nameCenter = "";

            // Both switches on gives school name plus jname. Only bojul_yn gives the school name,
            // only kalsa_yn gives jname, and neither leaves the center line empty.
            if ((bojul_yn) && (kalsa_yn))
            {
                nameCenter = stmp2 + stmp4;
            }
            else if ((bojul_yn) && (!kalsa_yn))
            {
                nameCenter = stmp2;
            }
            else if ((!bojul_yn) && (kalsa_yn))
            {
                nameCenter = stmp4;
            }

            giaun_dar_list.Add("○○초등학교  전담: ○○○");
            giaun_nam_list.Add(nameCenter);


            giaun_dar_list.Add("○월 ○일 ∼ ○월 ○일 (○주)");
            giaun_nam_list.Add(gigan);

            // Extra rows for the subject list. It stays 0 when the list is off, and it feeds both
            // tk2 and the final call.
            int sisurow = 0;

            if (weeksub_list_yn) //이주의 수행평가 목록
            {
                List<string> sisuSname = new List<string>();
                List<int> sisuSgijun = new List<int>();
                List<int> sisuSnow = new List<int>();
                List<int> sisuSnu = new List<int>();

                int gijunsum = 0;
                int nowsum = 0;
                int numsum = 0;

                int b_sq = 0; //내부적으로 카운트 할 것

                // Subjects named in binsub, and those whose first '-' part is "창체", are left out.
                // Kept subjects still read their hours at the same index ty in the parallel lists.
                for (int ty = 0; ty < jundam_list.Count; ty++) //에스더블유
                {
                    if (!binsub.Contains(jundam_list[ty]))
                    {
                        string[] jd_swc = jundam_list[ty].Split('-');

                        if (jd_swc[0] != "창체")
                        {
                            b_sq++;

                            sisuSname.Add(fix_jname_sisup(jd_swc));
                            sisuSgijun.Add(sisu_gijun[ty]);
                            sisuSnow.Add(sisu_now[ty]);
                            sisuSnu.Add(sisu_nu[ty]);

                            gijunsum = gijunsum + sisu_gijun[ty];
                            nowsum = nowsum + sisu_now[ty];
                            numsum = numsum + sisu_nu[ty];
                        }
                    }
                }

                //이주의 수행평가 출력
                if (IniControl.getIni(".\\smm.ini", "jugan", "hsisu") == "1" || IniControl.getIni(".\\smm.ini", "jugan", "hsisu") == "2")
                {
                    sisuban.Add("(연간)");
                    sisuban2.Add("(" + IniControl.getIni(".\\smm.ini", "jugan", "hsisu") + "학기)");
                }

                // Always emits exactly 30 slot pairs keyed "レs" plus conv_2num(s). Subjects past
                // the 30th are dropped, and unused slots get an empty value. A filled value is the
                // fix_jname_sisup name followed by the three hours, e.g. 34, 20 and 14 give name +
                // " 34 / 20 / 14".
                for (int s = 0; s < 30; s++)
                {
                    if (sisuSname.Count > s)
                    {
                        string a_sisu = sisuSname[s] + " " + sisuSgijun[s] + " / " + sisuSnow[s] + " / " + sisuSnu[s];

                        sisuban.Add("レs" + conv_2num(s));
                        sisuban2.Add(a_sisu);
                    }
                    else
                    {
                        sisuban.Add("レs" + conv_2num(s));
                        sisuban2.Add("");
                    }
                }

                // Up to 8 kept subjects gives 2 rows, 9–12 gives 3, 13–16 gives 4, and more gives
                // 5; for example 10 subjects give 3.
                if (sisuSname.Count <= 8)
                {
                    sisurow = 2;
                }
                else if (sisuSname.Count <= 12)
                {
                    sisurow = 3;
                }
                else if (sisuSname.Count <= 16)
                {
                    sisurow = 4;
                }
                else
                {
                    sisurow = 5;
                }
            }

            if (suhview_yn) //이주의 수행평가 비율 보기
            {
                int suhview_ss = 0;
                string suhviewnv = "";
                int suhview_weekhap = 800;
                // Passes 800 as suhview_weekhap. The out count is not used here; only the returned
                // text decides whether a row is added.
                suhviewnv = get_suhnae2(suhnae, suhview_weekhap, out suhview_ss);

                if (suhviewnv != "")
                {
                    sisuban.Add("レp");
                    sisuban2.Add(suhviewnv);
                }
                else
                {
                    // Clearing the flag when there is no text keeps the ratio row out of the tk2
                    // count and off in the final call.
                    suhview_yn = false;
                }
            }

            //수업시간 표시문제
            bool yuncFix_chk = false;
            if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                yuncFix_chk = true;
            }

            List<string>[] yunc_sets = null;

            // Builds a comma-separated list of distinct non-empty fixsj_subj names, e.g. "국어,수학,"
            // trimmed to "국어,수학", and requests conversion sets for that list and term. yunc_sets
            // stays null when the fix is off, and it is read only under the same flag.
            if (yuncFix_chk)
            {
                dravalio.schoolmaster.simple_hy.Form1 _hy = new simple_hy.Form1(1);
                List<string> jj_subj = f_tbl_jd.jundam_subj_tablelist("");
                string jjsj_ch = "";
                List<string> jjsj_list = new List<string>();
                foreach (string jn in jj_subj)
                {
                    string fixj = fixsj_subj(jn);
                    if (fixj != "")
                    {
                        if (!jjsj_list.Contains(fixj))
                        {
                            jjsj_list.Add(fixj);
                            jjsj_ch = jjsj_ch + fixj + ",";
                        }
                    }
                }

                yunc_sets = _hy.get_yunchasiset_jd(jjsj_ch.TrimEnd(new char[] { ',' }), hakgi);
            }
            //수업시간 표시문제 완료


            //수업표
            List<string> tmpcheck = new List<string>();

            List<string> jajae_sisu = new List<string>(30);
            List<string> jajae_sisu2 = new List<string>(30);
            List<string> jajae_sisu3 = new List<string>(30);

            // Each record becomes one row of eight 'も'-joined fields, plus one layout code at the
            // same position in tmpcheck. Fields 12 and 13 are not read.
            foreach (string jdjd in jdbnae)
            {
                string[] tmpb = jdjd.Split('も');

                string yncorigin = tmpb[4];

                // Lesson content is converted only when the fix is on, the content is non-empty,
                // and jfix_subtable maps the subject to a non-empty name.
                if (yuncFix_chk)
                {
                    if (yncorigin != "")
                    {
                        string fixsj = jfix_subtable(tmpb[2]);
                        if (fixsj != "")
                        {
                            yncorigin = get_yunchasi_conv(fixsj, tmpb[3], yncorigin, yunc_sets);
                        }
                    }
                }

                // The class name from field 10 is appended after the conversion, so it never
                // passes through get_yunchasi_conv.
                if ((jname_yn) && (tmpb[10] != ""))
                {
                    yncorigin = yncorigin + "【" + tmpb[10] + "】"; //수준 별 학습반 27슬롯
                }

                // Each "(" in field 0 starts a new line. Textbook pages come from the trimmed
                // fields 6 and 7, and the remark comes from fields 9 and 8 together with the
                // assessment switch.
                string aa = tmpb[0].Replace("(", "\r\n(") + "も" + //부서명, 차시 14슬롯
                    tmpb[1] + "も" + //수업영역 4슬롯
                    jfix_sub(tmpb[2]) + "も" + //과목(단원) 10슬롯
                    tmpb[3] + "も" + //제재명 10슬롯
                    yncorigin + "も" + //수업내용 27슬롯
                    tmpb[5] + "も" + //수업방법 14슬롯
                    jfix_page(tmpb[6].Trim(), tmpb[7].Trim()) + "も" + //교과서 15슬롯
                    jfix_bigo(tmpb[9], tmpb[8], weeksub_yn); //평가여부 7 수행평가 25슬롯

                jajae_sisu.Add(aa);

                // Field 15 is tested before field 14, so a record with a listed room code keeps
                // that code even when it is grouped. Only unmatched codes fall through to the
                // grouping test, and anything still unmatched gets seven bare separators.
                if (tmpb[15] == "4") //운동장 "子"
                {
                    tmpcheck.Add("も23も23も23も23も23も23も23"); //운동장 수업에는 비고를 쓰지 않아요
                }
                else if ((tmpb[15] == "9") || (tmpb[15] == "19")) //"例"
                {
                    tmpcheck.Add("も29も29も29も29も29も29も29"); //특별실 수업에는 비고를 쓰지 않아요
                }
                else if ((tmpb[15] == "0") || (tmpb[15] == "50") || (tmpb[15] == "31"))
                {
                    tmpcheck.Add("も28も28も28も28も28も28も28"); //뒤 공백 팍~팍~
                }
                else if ((tmpb[15] == "3") || (tmpb[15] == "7")) //특학적
                {
                    tmpcheck.Add("も29も29も29も29も29も29も29"); //뒤 공백 팍~팍~ 비고 펑~펑~
                }
                else if (tmpb[15] == "6")
                {
                    tmpcheck.Add("も23も23も23も23も23も23も23"); //특수학급 어쩌고 적는 셀 삭제
                }
                else if (tmpb[15] == "j")
                {
                    tmpcheck.Add("も24も24も24も24も24も24も24"); //특수학급 어쩌고 적는 셀 삭제
                }
                else if ((tmpb[14] != "") | (jujae_yn))
                {
                    tmpcheck.Add("も24も24も24も24も24も24も24"); //동일 창체 칸 펑~펑~
                }
                else
                {
                    tmpcheck.Add("ももももももも");
                }


                // A record is marked "j" only when grouping is on and field 14 is non-empty;
                // otherwise field 15 is kept as is.
                if ((tmpb[14] == "") || (!jujae_yn))
                {
                    jajae_sisu2.Add(tmpb[15]);
                }
                else
                {
                    jajae_sisu2.Add("j"); //창체 통합명으로 그림 그림
                }

                jajae_sisu3.Add(tmpb[11]);
            }

            // -- hml 시작 ----------------

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            List<List<string>> v1 = new List<List<string>>();
            List<List<string>> v2 = null;
            List<List<string>> v3 = new List<List<string>>();
            List<List<string>> v4 = new List<List<string>>();
            List<List<string>> v5 = new List<List<string>>();
            List<string> v6 = new List<string>(); // 보정 비고 반별짓
            List<int> tk = new List<int>();
            List<int> tk2 = new List<int>();
            List<string> gullList = new List<string>();


            // giaun_dar_list and giaun_nam_list are always added to together, so their indexes
            // match, and each pair becomes marker + 'ヲ' + value.
            for (int gd = 0; gd < giaun_dar_list.Count; gd++)
            {
                gullList.Add(giaun_dar_list[gd] + "ヲ" + giaun_nam_list[gd]);
            }
            v3.Add(gullList);

            List<string> sisulist = new List<string>();

            // sisuban and sisuban2 also grow in step, one entry each per pair, so one count covers
            // both.
            for (int sn = 0; sn < sisuban.Count; sn++)
            {
                sisulist.Add(sisuban[sn] + "ヲ" + sisuban2[sn]);
            }
            v4.Add(sisulist);

            // The row, layout, header and summary lists each go in as the single element of their
            // outer list.
            v1.Add(jajae_sisu);
            v5.Add(tmpcheck);
            tk.Add(0); //배치는 최소 은 0

            // The first tk2 value is the extra row count for the summary area: 1 for the ratio row
            // plus sisurow for the subject list. For example, both on with 10 subjects gives 1 + 3
            // = 4, and a second 0 follows.
            if ((suhview_yn) && (weeksub_list_yn))
            {
                tk2.Add(1 + sisurow); //수행평가 목록 등급 추가
            }
            else if (suhview_yn)
            {
                tk2.Add(1);
            }
            else if (weeksub_list_yn)
            {
                tk2.Add(sisurow);
            }
            else
            {
                tk2.Add(0);
            }
            tk2.Add(0);
            v6.Add("11");

            //hml 출력

            string dPath = "weektablejd";
            // Spaces are removed from the period text before fix_hwpfilename, and the result is
            // put after the fixed title prefix.
            string p_filename = "주간지도계획_" + fix_hwpfilename(gigan.Replace(" ", ""));

            // The flags passed are the values after any clearing above, and abc is 0 when the
            // hours check is off.
            hml_maker_weektable_jd(dPath, v1, null, null, v2, v3, v4, p_filename, tk, false, false, true, "000", 0
            , "11111111", 3, tk2, "", v5, null, null, true, null, 0, 0
            , null, false, 1, "", "", "", "", "", "", null, v6, suhview_yn, weeksub_list_yn, abc, sisurow);
        }







    }
}
