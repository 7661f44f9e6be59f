/*
 * Builds performance-assessment plan documents and per-student result documents. It takes rows
 * from g_siilsu_get.Form1, rearranges each 'も'-separated row into the column order a template
 * expects, and passes the rows with placeholder replacements to hml_maker. Each plan method does
 * the same steps: read the level labels through get_suhdan, fetch the rows, pair header
 * placeholders with values from inis.ini and usd.ini as "placeholderヲvalue", build a tail line of
 * per-subject item counts, then call hml_maker with a template name under suhdb. For results,
 * hml_suh_result_st_hap opens the two Access databases once and calls hml_suh_result_st for each
 * student number to get that student's rows, header and tail.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.sj_jaegusung;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

        //수행평가 계획-------------------------------------------------------->
        //3학년과 4학년은 단(a-b-c-d)까지 사용, 5,6,7학년은 단(a-b-c)까지 사용
        public void p_suh_plan4(string syear, string hakgi, List<string> subj)
        {
            // The template name gets the level count appended further down, so three levels select
            // "suhdb\g43" and four select "suhdb\g44".
            string dbname = @"suhdb\g4";//suhdb/g3
            List<string> dbnae = new List<string>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;

            // f30 supplies the plan rows and the per-subject counts, and is disposed only after
            // every row has been read.
            g_siilsu_get.Form1 f30 = new g_siilsu_get.Form1(1);

            //수행평가 단 a-b-c 일 경우에 4를 5개 자리를 추가하는 거임. a-b 일 경우는 6개 필요
            string suhdan = get_suhdan();
            // The level count pdan is the number of '-'-separated labels: "상-중-하" gives 3. That
            // count picks the template, the columns copied from each row, and which "○d"/"○e"
            // placeholders are filled.
            string[] suhdan_ = suhdan.Split('-');//점수만큼 자리 추가 계산위해서
            int pdan = suhdan_.Length;
            string suhgukmemo = "수행평가 계획 - " + hakgi + "학기";
            dbname = dbname + pdan.ToString();

            // When the caller passes no subject list, the list comes from orid.ini for the given
            // grade. bunza below is indexed by the same positions as subj, so both must describe
            // the same subjects in the same order.
            if (subj == null) subj = get_allsubjlist_2string(syear);
            int[] bunza;
            // suh_plan2 is used here rather than suh_plan. Its rows carry a block of level-text
            // columns for each possible level count, and the branch below picks one block.
            foreach (string x in f30.suh_plan2(hakgi, subj, out bunza, true))
            {
                string t = "";

                string[] z = x.Split('も');
                //{0}년도も{1}학기も{2}학년도も{3}번호も{4}이름も{5}教科も{6}단원も{상_잘함_우수평가내용}も{상_보통_보통평가내용}も{상_노력요함_미흡평가내용}も{8:중_잘함_우수평가내용}も{9:중_보통_보통평가내용}も{10:중_노력요함_미흡평가내용}も{11:하_잘함_우수평가내용}も{12:하_보통_보통평가내용}も{13:하_노력요함_미흡평가내용}
                for (int i = 0; i < 7; i++)//0~6까지 똑같이 하되 
                {
                    // Fields 0 to 6 are copied unchanged, each followed by a separator, so the
                    // chosen level columns start at field 7 of the output row.
                    t += z[i] + "も";
                }

                // Each level count has its own column block in the source row: 12–14 for three
                // levels, 15–18 for four, 19–23 for five. Any other count leaves the row as the
                // seven common fields plus a trailing separator.
                if (pdan == 3)
                    t += z[12] + "も" + z[13] + "も" + z[14];
                else if (pdan == 4)
                    t += z[15] + "も" + z[16] + "も" + z[17] + "も" + z[18];
                else if (pdan == 5)
                    t += z[19] + "も" + z[20] + "も" + z[21] + "も" + z[22] + "も" + z[23];

                // For three levels, one output row has 10 'も'-separated fields: seven common ones
                // plus z[12], z[13] and z[14].
                dbnae.Add(t);
            }
            f30.Dispose();

            List<string> replace_ = new List<string>();
            List<string> replace_text = new List<string>();

            // The school year comes from inis.ini, but grade and class come from usd.ini. The two
            // files must agree for the header to read consistently.
            replace_.Add("20○○학년도"); replace_text.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_.Add("○학기"); replace_text.Add(hakgi.ToString() + "학기");
            // A grade of "0" is handled as a subject-specialist login. The grade placeholder then
            // gets the "교과전담: " label, and the class value is used without the "반" suffix.
            if (syear == "0")
            {
                replace_.Add("○학년"); replace_text.Add("교과전담: ");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban"));
            }
            else
            {
                replace_.Add("○학년"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            // The full dashed label string replaces "○-○-○" as a whole, for example "상-중-하".
            replace_.Add("○-○-○"); replace_text.Add(suhdan);

            // In each try, the key is added before the label lookup that can throw. A missing
            // label therefore leaves one extra key at the end of replace_ with no matching text.
            try { replace_.Add("○a"); replace_text.Add(suhdan_[0]); } catch { }
            try { replace_.Add("○b"); replace_text.Add(suhdan_[1]); } catch { }
            try { replace_.Add("○c"); replace_text.Add(suhdan_[2]); } catch { }
            try { if (pdan >= 4) { replace_.Add("○d"); replace_text.Add(suhdan_[3]); } } catch { }
            try { if (pdan >= 5) { replace_.Add("○e"); replace_text.Add(suhdan_[4]); } } catch { }

            // Looping over replace_text.Count keeps keys and texts paired by index and ignores a
            // trailing key whose label lookup threw. With two labels, "○c" is left out.
            for (int i = 0; i < replace_text.Count; i++)
            {
                replace_tablehead1.Add(replace_[i] + "ヲ" + replace_text[i]);
            }

            //합계1!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            List<string> replace_2 = new List<string>();
            List<string> replace_text2 = new List<string>();

            // Only subjects with a count above zero are listed. Subjects 국어 with 3 and 수학 with 2
            // give "▣ 1학기 문항수: 국어(3), 수학(2)" after the trim below.
            string dx10 = "▣ " + hakgi + "학기 문항수: "; ;
            for (int f = 0; f < subj.Count; f++)
            {
                if (bunza[f] > 0)
                {
                    dx10 = dx10 + subj[f] + "(" + bunza[f] + ")" + ", ";
                }
            }
            // TrimEnd() removes the final space, then TrimEnd(',') removes the final comma. When
            // no subject has items, the text ends at "문항수:".
            dx10 = dx10.TrimEnd().TrimEnd(',');
            replace_2.Add("▣ 합계");
            replace_text2.Add(dx10);
            for (int i = 0; i < replace_2.Count; i++)
            {
                replace_tabletail1.Add(replace_2[i] + "ヲ" + replace_text2[i]);
            }

            // This method passes sheets 0 and 1 and the value 4 to hml_maker. The other plan
            // methods pass sheet 0 only and 3, except p_suh_plan7, which passes 4.
            List<int> sheet_no = new List<int>();
            sheet_no.Add(0);
            sheet_no.Add(1);

            List<int> pageno1 = new List<int>();
            pageno1.Add(1);
            Cursor.Current = Cursors.Default;
            //제목넣는거 : replace header 의 ○0
            hml_maker(dbname, dbnae, null, null, null, replace_tablehead1, replace_tabletail1, suhgukmemo, sheet_no, true, false, true, "000", 10, "11111111", 4, pageno1, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);//sin_table_rowno
        }
        /// <summary>
        /// Builds the plan document from the "suhdb\g5" template, whose name does not depend on the
        /// level count. It uses suh_plan rows and keeps seven fields per row in the order
        /// 0,3,1,6,2,5,4, with a trailing separator. The header, tail and hml_maker call follow the
        /// same steps as p_suh_plan4.
        /// </summary>
        public void p_suh_plan5(string syear, string hakgi, List<string> subj)
        {
            string dbname = @"suhdb\g5";//suhdb/g3
            List<string> dbnae = new List<string>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;

            g_siilsu_get.Form1 f30 = new g_siilsu_get.Form1(1);

            //수행평가 단 a-b-c 일 경우에 4를 5개 자리를 추가하는 거임. a-b 일 경우는 6개 필요
            string suhdan = get_suhdan();
            string[] suhdan_ = suhdan.Split('-');//점수만큼 자리 추가 계산위해서
            int pdan = suhdan_.Length;
            string suhgukmemo = "수행평가 계획 - " + hakgi + "학기";

            if (subj == null) subj = get_allsubjlist_2string(syear);
            int[] bunza;
            // suh_plan is used here, so rows are not cut to a level-specific column block. The
            // level labels still fill the header placeholders.
            foreach (string x in f30.suh_plan(hakgi, subj, out bunza, true))
            {
                string[] z = x.Split('も');
                //{0年도も{1}학기も{2}학년도も{3}번호も{4}이름も{5}教科も{6}단원も{상_잘함_우수평가내용}も{상_보통_보통평가내용}も{상_노력요함_미흡평가내용}も{8:중_잘함_우수평가내용}も{9:중_보통_보통평가내용}も{10:중_노력요함_미흡평가내용}も{11:하_잘함_우수평가내용}も{12:하_보통_보통평가내용}も{13:하_노력요함_미흡평가내용}
                dbnae.Add(z[0] + "も" + z[3] + "も" + z[1] + "も" + z[6] + "も" + z[2] + "も" + z[5] + "も" + z[4] + "も");
            }
            f30.Dispose();

            List<string> replace_ = new List<string>();
            List<string> replace_text = new List<string>();

            replace_.Add("20○○학년도"); replace_text.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_.Add("○학기"); replace_text.Add(hakgi.ToString() + "학기");
            if (syear == "0")
            {
                replace_.Add("○학년"); replace_text.Add("교과전담: ");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban"));
            }
            else
            {
                replace_.Add("○학년"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            replace_.Add("○-○-○"); replace_text.Add(suhdan);

            try { replace_.Add("○a"); replace_text.Add(suhdan_[0]); } catch { }
            try { replace_.Add("○b"); replace_text.Add(suhdan_[1]); } catch { }
            try { replace_.Add("○c"); replace_text.Add(suhdan_[2]); } catch { }
            try { if (pdan >= 4) { replace_.Add("○d"); replace_text.Add(suhdan_[3]); } } catch { }
            try { if (pdan >= 5) { replace_.Add("○e"); replace_text.Add(suhdan_[4]); } } catch { }

            for (int i = 0; i < replace_text.Count; i++)
            {
                replace_tablehead1.Add(replace_[i] + "ヲ" + replace_text[i]);
            }

            //합계1!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            List<string> replace_2 = new List<string>();
            List<string> replace_text2 = new List<string>();

            // Item-count summary built the same way as in p_suh_plan4, giving a text like "▣ 2학기
            // 문항수: 과학(4)".
            string text2 = "▣ " + hakgi + "학기 문항수: "; ;
            for (int f = 0; f < subj.Count; f++)
            {
                if (bunza[f] > 0)
                {
                    text2 = text2 + subj[f] + "(" + bunza[f] + ")" + ", ";
                }
            }
            text2 = text2.TrimEnd().TrimEnd(',');
            replace_2.Add("▣ 합계");
            replace_text2.Add(text2);
            for (int i = 0; i < replace_2.Count; i++)
            {
                replace_tabletail1.Add(replace_2[i] + "ヲ" + replace_text2[i]);
            }

            // Only sheet 0 is passed to hml_maker, unlike p_suh_plan4, which passes sheets 0 and
            // 1.
            List<int> pageno = new List<int>();
            pageno.Add(0);

            List<int> pageno1 = new List<int>();
            pageno1.Add(1);

            Cursor.Current = Cursors.Default;

            //제목넣는거 : replace header 의 ○0
            hml_maker(dbname, dbnae, null, null, null, replace_tablehead1, replace_tabletail1, suhgukmemo, pageno, true, false, true, "000", 10, "11111111", 3, pageno1, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);//sin_table_rowno
        }
        /// <summary>
        /// Same as p_suh_plan5, but uses the "suhdb\g6" template and the field order 0,6,1,3,2,5,4.
        /// This row has no trailing separator, so each row has exactly seven fields.
        /// </summary>
        public void p_suh_plan6(string syear, string hakgi, List<string> subj)
        {
            string dbname = @"suhdb\g6";//suhdb/g3
            List<string> dbnae = new List<string>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;

            g_siilsu_get.Form1 f30 = new g_siilsu_get.Form1(1);

            //수행평가 단 a-b-c 일 경우에 4를 5개 자리를 추가하는 거임. a-b 일 경우는 6개 필요
            string suhdan = get_suhdan();
            string[] suhdan_ = suhdan.Split('-');//점수만큼 자리 추가 계산위해서
            int pdan = suhdan_.Length;
            string suhgukmemo = "수행평가 계획 - " + hakgi + "학기";

            if (subj == null) subj = get_allsubjlist_2string(syear);
            int[] bunza;
            foreach (string x in f30.suh_plan(hakgi, subj, out bunza, true))
            {
                string[] z = x.Split('も');
                //{0}年도も{1}학기も{2}학년도も{3}번호も{4}이름も{5}教科も{6}단원も{상_잘함_우수평가내용}も{상_보통_보통평가내용}も{상_노력요함_미흡평가내용}も{8:중_잘함_우수평가내용}も{9:중_보통_보통평가내용}も{10:중_노력요함_미흡평가내용}も{11:하_잘함_우수평가내용}も{12:하_보통_보통평가내용}も{13:하_노력요함_미흡평가내용}
                dbnae.Add(z[0] + "も" + z[6] + "も" + z[1] + "も" + z[3] + "も" + z[2] + "も" + z[5] + "も" + z[4]);
            }
            f30.Dispose();

            List<string> replace_ = new List<string>();
            List<string> replace_text = new List<string>();

            replace_.Add("20○○학년도"); replace_text.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_.Add("○학기"); replace_text.Add(hakgi.ToString() + "학기");
            if (syear == "0")
            {
                replace_.Add("○학년"); replace_text.Add("교과전담: ");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban"));
            }
            else
            {
                replace_.Add("○학년"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            replace_.Add("○-○-○"); replace_text.Add(suhdan);

            try { replace_.Add("○a"); replace_text.Add(suhdan_[0]); } catch { }
            try { replace_.Add("○b"); replace_text.Add(suhdan_[1]); } catch { }
            try { replace_.Add("○c"); replace_text.Add(suhdan_[2]); } catch { }
            try { if (pdan >= 4) { replace_.Add("○d"); replace_text.Add(suhdan_[3]); } } catch { }
            try { if (pdan >= 5) { replace_.Add("○e"); replace_text.Add(suhdan_[4]); } } catch { }

            for (int i = 0; i < replace_text.Count; i++)
            {
                replace_tablehead1.Add(replace_[i] + "ヲ" + replace_text[i]);
            }

            //합계1!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            List<string> replace_2 = new List<string>();
            List<string> replace_text2 = new List<string>();

            string text2 = "▣ " + hakgi + "학기 문항수: "; ;
            for (int f = 0; f < subj.Count; f++)
            {
                if (bunza[f] > 0)
                {
                    text2 = text2 + subj[f] + "(" + bunza[f] + ")" + ", ";
                }
            }
            text2 = text2.TrimEnd().TrimEnd(',');
            replace_2.Add("▣ 합계");
            replace_text2.Add(text2);
            for (int i = 0; i < replace_2.Count; i++)
            {
                replace_tabletail1.Add(replace_2[i] + "ヲ" + replace_text2[i]);
            }

            List<int> pageno = new List<int>();
            pageno.Add(0);

            List<int> pageno1 = new List<int>();
            pageno1.Add(1);

            Cursor.Current = Cursors.Default;

            //제목넣는거 : replace header 의 ○0
            hml_maker(dbname, dbnae, null, null, null, replace_tablehead1, replace_tabletail1, suhgukmemo, pageno, true, false, true, "000", 10, "11111111", 3, pageno1, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);//sin_table_rowno
        }
        /// <summary>
        /// Builds the plan document from a "suhdb\g7" template whose name includes the level count,
        /// as in p_suh_plan4. It reorders each suh_plan2 row so the level columns sit between the
        /// leading fields and the last two fields. The row-id code passed to hml_maker ends in 2,
        /// not 1.
        /// </summary>
        public void p_suh_plan7(string syear, string hakgi, List<string> subj)
        {
            string dbname = @"suhdb\g7";//suhdb/g3
            List<string> dbnae = new List<string>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;

            g_siilsu_get.Form1 f30 = new g_siilsu_get.Form1(1);

            //수행평가 단 a-b-c 일 경우에 4를 5개 자리를 추가하는 거임. a-b 일 경우는 6개 필요
            string suhdan = get_suhdan();
            string[] suhdan_ = suhdan.Split('-');//점수만큼 자리 추가 계산위해서
            int pdan = suhdan_.Length;
            string suhgukmemo = "수행평가 계획 - " + hakgi + "학기";
            // The level count is appended, so three levels select "suhdb\g73".
            dbname = dbname + pdan.ToString();

            if (subj == null) subj = get_allsubjlist_2string(syear);
            int[] bunza;
            foreach (string x in f30.suh_plan2(hakgi, subj, out bunza, true))
            {
                string t = "";

                string[] z = x.Split('も');
                //{0}년도も{1}학기も{2}학년도も{3}번호も{4}이름も{5}教科も{6}단원も{상_잘함_우수평가내용}も{상_보통_보통평가내용}も{상_노력요함_미흡평가내용}も{8:중_잘함_우수평가내용}も{9:중_보통_보통평가내용}も{10:중_노력요함_미흡평가내용}も{11:하_잘함_우수평가내용}も{12:하_보통_보통평가내용}も{13:하_노력요함_미흡평가내용}
                //0 1 2 3 4 5 6 7 8 9 10 11 12 13
                //0 1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 16 17 18 19 20 21 22 23
                t = z[0] + "も" + z[3] + "も" + z[6] + "も" + z[1] + "も" + z[2] + "も";
                // The block is picked by level count, the same way as in p_suh_plan4. The chosen
                // level texts become output fields 5 onward.
                if (pdan == 3)
                    t += z[12] + "も" + z[13] + "も" + z[14];
                else if (pdan == 4)
                    t += z[15] + "も" + z[16] + "も" + z[17] + "も" + z[18];
                else if (pdan == 5)
                    t += z[19] + "も" + z[20] + "も" + z[21] + "も" + z[22] + "も" + z[23];
                // Source fields 5 and 4 come last. With three levels, a row has 10 fields:
                // 0,3,6,1,2, then 12,13,14, then 5,4.
                t = t + "も" + z[5] + "も" + z[4];
                dbnae.Add(t);
            }
            f30.Dispose();

            List<string> replace_ = new List<string>();
            List<string> replace_text = new List<string>();

            replace_.Add("20○○학년도"); replace_text.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_.Add("○학기"); replace_text.Add(hakgi.ToString() + "학기");
            if (syear == "0")
            {
                replace_.Add("○학년"); replace_text.Add("교과전담: ");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban"));
            }
            else
            {
                replace_.Add("○학년"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            replace_.Add("○-○-○"); replace_text.Add(suhdan);

            try { replace_.Add("○a"); replace_text.Add(suhdan_[0]); } catch { }
            try { replace_.Add("○b"); replace_text.Add(suhdan_[1]); } catch { }
            try { replace_.Add("○c"); replace_text.Add(suhdan_[2]); } catch { }
            try { if (pdan >= 4) { replace_.Add("○d"); replace_text.Add(suhdan_[3]); } } catch { }
            try { if (pdan >= 5) { replace_.Add("○e"); replace_text.Add(suhdan_[4]); } } catch { }

            for (int i = 0; i < replace_text.Count; i++)
            {
                replace_tablehead1.Add(replace_[i] + "ヲ" + replace_text[i]);
            }

            //합계1!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            List<string> replace_2 = new List<string>();
            List<string> replace_text2 = new List<string>();

            // Same item-count summary as in the other plan methods.
            string dx10 = "▣ " + hakgi + "학기 문항수: "; ;
            for (int f = 0; f < subj.Count; f++)
            {
                if (bunza[f] > 0)
                {
                    dx10 = dx10 + subj[f] + "(" + bunza[f] + ")" + ", ";
                }
            }
            dx10 = dx10.TrimEnd().TrimEnd(',');
            replace_2.Add("▣ 합계");
            replace_text2.Add(dx10);
            for (int i = 0; i < replace_2.Count; i++)
            {
                replace_tabletail1.Add(replace_2[i] + "ヲ" + replace_text2[i]);
            }

            List<int> pageno = new List<int>();
            pageno.Add(0);

            List<int> pageno1 = new List<int>();
            pageno1.Add(1);

            Cursor.Current = Cursors.Default;

            //제목넣는거 : replace header 의 ○0
            hml_maker(dbname, dbnae, null, null, null, replace_tablehead1, replace_tabletail1, suhgukmemo, pageno, true, false, true, "000", 10, "11111112", 4, pageno1, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);//sin_table_rowno
            //id번호는 2로 시작한다!!
        }
        /// <summary>
        /// Reads the level count and level labels from suh.ini and joins the first count labels
        /// with '-'.
        /// </summary>
        private string get_suhdan()
        {
            try
            {
                string suhdan = "";
                // Only the first character of the stored pdan value is parsed, so a stored "3" or
                // "3x" both give 3.
                int pdan = int.Parse(IniControl.getIni(@".\suh.ini", "suhang", "pdan")[0].ToString());
                // With pdan 3 and pgijun "AレBレCレD", the loop joins "A-B-C". With pdan 0, suhdan
                // stays empty and the Substring throws, which leads to the default.
                string[] pdangae = (IniControl.getIni(@".\suh.ini", "suhang", "pgijun")).Split('レ');
                for (int i = 0; i < pdan; i++)
                {
                    suhdan += pdangae[i] + "-";
                }
                // The final '-' added by the loop is cut off.
                return suhdan.Substring(0, suhdan.Length - 1);
            }
            catch
            {
                // Any failure returns the three-level default "상-중-하": a missing key, a non-digit
                // count, or fewer labels than the count.
                return "상-중-하";
            }
        }
        /// <summary>
        /// Gives the subject list for a grade, or null for grade "0" or an empty grade.
        /// </summary>
        private List<string> get_allsubjlist_2string(string ayear)
        {
            if (ayear == "0" || ayear == "") return null;

            //교과목록 부르기
            List<string> donguijungboks = new List<string>(IniControl.getIni(@".\orid.ini", "subjlong", ayear).Split(','));
            // "A" and "B" are added after the ini subjects. Their positions must match the counts
            // f30 returns in bunza.
            donguijungboks.Add("A");
            donguijungboks.Add("B");
            return donguijungboks;
        }
        /// <summary>
        /// Builds a detailed assessment schedule from suh_plan_aweekt rows with the "suhdb\i2"
        /// template. The header and tail are built the same way as in the plan methods.
        /// </summary>
        public void p_suh_plan2_aweekt(string syear, string hakgi, List<string> subj)
        {
            string dbname = @"suhdb\i2";
            List<string> dbnae = new List<string>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            Cursor.Current = Cursors.WaitCursor;

            g_siilsu_get.Form1 f30 = new g_siilsu_get.Form1(1);

            //수행평가 단 a-b-c 일 경우에 4를 5개 자리를 추가하는 거임. a-b 일 경우는 6개 필요
            string suhdan = get_suhdan();
            string[] suhdan_ = suhdan.Split('-');//점수만큼 자리 추가 계산위해서
            int pdan = suhdan_.Length;
            // Unlike the plan methods, this title does not include the semester.
            string suhgukmemo = "수행평가_일정_상세";

            if (subj == null) subj = get_allsubjlist_2string(syear);
            int[] bunza;
            foreach (string x in f30.suh_plan_aweekt(hakgi, subj, out bunza))
            {
                //{0}も{1}も{2}も{3}も{4}も{5}も{6}も{7}も{8}も{9}も{10}も{11}
                //number,hakgi,jumsu,subj,danwon,name,maxgwan,speed,go,subjname,guk,guk2
                string[] a = x.Split('も');
                // The subject field is written twice, joined by 'は', to fill one combined column.
                string subjdanwon = a[3] + "は" + a[3];
                // Output fields are a[2], the doubled subject, a[1], then a[4] to a[7]. Fields
                // a[0] and a[8] onward are left out.
                dbnae.Add(a[2] + "も" + subjdanwon + "も" + a[1] + "も" + a[4] + "も" + a[5] + "も" + a[6] + "も" + a[7]);
            }
            f30.Dispose();

            List<string> replace_ = new List<string>();
            List<string> replace_text = new List<string>();

            replace_.Add("20○○학년도"); replace_text.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_.Add("○학기"); replace_text.Add(hakgi.ToString() + "학기");
            if (syear == "0")
            {
                replace_.Add("○학년"); replace_text.Add("교과전담: ");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban"));
            }
            else
            {
                replace_.Add("○학년"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            replace_.Add("○-○-○"); replace_text.Add(suhdan);

            try { replace_.Add("○a"); replace_text.Add(suhdan_[0]); } catch { }
            try { replace_.Add("○b"); replace_text.Add(suhdan_[1]); } catch { }
            try { replace_.Add("○c"); replace_text.Add(suhdan_[2]); } catch { }
            try { if (pdan >= 4) { replace_.Add("○d"); replace_text.Add(suhdan_[3]); } } catch { }
            try { if (pdan >= 5) { replace_.Add("○e"); replace_text.Add(suhdan_[4]); } } catch { }

            for (int i = 0; i < replace_text.Count; i++)
            {
                replace_tablehead1.Add(replace_[i] + "ヲ" + replace_text[i]);
            }

            //합계1!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            List<string> replace_2 = new List<string>();
            List<string> replace_text2 = new List<string>();

            string dx10 = "▣ " + hakgi + "학기 문항수: "; ;
            for (int f = 0; f < subj.Count; f++)
            {
                if (bunza[f] > 0)
                {
                    dx10 = dx10 + subj[f] + "(" + bunza[f] + ")" + ", ";
                }
            }
            dx10 = dx10.TrimEnd().TrimEnd(',');
            replace_2.Add("▣ 합계");
            replace_text2.Add(dx10);
            for (int i = 0; i < replace_2.Count; i++)
            {
                replace_tabletail1.Add(replace_2[i] + "ヲ" + replace_text2[i]);
            }

            // Sheets 0 and 1 are passed, along with 13 where the plan methods pass 10.
            List<int> pageno = new List<int>();
            pageno.Add(0);
            pageno.Add(1);

            List<int> pageno1 = new List<int>();
            pageno1.Add(1);

            Cursor.Current = Cursors.Default;

            //제목넣는거 : replace header 의 ○0
            hml_maker(dbname, dbnae, null, null, null, replace_tablehead1, replace_tabletail1, suhgukmemo, pageno, true, false, true, "000", 13, "11111111", 3, pageno1, "t4", null, null, null, true, null, 0, 0, null, false, 1, "", "a", "a", "a", "", "8_3", null, null);//sin_table_rowno
        }
        //성적표-------------------------------------------------------------------------------->
        public void hml_suh_result_st_hap(List<string> bno, string hakgi, string jj, string savefilename, List<string> ppnn)
        {
            // Builds one combined result document for all listed students. The template name is
            // "suhrs" plus the layout code jj, so "2" gives "suhrs2". Each student adds one row
            // list, one header list and one tail list, all at the same index.
            string dbname = @"suhrs" + jj;//suhdb/g3
            // An empty file name falls back to "수행평가_결과".
            if (savefilename == "") savefilename = "수행평가_결과";
            List<List<string>> dbnae = new List<List<string>>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            List<List<string>> replace_tablehead1 = new List<List<string>>();
            List<List<string>> replace_tabletail1 = new List<List<string>>();
            List<List<string>> memo = new List<List<string>>();
            List<List<string>> suhpax = new List<List<string>>();
            List<List<string>> suhpax2 = new List<List<string>>();
            List<int> pageno = new List<int>();
            List<int> pageno1 = new List<int>();

            // Both Jet connections are opened once and shared by every per-student call, so the
            // per-student queries run on the same open connections.
            System.Data.OleDb.OleDbConnection Conn_suhs = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn_suhs.Open();
            System.Data.OleDb.OleDbConnection Conn_ban = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();
            for (int i = 0; i < bno.Count; i++)
            {
                List<string> a1; List<string> a2; List<string> a3;
                // The empty string is passed for the per-student file name. Only the combined
                // document is saved.
                hml_suh_result_st(bno[i], hakgi, jj, "", ppnn, Conn_suhs, Conn_ban, out a1, out a2, out a3);
                dbnae.Add(a1);
                replace_tablehead1.Add(a2);
                replace_tabletail1.Add(a3);
                // Each student gets a page entry of 1, so pageno1 has the same length as dbnae.
                pageno1.Add(1);
            }
            // The connections are closed only after the last student has been processed.
            Conn_suhs.Close();
            Conn_ban.Close();

            // Layout "5a" passes 4 to hml_maker, and every other layout passes 3.
            int pdan1 = 3; if (jj == "5a") pdan1 = 4;//그림수행평가일 경우에 
            pageno.Add(0);
            pageno.Add(1);

            List<string> suh_plan_out_memo = new List<string>();

            int ppagee = 0;
            hml_maker(dbname, dbnae, null, null, memo, replace_tablehead1, replace_tabletail1, savefilename, pageno, false, false, true, "010", 0, "11111111", pdan1, pageno1, "", suhpax, suhpax2, null, true, null, 0, ppagee, null, false, 1, "", "", "", "", "", "10_2", null, null, null, 0, true, suh_plan_out_memo);

        }
        /// <summary>
        /// Collects one student's result rows, header pairs and tail pairs for layout jj, using
        /// connections the caller has already opened.
        /// </summary>
        private void hml_suh_result_st(string bno, string hakgi, string jj, string savefilename, List<string> ppnn,
            System.Data.OleDb.OleDbConnection Conn_suhs, System.Data.OleDb.OleDbConnection Conn_ban,
            out List<string> dbnae, out List<string> replace_tablehead1, out List<string> replace_tabletail1)
        {
            Cursor.Current = Cursors.WaitCursor;
            string ayear = IniControl.getIni(@".\usd.ini", "login", "ayear");
            string aban = IniControl.getIni(@".\usd.ini", "login", "aban");
            g_siilsu_get.Form1 f30 = new g_siilsu_get.Form1(1);
            dbnae = new List<string>();//suhdb폴더의 g3.mdb/ g1_10을 여러파일로
            replace_tablehead1 = new List<string>();
            replace_tabletail1 = new List<string>();

            // The level count passed to suh_result_st is the number of pgijun labels, not the
            // suh.ini pdan value read in get_suhdan. With four stored labels and pdan 3, these are
            // 4 and 3.
            string[] pdangae = (IniControl.getIni(@".\suh.ini", "suhang", "pgijun")).Split('レ');
            string pdan = pdangae.Length.ToString();
            string name = "";
            Dictionary<string, int> pdic;
            // suh_result_st also returns the student's name and a count per level label. The tail
            // uses these below.
            foreach (string x in f30.suh_result_st(ayear, bno, hakgi, pdan, out name, out pdic, ppnn, Conn_suhs, Conn_ban))
            {
                string[] x1 = x.Split('も');
                //1.문항00-01-02も2.교과01も3.단원01も4.영역01も5.평가내용01も
                //0.번호00-01-02も1.학기01も2.문항01も3.교과01も4.단원02も5.영역03も6.평가내용04も7.단계01も8.단계03 
                if (jj == "2")
                    dbnae.Add(x1[0] + "も" + x1[1] + "も" + x1[2] + "も" + x1[3] + "も" + x1[4] + "も" + x1[5]);
                else if (jj == "1")
                    dbnae.Add(x1[0] + "も" + x1[1] + "も" + x1[2] + "も" + x1[3] + "も" + x1[4]);
                else if (jj == "3")
                    dbnae.Add(x1[0] + "も" + x1[6] + "も" + x1[3] + "も" + x1[1] + "も" + x1[2] + "も" + x1[4]);
                else if (jj == "4")
                    dbnae.Add(x1[0] + "も" + x1[1] + "も" + x1[2] + "も" + x1[3] + "も" + x1[7]);
                else if (jj == "5a")
                    dbnae.Add(x1[0] + "も" + x1[1] + "も" + x1[3] + "も" + x1[6] + "も" + x1[2] + "も" + suhang_nuga_all(x1[8]));
                else if (jj == "5b")
                    dbnae.Add(x1[0] + "も" + x1[1] + "も" + x1[3] + "も" + x1[6] + "も" + x1[2] + "も" + suhang_nuga_bunwha(x1[8]));
            }
            f30.Dispose();

            List<string> replace_ = new List<string>();
            List<string> replace_text = new List<string>();

            replace_.Add("○○ 수행평가"); replace_text.Add("수행평가 성취도 결과");
            replace_.Add("○학기"); replace_text.Add(hakgi.ToString() + "학기");
            // The grade "0" check is the same as in the plan methods, but the grade comes from
            // usd.ini instead of a parameter.
            if (ayear == "0")
            {
                replace_.Add("○학년"); replace_text.Add("교과전담: ");
                replace_.Add("○반"); replace_text.Add(IniControl.getIni(@".\usd.ini", "login", "aban"));
            }
            else
            {
                replace_.Add("○학년"); replace_text.Add(ayear + "학년");
                replace_.Add("○반"); replace_text.Add(aban + "반");
            }
            replace_.Add("○번"); replace_text.Add(bno + "번");
            replace_.Add("○이름"); replace_text.Add("이름: " + name);
            // This uses the suh.ini pdan count through get_suhdan, not the pgijun length used in
            // the query above.
            replace_.Add("○-○-○"); replace_text.Add(get_suhdan());

            for (int i = 0; i < replace_.Count; i++)
            {
                replace_tablehead1.Add(replace_[i] + "ヲ" + replace_text[i]);
            }

            //합계1!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            List<string> replace_2 = new List<string>();
            List<string> replace_text2 = new List<string>();


            // The tail repeats class, number and name for the "△" placeholders, so a template can
            // show them again below the table.
            replace_2.Add("△반"); replace_text2.Add(aban);
            replace_2.Add("△번"); replace_text2.Add(bno);
            replace_2.Add("△이름"); replace_text2.Add(name);
            // The per-level totals replace "▣ 합계".
            replace_2.Add("▣ 합계"); replace_text2.Add(get_suhhap(pdic, pdangae));

            for (int i = 0; i < replace_2.Count; i++)
            {
                replace_tabletail1.Add(replace_2[i] + "ヲ" + replace_text2[i]);
            }

            Cursor.Current = Cursors.Default;
            return;
        }
        /// <summary>
        /// Lists every configured level label with its count, in label order.
        /// </summary>
        private string get_suhhap(Dictionary<string, int> dic, string[] pdangae)
        {
            string suhhap = "";
            foreach (string x in pdangae)
            {
                // Labels missing from the dictionary show 0, and dictionary keys that are not
                // labels are skipped. With labels 상,중,하 and counts {상:4, 하:1}, the result is "◈상:
                // 4  ◈중: 0  ◈하: 1".
                if (dic.ContainsKey(x))
                {
                    suhhap = suhhap + "◈" + x + ": " + dic[x].ToString() + "  ";
                }
                else
                {
                    suhhap = suhhap + "◈" + x + ": 0  ";
                }

            }
            // Trim removes the two spaces added after the last entry.
            return suhhap.Trim();
        }

        /// <summary>
        /// Turns a 'レ'-separated value into 'も'-separated cells, dropping the first character of
        /// each non-empty piece.
        /// </summary>
        private string suhang_nuga_all(string nuga)
        {
            string suhgukmemo = "";
            // Empty input becomes "レレ", which splits into three empty pieces and ends as "もも", so
            // the template still gets three empty cells.
            if (nuga == "") nuga = "レレ";
            string[] suhhaengs = nuga.Split('レ');
            for (int i = 0; i < suhhaengs.Length; i++)
            {
                if (suhhaengs[i] != "")
                {
                    // Example: "1가レ2나" gives "가も" and then "나も", returned as "가も나" after the last
                    // separator is cut.
                    suhgukmemo += suhhaengs[i].Substring(1) + "も";
                }
                else
                {
                    suhgukmemo += "も";
                }
            }
            if (suhgukmemo == "") return "レレ";
            return suhgukmemo.Substring(0, suhgukmemo.Length - 1);
        }
        /// <summary>
        /// Keeps only pieces whose leading digit is strictly lower than the last one kept, drops
        /// that digit, and joins the rest with '→'.
        /// </summary>
        private string suhang_nuga_bunwha(string nuga)
        {
            // Starting at 100 makes the first piece with a valid leading digit always count as
            // lower.
            int suhgukmemo = 100;
            string suhgukmemo1 = "";
            string[] suhhaengs = nuga.Split('レ');
            for (int i = 0; i < suhhaengs.Length; i++)
            {
                try
                {
                    if (suhhaengs[i] != "")
                    {
                        // A non-digit first character makes int.Parse throw. The catch below then
                        // skips that piece.
                        int ibunwha = int.Parse(suhhaengs[i].Substring(0, 1).ToString());
                        // Example: "3가レ2나レ2다レ1라" keeps 가, 나 and 라 but skips 다, whose 2 is not
                        // below 2, and returns "가→나→라".
                        if (ibunwha < suhgukmemo)
                        {
                            suhgukmemo = ibunwha;
                            suhgukmemo1 = suhgukmemo1 + suhhaengs[i].Substring(1) + "→";
                        }
                    }
                }
                catch
                {
                }
            }
            // With no kept pieces the result is empty. Otherwise the last '→' is cut off.
            if (suhgukmemo1 == "") return "";
            return suhgukmemo1.Substring(0, suhgukmemo1.Length - 1);
        }
    }
}
