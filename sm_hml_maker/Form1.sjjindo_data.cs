/*
 * Prepares the rows and text substitutions for a subject's lesson-progress table, and adds a short
 * overload of hml_maker_sj. p_sjjindo splits a 'レ'-separated key and reads display options from
 * printhml.ini. It loads per-lesson lists through one of two loaders and turns them into
 * 'も'-separated rows, plus 'ヲ'-separated old/new pairs for the table heading, the tail and the
 * per-unit content. Its return value names the layout it produced: "sj0", "sj1" or "sj3". The
 * short hml_maker_sj overload supplies default layout arguments and then calls the full version.
 */
using dravalio.schoolmaster.inicls;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 진도 자료 만들기
        /// </summary>
        private string p_sjjindo(string syear_hakgi_sub_cy, out List<string> dbnae, out List<string> replace_tablehead, out List<string> replace_tabletail, out List<string> nae_replace, OleDbConnection Conny, OleDbConnection Connsj)
        {
            // All four out lists are created before the early return below, so a malformed key
            // still yields empty lists rather than null ones.
            dbnae = new List<string>();
            replace_tablehead = new List<string>();
            replace_tabletail = new List<string>();
            nae_replace = new List<string>();

            Cursor.Current = Cursors.WaitCursor;

            //변수 설정
            bool Isgangjok = false;
            // The key needs at least four parts: term[1] is printed as the semester, term[2] is
            // the subject and term[0] chooses the loader and area set. With fewer parts the method
            // returns an empty string.
            string[] term = syear_hakgi_sub_cy.Split('レ');
            if (term.Length < 4) { return ""; }
            if (term[2] == "창체")
                Isgangjok = true;

            bool Iscgcjindo = false;
            string[] nanum1 = new string[]{ "", "", "" };
            //창체지도나 자율 동아리인 경우
            if (term[0] == "0")
            {
                Iscgcjindo = true;

                // When term[0] is "0", term[2] is read as dash-separated "prefix-grade-class"; for
                // example "자율-3-2" splits into "자율", "3" and "2". Isgangjok is then set only for
                // the listed activity prefixes.
                nanum1 = term[2].Split('-');
                if (nanum1[0] == "창체" || nanum1[0] == "자율" || nanum1[0] == "동아" || nanum1[0] == "봉사" || nanum1[0] == "진로" || nanum1[0] == "안전" || nanum1[0] == "동아" || nanum1[0] == "동아리")
                    Isgangjok = true;
            }

            //비고는 보통
            string val_jsj_bigo = "0";
            // The sjbigoj option works as follows: "1" merges the second remark list into the
            // remarks column, "2" appends it to the method column, and any other value leaves both
            // untouched.
            string sj_value = inicls.IniControl.getIni(".\\printhml.ini", "set", "sjbigoj");
            if (sj_value == "1")
            {
                val_jsj_bigo = "1";
            }
            else if (sj_value == "2")
            {
                val_jsj_bigo = "2";
            }

            // gsg is used here only for conv_subjfullname2 when building the full subject name.
            dravalio.schoolmaster.g_siilsu_get.Form1 gsg = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            string ssub_fullname = "";
            if (Iscgcjindo)
            {
                switch (nanum1[0])
                {
                    case "창체":
                        ssub_fullname = "창의적 체험활동"; break;
                    default:
                        // For "자율-3-2" this yields the converted activity name followed by " (3학년
                        // 2반)". Subjects without two dashes have too few parts for nanum1[1] and
                        // nanum1[2].
                        ssub_fullname = conv_hakja_subjname(conv_changyy_jd(nanum1[0]), nanum1[1], 15) + " (" + nanum1[1] + "학년 " + nanum1[2] + "반)"; break;
                }
            }
            else
            {
                ssub_fullname = conv_hakja_subjname(gsg.conv_subjfullname2(term[2], term[3]), term[0], 17);
            }

            //값 불러오기
            List<string> sj_week, sj_date, sj_period, sj_day, sj_unit, sj_method, sj_content, sj_area, sj_bigo, sj_bigo_jd, sj_etc, sj_achieve, sj_tonghap, sj_topic;
            // Both loaders fill the same fourteen lists. The code below indexes each of them by
            // the row count of sj_period, and the returned total is printed only in the
            // second-semester tail.
            int jsj_total_jsj = -1;
            if (!Iscgcjindo)
            {
                jsj_total_jsj = get_subj_jindo_nal_list_new(Conny, Connsj, term[2], term[0], term[1], term[3], out sj_week, out sj_date, out sj_period, out sj_day, out sj_unit, out sj_method, out sj_content, out sj_area, out sj_bigo, out sj_bigo_jd, out sj_etc, out sj_achieve, out sj_tonghap, out sj_topic);
            }
            else
            {
                jsj_total_jsj = get_subj_jindo_nal_list_new_jd(Conny, Connsj, term[2], term[0], term[1], term[3], out sj_week, out sj_date, out sj_period, out sj_day, out sj_unit, out sj_method, out sj_content, out sj_area, out sj_bigo, out sj_bigo_jd, out sj_etc, out sj_achieve, out sj_tonghap, out sj_topic);

            }

            //영역 배열 만들기
            List<string> subject_area_1 = new List<string>(100);//과목영역
            // gazzash_val[i] counts the rows whose area equals subject_area_1[i], so both lists
            // grow in step.
            List<int> gazzash_val = new List<int>(100);//갯수
            string gazzash_str = "";
            // For a "창…" subject with an empty term[3], term[0] values "1" to "4" use three areas
            // and any other value uses four. Each row's area is then tallied.
            if (term[2][0].ToString() == "창" && term[3] == "" && !Iscgcjindo)
            {
                if (term[0] == "1" || term[0] == "2" || term[0] == "3" || term[0] == "4")
                {
                    subject_area_1.Add("자율⋅자치");
                    subject_area_1.Add("동아리");
                    subject_area_1.Add("진로");

                    gazzash_val.Add(0);
                    gazzash_val.Add(0);
                    gazzash_val.Add(0);
                }
                else
                {
                    subject_area_1.Add("자율");
                    subject_area_1.Add("동아리");
                    subject_area_1.Add("봉사");
                    subject_area_1.Add("진로");

                    gazzash_val.Add(0);
                    gazzash_val.Add(0);
                    gazzash_val.Add(0);
                    gazzash_val.Add(0);
                }
                foreach (string yeok in sj_area)
                {
                    // Area values not found in the list are skipped, so misspelled or blank areas
                    // add to no count.
                    int ta = subject_area_1.IndexOf(yeok);
                    if (ta != -1)
                    {
                        gazzash_val[ta]++;
                    }
                }

                // Only the first character of each area is printed. Counts 2, 1 and 0 for the
                // three-area set give " [ 자:2, 동:1, 진:0 ]" once the trailing ", " is trimmed.
                gazzash_str = " [ ";
                for (int i = 0; i < subject_area_1.Count; i++)
                {
                    gazzash_str += subject_area_1[i][0].ToString() + ":" + gazzash_val[i] + ", ";
                }
                gazzash_str = gazzash_str.TrimEnd(new char[] { ',', ' ' }) + " ]";
            }
            // For "통…" subjects, each remark is prefixed with its tonghap value in 【】. The tonghap
            // values are then tallied against three fixed labels.
            if (term[2][0].ToString() == "통" && !Iscgcjindo)
            {
                for (int j = 0; j < sj_bigo.Count; j++)
                {
                    // An empty remark becomes "【바】"; a non-empty remark keeps its text on a new
                    // line after the bracketed value.
                    if (sj_bigo[j] == "")
                        sj_bigo[j] = "【" + sj_tonghap[j] + "】";
                    else
                        sj_bigo[j] = "【" + sj_tonghap[j] + "】\r" + sj_bigo[j];
                }

                subject_area_1.Add("바");
                subject_area_1.Add("슬");
                subject_area_1.Add("즐");

                gazzash_val.Add(0);
                gazzash_val.Add(0);
                gazzash_val.Add(0);
                foreach (string yeok in sj_tonghap)
                {
                    int ta = subject_area_1.IndexOf(yeok);
                    if (ta != -1)
                    {
                        gazzash_val[ta]++;
                    }
                }

                // Unlike the area tally, the whole label is printed, e.g. " [바:3, 슬:1, 즐:0]" with
                // no inner padding.
                gazzash_str = " [";
                for (int j = 0; j < subject_area_1.Count; j++)
                {
                    gazzash_str += subject_area_1[j] + ":" + gazzash_val[j] + ", ";
                }
                gazzash_str = gazzash_str.TrimEnd(new char[] { ',', ' ' }) + "]";
            }
            if (val_jsj_bigo == "1")
            {
                // The second remarks are merged only when both lists have the same length. A value
                // already contained in the remark text is not added again.
                if (sj_bigo.Count == sj_bigo_jd.Count)
                {
                    for (int j = 0; j < sj_bigo.Count; j++)
                    {
                        string it = sj_bigo_jd[j];
                        if (it != "" && sj_bigo[j].Contains(it) == false)
                        {
                            if (sj_bigo[j] == "")
                                sj_bigo[j] = "【" + it + "】";
                            else
                                sj_bigo[j] += "\r【" + it + "】";
                        }
                    }
                }
            }
            else if (val_jsj_bigo == "2")
            {
                // In mode "2" every non-empty second remark is appended in 【】 directly after the
                // method text, with no separator and no duplicate check.
                if (sj_method.Count == sj_bigo_jd.Count)
                {
                    for (int j = 0; j < sj_method.Count; j++)
                    {
                        string it = sj_bigo_jd[j];
                        if (it != "")
                        {
                            sj_method[j] = sj_method[j] + "【" + it + "】";// 여기서 비고추가
                        }
                    }
                }
            }

            List<string> template_name = new List<string>(), template_contents = new List<string>();
            //치환 단어 만들기
            string tq = inicls.IniControl.getIni(".\\printhml.ini", "set", "sjweek");
            string tq3 = inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchp");
            if (tq3 == "0")
            {
                for (int j = 0; j < sj_period.Count; j++)
                {
                    if (tq == "3")
                    {
                        // With tq "3" each row has eight fields: week, date, day, unit, method,
                        // content, area and remark.
                        dbnae.Add(sj_week[j] + "も" +
                            sj_date[j] + "も" +
                            sj_day[j] + "も" +
                            sj_unit[j] + "も" +
                            sj_method[j] + "も" +
                            sj_content[j] + "も" +
                            sj_area[j] + "も" +
                            sj_bigo[j]);
                    }
                    else
                    {
                        string tyeok1 = sj_week[j];
                        string tnal = sj_date[j];
                        // tq "0" replaces the date with "period(day)". tq "2" puts "week주", a line
                        // break and the date in the date column, and the topic in the first
                        // column. Each choice also queues matching header replacements.
                        if (tq == "0")
                        {
                            tnal = sj_period[j] + "(" + sj_day[j] + ")";
                            template_name.Add("기간");
                            template_contents.Add("날짜");
                        }
                        else if (tq == "2")
                        {
                            tnal = sj_week[j] + "주\r\n" + sj_date[j];
                            tyeok1 = sj_topic[j];
                            template_name.Add("주");
                            template_contents.Add("월");
                            template_name.Add("학습 월제");
                            template_contents.Add("학습 주제");
                        }

                        dbnae.Add(tyeok1 + "も" +
                            tnal + "も" +
                            sj_unit[j] + "も" +
                            sj_method[j] + "も" +
                            sj_content[j] + "も" +
                            sj_area[j] + "も" +
                            sj_bigo[j]);
                    }
                }
            }
            else
            {
                // Any non-"0" sungchp value is normalised to "3". Both the achievement step and
                // the return value depend on that exact value.
                tq3 = "3";
                for (int j = 0; j < sj_period.Count; j++)
                {
                    string tyeok1 = sj_week[j];
                    string tnal = sj_date[j];
                    if (tq == "0")
                    {
                        tnal = sj_period[j] + "(" + sj_day[j] + ")";
                        template_name.Add("기간");
                        template_contents.Add("날짜");
                    }
                    else if (tq == "2")
                    {
                        tnal = sj_week[j] + "주\r\n" + sj_date[j];
                        tyeok1 = sj_topic[j];
                        template_name.Add("주");
                        template_contents.Add("월");
                        template_name.Add("학습 월제");
                        template_contents.Add("학습 주제");
                    }

                    if (Isgangjok)
                    {
                        dbnae.Add(tyeok1 + "も" +
                            tnal + "も" +
                            sj_unit[j] + "も" +
                            sj_method[j] + "も" +
                            sj_content[j] + "も" +
                            sj_area[j] + "も" +
                            sj_bigo[j]);
                    }
                    else
                    {
                        // The extra "は"+unit field matches the keys built in the achievement step
                        // below, so that field can later be replaced with the unit's achievement
                        // lines.
                        dbnae.Add(tyeok1 + "も" +
                            tnal + "も" +
                            sj_unit[j] + "もは" +
                            sj_unit[j] + "も" +
                            sj_method[j] + "も" +
                            sj_content[j] + "も" +
                            sj_area[j] + "も" +
                            sj_bigo[j]);
                    }
                }
            }

            // Header pairs are added in the same order to both lists. The first pair replaces the
            // placeholder subject name with the converted full name.
            template_name.Add("○○○");
            template_contents.Add(ssub_fullname);
            template_name.Add("20○○학년도");
            // The school year comes from inis.ini, not from the key.
            template_contents.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            template_name.Add("○학기");
            template_contents.Add(term[1] + "학기");
            if (Iscgcjindo)
            {
                template_name.Add("○학년 ○반");
                // When sj_dbpath is empty, usd.ini is read from the working directory; otherwise
                // it is read from the sj_dbpath folder.
                if (sj_dbpath == "")
                {
                    template_contents.Add("전담: " + inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
                }
                else
                {
                    template_contents.Add("전담: " + inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "aban"));
                }
            }
            else
            {
                template_name.Add("○학년");
                if (sj_dbpath == "")
                {
                    template_contents.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
                }
                else
                {
                    template_contents.Add(inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "ayear") + "학년");
                }

                template_name.Add("○반");
                if (sj_dbpath == "")
                {
                    template_contents.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
                }
                else
                {
                    template_contents.Add(inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "aban") + "반");
                }
            }
            // Only a bare "창체" subject with an empty term[3], outside the dash form, relabels the
            // page-count column as the area column.
            if (term[2] == "창체" && term[3] == "" && !Iscgcjindo)
            {
                template_name.Add("쪽수");
                template_contents.Add("영역");
            }

            for (int j = 0; j < template_contents.Count; j++)
            {
                // Each heading entry is "old" + 'ヲ' + "new". Because template_name and
                // template_contents grow together, one index pairs them.
                replace_tablehead.Add(template_name[j] + "ヲ" + template_contents[j]);
            }
            replace_tabletail.Add("○학기ヲ" + term[1] + "학기");

            //첨자 붙여넣기
            if (term[1] == "1")
            {
                // The hours line uses the row count plus the tally; for example, 34 rows and "
                // [바:3, 슬:1, 즐:0]" give "34시간 [바:3, 슬:1, 즐:0]". Semester values other than "1" or
                // "2" add no hours line.
                replace_tabletail.Add("○시간ヲ" + sj_period.Count + "시간" + gazzash_str);
            }
            else if (term[1] == "2")
            {
                replace_tabletail.Add("○시간ヲ" + sj_period.Count + "시간" + gazzash_str + "  ◆ 연간 총 시수: " + jsj_total_jsj + "시간");
            }


            List<string> mainones = new List<string>(), nae_replace_1 = new List<string>(); ;
            // This step runs under the same condition that produced the extra "は"+unit field. In
            // every other layout nae_replace stays empty.
            if (tq3 == "3" && !Isgangjok)
            {
                // Units are collected in order of first appearance, so the replacement pairs
                // follow the table's unit order.
                List<string> m_list = new List<string>(20);
                for (int k = 0; k < sj_period.Count; k++)
                {
                    if (m_list.IndexOf(sj_unit[k]) == -1)
                        m_list.Add(sj_unit[k]);
                }
                foreach (string yeok in m_list)
                {
                    List<string> subs = new List<string>(20);
                    string tnae = "";
                    for (int k = 0; k < sj_period.Count; k++)
                    {
                        if (sj_unit[k] == yeok)
                        {
                            // Achievement text is split on CRLF after mapping it to 'ノ'. Lines are
                            // trimmed, and blank or repeated lines are dropped across all rows of
                            // the unit; for example, "A\r\nB" and "B\r\nC" give A, B, C.
                            string[] ns = sj_achieve[k].Replace("\r\n", "ノ").Split('ノ');
                            for (int l = 0; l < ns.Length; l++)
                            {
                                string re1 = ns[l].Trim();
                                if (re1 != "" && !subs.Contains(re1))
                                    subs.Add(re1);
                            }
                        }
                        tnae = "";
                        foreach (string sb in subs)
                        {
                            tnae += sb + "\r\n";
                        }
                    }
                    mainones.Add("は" + yeok);
                    // The trailing CRLF is removed so the replacement does not end in an empty
                    // line. A unit with no achievements maps to an empty string.
                    nae_replace_1.Add(tnae.TrimEnd('\n').TrimEnd('\r'));
                }
            }
            for (int j = 0; j < nae_replace_1.Count; j++)
            {
                nae_replace.Add(mainones[j] + "ヲ" + nae_replace_1[j]);
            }


            Cursor.Current = Cursors.Default;

            // The plain layout returns "sj0" with the day column (tq "3") and "sj1" without it;
            // the unit layout returns "sj3".
            if (tq3 == "0")
            {
                if (tq == "3") return "sj0";
                return "sj1";
            }
            return "sj" + tq3;
        }
        /// <summary>
        /// 훈민정음 hml파일 만들기
        /// </summary>
        /// <param name="pjj">파일경로</param>
        /// <param name="nae">내용</param>
        /// <param name="nae_tablehead">설명란- 표제부</param>
        /// <param name="nae_tabletail">설명란- 기타항목</param>
        /// <param name="nae_replace">내용치환: 기존 글자 -> 바뀔 값</param>
        /// <param name="replace_tablehead">표제치환(방법2): 기존 글자, 바뀔 값</param>
        /// <param name="replace_tabletail">기타항치환(방법2): 기존 글자, 바뀔 값</param>
        /// <param name="savefilename">저장파일 이름</param>
        /// <param name="hapcolum_idx_list">합쳐지길 원하는 행</param>
        /// <param name="adj_height">행간격 자동조절</param>
        /// <param name="garo">가로 인쇄</param>
        /// <param name="breakpage">pcard template 페이지나누기 사용 여부</param>
        /// <param name="nonumber">숫자 제거할 문구</param>
        /// <param name="dellhap_num">합칠 때 지울 앞의 줄 번호</param>
        private string hml_maker_sj(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num)
        {
            // Every row block gets an overflow value of 1. The call then forwards the other
            // arguments with default values: "11111111", 3 and an empty string.
            List<int> pl_over_num = new List<int>();
            for (int i = 0; i < nae.Count; i++) pl_over_num.Add(1);
            return hml_maker_sj(pjj, nae, nae_tablehead, nae_tabletail, nae_replace, replace_tablehead, replace_tabletail, savefilename, hapcolum_idx_list, adj_height, garo, breakpage, nonumber, dellhap_num, "11111111", 3, pl_over_num, "");
        }
    }
}
