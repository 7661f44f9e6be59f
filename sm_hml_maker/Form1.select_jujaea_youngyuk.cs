/*
 * Builds HML report documents about cross-curricular and safety-education themes. Each public
 * entry point gets rows from a g_siilsu_get.Form1 helper, reshapes them into 'も'-separated lines
 * and fills placeholder/value header pairs. It then passes the nested page lists to hml_maker or
 * hml_maker_jujaea together with a template name. Settings come from printhml.ini, usd.ini and
 * inis.ini, and the sj_dbpath field decides whether databases and ini files are read from the
 * working folder or from a per-class folder. In mode "3" the safety rows are spliced into the
 * cross-curricular rows at the first safety area, with relabelled first columns and a combined
 * hour total. h_jujaea_an_bum_selectban runs the plan build once per unpacked class archive by
 * repointing sj_dbpath, then restores it and offers the produced files for copying.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Drawing.Printing;
using System.Data.OleDb;



namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        // 학년도 주제별 사용 결과 파일 만들기
        public void hml_select_jujaea(string syear, string hakgi, string subjarr, string jjae, string jujaea, string title, bool onejujae, string savefilename, List<string> search_col, OleDbConnection Conn_y, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2)
        {
            // The template name is "jujaea_one" for a single-theme report and "jujaea" otherwise;
            // both branches overwrite this initial value.
            string jjfilepath = "jujaea";
            if (onejujae)
            {
                jjfilepath = "jujaea_one";
            }
            else
            {
                jjfilepath = "jujaea";
            }

            // hml 파일로 변환할 메인 내용
            List<List<string>> nn = new List<List<string>>();
            // Each outer list holds one inner list per page. Only nn, nn2, nnh, nnline and nntable
            // get an entry below; nnpin stays empty.
            List<List<string>> nn2 = new List<List<string>>();
            List<List<string>> nnpin = new List<List<string>>();
            List<List<string>> nnline = new List<List<string>>();
            List<List<string>> nntable = new List<List<string>>();
            List<List<string>> nnh = new List<List<string>>();

            List<string> rf = new List<string>();   // headding
            List<string> rf2 = new List<string>();  // 쪽번호 왼쪽 아래
            List<string> rf3 = new List<string>();  // 페이지 번호 오른쪽 위
            List<string> rf4 = new List<string>();  // 쪽번호 오른쪽 아래

            List<string> rf5 = new List<string>();    // ※유의사항시

            // shape and pagen are per-page settings kept in step with the page lists; this report
            // adds one entry to each.
            List<int> shape = new List<int>();  // 내용페이지
            List<int> pagen = new List<int>();  // 시작 페이지 번호

            Cursor.Current = Cursors.WaitCursor;
            // The helper runs the theme queries and converts subject codes to names; a fresh
            // instance is made for every call.
            g_siilsu_get.Form1 ff = new g_siilsu_get.Form1(1);

            // A default name is used only when both savefilename and title are empty. With jujaea
            // "X" it becomes "X" plus a fixed suffix, but an empty jjae replaces that with a
            // generic name.
            if ((savefilename == "") && (title == ""))
            {
                savefilename = jujaea + " 관련지도내용";
                if (jjae == "")
                {
                    savefilename = "주제별 지도내용";
                }
            }


            // 결과 표시 시작
            List<string> sl = new List<string>(); // 주제 및 결과 부분 최종 string[]
            string se = "";

            // 오름차순 정렬하기
            string tt3 = "0";
            // When jujaemmdd in printhml.ini is "1", the period column switches to month/week form
            // and an extra header pair is added. For example, tt[14]="3.2", tt[15]="3", tt[16]="1"
            // gives "3.2(3)-1" by default and the month-week text with 3 and 1 when the flag is
            // on.
            if (inicls.IniControl.getIni(@".\printhml.ini", "printjj", "jujaemmdd") == "1") tt3 = "1";
            List<string> yg_cltag = null;
            List<int> yg_numt = null;
            List<string> result00;
            // Both branches run the same queries; they differ only in how the first column of each
            // row is built.
            if (onejujae)
            {
                // select_all_jujaea is used when no search column list is given; otherwise
                // select_jujaea filters by search_col. Both also return class tags and their
                // counts through out parameters, which feed the second heading line.
                if (search_col == null)
                {
                    result00 = ff.select_all_jujaea(syear, hakgi, subjarr, jjae, jujaea, out yg_cltag, out yg_numt);
                }
                else
                {
                    result00 = ff.select_jujaea(syear, hakgi, subjarr, jjae, jujaea, search_col, out yg_cltag, out yg_numt);
                }
                foreach (string s in result00)
                {
                    // Result rows are 'レ'-separated, and indexes up to 18 are read, so every row
                    // needs at least 19 fields.
                    string[] tt = s.Split('レ');
                    string rose = tt[14] + "(" + tt[15] + ")-" + tt[16];
                    if (tt3 == "1") rose = tt[15] + "월 " + tt[16] + "주";
                    // The first column is the part of tt[14] before its first '.', followed by the
                    // period, the converted subject name from tt[2], fields 3, 4 and 7, and
                    // "tt[17]/tt[18]"; columns are joined with 'も'.
                    se = tt[14].Split('.')[0] + "も" + rose + "も" + ff.conv_subjname_2name(tt[2]) + "も" + tt[3] + "も" + tt[4] + "も" + tt[7] + "も" + tt[17] + "/" + tt[18];
                    sl.Add(se);
                }
            }
            else
            {
                if (search_col == null)
                {
                    result00 = ff.select_all_jujaea(syear, hakgi, subjarr, jjae, jujaea, out yg_cltag, out yg_numt);
                }
                else
                {
                    result00 = ff.select_jujaea(syear, hakgi, subjarr, jjae, jujaea, search_col, out yg_cltag, out yg_numt);
                }
                foreach (string s in result00)
                {
                    string[] tt = s.Split('レ');
                    string rose = tt[14] + "(" + tt[15] + ")-" + tt[16];
                    if (tt3 == "1") rose = tt[15] + "월 " + tt[16] + "주";
                    // In the multi-theme report the first column is tt[0] with tt[18] in
                    // parentheses, so rows are labelled by theme rather than by week.
                    se = tt[0] + " (" + tt[18] + ")も" + rose + "も" + ff.conv_subjname_2name(tt[2]) + "も" + tt[3] + "も" + tt[4] + "も" + tt[7] + "も" + tt[17] + "/" + tt[18];
                    sl.Add(se);
                }
            }
            

            // 부제목
            List<string> ag = new List<string>();
            // ag holds template placeholder texts and ar their replacements. They pair by index,
            // so every ag.Add must be matched by exactly one ar.Add in the same order.
            List<string> ar = new List<string>();

            ag.Add("20○○학년도");
            // The school year comes from inis.ini, not from the syear argument, which is used as
            // the grade below.
            ar.Add(inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear") + "학년도");
            if (tt3 == "1")      // 일시 넣음
            {
                ag.Add("날짜"); ar.Add("시기");
            }

            if (onejujae)       // 주제 txt 넣음
            {
                ag.Add("○○"); ar.Add(title);
            }

            ag.Add("○학기");
            // A term of "0" leaves the term value blank instead of printing "0" with the term
            // suffix.
            if (hakgi == "0")
            {
                ar.Add("");
            }
            else
            {
                ar.Add(hakgi + "학기");
            }

            ag.Add("○학년");
            ar.Add(syear + "학년");

            ag.Add("○반");
            // The class number is read from the login section of usd.ini in the working folder.
            ar.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "aban") + "반");

            // 검색 내용 주제 표시 머리 2줄
            int tt1 = sl.Count - 1;
            // The count shown is one less than the number of rows in sl; 12 rows display as 11.
            rf.Add(": ○ヲ: " + tt1.ToString());

            string tttat = "";
            // yg_numt is indexed with the same i, so both out lists must have equal length. Tags A
            // and B with counts 3 and 5 give "A(3), B(5), ", which Trim and TrimEnd(',') reduce to
            // "A(3), B(5)".
            for (int i = 0; i < yg_cltag.Count; i++)
            {
                tttat += yg_cltag[i] + "(" + yg_numt[i].ToString() + "), ";
            }
            tttat = tttat.Trim().TrimEnd(',');
            rf.Add("(○)ヲ" + tttat);

            // === (1) hml 변환결과
            Cursor.Current = Cursors.Default;
            // Each header pair is stored as "placeholder ヲ value" for the generator to substitute.
            for (int i = 0; i < ag.Count; i++)
            {
                rf3.Add(ag[i] + "ヲ" + ar[i]);
            }
            nn.Add(sl);
            nn2.Add(rf3);     // 이름-학교 : 쪽발행일-인쇄일 : 번호
            //  각 페이지의 머리말
            nnh.Add(rf);
            // 결과 페이지 bookmark
            nnline.Add(rf2);
            // 전체목차
            nntable.Add(rf4);
            // The single content page uses shape 1 and starting page number 0.
            shape.Add(1);

            pagen.Add(0);

            int os = 0;
            // os is 0 here. rf2 and rf4 are still empty when nnline and nntable reach the
            // generator.
            hml_maker_jujaea(jjfilepath, nn, null, null, nnpin, nn2, nnh, savefilename,
                        pagen, false, false, true, "010", 0, "11111111", 3,
                        shape, "", nnline, nntable, null, true, null, 0, os, null, false, 1,
                        "", "", "", "", "", "", null, null, null, 0, true);
        }


        // 안전건강교육 교과-주제별 연관표 만들기
        public void hml_jujaea_an(string syear, string subjarr, string savefilename)
        {
            // Safety-health plan; the generated file path returned by hml_jujaea_youngyuk is
            // discarded.
            hml_jujaea_youngyuk(syear, subjarr, "2", savefilename);
        }
        // 범교과 교과-주제별 연관표 만들기
        public void hml_jujaea_bum(string syear, string subjarr, string savefilename)
        {
            // Cross-curricular plan uses mode "1".
            hml_jujaea_youngyuk(syear, subjarr, "1", savefilename);
        }
        // 범교과 교과-주제별 연관표 만들기
        public void hml_jujaea_buman(string syear, string subjarr, string savefilename)
        {
            // Combined cross-curricular and safety plan uses mode "3".
            hml_jujaea_youngyuk(syear, subjarr, "3", savefilename);
        }


        // 생성된 파일 이름을 리턴한다.
        private string hml_jujaea_youngyuk(string syear, string subjarr, string jong, string savefilename)
        {
            // The default name depends on jong; a jong other than "1", "2" or "3" leaves the name
            // empty before the grade/class/term suffixes are appended.
            if (savefilename == "")
            {
                if ((jong == "1") || (jong == "3"))
                {
                    savefilename = "범교과주제별 운영계획";
                }
                else if (jong == "2")
                {
                    savefilename = "7대안전교육 운영계획";
                }
            }
            // Every plan variant uses the same "jujaea_an" template.
            string jjfilepath = "jujaea_an"; 

            // hml 파일로 변환할 메인 내용
            List<List<string>> nn = new List<List<string>>();
            List<List<string>> nn2 = new List<List<string>>();
            List<List<string>> nnpin = new List<List<string>>();
            List<List<string>> nnline = new List<List<string>>();
            List<List<string>> nntable = new List<List<string>>();
            List<List<string>> nnh = new List<List<string>>();

            List<string> rf = new List<string>();   // headding
            List<string> rf2 = new List<string>();  // 쪽번호 왼쪽 아래
            List<string> rf3 = new List<string>();  // 페이지 번호 오른쪽 위
            List<string> rf4 = new List<string>();  // 쪽번호 오른쪽 아래
            List<string> rf5 = new List<string>();    // ※유의사항시

            List<int> shape = new List<int>();  // 내용페이지
            List<int> pagen = new List<int>();  // 시작 페이지 번호

            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 ff = new g_siilsu_get.Form1(1);


            // 결과 표시 시작
            List<string> sl = new List<string>(); // 주제 및 결과 부분 최종 string[]

            string tt3 = "0";
            if (inicls.IniControl.getIni(@".\printhml.ini", "printjj", "jujaemmdd") == "1") tt3 = "1";

            string Conn_s1, Conn_s2, Conn_y;
            Conn_s1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            Conn_s2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            Conn_y = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            // With sj_dbpath set, the three Jet databases are opened from that folder. Its anjuns
            // and jujaea files also overwrite the working-folder copies, and those copies remain
            // after the call; h_jujaea_an_bum_selectban backs them up and restores them around its
            // loop.
            if (sj_dbpath != "")
            {
                Conn_s1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sj1.mdb";
                Conn_s2 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sj2.mdb";
                Conn_y = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\year_table.mdb";

                string fp;
                fp = sj_dbpath + @"\anjuns";
                if (System.IO.File.Exists(fp))
                {
                    System.IO.File.Copy(fp, "anjuns", true);
                }
                fp = sj_dbpath + @"\jujaea";
                if (System.IO.File.Exists(fp))
                {
                    System.IO.File.Copy(fp, "jujaea", true);
                }
            }
            // The connections are opened here and closed once the rows have been gathered, before
            // the headers are built.
            OleDbConnection Conn_sj1 = new OleDbConnection(Conn_s1);
            OleDbConnection Conn_sj2 = new OleDbConnection(Conn_s2);
            OleDbConnection Conn_year = new OleDbConnection(Conn_y);
            Conn_sj1.Open();
            Conn_sj2.Open();
            Conn_year.Open();

            int os=0;
            List<string> result00 = null;
            // 오름차순 정렬하기
            if (jong == "1")        // 범교과
            {
                // The helper reports the total hours through os, which appears in the page
                // heading.
                result00 = ff.get_jujaea_bum(syear, subjarr, out os, Conn_sj1, Conn_sj2, Conn_year);
            }
            else if (jong == "2")   // 안전건강
            {
                result00 = ff.get_jujaea_an(syear, subjarr, out os, Conn_sj1, Conn_sj2, Conn_year);
            }
            else if (jong == "3")   // 범교과 + 안전
            {
                // ga1 receives the safety-row hours and ga2 the cross-curricular hours; their sum
                // becomes os.
                int ga1 = 0, ga2 = 0;
                List<string> result3 = ff.get_jujaea_an(syear, subjarr, out ga1, Conn_sj1, Conn_sj2, Conn_year);
                List<string> result2 = ff.get_jujaea_bum(syear, subjarr, out ga2, Conn_sj1, Conn_sj2, Conn_year);
                result00 = new List<string>(200);
                string an = "";
                bool eeok = false;
                foreach (string bumline in result2)      // 범교과
                {
                    string[] tt = bumline.Split('も');
                    // The area name is the first column up to its first '(' with trailing newline
                    // characters trimmed. For example, "안전･건강교육\r\n(12)" yields the bare area
                    // name. Four spellings differing only in the middle dot character are
                    // accepted.
                    string y1 = tt[0].Split('(')[0].TrimEnd('\n').TrimEnd('\r');
                    if ((y1 == "안전건강교육") || (y1 == "안전･건강교육") || (y1 == "안전·건강교육") || (y1 == "안전․건강교육"))
                    {
                        // The area label is rebuilt with the safety hours added to its own count,
                        // so "(12)" with ga1 = 8 becomes "(20)".
                        an = get_angunggang_youngyukname(tt[0], ga1);
                        // eeok makes sure the safety rows are inserted only once, directly before
                        // the first safety-area cross-curricular row. Later matching rows only get
                        // the relabelled first column.
                        if (eeok == false)
                        {
                            foreach (string t3 in result3)
                            {
                                result00.Add(fix_angunggang_youngyukname(an, t3));
                            }
                            eeok = true;
                        }
                        result00.Add(fix_bum_anyoungyukname(an, bumline));
                    }
                    else
                    {
                        result00.Add(bumline);
                    }
                }
                // If no safety area appeared, all safety rows are appended at the end under a
                // label built from a zero count, so the label shows ga1 alone.
                if (eeok == false)
                {
                    an = get_angunggang_youngyukname("안전･건강교육(0)", ga1);
                    foreach (string t3 in result3)
                    {
                        result00.Add(fix_angunggang_youngyukname(an, t3));
                    }
                    eeok = true;
                }
                os = ga1 + ga2;
            }
            
            foreach (string ssp in result00)
            {
                sl.Add(ssp);
            }


            Conn_sj1.Close();
            Conn_sj2.Close();
            Conn_year.Close();




            // 부제목
            List<string> ag = new List<string>();
            List<string> ar = new List<string>();

            // The year placeholder is replaced with an empty value.
            ag.Add("20○○학년도"); ar.Add("");
            ag.Add("○학년");
            // Grade and class come from usd.ini in the working folder or under sj_dbpath. Each one
            // is also appended to the file name, giving a name like the default title plus "_3"
            // and the grade suffix plus "_2" and the class suffix.
            if (sj_dbpath == "")
            {
                string apb = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년";
                ar.Add(apb);
                savefilename = savefilename + "_" + apb;
            }
            else
            {
                string apb = inicls.IniControl.getIni(sj_dbpath + @"\usd.ini", "login", "ayear") + "학년";
                ar.Add(apb);
                savefilename = savefilename + "_" + apb;
            }
            ag.Add("○반");
            if (sj_dbpath == "")
            {
                string apb = inicls.IniControl.getIni(@".\usd.ini", "login", "aban") + "반";
                ar.Add(apb);
                savefilename = savefilename + "_" + apb;
            }
            else
            {
                string apb = inicls.IniControl.getIni(sj_dbpath + @"\usd.ini", "login", "aban") + "반";
                ar.Add(apb);
                savefilename = savefilename + "_" + apb;
            }

            // 학기, 일시 넣음
            string hakgi = inicls.IniControl.getIni(@".\printhml.ini", "printjj", "jujaehakgi");
            if (hakgi == "1")
            {
                hakgi = "1학기";
                savefilename = savefilename + "_1학기";
            }
            else if (hakgi == "2")
            {
                hakgi = "2학기";
                savefilename = savefilename + "_2학기";
            }
            else
            {
                hakgi = "";
            }
            ag.Add("○학기"); ar.Add(hakgi);
            if (tt3 == "1")
            {
                ag.Add("일시"); ar.Add("시기");
            }
            // For modes "1" and "3" the template's safety-plan title and area column heading are
            // replaced with their cross-curricular wording.
            if ((jong == "1") || (jong == "3"))
            {
                ag.Add("7대 안전교육 지도계획"); ar.Add("범교과 주제별 지도계획");
                ag.Add("영역"); ar.Add("주제");
            }
            // The heading shows the total hours, which in mode "3" is ga1 + ga2.
            rf.Add("○시간ヲ" + os.ToString() + "시간");

            // === (1) hml 변환결과
            Cursor.Current = Cursors.Default;
            for (int i = 0; i < ag.Count; i++)
            {
                rf3.Add(ag[i] + "ヲ" + ar[i]);
            }
            nn.Add(sl);
            nn2.Add(rf3);     // 이름-학교 : 쪽발행일-인쇄일 : 번호
            //  각 페이지의 머리말
            nnh.Add(rf);
            shape.Add(1);

            // This report passes two starting page numbers, 0 and 1, but only one shape entry.
            pagen.Add(0);
            pagen.Add(1);
            // 전체목차

            List<string> bbs = new List<string>();
            bbs.Add("0_2_3");
            bbs.Add("1_2_3");
            bbs.Add("4_6_3");
            bbs.Add("5_7_3");

            int os2 = 0;
            hml_maker(jjfilepath, nn, null, null, nnpin, nn2, nnh, savefilename,
                        pagen, false, false, true, "010", 0, "11111111", 3,
                        shape, "", nnline, nntable, null, true, null, 0, os2, null, false, 1, 
                        "", "", "", "", "", "", null, null, null, 0, true, bbs);

            // The path is derived only from the final savefilename, suffixes included, under the
            // hwp folder. h_jujaea_an_bum_selectban collects these paths for copying.
            return (@"hwp\" + savefilename + ".hwp"); // 인쇄할 hwp 파일을 말한다.
        }





        // 8.1 학기별 실시현황
        public void hml_jujaea_hakgi_sisu(string syear, string subjarr, string jong, string savefilename)
        {
            // An unrecognised jong keeps the name empty.
            if (savefilename == "")
            {
                if (jong == "1")
                {
                    savefilename = "범교과 교육 학기별 실시 현황";
                }
                else if (jong == "2")
                {
                    savefilename = "7대안전 교육 학기별 실시 현황";
                }
                else if (jong == "3")
                {
                    savefilename = "범교과-7대안전 교육 학기별 실시 현황";
                }
            }
            string jjfilepath = "jujaea_hs";

            // hml 파일로 변환할 메인 내용
            List<List<string>> nn = new List<List<string>>();
            List<List<string>> nn2 = new List<List<string>>();
            List<List<string>> nnpin = new List<List<string>>();
            List<List<string>> nnline = new List<List<string>>();
            List<List<string>> nntable = new List<List<string>>();
            List<List<string>> nnh = new List<List<string>>();

            List<string> rf = new List<string>();   // headding
            List<string> rf2 = new List<string>();  // 쪽번호 왼쪽 아래
            List<string> rf3 = new List<string>();  // 페이지 번호 오른쪽 위
            List<string> rf4 = new List<string>();  // 쪽번호 오른쪽 아래
            List<string> rf5 = new List<string>();    // ※유의사항시

            List<int> shape = new List<int>();  // 내용페이지
            List<int> pagen = new List<int>();  // 시작 페이지 번호

            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 ff = new g_siilsu_get.Form1(1);
            // The flag is set on the helper before any of the get_jujaea_* queries below run.
            ff.Ee_jujaea_onlysisu = true;

            // 결과 표시 시작
            List<string> sl = new List<string>(); // 주제 및 결과 부분 최종 string[]

            // Database selection and file copying follow the same rules as in hml_jujaea_youngyuk.
            string Conn_s1, Conn_s2, Conn_y;
            Conn_s1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            Conn_s2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            Conn_y = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            if (sj_dbpath != "")
            {
                Conn_s1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sj1.mdb";
                Conn_s2 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sj2.mdb";
                Conn_y = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\year_table.mdb";

                string fp;
                fp = sj_dbpath + @"\anjuns";
                if (System.IO.File.Exists(fp))
                {
                    System.IO.File.Copy(fp, "anjuns", true);
                }
                fp = sj_dbpath + @"\jujaea";
                if (System.IO.File.Exists(fp))
                {
                    System.IO.File.Copy(fp, "jujaea", true);
                }
            }
            OleDbConnection Conn_sj1 = new OleDbConnection(Conn_s1);
            OleDbConnection Conn_sj2 = new OleDbConnection(Conn_s2);
            OleDbConnection Conn_year = new OleDbConnection(Conn_y);
            Conn_sj1.Open();
            Conn_sj2.Open();
            Conn_year.Open();

            int os = 0;
            List<string> result00 = null;
            // 오름차순 정렬하기
            if (jong == "1")        // 범교과
            {
                result00 = ff.get_jujaea_bum(syear, subjarr, out os, Conn_sj1, Conn_sj2, Conn_year);
            }
            else if (jong == "2")   // 안전건강
            {
                result00 = ff.get_jujaea_an(syear, subjarr, out os, Conn_sj1, Conn_sj2, Conn_year);
            }
            else if (jong == "3")   // 범교과 + 안전
            {
                int ga1 = 0, ga2 = 0;
                List<string> result3 = ff.get_jujaea_an(syear, subjarr, out ga1, Conn_sj1, Conn_sj2, Conn_year);
                List<string> result2 = ff.get_jujaea_bum(syear, subjarr, out ga2, Conn_sj1, Conn_sj2, Conn_year);
                result00 = new List<string>(200);
                string an = "";
                bool eeok = false;
                foreach (string bumline in result2)      // 범교과
                {
                    string[] tt = bumline.Split('も');
                    string y1 = tt[0].Split('(')[0].TrimEnd('\n').TrimEnd('\r');
                    if ((y1 == "안전건강교육") || (y1 == "안전･건강교육") || (y1 == "안전·건강교육") || (y1 == "안전․건강교육"))
                    {
                        an = get_angunggang_youngyukname(tt[0], ga1);
                        if (eeok == false)
                        {
                            foreach (string t3 in result3)
                            {
                                result00.Add(fix_angunggang_youngyukname(an, t3));
                            }
                            eeok = true;
                        }
                        result00.Add(fix_bum_anyoungyukname(an, bumline));
                    }
                    else
                    {
                        result00.Add(bumline);
                    }
                }
                if (eeok == false)
                {
                    an = get_angunggang_youngyukname("안전･건강교육(0)", ga1);
                    foreach (string t3 in result3)
                    {
                        result00.Add(fix_angunggang_youngyukname(an, t3));
                    }
                    eeok = true;
                }
                os = ga1 + ga2;
            }

            foreach (string ssp in result00)
            {
                sl.Add(ssp);
            }
            // The term boundary has to be read while Conn_year is still open.
            string st2_sgno = get_st2_sgno(Conn_year);

            Conn_sj1.Close();
            Conn_sj2.Close();
            Conn_year.Close();
            // The merged rows are collapsed into per-area term counts; the returned list begins
            // with a header row.
            List<string> result04 = get_conv_jujae_hakgi_sisu(sl, st2_sgno);




            // 부제목
            List<string> ag = new List<string>();
            List<string> ar = new List<string>();

            ag.Add("20○○학년도"); ar.Add("");
            // The term placeholder is always replaced with an empty value in this report.
            string hakxe = "";
            ag.Add("○학기"); ar.Add(hakxe);
            ag.Add("○학년");
            if (sj_dbpath == "")
            {
                ar.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
            }
            else
            {
                ar.Add(inicls.IniControl.getIni(sj_dbpath + @"\usd.ini", "login", "ayear") + "학년");
            }
            ag.Add("○반");
            if (sj_dbpath == "")
            {
                ar.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            else
            {
                ar.Add(inicls.IniControl.getIni(sj_dbpath + @"\usd.ini", "login", "aban") + "반");
            }

            // Only modes other than "1" and "3" replace the cross-curricular placeholder with the
            // safety label.
            if (!((jong == "1") || (jong == "3")))
            {
                ag.Add("범교과"); ar.Add("7대 안전");
            }
            rf.Add("○시간ヲ" + os.ToString() + "시간");

            // === (1) hml 변환결과
            Cursor.Current = Cursors.Default;
            for (int i = 0; i < ag.Count; i++)
            {
                rf3.Add(ag[i] + "ヲ" + ar[i]);
            }
            // This drops the header row from get_conv_jujae_hakgi_sisu so only data rows reach the
            // template, which has its own column headings.
            result04.RemoveAt(0);
            nn.Add(result04);
            nn2.Add(rf3);     // 이름-학교 : 쪽발행일-인쇄일 : 번호
            //  각 페이지의 머리말
            nnh.Add(rf);
            shape.Add(1);

            int os2 = 0;
            hml_maker(jjfilepath, nn, null, null, nnpin, nn2, nnh, savefilename,
                        pagen, false, false, true, "010", 0, "11111111", 4,
                        shape, "", nnline, nntable, null, true, null, 0, os2, null, false, 1,
                        "", "", "", "", "", "2_3", null, null, null, 0, true);
        }

        // ga 값을 가지고 년급값을 계산
        private string get_angunggang_youngyukname(string bum, int annum)
        {
            try
            {
                // The label reads the last "(n)" count and adds annum. With "X\r\n(12)" and annum
                // 8 it returns "X\r\n(20)". A label with no '(' or an empty count is returned
                // unchanged, and a count that fails int.Parse is also returned unchanged through
                // the catch.
                int jj = bum.LastIndexOf('(');
                if (jj == -1) return bum;
                string bb = bum.Substring(jj + 1).Split(')')[0];
                if (bb == "") return bum;
                int g = int.Parse(bb) + annum;
                return bum.Substring(0, jj).TrimEnd('\n').TrimEnd('\r') + "\r\n(" + g.ToString() + ")";
            }
            catch
            {
                return bum;
            }
        }

        // 안전건강에 맞게조정하기
        private string fix_angunggang_youngyukname(string agname, string nn)
        {
            try
            {
                // The first column becomes agname. t8 keeps the original first column without its
                // "(n)" suffix so the second column can be prefixed with it.
                string[] tt2 = nn.Split('も');
                string t8 = "";
                string rf = "";
                for (int j = 0; j < tt2.Length; j++)
                {
                    if (j == 0)
                    {
                        int jj = tt2[j].LastIndexOf('(');
                        if (jj == -1)
                        {
                            rf += agname + "も";
                            t8 = tt2[j];
                        }
                        else
                        {
                            rf += agname + "も";
                            t8 = tt2[j].Substring(0, jj).TrimEnd('\n').TrimEnd('\r');
                        }
                    }
                    else if (j == 1) // voice 알림-학교폭력예방및대책에관한법률[학교폭력][학교폭력 예방교육 운영계획]も학교폭력법도 주제가 교과-범교과 계획에 없을 경우
                    {
                        // If the second column already names the same area, only the safety tag is
                        // prepended. For example, t8 "A" with "A(2)" gives the tag plus "A(2)",
                        // while "B(1)" gives the tag plus "A-B(1)". Embedded "\r\n" in that column
                        // is removed.
                        if ((t8 == "") || (is_same_yuong_jungbunryu(t8, tt2[j])))
                        {
                            rf += "[7대안전]\r\n" + tt2[j].Replace("\r\n", "") + "も";
                        }
                        else
                        {
                            rf += "[7대안전]\r\n" + t8 + "-" + tt2[j].Replace("\r\n", "") + "も";
                        }
                    }
                    else
                    {
                        rf += tt2[j] + "も";
                    }
                }
                // Split always returns at least one element, so rf ends with one 'も' that is
                // removed here.
                return rf.Substring(0, rf.Length - 1);
            }
            catch
            {
                return nn;
            }
        }

        // 범교과에 맞게 조정하기
        private string fix_bum_anyoungyukname(string agname, string nn)
        {
            try
            {
                string[] tt2 = nn.Split('も');
                string rf = "";
                for (int j = 0; j < tt2.Length; j++)
                {
                    if (j == 0)
                    {
                        // Only the first column is swapped for the combined label; all other
                        // columns pass through.
                        rf += agname + "も";
                    }
                    else
                    {
                        rf += tt2[j] + "も";
                    }
                }
                return rf.Substring(0, rf.Length - 1);
            }
            catch
            {
                return nn;
            }
        }

        // 교과 주제 뒤에 (0) 다음으로 같은 지 비교
        private bool is_same_yuong_jungbunryu(string y, string b)
        {
            try
            {
                // b is compared to y after removing its last "(n)" and trailing newlines; without
                // a '(' the whole strings are compared.
                int jj = b.LastIndexOf('(');
                if (jj == -1)
                {
                    if (y == b) return true;
                    return false;
                }
                if (b.Substring(0, jj).TrimEnd('\n').TrimEnd('\r') == y) return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        // 100% 받아서 1학기-2학기-창체1학기-창체2학기로 변환
        private List<string> get_conv_jujae_hakgi_sisu(List<string> nn, string st2_sgno)
        {
            // st2_sgno must be an integer string because int.Parse throws otherwise. Rows whose
            // column 6 is below it count as first term.
            int hkmm = int.Parse(st2_sgno);
            List<string> g9 = new List<string>();
            List<int> g1 = new List<int>();
            List<int> g1_2 = new List<int>();
            List<int> g2 = new List<int>();
            List<int> g2_2 = new List<int>();

            for (int i = 0; i < nn.Count; i++)
            {
                string[] tt2 = nn[i].Split('も');
                // Rows with fewer than seven columns are skipped.
                if (tt2.Length >= 7)
                {
                    int[] g3 = new int[] { 0, 0, 0, 0 };
                    // The area key stops at the first '\r', so the relabelled "X\r\n(20)" and a
                    // plain "X" count under the same area.
                    string g4 = tt2[0].Split('\r')[0];
                    string g6 = "2"; // 0: 1학기 1: 2학기(기본), 2:both
                    if (int.Parse(tt2[6]) < hkmm) g6 = "1";
                    // These activity names in column 2 go to the creative-activity buckets; every
                    // other subject goes to the subject buckets.
                    if ((tt2[2] == "자율") || (tt2[2] == "동아리") || (tt2[2] == "봉사") || (tt2[2] == "진로") || (tt2[2] == "안전"))
                    {
                        if (g6 == "1")
                        {
                            g3[2] = 1;
                        }
                        else
                        {
                            g3[3] = 1;
                        }
                    }
                    else
                    {
                        if (g6 == "1")
                        {
                            g3[0] = 1;
                        }
                        else
                        {
                            g3[1] = 1;
                        }
                    }

                    // g9 holds the area names in first-seen order, and the four count lists follow
                    // it by index. Each row adds 1 to exactly one bucket, so rows are counted, not
                    // hours. For example, two subject rows before the boundary and one activity
                    // row after it give "Aも2も0も2も0も1も1も3".
                    int ggindex = g9.IndexOf(g4);
                    if (ggindex == -1)
                    {
                        g9.Add(g4);
                        g1.Add(g3[0]);
                        g2.Add(g3[1]);
                        g1_2.Add(g3[2]);
                        g2_2.Add(g3[3]);
                    }
                    else
                    {
                        g1[ggindex] = g1[ggindex] + g3[0];
                        g2[ggindex] = g2[ggindex] + g3[1];
                        g1_2[ggindex] = g1_2[ggindex] + g3[2];
                        g2_2[ggindex] = g2_2[ggindex] + g3[3];
                    }
                }
            }

            List<string> rf = new List<string>();
            // This header row fixes the column order: subject term 1, term 2 and total, activity
            // term 1, term 2 and total, then the grand total.
            rf.Add("영역も교과1학기시수も교과2학기시수も교과계も창체1학기시수も창체2학기시수も창체계も합계");
            for (int i = 0; i < g9.Count; i++)
            {
                int tt1 = g1[i] + g2[i];
                int tt1_2 = g1_2[i] + g2_2[i];
                int tt3 = tt1 + tt1_2;
                string tt4 = g9[i] + "も" + g1[i].ToString() + "も" + g2[i].ToString() + "も" + tt1.ToString()
                    + "も" + g1_2[i].ToString() + "も" + g2_2[i].ToString() + "も" + tt1_2.ToString() + "も" + tt3.ToString();
                rf.Add(tt4);
            }
            return rf;
        }

        // 학기별 실시현황에서 주제수24-(10)을 (10)부터 셀수있는 st2 시기 구하기
        private string get_st2_sgno(OleDbConnection Conny)
        {          
            string ret1 = "";
            string ret2 = "";

            // Only the first st2 from time_table with u1 = '2' is used. That value is then looked
            // up as ano in year_table to get anow. If either lookup finds nothing, the method
            // returns "".
            OleDbCommand Select_cmd4 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
            OleDbDataReader reader4 = Select_cmd4.ExecuteReader();
            while (reader4.Read())
            {
                ret2 = reader4[0].ToString();
                break;
            }
            reader4.Close();

            if (ret2 != "")
            {
                OleDbCommand Select_cmd5 = new OleDbCommand("Select anow From year_table Where ano = ?", Conny);
                // OleDb binds '?' parameters by position, so the name given here has no effect.
                Select_cmd5.Parameters.AddWithValue("?", ret2);
                reader4 = Select_cmd5.ExecuteReader();
                while (reader4.Read())
                {
                    ret1 = reader4[0].ToString();
                    break;
                }
                reader4.Close();
            }
            return ret1;
        }



        // sjbundan 사용중 20140223
        // hml_jujaea_an_bum_selectban
        // 교과-창체시수 책정을 한반만 선택하도록 바꿈
        public bool h_jujaea_an_bum_selectban(string syear, string jj, string savefilename)
        {
            // This collects the hwp path returned for each class built successfully.
            List<string> ret_arr = new List<string>(); // 리턴 결과

            ee_hwpopen = false;

            List<string> zipfiles_arr = null;
            // syear "0" and other values call downweb_allbandb with different flags; a null list
            // ends the method with false before any file is touched.
            if (syear == "0")
            {
                zipfiles_arr = downweb_allbandb(syear, false, true, true);
            }
            else
            {
                zipfiles_arr = downweb_allbandb(syear, true, false, true);
            }
            if (zipfiles_arr == null) return false;

            // The working anjuns and jujaea are backed up into binn because each class build
            // overwrites them from its own folder; they are restored after the loop.
            string f1 = @"anjuns";
            if (System.IO.File.Exists(f1))
            {
                System.IO.File.Copy(f1, @"binn\anjuns", true);
            }
            f1 = @"jujaea";
            if (System.IO.File.Exists(f1))
            {
                System.IO.File.Copy(f1, @"binn\jujaea", true);
            }
            // bin2 receives one numbered subfolder per unpacked class archive.
            if (!System.IO.Directory.Exists("bin2"))
            {
                System.IO.Directory.CreateDirectory("bin2");
            }

            Cursor.Current = Cursors.WaitCursor;
            int gags = 0;
            int mm = 0;
            string sj_dbpath_old = sj_dbpath;

            string xys = "<zip-password>";
            kju_zip_class.kju_zip zipc = new kju_zip_class.kju_zip();
            foreach (string zipfile in zipfiles_arr)
            {
                mm++;
                string zipf = ".\\allban\\" + zipfile;
                if (System.IO.File.Exists(zipf))
                {
                    // The archive name is split on '_'. The first part is passed as the grade, and
                    // names whose first part is "0" are skipped.
                    string[] tt3 = zipfile.Split('_');
                    if (tt3[0] != "0")
                    {
                        string ban1 = conv_isnum_string(tt3[1]);
                        if (tt3.Length >= 2)
                        {
                            // gags only advances after a successful unzip, so a failed archive's
                            // folder number is reused by the next one. Errors from directory
                            // creation are ignored.
                            string gg = ".\\bin2\\" + gags.ToString();
                            try
                            {
                                System.IO.Directory.CreateDirectory(".\\bin2\\" + gags.ToString());
                            }
                            catch
                            {
                            }

                            // Each archive is unpacked into its numbered folder using the key in
                            // xys.
                            if (zipc.unzip_files(zipf, ".\\bin2\\" + gags.ToString(), xys))
                            {
                                // The plan builder reads sj_dbpath, which points it at this
                                // class's unpacked data; its earlier value is restored after
                                // the loop.
                                sj_dbpath = @"bin2\" + gags.ToString();
                                // jj is passed as the plan mode, and an empty file name selects
                                // the default name with grade, class and term suffixes.
                                ret_arr.Add(hml_jujaea_youngyuk(tt3[0], "", jj, ""));
                                gags++;
                            }
                        }
                    }
                }
            }
            sj_dbpath = sj_dbpath_old;
            // 오류를 피해서 실행해보자
            f1 = @"binn\anjuns";
            if (System.IO.File.Exists(f1))
            {
                System.IO.File.Copy(f1, @"anjuns", true);
            }
            f1 = @"binn\jujaea";
            if (System.IO.File.Exists(f1))
            {
                System.IO.File.Copy(f1, @"jujaea", true);
            }

            // The folder dialog appears only when at least one file was produced; the method still
            // returns true when none was.
            if (ret_arr.Count > 0)
            {
                copy_file_ttofolder(ret_arr, "교과-창체시수책정표 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 저장시켰습니다.", "교과-창체시수책정표");
            }
            return true;
        }




    }
}
