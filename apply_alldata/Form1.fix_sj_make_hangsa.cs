/*
 * Repairs and rebuilds course-setup data kept in two parallel Access databases, sj1.mdb and
 * sj2.mdb, using schedule data from sm_md.mdb and year_table.mdb. The row with abase '4' in
 * basesmmd supplies baseno, and several methods use it as the mdno split between the two
 * databases. fix_sj_gojung_jujae applies corrective updates to both sj connections and returns a
 * count; fix_sj_gojung_jujae_applyall runs repair_db only when that count is nonzero.
 * make_hangsa_sj rebuilds table 행 in each sj database. save_2stt writes time_table rows u1 '1' and
 * '2', and set_ilsu_changedsubj later reads row '2''s st2 as its ano boundary. The parameterless
 * overloads open their own Jet connections by relative file name, delegate to the worker overload
 * and then close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.apply_changche_jindo_fill;
using sm_main;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.set_jucha_aweekt_jindo;
using dravalio.schoolmaster.set_jucha_aweekt;
using dravalio.schoolmaster.subj_tong;
using dravalio.schoolmaster.login_com;
using dravalio.schoolmaster.applytime_com;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.smhamsu;


namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        // 교과개설정보 오류 수정 처리(줌) - 일단 담임교사 오류는 삭제(잘못 기록)
        public int fix_sj_gojung_jujae(System.Data.OleDb.OleDbConnection Connsj1, System.Data.OleDb.OleDbConnection Connsj2)
        {
            // The ayear value from usd.ini selects the table list below; "0" returns 0 at once, so
            // no repair is attempted and nothing is counted.
            string umu = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (umu == "0")
            {
                return 0;
            }

            // The table list is the comma-separated orid.ini entry keyed by ayear, plus 통 for
            // ayear "1" or "2", and always A and B. For example, an entry "국,수" with ayear "1"
            // becomes "국,수,통,A,B".
            string tablelist = IniControl.getIni(".\\orid.ini", "subj", umu);
            if (umu == "1" || umu == "2")  // 초3, 초4
            {
                tablelist += ",통";
            }
            tablelist += ",A,B";

            string[] tt = tablelist.Split(',');

            int nchhh = 0;
            string s_sql = "";
            // The same statement runs on both connections, so each listed table must exist in both
            // sj1 and sj2. It clears the 'g' marker in sp1 only on rows that also have an sp_i
            // value.
            foreach (string ass in tt)
            {
                s_sql = "update " + ass + " set sp1 = '' where sp1 = 'g' and sp_i is not null";
                OleDbCommand cmd1b = new OleDbCommand(s_sql, Connsj1);
                nchhh = cmd1b.ExecuteNonQuery();

                cmd1b = new OleDbCommand(s_sql, Connsj2);
                nchhh += cmd1b.ExecuteNonQuery();
            }

            // (창체 순서) 교과 사용주차가 비어 있는 창체
            if (nchhh == 0)
            {
                // This check runs only when the updates above changed nothing. The loop breaks
                // after the first row, so it adds at most one however many rows in 국 have sgno set
                // but aweekt empty.
                OleDbCommand cmdbc = new OleDbCommand("Select sno From 국 Where sgno <> '' and sgno is not null and (aweekt = '' or aweekt is null)", Connsj1);
                OleDbDataReader dtrr = cmdbc.ExecuteReader();
                while(dtrr.Read())
                {
                    nchhh++;
                    break;
                }
                dtrr.Close();
            }

            if (nchhh == 0)
            {
                // The same check is repeated on sj2, but only when sj1 produced no count, so the
                // two databases together add at most one here.
                OleDbCommand cmdbc = new OleDbCommand("Select sno From 국 Where sgno <> '' and sgno is not null and (aweekt = '' or aweekt is null)", Connsj2);
                OleDbDataReader dtrr = cmdbc.ExecuteReader();
                while (dtrr.Read())
                {
                    nchhh++;
                    break;
                }
                dtrr.Close();
            }

            // The flag is set to true here, so every block guarded by it below runs.
            bool ischeck_tongnae = true;  // 영역/교과 검토 체크해제 시 통합형 방과후 자료와 통내 자료 오류 검토하지 않음
            if (umu == "1" || umu == "2")  // 초3, 초4
            {
                // 통합형개설기반 > 방과후 통내 : subj 칸에 공백이 들어 있으면 '알수없음'으로 입력됨
                if (ischeck_tongnae)
                {
                    
                    // For tongnae rows whose subj is one of the three listed values, a subj that
                    // differs from ayoung is overwritten with ayoung. The row is matched by seno,
                    // and each rewritten row adds one to the count.
                    OleDbCommand cmdb1 = new OleDbCommand("Select subj, ayoung, seno From tongnae Where subj in ('즐', '슬', '바')", Connsj1);
                    OleDbDataReader dtr1 = cmdb1.ExecuteReader();
                    while (dtr1.Read())
                    {
                        if (dtr1[0].ToString() != dtr1[1].ToString())
                        {
                            OleDbCommand cmdbcb = new OleDbCommand("update tongnae set subj = '" + dtr1[1].ToString().Replace("'", "''") + "' where seno = " + dtr1[2].ToString(), Connsj1);
                            cmdbcb.ExecuteNonQuery();

                            nchhh++;
                        }
                    }
                    dtr1.Close();
                }
                if (ischeck_tongnae)
                {
                    OleDbCommand cmdb1 = new OleDbCommand("Select subj, ayoung, seno From tongnae Where subj in ('즐', '슬', '바')", Connsj2);
                    OleDbDataReader dtr1 = cmdb1.ExecuteReader();
                    while (dtr1.Read())
                    {
                        if (dtr1[0].ToString() != dtr1[1].ToString())
                        {
                            OleDbCommand cmdbcb = new OleDbCommand("update tongnae set subj = '" + dtr1[1].ToString().Replace("'", "''") + "' where seno = " + dtr1[2].ToString(), Connsj2);
                            cmdbcb.ExecuteNonQuery();

                            nchhh++;
                        }
                    }
                    dtr1.Close();
                }

                // The popup is created only for its repair method and is disposed afterwards. A
                // true result adds one to the count, whatever number of rows the method changed.
                popup_subj_edit subj_edit = new popup_subj_edit(1);
                if (subj_edit.fix_jujaetonghap_tonghao_youngyuk(umu, Connsj1, Connsj2))
                {
                    nchhh++;  // 통합형 제목 영역
                }
                subj_edit.Dispose();
            }


            // 방과후 통내 sgno 자료 처리
            if (ischeck_tongnae)
            {
                // This pass only counts and updates nothing. For each tongnae row it reads the row
                // in the table that conv_y_to_chang picks from subj, matched by sp_i = seno. A
                // differing sgno adds one per tongnae row, because the inner loop breaks at the
                // first mismatch.
                OleDbCommand cmdofcs = new OleDbCommand("Select sgno, seno, subj From tongnae", Connsj1);
                OleDbDataReader dtrfcs = cmdofcs.ExecuteReader();

                while (dtrfcs.Read())
                {
                    // The tongnae seno is spliced in unquoted as a number, and the table name
                    // comes straight from conv_y_to_chang, so both must yield valid SQL for every
                    // tongnae row.
                    OleDbCommand cmdrff = new OleDbCommand("Select sgno From " + conv_y_to_chang(dtrfcs[2].ToString()) + " where sp_i = " + dtrfcs[1].ToString(), Connsj1);
                    OleDbDataReader dtrfrr = cmdrff.ExecuteReader();
                    while (dtrfrr.Read())
                    {
                        if (dtrfcs[0].ToString() != dtrfrr[0].ToString())
                        {
                            nchhh++;
                            break;
                        }
                    }
                    dtrfrr.Close();
                }
                dtrfcs.Close();
            }
            if (ischeck_tongnae)
            {
                // This is the same sgno comparison on sj2, counted separately, so a tongnae row
                // that mismatches in both databases adds two.
                OleDbCommand cmdofcs = new OleDbCommand("Select sgno, seno, subj From tongnae", Connsj2);
                OleDbDataReader dtrfcs = cmdofcs.ExecuteReader();

                while (dtrfcs.Read())
                {
                    OleDbCommand cmdrff = new OleDbCommand("Select sgno From " + conv_y_to_chang(dtrfcs[2].ToString()) + " where sp_i = " + dtrfcs[1].ToString(), Connsj2);
                    OleDbDataReader dtrfrr = cmdrff.ExecuteReader();
                    while (dtrfrr.Read())
                    {
                        if (dtrfcs[0].ToString() != dtrfrr[0].ToString())
                        {
                            nchhh++;
                            break;
                        }
                    }
                    dtrfrr.Close();
                }
                dtrfcs.Close();
            }

            // 창체 sgs 항목 처리
            if (ischeck_tongnae)
            {
                // The pass fills an empty sgs on 창 rows that already have a sgno. The value comes
                // from the subj of the tongnae row whose seno equals the row's sp_i, expanded by
                // conv_chang_youngyukfull with the current ayear.
                OleDbCommand cmdb1 = new OleDbCommand("Select sno2, sp_i From 창 where sgs = '' and sgno <> ''", Connsj1);
                OleDbDataReader dtr1 = cmdb1.ExecuteReader();
                while (dtr1.Read())
                {
                    // Rows without sp_i are skipped, which keeps an empty value out of the numeric
                    // "seno = " condition.
                    if (dtr1[1].ToString() != "")
                    {
                        OleDbCommand cmdbtt = new OleDbCommand("Select subj From tongnae where seno = " + dtr1[1].ToString(), Connsj1);
                        OleDbDataReader dtertt = cmdbtt.ExecuteReader();
                        while (dtertt.Read())
                        {
                            string stt = dtertt[0].ToString();

                            // Only subjects accepted by is_changchey are written. Any other
                            // tongnae subj leaves sgs empty and is not counted.
                            if (is_changchey(stt))
                            {
                                OleDbCommand cmdbcb = new OleDbCommand("update 창 set sgs = '" + conv_chang_youngyukfull(stt, umu).Replace("'", "''") + "' where sno2 = " + dtr1[0].ToString(), Connsj1);
                                cmdbcb.ExecuteNonQuery();

                                nchhh++;
                            }
                        }
                        dtertt.Close();
                    }
                }
                dtr1.Close();
            }

            if (ischeck_tongnae)
            {
                // This is the same sgs fill on sj2, with lookups and updates kept on the sj2
                // connection.
                OleDbCommand cmdb1 = new OleDbCommand("Select sno2, sp_i From 창 where sgs = '' and sgno <> ''", Connsj2);
                OleDbDataReader dtr1 = cmdb1.ExecuteReader();
                while (dtr1.Read())
                {
                    if (dtr1[1].ToString() != "")
                    {
                        OleDbCommand cmdbtt = new OleDbCommand("Select subj From tongnae where seno = " + dtr1[1].ToString(), Connsj2);
                        OleDbDataReader dtertt = cmdbtt.ExecuteReader();
                        while (dtertt.Read())
                        {
                            string stt = dtertt[0].ToString();

                            if (is_changchey(stt))
                            {
                                OleDbCommand cmdbcb = new OleDbCommand("update 창 set sgs = '" + conv_chang_youngyukfull(stt, umu).Replace("'", "''") + "' where sno2 = " + dtr1[0].ToString(), Connsj2);
                                cmdbcb.ExecuteNonQuery();

                                nchhh++;
                            }
                        }
                        dtertt.Close();
                    }
                }
                dtr1.Close();
            }


            // The total mixes rows changed, mismatches found and boolean hits. Callers should
            // treat it only as zero versus nonzero.
            return nchhh;
        }

        // 교과개설 수정 (여기에도 방과후 통내 sgno 자료 처리)
        public int fix_sj_gojung_jujae_applyall()
        {
            // The window's current position and size are passed on so that the repair form can be
            // placed over it.
            Point pp = TopLevelControl.Location;
            Size ss = TopLevelControl.Size;

            return fix_sj_gojung_jujae_applyall(pp, ss);
        }
        public int fix_sj_gojung_jujae_applyall(Point pp, Size ss)
        {
            // repair_db(true) runs only when the check reports something. The Form_smhamsu
            // instance is created in mode 1 for that call and disposed straight after, so nothing
            // is shown or kept for later.
            int nchhh = fix_sj_gojung_jujae();
            if (nchhh != 0)
            {
                Form_smhamsu smhamsu1 = new Form_smhamsu(1, pp, ss);
                smhamsu1.repair_db(true);
                smhamsu1.Dispose();
            }

            return nchhh;
        }



        // 교과개설정보 최초 제작하기 (방학후 학사일정 보고 이후부터) // 기본편람 관련 sm_md.mdb > basesmmd, huhangsa, hangsasubj
        public void make_hangsa_sj()
        {
            // The data sources are bare file names, so Jet resolves them against the process's
            // current directory rather than the executable's folder.
            string conn_s1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            string conn_s2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            string conn_s3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string conn_s4 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection(conn_s1);
            Conn_smmd.Open();
            System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection(conn_s2);
            Conny.Open();
            System.Data.OleDb.OleDbConnection Conn_sj1 = new System.Data.OleDb.OleDbConnection(conn_s3);
            Conn_sj1.Open();
            System.Data.OleDb.OleDbConnection Conn_sj2 = new System.Data.OleDb.OleDbConnection(conn_s4);
            Conn_sj2.Open();

            // All four connections are opened before the worker runs and closed after it returns.
            make_hangsa_sj(Conn_smmd, Conny, Conn_sj1, Conn_sj2);

            Conn_smmd.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
            Conny.Close();
        }
        public void make_hangsa_sj(System.Data.OleDb.OleDbConnection Conn_smmd, System.Data.OleDb.OleDbConnection Conny, System.Data.OleDb.OleDbConnection Conn_sj1, System.Data.OleDb.OleDbConnection Conn_sj2)
        {
            string baseno = "";

            // Only the first basesmmd row with abase '4' is read. If there is none, baseno stays
            // empty and the whole rebuild below is skipped, so the existing 행 rows in both sj
            // databases are left as they were.
            OleDbCommand cmd1a = new OleDbCommand("Select baseno From basesmmd  Where abase = '4'", Conn_smmd);
            OleDbDataReader dtr1 = cmd1a.ExecuteReader();
            // If there is no base row, baseno is left empty.
            if (dtr1.Read())
            {
                baseno = dtr1[0].ToString();
            }
            dtr1.Close();

            if (baseno != "")
            {
                // 불필요 기본편람 자료 정리하기 (특별활동계획 11 주차 자료 비우기)
                OleDbCommand cmd1a2 = new OleDbCommand("Select ahmd, huchasi, huyear, ahname, sno From hangsasubj", Conn_smmd);
                // The pruning pass deletes each hangsasubj row whose ahmd, huchasi, huyear and
                // ahname have no matching huhangsa row on shmd, huchasi, huyear and nayoung. Only
                // rows that still match survive into the rebuild.
                OleDbDataReader dtr12 = cmd1a2.ExecuteReader();

                while (dtr12.Read())
                {
                    OleDbCommand cmd122 = new OleDbCommand("Select nayoung From huhangsa where shmd = '" + dtr12[0].ToString().Replace("'", "''") + "' and huchasi = '" + dtr12[1].ToString().Replace("'", "''") + "'and huyear = '" + dtr12[2].ToString().Replace("'", "''") + "' and nayoung = '" + dtr12[3].ToString().Replace("'", "''") + "'", Conn_smmd);
                    OleDbDataReader dtr122 = cmd122.ExecuteReader();
                    if (!dtr122.HasRows)
                    {
                        OleDbCommand cmd12b = new OleDbCommand("delete from hangsasubj where sno = " + dtr12[4].ToString(), Conn_smmd);
                        cmd12b.ExecuteNonQuery();
                    }
                    dtr122.Close();
                }
                dtr12.Close();



                // 개설기반정보 수정 조회 (year_table.mdb > 교과개설)
                string anow_cha = year_sql();

                // The text from year_sql is appended directly after the baseno number in both
                // hangsasubj queries. It therefore has to be empty or a continuation of the WHERE
                // condition. Table 행 in sj1 is emptied here, so it ends up holding only this
                // rebuild's rows.
                OleDbCommand cmddd = new OleDbCommand("Delete From 행", Conn_sj1);
                cmddd.ExecuteNonQuery();



                // These scratch variables are reset at the top of each row, so values never leak
                // from one hangsasubj row to the next.
                string anow_val;
                string aweekt_val;

                string ayoung;
                string sdan;

                string[] arr2;

                string s4, s5;

                string[] arrEx;

                // 1학기 수업 뒷자리 배치
                cmd1a2 = new OleDbCommand("Select ahsubjcon, ahname, ahsubj, sp_t, ahmd, ahchasi, ayoung, sp3, sp2, exx From hangsasubj" + " where mdno < " + baseno + anow_cha + " order by ano ", Conn_smmd);
                // Rows with mdno below baseno go to sj1 in ano order. k restarts at 1 for each
                // database and becomes the sno column, so sno runs 1, 2, 3 … in insertion order.
                dtr1 = cmd1a2.ExecuteReader();
                int k = 1;
                while (dtr1.Read())
                {
                    anow_val = "";
                    aweekt_val = "";
                    // The week data is looked up by adate = ahmd and achasi = ahchasi, and only
                    // the first matching year_table row is used. When there is no match, sgno and
                    // aweekt are written as empty strings.
                    cmd1a2 = new OleDbCommand("Select anow, aweekt From year_table Where adate = '" + dtr1[4].ToString().Replace("'", "''") + "' and achasi = '" + dtr1[5].ToString().Replace("'", "''") + "'", Conny);
                    OleDbDataReader dtr1a2 = cmd1a2.ExecuteReader();
                    while (dtr1a2.Read())
                    {
                        anow_val = dtr1a2[0].ToString();
                        aweekt_val = dtr1a2[1].ToString();
                        break;
                    }
                    dtr1a2.Close();

                    ayoung = "";
                    // ayoung is copied only when the first character of ahsubj is one that ischang
                    // accepts. Other subjects get an empty ayoung. The indexing requires ahsubj to
                    // be non-empty.
                    if (ischang(dtr1[2].ToString()[0].ToString()))
                    {
                        ayoung = dtr1[6].ToString();
                    }
                    sdan = dtr1[7].ToString();
                    s4 = "";
                    s5 = "";
                    // sp2 is split on 'レ' to give scs and sct. For example, "XレY" gives "X" and
                    // "Y", while a value without the separator leaves both empty; any parts after
                    // the second are ignored.
                    arr2 = dtr1[8].ToString().Split('レ');
                    if (arr2.Length >= 2)
                    {
                        s4 = arr2[0];
                        s5 = arr2[1];
                    }

                    // exx is always turned into exactly five fields, which fill stjun, sgs, sgt,
                    // allnae and sjun in that order.
                    arrEx = get_exx(dtr1[9].ToString());

                    // The subj column holds convert_goju_subj_name2 of the first character of
                    // ahsubj; it is the one value not passed through the quote doubling. GetString
                    // on columns 0 to 2 expects non-null text there.
                    cmddd = new OleDbCommand("insert into 행(sno, nae, sub, subj, sp_t, sgno, aweekt, ayoung, sdan, scs, sct, stjun, sgs, sgt, allnae, sjun) values(" + k.ToString() + ", '" + dtr1.GetString(0).Replace("'", "''") + "', '" + dtr1.GetString(1).Replace("'", "''") + "', '" + convert_goju_subj_name2(dtr1.GetString(2)[0]).ToString() + "', '" + dtr1[3].ToString().Replace("'", "''") + "', '" + anow_val.Replace("'", "''") + "', '" + aweekt_val.Replace("'", "''") + "', '" + ayoung.Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + s4.Replace("'", "''") + "', '" + s5.Replace("'", "''") + "', '" + arrEx[0].Replace("'", "''") + "', '" + arrEx[1].Replace("'", "''") + "', '" + arrEx[2].Replace("'", "''") + "', '" + arrEx[3].Replace("'", "''") + "', '" + arrEx[4].Replace("'", "''") + "')", Conn_sj1);
                    cmddd.ExecuteNonQuery();

                    k++;
                }
                dtr1.Close();


                // 2학기 수업 뒷자리 배치
                cmddd = new OleDbCommand("Delete From 행", Conn_sj2);
                // The sj2 table is cleared only after sj1 has been filled, so a failure in the
                // first loop leaves sj2's old rows in place.
                cmddd.ExecuteNonQuery();

                // The condition mdno >= baseno is the complement of the first query, so with the
                // same year_sql text every surviving hangsasubj row lands in exactly one of the
                // two databases.
                cmd1a2 = new OleDbCommand("Select ahsubjcon, ahname, ahsubj, sp_t, ahmd, ahchasi, ayoung, sp3, sp2, exx From hangsasubj" + " where mdno >= " + baseno + anow_cha + " order by ano ", Conn_smmd);
                dtr1 = cmd1a2.ExecuteReader();
                k = 1;
                while (dtr1.Read())
                {
                    anow_val = "";
                    aweekt_val = "";
                    cmd1a2 = new OleDbCommand("Select anow, aweekt From year_table Where adate = '" + dtr1[4].ToString().Replace("'", "''") + "' and achasi = '" + dtr1[5].ToString().Replace("'", "''") + "'", Conny);
                    OleDbDataReader dtr1a2 = cmd1a2.ExecuteReader();
                    while (dtr1a2.Read())
                    {
                        anow_val = dtr1a2[0].ToString();
                        aweekt_val = dtr1a2[1].ToString();
                        break;
                    }
                    dtr1a2.Close();

                    ayoung = "";
                    if (ischang(dtr1[2].ToString()[0].ToString()))
                    {
                        ayoung = dtr1[6].ToString();
                    }
                    sdan = dtr1[7].ToString();
                    s4 = "";
                    s5 = "";
                    arr2 = dtr1[8].ToString().Split('レ');
                    if (arr2.Length >= 2)
                    {
                        s4 = arr2[0];
                        s5 = arr2[1];
                    }

                    arrEx = get_exx(dtr1[9].ToString());

                    // The column mapping is identical to the first loop, so 행 has the same layout
                    // in sj1 and sj2.
                    cmddd = new OleDbCommand("insert into 행(sno, nae, sub, subj, sp_t, sgno, aweekt, ayoung, sdan, scs, sct, stjun, sgs, sgt, allnae, sjun) values(" + k.ToString() + ", '" + dtr1.GetString(0).Replace("'", "''") + "', '" + dtr1.GetString(1).Replace("'", "''") + "', '" + convert_goju_subj_name2(dtr1.GetString(2)[0]).ToString() + "', '" + dtr1[3].ToString().Replace("'", "''") + "', '" + anow_val.Replace("'", "''") + "', '" + aweekt_val.Replace("'", "''") + "', '" + ayoung.Replace("'", "''") + "', '" + sdan.Replace("'", "''") + "', '" + s4.Replace("'", "''") + "', '" + s5.Replace("'", "''") + "', '" + arrEx[0].Replace("'", "''") + "', '" + arrEx[1].Replace("'", "''") + "', '" + arrEx[2].Replace("'", "''") + "', '" + arrEx[3].Replace("'", "''") + "', '" + arrEx[4].Replace("'", "''") + "')", Conn_sj2);
                    cmddd.ExecuteNonQuery();

                    k++;

                }
                dtr1.Close();
            }
        }

        /// <summary>
        /// Splits on 'レ' and returns exactly five strings, filling missing parts with "" and
        /// dropping any beyond the fifth. For example, "aレbレc" gives {"a","b","c","",""}. An empty
        /// input gives five empty strings, because Split always returns at least one element.
        /// </summary>
        private string[] get_exx(string nn) // 줌
        {
            string sd1 = "";
            string sd2 = "";
            string sd3 = "";
            string sd4 = "";
            string sd5 = "";

            string[] arr1 = nn.Split('レ');
            sd1 = arr1[0];
            try
            {
                if (arr1.Length > 1)
                {
                    sd2 = arr1[1];
                }
                if (arr1.Length > 2)
                {
                    sd3 = arr1[2];
                }
                if (arr1.Length > 3)
                {
                    sd4 = arr1[3];
                }
                if (arr1.Length > 4)
                {
                    sd5 = arr1[4];
                }
            }
            catch
            {
            }

            return new string[] { sd1, sd2, sd3, sd4, sd5 };
        }

        /// <summary>
        /// Returns true only for these five exact one-character strings; longer strings and empty
        /// strings return false.
        /// </summary>
        private bool ischang(string s)
        {
            if (s == "자" || s == "동" || s == "봉" || s == "진" || s == "안")
            {
                return true;
            }
            return false;
        }

        // smhamsu.dll 기본편람 정보, 9월 이후 2학기 개설 : 2s1t와 같은 4자리
        public bool save_2stt(System.Data.OleDb.OleDbConnection Conny, System.Data.OleDb.OleDbConnection Conn_smmd)
        {
            // These defaults are written when there is no abase '4' row: both time_table rows then
            // get st2 "0" and stw "0", and the method returns false.
            bool b1 = false;
            string md1 = "99";
            int md1b = 0;
            string yearw2_1 = "0";
            string w2_1 = "0";
            string w2_2 = "0";

            OleDbCommand cmd = new OleDbCommand("Select basemd, baseno From basesmmd Where abase = '4' ", Conn_smmd);
            OleDbDataReader dtr = cmd.ExecuteReader();
            if (dtr.HasRows)
            {
                b1 = true;
                dtr.Read();
                md1 = dtr[0].ToString();
                // baseno must parse as an integer, or int.Parse throws before any time_table
                // update.
                md1b = int.Parse(dtr[1].ToString());

                // The Read result is not checked, so the sm_md row for basemd has to exist for the
                // indexers below to return data.
                OleDbCommand cmd1 = new OleDbCommand("Select mdno, atweek, ay From sm_md Where amd = '" + md1.Replace("'", "''") + "' ", Conn_smmd);
                OleDbDataReader dtr1 = cmd1.ExecuteReader();
                dtr1.Read();
                string tttt1 = dtr1[0].ToString();
                string tttt2 = dtr1[1].ToString();
                string aaayy = dtr1[2].ToString();
                dtr1.Close();
                // The second-term start week depends on the weekday in ay. For "월" with atweek
                // "23", stw becomes "22" for row '1' and "23" for row '2'.
                if (aaayy == "월")
                {
                    int w22 = int.Parse(tttt2) - 1;
                    w2_1 = w22.ToString();
                    w2_2 = tttt2;
                }
                else if (aaayy == "일")
                {
                    // For "일" the start moves to the next mdno, and md1b keeps that incremented
                    // value for row '1''s st2. If the next row has atweek "24", the values become
                    // "23" and "24".
                    md1b++;
                    cmd1 = new OleDbCommand("Select atweek From sm_md Where mdno = " + md1b.ToString() + " ", Conn_smmd);
                    dtr1 = cmd1.ExecuteReader();
                    dtr1.Read();
                    tttt2 = dtr1[0].ToString();
                    dtr1.Close();
                    w2_1 = (int.Parse(tttt2) - 1).ToString();
                    w2_2 = tttt2;
                }
                else
                {
                    // For any other weekday both rows get the base row's own week number
                    // unchanged.
                    w2_1 = w2_2 = tttt2;
                }

                cmd1 = new OleDbCommand("Select yno From casear Where amd = '" + md1.Replace("'", "''") + "' ", Conny);
                dtr1 = cmd1.ExecuteReader();
                dtr1.Read();
                yearw2_1 = dtr1[0].ToString();
                // For "일" only the text after the first '.' of yno is kept, so "2.5" becomes "5".
                // A yno without '.' would make the index throw.
                if (aaayy == "일")
                {
                    yearw2_1 = yearw2_1.Split('.')[1];
                }
                dtr1.Close();
            }
            dtr.Close();

            // Row u1 '1' stores the mdno boundary in st2. Row u1 '2' stores the casear yno value
            // there, and set_ilsu_changedsubj later uses that value as its ano split.
            OleDbCommand cmz2 = new OleDbCommand("update time_table set st2 = '" + md1b.ToString() + "', stw = '" + w2_1.Replace("'", "''") + "' where u1= '1'", Conny);
            cmz2.ExecuteNonQuery();

            cmz2 = new OleDbCommand("update time_table set st2 = '" + yearw2_1.Replace("'", "''") + "', stw = '" + w2_2.Replace("'", "''") + "' where u1= '2'", Conny);
            cmz2.ExecuteNonQuery();

            return b1;
        }

        // 역 연수 활용 정리 "5.3" "1.2" "3.1"
        public void ypmakeone()
        {
            string conn_s1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection(conn_s1);
            Conn_smmd.Open();

            ypmakeone(Conn_smmd);

            Conn_smmd.Close();
        }
        public void ypmakeone(System.Data.OleDb.OleDbConnection Conn_smmd)
        {
            // lastweek in inis.ini must be an integer; it is the last week written to yptwo.
            int lastatweek = int.Parse(IniControl.getIni(".\\inis.ini", "ayear", "lastweek"));

            List<string> daylist = new List<string>();
            OleDbCommand cmd;
            OleDbDataReader dtr;

            // A basesmmd row with abase '4' and a numeric baseno is required here; the Read result
            // is not checked.
            cmd = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", Conn_smmd);
            dtr = cmd.ExecuteReader();
            dtr.Read();
            int baseno = int.Parse(dtr[0].ToString());
            dtr.Close();

            // 여러번 방학후 6번째주 범위
            int ypbefore7 = -1;
            int ypafter = -1;

            // 방학 전 6주차
            int mdnobefore7 = baseno - 1;
            // The day just before baseno decides the split. For example, atweek "18" with ay "수"
            // sets both ypbefore7 and ypafter to 18. With ay "토" ypafter becomes 19, and with "일"
            // both stay -1.
            cmd = new OleDbCommand("Select atweek, ay From sm_md Where mdno = " + mdnobefore7.ToString(), Conn_smmd);
            dtr = cmd.ExecuteReader();
            dtr.Read();
            string ayyyy = dtr[1].ToString();
            string trysweekbefore = dtr[0].ToString();
            if (ayyyy != "일")
            {
                ypbefore7 = int.Parse(trysweekbefore);
                if (ayyyy == "토")
                {
                    ypafter = ypbefore7 + 1;
                }
                else
                {
                    ypafter = ypbefore7;
                }
            }
            dtr.Close();

            // 방학 후 1주차
            if (ypbefore7 == -1)
            {
                // When the day before baseno is a "일", the day after it is used instead: its
                // atweek becomes ypafter and one less becomes ypbefore7. For example, "19" gives
                // 18 and 19.
                mdnobefore7 = baseno + 1;
                cmd = new OleDbCommand("Select atweek, ay From sm_md Where mdno = " + mdnobefore7.ToString(), Conn_smmd);
                dtr = cmd.ExecuteReader();
                dtr.Read();
                if (dtr[1].ToString() != "일")
                {
                    ypafter = int.Parse(dtr[0].ToString());
                    ypbefore7 = ypafter - 1;
                }
                dtr.Close();
            }

            // 방학 전 일정 정리 ypone
            cmd = new OleDbCommand("delete from ypone", Conn_smmd);
            // Both week tables are emptied first, so after the run they contain only the weeks
            // rebuilt here.
            cmd.ExecuteNonQuery();
            cmd = new OleDbCommand("delete from yptwo", Conn_smmd);
            cmd.ExecuteNonQuery();

            int yearw1, hakw;
            string datre1, datrefirst;
            // Week i collects the amd of every day before baseno whose atweek is i. pm is the part
            // of the first amd before '.', and pd is the first amd and the last amd joined by "~".
            // There is no ORDER BY, so first and last follow the reader's row order. A week with
            // no days makes daylist[0] throw.
            for (int i = 1; i <= ypbefore7; i++)
            {
                cmd = new OleDbCommand("Select amd, atweek From sm_md Where mdno < " + baseno.ToString() + " and atweek = '" + i.ToString() + "' ", Conn_smmd);
                dtr = cmd.ExecuteReader();
                while (dtr.Read())
                {
                    daylist.Add(dtr[0].ToString());
                }
                dtr.Close();

                yearw1 = i;
                hakw = daylist.Count - 1;
                datre1 = daylist[0] + "~" + daylist[hakw];
                datrefirst = daylist[0].ToString().Split('.')[0];
                cmd = new OleDbCommand("insert into ypone(pm, pw, pd) values('" + datrefirst.Replace("'", "''") + "'," + yearw1.ToString() + ",'" + datre1.Replace("'", "''") + "')", Conn_smmd);
                cmd.ExecuteNonQuery();
                daylist.Clear();
            }

            // 방학 후 일정 정리 yptwo
            
            // 학사일정 범위 주차 일수 yw (방학후 6주차 이후)
            int j = ypafter;
            int yw = 1;
            // The weeks from ypafter to lastweek are built from days at or after baseno into
            // yptwo. When ypafter equals ypbefore7, that shared week appears in both tables, split
            // at baseno.
            for (; j <= lastatweek; j++)
            {
                cmd = new OleDbCommand("Select amd, atweek From sm_md Where mdno >=  " + baseno.ToString() + " and atweek = '" + j.ToString() + "' ", Conn_smmd);
                dtr = cmd.ExecuteReader();
                while (dtr.Read())
                {
                    daylist.Add(dtr[0].ToString());
                }
                dtr.Close();

                yearw1 = j;
                hakw = daylist.Count - 1;
                datre1 = daylist[0].ToString() + "~" + daylist[hakw].ToString();
                datrefirst = daylist[0].ToString().Split('.')[0];
                cmd = new OleDbCommand("insert into yptwo(pm, pw, pd) values('" + datrefirst.Replace("'", "''") + "'," + yearw1.ToString() + ",'" + datre1.Replace("'", "''") + "')", Conn_smmd);
                cmd.ExecuteNonQuery();
                daylist.Clear();
                yw++;
            }
        }

        // 통기반 시간표, 일정 오류 (줌) - 토요일 수업 누락
        public void set_ilsu_changedsubj()
        {
            string conn11 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection(conn11);
            Conny.Open();

            set_ilsu_changedsubj(Conny);

            Conny.Close();
        }
        public void set_ilsu_changedsubj(System.Data.OleDb.OleDbConnection Conny)
        {
            // st2 of row u1 '2' is spliced in unquoted as the ano boundary between the two halves,
            // so it must be numeric text.
            OleDbCommand cmdychk3 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
            OleDbDataReader dtr3 = cmdychk3.ExecuteReader();
            dtr3.Read();
            string lastindex = dtr3[0].ToString();
            dtr3.Close();

            // Every earlier mark is reset from '5' to '1' first, so each run recomputes the marks
            // from the current timetable alone.
            string cmdstr = "update year_table set ailsu = '1' where ailsu = '5'";
            OleDbCommand cmdychk3b = new OleDbCommand(cmdstr, Conny);
            cmdychk3b.ExecuteNonQuery();

            // The first 60 columns of the time_table row are read as 6 days × 10 periods in
            // day-major order, keeping only the first character of each cell. For example, 화
            // period 3 is index 1×10+3 = 13.
            List<string> aloadList = new List<string>(60);
            string[] aday_arr = new string[] { "월", "화", "수", "목", "금", "토" };
            string[] achasi_arr = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

            // 통통 자료 가져오기
            cmdychk3 = new OleDbCommand("Select * From time_table Where u1 = '1' ", Conny);
            dtr3 = cmdychk3.ExecuteReader();
            dtr3.Read();
            for (int j = 0; j < 60; j++)
            {
                if (dtr3[j].ToString() != "")
                {
                    aloadList.Add(dtr3[j].ToString()[0].ToString());
                }
                else
                {
                    aloadList.Add("");
                }
            }
            dtr3.Close();

            int k1 = 0;
            for (int j1 = 0; j1 < 6; j1++)
            {
                for (int k2 = 0; k2 < 10; k2++)
                {
                    // For each day and period slot, every year_table row before the boundary that
                    // is still '1' is checked against the slot's subject. A row that
                    // isdifferentsubj2 reports as different is marked '5' by its ano.
                    cmdychk3 = new OleDbCommand("Select ano, asubj  From year_table Where ano < " + lastindex + " and ailsu = '1' and aday = '" + aday_arr[j1] + "' and achasi = '" + achasi_arr[k2] + "'", Conny);
                    dtr3 = cmdychk3.ExecuteReader();
                    while (dtr3.Read())
                    {
                        if (isdifferentsubj2(dtr3[1].ToString(), aloadList[k1]))
                        {
                            cmdstr = "update year_table set ailsu = '5' where ano = " + dtr3[0].ToString();
                            OleDbCommand cmdychk4 = new OleDbCommand(cmdstr, Conny);
                            cmdychk4.ExecuteNonQuery();
                        }
                    }
                    dtr3.Close();

                    // k1 advances once per slot in the same day-then-period order in which
                    // aloadList was filled, keeping both in step.
                    k1++;
                }
            }



            // 통통 자료 가져오기
            aloadList.Clear();
            // The second half repeats the marking with the u1 '2' template for rows at or after
            // the boundary.
            cmdychk3 = new OleDbCommand("Select * From time_table Where u1 = '2' ", Conny);
            dtr3 = cmdychk3.ExecuteReader();
            dtr3.Read();
            for (int j = 0; j < 60; j++)
            {
                if (dtr3[j].ToString() != "")
                {
                    aloadList.Add(dtr3[j].ToString()[0].ToString());
                }
                else
                {
                    aloadList.Add("");
                }
            }
            dtr3.Close();

            k1 = 0;
            for (int j1 = 0; j1 < 6; j1++)
            {
                for (int k2 = 0; k2 < 10; k2++)
                {
                    cmdychk3 = new OleDbCommand("Select ano, asubj  From year_table Where ano >= " + lastindex + " and ailsu = '1' and aday = '" + aday_arr[j1] + "' and achasi = '" + achasi_arr[k2] + "'", Conny);
                    dtr3 = cmdychk3.ExecuteReader();
                    while (dtr3.Read())
                    {
                        if (isdifferentsubj2(dtr3[1].ToString(), aloadList[k1]))
                        {
                            cmdstr = "update year_table set ailsu = '5' where ano = " + dtr3[0].ToString();
                            OleDbCommand cmdychk4 = new OleDbCommand(cmdstr, Conny);
                            cmdychk4.ExecuteNonQuery();
                        }
                    }
                    dtr3.Close();

                    k1++;
                }
            }
        }


        // year301
        public bool apply_yeartable()
        {
            // The end argument is "2." followed by yun2 from inis.ini, so yun2 "12" gives "2.12".
            // The start is always "3.1".
            string y1 = IniControl.getIni(".\\inis.ini", "ayear", "yun2");
            string rrrr = "2." + y1;
            return apply_yeartable("3.1", rrrr);
        }

        /// <summary>
        /// Opens the four databases by relative file name, passes them to the six-argument
        /// overload, closes them and returns that overload's result.
        /// </summary>
        public bool apply_yeartable(string aaa, string bbb)  // 1학기 방학(12) ~ 2학기 방학(end of school year)
        {
            string conn_s1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            System.Data.OleDb.OleDbConnection Conn_sj1 = new System.Data.OleDb.OleDbConnection(conn_s1);
            Conn_sj1.Open();

            string conn_s1b = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            System.Data.OleDb.OleDbConnection Conn_sj2 = new System.Data.OleDb.OleDbConnection(conn_s1b);
            Conn_sj2.Open();

            string conn_s2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
            System.Data.OleDb.OleDbConnection Conny = new System.Data.OleDb.OleDbConnection(conn_s2);
            Conny.Open();

            string conn_s3 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            System.Data.OleDb.OleDbConnection Conn_smmd = new System.Data.OleDb.OleDbConnection(conn_s3);
            Conn_smmd.Open();

            bool b1 = apply_yeartable(aaa, bbb, Conny, Conn_smmd, Conn_sj1, Conn_sj2);

            Conn_sj1.Close();
            Conn_sj2.Close();
            Conny.Close();
            Conn_smmd.Close();

            return b1;
        }
    }
}
