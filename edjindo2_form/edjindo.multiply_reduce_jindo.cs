/*
 * Adjusts a class's lesson-progress plan, held as three parallel lists that must stay aligned by
 * index: names in jindo_list_n, "レ"-separated detail fields in jindo_list_a, and a third value per
 * row in jindo_list_y. multifly_jindo_num collects up to jinnum row indices to double, drawing on
 * several candidate sources in a fixed order until the quota is met. It then calls
 * make_double_selected_jindo for each chosen row and can number repeated lesson names. The
 * reduce_selected_jindo overloads merge two adjacent rows into one, or drop a single row,
 * combining each field, saving the result to the database, and then either removing the rows or
 * overwriting them with the "ヲヲ" placeholder. make_one_naeyoung builds the merged name text for
 * two rows and returns "ロ" when they cannot be combined; "ロ" is the same "no merge" marker that
 * reduce_selected_jindo_remark and multifly_jindo_num check for.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;

/// <summary>
/// 수업 진도 집계
/// </summary>
namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {

        /// <summary>
        /// 월별 진도계획서 진도개수 채워넣기
        /// </summary>
        /// <returns>해낸 줄 수</returns>
        public int multifly_jindo_num(int jinnum, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, bool fix_consj, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, OleDbConnection Conn_sj)
        {
            // Uses the whole name list as the search range, so every row except the last can be a
            // candidate.
            return multifly_jindo_num(jinnum, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, fix_consj, subjj, ahakgi, ayearr, maxlength, cutok, goanywhere, one_youngyuk, Conn_sj, jindo_list_n.Count);
        }

        /// <summary>
        /// Fills content_list_all_together with "index コ merge text" entries, stage by stage, until
        /// it holds jinnum entries. Each stage builds content_list_pushing_points; if the entries
        /// already taken plus the new ones reach jinnum, only the shortfall is taken; otherwise all
        /// are taken and the next stage runs. Returns the number of rows that
        /// make_double_selected_jindo accepted, or -1 when the quota cannot be met and goanywhere
        /// is false.
        /// </summary>
        public int multifly_jindo_num(int jinnum, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, bool fix_consj, string subjj, string ahakgi, string ayearr, int maxlength, bool cutok, bool goanywhere, string one_youngyuk, OleDbConnection Conn_sj, int maxjindo_index)
        {
            // -1 is accepted as a sentinel for "whole list", the same as the shorter overload.
            if (maxjindo_index == -1) { maxjindo_index = jindo_list_n.Count; }
            int rtn_num = 0; // 반환값

            // Holds "unit ロ continued name" keys already chosen, so one unit and lesson series
            // gets at most one doubling in a call.
            List<string> maked_continued_text = new List<string>(jinnum);
            // Row indices that are excluded or already used; every stage skips these, and a stage
            // adds an index here once it takes or rejects that row.
            List<int> mind_nums = new List<int>(jinnum);
            // Candidates from the current stage only; cleared before each later stage.
            List<string> content_list_pushing_points = new List<string>(jinnum);
            List<string> content_list_all_together = new List<string>(jinnum);

            // Starts from the indices that search_index_multify_done reports, which later stages
            // treat as unavailable.
            mind_nums = search_index_multify_done(maxjindo_index, jindo_list_n, jindo_list_a, jindo_list_y, subjj, ahakgi, ayearr, Conn_sj);
            // Also excludes the rows that get_jujae_tonghap_idx reports, without their preceding
            // rows because dell is false.
            mind_nums.AddRange(get_jujae_tonghap_idx(subjj, false, Conn_sj));
            // Stage one: entries from search_db_done_reduced, each an index and text separated by
            // "コ".
            List<string> temparry1 = search_db_done_reduced(maxjindo_index, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ahakgi, ayearr, one_youngyuk, Conn_sj);

            if (temparry1.Count > 0)
            {
                foreach (string ss in temparry1)
                {
                    string[] t1split = ss.Split(new char[] { 'コ' });
                    // The part before the first "コ" must be an integer index, or int.Parse throws;
                    // t1split[1] is the text only up to any second "コ".
                    int k = int.Parse(t1split[0]);
                    if (mind_nums.Contains(k) == false)
                    {
                        // Zero-pads the index so that the later string sort orders entries by
                        // index, e.g. 7 becomes "007コ…" and sorts before "012コ…".
                        content_list_pushing_points.Add(conv_three(k) + "コ" + t1split[1]);
                        mind_nums.Add(k);
                    }
                }
            }

            // Quota check, e.g. jinnum 5 with 2 already taken and 4 new candidates: 2 + 4 >= 5, so
            // only 5 - 2 = 3 are taken.
            if (content_list_all_together.Count + content_list_pushing_points.Count >= jinnum)
            {
                // Hands the whole candidate list of the stage that met the quota, including the
                // entries not taken, to the shared Form1 field as the same list object.
                Form1.random_arry = content_list_pushing_points; // 전역변수로 전달
                int tempnum1 = jinnum - content_list_all_together.Count;
                for (int n1 = 0; n1 < tempnum1; n1++)
                {
                    content_list_all_together.Add(content_list_pushing_points[n1]);
                }
            }
            else
            {
                for (int n1 = 0; n1 < content_list_pushing_points.Count; n1++)
                {
                    content_list_all_together.Add(content_list_pushing_points[n1]);
                }
                // Stage two reads recommendations through its own connection to sjall.mdb, which
                // is closed once the loop ends.
                OleDbConnection Connsj0 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
                Connsj0.Open();

                content_list_pushing_points.Clear();
                // The bound maxjindo_index - 1 keeps the last row in range out of every forward
                // stage.
                for (int n1 = 0; n1 < maxjindo_index - 1; n1++)
                {
                    if (mind_nums.Contains(n1) == false)
                    {
                        string gisa = ""; // 기사 내용
                        // Returns "ロ" when no recommended text exists for the row; gisa is filled
                        // through ref and added to the entry after "ム".
                        string temp2 = search_db_recommand_double_nae(n1, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ayearr, one_youngyuk, ref gisa, Connsj0);
                        if (temp2 != "ロ")
                        {
                            string[] t1split = jindo_list_a[n1].Split(new char[] { 'レ' });
                            string t2split = SubjectNameHelper.get_continue_nae(jindo_list_n[n1]);
                            // The key joins the unit name (first "レ" field) and the series name
                            // from get_continue_nae, so two rows of the same series in one unit
                            // are never both doubled.
                            string temp3 = t1split[0] + "ロ" + t2split;
                            if (maked_continued_text.Contains(temp3) == false)
                            {
                                // In this stage a row is marked used only when it is accepted, so
                                // rows with a duplicate key stay open for later stages.
                                mind_nums.Add(n1);
                                maked_continued_text.Add(temp3);
                                // Entry format: padded index, "コ", recommended text, "ム", gisa.
                                content_list_pushing_points.Add(conv_three(n1) + "コ" + temp2 + "ム" + gisa);
                            }
                        }
                    }
                }
                Connsj0.Close();

                if (content_list_all_together.Count + content_list_pushing_points.Count >= jinnum)
                {
                    Form1.random_arry = content_list_pushing_points; // 전역변수로 전달
                    int tempnum1 = jinnum - content_list_all_together.Count;
                    for (int n1 = 0; n1 < tempnum1; n1++)
                    {
                        content_list_all_together.Add(content_list_pushing_points[n1]);
                    }
                }
                else
                {
                    for (int n1 = 0; n1 < content_list_pushing_points.Count; n1++)
                    {
                        content_list_all_together.Add(content_list_pushing_points[n1]);
                    }
                    content_list_pushing_points.Clear();
                    // Stage three walks backwards and considers only rows whose
                    // get_continue_nae_chasi result splits on "ロ" into exactly two parts.
                    for (int n1 = maxjindo_index - 2; n1 >= 0; n1--)
                    {
                        if (mind_nums.Contains(n1) == false)
                        {
                            string[] t1split = jindo_list_a[n1].Split(new char[] { 'レ' });
                            string[] t2split = SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[n1]).Split(new char[] { 'ロ' });
                            string temp3 = t1split[0] + "ロ" + t2split[0];
                            if (t2split.Length == 2)
                            {
                                // The row is marked used even if the key check or sj_can_make_two
                                // rejects it, so later stages skip it.
                                mind_nums.Add(n1);
                                if (maked_continued_text.Contains(temp3) == false)
                                {
                                    // sj_can_make_two decides whether the row can be doubled; it
                                    // is called without a connection here.
                                    if (sj_can_make_two(n1, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null) == true)
                                    {
                                        maked_continued_text.Add(temp3);
                                        // "ロ" as the merge text marks an entry that has no
                                        // recommended content.
                                        content_list_pushing_points.Add(conv_three(n1) + "コロ");
                                    }
                                }
                            }
                        }
                    }
                    if (content_list_all_together.Count + content_list_pushing_points.Count >= jinnum)
                    {
                        Form1.random_arry = content_list_pushing_points; // 전역변수로 전달
                        int tempnum1 = jinnum - content_list_all_together.Count;
                        for (int n1 = 0; n1 < tempnum1; n1++)
                        {
                            content_list_all_together.Add(content_list_pushing_points[n1]);
                        }
                    }
                    else
                    {
                        for (int n1 = 0; n1 < content_list_pushing_points.Count; n1++)
                        {
                            content_list_all_together.Add(content_list_pushing_points[n1]);
                        }
                        // Stage four skips rows whose series name contains any of these words.
                        string[] banglistb = new string[] { "학기말", "재량", "담임", "심화", "단원", "평가", "다시", "복습", "공부", "미리", "보충", "놀이마당", "체험마당", "학습주제", "되돌아", "정리", "확인", "도입", "마무리" };
                        content_list_pushing_points.Clear();
                        for (int n1 = 0; n1 < maxjindo_index - 1; n1++)
                        {
                            if (mind_nums.Contains(n1) == false)
                            {
                                string[] t1split = jindo_list_a[n1].Split(new char[] { 'レ' });
                                string t2split = SubjectNameHelper.get_continue_nae(jindo_list_n[n1]);
                                string temp3 = t1split[0] + "ロ" + t2split;
                                bool contqqq = false;
                                foreach (string ss in banglistb)
                                {
                                    if (t2split.Contains(ss) == true)
                                    {
                                        contqqq = true;
                                        break;
                                    }
                                }
                                if (contqqq == false)
                                {
                                    {
                                        // Marked before the key and sj_can_make_two checks, so a
                                        // rejected row is not retried in stage five.
                                        mind_nums.Add(n1);
                                        if (maked_continued_text.Contains(temp3) == false)
                                        {
                                            if (sj_can_make_two(n1, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null) == true)
                                            {
                                                maked_continued_text.Add(temp3);
                                                content_list_pushing_points.Add(conv_three(n1) + "コロ");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (content_list_all_together.Count + content_list_pushing_points.Count >= jinnum)
                        {
                            Form1.random_arry = content_list_pushing_points; // 전역변수로 전달
                            int tempnum1 = jinnum - content_list_all_together.Count;
                            for (int n1 = 0; n1 < tempnum1; n1++)
                            {
                                content_list_all_together.Add(content_list_pushing_points[n1]);
                            }
                        }
                        else
                        {
                            for (int n1 = 0; n1 < content_list_pushing_points.Count; n1++)
                            {
                                content_list_all_together.Add(content_list_pushing_points[n1]);
                            }
                            content_list_pushing_points.Clear();
                            // Stage five repeats stage four with no word filter, as the last
                            // source of candidates.
                            for (int n1 = 0; n1 < maxjindo_index - 1; n1++)
                            {
                                if (mind_nums.Contains(n1) == false)
                                {
                                    {
                                        string[] t1split = jindo_list_a[n1].Split(new char[] { 'レ' });
                                        string t2split = SubjectNameHelper.get_continue_nae(jindo_list_n[n1]);
                                        string temp3 = t1split[0] + "ロ" + t2split;
                                        mind_nums.Add(n1);
                                        if (maked_continued_text.Contains(temp3) == false)
                                        {
                                            if (sj_can_make_two(n1, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, maxlength, ayearr, ahakgi, subjj, false, one_youngyuk, null) == true)
                                            {
                                                maked_continued_text.Add(temp3);
                                                content_list_pushing_points.Add(conv_three(n1) + "コロ");
                                            }
                                        }
                                    }
                                }
                            }
                            if (content_list_all_together.Count + content_list_pushing_points.Count >= jinnum)
                            {
                                Form1.random_arry = content_list_pushing_points; // 전역변수로 전달
                                int tempnum1 = jinnum - content_list_all_together.Count;
                                for (int n1 = 0; n1 < tempnum1; n1++)
                                {
                                    content_list_all_together.Add(content_list_pushing_points[n1]);
                                }
                            }
                            else
                            {
                                // When even the last stage falls short, goanywhere decides between
                                // returning -1 without doubling anything and going ahead with
                                // fewer than jinnum entries.
                                if (goanywhere == false)
                                {
                                    return -1;
                                }
                                else
                                {
                                    for (int n1 = 0; n1 < content_list_pushing_points.Count; n1++)
                                    {
                                        content_list_all_together.Add(content_list_pushing_points[n1]);
                                    }
                                }
                            }
                        }
                    }
                }
            }



            // 시간순으로 정렬
            content_list_all_together.Sort();

            // After the sort the entries run from lowest to highest index; this loop starts at the
            // highest index, e.g. entries "003…", "010…", "041…" are applied as 41, 10, 3.
            for (int n1 = content_list_all_together.Count - 1; n1 >= 0; n1--)
            {
                string[] rr_split = content_list_all_together[n1].Split(new char[] { 'コ' });
                // The padded prefix parses back to the row index, e.g. "010" gives 10.
                int bb = int.Parse(rr_split[0]);
                // Passes the text after the first "コ" ("ロ" for entries from stages three to five)
                // and counts only the calls that return true.
                if (make_double_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, bb, isyoungyuk, subjj, ahakgi, "", Conn_sj, rr_split[1]) == true)
                {
                    rtn_num++;
                }
            }

            // 같은 단원 안에서 이름이 겹치는 소단원에는 -1-, -2- 처럼 순번을 붙인다.
            // '학기말 총정리', '담임 재량' 단원과 총정리 소단원은 제외한다.
            if (fix_consj == true)
            {
                // Rows with this summary name, and rows in these two units, never get a sequence
                // suffix.
                string kb1 = "한 학기 동안 배운 내용 총정리하기";
                string kb2 = "학기말 총정리";
                string kb3 = "담임 재량";

                List<string> less_sum = new List<string>(20);
                List<string> sum_a4 = new List<string>(20);

                // First pass: a "unit レ series" key seen a second time goes into sum_a4 once, so
                // sum_a4 holds exactly the repeated keys.
                for (int n1 = 0; n1 < jindo_list_n.Count; n1++)
                {
                    // Skips placeholder rows left by merges and the full-name summary row; kb1 is
                    // matched against the whole name, not the unit.
                    if ((jindo_list_n[n1] != "ヲヲ") && (jindo_list_n[n1] != kb1))
                    {
                        string[] ss = jindo_list_a[n1].Split(new char[] { 'レ' });
                        string tt = SubjectNameHelper.get_continue_nae(jindo_list_n[n1]);
                        string uu = ss[0] + "レ" + tt;
                        if ((ss[0] != kb2) && (ss[0] != kb3))
                        {
                            if (less_sum.Contains(uu) == false) { less_sum.Add(uu); }
                            else { if (sum_a4.Contains(uu) == false) { sum_a4.Add(uu); } }
                        }
                    }
                }
                // Second pass: numbers every row matching a repeated key in list order, e.g. two
                // rows of one unit whose series name is "뼈 알기" become "뼈 알기 -1-" and "뼈 알기 -2-".
                for (int n1 = 0; n1 < sum_a4.Count; n1++)
                {
                    int index1 = 1;
                    string[] ss = sum_a4[n1].Split(new char[] { 'レ' });

                    for (int n2 = 0; n2 < jindo_list_n.Count; n2++)
                    {
                        string[] qq = jindo_list_a[n2].Split(new char[] { 'レ' });
                        if (qq[0] == ss[0])
                        {
                            string tt = SubjectNameHelper.get_continue_nae(jindo_list_n[n2]);
                            if (tt == ss[1])
                            {
                                // The stored name is replaced by the series name plus the suffix,
                                // so any other text the original name had is dropped.
                                string v1 = tt + " -" + index1.ToString() + "-";
                                jindo_list_n[n2] = v1;
                                index1++;
                            }
                        }
                    }
                }
            }

            return rtn_num;
        }


        /// <summary>
        /// 진도조회의 출력제외 줄
        /// </summary>
        public List<int> get_jujae_tonghap_idx(string subjj, bool dell, OleDbConnection Connsj)
        {
            // These three subject codes share the "통" table, so the query goes there.
            if ((subjj == "즐") || (subjj == "슬") || (subjj == "바"))
            {
                subjj = "통";
            }

            List<int> rtnint = new List<int>();
            // 수채시작
            OleDbCommand ssscmm = new OleDbCommand("Select sno From " + subjj + " Where sp_i is not null", Connsj);
            OleDbDataReader ssscmm_reader = ssscmm.ExecuteReader();
            while (ssscmm_reader.Read())
            {
                // sno is 1-based, so it is shifted to a 0-based list index, e.g. sno 5 gives index
                // 4.
                int qqnnum = ssscmm_reader.GetInt32(0) - 1;
                if (rtnint.Contains(qqnnum) == false)
                {
                    rtnint.Add(qqnnum);
                }
                // With dell, the row before each hit is also listed, e.g. sno 5 adds 4 and 3;
                // index 0 adds no predecessor.
                if (dell == true)
                {
                    qqnnum = qqnnum - 1;
                    if (qqnnum >= 0)
                    {
                        if (rtnint.Contains(qqnnum) == false)
                        {
                            rtnint.Add(qqnnum);
                        }
                    }
                }
            }
            ssscmm_reader.Close();
            // 수채끝

            // 단원오픈기록시작
            OleDbCommand dandansno = new OleDbCommand("Select sno From " + subjj + " Where sp1 = 'g'", Connsj);
            // Second source: rows whose sp1 is 'g', with the same shift, duplicate check and dell
            // handling.
            ssscmm_reader = dandansno.ExecuteReader();
            while (ssscmm_reader.Read())
            {
                int kkqqqpp = ssscmm_reader.GetInt32(0) - 1;
                if (rtnint.Contains(kkqqqpp) == false)
                {
                    rtnint.Add(kkqqqpp);
                }
                if (dell == true)
                {
                    kkqqqpp--;
                    if (kkqqqpp >= 0)
                    {
                        if (rtnint.Contains(kkqqqpp) == false)
                        {
                            rtnint.Add(kkqqqpp);
                        }
                    }
                }
            }
            ssscmm_reader.Close();
            // 단원오픈기록끝

            return rtnint;
        }

        /// <summary>
        /// 숫자를 앞에 0을 채운 3자리 문자로
        /// </summary>
        private string conv_three(int aa)
        {
            // Pads to three digits, e.g. 5 to "005" and 42 to "042"; four or more digits are
            // returned as they are, so the string sort follows index order only below 1000.
            string temp1 = aa.ToString();
            if (temp1.Length == 1) { return "00" + temp1; }
            else if (temp1.Length == 2) { return "0" + temp1; }
            else if (temp1.Length == 3) { return temp1; }
            return temp1;
        }

        /// <summary>
        /// Same padding for text, with no check that the text is a number.
        /// </summary>
        private string conv_three(string aa)
        {
            string temp1 = aa;
            if (temp1.Length == 1) { return "00" + temp1; }
            else if (temp1.Length == 2) { return "0" + temp1; }
            else if (temp1.Length == 3) { return temp1; }
            return temp1;
        }

        /// <summary>
        /// 두 개의 진도를 하나의 진도로 합친다.
        /// </summary>
        public bool reduce_selected_jindo(List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string rerr_nae, int dell_index, bool isyoungyuk, string subjj, string ahakgi)
        {
            // Merges and removes the rows, without marking them in place.
            return reduce_selected_jindo_remark(jindo_list_n, jindo_list_a, jindo_list_y, rerr_nae, dell_index, isyoungyuk, subjj, ahakgi, false);
        }

        public bool reduce_selected_jindo_remark(List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string rerr_nae, int dell_index, bool isyoungyuk, string subjj, string ahakgi, bool remark)
        {
            // Without a connection, any database write opens its own.
            return reduce_selected_jindo_remark(jindo_list_n, jindo_list_a, jindo_list_y, rerr_nae, dell_index, isyoungyuk, subjj, ahakgi, remark, null);
        }

        /// <summary>
        /// Merges row dell_index with dell_index + 1 into one row, or with rerr_nae "ロ" drops row
        /// dell_index alone; rerr_nae may also carry a complete encoded row. Returns true on
        /// success; every failure, including any exception, returns false.
        /// </summary>
        public bool reduce_selected_jindo_remark(List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string rerr_nae, int dell_index, bool isyoungyuk, string subjj, string ahakgi, bool remark, OleDbConnection Conn_sj)
        {
            bool cbcb = false;

            try
            {
                // Name and detail lists must be the same length; otherwise the method stops with
                // false.
                if (jindo_list_n.Count == jindo_list_a.Count)
                {
                    if (jindo_list_a.Count == jindo_list_y.Count)
                    {
                        if (rerr_nae != "ロ")
                        {
                            // A merge needs the row after dell_index to exist, e.g. dell_index 4
                            // needs at least 6 rows.
                            if (jindo_list_n.Count < dell_index + 2)
                            {
                                if (cbcb == true)
                                {
                                    MessageBox.Show("합쳐칠 진도가 존재하지 않습니다.");
                                }
                                return false;
                            }
                        }
                        else
                        {
                            // Dropping a single row needs only row dell_index itself.
                            if (jindo_list_n.Count < dell_index + 1)
                            {
                                if (cbcb == true)
                                {
                                    MessageBox.Show("합쳐칠 진도가 존재하지 않습니다.");
                                }
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    if (cbcb == true)
                    {
                        MessageBox.Show("합쳐칠 진도 개수들이 다릅니다.");
                    }
                    return false;
                }

                // 합체시작
                string new_n = rerr_nae;
                string new_y = "";
                string new_a1 = "";
                string new_a2 = "";
                string new_a3 = "";
                string new_a4 = "";
                string new_a5 = "";
                string new_a6 = "";
                string new_a7 = "";
                string orignal = "";
                bool isedit = false;
                string rtn;

                // Text containing "ヲ" is an encoded row: name ヲ third value ヲ seven "レ"-separated
                // fields, taken as is rather than combined from the lists.
                if (rerr_nae.Contains("ヲ"))
                {
                    // A trailing "ム" means the encoded row is followed by the original text
                    // between "ム" marks; it is kept in orignal for save_sj_cut.
                    if (rerr_nae[rerr_nae.Length - 1].ToString() == "ム")
                    {
                        isedit = false;
                        string[] nside = rerr_nae.Split(new char[] { 'ム' });
                        orignal = nside[1];
                        rerr_nae = nside[0];
                    }
                    else
                    {
                        // Without the trailing "ム" the encoded row only leads to deleting its
                        // stored record.
                        isedit = true;
                    }
                    string[] tt2 = rerr_nae.Split(new char[] { 'ヲ' });
                    // tt2[2] must hold at least seven "レ" fields, or the indexing throws and the
                    // method returns false.
                    string[] tt3 = tt2[2].Split(new char[] { 'レ' });

                    new_n = tt2[0];
                    new_y = tt2[1];
                    new_a1 = tt3[0];
                    new_a2 = tt3[1];
                    new_a3 = tt3[2];
                    new_a4 = tt3[3];
                    new_a5 = tt3[4];
                    new_a6 = tt3[5];
                    new_a7 = tt3[6];
                }
                else if (rerr_nae != "ロ")
                {
                    // Plain text is the merged name; the fields come from combining the two
                    // adjacent rows, and the third value comes from the first row.
                    string[] tt1 = jindo_list_a[dell_index].Split(new char[] { 'レ' });
                    string[] tt2 = jindo_list_a[dell_index + 1].Split(new char[] { 'レ' });
                    new_y = jindo_list_y[dell_index];

                    new_a1 = tt1[0];
                    string new_a1tt = tt2[0];
                    // Rows from different units (field 0) are never merged.
                    if (new_a1 != new_a1tt)
                    {
                        if (cbcb == true)
                        {
                            MessageBox.Show("합쳐칠 진도의 단원명이 다릅니다. " + jindo_list_a[dell_index] + "    " + jindo_list_a[dell_index + 1] + jindo_list_n[dell_index] + "    " + jindo_list_n[dell_index + 1] + "  첫째인덱스:" + dell_index);
                        }
                        return false;
                    }

                    if (tt1[1] == tt2[1])
                    {
                        new_a2 = tt1[1];
                    }
                    else
                    {
                        // Keeps the start of the first row's range and the end of the second's:
                        // the text before the first "~" of one, and the text after the last "~" of
                        // the other.
                        string m1 = tt1[1].Split(new char[] { '~' })[0].Trim();
                        string m2 = "";
                        string[] mm = tt2[1].Split(new char[] { '~' });
                        if (mm.Length > 1)
                        {
                            m2 = mm[mm.Length - 1].Trim();
                        }
                        else
                        {
                            // With no "~", the second value's last space-separated word is used as
                            // its end; the search runs on the trimmed text.
                            int nn3 = mm[0].Trim().LastIndexOf(" ");
                            if (nn3 > 0)
                            {
                                m2 = mm[0].Substring(nn3);
                            }
                            else
                            {
                                m2 = mm[0];
                            }
                        }
                        // The end value must parse as an integer, or it is dropped.
                        try
                        {
                            int.Parse(m2);
                        }
                        catch
                        {
                            m2 = "";
                        }

                        // Example: "12~13" and "14~15" give m1 "12" and m2 "15", so the field
                        // becomes "12~15"; if m2 is empty, the first row's value is kept.
                        if (m1 != m2)
                        {
                            if ((m1 != "") && (m2 != ""))
                            {
                                new_a2 = m1 + "~" + m2;
                            }
                            else if ((m1 != "") && (m2 == ""))
                            {
                                new_a2 = tt1[1];
                            }
                            else if ((m1 == "") && (m2 != ""))
                            {
                                new_a2 = tt2[1];
                            }
                            else
                            {
                                new_a2 = "";
                            }
                        }
                        else
                        {
                            new_a2 = tt1[1];
                        }

                        // When exactly one of the two values contains "국활", both values are kept,
                        // joined by a comma, in place of the range.
                        if (tt1[1].Contains("국활") == true)
                        {
                            if (tt2[1].Contains("국활") == false)
                            {
                                new_a2 = tt1[1] + ", " + tt2[1];
                            }
                        }
                        else
                        {
                            if (tt2[1].Contains("국활") == true)
                            {
                                if (tt1[1].Contains("국활") == false)
                                {
                                    new_a2 = tt1[1] + ", " + tt2[1];
                                }
                            }
                        }
                    }


                    // Field 2 is merged with the same range rule as field 1, without the "국활"
                    // case.
                    if (tt1[2] == tt2[2])
                    {
                        new_a3 = tt1[2];
                    }
                    else
                    {
                        string n1 = tt1[2].Split(new char[] { '~' })[0].Trim();
                        string n2 = "";
                        string[] nn = tt2[2].Split(new char[] { '~' });
                        if (nn.Length > 1)
                        {
                            n2 = nn[nn.Length - 1].Trim();
                        }
                        else
                        {
                            int nn3 = nn[0].Trim().LastIndexOf(" ");
                            if (nn3 > 0)
                            {
                                n2 = nn[0].Substring(nn3);
                            }
                            else
                            {
                                n2 = nn[0];
                            }
                        }
                        try
                        {
                            int.Parse(n2);
                        }
                        catch
                        {
                            n2 = "";
                        }

                        if (n1 != n2)
                        {
                            if ((n1 != "") && (n2 != ""))
                            {
                                new_a3 = n1 + "~" + n2;
                            }
                            else if ((n1 != "") && (n2 == ""))
                            {
                                new_a3 = tt1[2];
                            }
                            else if ((n1 == "") && (n2 != ""))
                            {
                                new_a3 = tt2[2];
                            }
                            else
                            {
                                new_a3 = "";
                            }
                        }
                        else
                        {
                            new_a3 = tt1[2];
                        }
                    }

                    // Field 3 is a comma list; items from the second row are appended when missing
                    // from the first.
                    string mntt1 = tt1[3].Trim();
                    string[] mntt2 = tt2[3].Trim().Split(new char[] { ',' });
                    if (tt1[3] == tt2[3])
                    {
                        new_a4 = tt1[3];
                    }
                    else
                    {
                        // Drops a trailing " 등" from the first list; text shorter than two
                        // characters makes Substring throw, and the catch leaves it unchanged.
                        try
                        {
                            if (mntt1.Substring(mntt1.Length - 2) == " 등")
                            {
                                mntt1 = mntt1.Substring(0, mntt1.Length - 2);
                            }
                        }
                        catch
                        {

                        }
                        new_a4 = mntt1;
                        mntt1 = mntt1.Replace(" ", "");
                        // Items are compared with spaces removed, e.g. "가위, 풀 등" and "풀, 색종이" give
                        // "가위, 풀, 색종이".
                        foreach (string uu in mntt2)
                        {
                            string vv = uu.Trim().Replace(" ", "");
                            if (mntt1.Contains(vv) == false)
                            {
                                new_a4 = new_a4 + ", " + uu.Trim();
                            }
                        }
                    }

                    string rree = "◆재구성(감축), ";

                    string kok = ""; // 다 같고 덧붙여지는 내용
                    // Removes the reconstruction markers and leftover commas from both rows so
                    // that a marker is never repeated.
                    string jesak_wonsi = tt1[4].Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim(new char[] { ',' }).Trim();
                    string jesak_cupsi = tt2[4].Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim(new char[] { ',' }).Trim();
                    // Identical texts are kept once; if one is empty the other is used; otherwise
                    // both are joined with ", ".
                    if (jesak_wonsi == jesak_cupsi)
                    {
                        kok = jesak_wonsi;
                    }
                    else
                    {
                        if (jesak_wonsi == "") { kok = jesak_cupsi; }
                        else if (jesak_cupsi == "") { kok = jesak_wonsi; }
                        else { kok = jesak_wonsi + ", " + jesak_cupsi; }
                    }

                    // The result always starts with the reduction marker, e.g. empty kok gives
                    // "◆재구성(감축)" after the trailing comma is trimmed.
                    new_a5 = rree + kok; // 재량
                    new_a5 = new_a5.Trim().TrimEnd(new char[] { ',' });
                    // Fields 5 and 6 are combined by their own helpers.
                    new_a6 = make_jujae_hap_nae(tt1[5], tt2[5]);
                    new_a7 = make_sungch_hap_nae(tt1[6], tt2[6]);
                }

                // Caps each value at a fixed length; new_y and new_a7 are not capped.
                if (new_n.Length > 200) { new_n = new_n.Substring(0, 200); }
                if (new_a1.Length > 50) { new_a1 = new_a1.Substring(0, 50); }
                if (new_a2.Length > 15) { new_a2 = new_a2.Substring(0, 15); }
                if (new_a3.Length > 15) { new_a3 = new_a3.Substring(0, 15); }
                if (new_a4.Length > 150) { new_a4 = new_a4.Substring(0, 150); }
                if (new_a5.Length > 50) { new_a5 = new_a5.Substring(0, 50); }
                if (new_a6.Length > 100) { new_a6 = new_a6.Substring(0, 100); }

                // Rebuilds the detail string in the same seven-field "レ" format the lists use.
                rtn = new_a1 + "レ" + new_a2 + "レ" + new_a3 + "レ" + new_a4 + "レ" + new_a5 + "レ" + new_a6 + "レ" + new_a7;
                // An encoded row without the trailing "ム" deletes the matching record from the
                // subject's "mm" table, keyed by name and unit.
                if (isedit == true)
                {
                    if (Conn_sj != null)
                    {
                        string tablename = subjj + "mm";
                        OleDbCommand cmm3 = new OleDbCommand("delete from " + tablename + " where nae = ? and dan= ?", Conn_sj);
                        cmm3.Parameters.AddWithValue("?", new_n);
                        cmm3.Parameters.AddWithValue("?", new_a1);
                        cmm3.ExecuteNonQuery();
                    }
                    else
                    {
                        string cnnstrr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
                        // Semester "2" uses sj2.mdb; any other value uses sj1.mdb.
                        if (ahakgi == "2") { cnnstrr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb"; }
                        Conn_sj = new OleDbConnection(cnnstrr);
                        Conn_sj.Open();
                        string tablename = subjj + "mm";
                        OleDbCommand cmm3 = new OleDbCommand("delete from " + tablename + " where nae = ? and dan= ?", Conn_sj);
                        cmm3.Parameters.AddWithValue("?", new_n);
                        cmm3.Parameters.AddWithValue("?", new_a1);
                        cmm3.ExecuteNonQuery();
                        Conn_sj.Close();
                    }
                }
                else
                {
                    // Any other real merge is saved through save_sj_cut; a save failure is
                    // swallowed, and the list update below still runs.
                    if (rerr_nae != "ロ")
                    {
                        try
                        {
                            if (Conn_sj == null)
                            {
                                save_sj_cut(dell_index, jindo_list_n, jindo_list_a, jindo_list_y, new_n, rtn, new_y, subjj, ahakgi, orignal);
                            }
                            else
                            {
                                save_sj_cut(dell_index, jindo_list_n, jindo_list_a, jindo_list_y, new_n, rtn, new_y, subjj, ahakgi, orignal, Conn_sj);
                            }
                        }
                        catch
                        {
                            if (cbcb == true)
                            {
                                MessageBox.Show("줄인내역저장오류입니다.");
                            }
                        }
                    }
                }
                // 합체끝

                // 진도계획에서 차수균등배치하기
                if (remark == true)
                {
                    try
                    {
                        // With remark, rows are overwritten instead of removed, so the indices of
                        // later rows stay valid for callers walking the list.
                        if (new_n != "ロ")
                        {
                            jindo_list_n[dell_index] = new_n;
                            // The second merged row becomes the "ヲヲ" placeholder, which
                            // multifly_jindo_num and make_one_naeyoung skip.
                            jindo_list_n[dell_index + 1] = "ヲヲ";
                            jindo_list_a[dell_index] = rtn;
                            jindo_list_a[dell_index + 1] = "ヲヲ";
                            jindo_list_y[dell_index] = new_y;
                            jindo_list_y[dell_index + 1] = "ヲヲ";
                        }
                        else
                        {
                            // Dropping a single row marks only that row as a placeholder.
                            jindo_list_n[dell_index] = "ヲヲ";
                            jindo_list_a[dell_index] = "ヲヲ";
                            jindo_list_y[dell_index] = "ヲヲ";
                        }
                    }
                    catch
                    {
                        if (cbcb == true)
                        {
                            MessageBox.Show("리마크오류입니다.");
                        }
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        if (new_n != "ロ")
                        {
                            // Removing at the same index twice deletes both rows, because the
                            // second row moves into dell_index.
                            jindo_list_n.RemoveAt(dell_index);
                            jindo_list_n.RemoveAt(dell_index);
                            jindo_list_a.RemoveAt(dell_index);
                            jindo_list_a.RemoveAt(dell_index);
                            jindo_list_y.RemoveAt(dell_index);
                            jindo_list_y.RemoveAt(dell_index);
                        }
                        else
                        {
                            jindo_list_n.RemoveAt(dell_index);
                            jindo_list_a.RemoveAt(dell_index);
                            jindo_list_y.RemoveAt(dell_index);
                        }
                    }
                    catch
                    {
                        if (cbcb == true)
                        {
                            MessageBox.Show("삭제시오류입니다.");
                        }
                        return false;
                    }
                }

            }
            catch
            {
                if (cbcb == true)
                {
                    MessageBox.Show("총체오류입니다.");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes no connection, so get_ssub_shortnae2 is called without one.
        /// </summary>
        public string make_one_naeyoung(string nae1, string nae2, int maxlength, string subjj, string ayearr, bool check_con, bool cutok)
        {
            return make_one_naeyoung(nae1, nae2, maxlength, subjj, ayearr, check_con, cutok, null);
        }

        /// <summary>
        /// 연속되는 수업명은 하나의 수업명으로 합친다. "슬" 문제
        /// example) 펭귄을 잡아봐 (1) 
        /// example) 펭귄을 잡아봐 (2)
        /// ->
        /// 펭귄을 잡아봐
        /// 
        /// 펭귄을 잡아봐 (1) 여우를 놀려봐
        /// 펭귄을 잡아봐 (2) 여우를 놀려봐
        /// -> 
        /// 펭귄을 잡아봐, 여우를 놀려봐
        /// 
        /// </summary>
        public string make_one_naeyoung(string nae1, string nae2, int maxlength, string subjj, string ayearr, bool check_con, bool cutok, OleDbConnection Conn)
        {
            // Caps the allowed length of the merged text at 200.
            if (maxlength > 200)
            {
                maxlength = 200;
            }
            // Identical names merge to the name itself.
            if (nae1 == nae2)
            {
                return nae1;
            }
            // A placeholder row can never be merged.
            if ((nae1 == "ヲヲ") || (nae2 == "ヲヲ"))
            {
                return "ロ";
            }
            // With check_con, only consecutive parts of the same numbered series merge; the code
            // treats a first part of "0" as "not part of a series".
            if (check_con == true)
            {
                string[] nn1 = SubjectNameHelper.get_continue_nae_chasi(nae1).Split(new char[] { 'ロ' });
                string[] nn2 = SubjectNameHelper.get_continue_nae_chasi(nae2).Split(new char[] { 'ロ' });
                if ((nn1[0] != "0") && (nn2[0] != "0"))
                {
                    // Both names must belong to one series, and the second part number must be
                    // exactly one more than the first.
                    if (nn1[0] == nn2[0])
                    {
                        int nn3 = int.Parse(nn1[1]) + 1;
                        if (nn3.ToString() == nn2[1])
                        {
                            // Parts 1 and 2 merge to the bare series name, e.g. "펭귄을 잡아봐 (1)" and
                            // "(2)" give "펭귄을 잡아봐"; later pairs such as 2 and 3 keep nae1.
                            if (nn3 == 2)
                            {
                                return nn1[0];
                            }
                            else
                            {
                                return nae1;
                            }
                        }
                        else
                        {
                            return "ロ";
                        }
                    }
                    else
                    {
                        return "ロ";
                    }
                }
                else
                {
                    // A series row is never merged with a row outside a series.
                    if ((nn1[0] != "0") || (nn2[0] != "0"))
                    {
                        return "ロ";
                    }
                }
            }

            string[] temparry1;
            string new1 = "";
            string new2 = "";
            if (Conn == null)
            {
                // Both names are shortened first, with or without the given connection.
                temparry1 = get_ssub_shortnae2(nae1, nae2, subjj, ayearr, false);
                new1 = temparry1[0];
                new2 = temparry1[1];
            }
            else
            {
                temparry1 = get_ssub_shortnae2(nae1, nae2, subjj, ayearr, false, Conn);
                new1 = temparry1[0];
                new2 = temparry1[1];
            }
            // The extra 2 counts the ", " separator, e.g. lengths 10 and 12 need maxlength 24.
            if (new1.Length + new2.Length + 2 <= maxlength)
            {
                return new1 + ", " + new2;
            }

            // Connective endings at which a long name may be cut short.
            string[] banja = new string[] { "기, ", "고, ", " 및 ", "고 ", "기 ", "며 " };

            string temp1 = new1;
            string temp2 = new2;

            for (int n1 = 0; n1 < banja.Length; n1++)
            {
                // Uses the first connector in array order found after position 4, not the earliest
                // one in the text; e.g. "식물 관찰하기, 기록하기" finds "기, " at 6 and keeps "식물 관찰하기".
                int mm1 = new1.IndexOf(banja[n1]);
                if (mm1 > 4)
                {
                    temp1 = new1.Substring(0, mm1 + 1);
                    break;
                }
            }
            for (int n1 = 0; n1 < banja.Length; n1++)
            {
                int mm1 = new2.IndexOf(banja[n1]);
                if (mm1 > 4)
                {
                    temp2 = new2.Substring(0, mm1 + 1);
                    break;
                }
            }
            // Retries the length check with the cut names.
            if (temp1.Length + temp2.Length + 2 <= maxlength)
            {
                return temp1 + ", " + temp2;
            }


            if (cutok == true)
            { // 자름을 허용
                // With cutok, each original name is cut to half its length and given "..."; this
                // result is not checked against maxlength.
                int str1c = nae1.Length / 2;
                int str2c = nae2.Length / 2;
                return nae1.Substring(0, str1c) + "... " + nae2.Substring(0, str2c) + "...";
            }
            else
            {
                // Without cutok, names that do not fit cannot be merged.
                return "ロ";
            }
        }

    }
}
