/*
 * Exports a per-subject lesson progress table from the semester database sj{hakgi}.mdb into an
 * Excel template through OleDb, and imports such a workbook back. For each subject code, export
 * rebuilds a scratch table 엑셀 in that database: it copies the subject table, numbers rows that
 * have no sgno, appends that subject's rows from table 행, and may renumber lesson counts with
 * set_scs_sct_excel. It then reads 엑셀 ordered by sgno and inserts rows into a sheet of the
 * template copy in .\excel. Import clears each subject table, refills it from the workbook's first
 * table and renumbers sno from 1. The fields hakja_subjname_a and hakja_subjname_b are filled
 * during export and read by convert_to_fullname for the codes "A" and "B".
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using System.IO;

using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.g_siilsu_get;
using System.Diagnostics;

namespace dravalio.schoolmaster.exc_jindo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// When true, save_jindo_excel takes scs/sct for 바/슬/즐 from table 통 and does not split
        /// sp1..sp3 on 'レ'. save_jindo_excel_12 does not read this flag and always splits.
        /// </summary>
        bool tonghap_chansi = true;

        /// <summary>
        /// Display names of the two school-chosen subjects for the current year; an empty string
        /// means that subject does not exist. The export methods use them to decide whether to add
        /// the codes "A"/"B", and convert_to_fullname maps those codes to them.
        /// </summary>
        string hakja_subjname_a = "";
        string hakja_subjname_b = "";

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skips InitializeComponent, so the export and import methods can be used without building
        /// the form's controls, as this code does with g_siilsu_get.Form1(1).
        /// </summary>
        public Form1(int anyok)
        {
            ;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<string> subj = new List<string>();
            subj.Add("사");
            subj.Add("과");
            subj.Add("도");
            subj.Add("음");
            subj.Add("창");
        }

        /// <summary>
        /// Probes the 12.0 provider by opening and closing a connection to hdb22\excel.xlsx. Any
        /// exception, such as an unregistered provider or a missing file, gives false.
        /// save_jindo_excel calls it before it opens its output workbook.
        /// </summary>
        public bool ace12ok()
        {
            try
            {
                string Conn_Net = "Provider=Microsoft.ACE.OLEDB.12.0;" +
                 @"Data Source=hdb22\excel.xlsx";
                string Conn_Net_Extend;
                Conn_Net_Extend = ";Extended Properties=\"Excel 12.0 Xml;HDR=yes\"";
                OleDbConnection Conn = new OleDbConnection(Conn_Net + Conn_Net_Extend);
                Conn.Open();
                Conn.Close();
            }
            catch
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a single-quoted SQL literal, e.g. it's
        /// becomes it''s; null becomes an empty string.
        /// </summary>
        static string sql_str(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        //----------------------------------------------------------
        // 진도표출력 엑셀내장형 추가
        //---------------------------------------------------------
        public void save_jindo_excel_12(List<string> subj, int hakgi, bool yungyuk, string ayear)
        {
            // Exports to the older .xls template and writes named columns into sheet 학습내용자료$. An
            // ayear of "0" skips the lookup of the school-chosen subject names, so "A"/"B" are not
            // added and the fields keep their earlier values.
            if (ayear != "0")
            {
                string[] result_hak_subj = new g_siilsu_get.Form1(1).get_hakja_subjname(ayear);
                hakja_subjname_a = result_hak_subj[0];
                hakja_subjname_b = result_hak_subj[1];

                // The codes are added to the caller's own list, so the caller sees them after the
                // call. The Contains checks prevent duplicates when the same list is passed again.
                if (hakja_subjname_a != "") { if (!subj.Contains("A")) { subj.Add("A"); } }
                if (hakja_subjname_b != "") { if (!subj.Contains("B")) { subj.Add("B"); } }
            }

            // 교사용지도서 부가정보 출력여부..
            string isbigoj = "0";
            // Only "1" and "2" are kept, and any other ini value counts as "0". In this method
            // only "2" changes the output, by appending sp_t to the learning content.
            string tmps_ = inicls.IniControl.getIni(@".\printhml.ini", "set", "sjbigoj");

            if (tmps_ == "1") { isbigoj = "1"; }
            else if (tmps_ == "2") { isbigoj = "2"; }

            string excel_folder = @".\excel";
            string exdbname = @".\excel\sampexl.xls";

            // Extracts the template into .\excel so that the workbook at exdbname exists before
            // the connection opens.
            new kju_zip().unzip_files(@".\prt_db\exc\sampexl", excel_folder);

            string Conn_Net = "Provider=Microsoft.ACE.OLEDB.12.0;" + @"Data Source=";

            // HDR=yes makes the first sheet row the column names, which the insert below refers to
            // by name.
            string Conn_Net_Extend = ";Extended Properties=\"Excel 8.0;HDR=yes\"";  // 내부형 엑셀처리
            OleDbConnection sampexl = new OleDbConnection(Conn_Net + exdbname + Conn_Net_Extend);
            sampexl.Open();

            // The database file depends on the semester, e.g. hakgi 2 opens sj2.mdb relative to
            // the working directory.
            OleDbConnection olddb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi.ToString() + ".mdb");
            olddb.Open();

            string tq = "";
            foreach (string nm in subj)
            {
                // 최초 기존의 "엑셀"을 지워주어야 한다.
                try
                {
                    // The drop throws when 엑셀 does not exist yet; the catch lets the first subject
                    // continue. Each subject then starts from an empty scratch table.
                    tq = "drop table 엑셀";
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();
                }
                catch
                {
                    ; // 최초 만들때는 반드시 지나간다.
                }

                // nm is used as a table name, e.g. "국" copies table 국. For yungyuk and an activity
                // code, rows come from table 창, filtered by sgs equal to that activity's full
                // name.
                tq = "select * into 엑셀 from " + nm + " order by sno";

                if (yungyuk)
                {
                    if (nm == "자" || nm == "동" || nm == "봉" || nm == "진")
                    {
                        tq = "select * into 엑셀 from 창 where sgs = '" + sql_str(smhamsu.Class1.convert_to_fullname(nm, ayear)) + "' order by sno";
                    }
                }


                new OleDbCommand(tq, olddb).ExecuteNonQuery();

                // Turning sgno into int makes the later "order by sgno" numeric, so 2 sorts before
                // 10 rather than after it.
                tq = "alter table 엑셀 alter column sgno int";
                new OleDbCommand(tq, olddb).ExecuteNonQuery();

                // Rows without sgno get 10000, 10001, … in sno order. They then sort after any
                // sgno below 10000 and keep their original relative order.
                tq = "Select sno From 엑셀 where sgno is null order by sno";
                OleDbCommand comm0 = new OleDbCommand(tq, olddb);
                OleDbDataReader read0 = comm0.ExecuteReader();

                int added0 = 10000;
                while (read0.Read())
                {
                    tq = "update 엑셀 set sgno = '" + added0.ToString() + "' where sno = " + read0.GetInt32(0).ToString();
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();
                    added0++;
                }
                read0.Close();

                // Column positions in this reader: 0 sub, 1 nae, 2 sgno, 3 subj, 4 sp_t, 5 sdan, 6
                // scs, 7 sct, 8 sp1, 9 sp2, 10 sp3, 11 sgs, 12 sgt, 13 sjun. For 창, the rows of
                // all four activity codes are gathered.
                tq = "Select sub, nae, sgno, subj, sp_t, sdan, scs, sct, sp1, sp2, sp3, sgs, sgt, sjun From 행 where subj = '" + nm + "' order by sno";

                if (nm == "창")
                {
                    tq = "Select sub, nae, sgno, subj, sp_t, sdan, scs, sct, sp1, sp2, sp3, sgs, sgt, sjun From 행 where subj in ('자', '동', '봉', '진') order by sno";
                }

                OleDbCommand comm = new OleDbCommand(tq, olddb);
                OleDbDataReader read = comm.ExecuteReader();

                // Appended rows get sno from 10000 upward, which keeps them distinct from the
                // copied rows that have lower sno values.
                int added = 10000;
                while (read.Read())
                {
                    string sdan = read[5].ToString();
                    // An empty unit gets "◈" plus sub, e.g. sub "복습" gives "◈복습", so the row still
                    // has a unit label in the sheet.
                    if (sdan == "") { sdan = @"◈" + read[0].ToString(); }

                    // This variable holds column 12 (sgt) and is written into sgt. It is emptied
                    // for 창 and the activity codes; sjun itself comes from column 13.
                    string sjun = read[12].ToString();
                    if (nm == "창" || nm == "자" || nm == "동" || nm == "봉" || nm == "진")
                    {
                        sjun = "";
                    }

                    string scs = read[6].ToString();
                    string sct = read[7].ToString();

                    // 바슬즐 단원별 차시수를 01 02 처럼 쓰는 경우
                    if (nm == "바" || nm == "슬" || nm == "즐")
                    {
                        string tmps = "";

                        // Each of 바/슬/즐 keeps its counts in its own column. A value like "3レ12"
                        // gives scs "3" and sct "12"; with fewer than two parts, scs/sct from 행
                        // remain.
                        if (nm == "바") { tmps = read[8].ToString(); }
                        else if (nm == "슬") { tmps = read[9].ToString(); }
                        else if (nm == "즐") { tmps = read[10].ToString(); }

                        string[] chars2 = tmps.Split('レ');
                        if (chars2.Length >= 2)
                        {
                            scs = chars2[0];
                            sct = chars2[1];
                        }
                    }


                    // When nae is empty, sub becomes the learning content.
                    string ssub = read[1].ToString();
                    if (ssub == "") { ssub = read[0].ToString(); }

                    tq = "insert into 엑셀 (sdan, ssub, sgno, scs, sct, sno, sp_t, sgs, sgt, sjun) values ('"
                        + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', '" + sql_str(read[2].ToString()) + "', '" + sql_str(scs) + "', '" + sql_str(sct) + "', " + added.ToString() + ", '"
                        + read[4].ToString().Replace("'", "''") + "', '" + read[11].ToString().Replace("'", "''") + "', '" + sjun.Replace("'", "''") + "', '" + read[13].ToString().Replace("'", "''") + "')";
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();

                    added++;
                }

                read.Close();

                // Must run after all rows are in 엑셀. It may overwrite scs/sct for every row that
                // has a unit name.
                set_scs_sct_excel(olddb);

                // Reader columns: 0 sdan, 1 ssub, 2 sgs, 3 sgt, 4 scs, 5 sct, 6 sjun, 7 sp_t. The
                // order by the now-integer sgno interleaves copied and appended rows.
                tq = "Select sdan, ssub, sgs, sgt, scs, sct, sjun, sp_t From 엑셀 order by sgno";
                OleDbCommand comm2 = new OleDbCommand(tq, olddb);
                OleDbDataReader read2 = comm2.ExecuteReader();
                added = 1;  // entry가 삽입되는 위치..

                while (read2.Read())
                {
                    string sdan = read2[0].ToString();
                    string ssub = read2[1].ToString();

                    // Mode "2" appends the teacher's-guide note, e.g. ssub "덧셈" with sp_t "p.12"
                    // becomes "덧셈 【p.12】".
                    if (isbigoj == "2")
                    {
                        if (read2[7].ToString().Trim() != "")
                        {
                            ssub = ssub + " 【" + read2[7].ToString() + "】";
                        }
                    }

                    // Rows with no unit and no content are skipped without advancing added, so 출력순
                    // stays consecutive from 1 within each subject.
                    if ((sdan + ssub) != "")
                    {
                        if (yungyuk)
                        {
                            // Under yungyuk, the activity codes leave 쪽수 empty. The other three
                            // branches build the same statement, with sgs as 쪽수, sgt as 보조쪽수,
                            // scs/sct as the session numbers, and sjun, cut to length, as 준비물.
                            if (nm == "자" || nm == "동" || nm == "봉" || nm == "진")
                            {
                                tq = "insert into [학습내용자료$](출력순, 학년, 학기, 편제, 단원, 학습내용, 쪽수, 보조쪽수, 해당차시, 전체차시, 준비물) values("
                                    + "'" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '"
                                    + ssub.Replace("'", "''") + "', '', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                            else
                            {
                                tq = "insert into [학습내용자료$](출력순, 학년, 학기, 편제, 단원, 학습내용, 쪽수, 보조쪽수, 해당차시, 전체차시, 준비물) values("
                                    + "'" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '"
                                    + ssub.Replace("'", "''") + "', '" + read2[2].ToString().Replace("'", "''") + "', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                        }
                        else
                        {
                            if (nm == "창")
                            {
                                tq = "insert into [학습내용자료$](출력순, 학년, 학기, 편제, 단원, 학습내용, 쪽수, 보조쪽수, 해당차시, 전체차시, 준비물) values("
                                    + "'" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '"
                                    + ssub.Replace("'", "''") + "', '" + read2[2].ToString().Replace("'", "''") + "', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                            else
                            {
                                tq = "insert into [학습내용자료$](출력순, 학년, 학기, 편제, 단원, 학습내용, 쪽수, 보조쪽수, 해당차시, 전체차시, 준비물) values("
                                    + "'" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '"
                                    + ssub.Replace("'", "''") + "', '" + read2[2].ToString().Replace("'", "''") + "', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                        }
                        // The row is written through the workbook connection, while the reads
                        // above use the database connection.
                        new OleDbCommand(tq, sampexl).ExecuteNonQuery();

                        added++;
                    }
                }
                read2.Close();
            }
            olddb.Close();
            sampexl.Close();

            return;
        }




        /// <summary>
        /// Exports to the .xlsx template and inserts positional values into sheet empty0$. It
        /// differs from save_jindo_excel_12 in the provider check, the template copy and the
        /// tonghap_chansi handling of 바/슬/즐.
        /// </summary>
        public void save_jindo_excel(List<string> subj, int hakgi, bool yungyuk, string ayear)
        {
            if (ayear != "0")
            {
                string[] result_hak_subj = new g_siilsu_get.Form1(1).get_hakja_subjname(ayear);
                hakja_subjname_a = result_hak_subj[0];
                hakja_subjname_b = result_hak_subj[1];

                if (hakja_subjname_a != "") { if (!subj.Contains("A")) { subj.Add("A"); } }
                if (hakja_subjname_b != "") { if (!subj.Contains("B")) { subj.Add("B"); } }
            }

            // 교사용지도서 부가정보 출력여부..
            string isbigoj = "0";
            // Only "2" affects the output below.
            string tmps_ = inicls.IniControl.getIni(@".\printhml.ini", "set", "sjbigoj");
            if (tmps_ == "1") { isbigoj = "1"; }
            else if (tmps_ == "2") { isbigoj = "2"; }
            OleDbConnection olddb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi.ToString() + ".mdb");
            olddb.Open();

            string tq = "";

            string exdbname = @".\excel\sampexl.xlsx";
            // Overwrites the previous export with a fresh template copy before the provider check
            // runs.
            File.Copy(@".\prt_db\exc\sampexl.xlsx", exdbname, true);

            string Conn_Net = "Provider=Microsoft.ACE.OLEDB.12.0;" + @"Data Source=" + exdbname;

            string Conn_Net_Extend = ";Extended Properties=\"Excel 12.0 Xml;HDR=yes\"";

            // Without a working 12.0 provider, the method shows a message, opens a support web
            // page and returns without writing any rows.
            if (!ace12ok())
            {
                MessageBox.Show("엑셀파일 2007엔진을 설치해야지 엑셀파일을 생성할 수 있습니다.");
                Process.Start("http://support.example/gb5/bbs/board.php?bo_table=s2&wr_id=3");
                return;
            }

            OleDbConnection sampexl = new OleDbConnection(Conn_Net + Conn_Net_Extend);

            sampexl.Open();
            OleDbDataReader olddr = null;

            // Each pass rebuilds 엑셀 for one subject code, in the same steps as save_jindo_excel_12
            // apart from the tonghap_chansi parts.
            foreach (string nm in subj)
            {
                // 최초 기존의 "엑셀"을 지워주어야 한다.
                try
                {
                    tq = "drop table 엑셀";
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();
                }
                catch
                {
                    ; // 최초 만들때는 반드시 지나간다.
                }

                tq = "select * into 엑셀 from " + nm + " order by sno";

                if (yungyuk)
                {
                    if (nm == "자" || nm == "동" || nm == "봉" || nm == "진")
                    {
                        tq = "select * into 엑셀 from 창 where sgs = '" + sql_str(smhamsu.Class1.convert_to_fullname(nm, ayear)) + "' order by sno";
                    }
                }

                new OleDbCommand(tq, olddb).ExecuteNonQuery();

                // Copies the session numbers from table 통 into 엑셀 by matching sgno, for rows of 통
                // whose sgno is not empty. This runs before sgno becomes int, so the match is a
                // quoted comparison.
                if (tonghap_chansi)
                {
                    if (nm == "바" || nm == "슬" || nm == "즐")
                    {
                        tq = "Select scs, sct, sgno From 통 where ayoung = '" + nm + "' order by sno";
                        OleDbCommand comm0c = new OleDbCommand(tq, olddb);
                        olddr = comm0c.ExecuteReader();

                        while (olddr.Read())
                        {
                            if (olddr[2].ToString() != "")
                            {
                                // 싱크를 위해 sno를 쓰지 않고 sgno 쓸 것..
                                tq = "update 엑셀 set scs = '" + sql_str(olddr[0].ToString()) + "', sct = '" + sql_str(olddr[1].ToString())
                                    + "' where sgno = '" + sql_str(olddr[2].ToString()) + "'";
                                new OleDbCommand(tq, olddb).ExecuteNonQuery();
                            }
                        }
                        olddr.Close();
                    }
                }


                // Integer sgno gives the later numeric sort, and null sgno values are then
                // numbered from 10000 in sno order.
                tq = "alter table 엑셀 alter column sgno int";
                new OleDbCommand(tq, olddb).ExecuteNonQuery();

                tq = "Select sno From 엑셀 where sgno is null order by sno";
                OleDbCommand comm0 = new OleDbCommand(tq, olddb);
                OleDbDataReader read0 = comm0.ExecuteReader();

                int added0 = 10000;
                while (read0.Read())
                {
                    tq = "update 엑셀 set sgno = '" + added0.ToString() + "' where sno = " + read0.GetInt32(0).ToString();
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();
                    added0++;
                }
                read0.Close();

                // Same column layout as in save_jindo_excel_12; 창 gathers the four activity codes.
                tq = "Select sub, nae, sgno, subj, sp_t, sdan, scs, sct, sp1, sp2, sp3, sgs, sgt, sjun From 행 where subj = '" + nm + "' order by sno";

                if (nm == "창")
                {
                    tq = "Select sub, nae, sgno, subj, sp_t, sdan, scs, sct, sp1, sp2, sp3, sgs, sgt, sjun From 행 where subj in ('자', '동', '봉', '진') order by sno";
                }

                OleDbCommand comm = new OleDbCommand(tq, olddb);
                OleDbDataReader read = comm.ExecuteReader();

                int added = 10000;

                while (read.Read())
                {
                    string sdan = read[5].ToString();
                    // An empty unit is labelled "◈" plus sub.
                    if (sdan == "") { sdan = @"◈" + read[0].ToString(); }

                    string sjun = read[12].ToString();
                    // sjun holds sgt (column 12) and is blanked for the creative-activity codes.
                    if (nm == "창" || nm == "자" || nm == "동" || nm == "봉" || nm == "진")
                    {
                        sjun = "";
                    }

                    string scs = read[6].ToString();
                    string sct = read[7].ToString();

                    // 바슬즐 단원별 차시수를 01 02 처럼 쓰는 경우
                    if (!tonghap_chansi)
                    {
                        if (nm == "바" || nm == "슬" || nm == "즐")
                        {
                            string tmps = "";

                            if (nm == "바") { tmps = read[8].ToString(); }
                            else if (nm == "슬") { tmps = read[9].ToString(); }
                            else if (nm == "즐") { tmps = read[10].ToString(); }

                            // For example "2レ8" gives scs "2" and sct "8"; with fewer than two
                            // parts, the 행 values are kept.
                            string[] chars2 = tmps.Split('レ');


                            if (chars2.Length >= 2)
                            {
                                scs = chars2[0];
                                sct = chars2[1];
                            }
                        }
                    }

                    string ssub = read[1].ToString();
                    if (ssub == "") { ssub = read[0].ToString(); }

                    tq = "insert into 엑셀 (sdan, ssub, sgno, scs, sct, sno, sp_t, sgs, sgt, sjun) values ('"
                        + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', '"
                        + sql_str(read[2].ToString()) + "', '" + sql_str(scs) + "', '" + sql_str(sct) + "', " + added.ToString() + ", '"
                        + read[4].ToString().Replace("'", "''") + "', '" + read[11].ToString().Replace("'", "''") + "', '"
                        + sjun.Replace("'", "''") + "', '" + read[13].ToString().Replace("'", "''") + "')";
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();

                    added++;
                }

                read.Close();

                // Runs only after all of 행's rows are appended, since it counts every row in 엑셀.
                set_scs_sct_excel(olddb);

                tq = "Select sdan, ssub, sgs, sgt, scs, sct, sjun, sp_t From 엑셀 order by sgno";
                OleDbCommand comm2 = new OleDbCommand(tq, olddb);
                OleDbDataReader read2 = comm2.ExecuteReader();

                // 출력순 restarts at 1 for every subject.
                added = 1;

                while (read2.Read())
                {
                    string sdan = read2[0].ToString();
                    string ssub = read2[1].ToString();

                    if (isbigoj == "2")
                    {
                        if (read2[7].ToString().Trim() != "")
                        {
                            ssub = ssub + " 【" + read2[7].ToString() + "】";
                        }
                    }

                    // Rows with empty unit and content are skipped and do not consume a 출력순
                    // number.
                    if ((sdan + ssub) != "")
                    {
                        if (yungyuk)
                        {
                            if (nm == "자" || nm == "동" || nm == "봉" || nm == "진")
                            {
                                // No column list is given, so the eleven values land by position
                                // and the template sheet's columns must follow this order. The
                                // activity codes under yungyuk leave the seventh value, 쪽수, empty.
                                tq = "insert into [empty0$] values('" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''")
                                    + "', '', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                            else
                            {
                                tq = "insert into [empty0$] values('" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''")
                                    + "', '" + read2[2].ToString().Replace("'", "''") + "', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                        }
                        else
                        {
                            // These branches produce the same statement as the non-activity
                            // yungyuk case.
                            if (nm == "창")
                            {
                                tq = "insert into [empty0$] values('" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''")
                                    + "', '" + read2[2].ToString().Replace("'", "''") + "', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                            else
                            {
                                tq = "insert into [empty0$] values('" + added.ToString() + "', '" + sql_str(ayear) + "', '" + hakgi.ToString() + "', '" + convert_to_fullname(nm, ayear).Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''")
                                    + "', '" + read2[2].ToString().Replace("'", "''") + "', '" + read2[3].ToString().Replace("'", "''") + "', '" + sql_str(read2[4].ToString()) + "', '" + sql_str(read2[5].ToString()) + "', '" + cut_mal_length(read2[6].ToString().Replace("'", "''")) + "')";
                            }
                        }

                        // Appends the row to sheet empty0$ through the workbook connection.
                        new OleDbCommand(tq, sampexl).ExecuteNonQuery();

                        added++;

                    }
                }

                read2.Close();
            }

            olddb.Close();
            sampexl.Close();
        }

        //------------------------
        // 전개교창의 개수를 보고
        // 저장이 일정 the last block에만 된 경우
        //그 데이타 전부에 저장해 주는 것 만약 전창 30건과 17건이 있으면 30건을 저장해 준다.
        private void set_scs_sct_excel(OleDbConnection Conn)
        {
            // Renumbers sessions per unit when at least half of the rows with a unit name have no
            // scs, using integer halving. For example, 7 named rows give xcnt 3, so 3 or more rows
            // without scs trigger it. Every row of a unit then gets scs 1..n in sno order and sct
            // n; a unit with 4 rows gets scs 1,2,3,4 and sct 4. Rows are updated by sno2, so sno2
            // must identify single rows in 엑셀.
            List<string> ytlist = new List<string>();
            List<int> yclist = new List<int>();

            int top_cnt = 0;
            int bot_cnt = 0;

            // 상위 하위.. scs와 비교하여 .. 상하위 한학년 30개 두영역 60개 중 하위만 40개가 있음..
            OleDbCommand comm = new OleDbCommand("Select sdan, scs From 엑셀 order by sno", Conn);
            OleDbDataReader read = comm.ExecuteReader();

            // ytlist and yclist are parallel lists, the unit names in order of first appearance
            // and their row counts.
            while (read.Read())
            {
                string stitle = read[0].ToString();

                if (stitle != "")
                {
                    top_cnt++;

                    // Rows with an empty unit name count in neither total.
                    if (read[1].ToString() == "") { bot_cnt++; }

                    int ll = ytlist.IndexOf(stitle);

                    if (ll == -1)
                    {
                        ytlist.Add(stitle);
                        yclist.Add(1);
                    }
                    else
                    {
                        (yclist)[ll]++;
                    }
                }
            }
            read.Close();

            // With no named rows, xcnt is 0 and the loop below has no units, so nothing changes.
            int xcnt = top_cnt / 2;

            if (bot_cnt < xcnt) { return; }

            for (int yy = 0; yy < ytlist.Count; yy++)
            {
                int ya = (int)yclist[yy];
                string yb = ya.ToString();
                int yk = 1;

                OleDbCommand comm1;
                // Rows with an empty sdan never match a unit name here and keep their scs/sct.
                comm1 = new OleDbCommand("Select sno2 From 엑셀 where sdan = '" + (ytlist)[yy].Replace("'", "''") + "' order by sno", Conn);

                read = comm1.ExecuteReader();

                while (read.Read())
                {
                    // sct gets the unit's row count, e.g. "5" for every one of five rows.
                    new OleDbCommand("update 엑셀 set scs = '" + yk.ToString() + "', sct = '" + yb + "' where sno2 = " + read[0].ToString(), Conn).ExecuteNonQuery();
                    yk++;
                }
                read.Close();
            }
        }

        /// <summary>
        /// Text over 250 characters is cut to its first 240. Exactly 250 passes unchanged, and 300
        /// becomes 240. The callers pass text whose quotes are already doubled, so the length
        /// includes those extra quotes.
        /// </summary>
        string cut_mal_length(string nn)
        {
            string result = nn;

            // 5줄 이상인 경우 그냥 흘러가도록 한다.
            if (result.Length > 250)
            {
                return result.Substring(0, 240);
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Imports an .xls workbook through the 4.0 provider. For each subject code, it empties the
        /// subject table and refills it from workbook rows whose 학년 equals ayear, whose 학기 is "0"
        /// or this semester, and whose 편제 is that subject's full name. Sheet columns 단원, 학습내용, 쪽수,
        /// 보조쪽수 and 준비물 go into sdan, ssub, sgs, sgt and sjun.
        /// </summary>
        public void load_jindo_excel(List<string> subj, int hakgi, string ayear, string load_file)
        {
            OleDbConnection olddb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi.ToString() + ".mdb");
            olddb.Open();

            string Conn_Net = "Provider=Microsoft.Jet.OLEDB.4.0;" + @"Data Source=" + load_file;
            string Conn_Net_Extend = ";Extended Properties=\"Excel 8.0;HDR=yes\"";
            OleDbConnection sampexl = new OleDbConnection(Conn_Net + Conn_Net_Extend);
            sampexl.Open();

            foreach (string nmm in subj)
            {
                // The existing rows are deleted before the workbook is read. If a later step
                // throws, the subject table stays partly filled or empty.
                string tq = "delete from " + nmm;
                new OleDbCommand(tq, olddb).ExecuteNonQuery();

                // Takes whichever table the provider lists first. Every subject reads that same
                // table.
                string table_name_ = sampexl.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,
                   new object[] { null, null, null, "Table" }).Rows[0]["Table_Name"].ToString();

                // For 창, rows labelled with any of the four activity names are accepted as well as
                // the full name.
                if (nmm == "창")
                {
                    tq = "Select 단원, 학습내용, 쪽수, 보조쪽수, 준비물, 출력순 From [" + table_name_ + "] Where 학년 = '" + sql_str(ayear) + "' and 학기 in ('0', '" + hakgi.ToString() + "') and 편제 in ( '" + sql_str(smhamsu.Class1.convert_to_fullname(nmm, ayear)) + "', '자율활동', '동아리활동', '봉사활동', '진로활동')";
                }
                else
                {
                    tq = "Select 단원, 학습내용, 쪽수, 보조쪽수, 준비물, 출력순 From [" + table_name_ + "] Where 학년 = '" + sql_str(ayear) + "' and 학기 in ('0', '" + hakgi.ToString() + "') and 편제 = '" + sql_str(smhamsu.Class1.convert_to_fullname(nmm, ayear)) + "'";
                }

                OleDbCommand comm = new OleDbCommand(tq, sampexl);
                OleDbDataReader read = comm.ExecuteReader();
                while (read.Read())
                {
                    // 출력순은 1,2,3,4,5,6,7,8,9,10,11, ... 이랬을 경우 1, 10, 2가 된다..
                    // 1은 1001 2는 1002로 바꾸어서 들어가게 함.
                    int added0 = 1000 + int.Parse(read[5].ToString());

                    Debug.WriteLine(read[5].ToString());

                    tq = "insert into " + nmm + " (sno, sdan, ssub, sgs, sgt, sjun) values("
                        + added0.ToString() + ", '"
                        + read[0].ToString().Replace("'", "''") + "', '" + read[1].ToString().Replace("'", "''") + "','" + read[2].ToString().Replace("'", "''") + "','" + read[3].ToString().Replace("'", "''") + "','" + read[4].ToString().Replace("'", "''")
                        + "')";
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();
                }
                read.Close();

                // The temporary 1000-based numbers are squeezed to 1..n in their current order,
                // e.g. 1001, 1002, 1010 become 1, 2, 3. New numbers stay below the remaining
                // 1000-based ones while there are fewer than 1001 rows.
                tq = "Select sno From " + nmm + " order by sno";
                OleDbCommand comm0d = new OleDbCommand(tq, olddb);
                read = comm0d.ExecuteReader();

                int getsnod = 1;
                while (read.Read())
                {
                    tq = "update " + nmm + " set sno = " + getsnod.ToString() + " where sno = " + read[0].ToString();
                    new OleDbCommand(tq, olddb).ExecuteNonQuery();
                    getsnod++;
                }
                read.Close();
            }

            olddb.Close();
            sampexl.Close();
        }

        /// <summary>
        /// Fetches the names only when either one is still empty, and replaces empty results with
        /// "학교자율과목A" and "학교자율과목B". After this call, convert_to_fullname maps "A"/"B" to those
        /// default names rather than to the bare codes.
        /// </summary>
        void set_hakja_subbjname(string syear)
        {
            if (hakja_subjname_a == "" || hakja_subjname_b == "")
            {
                string[] result_hak_subj = new g_siilsu_get.Form1(1).get_hakja_subjname(syear);
                hakja_subjname_a = result_hak_subj[0];
                hakja_subjname_b = result_hak_subj[1];

                if (hakja_subjname_a == "") { hakja_subjname_a = "학교자율과목A"; }
                if (hakja_subjname_b == "") { hakja_subjname_b = "학교자율과목B"; }
            }
        }

        /// <summary>
        /// Switches on the first character only, so "국" and "국어" both give "국어", and codes not
        /// listed come back unchanged. An empty string throws when index 0 is read.
        /// </summary>
        string convert_to_fullname(string from_shortname, string syear)
        {
            string result_ = from_shortname;

            switch (from_shortname[0].ToString())
            {
                case "국":
                    result_ = "국어";
                    break;
                case "수":
                    result_ = "수학";
                    break;
                case "사":
                    result_ = "사회";
                    break;
                case "과":
                    result_ = "과학";
                    break;
                case "도":
                    result_ = "도덕";
                    break;
                case "음":
                    result_ = "음악";
                    break;
                case "미":
                    result_ = "미술";
                    break;
                case "체":
                    result_ = "체육";
                    break;
                case "실":
                    result_ = "실과";
                    break;
                case "영":
                    result_ = "영어";

                    break;
                case "통":
                    result_ = "통합";
                    break;
                case "바":
                    result_ = "바른생활";
                    break;
                case "슬":
                    result_ = "슬기로운생활";
                    break;
                case "즐":
                    result_ = "즐거운생활";
                    break;

                case "창":
                    result_ = "창의적체험활동";
                    break;
                case "자":
                    // Years "1" to "4" get the newer name. Every other value, including "5", "6"
                    // and "0", gets "자율활동".
                    if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                    {
                        result_ = "자율⋅자치활동";
                    }
                    else
                    {
                        result_ = "자율활동";
                    }
                    break;
                case "동":
                    result_ = "동아리활동";
                    break;
                case "봉":
                    result_ = "봉사활동";
                    break;
                case "진":
                    result_ = "진로활동";
                    break;

                case "A":
                    // An empty field leaves the code itself as the name, e.g. "A" stays "A".
                    if (hakja_subjname_a != "")
                    {
                        result_ = hakja_subjname_a;
                    }
                    else
                    {
                        result_ = "A";
                    }
                    break;
                case "B":
                    if (hakja_subjname_b != "")
                    {
                        result_ = hakja_subjname_b;
                    }
                    else
                    {
                        result_ = "B";
                    }
                    break;
            }

            return result_;
        }

    }
}
