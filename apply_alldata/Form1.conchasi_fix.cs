/*
 * Renames lesson names that repeat inside one sdan group by appending a running count such as "
 * -1-". It works separately for each semester database (sj1.mdb, sj2.mdb) and carries each new
 * name over to the 행 table and to the hangsasubj tables in sm_md.mdb. The set_conchasi_fix
 * overloads form a chain. The outer overloads open the semester databases that ahakgi selects,
 * plus sm_md.mdb and year_table.mdb, and the seven-argument overload does the work; every overload
 * returns early when the autochasi setting in smm.ini is "0". The older set_chasi_* methods write
 * a per-group position (scs) and total (sct) that run across both semester databases. The
 * new_set_danchuck methods hand the year to sm_main.pop_danchuk, and they share the ayear field
 * with set_conchasi_fix, each filling it from usd.ini when it is empty.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;


using dravalio.schoolmaster.inicls;

using dravalio.schoolmaster.smhamsu;

using dravalio.schoolmaster.g_siilsu_get;

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// For each listed subject table, gives every row its position (scs) and its group total
        /// (sct) within its sdan group, counting rows from both semester connections. Example: an
        /// sdan with 3 rows in Connsj1 and 2 rows in Connsj2 gets sct 5 on all five rows, scs 1 to
        /// 3 in Connsj1 and scs 4 to 5 in Connsj2. Both connections must already be open, and each
        /// list entry is used directly as a table name.
        /// </summary>
        public void set_chasi_subj2_old(List<string> subj_list, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            // An empty list returns before the settings file is read.
            if (subj_list.Count == 0) return;
            // Here the autochasi switch is read from smm.ini relative to the current directory,
            // while set_conchasi_fix reads it under Application.StartupPath; the value "0" turns
            // numbering off.
            if (IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0") return;

            foreach (string subj_str in subj_list)
            {
                // The "창" table goes to set_chasi_subj2_chang and skips the counting below.
                if (subj_str == "창")
                {
                    set_chasi_subj2_chang(subj_str, Connsj1, Connsj2);
                }
                else
                {
                    //fill된 차시 검사
                    List<string> lb_dan_jname = new List<string>(500);
                    // These three lists run in parallel. Index i of lb_dan_jname names an sdan,
                    // lb_massu[i] counts that sdan's rows over both databases, and lb_gansu[i]
                    // holds the last position handed out.
                    List<int> lb_massu = new List<int>(500);
                    List<int> lb_gansu = new List<int>(500);

                    // Ordering by sno fixes the order in which positions are handed out in the
                    // later passes; the counting passes only need the sdan column.
                    string sql = "Select sno, sdan From " + subj_str + " order by sno";
                    OleDbCommand cmd = new OleDbCommand(sql, Connsj1);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    int now_idx;
                    while (reader.Read())
                    {
                        // A linear IndexOf lookup. The first sighting of an sdan starts its count
                        // at 1 and its position at 0.
                        now_idx = lb_dan_jname.IndexOf(reader[1].ToString());
                        if (now_idx == -1)
                        {
                            lb_dan_jname.Add(reader[1].ToString());
                            lb_massu.Add(1);
                            lb_gansu.Add(0);

                        }
                        else
                        {
                            lb_massu[now_idx] += 1;
                        }
                    }
                    reader.Close();

                    // The same query on the second database adds to the same counters, so each
                    // total covers both semesters, and sdan values that appear only there are
                    // added as new groups.
                    OleDbCommand cmd2 = new OleDbCommand(sql, Connsj2);
                    reader = cmd2.ExecuteReader();
                    while (reader.Read())
                    {
                        now_idx = lb_dan_jname.IndexOf(reader[1].ToString());
                        if (now_idx == -1)
                        {
                            lb_dan_jname.Add(reader[1].ToString());
                            lb_massu.Add(1);
                            lb_gansu.Add(0);
                        }
                        else
                        {
                            lb_massu[now_idx] += 1;
                        }
                    }
                    reader.Close();

                    // The third pass reads the first database again in the same sno order, this
                    // time fetching sno2, because the updates match rows by sno2.
                    sql = "Select sno2, sdan From " + subj_str + " order by sno";
                    OleDbCommand cmd3 = new OleDbCommand(sql, Connsj1);
                    reader = cmd3.ExecuteReader();
                    OleDbCommand cmd_j;
                    while (reader.Read())
                    {
                        // Rows whose sdan is "학기말 총정리" are written as 1 of 1. They were still
                        // counted in their group's total but never advance its position.
                        if ("학기말 총정리" == reader[1].ToString())
                        {
                            sql = "update " + subj_str + " set scs = '1', sct = '1' Where sno2 = " + reader[0].ToString();
                            cmd_j = new OleDbCommand(sql, Connsj1);
                            cmd_j.ExecuteNonQuery();
                        }
                        else
                        {
                            // This lookup expects every sdan read here to have been seen in the
                            // counting passes. lb_gansu is incremented before it is used, so the
                            // first row of a group gets 1.
                            now_idx = lb_dan_jname.IndexOf(reader[1].ToString());
                            lb_gansu[now_idx] += 1;
                            sql = "update " + subj_str + " set scs = '" + lb_gansu[now_idx] + "', sct = '" + lb_massu[now_idx] + "' Where sno2 = " + reader[0].ToString();
                            cmd_j = new OleDbCommand(sql, Connsj1);
                            cmd_j.ExecuteNonQuery();
                        }
                    }
                    reader.Close();

                    // lb_gansu is not reset, so the rows of the second database continue the
                    // numbering where the first database stopped.
                    sql = "Select sno2, sdan From " + subj_str + " order by sno";
                    OleDbCommand cmd4 = new OleDbCommand(sql, Connsj2);
                    reader = cmd4.ExecuteReader();
                    while (reader.Read())
                    {
                        if ("학기말 총정리" == reader[1].ToString())
                        {
                            sql = "update " + subj_str + " set scs = '1', sct = '1' Where sno2 = " + reader[0].ToString();
                            cmd_j = new OleDbCommand(sql, Connsj2);
                            cmd_j.ExecuteNonQuery();
                        }
                        else
                        {
                            now_idx = lb_dan_jname.IndexOf(reader[1].ToString());
                            lb_gansu[now_idx] += 1;
                            sql = "update " + subj_str + " set scs = '" + lb_gansu[now_idx] + "', sct = '" + lb_massu[now_idx] + "' Where sno2 = " + reader[0].ToString();
                            cmd_j = new OleDbCommand(sql, Connsj2);
                            cmd_j.ExecuteNonQuery();
                        }
                    }
                    reader.Close();
                }
            }
        }
        /// <summary>
        /// Variant used for the "창" table. It applies the same position and total numbering across
        /// both databases, with three differences: groups are keyed by sdan and sgs joined
        /// together, rows with an empty sgno are ignored, and updates match rows by sno instead of
        /// sno2.
        /// </summary>
        public void set_chasi_subj2_chang_old(string subj, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            // An empty subject name returns before the settings file is read.
            if (subj == "") return;
            if (IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0") return;

            //fill된 차시 검사
            List<string> lb_subj_jname = new List<string>(500);
            List<int> lb_massu = new List<int>(500);
            List<int> lb_gansu = new List<int>(500);

            string sql = "Select sno, sdan, sgs, sgno, sno2 From " + subj + " order by sno";
            OleDbCommand cmd = new OleDbCommand(sql, Connsj1);
            OleDbDataReader reader = cmd.ExecuteReader();
            int now_idx;
            string subj_jname;
            while (reader.Read())
            {
                // Column 3 is sgno; rows without it are left out of both the counts and the
                // updates.
                if (reader[3].ToString() != "")
                {
                    // The key joins the two values with no separator, so sdan "ab" with sgs "c"
                    // and sdan "a" with sgs "bc" fall into the same group.
                    subj_jname = reader[1].ToString() + reader[2].ToString();
                    now_idx = lb_subj_jname.IndexOf(subj_jname);
                    if (now_idx == -1)
                    {
                        lb_subj_jname.Add(subj_jname);
                        lb_massu.Add(1);
                        lb_gansu.Add(0);

                    }
                    else
                    {
                        lb_massu[now_idx] += 1;
                    }
                }
            }
            // Positions start only after both databases have been counted, so totals are complete
            // before any row is written.
            reader.Close();

            OleDbCommand cmd2 = new OleDbCommand(sql, Connsj2);
            reader = cmd2.ExecuteReader();
            while (reader.Read())
            {
                if (reader[3].ToString() != "")
                {
                    subj_jname = reader[1].ToString() + reader[2].ToString();
                    now_idx = lb_subj_jname.IndexOf(subj_jname);
                    if (now_idx == -1)
                    {
                        lb_subj_jname.Add(subj_jname);
                        lb_massu.Add(1);
                        lb_gansu.Add(0);
                    }
                    else
                    {
                        lb_massu[now_idx] += 1;
                    }
                }
            }
            reader.Close();

            // The update passes select without sno2 and match rows by sno.
            sql = "Select sno, sdan, sgs, sgno From " + subj + " order by sno";
            OleDbCommand cmd3 = new OleDbCommand(sql, Connsj1);
            reader = cmd3.ExecuteReader();
            OleDbCommand cmd_j;
            while (reader.Read())
            {
                if (reader[3].ToString() != "")
                {
                    if ("학기말 총정리" == reader[1].ToString())
                    {
                        sql = "update " + subj + " set scs = '1', sct = '1' Where sno = " + reader[0].ToString();
                        cmd_j = new OleDbCommand(sql, Connsj1);
                        cmd_j.ExecuteNonQuery();
                    }
                    else
                    {
                        subj_jname = reader[1].ToString() + reader[2].ToString();
                        now_idx = lb_subj_jname.IndexOf(subj_jname);
                        lb_gansu[now_idx] += 1;
                        sql = "update " + subj + " set scs = '" + lb_gansu[now_idx] + "', sct = '" + lb_massu[now_idx] + "' Where sno = " + reader[0].ToString();
                        cmd_j = new OleDbCommand(sql, Connsj1);
                        cmd_j.ExecuteNonQuery();
                    }
                }
            }
            reader.Close();

            // The second database continues the running positions of the first, as in
            // set_chasi_subj2_old.
            sql = "Select sno, sdan, sgs, sgno From " + subj + " order by sno";
            OleDbCommand cmd4 = new OleDbCommand(sql, Connsj2);
            reader = cmd4.ExecuteReader();
            while (reader.Read())
            {
                if (reader[3].ToString() != "")
                {
                    if ("학기말 총정리" == reader[1].ToString())
                    {
                        sql = "update " + subj + " set scs = '1', sct = '1' Where sno = " + reader[0].ToString();
                        cmd_j = new OleDbCommand(sql, Connsj2);
                        cmd_j.ExecuteNonQuery();
                    }
                    else
                    {
                        subj_jname = reader[1].ToString() + reader[2].ToString();
                        now_idx = lb_subj_jname.IndexOf(subj_jname);
                        lb_gansu[now_idx] += 1;
                        sql = "update " + subj + " set scs = '" + lb_gansu[now_idx] + "', sct = '" + lb_massu[now_idx] + "' Where sno = " + reader[0].ToString();
                        cmd_j = new OleDbCommand(sql, Connsj2);
                        cmd_j.ExecuteNonQuery();
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Opens the semester databases that ahakgi selects: "0" opens sj1.mdb and sj2.mdb, "1"
        /// opens only sj1.mdb, "2" opens only sj2.mdb, and any other value opens neither and passes
        /// two nulls. After the chained call returns, it closes only the connections it opened.
        /// </summary>
        public void set_conchasi_fix(string subjj, string danwon, string ahakgi)
        {
            if (IniControl.getIni(Application.StartupPath + "\\smm.ini", "subjindo", "autochasi") == "0") return;
            OleDbConnection Conn_sj1 = null;
            OleDbConnection Conn_sj2 = null;
            if (ahakgi == "0")
            {
                Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + Application.StartupPath + "\\sj1.mdb");
                Conn_sj1.Open();

                Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + Application.StartupPath + "\\sj2.mdb");
                Conn_sj2.Open();
            }
            else if (ahakgi == "1")
            {
                Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                    + Application.StartupPath + "\\sj1.mdb");
                Conn_sj1.Open();
            }
            else if (ahakgi == "2")
            {
                Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                    + Application.StartupPath + "\\sj2.mdb");
                Conn_sj2.Open();
            }

            // A connection that was not opened is passed as null. The worker uses Conn_sj1 only
            // for "0" or "1" and Conn_sj2 only for "0" or "2", which matches what was opened
            // above.
            this.set_conchasi_fix(subjj, danwon, ahakgi, Conn_sj1, Conn_sj2);

            if (Conn_sj1 != null) Conn_sj1.Close();
            if (Conn_sj2 != null) Conn_sj2.Close();
        }

        /// <summary>
        /// The single connection goes into the sj1 slot for "1" and the sj2 slot for "2"; for "0"
        /// or any other value nothing happens.
        /// </summary>
        public void set_conchasi_fix(string subjj, string danwon, string ahakgi, OleDbConnection Conn_sj)
        {
            if (IniControl.getIni(Application.StartupPath + "\\smm.ini", "subjindo", "autochasi") == "0") return;
            if (ahakgi == "1")
            {
                this.set_conchasi_fix(subjj, danwon, ahakgi, Conn_sj, null);
            }
            else if (ahakgi == "2")
            {
                this.set_conchasi_fix(subjj, danwon, ahakgi, null, Conn_sj);
            }
        }
        /// <summary>
        /// Opens sm_md.mdb and year_table.mdb from the program folder around the worker call. The
        /// worker needs sm_md.mdb for the hangsasubj tables and year_table.mdb for time_table and
        /// the sgno and ano lookups.
        /// </summary>
        public void set_conchasi_fix(string subjj, string danwon, string ahakgi, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2)
        {
            if (IniControl.getIni(Application.StartupPath + "\\smm.ini", "subjindo", "autochasi") == "0") return;
            OleDbConnection Connsmmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
               + Application.StartupPath + "\\sm_md.mdb");
            Connsmmd.Open();

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
                + Application.StartupPath + "\\year_table.mdb");
            Conny.Open();

            set_conchasi_fix(subjj, danwon, ahakgi, Conn_sj1, Conn_sj2, Connsmmd, Conny);
            Connsmmd.Close();
            Conny.Close();
        }

        public void set_conchasi_fix(string subjj, string danwon, string ahakgi, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2,OleDbConnection Connsmmd, OleDbConnection Conny)
        {
            // Each overload reads the switch again, so a direct call to this overload still
            // respects it.
            if (IniControl.getIni(Application.StartupPath + "\\smm.ini", "subjindo", "autochasi") == "0") return;
            // isjundam and mdno2 are set only when subjj arrives empty and ayear is "0". A caller
            // that passes an explicit subject list always takes the 행 path, whatever ayear is.
            bool isjundam = false;
            string mdno2 = "";

            string[] sj_arr;
            // An empty subjj means the subject list is built from settings. ayear, the field
            // shared with the rest of Form1, is filled from usd.ini if it has not been set yet.
            if (subjj == "")
            {
                if (ayear == "")
                    ayear = IniControl.getIni(Application.StartupPath + "\\usd.ini", "login", "ayear");
                // ayear "0" selects the hangsasubj_j mode, except when aban in usd.ini equals
                // "교육과정담당자"; then the whole call returns without changing anything.
                if (ayear == "0")
                {
                    if (IniControl.getIni(Application.StartupPath + "\\usd.ini", "login", "aban") == "교육과정담당자") return;
                    isjundam = true;
                    // mdno2 is the st2 value read from time_table. It later splits hangsasubj_j
                    // rows between the semesters: mdno < mdno2 goes to the first pass and mdno >=
                    // mdno2 to the second.
                    mdno2 = this.get_st2_mdno(Conny);
                    // Table names from the g_siilsu_get form are joined with commas and split
                    // again below; an empty list leaves sj_arr with a single empty name.
                    foreach (string chdanjundam in new dravalio.schoolmaster.g_siilsu_get.Form1(1).jundam_subj_tablelist(""))
                    {
                        subjj = subjj + chdanjundam + ",";
                    }
                    subjj = subjj.TrimEnd(',');
                }
                else
                {
                    // Otherwise the list is the orid.ini entry for ayear, with "바,슬,즐" widened to
                    // "통,바,슬,즐" and A and B appended. Example: "국,바,슬,즐" becomes "국,통,바,슬,즐,A,B".
                    subjj = IniControl.getIni(Application.StartupPath + "\\orid.ini", "subj", ayear).Replace("바,슬,즐", "통,바,슬,즐") + ",A,B";
                }
            }
            sj_arr = subjj.Split(',');

            // The first-semester pass. Subject tables and 행 are read and written through Conn_sj1.
            if (ahakgi == "1" || ahakgi == "0")
            {
                foreach (string subj_str in sj_arr)
                {
                    // Three lists per table: lb_full_ssub holds each key once, lb_duple_ssub holds
                    // keys seen at least twice, and lb_full_ssub_sno2 holds one entry per
                    // occurrence. An occurrence is written as key ロ sgno ロ sno2, or key ロ sgno ロ h
                    // for entries from 행 or hangsasubj_j.
                    List<string> lb_full_ssub = new List<string>();
                    List<string> lb_duple_ssub = new List<string>();
                    List<string> lb_full_ssub_sno2 = new List<string>();

                    string sql = "Select sdan, ssub, sno2, sgno From " + subj_str + " order by sno";
                    // A non-empty danwon limits both this read and the second source to that sdan.
                    // Quotes are doubled so the value fits inside the SQL literal.
                    if (danwon != "")
                        sql = "Select sdan, ssub, sno2, sgno From " + subj_str + " where sdan = '" + danwon.Replace("'", "''") + "' order by sno";

                    OleDbCommand cmd1 = new OleDbCommand(sql, Conn_sj1);
                    OleDbDataReader reader = cmd1.ExecuteReader();
                    string sgno;
                    string sdan;
                    string ssub;

                    while (reader.Read())
                    {
                        sgno = reader["sgno"].ToString();
                        sdan = reader[0].ToString();
                        ssub = reader[1].ToString();
                        if (sdan != "" && ssub != "")
                        {
                            // In the 창 table only rows that carry an sgno take part.
                            if (subj_str == "창" && sgno == "") continue;
                            // If the helper returns "0", ssub is used unchanged. Otherwise the
                            // helper's first ロ-separated field becomes the base name and is
                            // written back to ssub at once, so a row whose key turns out not to
                            // repeat keeps the base name without a count.
                            string ssub_con = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(ssub);
                            string ssub_enha = ssub_con.Split('ロ')[0];
                            string ssub_enha2 = "";
                            if (ssub_con == "0")
                            {
                                ssub_enha2 = sdan + "ロ" + ssub;
                            }
                            else
                            {
                                ssub_enha2 = sdan + "ロ" + ssub_enha;
                                sql = "update " + subj_str + " set ssub = '" + ssub_enha.Replace("'", "''") + "' where sno2 = " + reader["sno2"].ToString();
                                new OleDbCommand(sql, Conn_sj1).ExecuteNonQuery();
                            }
                            // sgno may be empty here, which gives an entry such as "AロXロロ12" with
                            // nothing between the two separators.
                            lb_full_ssub_sno2.Add(ssub_enha2 + "ロ" + sgno + "ロ" + reader["sno2"].ToString());
                            // A key enters lb_duple_ssub on its second sighting and is not added
                            // again after that.
                            if (!lb_full_ssub.Contains(ssub_enha2))
                            {
                                lb_full_ssub.Add(ssub_enha2);
                            }
                            else
                            {
                                if (!lb_duple_ssub.Contains(ssub_enha2))
                                    lb_duple_ssub.Add(ssub_enha2);
                            }
                        }
                    }
                    reader.Close();
                    string sp1 = "";

                    // The second source depends on the mode: hangsasubj_j in sm_md.mdb when
                    // isjundam is set, otherwise the 행 table in the same semester database.
                    if (isjundam)
                    {
                        // sp1 is the table name's first character, a hyphen, and the text after
                        // its first underscore; for example "x1_2" gives "x-2". In this mode every
                        // table name must contain an underscore, or the index [1] throws.
                        sp1 = subj_str[0].ToString() + "-" + subj_str.Split('_')[1];
                        if (danwon != "")
                            sql = "Select ahmd, ahchasi, ahsubj, ahsubjcon, sp3, sno From hangsasubj_j where sp1 = '" + sp1 + "' and sdan = '" + danwon.Replace("'", "''") + "' and mdno < " + mdno2;
                        else
                            sql = "Select ahmd, ahchasi, ahsubj, ahsubjcon, sp3, sno From hangsasubj_j where sp1 = '" + sp1 + "' and mdno < " + mdno2;

                        OleDbCommand cmd2 = new OleDbCommand(sql, Connsmmd);
                        reader = cmd2.ExecuteReader();
                        while (reader.Read())
                        {
                            // Keeps only rows whose ahsubj starts with the second character of the
                            // part of the table name before the underscore; for "x1_2" that
                            // character is "1".
                            if (reader["ahsubj"].ToString()[0].ToString() == subj_str.Split('_')[0][1].ToString())
                            {
                                // The roles change here: sp3 becomes the first half of the key,
                                // the base of ahsubjcon becomes the second half, and the helper
                                // runs on ahsubjcon.
                                ssub = reader["sp3"].ToString();
                                sdan = reader["ahsubjcon"].ToString();
                                if (ssub != "" && sdan != "")
                                {
                                    // The sgno for these entries is not a column; it is looked up
                                    // in year_table from ahmd and ahchasi.
                                    sgno = this.get_sgno_from_mmddchasi(reader["ahmd"].ToString(), reader["ahchasi"].ToString(), Conny);
                                    string ssub_con = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(sdan);
                                    string ssub_enha = ssub_con.Split('ロ')[0];
                                    string ssub_enha2 = "";
                                    if (ssub_con == "0")
                                    {
                                        ssub_enha2 = ssub + "ロ" + sdan;
                                    }
                                    else
                                    {
                                        ssub_enha2 = ssub + "ロ" + ssub_enha;
                                    }
                                    // "h" in place of sno2 marks an entry that is renamed through
                                    // 행 and the hangsasubj tables, not through the subject table.
                                    lb_full_ssub_sno2.Add(ssub_enha2 + "ロ" + sgno + "ロh");
                                    if (!lb_full_ssub.Contains(ssub_enha2))
                                    {
                                        lb_full_ssub.Add(ssub_enha2);
                                    }
                                    else
                                    {
                                        if (!lb_duple_ssub.Contains(ssub_enha2))
                                            lb_duple_ssub.Add(ssub_enha2);
                                    }
                                }
                            }
                        }
                        reader.Close();
                    }
                    else
                    {
                        // Without isjundam, 행 rows are matched on subj. The 통 table gathers subj
                        // 바, 슬 and 즐, the 창 table gathers 자, 동, 봉 and 진, and any other table
                        // matches its own name.
                        if (danwon != "")
                            if (subj_str == "통")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('바', '슬', '즐') and sdan = '" + danwon.Replace("'", "''") + "'";
                            else if (subj_str == "창")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('자', '동', '봉', '진') and sdan = '" + danwon.Replace("'", "''") + "'";
                            else
                                sql = "Select sdan, nae, sgno From 행 where subj = '" + subj_str + "' and sdan = '" + danwon.Replace("'", "''") + "'";
                        else
                            if (subj_str == "통")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('바', '슬', '즐')";
                            else if (subj_str == "창")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('자', '동', '봉', '진')";
                            else
                                sql = "Select sdan, nae, sgno From 행 where subj = '" + subj_str + "'";

                        OleDbCommand cmd2 = new OleDbCommand(sql, Conn_sj1);
                        reader = cmd2.ExecuteReader();
                        while (reader.Read())
                        {
                            sgno = reader[2].ToString();
                            sdan = reader[0].ToString();
                            ssub = reader[1].ToString();
                            if (sdan != "" && ssub != "")
                            {
                                // Keys are built the same way as for the subject table, but nae is
                                // not written back at this stage; only keys that repeat are
                                // renamed below.
                                string ssub_con = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(ssub);
                                string ssub_enha = ssub_con.Split('ロ')[0];
                                string ssub_enha2 = "";
                                if (ssub_con == "0")
                                {
                                    ssub_enha2 = sdan + "ロ" + ssub;
                                }
                                else
                                {
                                    ssub_enha2 = sdan + "ロ" + ssub_enha;
                                }
                                lb_full_ssub_sno2.Add(ssub_enha2 + "ロ" + sgno + "ロh");
                                if (!lb_full_ssub.Contains(ssub_enha2))
                                {
                                    lb_full_ssub.Add(ssub_enha2);
                                }
                                else
                                {
                                    if (!lb_duple_ssub.Contains(ssub_enha2))
                                        lb_duple_ssub.Add(ssub_enha2);
                                }
                            }
                        }
                        reader.Close();
                    }

                    // Sorting as text groups the entries that share a key, ordered by sgno and
                    // then by the last field, both compared as text, so "10" sorts before "9".
                    // This order decides which occurrence gets -1-, -2- and so on.
                    lb_full_ssub_sno2.Sort();

                    //ssub 뒤에 차시를 부여
                    int now_idx = 0;
                    // chk_ssub holds the key currently being numbered; now_idx starts again at 1
                    // whenever the key changes.
                    string chk_ssub = "";
                    foreach (string str_s_sno2 in lb_full_ssub_sno2)
                    {
                        string[] arr_split = str_s_sno2.Split('ロ');
                        string str_sdan_ssub = arr_split[0] + "ロ" + arr_split[1];
                        // Only repeated keys are renamed. Example: key "AロX" with entries
                        // "AロXロ2ロ12", "AロXロ3ロh" and "AロXロ5ロ9" gives the row with sno2 12 the ssub
                        // "X -1-", the 행 row with sgno 3 the nae "X -2-", and the row with sno2 9
                        // "X -3-".
                        if (lb_duple_ssub.Contains(str_sdan_ssub))
                        {
                            if (chk_ssub == str_sdan_ssub)
                            {
                                now_idx++;
                            }
                            else
                            {
                                chk_ssub = str_sdan_ssub;
                                now_idx = 1;
                            }

                            // Entries that carry a row number update the subject table by sno2.
                            // The new name is the base name, a space, and the count between
                            // hyphens.
                            if (arr_split[3] != "h")
                            {
                                // Each rename has its own try with an empty catch, so a failed
                                // update skips only that occurrence and the numbering goes on.
                                try
                                {
                                    string new_ssub = arr_split[1] + " -" + now_idx.ToString() + "-";
                                    sql = "update " + subj_str + " set ssub = '" + new_ssub.Replace("'", "''") + "' where sno2 = " + arr_split[3];
                                    new OleDbCommand(sql, Conn_sj1).ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // "h" entries rename the 행 row with that sgno in the semester
                                // database, then look up an ano for that sgno in year_table.
                                try
                                {
                                    string new_ssub = arr_split[1] + " -" + now_idx.ToString() + "-";
                                    sql = "update 행 set nae = '" + new_ssub.Replace("'", "''") + "' where sgno = '" + arr_split[2] + "'";
                                    new OleDbCommand(sql, Conn_sj1).ExecuteNonQuery();

                                    string ano = this.get_ano_from_sgno(arr_split[2], Conny);
                                    // An empty ano leaves the hangsasubj tables untouched. In
                                    // isjundam mode the update is also restricted to this table's
                                    // sp1.
                                    if (ano != "")
                                    {
                                        if (isjundam)
                                            sql = "update hangsasubj_j set ahsubjcon = '" + new_ssub.Replace("'", "''") + "' where ano = " + ano + " and sp1 = '" + sp1 + "'";
                                        else
                                            sql = "update hangsasubj set ahsubjcon = '" + new_ssub.Replace("'", "''") + "' where ano = " + ano;
                                        new OleDbCommand(sql, Connsmmd).ExecuteNonQuery();
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }

            // The second-semester pass repeats the first one against Conn_sj2. The lists are
            // rebuilt for each table, so counts restart here instead of continuing from the first
            // semester.
            if (ahakgi == "2" || ahakgi == "0")
            {
                foreach (string subj_str in sj_arr)
                {
                    List<string> lb_full_ssub = new List<string>();
                    List<string> lb_duple_ssub = new List<string>();
                    List<string> lb_full_ssub_sno2 = new List<string>();

                    string sql = "Select sdan, ssub, sno2, sgno From " + subj_str + " order by sno";
                    if (danwon != "")
                        sql = "Select sdan, ssub, sno2, sgno From " + subj_str + " where sdan = '" + danwon.Replace("'", "''") + "' order by sno";

                    OleDbCommand cmd1 = new OleDbCommand(sql, Conn_sj2);
                    OleDbDataReader reader = cmd1.ExecuteReader();
                    string sgno;
                    string sdan;
                    string ssub;

                    while (reader.Read())
                    {
                        sgno = reader["sgno"].ToString();
                        sdan = reader[0].ToString();
                        ssub = reader[1].ToString();
                        if (sdan != "" && ssub != "")
                        {
                            // The same 창 rule applies: rows without an sgno are skipped.
                            if (subj_str == "창" && sgno == "") continue;
                            string ssub_con = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(ssub);
                            string ssub_enha = ssub_con.Split('ロ')[0];
                            string ssub_enha2 = "";
                            if (ssub_con == "0")
                            {
                                ssub_enha2 = sdan + "ロ" + ssub;
                            }
                            else
                            {
                                ssub_enha2 = sdan + "ロ" + ssub_enha;
                                // Base names are written back to the second database only.
                                sql = "update " + subj_str + " set ssub = '" + ssub_enha.Replace("'", "''") + "' where sno2 = " + reader["sno2"].ToString();
                                new OleDbCommand(sql, Conn_sj2).ExecuteNonQuery();
                            }
                            lb_full_ssub_sno2.Add(ssub_enha2 + "ロ" + sgno + "ロ" + reader["sno2"].ToString());
                            if (!lb_full_ssub.Contains(ssub_enha2))
                            {
                                lb_full_ssub.Add(ssub_enha2);
                            }
                            else
                            {
                                if (!lb_duple_ssub.Contains(ssub_enha2))
                                    lb_duple_ssub.Add(ssub_enha2);
                            }
                        }
                    }
                    reader.Close();

                    string sp1 = "";
                    if (isjundam)
                    {
                        sp1 = subj_str[0].ToString() + "-" + subj_str.Split('_')[1];
                        // Same sp1 filter as in the first pass, but with mdno >= mdno2, so each
                        // hangsasubj_j row is handled in exactly one semester.
                        if (danwon != "")
                            sql = "Select ahmd, ahchasi, ahsubj, ahsubjcon, sp3, sno From hangsasubj_j where sp1 = '" + sp1 + "' and sdan = '" + danwon.Replace("'", "''") + "' and mdno >= " + mdno2;
                        else
                            sql = "Select ahmd, ahchasi, ahsubj, ahsubjcon, sp3, sno From hangsasubj_j where sp1 = '" + sp1 + "' and mdno >= " + mdno2;

                        OleDbCommand cmd2 = new OleDbCommand(sql, Connsmmd);
                        reader = cmd2.ExecuteReader();
                        while (reader.Read())
                        {
                            if (reader["ahsubj"].ToString()[0].ToString() == subj_str.Split('_')[0][1].ToString())
                            {
                                ssub = reader["sp3"].ToString();
                                sdan = reader["ahsubjcon"].ToString();
                                if (ssub != "" && sdan != "")
                                {
                                    sgno = this.get_sgno_from_mmddchasi(reader["ahmd"].ToString(), reader["ahchasi"].ToString(), Conny);
                                    string ssub_con = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(sdan);
                                    string ssub_enha = ssub_con.Split('ロ')[0];
                                    string ssub_enha2 = "";
                                    if (ssub_con == "0")
                                    {
                                        ssub_enha2 = ssub + "ロ" + sdan;
                                    }
                                    else
                                    {
                                        ssub_enha2 = ssub + "ロ" + ssub_enha;
                                    }
                                    lb_full_ssub_sno2.Add(ssub_enha2 + "ロ" + sgno + "ロh");
                                    if (!lb_full_ssub.Contains(ssub_enha2))
                                    {
                                        lb_full_ssub.Add(ssub_enha2);
                                    }
                                    else
                                    {
                                        if (!lb_duple_ssub.Contains(ssub_enha2))
                                            lb_duple_ssub.Add(ssub_enha2);
                                    }
                                }
                            }
                        }
                        reader.Close();
                    }
                    else
                    {
                        if (danwon != "")
                            if (subj_str == "통")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('바', '슬', '즐') and sdan = '" + danwon.Replace("'", "''") + "'";
                            else if (subj_str == "창")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('자', '동', '봉', '진') and sdan = '" + danwon.Replace("'", "''") + "'";
                            else
                                sql = "Select sdan, nae, sgno From 행 where subj = '" + subj_str + "' and sdan = '" + danwon.Replace("'", "''") + "'";
                        else
                            if (subj_str == "통")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('바', '슬', '즐')";
                            else if (subj_str == "창")
                                sql = "Select sdan, nae, sgno From 행 where subj in ('자', '동', '봉', '진')";
                            else
                                sql = "Select sdan, nae, sgno From 행 where subj = '" + subj_str + "'";

                        // In this pass 행 is read from the second semester database.
                        OleDbCommand cmd2 = new OleDbCommand(sql, Conn_sj2);
                        reader = cmd2.ExecuteReader();
                        while (reader.Read())
                        {
                            sgno = reader[2].ToString();
                            sdan = reader[0].ToString();
                            ssub = reader[1].ToString();
                            if (sdan != "" && ssub != "")
                            {
                                string ssub_con = dravalio.schoolmaster.smhamsu.ContinueNameHelper.get_continue_nae_chasi(ssub);
                                string ssub_enha = ssub_con.Split('ロ')[0];
                                string ssub_enha2 = "";
                                if (ssub_con == "0")
                                {
                                    ssub_enha2 = sdan + "ロ" + ssub;
                                }
                                else
                                {
                                    ssub_enha2 = sdan + "ロ" + ssub_enha;
                                }
                                lb_full_ssub_sno2.Add(ssub_enha2 + "ロ" + sgno + "ロh");
                                if (!lb_full_ssub.Contains(ssub_enha2))
                                {
                                    lb_full_ssub.Add(ssub_enha2);
                                }
                                else
                                {
                                    if (!lb_duple_ssub.Contains(ssub_enha2))
                                        lb_duple_ssub.Add(ssub_enha2);
                                }
                            }
                        }
                        reader.Close();
                    }

                    // Sorting and numbering follow the first pass; only the connection for
                    // subject-table and 행 updates changes.
                    lb_full_ssub_sno2.Sort();

                    //ssub 뒤에 차시를 부여
                    int now_idx = 0;
                    string chk_ssub = "";
                    foreach (string str_s_sno2 in lb_full_ssub_sno2)
                    {
                        string[] arr_split = str_s_sno2.Split('ロ');
                        string str_sdan_ssub = arr_split[0] + "ロ" + arr_split[1];
                        if (lb_duple_ssub.Contains(str_sdan_ssub))
                        {
                            if (chk_ssub == str_sdan_ssub)
                            {
                                now_idx++;
                            }
                            else
                            {
                                chk_ssub = str_sdan_ssub;
                                now_idx = 1;
                            }

                            if (arr_split[3] != "h")
                            {
                                try
                                {
                                    string new_ssub = arr_split[1] + " -" + now_idx.ToString() + "-";
                                    sql = "update " + subj_str + " set ssub = '" + new_ssub.Replace("'", "''") + "' where sno2 = " + arr_split[3];
                                    // Subject-table renames go to Conn_sj2.
                                    new OleDbCommand(sql, Conn_sj2).ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                try
                                {
                                    string new_ssub = arr_split[1] + " -" + now_idx.ToString() + "-";
                                    sql = "update 행 set nae = '" + new_ssub.Replace("'", "''") + "' where sgno = '" + arr_split[2] + "'";
                                    // 행 is renamed in the second database, while the hangsasubj
                                    // updates below still go to Connsmmd, which both passes share.
                                    new OleDbCommand(sql, Conn_sj2).ExecuteNonQuery();

                                    string ano = this.get_ano_from_sgno(arr_split[2], Conny);
                                    if (ano != "")
                                    {
                                        if (isjundam)
                                            sql = "update hangsasubj_j set ahsubjcon = '" + new_ssub.Replace("'", "''") + "' where ano = " + ano + " and sp1 = '" + sp1 + "'";
                                        else
                                            sql = "update hangsasubj set ahsubjcon = '" + new_ssub.Replace("'", "''") + "' where ano = " + ano;
                                        new OleDbCommand(sql, Connsmmd).ExecuteNonQuery();
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns st2 from the first time_table row with u1 = '1', or an empty string when there
        /// is no such row; the loop stops after one row.
        /// </summary>
        private string get_st2_mdno(OleDbConnection Conny)
        {
            string rstr = "";
            string sql_y_time = "Select st2 From time_table Where u1 = '1'";
            OleDbCommand y_time = new OleDbCommand(sql_y_time, Conny);
            OleDbDataReader reader_y_time = y_time.ExecuteReader();
            while (reader_y_time.Read())
            {
                rstr = reader_y_time[0].ToString();
                break;
            }
            reader_y_time.Close();
            return rstr;
        }
        /// <summary>
        /// Returns at once when ayear is "0". An empty ayear passes this check and is filled by the
        /// overload below. The databases are opened by bare file name, not under the program folder
        /// as above, and are closed after the work.
        /// </summary>
        public void new_set_danchuck()
        {
            if (ayear == "0") return;

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();

            new_set_danchuck(Conny, Conn_smmd);

            Conny.Close();
            Conn_smmd.Close();
        }
        /// <summary>
        /// Fills ayear from usd.ini in the current directory when it is empty and stops on "0". It
        /// continues only when done_yeartale on a new pop_danchuk returns true, then passes the
        /// result of dan_from_yeartable for ayear to apply_danchuk_list together with true and the
        /// sm_md connection.
        /// </summary>
        public void new_set_danchuck(OleDbConnection Conny, OleDbConnection Conn_smmd)
        {
            if (ayear == "") ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (ayear == "0") return;
            sm_main.pop_danchuk p_dan = new sm_main.pop_danchuk(1);
            if (!p_dan.done_yeartale()) return;
            p_dan.apply_danchuk_list(p_dan.dan_from_yeartable(ayear, Conn_smmd, Conny),true, Conn_smmd);
        }
        /// <summary>
        /// Opens and closes its connections the same way as new_set_danchuck but calls the second
        /// overload below.
        /// </summary>
        public void new_set_danchuck2()
        {
            if (ayear == "0") return;

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();

            new_set_danchuck2(Conny, Conn_smmd);

            Conny.Close();
            Conn_smmd.Close();
        }

        /// <summary>
        /// Differs from new_set_danchuck only in calling the dan_from_yeartable overload that takes
        /// an extra false argument.
        /// </summary>
        public void new_set_danchuck2(OleDbConnection Conny, OleDbConnection Conn_smmd)
        {
            if (ayear == "") ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (ayear == "0") return;
            sm_main.pop_danchuk p_dan = new sm_main.pop_danchuk(1);
            if (!p_dan.done_yeartale()) return;
            p_dan.apply_danchuk_list(p_dan.dan_from_yeartable(ayear, false, Conn_smmd, Conny), true, Conn_smmd);
        }
    }
}
