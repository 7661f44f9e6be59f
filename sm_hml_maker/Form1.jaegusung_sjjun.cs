/*
 * Builds input for two Korean school documents and passes it to hml_maker or hml_maker_sjjun,
 * which are defined elsewhere in this partial Form1 class. hml_sj_jaegusung1_hap calls
 * hml_sj_jaegusung1 once per semester to get the reorganized lesson plan. That call returns the
 * plan rows, header placeholder swaps, and a summary line of line counts per unit. hml_sjjun reads
 * the class-materials columns from two OLE DB databases, one per semester, into 'も'-separated rows
 * and adds a filled-in header. fix_subjname_jd makes the subject label that appears at the start
 * of each materials row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.sj_jaegusung;

#pragma warning disable 0168, 0219
#pragma warning disable CA1416, IDE0059, IDE0060
#pragma warning restore 1591

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Semester "0" means both semesters, so the plan is built twice and each semester's three
        /// lists become one entry in the outer lists; replace_bunho gets a 1 per entry, so every
        /// outer list has the same entry count.
        /// </summary>
        public void hml_sj_jaegusung1_hap(string syear, string hakgi,
            List<string> subjlist)
        {   //재구성 시수 및 목록 - 합치기
            List<List<string>> replace_tableD = new List<List<string>>();
            List<List<string>> replace_tableE = new List<List<string>>();
            List<List<string>> replace_tableF = new List<List<string>>();
            List<List<string>> part_name = new List<List<string>>();
            List<List<string>> part_pg = new List<List<string>>();
            List<List<string>> part_etc = new List<List<string>>();
            List<int> replace_size = new List<int>();
            List<int> replace_bunho = new List<int>();
            List<string> hakgi_s = new List<string>();
            // For "0" the loop below runs for "1" then "2", in that order, so entry 0 of each
            // outer list is semester 1.
            if (hakgi == "0")
            {
                hakgi_s.Add("1");
                hakgi_s.Add("2");
            }
            else
            {
                hakgi_s.Add(hakgi);
            }

            foreach (string hakgi_ in hakgi_s)
            {
                List<string> replace_tableA, replace_tableB, replace_tableC;
                // Each call fills its three out lists itself, so the lists added here are new for
                // each semester.
                hml_sj_jaegusung1(syear, hakgi_, subjlist, out replace_tableA, out replace_tableB, out replace_tableC);
                replace_tableD.Add(replace_tableA);
                replace_tableE.Add(replace_tableB);
                replace_tableF.Add(replace_tableC);
                replace_bunho.Add(1);

            }
            // The semester number goes into the name only when one semester was asked for; for "0"
            // the generic name below is used instead.
            string html_name = "차시별재구성 지도계획_" + hakgi + "학기";
            if (hakgi == "0")
            {
                html_name = "차시별재구성 지도계획";
            }

            // With exactly one subject, that subject's full name from conv_subjfullname2 is put in
            // front, e.g. "<full name>_차시별재구성 지도계획_1학기".
            if (subjlist.Count == 1)
            {
                html_name = new dravalio.schoolmaster.g_siilsu_get.Form1(1).conv_subjfullname2(subjlist[0], "") + "_" + html_name;
            }
            string docname = "sj_jaegu1";

            // replace_size gets the two values 0 and 1; part_name, part_pg and part_etc stay empty
            // and go to hml_maker as they are.
            replace_size.Add(0);
            replace_size.Add(1);
            int table_style = 0;
            hml_maker(docname, replace_tableD, null, null, part_name, replace_tableE, replace_tableF, html_name,
                replace_size, false, false, true, "010",
                0, "11111111", 3, replace_bunho, "", part_pg, part_etc, null,
                true, null, 0, table_style, null, false, 1,
                "", "", "", "", "", "8_3",
                null, null, null, 0);
        }

        /// <summary>
        /// Returns three lists for one semester: dbnae holds the kept plan rows, replace_tablehead1
        /// holds "placeholderヲvalue" pairs for the header, and replace_tabletail1 holds one summary
        /// pair.
        /// </summary>
        private void hml_sj_jaegusung1(string syear, string hakgi,
            List<string> subjlist, out List<string> dbnae,
            out List<string> replace_tablehead1, out List<string> replace_tabletail1)
        {   //재구성 시수 및 목록
            dbnae = new List<string>();
            replace_tablehead1 = new List<string>();
            replace_tabletail1 = new List<string>();

            // With no subjects all three out lists are empty, and the wait cursor is never set.
            if (subjlist.Count == 0)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            if (syear == "")
            {
                syear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            // Only the first subject's length decides the header style: three or more characters
            // uses the single "전담" line, anything shorter uses separate grade and class lines.
            bool type1 = false;
            if (subjlist[0].Length >= 3)
                type1 = true; //교과전담
            List<string> sdabs = new List<string>(10);
            List<int> sdabsteach = new List<int>(10);

            //--계획서
            List<string> SJlist = new dravalio.schoolmaster.sj_jaegusung.Form1(1).load_db(hakgi, subjlist, false);
            // Each row from load_db is a 'も'-separated record that has at least nine fields, since
            // field 8 is read.
            for (int i = 0; i < SJlist.Count; i++)
            {
                string[] regis1a = SJlist[i].Split('も');
                // Rows whose field 8 is "0" are left out of both the output rows and the per-unit
                // counts.
                if (regis1a[8] != "0")
                {
                    // The stored row keeps six fields in the order 1, 2, 3, 4, 7, 5, so field 7
                    // comes before field 5.
                    dbnae.Add(regis1a[1] + "も" + regis1a[2] + "も" + regis1a[3] + "も" + regis1a[4] + "も" + regis1a[7] + "も" + regis1a[5]);
                    // Counts the lines in field 4 by turning each CRLF into 'レ' and splitting on
                    // it, so "a\r\nb\r\nc" gives 3 and an empty field gives 1.
                    int temp2a = regis1a[4].Replace("\r\n", "レ").Split(new char[] { 'レ' }).Length;
                    // sdabs and sdabsteach are parallel lists: a unit name and its running total
                    // share an index, and units keep the order in which they first appear.
                    int temp1a = sdabs.IndexOf(regis1a[1]);
                    // Every row of a unit (field 1) adds its line count temp2a, the first row
                    // included. So one unit with rows of 2 and 3 lines ends up as 2 + 3 = 5.
                    if (temp1a == -1)
                    {
                        sdabs.Add(regis1a[1]);
                        sdabsteach.Add(temp2a);
                    }
                    else
                    {
                        sdabsteach[temp1a] = sdabsteach[temp1a] + temp2a;
                    }
                }
            }
            //---계획서

            List<string> replace_tableB = new List<string>();
            List<string> replace_tableC = new List<string>();
            // replace_tableB holds placeholder texts and replace_tableC holds their values at the
            // same index; they are joined pairwise further down.
            replace_tableB.Add("20○○학년도");
            replace_tableC.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_tableB.Add("○학기");
            replace_tableC.Add(hakgi + "학기");
            // The year comes from inis.ini, but the grade, class and name come from the login
            // section of usd.ini.
            if (type1 == true)
            {
                replace_tableB.Add("○학년 ○반");
                replace_tableC.Add("전담: " + inicls.IniControl.getIni(".\\usd.ini", "login", "aname"));
            }
            else
            {
                replace_tableB.Add("○학년"); replace_tableC.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
                replace_tableB.Add("○반"); replace_tableC.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }

            // Builds one line listing each unit with its total, e.g. units "1" and "2" with totals
            // 5 and 3 give "▣ 재구성 적용 차시: 1(5), 2(3)".
            string txt = "▣ 재구성 적용 차시: ";
            if (type1 == true)
            {
                for (int i = 0; i < sdabs.Count; i++)
                {
                    // For the single-subject-teacher style, line breaks and parentheses are
                    // removed from the unit name, so the only parentheses left are the ones around
                    // the count.
                    txt += sdabs[i].Replace("\r\n", "").Replace("(", "").Replace(")", "") + "(" +
                        sdabsteach[i].ToString() + "), ";
                }
            }
            else
            {
                for (int i = 0; i < sdabs.Count; i++)
                {
                    txt += sdabs[i] + "(" + sdabsteach[i].ToString() + "), ";
                }
            }
            // TrimEnd() removes the last space and then TrimEnd(',') removes the last comma; with
            // no units the line ends at the colon.
            txt = txt.TrimEnd().TrimEnd(',');
            // 'ヲ' separates the label from the value, the same way as in each header pair below.
            replace_tabletail1.Add("▣ 합계" + "ヲ" + txt);

            for (int i = 0; i < replace_tableB.Count; i++)
            {
                replace_tablehead1.Add(replace_tableB[i] + "ヲ" + replace_tableC[i]);
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Collects the class-materials rows for each subject for semester 1, semester 2 or both
        /// ("0"), fills the header and passes everything to hml_maker_sjjun.
        /// </summary>
        public void hml_sjjun(
            string hakgi, List<string> subtlist,
            string savefilename)
        {
            // An empty save name is replaced with a default title.
            if (savefilename == "")
                savefilename = "교과 학습 준비물";

            string docname = "sjjun";
            List<string> replace_tableB = new List<string>();
            List<List<string>> replace_tableC = new List<List<string>>();
            List<List<string>> replace_tableD = new List<List<string>>();
            List<List<string>> replace_tableE = new List<List<string>>();
            List<List<string>> replace_tableF = new List<List<string>>();
            List<List<string>> replace_tableG = new List<List<string>>();
            List<List<string>> replace_tableH = new List<List<string>>();

            List<string> part_name = new List<string>();
            List<string> replace_tablehead1 = new List<string>();
            List<string> replace_tabletail1 = new List<string>();
            List<string> replace_tabletail0 = new List<string>();
            List<int> replace_size = new List<int>();
            List<int> replace_bunho = new List<int>();

            Cursor.Current = Cursors.WaitCursor;

            new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            // dup_checker and dup_checker1 are used only for semester 1, and dup_checker2 and
            // dup_checker3 only for semester 2, so a row that is the same in both semesters still
            // shows up once under each. The even ones hold full row keys, the odd ones hold unit
            // values already expanded.
            List<string> dup_checker = new List<string>(1000);
            List<string> dup_checker1 = new List<string>(1000);
            List<string> dup_checker2 = new List<string>(1000);
            List<string> dup_checker3 = new List<string>(1000);
            // sj1.mdb is read for semester 1 and sj2.mdb for semester 2; both stay open for the
            // whole subject loop and are closed after it.
            OleDbConnection conn1 = new OleDbConnection(
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            conn1.Open();
            OleDbConnection conn2 = new OleDbConnection(
                   "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            conn2.Open();
            // Rows are added subject by subject, and within a subject semester 1 comes before
            // semester 2.
            foreach (string subt in subtlist)
            {
                string subtT;
                // subtT is the label at the start of each row; when both semesters are output, a
                // second line naming the semester is added to it.
                subtT = fix_subjname_jd(subt);
                if (hakgi == "0" || hakgi == "1")
                {
                    string hakgiT = subtT;
                    if (hakgi == "0")
                        hakgiT = subtT + "\r\n(1학기)";

                    // The subject code is also the table name, with any ']' removed so it cannot
                    // close the bracketed name early. Rows come in sno order.
                    OleDbCommand sql1 = new OleDbCommand(
                        "Select sdan, ssub, sjun From [" + subt.Replace("]", "") + "] order by sno", conn1);
                    OleDbDataReader rs1 = sql1.ExecuteReader();
                    while (rs1.Read() == true)
                    {
                        string sdan0 = rs1[0].ToString();
                        string ssub10 = rs1[2].ToString();
                        // Only rows with a non-empty materials column (sjun, column 2) become
                        // output rows; the name comes from get_continue_nae applied to ssub.
                        if (ssub10 != "")
                        {
                            string cname2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(rs1[1].ToString());
                            string tempA = subt + "レ" + sdan0 + "レ" + cname2 + "レ" + ssub10;
                            // The key joins subject, unit, name and materials with 'レ', so an
                            // identical material listed twice under the same unit and name is
                            // output only once.
                            if (!dup_checker.Contains(tempA))
                            {
                                dup_checker.Add(tempA);
                                // Each row holds four 'も'-separated fields (label, unit, name,
                                // materials) and ends with a 'も'.
                                replace_tableB.Add(hakgiT + "も" + sdan0 + "も" + cname2 + "も" + ssub10 + "も");
                            }
                        }
                        // For one-character subject codes, the rows in table 행 for the same unit
                        // are added right after the first subject-table row of that unit, and they
                        // are added only once per unit.
                        if (subt.Length == 1)
                        {
                            if (!dup_checker1.Contains(sdan0))
                            {
                                dup_checker1.Add(sdan0);
                                OleDbCommand sql2 = new OleDbCommand("Select nae, sjun From 행 where subj = ?" +
                                    " and sdan = ?" +
                                    " order by sgno", conn1);
                                sql2.Parameters.AddWithValue("@subj", subt);
                                // For "창" and "통" the command is replaced with one that matches a
                                // fixed group of subject codes. This happens before @sdan is
                                // added, so the new command gets only the one parameter its single
                                // '?' needs; OLE DB parameters are matched by position, not by
                                // name.
                                if (subt == "창")
                                {
                                    sql2 = new OleDbCommand("Select nae, sjun From 행 where subj in ('자', '동', '봉', '진', '안') " +
                                        "and sdan = ?" +
                                        " order by sgno", conn1);
                                }
                                else if (subt == "통")
                                {
                                    sql2 = new OleDbCommand("Select nae, sjun From 행 where subj in ('바', '슬', '즐') " +
                                        "and sdan = ?" +
                                        " order by sgno", conn1);
                                }
                                sql2.Parameters.AddWithValue("@sdan", sdan0);

                                OleDbDataReader rs2 = sql2.ExecuteReader();
                                while (rs2.Read() == true)
                                {
                                    string ssub11 = rs2[1].ToString();
                                    if (ssub11 != "")
                                    {
                                        string cname2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(rs2[0].ToString());
                                        string tempA = subt + "レ" + sdan0 + "レ" + cname2 + "レ" + ssub11;
                                        if (!dup_checker.Contains(tempA))
                                        {
                                            dup_checker.Add(tempA);
                                            replace_tableB.Add(hakgiT + "も" + sdan0 + "も" + cname2 + "も" + ssub11 + "も");
                                        }
                                    }
                                }
                                rs2.Close();
                            }
                        }
                    }
                    rs1.Close();

                    // After the subject table is read, the rows in 행 for units that never appeared
                    // in it are added in sgno order.
                    if (subt.Length == 1)
                    {
                        sql1 = new OleDbCommand("Select sdan, nae, sjun From 행 where subj = ?" +
                            " order by sgno", conn1);
                        sql1.Parameters.AddWithValue("@subj", subt);
                        if (subt == "창")
                        {
                            sql1 = new OleDbCommand("Select sdan, nae, sjun From 행 where subj in ('자', '동', '봉', '진', '안')" +
                                " order by sgno", conn1);
                        }
                        else if (subt == "통")
                        {
                            sql1 = new OleDbCommand("Select sdan, nae, sjun From 행 where subj in ('바', '슬', '즐')" +
                                " order by sgno", conn1);
                        }
                        rs1 = sql1.ExecuteReader();
                        while (rs1.Read() == true)
                        {
                            string ssub10 = rs1[2].ToString();
                            if (ssub10 != "")
                            {
                                string sdan0 = rs1[0].ToString();
                                // A unit is marked the first time a row with materials is found
                                // for it here, so only that first row is added for a unit that
                                // appears only in 행.
                                if (!dup_checker1.Contains(sdan0))
                                {
                                    dup_checker1.Add(sdan0);
                                    string cname2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(rs1[1].ToString());
                                    string tempA = subt + "レ" + sdan0 + "レ" + cname2 + "レ" + ssub10;
                                    if (!dup_checker.Contains(tempA))
                                    {
                                        dup_checker.Add(tempA);
                                        replace_tableB.Add(hakgiT + "も" + sdan0 + "も" + cname2 + "も" + ssub10 + "も");
                                    }
                                }
                            }
                        }
                        rs1.Close();
                    }
                }

                //2학기
                if (hakgi == "0" || hakgi == "2")
                {
                    // Works like the semester 1 block above, but reads sj2.mdb and uses the
                    // semester 2 duplicate lists.
                    string hakgiT = subtT;
                    if (hakgi == "0")
                        hakgiT = subtT + "\r\n(2학기)";

                    OleDbCommand sql1 = new OleDbCommand(
                        "Select sdan, ssub, sjun From [" + subt.Replace("]", "") + "] order by sno", conn2);
                    OleDbDataReader rs1 = sql1.ExecuteReader();
                    while (rs1.Read() == true)
                    {
                        string sdan0 = rs1[0].ToString();
                        string ssub10 = rs1[2].ToString();
                        if (ssub10 != "")
                        {
                            string cname2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(rs1[1].ToString());
                            string tempA = subt + "レ" + sdan0 + "レ" + cname2 + "レ" + ssub10;
                            // dup_checker2 is separate from dup_checker, so a row already output
                            // for semester 1 is still output here.
                            if (!dup_checker2.Contains(tempA))
                            {
                                dup_checker2.Add(tempA);
                                replace_tableB.Add(hakgiT + "も" + sdan0 + "も" + cname2 + "も" + ssub10 + "も");
                            }
                        }
                        if (subt.Length == 1)
                        {
                            if (!dup_checker3.Contains(sdan0))
                            {
                                dup_checker3.Add(sdan0);
                                OleDbCommand sql2 = new OleDbCommand("Select nae, sjun From 행 where subj = ?" +
                                    " and sdan = ?" +
                                    " order by sgno", conn2);
                                sql2.Parameters.AddWithValue("@subj", subt);
                                if (subt == "창")
                                {
                                    sql2 = new OleDbCommand("Select nae, sjun From 행 where subj in ('자', '동', '봉', '진', '안') " +
                                        "and sdan = ?" +
                                        " order by sgno", conn2);
                                }
                                else if (subt == "통")
                                {
                                    sql2 = new OleDbCommand("Select nae, sjun From 행 where subj in ('바', '슬', '즐') " +
                                        "and sdan = ?" +
                                        " order by sgno", conn2);
                                }
                                sql2.Parameters.AddWithValue("@sdan", sdan0);

                                OleDbDataReader rs2 = sql2.ExecuteReader();
                                while (rs2.Read() == true)
                                {
                                    string ssub11 = rs2[1].ToString();
                                    if (ssub11 != "")
                                    {
                                        string cname2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(rs2[0].ToString());
                                        string tempA = subt + "レ" + sdan0 + "レ" + cname2 + "レ" + ssub11;
                                        if (!dup_checker2.Contains(tempA))
                                        {
                                            dup_checker2.Add(tempA);
                                            replace_tableB.Add(hakgiT + "も" + sdan0 + "も" + cname2 + "も" + ssub11 + "も");
                                        }
                                    }
                                }
                                rs2.Close();
                            }
                        }
                    }
                    rs1.Close();

                    if (subt.Length == 1)
                    {
                        sql1 = new OleDbCommand("Select sdan, nae, sjun From 행 where subj = ?" +
                            " order by sgno", conn2);
                        sql1.Parameters.AddWithValue("@subj", subt);
                        if (subt == "창")
                        {
                            sql1 = new OleDbCommand("Select sdan, nae, sjun From 행 where subj in ('자', '동', '봉', '진', '안')" +
                                " order by sgno", conn2);
                        }
                        else if (subt == "통")
                        {
                            sql1 = new OleDbCommand("Select sdan, nae, sjun From 행 where subj in ('바', '슬', '즐')" +
                                " order by sgno", conn2);
                        }
                        rs1 = sql1.ExecuteReader();
                        while (rs1.Read() == true)
                        {
                            string ssub10 = rs1[2].ToString();
                            if (ssub10 != "")
                            {
                                string sdan0 = rs1[0].ToString();
                                if (!dup_checker3.Contains(sdan0))
                                {
                                    dup_checker3.Add(sdan0);
                                    string cname2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae(rs1[1].ToString());
                                    string tempA = subt + "レ" + sdan0 + "レ" + cname2 + "レ" + ssub10;
                                    if (!dup_checker2.Contains(tempA))
                                    {
                                        dup_checker2.Add(tempA);
                                        replace_tableB.Add(hakgiT + "も" + sdan0 + "も" + cname2 + "も" + ssub10 + "も");
                                    }
                                }
                            }
                        }
                        rs1.Close();
                    }
                }

            }

            conn1.Close();
            conn2.Close();

            // replace_tableA holds placeholder texts and replace_tableC1 holds their values at the
            // same index, turned into "placeholderヲvalue" pairs below.
            List<string> replace_tableA = new List<string>();
            List<string> replace_tableC1 = new List<string>();

            replace_tableA.Add("20○○학년도");
            replace_tableC1.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            // The semester placeholder is replaced with an empty string, so no semester is printed
            // in the header.
            replace_tableA.Add("○학기"); replace_tableC1.Add("");
            replace_tableA.Add("○학년 ○반");
            string ayear1 = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            // A grade of "0" in usd.ini gives the single-subject-teacher line, which uses the aban
            // value after "전담: "; any other grade gives "N학년 M반".
            if (ayear1 == "0")
            {
                replace_tableC1.Add("전담: " + inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
            }
            else
            {
                replace_tableC1.Add(ayear1 + "학년 " + inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
            }
            // part_name has a single entry whose value after 'ヲ' is empty.
            part_name.Add("▶○총ヲ");
            Cursor.Current = Cursors.Default;

            for (int i = 0; i < replace_tableA.Count; i++)
            {
                replace_tablehead1.Add(replace_tableA[i] + "ヲ" + replace_tableC1[i]);
            }

            // Each flat list is put in an outer list with one entry, so every table has one block.
            // replace_tableG, replace_tabletail1 and replace_tabletail0 are passed on empty.
            replace_tableF.Add(replace_tableB);
            replace_tableC.Add(replace_tablehead1);
            replace_tableD.Add(part_name);
            replace_tableE.Add(replace_tabletail1);
            replace_tableH.Add(replace_tabletail0);

            replace_size.Add(0);
            replace_size.Add(1);
            replace_bunho.Add(1);
            int table_style = 0;
            // The materials rows go as the first table argument, and the header pairs and part
            // name follow in the order this call lists them.
            hml_maker_sjjun(docname, replace_tableF, null, null, replace_tableG,
                replace_tableC, replace_tableD, savefilename, replace_size, false, false, true, "010",
                0, "11111111", 3, replace_bunho, "", replace_tableE, replace_tableH, null,
                true, null, 0, table_style, null, false, 1,
                "", "", "", "", "", "",
                null, null, null, 0, true);
        }
        /// <summary>
        /// Makes the label for a subject code: a one-character code is expanded with
        /// convert_tolongname, and any other code needs at least one '_'.
        /// </summary>
        private string fix_subjname_jd(string sub)
        {
            string cname = "";
            // A one-character code such as "창" is looked up for its long name.
            if (sub.Length == 1)
                cname = dravalio.schoolmaster.smhamsu.Class1.convert_tolongname(sub);
            else
            {
                // For a code with an underscore, the result is the code's first character, then
                // the first character after the first '_', then the code's second character,
                // joined with '-'. For example "34_7x" gives "3-7-4", and a code with no '_' gives
                // an empty string.
                string[] temp1a = sub.Split('_');
                if (temp1a.Length >= 2)
                    cname = sub[0] + "-" + temp1a[1][0] + "-" + sub[1];
            }
            return cname;
        }
    }
}
