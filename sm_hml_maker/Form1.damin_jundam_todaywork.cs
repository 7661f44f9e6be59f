/*
 * Builds HML output through hml_maker for three kinds of document: a progress-table preview read
 * from one or more Access files, a one-page daily learning sheet, and cumulative records (누가 기록)
 * read from bname.mdb. Each public entry point fills parallel lists and hands them, with a long
 * fixed argument list, to hml_maker. Row fields are joined with 'も', and placeholder/replacement
 * pairs are joined with 'ヲ'. The database helpers run readers on connections that the caller opens
 * and closes. The record path goes from get_nuga_nae (or get_nuga_nae_jd) through a string sort
 * and a per-mode reshape into row and replacement lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// Each path in dblist is opened in turn and every user table in it becomes one table of
        /// rows plus one subject heading. jj "1" or "2" picks the save name; any other value keeps
        /// "미리보기".
        /// </summary>
        public void hml_preview_damin_jundam(List<string> dblist, string jj)
        {
            string maketype = "pre_sj";
            string savefilename = "미리보기";
            if (jj == "1") { savefilename = "담임 진도표 미리보기"; }
            else if (jj == "2") { savefilename = "전담 진도표 미리보기"; }

            List<List<string>> dblist2 = new List<List<string>>(); //tablehead1 마지막 한 행 코드 내용물
            List<List<string>> dbnaelist3 = new List<List<string>>(); //tableline 내용물

            List<List<string>> replace_tablehead1 = new List<List<string>>(); //테이블 윗부분 명칭
            List<List<string>> nae_replace1 = new List<List<string>>(); //테이블 내용물 명칭

            List<List<string>> px = new List<List<string>>();
            List<List<string>> chadong = new List<List<string>>();

            List<int> tablenum22 = new List<int>();
            List<int> ddd = new List<int>(); //양쪽 테이블 헤더 명칭 표기할지

            Cursor.Current = Cursors.WaitCursor;
            // year_table.mdb stays open across the whole loop because every row read goes through
            // conv_sgno_mmdd on this connection; it is closed only after all files are read.
            System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();

            foreach (string ss in dblist)
            {
                List<List<string>> dbtablename = new List<List<string>>();
                List<List<string>> dbtablename2 = new List<List<string>>();

                System.Data.OleDb.OleDbConnection Conn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ss);
                Conn.Open();

                // The first out list holds row lists per table and the second holds heading pairs
                // per table. Note that the headings go into dbnaelist3, not replace_tablehead1.
                hml_preview_damin_jundam_db("", ss, Conn, Conny, out dbtablename, out dbtablename2);

                Conn.Close();

                // One 1 is added to ddd per table, so ddd keeps the same length and order as
                // dblist2.
                foreach (List<string> dbcc in dbtablename)
                { dblist2.Add(dbcc); ddd.Add(1); }

                foreach (List<string> dbcc in dbtablename2)
                { dbnaelist3.Add(dbcc); }
            }

            Conny.Close();
            Cursor.Current = Cursors.Default;

            List<string> abant = new List<string>(); // 우리반선생님
            int whosbline = 0;

            // dblist2 goes in the second slot and dbnaelist3 in the sixth. nae_replace1,
            // replace_tablehead1, px, chadong and abant are all passed empty.
            hml_maker(maketype, dblist2, null, null, nae_replace1, dbnaelist3, px, savefilename, tablenum22, false, false, true, "010", 0,
                "11111111", 2, ddd, "", replace_tablehead1, chadong, null, true, null, 0, whosbline, null, false, 1, "", "", "", "",
                "", "", null, null, null, 0, false, abant);
        }


        /// <summary>
        /// Lists the user tables of one file, skipping names that contain TMPCLP. For each table it
        /// reads the rows in sno order and builds a matching heading, so both out lists grow in
        /// step and index i refers to the same table in each.
        /// </summary>
        private void hml_preview_damin_jundam_db(string savefilename, string dbb, System.Data.OleDb.OleDbConnection Conn, System.Data.OleDb.OleDbConnection Conny, out List<List<string>> dbnaee, out List<List<string>> replace_tablehead1)
        {
            dbnaee = new List<List<string>>();
            replace_tablehead1 = new List<List<string>>();

            List<string> sn2list = new List<string>();

            // The "TABLE" restriction leaves out system tables and views; column 2 of the schema
            // rows is the table name.
            System.Data.DataTable schema = Conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < schema.Rows.Count; i++)
            {
                string sn2 = schema.Rows[i].ItemArray[2].ToString();
                if (sn2 != "" && sn2.Contains("TMPCLP") == false) { sn2list.Add(sn2); }
            }

            // The whole path string is checked, so a 2 anywhere in it, folder names included,
            // selects "-2학기"; otherwise "-1학기" is used.
            string hhhname = "-1학기";
            if (dbb.Contains("2")) { hhhname = "-2학기"; }

            foreach (string ssn in sn2list)
            {
                string sj = fix_sj_subjname(ssn);
                sj += hhhname;

                List<string> dbnae2 = new List<string>();
                // The eleven columns are read by position and joined with 'も'. Only the first one,
                // sgno, is rewritten, into the date label from year_table; an empty sgno gives an
                // empty first field.
                System.Data.OleDb.OleDbCommand Mysj = new System.Data.OleDb.OleDbCommand("Select sgno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3 From " + ssn + " order by sno", Conn);
                System.Data.OleDb.OleDbDataReader MyDRsj = Mysj.ExecuteReader();
                while (MyDRsj.Read())
                {
                    dbnae2.Add(conv_sgno_mmdd(MyDRsj[0].ToString(), Conny) + "も" + MyDRsj[1].ToString() + "も" + MyDRsj[2].ToString() + "も" + MyDRsj[3].ToString()
                        + "も" + MyDRsj[4].ToString() + "も" + MyDRsj[5].ToString() + "も" + MyDRsj[6].ToString() + "も" + MyDRsj[7].ToString()
                        + "も" + MyDRsj[8].ToString() + "も" + MyDRsj[9].ToString() + "も" + MyDRsj[10].ToString());
                }
                MyDRsj.Close();
                dbnaee.Add(dbnae2);

                List<string> replace_tablehead2 = new List<string>(); /// 테이블 윗부분 명칭
                // The heading pair replaces the placeholder "◈교과명" with the subject label plus the
                // semester suffix.
                replace_tablehead2.Add("◈교과명ヲ" + sj);
                replace_tablehead1.Add(replace_tablehead2);
            }
        }

        /// <summary>
        /// A one-character name is expanded with convert_tolongname. A name with exactly one '_' is
        /// read as grade character, subject character, then class: "3x_2" gives the long name of
        /// "x" followed by "(3학년 2반)". Any other shape, or a first part shorter than two characters
        /// (the index throws and is caught), returns the name unchanged.
        /// </summary>
        string fix_sj_subjname(string a)
        {
            if (a.Length == 1) { return dravalio.schoolmaster.smhamsu.Class1.convert_tolongname(a); }
            try
            {
                string[] av = a.Split('_');
                if (av.Length == 2)
                {
                    return dravalio.schoolmaster.smhamsu.Class1.convert_tolongname(av[0][1].ToString())
                        + "(" + av[0][0].ToString() + "학년 " + av[1] + "반)";
                }
                else { return a; }
            }
            catch { return a; }
        }

        /// <summary>
        /// Looks up sgno in year_table through the positional ? parameter and uses only the first
        /// matching row, giving "adate(aday)-" plus fix_chasi_p1 of achasi. An empty sgno, or no
        /// match, gives "".
        /// </summary>
        string conv_sgno_mmdd(string sgno, System.Data.OleDb.OleDbConnection Conny)
        {
            if (sgno == "") { return ""; }
            string rtn = "";
            System.Data.OleDb.OleDbCommand Myny = new System.Data.OleDb.OleDbCommand("Select adate, aday, achasi From year_table Where anow = ?", Conny);
            Myny.Parameters.AddWithValue("@anow", sgno);
            System.Data.OleDb.OleDbDataReader MyDRny = Myny.ExecuteReader();
            while (MyDRny.Read())
            {
                rtn = MyDRny[0].ToString() + "(" + MyDRny[1].ToString() + ")-" + fix_chasi_p1(MyDRny[2].ToString());
                break;
            }
            MyDRny.Close();
            return rtn;
        }

    /// <summary>
    /// Builds a single table: the day's lesson rows, one set of header replacements and one
    /// performance-text block. Each todaynae entry is split on 'レ' and must have at least ten
    /// fields, because field 9 is read.
    /// </summary>
    public void hml_todaywork(List<string> todaynae, List<string> suh_nae, string arimnae, string mdnae, string md, string hakgi,
        string jj, string savefilename)
    {
        string maketype = "todaywork";
        if (savefilename == "") { savefilename = "오늘의 학습내용"; }

        List<List<string>> dblist2 = new List<List<string>>(); //tablehead1 마지막 한 행 코드 내용물
        List<List<string>> dbnaelist5 = new List<List<string>>(); //table1head1 내용물

        List<List<string>> replace_tablehead1 = new List<List<string>>(); //테이블 윗부분 명칭
        List<List<string>> nae_replace1 = new List<List<string>>(); //테이블 내용물 명칭

        List<List<string>> px = new List<List<string>>();
        List<List<string>> chadong = new List<List<string>>();

        List<int> ss6 = new List<int>();
        List<int> ss8 = new List<int>(); //페이지 넘버링 시작번호

        Cursor.Current = Cursors.WaitCursor;

        List<string> repl_text = new List<string>();
        List<string> repl_code = new List<string>();
        repl_text.Add("20○○학년도");
        // The year comes from inis.ini and the semester from hakgi. Each placeholder is paired by
        // index with its replacement in repl_code.
        repl_code.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
        repl_text.Add("○학기");
        repl_code.Add(hakgi + "학기");

        string strtitleGrade = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
        // A stored grade of "0" marks a subject teacher, so the class slot shows "전담: " plus aban
        // instead of grade and class.
        if (strtitleGrade == "0")
        {
            repl_text.Add("○학년 ○반");
            repl_code.Add("전담: " + inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
        }
        else
        {
            repl_text.Add("○학년 ○반");
            repl_code.Add(strtitleGrade + "학년 " + inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
        }

        // mdy holds month, day and weekday character; see get_mdy for the parts left empty on bad
        // input.
        string[] mdy = get_mdy(md, mdnae);
        repl_text.Add("○월");
        repl_code.Add(mdy[0] + "월");
        repl_text.Add("○일");
        repl_code.Add(mdy[1] + "일");
        repl_text.Add("○요일");
        repl_code.Add(mdy[2]);


        List<string> todayaname2 = new List<string>();
        for (int iv4 = 0; iv4 < todaynae.Count; iv4++)
        {
            string anae2 = "";
            string[] ara = todaynae[iv4].Split('レ');
            // Fields 0 to 6 are kept. Field 1 is expanded with convert_tolongname unless field 9
            // is "6". The trailing 'も' is cut off by the Substring.
            for (int iv = 0; iv < 7; iv++)
            {
                string su = ara[iv];
                if (iv == 1 && ara[9] != "6") { su = dravalio.schoolmaster.smhamsu.Class1.convert_tolongname(ara[1]); }
                anae2 = anae2 + su + "も";
            }
            todayaname2.Add(anae2.Substring(0, anae2.Length - 1));
        }

        List<string> aa55 = new List<string>();
        // Performance text is filled only when suh_nae has entries and jj contains "2". Otherwise
        // the placeholder "レ수행ヲ" gets an empty replacement.
        if (suh_nae == null || suh_nae.Count == 0 || jj.Contains("2") == false) { aa55.Add("レ수행ヲ"); }
        else
        {
            string aa = "";
            for (int i5 = 0; i5 < suh_nae.Count; i5++)
            {
                string[] aar = suh_nae[i5].Split('レ');
                // Only entries with more than four fields are used. Each one becomes "◈ 《f0》 f1 ☞
                // f2 (f3)" on its own line. The final CRLF is removed by trimming '\n' and then
                // '\r'. If no entry qualifies, the replacement is empty.
                if (aar.Length > 4)
                {
                    string bb = "◈ 《" + aar[0] + "》 " + aar[1] + " ☞ " + aar[2] + " (" + aar[3] + ")";
                    aa = aa + bb + "\r\n";
                }
            }
            aa = aa.TrimEnd('\n').TrimEnd('\r');
            aa55.Add("レ수행ヲ" + aa);
        }

        Cursor.Current = Cursors.Default;


        List<string> replace_tablehead2 = new List<string>();
        // The placeholder and replacement lists are zipped by index, so both must stay the same
        // length.
        for (int i6 = 0; i6 < repl_text.Count; i6++) { replace_tablehead2.Add(repl_text[i6] + "ヲ" + repl_code[i6]); }

        // One entry in each outer list means hml_maker gets exactly one table.
        dblist2.Add(todayaname2);
        nae_replace1.Add(replace_tablehead2);
        px.Add(aa55);

        ss8.Add(2);

        List<string> docs2 = new List<string>(); //유인물번호: 있으면
        docs2.Add("3_7_2"); docs2.Add("5_3_2"); docs2.Add("6_7_2");
        int lastpagenum = 0;

        // Unlike the preview call, the empty dbnaelist5 sits in the fifth slot and the replacement
        // pairs in the sixth; docs2 is passed as the last argument.
        hml_maker(maketype, dblist2, null, null, dbnaelist5, nae_replace1, px, savefilename, ss6, true, false, true, "010", 0,
            "11111111", 3, ss8, "", replace_tablehead1, chadong, null, true, null, 0, lastpagenum, null, false,
            1, "", "", "", "", "", "8_2", null, null, null, 2000, true, docs2);
    }

    /// <summary>
    /// md "3.12" gives month "3" and day "12". The weekday is the first character after the first
    /// '(' in mdnae. Any failure is swallowed and leaves the later parts empty: md "3" gives {"3",
    /// "", ""}.
    /// </summary>
    string[] get_mdy(string md, string mdnae)
    {
        string m = "", d = "", ylll = "";
        try
        {
            string[] mds = md.Split('.');
            m = mds[0];
            d = mds[1];
            ylll = mdnae.Split('(')[1][0].ToString();
        }
        catch { }
        return new string[] { m, d, ylll };
    }

    /// <summary>
    /// Builds one table per student in v3 by calling the inner builder with a one-item student
    /// list. With v1 "1", each table therefore gets the single-student layout. Every table gets a
    /// page-numbering start of 0.
    /// </summary>
    public void hml_todaywork_nuga_student(string v1, List<string> v2, List<string> v3, List<string> v4, string hhkgi, string savefilename)
    {
        string maketype = "todaywork_nuga2";

        List<List<string>> dblist2 = new List<List<string>>(); //tablehead1 마지막 한 행 코드 내용물
        List<List<string>> dbnaelist5 = new List<List<string>>(); //table1head1 내용물

        List<List<string>> replace_tablehead1 = new List<List<string>>(); //테이블 윗부분 명칭
        List<List<string>> nae_replace1 = new List<List<string>>(); //테이블 내용물 명칭

        List<List<string>> px = new List<List<string>>();
        List<List<string>> chadong = new List<List<string>>();

        List<int> ss8 = new List<int>(); //페이지 넘버링 시작번호

        // bname.mdb is opened once and shared by every inner call; it is closed after the loop.
        System.Data.OleDb.OleDbConnection Connbname = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
        Connbname.Open();

        int bx_cnt = 0;

        for (int i = 0; i < v3.Count; i++)
        {
            List<string> aa55, replace_tablehead2, nae_replace2;
            // A one-item list can never match the two-item "@" marker, so this path never takes
            // the subject-teacher branch of get_nuga_nae.
            bx_cnt = hml_todaywork_nuga(v1, v2, new List<string>() { v3[i] }, v4, hhkgi, "", Connbname, out aa55, out replace_tablehead2, out nae_replace2);
            dblist2.Add(aa55);
            nae_replace1.Add(replace_tablehead2);
            dbnaelist5.Add(nae_replace2);

            ss8.Add(0);
        }
        Connbname.Close();

        List<int> bx = new List<int>();
        // bx is 0..bx_cnt-1 from the last student's result: 2 gives [0, 1]. An empty v3 leaves
        // bx_cnt at 0 and bx empty.
        for (int i = 0; i < bx_cnt; i++) { bx.Add(i); }
        List<string> cccc = new List<string>();

        int whopage = 0;
        hml_maker(maketype, dblist2, null, null, dbnaelist5, nae_replace1, px, savefilename, bx, false, false, true, "010", 0, "11111111", 3, ss8, "", replace_tablehead1, chadong, null, true, null, 0, whopage, null, false, 1, "", "", "", "", "", "7_2", null, null, null, 2000, true, cccc);
    }


    /// <summary>
    /// Puts all selected records into one table. maketype switches to "todaywork_nuga2" exactly
    /// when the list matching mode v1 has one item. These are the same cases in which the inner
    /// builder uses its single-item layout and returns 1.
    /// </summary>
    public void hml_todaywork_nuga(string v1, List<string> v2, List<string> v3, List<string> v4, string hhkgi, string savefilename)
    {
        string maketype = "todaywork_nuga";

        if (savefilename == "") { savefilename = "학생별 누가기록"; }

        if (v1 == "1") //학생별
        { if (v3.Count == 1) { maketype = "todaywork_nuga2"; } }
        else if (v1 == "2") //과목별
        { if (v2.Count == 1) { maketype = "todaywork_nuga2"; } }
        else if (v1 == "3") //성취단계
        { if (v4.Count == 1) { maketype = "todaywork_nuga2"; } }

        List<List<string>> dblist2 = new List<List<string>>(); //tablehead1 마지막 한 행 코드 내용물
        List<List<string>> dbnaelist5 = new List<List<string>>(); //table1head1 내용물

        List<List<string>> replace_tablehead1 = new List<List<string>>(); //테이블 윗부분 명칭
        List<List<string>> nae_replace1 = new List<List<string>>(); //테이블 내용물 명칭

        List<List<string>> px = new List<List<string>>();
        List<List<string>> chadong = new List<List<string>>();

        List<int> ss8 = new List<int>(); //페이지 넘버링 시작번호

        System.Data.OleDb.OleDbConnection Connbname = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
        Connbname.Open();
        int bx_cnt = 0;

        List<string> aa55, replace_tablehead2, nae_replace2;
        // Default save name is applied above; the inner builder receives "" and ignores it.
        bx_cnt = hml_todaywork_nuga(v1, v2, v3, v4, hhkgi, "", Connbname, out aa55, out replace_tablehead2, out nae_replace2);
        dblist2.Add(aa55);
        nae_replace1.Add(replace_tablehead2);
        dbnaelist5.Add(nae_replace2);

        ss8.Add(0);

        Connbname.Close();

        List<int> bx = new List<int>();
        for (int i = 0; i < bx_cnt; i++) { bx.Add(i); }
        List<string> cccc = new List<string>();

        int aat = 0;
        hml_maker(maketype, dblist2, null, null, dbnaelist5, nae_replace1, px, savefilename, bx, false, false,
            true, "010", 0, "11111111", 3, ss8, "", replace_tablehead1, chadong,
            null, true, null, 0, aat, null, false, 1, "", "", "", "",
            "", "7_2", null, null, null, 2000, true, cccc);
    }

    /// <summary>
    /// Reads the records, orders them by the grouping of mode v1 (1 by student, 2 by subject, 3 by
    /// achievement level) and outputs 'も' rows, header pairs and group-key pairs. It returns num2p:
    /// 1 for a single-item selection, 2 for several, and 0 when no record was read or v1 is not 1
    /// to 3.
    /// </summary>
    int hml_todaywork_nuga(string v1, List<string> v2, List<string> v3, List<string> v4, string hhkgi, string savefilename,
        System.Data.OleDb.OleDbConnection Connbname, out List<string> dbnae, out List<string> replace_tablehead1, out List<string> nae_replace1)
    {
        Cursor.Current = Cursors.WaitCursor;

        dbnae = new List<string>(); //table2head3 내용물 1
        replace_tablehead1 = new List<string>(); //테이블 윗부분 명칭
        nae_replace1 = new List<string>(); //테이블 내용물 명칭

        // Column-title swap pairs for modes 2 and 3 are added first, ahead of the year, semester
        // and class pairs appended later.
        if (v1 == "2") //과목별
        {
            if (v2.Count == 1) { replace_tablehead1.Add("과목ヲ이름"); replace_tablehead1.Add("날짜ヲ과목"); }
            else { replace_tablehead1.Add("이름ヲ날자"); replace_tablehead1.Add("과목ヲ이름"); replace_tablehead1.Add("날짜ヲ과목"); replace_tablehead1.Add("날자ヲ날짜"); }
        }
        else if (v1 == "3") //성취단계
        {
            if (v4.Count == 1) { replace_tablehead1.Add("과목ヲ이름"); }
            else { replace_tablehead1.Add("이름ヲ과몪"); replace_tablehead1.Add("과목ヲ이름"); replace_tablehead1.Add("과몪ヲ과목"); }
        }

        int num2p = 0;
        string pagetitle = "누가 기록";

        //학년도
        string hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
        // hakyundo2 is the following year, used for January and February dates. If the ini value
        // does not parse, it stays "".
        string hakyundo2 = "";
        try
        {
            int ihakyundo = int.Parse(hakyundo) + 1;
            hakyundo2 = ihakyundo.ToString();
        }
        catch { }

        // Each record is "jj레md레summ레text레student entry레conv_2num(student number)", fields 0 to 5.
        List<string> aa0 = get_nuga_nae(v1, v2, v3, v4, Connbname);

        List<string> aa9 = new List<string>();
        foreach (string aa in aa0)
        {
            string[] aar = aa.Split('レ');
            string myd = aar[1];
            // A date without '(' gets its weekday added, e.g. "3.12" becomes "3.12(" + weekday +
            // ")".
            if (aar[1].Contains("(") == false) { myd = aar[1] + "(" + get_yuil(aar[1], hakyundo, hakyundo2) + ")"; }

            // The fields are reordered so that the first field is the sort key for the mode. For
            // example, in mode 1 with several students, rows sort by student number, then by jj
            // and summ. In mode 2 with one subject, each row overwrites pagetitle, so the last
            // record's date ends up in the title.
            if (v1 == "1") //학생별
            {
                if (v3.Count == 1)
                {
                    pagetitle = "누가 기록 (" + v3[0] + ")";
                    num2p = 1;
                    aa9.Add(aar[0] + "も" + aar[2] + "も" + myd + "も" + aar[3]);
                }
                else //두명이상일 때
                {
                    num2p = 2;
                    aa9.Add(aar[5] + "も" + aar[4] + "も" + aar[0] + "も" + aar[2] + "も" + myd + "も" + aar[3]);
                }
            }
            else if (v1 == "2") //과목별
            {
                if (v2.Count == 1)
                {
                    pagetitle = "누가 기록 " + myd;
                    num2p = 1;
                    aa9.Add(aar[5] + "も" + aar[4] + "も" + aar[0] + "も" + aar[3]);
                }
                else
                {
                    num2p = 2;
                    aa9.Add(aar[2] + "も" + myd + "も" + aar[5] + "も" + aar[4] + "も" + aar[0] + "も" + aar[3]);
                }
            }
            else if (v1 == "3") //성취단계
            {
                if (v4.Count == 1)
                {
                    pagetitle = "누가 기록 (" + v4[0] + ")";
                    num2p = 1;
                    aa9.Add(aar[5] + "も" + aar[4] + "も" + aar[2] + "も" + myd + "も" + aar[3]);
                }
                else
                {
                    num2p = 2;
                    aa9.Add(aar[0] + "も" + aar[5] + "も" + aar[4] + "も" + aar[2] + "も" + myd + "も" + aar[3]);
                }
            }
        }
        // The sort compares whole strings, so the key order set above decides the row order.
        aa9.Sort();

        List<string> uuuu = new List<string>();

        for (int ii2 = 0; ii2 < aa9.Count; ii2++)
        {
            // Multi-item modes prefix the group key plus 'ロ' to the second output field and
            // collect each distinct key once in uuuu. Mode 1 rows become
            // "entry레entryロjj레date레text", and the summ column is dropped. Single-item modes output
            // three fields.
            string[] kk2 = aa9[ii2].Split('も');

            if (v1 == "1") //학생별
            {
                if (v3.Count == 1) //개인별 누가기록
                {
                    dbnae.Add(kk2[0] + "も" + kk2[2] + "も" + kk2[3]);
                }
                else //두명이상일 때
                {
                    string kk3 = kk2[1] + "ロ"; if (uuuu.Contains(kk3) == false) { uuuu.Add(kk3); }

                    dbnae.Add(kk2[1] + "も" + kk3 + kk2[2] + "も" + kk2[4] + "も" + kk2[5]);
                }
            }
            else if (v1 == "2") //과목별
            {
                if (v2.Count == 1)
                {
                    dbnae.Add(kk2[1] + "も" + kk2[2] + "も" + kk2[3]);
                }
                else
                {
                    string kk3 = kk2[1] + "ロ"; if (uuuu.Contains(kk3) == false) { uuuu.Add(kk3); }

                    dbnae.Add(kk2[1] + "も" + kk3 + kk2[3] + "も" + kk2[4] + "も" + kk2[5]);
                }
            }
            else if (v1 == "3") //성취단계
            {
                if (v4.Count == 1)
                {
                    dbnae.Add(kk2[1] + "も" + kk2[3] + "も" + kk2[4]);
                }
                else
                {
                    string kk3 = kk2[0] + "ロ"; if (uuuu.Contains(kk3) == false) { uuuu.Add(kk3); }
                    dbnae.Add(kk2[0] + "も" + kk3 + kk2[2] + "も" + kk2[4] + "も" + kk2[5]);
                }
            }
        }
        List<string> abcd = new List<string>();
        List<string> eferg = new List<string>();
        abcd.Add("○○누가기록"); eferg.Add(pagetitle);
        abcd.Add("20○○학년도"); eferg.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
        abcd.Add("○학기"); eferg.Add(hhkgi);
        // A two-item v3 whose first item is "@" marks subject-teacher mode, the same test
        // get_nuga_nae uses; the grade slot then shows "전담".
        if (v3.Count == 2 && v3[0] == "@")
        {
            abcd.Add("○학년"); eferg.Add("전담");
            abcd.Add("○반"); eferg.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban"));
        }
        else
        {
            abcd.Add("○학년"); eferg.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "ayear") + "학년");
            abcd.Add("○반"); eferg.Add(inicls.IniControl.getIni(".\\usd.ini", "login", "aban") + "반");
        }

        // Each distinct group key, with its 'ロ', is paired with an empty replacement.
        foreach (string aaa in uuuu) { nae_replace1.Add(aaa + "ヲ"); }

        for (int gg4 = 0; gg4 < abcd.Count; gg4++)
        { replace_tablehead1.Add(abcd[gg4] + "ヲ" + eferg[gg4]); }

        Cursor.Current = Cursors.Default;

        return num2p;
    }

    /// <summary>
    /// Builds an IN list with one ? per entry of v4, bound in order. For each student entry
    /// "number.name" it reads the column "s" plus the number. Entries without '.' are skipped. Rows
    /// are kept only when md is in v2 and the student's cell is not empty.
    /// </summary>
    List<string> get_nuga_nae(string v1, List<string> v2, List<string> v3, List<string> v4, System.Data.OleDb.OleDbConnection Connbname)
    {
        if (v3.Count == 2 && v3[0] == "@")
        {
            // Subject-teacher mode takes its students from per-class tables instead of v3.
            return get_nuga_nae_jd(v1, v2, v4, Connbname);
        }

        List<string> ak = new List<string>(100);

        string sss = " where jj in (";
        string sae = "";
        foreach (string ss44 in v4) { sae += "?, "; }
        sss += sae.TrimEnd().TrimEnd(',') + ")";

        foreach (string r in v3)
        {
            string[] rr = r.Split('.');

            if (rr.Length > 1)
            {
                System.Data.OleDb.OleDbCommand Mynuga = new System.Data.OleDb.OleDbCommand("Select jj, md, summ, s" + rr[0] + " From nuga" + sss, Connbname);
                foreach (string ss44 in v4) { Mynuga.Parameters.AddWithValue("@jj", ss44); }
                System.Data.OleDb.OleDbDataReader MyDRnuga = Mynuga.ExecuteReader();
                while (MyDRnuga.Read())
                {
                    string md = MyDRnuga[1].ToString();

                    if (v2.Contains(md))
                    {
                        string nae = MyDRnuga[3].ToString();
                        if (nae != "") { ak.Add(MyDRnuga[0].ToString() + "レ" + md + "レ" + MyDRnuga[2].ToString() + "レ" + nae + "レ" + r + "レ" + conv_2num(rr[0])); }
                    }
                }
                MyDRnuga.Close();
            }
        }

        return ak;
    }


    /// <summary>
    /// For each jj value it loads that class's roster and runs one query per student, filtered to
    /// that single jj. The kept rows have the same six-field layout as in get_nuga_nae.
    /// </summary>
    List<string> get_nuga_nae_jd(string v1, List<string> v2, List<string> v4, System.Data.OleDb.OleDbConnection Connbname)
    {
        List<string> ak = new List<string>(100);

        foreach (string jj in v4)
        {
            List<string> studentlist = get_jd_studentlist(jj, Connbname);

            foreach (string s2 in studentlist)
            {
                string[] rr = s2.Split('.');
                if (rr.Length > 1)
                {
                    System.Data.OleDb.OleDbCommand Mynuga = new System.Data.OleDb.OleDbCommand("Select jj, md, summ, s" + rr[0] + " From nuga where jj = ?", Connbname);
                    Mynuga.Parameters.AddWithValue("@jj", jj);
                    System.Data.OleDb.OleDbDataReader MyDRnuga = Mynuga.ExecuteReader();
                    while (MyDRnuga.Read())
                    {
                        string md = MyDRnuga[1].ToString();

                        if (v2.Contains(md))
                        {
                            string nae = MyDRnuga[3].ToString();
                            if (nae != "") { ak.Add(MyDRnuga[0].ToString() + "レ" + md + "レ" + MyDRnuga[2].ToString() + "レ" + nae + "レ" + s2 + "レ" + conv_2num(rr[0])); }
                        }
                    }
                    MyDRnuga.Close();
                }
            }
        }
        return ak;
    }



    /// <summary>
    /// jj is split on '-' and its first two parts are joined into a table name, so "3-2-x" reads
    /// table "32". Fewer than two parts returns an empty list. Rows with an empty bname are
    /// skipped. Entries are "bno.bname", the shape get_nuga_nae_jd splits on '.'.
    /// </summary>
    List<string> get_jd_studentlist(string jj, System.Data.OleDb.OleDbConnection Connbname)
    {
        List<string> dbnae = new List<string>(40);
        string sgno = "";
        string[] ddo = jj.Split('-');
        if (ddo.Length >= 2)
        {
            sgno = ddo[0] + ddo[1];
        }

        if (sgno != "")
        {
            System.Data.OleDb.OleDbCommand Mybn = new System.Data.OleDb.OleDbCommand("Select bname, bno From " + sgno + " order by bno", Connbname);
            System.Data.OleDb.OleDbDataReader MyDRbn = Mybn.ExecuteReader();
            while (MyDRbn.Read())
            {
                if (MyDRbn[0].ToString() != "")
                {
                    dbnae.Add(MyDRbn[1].ToString() + "." + MyDRbn[0].ToString());
                }
            }
            MyDRbn.Close();
        }
        return dbnae;
    }

    /// <summary>
    /// Only "month.day" input is handled; other shapes return "". Months "1" and "2" use hakyundo2,
    /// the next year, and every other month uses hakyundo. A date that does not parse, including an
    /// empty year, throws from DateTime.Parse.
    /// </summary>
    string get_yuil(string md, string hakyundo, string hakyundo2)
    {
        string yuil = "";

        string[] md2 = md.Split('.');
        if (md2.Length == 2) //3.12
        {
            string h4 = hakyundo + "-" + md2[0] + "-" + md2[1];
            if (md2[0] == "1" || md2[0] == "2")
            {
                h4 = hakyundo2 + "-" + md2[0] + "-" + md2[1];
            }
            DateTime date = DateTime.Parse(h4);
            yuil = GetDayOfWeek(date);
        }
        return yuil;
    }

    /// <summary>
    /// Maps each DayOfWeek value to its one-syllable Korean name, e.g. Monday gives "월".
    /// </summary>
    string GetDayOfWeek(DateTime dateTime)
    {
        DayOfWeek dayOfWeek = dateTime.DayOfWeek;
        string rtn = string.Empty;
        switch (dayOfWeek)
        {
            case DayOfWeek.Monday: rtn = "월"; break;
            case DayOfWeek.Tuesday: rtn = "화"; break;
            case DayOfWeek.Wednesday: rtn = "수"; break;
            case DayOfWeek.Thursday: rtn = "목"; break;
            case DayOfWeek.Friday: rtn = "금"; break;
            case DayOfWeek.Saturday: rtn = "토"; break;
            case DayOfWeek.Sunday: rtn = "일"; break;
        }
        return rtn;
    }
}
}
