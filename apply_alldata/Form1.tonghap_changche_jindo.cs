/*
 * Keeps the per-semester progress tables in sj1.mdb and sj2.mdb in step with the yearly timetable
 * in year_table.mdb, with sm_md.mdb passed along to some steps. Public entry methods open Jet OLE
 * DB connections, move progressBar1, hand the open connections to helper methods in a fixed order
 * and close them at the end. The connection-taking helpers shown here neither open nor close what
 * they receive. Helpers split timetable rows by the boundary value st2: rows with ano below st2
 * belong to semester "1" and sj1, rows at or above it to semester "2" and sj2, and only rows with
 * ailsu '1' or '5' are counted. When a subject table holds fewer rows than its timetable slots,
 * placeholder rows with high sno values are appended, and other helpers pair unassigned progress
 * rows with free timetable slots in ano and sno order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the full re-application pass. It opens sj1, sj2, year_table and sm_md, then calls
        /// new_set_jindochasi_allsubj, then the follow-up call with two empty strings and "0", and
        /// finally set_ilsu_changedsubj on the year_table connection alone, in that order, before
        /// closing all four.
        /// </summary>
        public void new_apply_511()
        {
            progressBar1.Maximum = 100;
            progressBar1.Value = 5;

            // Data Source is a bare file name, so Jet resolves it against the process's current
            // directory; the other entry methods open the same file names the same way.
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conny.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn_sj2.Open();

            OleDbConnection Conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn2.Open();

            // sm_md.mdb is not queried directly in this method; it is only passed on to the called
            // routines.
            OleDbConnection ConnGo = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            ConnGo.Open();

            progressBar1.Value = 10;

            progressBar1.Value = 50;

            progressBar1.Value = 70;
            progressBar1.Value = 60;
            progressBar1.Value = 80;

            // Connections are passed in the order sj1, sj2, sm_md, year_table; every caller in
            // this file keeps that order, so the positions must not be swapped.
            new_set_jindochasi_allsubj(Conny, Conn_sj2, ConnGo, Conn2);

            // Runs only after the previous pass has returned, on the same four open connections in
            // the same order.
            set_conchasi_fix("", "", "0", Conny, Conn_sj2, ConnGo, Conn2);

            progressBar1.Value = 90;
            // Only the year_table connection is passed to this last step.
            set_ilsu_changedsubj(Conn2);

            Conny.Close();
            Conn_sj2.Close();
            Conn2.Close();
            ConnGo.Close();

            progressBar1.Value = 100;
            
        }

        /// <summary>
        /// Continues the progress build. It resolves ayear and, when ayear is "1" or "2", rebuilds
        /// the 바, 슬 and 즐 tables of both semester databases from their 통 rows. It then runs
        /// new_set_jindochasi_allsubj and the follow-up call with "", "", "0". The bar ends at 90
        /// in this method and is not set to 100.
        /// </summary>
        public void new_sj_makebasuljul_chasi_continue()
        {
            progressBar1.Maximum = 100;
            progressBar1.Value = 5;
            // ayear is cached in the form field; usd.ini (section login, key ayear) is read only
            // while the field is still empty, so a value set earlier is kept.
            if (ayear == "")
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conny.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn_sj2.Open();

            OleDbConnection ConnGo = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            ConnGo.Open();

            OleDbConnection Conn_st = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn_st.Open();

            progressBar1.Value = 30;

            // Only for ayear "1" or "2". Each call first deletes every row of 바, 슬 and 즐 in its
            // database and then copies the matching 통 rows back in, so semester 1 is rebuilt in
            // sj1 and semester 2 in sj2.
            if (ayear == "1" || ayear == "2")
            {
                make_basuljul_from_tong_jindo("1", Conny);
                make_basuljul_from_tong_jindo("2", Conn_sj2);
            }

            progressBar1.Value = 50;

            new_set_jindochasi_allsubj(Conny, Conn_sj2, ConnGo, Conn_st);


            progressBar1.Value = 70;

            set_conchasi_fix("", "", "0", Conny, Conn_sj2, ConnGo, Conn_st);

            progressBar1.Value = 90;

            Conny.Close();
            Conn_sj2.Close();
            ConnGo.Close();
            Conn_st.Close();
        }

        /// <summary>
        /// Applies the period split. It returns at once unless ayear is "0". With apply_haksa it
        /// reruns save_2stt and ypmakeone. With apply_sj or apply_jujae it runs set_jindo_sisu_jd
        /// for both semesters. It always finishes with new_set_jindochasi_allsubj.
        /// </summary>
        public void set_st2_gigan_jd(bool apply_haksa, bool apply_sj, bool apply_jujae)
        {
            progressBar1.Maximum = 100;
            progressBar1.Value = 5;
            if (ayear == "")
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }

            // Any ayear other than "0" leaves before any connection is opened, with the bar left
            // at 5.
            if (ayear != "0")
            {
                return;
            }

            OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn_sj1.Open();

            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn_sj2.Open();

            OleDbConnection Connsy = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Connsy.Open();

            OleDbConnection ConnGo = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            ConnGo.Open();

            if (apply_haksa)
            {
                // save_2stt gets the year_table connection first and sm_md second; ypmakeone then
                // runs on sm_md alone.
                save_2stt(Connsy, ConnGo);

                progressBar1.Value = 20;

                ypmakeone(ConnGo);
            }

            progressBar1.Value = 30;

            // The non-short-circuit | gives the same result as || for two bool parameters, so
            // either flag runs both semester passes.
            if (apply_sj | apply_jujae)
            {
                progressBar1.Value = 50;
                // Semester "1" is paired with sj1 and "2" with sj2; the second argument is an
                // empty string in both calls.
                set_jindo_sisu_jd(Connsy, "", "1", Conn_sj1);
                progressBar1.Value = 60;
                set_jindo_sisu_jd(Connsy, "", "2", Conn_sj2);
            }

            


            // Runs whatever the three flags are, so even with all of them false this pass still
            // runs on both semester databases.
            new_set_jindochasi_allsubj(Conn_sj1, Conn_sj2, ConnGo, Connsy);

            
            Conn_sj1.Close();
            Conn_sj2.Close();
            Connsy.Close();
            ConnGo.Close();

            progressBar1.Value = 100;

        }





        /// <summary>
        /// Sets the bar to a 0–10 range before delegating. WinForms ProgressBar.Value throws
        /// ArgumentOutOfRangeException outside Minimum..Maximum, so any value apply_haksa_jd writes
        /// must stay within 10.
        /// </summary>
        public void apply_haksa_jd_404()
        {
            progressBar1.Maximum = 10;
            progressBar1.Value = 0;
            apply_haksa_jd(true);
        }

        /// <summary>
        /// Dispatches a comma-separated list of subject codes to the per-kind helpers. hakgi "0"
        /// runs both semesters, "1" only sj1 and "2" only sj2; any other hakgi runs neither.
        /// Example: "국,창,자" with hakgi "1" runs set_jindo_sisu_other for 국 and
        /// set_changche_yeartime_jindo_new for 창 on sj1, and does nothing for 자.
        /// </summary>
        private void set_jindo_sisu(string st2, string selected_subj, bool do_hasuljul, string hakgi,
            OleDbConnection Conny, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            // Split keeps empty entries, so an empty list or a trailing comma yields an empty
            // code, which falls through to the final branch.
            foreach (string ss in selected_subj.Split(','))
            {
                // 통 goes to set_tonghapsubj_yeartime_jindo_new, which pads the 통 table and writes
                // area names back into year_table.
                if (ss == "통")
                {
                    if (hakgi == "0" || hakgi == "1")
                    {
                        set_tonghapsubj_yeartime_jindo_new("1", st2, Conny, Connsj1);
                    }
                    if (hakgi == "0" || hakgi == "2")
                    {
                        set_tonghapsubj_yeartime_jindo_new("2", st2, Conny, Connsj2);
                    }
                }
                else
                {
                    if (do_hasuljul)
                    {
                        // With do_hasuljul set, 바, 슬 and 즐 are handled here and continue straight
                        // to the next code without the 창 and skip-list tests.
                        if (ss == "바" || ss == "슬" || ss == "즐")
                        {
                            if (hakgi == "0" || hakgi == "1")
                            {
                                set_jindo_sisu_other(st2, "1", ss, Conny, Connsj1);
                            }
                            if (hakgi == "0" || hakgi == "2")
                            {
                                set_jindo_sisu_other(st2, "2", ss, Conny, Connsj2);
                            }
                            continue;
                        }
                    }

                    // 창 fills all four of its areas in one call. The individual area codes 자, 동,
                    // 봉, 진 and 안 are passed over with no action.
                    if (ss == "창")
                    {
                        if (hakgi == "0" || hakgi == "1")
                        {
                            set_changche_yeartime_jindo_new("1", st2, Conny, Connsj1);
                        }
                        if (hakgi == "0" || hakgi == "2")
                        {
                            set_changche_yeartime_jindo_new("2", st2, Conny, Connsj2);
                        }
                    }
                    else if (ss == "자" || ss == "동" || ss == "봉" || ss == "진" || ss == "안")
                    {
                    }
                    else
                    {
                        // Every other code, including 바, 슬 and 즐 when do_hasuljul is false, is
                        // treated as the name of a table in the semester database.
                        if (hakgi == "0" || hakgi == "1")
                        {
                            set_jindo_sisu_other(st2, "1", ss, Conny, Connsj1);
                        }
                        if (hakgi == "0" || hakgi == "2")
                        {
                            set_jindo_sisu_other(st2, "2", ss, Conny, Connsj2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tops up one subject table in a semester database to the number of timetable slots. It
        /// counts year_table rows with asubj equal to the code, ailsu '1' or '5' and ano in the
        /// semester's range. It counts the rows of the table named by the code. It appends one
        /// placeholder row per missing slot. No rows are removed when the table already has as many
        /// rows as slots or more.
        /// </summary>
        private void set_jindo_sisu_other(string st2, string hakgi, string selected_subj, OleDbConnection Conny, OleDbConnection Conn1)
        {
            string st_where;
            // Only "1" selects the first semester; every other hakgi, including "0", uses ano >=
            // st2. st2 is spliced in as a number, so it must not be empty.
            if (hakgi == "1")
            {
                st_where = "ano < " + st2;
            }
            else
            {
                st_where = "ano >= " + st2;
            }

            string github_dotorg_sql = "Select count(ano) From year_table Where (asubj = ?) "
                + " and (" + st_where + ") and (ailsu in('1', '5'))";

            OleDbCommand cmd2 = (new OleDbCommand(github_dotorg_sql, Conny));
            // The subject code is a parameter here but is spliced into the next query as a table
            // name, because OLE DB parameters cannot stand for table names.
            cmd2.Parameters.AddWithValue("?", selected_subj);
            int year_count = Convert.ToInt32(cmd2.ExecuteScalar());

            github_dotorg_sql = "Select count(sno) From " + selected_subj;
            OleDbCommand cmd3 = (new OleDbCommand(github_dotorg_sql, Conn1));
            int sj_count = Convert.ToInt32(cmd3.ExecuteScalar());


            // Example: 34 slots against 30 rows inserts 4 rows with sno 7000 to 7003, each with
            // scs and sct '1' and the same fixed unit and lesson text.
            if (sj_count < year_count)
            {
                // Numbering restarts at 7000 on every call of this method.
                int temp_sno = 7000;
                int minus_count = year_count - sj_count;
                for (int step = 0; step < minus_count; step++)
                {
                    github_dotorg_sql = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct) values(" + temp_sno.ToString()
                        + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                    // The 창 table also gets sgs, filled with the fixed value '진로활동'.
                    if (selected_subj == "창")
                    {
                        github_dotorg_sql = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct, sgs) values(" + temp_sno.ToString()
                        + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1', '진로활동')";
                    }

                    cmd2 = (new OleDbCommand(github_dotorg_sql, Conn1));
                    cmd2.ExecuteNonQuery();

                    temp_sno = temp_sno + 1;
                }
            }
        }


        // year_table 의 통합교과 차시를 st2 기준으로 나눠서 통합교과에 진도로 저장한다. (영역 이름이 사라져 버린다.)
        // 블록이 연게됭 있는지 없는지와 상관없이 일단 차시를 총합해서 숫자만큼 진도표에 저장한다.
        public void set_tonghapsubj_yeartime_jindo_new(string hakgi, string st2)
        {
            // Standalone overload. It opens year_table and the needed semester database itself,
            // then runs the connection overload for "1" on sj1 or "2" on sj2. Any other hakgi runs
            // both, 1 first and then 2. It closes everything it opened.
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();

            if (hakgi == "1")
            {
                OleDbConnection Conn_sj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Conn_sj.Open();

                set_tonghapsubj_yeartime_jindo_new("1", st2, Conny, Conn_sj);
                Conn_sj.Close();
            }
            else if (hakgi == "2")
            {
                OleDbConnection Conn_sj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Conn_sj.Open();

                set_tonghapsubj_yeartime_jindo_new("2", st2, Conny, Conn_sj);
                Conn_sj.Close();
            }
            else
            {
                OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Conn_sj1.Open();
                OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Conn_sj2.Open();

                set_tonghapsubj_yeartime_jindo_new("1", st2, Conny, Conn_sj1);
                set_tonghapsubj_yeartime_jindo_new("2", st2, Conny, Conn_sj2);

                Conn_sj1.Close();
                Conn_sj2.Close();
            }

            Conny.Close();
        }

        /// <summary>
        /// Aligns the 통 progress table of one semester with the timetable and writes area names
        /// back into year_table.asubj. It gathers the semester's 즐, 슬, 바 and 통 slots in ano order,
        /// then pads 통 so it has at least one row per slot. It then copies area names between the
        /// two in order; the direction and the rows used depend on the smm.ini key
        /// subjindo/tongbun. Callers pass open connections, year_table first and the semester
        /// database second.
        /// </summary>
        public void set_tonghapsubj_yeartime_jindo_new(string hakgi, string st2, OleDbConnection Conny, OleDbConnection Conn_sj)
        {
            string github_dotorg_sql = "";

            

            // An empty st2 is looked up from time_table where u1 is '2'. Only the first row is
            // read, and one must exist, because reading dr[0] after a failed Read throws.
            if (st2 == "")
            {
                github_dotorg_sql = "Select st2 From time_table Where u1 = '2' ";
                OleDbCommand cmd = new OleDbCommand(github_dotorg_sql, Conny);
                OleDbDataReader dr = cmd.ExecuteReader();
                dr.Read();

                st2 = dr[0].ToString();
                dr.Close();
            }

            // subjects holds the asubj of every matching slot, while ssnos holds ano only for
            // slots whose sjg is empty, so the two lists can differ in length.
            List<string> subjects = new List<string>(300);
            List<string> ssnos = new List<string>(300);

            github_dotorg_sql = "Select asubj, ano, sjg From year_table where ano < " + st2 + " and ailsu in ('1', '5') "
                + "and asubj in ('즐', '슬', '바', '통') order by ano";
            // hakgi "2" uses ano >= st2; any other value keeps the first-semester query.
            if (hakgi == "2")
            {
                github_dotorg_sql = "Select asubj, ano, sjg From year_table where ano >= " + st2 + " and ailsu in ('1', '5') "
                + "and asubj in ('즐', '슬', '바', '통') order by ano";
            }
            OleDbCommand cmd2 = new OleDbCommand(github_dotorg_sql, Conny);
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            while (dr2.Read())
            {
                subjects.Add(dr2[0].ToString());
                // The same empty-sjg test marks free slots in the apply_jucha methods; only these
                // slots can receive a new area name in the default mode below.
                if (dr2[2].ToString() == "")
                {
                    ssnos.Add(dr2[1].ToString());
                }
            }
            dr2.Close();

            github_dotorg_sql = "Select count(sno) From 통";
            OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Conn_sj));
            int jindo_count = Convert.ToInt32(cmd4.ExecuteScalar());

            // Pads 통 so it has one row per slot. Example: 40 slots and 36 rows insert 4 rows with
            // sno 5000 to 5003, whose ayoung values are the asubj of slots 36 to 39 in ano order.
            if(subjects.Count > jindo_count)
            {
                int temp_sno = 5000;

                for (int j = jindo_count; j < subjects.Count; j = j + 1)
                {
                    string sql = "insert into 통 (sno, ayoung, sdan, ssub, scs, sct) values(" + temp_sno.ToString()
                        + ", ?, '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                    OleDbCommand cmd5 = new OleDbCommand(sql, Conn_sj);
                    cmd5.Parameters.AddWithValue("?", subjects[j]);
                    cmd5.ExecuteNonQuery();

                    temp_sno = temp_sno + 1;
                }
            }

            // Default mode (tongbun not "1"): areas flow from 통 to year_table. 통 rows with empty
            // sp_i and sp1 and a non-empty ayoung are read in sno order, and the i-th one sets the
            // asubj of the i-th slot with an empty sjg. Pairing stops at the shorter of the two
            // lists.
            if (inicls.IniControl.getIni(".\\smm.ini", "subjindo", "tongbun") != "1")
            {
                List<string> newSubjects = new List<string>(300);

                github_dotorg_sql = "Select ayoung, sp_i, sp1 From 통 order by sno";
                OleDbCommand cmd1 = new OleDbCommand(github_dotorg_sql, Conn_sj);
                dr2 = cmd1.ExecuteReader();
                while (dr2.Read())
                {
                    // Rows with sp_i or sp1 filled are passed over, the same rows the apply_jucha
                    // methods leave untouched.
                    if (dr2[1].ToString() == "" && dr2[2].ToString() == "")
                    {
                        string ayoung = dr2[0].ToString();
                        if (ayoung != "")
                        {
                            newSubjects.Add(ayoung);
                        }
                    }
                }
                dr2.Close();

                for (int i = 0; i < newSubjects.Count; i++)
                {
                    if (ssnos.Count > i)
                    {
                        github_dotorg_sql = "update year_table set asubj = ? where ano =" + ssnos[i];
                        OleDbCommand cmd3 = (new OleDbCommand(github_dotorg_sql, Conny));
                        cmd3.Parameters.AddWithValue("?", newSubjects[i]);
                        cmd3.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                // tongbun "1" mode. All ayoung values, empty ones included, are read in sno order
                // and written over the semester's 통 slots in ano order, and slots beyond that list
                // become 즐. Example: 3 ayoung values and 5 통 slots give the first three slots
                // those values and the last two 즐.
                List<string> newSubjects = new List<string>(300);

                github_dotorg_sql = "Select ayoung From 통 order by sno";
                OleDbCommand cmd1 = new OleDbCommand(github_dotorg_sql, Conn_sj);
                dr2 = cmd1.ExecuteReader();
                while (dr2.Read())
                {
                    newSubjects.Add(dr2[0].ToString());
                }
                dr2.Close();

                int count = 0;
                github_dotorg_sql = "Select asubj, ano From year_table where ano < " + st2 + " and asubj = '통' " + "and ailsu in ('1', '5') order by ano";
                if (hakgi == "2")
                {
                    github_dotorg_sql = "Select asubj, ano From year_table where ano >= " + st2 + " and asubj = '통' " + "and ailsu in ('1', '5') order by ano";
                }
                OleDbCommand cmd6 = new OleDbCommand(github_dotorg_sql, Conny);
                dr2 = cmd6.ExecuteReader();
                while (dr2.Read())
                {
                    if (count < newSubjects.Count)
                    {
                        github_dotorg_sql = "update year_table set asubj = ? where ano = " + dr2[1].ToString();
                        OleDbCommand cmd3 = (new OleDbCommand(github_dotorg_sql, Conny));
                        cmd3.Parameters.AddWithValue("?", newSubjects[count]);
                        cmd3.ExecuteNonQuery();
                        count++;
                    }
                    else
                    {
                        github_dotorg_sql = "update year_table set asubj = '즐' where ano = " + dr2[1].ToString();
                        OleDbCommand cmd3 = new OleDbCommand(github_dotorg_sql, Conny);
                        cmd3.ExecuteNonQuery();

                    }
                }
                dr2.Close();

                //통합교과는 통합교과가 '바'와 '슬'은 '바'와 '슬'로 '즐'과 '통'은 '즐'로 바뀌어있다. '바'와 '슬'을 만들어 넣어준다.
                string[] ss001 = { "즐", "슬", "바" };
                // temp_sno is declared outside the loop, so placeholders number on across the
                // three codes. Example: if 즐 lacks 2 rows and 슬 lacks 1, they get 8000, 8001 and
                // 8002.
                int temp_sno = 8000;
                foreach (string nS in ss001)
                {
                    // Counts run after the reassignment above, so they reflect the area names just
                    // written into year_table.
                    github_dotorg_sql = "Select count(ano) From year_table where ano < " + st2 + " and ailsu in ('1', '5') and asubj = '" + nS + "'";
                    if (hakgi == "2")
                    {
                        github_dotorg_sql = "Select count(ano) From year_table where ano >= " + st2 + " and ailsu in ('1', '5') and asubj = '" + nS + "'";
                    }
                    OleDbCommand cmd3 = (new OleDbCommand(github_dotorg_sql, Conny));
                    int y_count = Convert.ToInt32(cmd3.ExecuteScalar());

                    github_dotorg_sql = "Select count(sno) From 통 where ayoung = '" + nS + "'";
                    OleDbCommand cmd7 = (new OleDbCommand(github_dotorg_sql, Conn_sj));
                    jindo_count = Convert.ToInt32(cmd7.ExecuteScalar());

                    if(y_count > jindo_count)
                    {
                        for (int j = jindo_count; j < y_count; j = j + 1)
                        {
                            string sql = "insert into 통 (sno, ayoung, sdan, ssub, scs, sct) values(" + temp_sno.ToString()
                                + ", '" + nS + "', '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                            
                            OleDbCommand cmd5 = new OleDbCommand(sql, Conn_sj);
                            cmd5.ExecuteNonQuery();

                            temp_sno = temp_sno + 1;
                        }
                    }
                }
            }

            // year_table에 남은 '통'을 '즐'로 바꿔준다.
            github_dotorg_sql = "update year_table set asubj = '즐' where asubj = '통' and ailsu in ('1', '4', '5')";
            // This update has no ano condition and also includes ailsu '4', so it changes 통 rows
            // of both semesters, not only the one being processed.
            OleDbCommand cmd41 = (new OleDbCommand(github_dotorg_sql, Conny));
            cmd41.ExecuteNonQuery();
        }

        /// <summary>
        /// Rebuilds the 바, 슬 and 즐 tables of one semester database from its 통 table. For each code
        /// it deletes every row of that table, then copies each 통 row whose ayoung matches, in sno
        /// order, numbering sno from 1. Example: 통 rows for 슬 at sno 5, 9 and 12 become 슬 rows 1, 2
        /// and 3. ayoung itself is not copied.
        /// </summary>
        public void make_basuljul_from_tong_jindo(string hakgi, OleDbConnection Connsj)
        {
            string[] haduls = { "바", "슬", "즐" };
            // sno, sdan, ssub, sgs, sgt, sjun, stjun, sil, sno, scs, sct, sp_t, sp_i, sp3, sp2, sp1, sgno, aweekt, h

            foreach (string hd in haduls)
            {
                // Deleting first means repeated runs do not pile up duplicate rows.
                string github_sql = "delete from " + hd;
                OleDbCommand cmd1 = new OleDbCommand(github_sql, Connsj);
                cmd1.ExecuteNonQuery();

                int count = 1;
                github_sql = "Select ayoung, sdan, ssub, sgs, sgt, sjun, stjun, sil, scs, sct, sp_t, sp_i, sp3, sp2, sp1, sgno," +
                    " aweekt, h From 통 where ayoung = '" + hd + "' order by sno";
                OleDbCommand cmd2 = new OleDbCommand(github_sql, Connsj);
                OleDbDataReader dr2 = cmd2.ExecuteReader();
                while (dr2.Read())
                {
                    // The local sp1 carries column 11, which is sp_i. It is written without
                    // quotes, so a non-empty value goes in as a literal and an empty one as SQL
                    // null.
                    string sp1;
                    if (dr2[11].ToString() != "")
                    {
                        sp1 = dr2[11].ToString();
                    }
                    else
                    {
                        sp1 = "null";
                    }

                    // Every other value has single quotes doubled so it can sit inside a quoted
                    // SQL literal. The insert column order differs from the select list, and count
                    // takes the sno position.
                    github_sql = "insert into " + hd + " (sdan, ssub, sgs, sgt, sjun, stjun, sil, sno, scs, sct, sp_t, " +
                        "sp_i, sp3, sp2, sp1, sgno," +
                        " aweekt, h) values('" +
                    dr2[1].ToString().Replace("'", "''") + "', '" + dr2[2].ToString().Replace("'", "''") + "', '" +
                    dr2[3].ToString().Replace("'", "''") + "', '" + dr2[4].ToString().Replace("'", "''") + "', '" +
                    dr2[5].ToString().Replace("'", "''") + "', '" + dr2[6].ToString().Replace("'", "''") + "', '" + 
                    dr2[7].ToString().Replace("'", "''") + "', " + count.ToString() + ", '" + dr2[8].ToString().Replace("'", "''") + "', '" +
                    dr2[9].ToString().Replace("'", "''") + "', '" + dr2[10].ToString().Replace("'", "''") +"', " + sp1 + ", '" + 
                    dr2[12].ToString().Replace("'", "''") + "', '" + dr2[13].ToString().Replace("'", "''") + "', '" + dr2[14].ToString().Replace("'", "''")
                    + "', '" + dr2[15].ToString().Replace("'", "''") + "', '" + dr2[16].ToString().Replace("'", "''") + "', '" + dr2[17].ToString().Replace("'", "''") + "')";

                    OleDbCommand cmd3 = new OleDbCommand(github_sql, Connsj);
                    cmd3.ExecuteNonQuery();

                    count++;
                }
                dr2.Close();
            }
        }

        // year_table의 창의적휴식의 차시를 st2 기준으로 나눠서 각 영역을 hakgi학기의 진도에 저장한다.
        // 블록이 연게됭 있는지 없는지와 상관없이 일단 차시를 총합해서 숫자만큼 진도표에 저장한다.
        public void set_changche_yeartime_jindo_new(string hakgi, string st2, OleDbConnection Conny, OleDbConnection Conn_sj)
        {
            // The year value is read fresh from usd.ini on each call, not from the ayear field.
            string syear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            string github_dotorg_sql = "";

            if (st2 == "")
            {
                github_dotorg_sql = "Select st2 From time_table Where u1 = '2' ";
                OleDbCommand cmd = new OleDbCommand(github_dotorg_sql, Conny);
                OleDbDataReader dr = cmd.ExecuteReader();
                dr.Read();

                st2 = dr[0].ToString();
                dr.Close();
            }


            string[] ss002 = { "자", "동", "봉", "진" };
            string[] ss001 = { "자율활동", "동아리활동", "봉사활동", "진로활동" };
            // For ayear 1 to 4 the first area uses the variant name; apply_jucha_changche_youngyuk
            // and get_cy_full make the same choice, and 창 rows are only counted when their sgs
            // matches exactly.
            if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
            {
               ss001 = new string[] { "자율⋅자치활동", "동아리활동", "봉사활동", "진로활동" };
            }
            List<int> count_yearChasi = new List<int>();
            List<int> count_sjChasi = new List<int>();
            for (int j = 0; j < ss002.Length; j++)
            {
                github_dotorg_sql = "Select count(ano) From year_table Where ano < " + st2 + " and asubj = '" + ss002[j] + "' " +
                    "and ailsu in ('1', '5')";
                if (hakgi == "2")
                {
                    github_dotorg_sql = "Select count(ano) From year_table Where ano >= " + st2 + " and asubj = '" + ss002[j] + "' " +
                    "and ailsu in ('1', '5')";
                }
                OleDbCommand cmd1 = new OleDbCommand(github_dotorg_sql, Conny);
                count_yearChasi.Add(Convert.ToInt32(cmd1.ExecuteScalar()));

                github_dotorg_sql = "Select count(sno) From 창 where sgs = '" + ss001[j] + "'";
                OleDbCommand cmd3 = (new OleDbCommand(github_dotorg_sql, Conn_sj));
                count_sjChasi.Add(Convert.ToInt32(cmd3.ExecuteScalar()));
            }

            for (int k = 0; k < ss002.Length; k++)
            {
                int sj_count = count_sjChasi[k];

                // Example: 20 동 slots and 17 rows with sgs '동아리활동' insert 3 rows with sno 7000 to
                // 7002.
                if (count_yearChasi[k] > sj_count)
                {
                    // temp_sno is reset inside the area loop, so each short area starts again at
                    // 7000.
                    int temp_sno = 7000;

                    for (int j = sj_count; j < count_yearChasi[k]; j = j + 1)
                    {
                        string sdan = "";
                        string ssub = "";
                        string sgs = "";
                        if (ss002[k] == "자")
                        {
                            sdan = "독서 교육";
                            ssub = "책 읽고 독서 기록장에 기록하기";
                            sgs = "자치･적응활동";
                        }
                        else if (ss002[k] == "동")
                        {
                            sdan = "동아리 활동";
                            ssub = "동아리활동하기";
                            sgs = "예술･체육활동";
                        }
                        else if (ss002[k] == "봉")
                        {
                            sdan = "교내 봉사 활동";
                            ssub = "학교 주변 쓰레기 줍기 및 교실 정리 정돈하기";
                            sgs = "환경보호활동";
                        }
                        else if (ss002[k] == "진")
                        {
                            sdan = "자기 이해 활동";
                            ssub = "자신의 장점과 단점을 알아보기";
                            sgs = "자기이해활동";
                        }

                        // The per-area label goes into ayoung and the full area name into sgs; scs
                        // and sct are always '1'.
                        string sql = "insert into 창 (sno, ayoung, sdan, ssub, scs, sct, sgs) values(" + temp_sno.ToString()
                            + ", '" + sgs.Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', '1', '1', '" + ss001[k] + "')";

                        OleDbCommand cmd5 = new OleDbCommand(sql, Conn_sj);
                        cmd5.ExecuteNonQuery();

                        temp_sno = temp_sno + 1;
                    }
                }


            }

            
        }



        //창의적휴식에 지정된 sno와 aweekt를 연관시키기
        private void apply_jucha_changche_youngyuk(string hakgi, string st2, OleDbConnection Conny, OleDbConnection Connsj) 
        {
            // Links 창 rows of each area to timetable slots through sgno and aweekt. The semester's
            // timetable rows are split by sjg: those with an empty sjg are free slots, taken in
            // ano order, and the others are handled after the walk. 창 rows of the area with empty
            // sp_i and sp1 get the next free slot's anow and aweekt in sno order. Rows with sp_i
            // or sp1 set are left alone and use up no slot.
            string syear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");

             string[] ss002 = { "자", "동", "봉", "진" };
            string[] ss001 = { "자율활동", "동아리활동", "봉사활동", "진로활동" };
            if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
            {
               ss001 = new string[] { "자율⋅자치활동", "동아리활동", "봉사활동", "진로활동" };
            }

            for (int j = 0; j < ss002.Length; j++)
            {
                // year_table의 창의적휴식 영역 대한 anow, aweekt를 각 시수에 집어넣는다.
                List<string> ayear1 = new List<string>(300);
                List<string> ayear2 = new List<string>(300);
                List<string> ayear3 = new List<string>(300);
                List<string> ayear4 = new List<string>(300);


                string github_dotorg_sql = "Select anow, aweekt, sjg From year_table where ano < " + st2 + " and ailsu in ('1', '5') "
                    + "and asubj = '" + ss002[j] + "' order by ano";
                if (hakgi == "2")
                {
                    github_dotorg_sql = "Select anow, aweekt, sjg From year_table where ano >= " + st2 + " and ailsu in ('1', '5') "
                    + "and asubj = '" + ss002[j] + "' order by ano";
                }

                OleDbCommand cmd2 = new OleDbCommand(github_dotorg_sql, Conny);
                OleDbDataReader dr2 = cmd2.ExecuteReader();
                while (dr2.Read())
                {
                    if (dr2[2].ToString() == "")
                    {
                        ayear1.Add(dr2[0].ToString());
                        ayear2.Add(dr2[1].ToString());
                    }
                    else
                    {
                        ayear3.Add(dr2[0].ToString());
                        ayear4.Add(dr2[1].ToString());
                    }

                }
                dr2.Close();

                int count = 0;
                // The area name must match 창.sgs exactly, so the year-dependent first name decides
                // which rows are walked.
                github_dotorg_sql = "Select sno2, sp_i, sp1 From 창 where sgs = '" + ss001[j] + "' order by sno";
                OleDbCommand cmd3 = new OleDbCommand(github_dotorg_sql, Connsj);
                dr2 = cmd3.ExecuteReader();
                while (dr2.Read())
                {
                    if (dr2[1].ToString() == "" && dr2[2].ToString() == "")  // 비어있는 진도 시간표만 이동
                    {
                        // Example: with 3 empty rows and 2 free slots A and B, the first two rows
                        // get A and B, and the third has sgno and aweekt set to ''.
                        if (count < ayear1.Count)
                        {
                            // Rows are addressed by sno2, while the walk is ordered by sno.
                            github_dotorg_sql = "update 창 set sgno = ?, aweekt = ? where sno2 = " + dr2[0].ToString();
                            OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Connsj));
                            cmd4.Parameters.AddWithValue("?", ayear1[count]);
                            cmd4.Parameters.AddWithValue("?", ayear2[count]);
                            cmd4.ExecuteNonQuery();

                            count++;
                        }
                        else
                        {
                            github_dotorg_sql = "update 창 set sgno = '', aweekt = '' where sno2 = " + dr2[0].ToString();
                            OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Connsj));
                            cmd4.ExecuteNonQuery();
                        }
                    }
                }
                dr2.Close();

                // Slots with a non-empty sjg are matched by anow instead. Their aweekt comes from
                // get_aweekt_from_yeartable, and an empty result changes nothing. The update
                // matches sgno across the whole 창 table, not only the current area.
                for (int i = 0; i < ayear3.Count; i++)
                {
                    string myaweekt = get_aweekt_from_yeartable(ayear3[i], Conny);
                    if (myaweekt != "")
                    {
                        github_dotorg_sql = "update 창 set aweekt = ? where sgno = ?";
                        OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Connsj));
                        cmd4.Parameters.AddWithValue("?", myaweekt);
                        cmd4.Parameters.AddWithValue("?", ayear3[i]);
                        cmd4.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Does for 바, 슬 and 즐 in the 통 table, keyed by ayoung, what apply_jucha_changche_youngyuk
        /// does for the 창 areas. Free timetable slots (empty sjg) in ano order go to 통 rows with
        /// empty sp_i and sp1 in sno order, and surplus rows are cleared. Slots with sjg set only
        /// refresh aweekt on rows whose sgno equals their anow.
        /// </summary>
        private void apply_jucha_tonghap_youngyuk(string hakgi, string st2, OleDbConnection Conny, OleDbConnection Connsj)
        {
            string[] yNames = {"바", "슬", "즐" };
            for (int h = 0; h < yNames.Length; h++)
            {
                List<string> ayear1 = new List<string>(300);
                List<string> ayear2 = new List<string>(300);
                List<string> ayear3 = new List<string>(300);
                List<string> ayear4 = new List<string>(300);


                string github_dotorg_sql = "Select anow, aweekt, sjg From year_table where ano < " + st2 + " and ailsu in ('1', '5') "
                    + "and asubj = '" + yNames[h] + "' order by ano";
                if (hakgi == "2")
                {
                    github_dotorg_sql = "Select anow, aweekt, sjg From year_table where ano >= " + st2 + " and ailsu in ('1', '5') "
                    + "and asubj = '" + yNames[h] + "' order by ano";
                }

                OleDbCommand cmd2 = new OleDbCommand(github_dotorg_sql, Conny);
                OleDbDataReader dr2 = cmd2.ExecuteReader();
                while (dr2.Read())
                {
                    if (dr2[2].ToString() == "")
                    {
                        ayear1.Add(dr2[0].ToString());
                        ayear2.Add(dr2[1].ToString());
                    }
                    else
                    {
                        ayear3.Add(dr2[0].ToString());
                        ayear4.Add(dr2[1].ToString());
                    }

                }
                dr2.Close();

                int count = 0;
                github_dotorg_sql = "Select sno2, sp_i, sp1 From 통 where ayoung = '" + yNames[h] + "' order by sno";
                OleDbCommand cmd3 = new OleDbCommand(github_dotorg_sql, Connsj);
                dr2 = cmd3.ExecuteReader();
                while (dr2.Read())
                {
                    if (dr2[1].ToString() == "" && dr2[2].ToString() == "")  // 비어있는 진도 시간표만 이동
                    {
                        // Example: with 5 empty 슬 rows and 3 free 슬 slots, rows 4 and 5 in sno
                        // order lose their sgno and aweekt.
                        if (count < ayear1.Count)
                        {
                            github_dotorg_sql = "update 통 set sgno = ?, aweekt = ? where sno2 = " + dr2[0].ToString();
                            OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Connsj));
                            cmd4.Parameters.AddWithValue("?", ayear1[count]);
                            cmd4.Parameters.AddWithValue("?", ayear2[count]);
                            cmd4.ExecuteNonQuery();

                            count++;
                        }
                        else
                        {
                            github_dotorg_sql = "update 통 set sgno = '', aweekt = '' where sno2 = " + dr2[0].ToString();
                            OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Connsj));
                            cmd4.ExecuteNonQuery();
                        }
                    }
                }
                dr2.Close();

                for (int i = 0; i < ayear3.Count; i++)
                {
                    string myaweekt = get_aweekt_from_yeartable(ayear3[i], Conny);
                    if (myaweekt != "")
                    {
                        // This update is not limited to the current ayoung, so any 통 row pointing
                        // at that anow is refreshed.
                        github_dotorg_sql = "update 통 set aweekt = ? where sgno = ?";
                        OleDbCommand cmd4 = (new OleDbCommand(github_dotorg_sql, Connsj));
                        cmd4.Parameters.AddWithValue("?", myaweekt);
                        cmd4.Parameters.AddWithValue("?", ayear3[i]);
                        cmd4.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Re-derives the area name in 창.sgs from the timetable, first for sj1 and then for sj2,
        /// with the same logic. Each row with a non-empty sgno looks up the year_table rows whose
        /// anow equals it and maps their asubj to an area name. sgs is overwritten only when that
        /// name is non-empty and differs from the stored one.
        /// </summary>
        public void fix_chang_youngyuk_sj_year_time(OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Conny)
        {
            string syear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");

            string github_dotorg_sql = "Select sgno, sno2, sgs From 창";
            OleDbCommand cmd2 = new OleDbCommand(github_dotorg_sql, Connsj1);
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            while (dr2.Read())
            {
                // Empty sgno is skipped here, so the default-name branch of
                // get_cyoungyuk_from_year_table is not reached from this method.
                if (dr2[0].ToString() != "")
                {
                    string js1 = dr2[2].ToString();
                    string js2 = get_cyoungyuk_from_year_table(dr2[0].ToString(), Conny, syear);

                    // Example: a stored sgs of '' with a lookup of '봉사활동' updates the row, while a
                    // stored '봉사활동' with a lookup of '' leaves it unchanged.
                    if (js1 == "" || js2 != js1)
                    {
                        if (js2 != "")
                        {
                            string github_sql2 = "update 창 set sgs = '" + js2 + "' where sno2 = " + dr2[1].ToString();
                            OleDbCommand cmd4 = new OleDbCommand(github_sql2, Connsj1);
                            cmd4.ExecuteNonQuery();
                        }
                    }
                }
            }
            dr2.Close();

            // The second semester database goes through the same steps, and its rows are read and
            // written only through Connsj2.
            github_dotorg_sql = "Select sgno, sno2, sgs From 창";
            OleDbCommand cmd3 = new OleDbCommand(github_dotorg_sql, Connsj2);
            dr2 = cmd3.ExecuteReader();
            while (dr2.Read())
            {
                if (dr2[0].ToString() != "")
                {
                    string js1 = dr2[2].ToString();
                    string js2 = get_cyoungyuk_from_year_table(dr2[0].ToString(), Conny, syear);

                    if (js1 == "" || js2 != js1)
                    {
                        if (js2 != "")
                        {
                            string github_sql2 = "update 창 set sgs = '" + js2 + "' where sno2 = " + dr2[1].ToString();
                            OleDbCommand cmd4 = new OleDbCommand(github_sql2, Connsj2);
                            cmd4.ExecuteNonQuery();
                        }
                    }
                }
            }
            dr2.Close();
        }

        /// <summary>
        /// Returns the area name for the timetable slot whose anow equals sgno. An empty sgno gives
        /// the default 자 area name for the year. If several rows match, the last one read wins, and
        /// if none match the result is ''.
        /// </summary>
        private string get_cyoungyuk_from_year_table(string sgno, OleDbConnection Conny, string syear)
        {
            if (sgno == "")
            {
                if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                {
                    return "자율⋅자치활동";
                }
                else
                {
                    return "자율활동";
                }
            }
            string ss = "";

            string github_dotorg_sql = "Select asubj From year_table where anow = ?";
            OleDbCommand cmd2 = new OleDbCommand(github_dotorg_sql, Conny);
            cmd2.Parameters.AddWithValue("?", sgno);
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            while (dr2.Read())
            {
                ss = get_cy_full(dr2[0].ToString(), syear);
            }
            dr2.Close();

            return ss;
        }

        /// <summary>
        /// Maps a one-character code to its full area name. 자 depends on the year: ayear 1 to 4
        /// gets the variant name, and any other value, including '', gets the plain one. Every code
        /// outside 자, 동, 봉, 진, such as 바 or 통, yields ''.
        /// </summary>
        private string get_cy_full(string a, string syear)
        {
            if (a == "자")
            {
                if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                {
                    return "자율⋅자치활동";
                }
                else
                {
                    return "자율활동";
                }
            }
            else if (a == "동")
            {
                return "동아리활동";
            }
            else if (a == "봉")
            {
                return "봉사활동";
            }
            else if (a == "진")
            {
                return "진로활동";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Opens year_table, sj1, sj2 and sm_md, passes them in that order to the four-argument
        /// overload, then closes them.
        /// </summary>
        public void set_jucha_jindo_new()
        {
            string year_table0 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string year_table1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string year_table2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

            OleDbConnection Conny = new OleDbConnection(year_table0);
            Conny.Open();

            OleDbConnection Connsj1 = new OleDbConnection(year_table1);
            Connsj1.Open();

            OleDbConnection Connsj2 = new OleDbConnection(year_table2);
            Connsj2.Open();

            OleDbConnection ConnGo = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            ConnGo.Open();

            set_jucha_jindo_new(Conny, Connsj1, Connsj2, ConnGo);

            Conny.Close();
            Connsj1.Close();
            Connsj2.Close();
            ConnGo.Close();
        }
    }
}
