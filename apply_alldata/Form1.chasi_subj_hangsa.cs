/*
 * Rebuilds lesson-sequence numbers for subject tables kept in two databases: Connsj1, whose keys
 * get the suffix "1학기", and Connsj2, whose keys get "2학기". set_chasi_subj2 drives the flow.
 * add_hangsa_sj or add_hangsa_changche first merge schedule entries into each subject table as
 * rows marked h = 'h'. Two reader passes then count the rows per key and give each row a running
 * position, and the position and total are written to the subject table, to the 행 and tong_h
 * tables, or to hangsasubj_j. The 'h' rows are deleted again, and save_hangsa_chasi_hangsasubj
 * copies the 행 numbers of both databases into hangsasubj by row order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.apply_alldata 
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Subject names in subj_list are concatenated into SQL as table names, so each one must
        /// exist as a table in both sj connections. Connsmmd serves hangsasubj_j, basesmmd and
        /// hangsasubj, and Conny serves the year_table lookups. In manual mode subj_list is
        /// rewritten in place, and the ayear field may be filled here.
        /// </summary>
        public void set_chasi_subj2(List<String> subj_list, OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Connsmmd, 
                                    OleDbConnection Conny)
        {
            // An empty list returns before anything is inserted or copied; the check also guards
            // the subj_list[0] read at the end.
            if (subj_list.Count == 0)
            {
                return;
            }

            // In manual mode (autochasi "0") only grades "1" and "2" continue, and only when the
            // list holds 통, 바, 슬 or 즐. The list is then replaced by exactly 바, 슬 and 즐, so those
            // three tables are renumbered together. Any other grade or list returns without
            // changes, and any other autochasi value processes the list as given.
            if (IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0")  // manual
            {
                // The ayear field is loaded from usd.ini only while it is empty, so a value set
                // earlier is kept.
                if (ayear == "")
                {
                    ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                if (ayear == "1" || ayear == "2")
                {
                    if (subj_list.Contains("통") || subj_list.Contains("바") || subj_list.Contains("슬") || subj_list.Contains("즐"))
                    {
                        subj_list.Clear();
                        subj_list.Add("바");
                        subj_list.Add("슬");
                        subj_list.Add("즐");
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // Each subject runs the same sequence: insert the 'h' rows, count, number, write back,
            // then delete the 'h' rows.
            foreach (String s in subj_list)
            {
                // "창" uses its own insert and numbering, whose keys also include the sgs column.
                if (s == "창")
                {
                    add_hangsa_changche(s, Connsj1, Connsj2);  // 요일과 교시 입력
                    set_chasi_subj2_chang(s, Connsj1, Connsj2);  // 차시 기입
                    continue;
                }

                // Inserts the subject's schedule entries as 'h' rows into both databases and
                // blanks scs and sct, so the counts below include those rows.
                add_hangsa_sj(s, Connsj1, Connsj2, Connsmmd, Conny); // 요일과 교시 입력

                // These are parallel lists indexed by key position. nndan holds the keys (sdan
                // plus term suffix), scntj the row total per key, and scnth the running position
                // filled in the second pass. Keys from both databases share the lists but stay
                // separate through the suffix.
                List<String> nndan = new List<String>(500);
                List<int> scntj = new List<int>(500);
                List<int> scnth = new List<int>(500);

                // Only rows with a non-empty sgno are counted. The numbering passes below use the
                // same filter, so every key they look up was added here.
                String q = "Select sno, sdan From " + s + " where sgno <> '' and sgno is not null order by sgno";  // 차시 번호 붙이기.
                OleDbCommand cc1 = new OleDbCommand(q, Connsj1);
                OleDbDataReader readersj1 = cc1.ExecuteReader();
                while (readersj1.Read())
                {
                    String nn = readersj1[1].ToString() + "1학기";
                    String nn1 = cfix_chong(nn, "1");

                    // The first row for a key appends it with total 1 and position 0, and later
                    // rows raise the total. Example: three rows with sdan "U" in Connsj1 give key
                    // "U1학기" with total 3.
                    int no = nndan.IndexOf(nn1);
                    if (no == -1)
                    {
                        nndan.Add(nn1);
                        scntj.Add(1);
                        scnth.Add(0);
                    }
                    else
                    {
                        scntj[no]++;
                    }
                }
                readersj1.Close();

                // The same query runs against the second database, and its rows are counted under
                // keys ending in "2학기".
                OleDbCommand cc11 = new OleDbCommand(q, Connsj2);
                readersj1 = cc11.ExecuteReader();
                while (readersj1.Read())
                {
                    String nn = readersj1[1].ToString() + "2학기";
                    String nn1 = cfix_chong(nn, "2");
                    int no = nndan.IndexOf(nn1);
                    if (no == -1)
                    {
                        nndan.Add(nn1);
                        scntj.Add(1);
                        scnth.Add(0);
                    }
                    else
                    {
                        scntj[no]++;
                    }
                }
                readersj1.Close();

                //sj1.mdb 
                q = "Select sno2, sdan, sgno, h, sp1 From " + s + " where sgno <> '' and sgno is not null order by sgno";
                // This second pass reads the first database in sgno order, and each row raises its
                // key's position by one, so rows of a key with total 3 get 1, 2 and 3. The columns
                // read are 0 sno2, 1 sdan, 2 sgno, 3 h and 4 sp1.
                OleDbCommand cc2 = new OleDbCommand(q, Connsj1);
                readersj1 = cc2.ExecuteReader();
                while (readersj1.Read())
                {

                    String nn = readersj1[1].ToString() + "1학기";
                    int no = nndan.IndexOf(cfix_chong(nn, "1"));
                    scnth[no]++;
                    // Rows inserted by add_hangsa_sj carry h = 'h'. Their numbers go back to the
                    // table they were copied from, not to the subject table.
                    if (readersj1[3].ToString() == "h")
                    {
                        // Multi-character subject names were filled from hangsasubj_j, and
                        // add_hangsa_sj stored that table's ano in sp1, which is read here as
                        // column 4.
                        if (s.Length > 1)
                        {
                            String hsp1 = "";
                            String[] hsbj = s.Split('_');
                            // For a name like "AB_7", hsp1 becomes "A-7", the same sp1 value
                            // add_hangsa_sj matched on. With fewer than two parts or a
                            // one-character first part, only ano selects the row.
                            if (hsbj.Length >= 2 && hsbj[0].Length > 1)
                            {
                                hsp1 = hsbj[0][0].ToString() + "-" + hsbj[1];
                            }
                            // Position 2 of total 5 is written as "2レ5".
                            String chasi = scnth[no].ToString() + "レ" + scntj[no].ToString();
                            q = "update hangsasubj_j set sp2 = ? Where ano = " + readersj1[4].ToString();
                            if (hsp1 != "")
                            {
                                q = "update hangsasubj_j set sp2 = ? Where ano = " + readersj1[4].ToString() + " and sp1 = ?";
                            }
                            OleDbCommand cu = new OleDbCommand(q, Connsmmd);
                            cu.Parameters.AddWithValue("?", chasi);
                            if (hsp1 != "")
                            {
                                cu.Parameters.AddWithValue("?", hsp1);
                            }
                            cu.ExecuteNonQuery();
                        }
                        else
                        {
                            // Single-character subjects came from 행, matched on sgno as quoted
                            // text. 바, 슬 and 즐 each write "positionレtotal" into their own column
                            // (sp1, sp2 or sp3), so shared 행 rows hold all three sequences side by
                            // side. Other subjects write the position to scs and the total to sct.
                            if (s == "바")
                            {
                                q = "update 행 set sp1 = '" + scnth[no].ToString() + "レ" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                            }
                            else if (s == "슬")
                            {
                                q = "update 행 set sp2 = '" + scnth[no].ToString() + "レ" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                            }
                            else if (s == "즐")
                            {
                                q = "update 행 set sp3 = '" + scnth[no].ToString() + "レ" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                            }
                            else
                            {
                                q = "update 행 set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                            }

                            // In this first-database pass, tong_h (sgno unquoted, compared as a
                            // number) is updated only for subjects other than 바, 슬 and 즐.
                            if (s != "바" && s != "슬" && s != "즐")
                            {
                                q = "update tong_h set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sgno = " + readersj1[2].ToString();
                                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        // Ordinary rows of the subject table get their position and total in
                        // place, selected by sno2.
                        q = "update " + s + " set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sno2 = " + readersj1[0].ToString();
                        new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                    }
                }
                readersj1.Close();
                //sj2.mdb 
                q = "Select sno2, sdan, sgno, h, sp1 From " + s + " where sgno <> '' and sgno is not null order by sgno";
                // This runs the same numbering on the second database. Its keys end in "2학기", so
                // positions start from the 0 set in the counting pass and not from the first
                // database's numbers.
                OleDbCommand cc3 = new OleDbCommand(q, Connsj2);
                readersj1 = cc3.ExecuteReader();
                while (readersj1.Read())
                {
                    String nn = readersj1[1].ToString() + "2학기";
                    int no = nndan.IndexOf(cfix_chong(nn, "2"));
                    scnth[no]++;
                    if (readersj1[3].ToString() == "h")
                    {
                        if (s.Length > 1)
                        {
                            String hsp1 = "";
                            String[] hsbj = s.Split('_');
                            if (hsbj.Length >= 2 && hsbj[0].Length > 1)
                            {
                                hsp1 = hsbj[0][0].ToString() + "-" + hsbj[1];
                            }
                            String chasi = scnth[no].ToString() + "レ" + scntj[no].ToString();
                            q = "update hangsasubj_j set sp2 = ? Where ano = " + readersj1[4].ToString();
                            if (hsp1 != "")
                            {
                                q = "update hangsasubj_j set sp2 = ? Where ano = " + readersj1[4].ToString() + " and sp1 = ?";
                            }
                            OleDbCommand cu = new OleDbCommand(q, Connsmmd);
                            cu.Parameters.AddWithValue("?", chasi);
                            if (hsp1 != "")
                            {
                                cu.Parameters.AddWithValue("?", hsp1);
                            }
                            cu.ExecuteNonQuery();
                        }
                        else
                        {
                            if (s == "바")
                            {
                                q = "update 행 set sp1 = '" + scnth[no].ToString() + "レ" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                            }
                            else if (s == "슬")
                            {
                                q = "update 행 set sp2 = '" + scnth[no].ToString() + "レ" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                            }
                            else if (s == "즐")
                            {
                                q = "update 행 set sp3 = '" + scnth[no].ToString() + "レ" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                            }
                            else
                            {
                                q = "update 행 set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sgno = '" + readersj1[2].ToString() + "'";
                                new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                            }
                            // Unlike the first-database pass, this updates tong_h for every
                            // single-character subject, including 바, 슬 and 즐.
                            q = "update tong_h set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sgno = " + readersj1[2].ToString();
                            new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        q = "update " + s + " set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "'  Where sno2 = " + readersj1[0].ToString();
                        
                        new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                    }
                }
                readersj1.Close();

                // Removes the temporary 'h' rows from both databases once their numbers are copied
                // out. The delete has no sgno filter, so 'h' rows with an empty sgno go as well.
                q = "delete from " + s + " where h = 'h'";
                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
                q = "delete from " + s + " where h = 'h'";
                new OleDbCommand(q, Connsj2).ExecuteNonQuery();
            }


            // Only the first name is checked. When it has one character, the 행 values of both
            // databases are copied into hangsasubj. In manual mode the list is 바, 슬 and 즐 by this
            // point, so the copy runs there.
            if (subj_list[0].Length == 1)  // 1 글자는 모두 추가. jagyul 과 같이 
            {
                save_hangsa_chasi_hangsasubj(Connsj1, Connsj2, Connsmmd);
            }

        }


        /// <summary>
        /// Numbers table subj (called for "창") the way set_chasi_subj2 does, but the key is sdan
        /// plus sgs plus the term suffix, so rows with different sgs under the same sdan count
        /// separately. It returns without changes for an empty name or in manual mode.
        /// </summary>
        public void set_chasi_subj2_chang(String subj, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            if (subj == "")
            {
                return;
            }

            if (IniControl.getIni(".\\smm.ini", "subjindo", "autochasi") == "0")  // manual
            {
                return;
            }

            List<String> nndan = new List<String>(500);
            List<int> scntj = new List<int>(500);
            List<int> scnth = new List<int>(500);

            // The counting pass reads sno, sdan and sgs and uses the same non-empty sgno filter as
            // the numbering passes, so lookups there always find their key.
            String q = "Select sno, sdan, sgs From " + subj + " where sgno <> '' and sgno is not null order by sgno";  // 차시 번호 붙이기.
            OleDbCommand cc1 = new OleDbCommand(q, Connsj1);
            OleDbDataReader readersj1 = cc1.ExecuteReader();
            while (readersj1.Read())
            {
                // sdan "U" with sgs "G" in the first database gives key "UG1학기". cfix_chong is not
                // applied on this path.
                String nn = readersj1[1].ToString() + readersj1[2].ToString() + "1학기";
                int no = nndan.IndexOf(nn);
                if (no == -1)
                {
                    nndan.Add(nn);
                    scntj.Add(1);
                    scnth.Add(0);
                }
                else
                {
                    scntj[no]++;
                }
            }
            readersj1.Close();
            OleDbCommand cc11 = new OleDbCommand(q, Connsj2);
            readersj1 = cc11.ExecuteReader();
            while (readersj1.Read())
            {
                String nn = readersj1[1].ToString() + readersj1[2].ToString() + "2학기";
                int no = nndan.IndexOf(nn);
                if (no == -1)
                {
                    nndan.Add(nn);
                    scntj.Add(1);
                    scnth.Add(0);
                }
                else
                {
                    scntj[no]++;
                }
            }
            readersj1.Close();

            //sj1.mdb 
            q = "Select sno, sdan, sgs, sgno, h From " + subj + " where sgno <> '' and sgno is not null order by sgno";
            // The columns read are 0 sno, 1 sdan, 2 sgs, 3 sgno and 4 h.
            OleDbCommand cc2 = new OleDbCommand(q, Connsj1);
            readersj1 = cc2.ExecuteReader();
            while (readersj1.Read())
            {
                String nn = readersj1[1].ToString() + readersj1[2].ToString() + "1학기";
                int no = nndan.IndexOf(nn);
                scnth[no]++;
                // 'h' rows were copied from 행 by add_hangsa_changche, so their position and total
                // go to 행.scs and sct, matched by sgno. Other rows update the subject table by
                // sno.
                if (readersj1[4].ToString() == "h")
                {
                    q = "update 행 set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sgno = '" + readersj1[3].ToString() + "'";
                }
                else
                {
                    q = "update " + subj + " set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sno = " + readersj1[0].ToString();
                }

                new OleDbCommand(q, Connsj1).ExecuteNonQuery();
            }
            readersj1.Close();
            //sj2.mdb 
            q = "Select sno, sdan, sgs, sgno, h From " + subj + " where sgno <> '' and sgno is not null order by sgno";
            OleDbCommand cc3 = new OleDbCommand(q, Connsj2);
            readersj1 = cc3.ExecuteReader();
            // This second-database pass numbers keys ending in "2학기" from 1, independently of the
            // first database.
            while (readersj1.Read())
            {
                String nn = readersj1[1].ToString() + readersj1[2].ToString() + "2학기";
                int no = nndan.IndexOf(nn);
                scnth[no]++;
                if (readersj1[4].ToString() == "h")
                {
                    q = "update 행 set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "' Where sgno = '" + readersj1[3].ToString() + "'";
                    new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                }
                else
                {
                    q = "update " + subj + " set scs = '" + scnth[no].ToString() + "', sct = '" + scntj[no].ToString() + "'  Where sno = " + readersj1[0].ToString();
                    new OleDbCommand(q, Connsj2).ExecuteNonQuery();
                }
            }
            readersj1.Close();

            // Drops the temporary 'h' rows from both databases after numbering.
            q = "delete from " + subj + " where h = 'h'";
            new OleDbCommand(q, Connsj1).ExecuteNonQuery();
            q = "delete from " + subj + " where h = 'h'";
            new OleDbCommand(q, Connsj2).ExecuteNonQuery();

        }


        /// <summary>
        /// Inserts schedule entries as 'h' rows into subject table subj in both databases, then
        /// blanks scs and sct in the whole table so that only the numbering pass fills them.
        /// </summary>
        private void add_hangsa_sj(String subj, OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Connsmmd, OleDbConnection Conny)
        {
            // Multi-character names read hangsasubj_j through Connsmmd. Rows with mdno below
            // secondTermMdno go to the first database and the rest to the second.
            if (subj.Length > 1)
            {
                // The secondTermMdno field is fetched once and reused. If basesmmd has no row with
                // abase '4', it stays empty and nothing is inserted or cleared.
                if (secondTermMdno == "")
                {
                    secondTermMdno = get_sgno_st2(Connsmmd);
                }
                if (secondTermMdno == "")
                {
                    return;
                }

                // The name must look like "AB_7": a first part of at least two characters, then
                // '_' and a second part. Any other shape returns without inserting or clearing.
                String[] sbj = subj.Split('_');
                if (sbj.Length >= 2)
                {
                    if (sbj[0].Length > 1)
                    {
                        // For "AB_7", s1 is "A-7" and is matched against sp1, and s2 is the full
                        // name conv_hangsubj_long gives for "B", matched against ahsubj.
                        String s1 = sbj[0][0].ToString() + "-" + sbj[1];
                        String s2 = conv_hangsubj_long(sbj[0][1].ToString());
                        OleDbCommand c = new OleDbCommand("Select sp3, ahsubjcon, ahname, ahmd, ahchasi, ano From hangsasubj_j " +
                                                          "Where ahsubj = ? and sp1 = ? and mdno < " + secondTermMdno, Connsmmd);
                        c.Parameters.AddWithValue("?", s2);
                        c.Parameters.AddWithValue("?", s1);
                        OleDbDataReader reader = c.ExecuteReader();
                        while (reader.Read())
                        {
                            // sdan is taken from sp3, or from ahname when sp3 is empty.
                            String tnkkd = reader[0].ToString();
                            if (tnkkd == "")
                            {
                                tnkkd = reader[2].ToString();
                            }
                            // sgno is the year_table anow value for the entry's ahmd and ahchasi,
                            // or "" when no row matches.
                            String aano = get_sgno_from_mmddchasi(reader[3].ToString(), reader[4].ToString(), Conny);
                            // sp1 keeps the hangsasubj_j ano, so set_chasi_subj2 can later write
                            // the numbering back to that exact row.
                            OleDbCommand ci = new OleDbCommand("insert into " + subj + " (sdan, ssub, sgno, h, sp1) values(?, ?, ?, 'h', ?)", Connsj1);
                            ci.Parameters.AddWithValue("?", tnkkd);
                            ci.Parameters.AddWithValue("?", reader[1].ToString());
                            ci.Parameters.AddWithValue("?", aano);
                            ci.Parameters.AddWithValue("?", reader[5].ToString());
                            ci.ExecuteNonQuery();
                        }
                        reader.Close();
                        // The same insert follows for entries at or after secondTermMdno, this
                        // time into the second database.
                        OleDbCommand cm = new OleDbCommand("Select sp3, ahsubjcon, ahname, ahmd, ahchasi, ano From hangsasubj_j " +
                                                          "Where ahsubj = ? and sp1 = ? and mdno >= " + secondTermMdno, Connsmmd);
                        cm.Parameters.AddWithValue("?", s2);
                        cm.Parameters.AddWithValue("?", s1);
                        reader = cm.ExecuteReader();
                        while (reader.Read())
                        {
                            String tnkkd = reader[0].ToString();
                            if (tnkkd == "")
                            {
                                tnkkd = reader[2].ToString();
                            }
                            String aano = get_sgno_from_mmddchasi(reader[3].ToString(), reader[4].ToString(), Conny);
                            OleDbCommand ci = new OleDbCommand("insert into " + subj + " (sdan, ssub, sgno, h, sp1) values(?, ?, ?, 'h', ?)", Connsj2);
                            ci.Parameters.AddWithValue("?", tnkkd);
                            ci.Parameters.AddWithValue("?", reader[1].ToString());
                            ci.Parameters.AddWithValue("?", aano);
                            ci.Parameters.AddWithValue("?", reader[5].ToString());
                            ci.ExecuteNonQuery();
                        }
                        reader.Close();
                        // Blanks scs and sct on every row of the table in both databases, not just
                        // the new ones.
                        new OleDbCommand("update " + subj + " set scs ='', sct = ''", Connsj1).ExecuteNonQuery();
                        new OleDbCommand("update " + subj + " set scs ='', sct = ''", Connsj2).ExecuteNonQuery();
                        return;
                    }
                }
                return;
            }


            // Single-character names read 행 rows whose subj equals the name, while 통 reads the
            // rows of 바, 슬 and 즐 together into table 통.
            String sql = "Select sdan, nae, sgno, sub From 행 Where subj = '" + subj + "'";
            if (subj == "통")
            {
                sql = "Select sdan, nae, sgno, sub From 행 Where subj in ('바', '슬', '즐')";
            }
            OleDbCommand c1 = new OleDbCommand(sql, Connsj1);
            OleDbDataReader reader1 = c1.ExecuteReader();
            while (reader1.Read())
            {
                // sdan falls back to sub when empty. nae becomes ssub, and sgno is copied
                // unchanged.
                String tnkkd = reader1[0].ToString();
                if (tnkkd == "")
                {
                    tnkkd = reader1[3].ToString();
                }
                OleDbCommand ci = new OleDbCommand("insert into " + subj + " (sdan, ssub, sgno, h) values(?, ?, ?, 'h')", Connsj1);
                ci.Parameters.AddWithValue("?", tnkkd);
                ci.Parameters.AddWithValue("?", reader1[1].ToString());
                ci.Parameters.AddWithValue("?", reader1[2].ToString());
                ci.ExecuteNonQuery();
            }
            reader1.Close();
            // The same copy runs against the second database's 행 into its own subject table.
            OleDbCommand c11 = new OleDbCommand(sql, Connsj2);
            reader1 = c11.ExecuteReader();
            while (reader1.Read())
            {
                String tnkkd = reader1[0].ToString();
                if (tnkkd == "")
                {
                    tnkkd = reader1[3].ToString();
                }
                OleDbCommand ci = new OleDbCommand("insert into " + subj + " (sdan, ssub, sgno, h) values(?, ?, ?, 'h')", Connsj2);
                ci.Parameters.AddWithValue("?", tnkkd);
                ci.Parameters.AddWithValue("?", reader1[1].ToString());
                ci.Parameters.AddWithValue("?", reader1[2].ToString());
                ci.ExecuteNonQuery();
            }
            reader1.Close();
            // Clearing after the inserts leaves scs and sct empty on all rows until the numbering
            // pass writes them.
            sql = "update " + subj + " set scs ='', sct = ''";  // scsall 을 ''로 바꿈. 차시 자동처리에서 하는 것이 다르다. 0715 ===
            new OleDbCommand(sql, Connsj1).ExecuteNonQuery();
            sql = "update " + subj + " set scs ='', sct = ''";
            new OleDbCommand(sql, Connsj2).ExecuteNonQuery();
        }


        /// <summary>
        /// For "창", copies the 행 rows of subjects 자, 동, 봉 and 진 into table subj in both databases
        /// as 'h' rows, then blanks scs and sct.
        /// </summary>
        private void add_hangsa_changche(String subj, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            // The grade is read fresh from usd.ini into a local variable; the ayear field is
            // neither read nor changed here.
            String ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");

            String sql = "Select sdan, nae, sgno, subj, sub From 행 Where subj in ('자', '동', '봉', '진')";
            OleDbCommand c1 = new OleDbCommand(sql, Connsj1);
            OleDbDataReader reader1 = c1.ExecuteReader();
            while (reader1.Read())
            {
                String tnkkd = reader1[0].ToString();
                if (tnkkd == "")
                {
                    tnkkd = reader1[4].ToString();
                }
                OleDbCommand ci = new OleDbCommand("insert into " + subj + " (sdan, ssub, sgno, h, sgs) values(?, ?, ?, 'h', ?)", Connsj1);
                ci.Parameters.AddWithValue("?", tnkkd);
                ci.Parameters.AddWithValue("?", reader1[1].ToString());
                ci.Parameters.AddWithValue("?", reader1[2].ToString());
                // sgs gets the value conv_chang_youngyukfull returns for the row's subj and the
                // grade. set_chasi_subj2_chang includes sgs in its key, so each such value gets
                // its own sequence.
                ci.Parameters.AddWithValue("?", conv_chang_youngyukfull(reader1[3].ToString(), ayear));
                ci.ExecuteNonQuery();
            }
            reader1.Close();
            // The second database is filled from its own 행 in the same way.
            OleDbCommand c11 = new OleDbCommand(sql, Connsj2);
            reader1 = c11.ExecuteReader();
            while (reader1.Read())
            {
                String tnkkd = reader1[0].ToString();
                if (tnkkd == "")
                {
                    tnkkd = reader1[4].ToString();
                }
                OleDbCommand ci = new OleDbCommand("insert into " + subj + " (sdan, ssub, sgno, h, sgs) values(?, ?, ?, 'h', ?)", Connsj2);
                ci.Parameters.AddWithValue("?", tnkkd);
                ci.Parameters.AddWithValue("?", reader1[1].ToString());
                ci.Parameters.AddWithValue("?", reader1[2].ToString());
                ci.Parameters.AddWithValue("?", conv_chang_youngyukfull(reader1[3].ToString(), ayear));
                ci.ExecuteNonQuery();
            }
            reader1.Close();
            // Blanks scs and sct table-wide in both databases, as add_hangsa_sj does.
            sql = "update " + subj + " set scs ='', sct = ''";  // scsall 을 ''로 바꿈. 차시 자동처리에서 하는 것이 다르다. 0715 ===
            new OleDbCommand(sql, Connsj1).ExecuteNonQuery();
            sql = "update " + subj + " set scs ='', sct = ''";
            new OleDbCommand(sql, Connsj2).ExecuteNonQuery();
        }


        /// <summary>
        /// Returns year_table anow of the first row matching date and period, or "" when none
        /// match; null arguments are sent as "".
        /// </summary>
        private String get_sgno_from_mmddchasi(String mmdd, String chasi, OleDbConnection Conny)
        {
            String ssu = "";
            OleDbCommand c3y = new OleDbCommand("Select anow From year_table Where adate = ? and achasi = ?", Conny);
            c3y.Parameters.AddWithValue("?", mmdd ?? "");
            c3y.Parameters.AddWithValue("?", chasi ?? "");
            OleDbDataReader reader3y = c3y.ExecuteReader();
            while (reader3y.Read())
            {
                ssu = reader3y[0].ToString();
                break;
            }
            reader3y.Close();
            return ssu;
        }

        /// <summary>
        /// Does the reverse lookup: it takes adate and achasi of the first year_table row with anow
        /// = sgno and formats them with set_ano. It returns "" when no row is found or adate is
        /// empty.
        /// </summary>
        private String get_ano_from_sgno(String sgno, OleDbConnection Conny)
        {
            String ssu = "";
            String datec = "";
            String charc = "";
            OleDbCommand c3y = new OleDbCommand("Select adate, achasi From year_table Where anow = ?", Conny);
            c3y.Parameters.AddWithValue("?", sgno ?? "");
            OleDbDataReader reader3y = c3y.ExecuteReader();
            while (reader3y.Read())
            {
                datec = reader3y[0].ToString();
                charc = reader3y[1].ToString();
                break;
            }
            reader3y.Close();
            if (datec != "")
            {
                ssu = set_ano(datec, charc);
            }

            return ssu;
        }

        /// <summary>
        /// Builds a code from a date "x.y" and a period. The first part "1" becomes "101" and "2"
        /// becomes "102", and other values stay as they are; the second part is zero-padded to two
        /// digits, and bb is appended. Example: "1.5" with "3" gives "101053"; "12.25" with "4"
        /// gives "12254". aa must contain a '.', otherwise bbc[1] throws.
        /// </summary>
        private String set_ano(String aa, String bb)
        {
            String[] bbc = aa.Split('.');
            String dc = bbc[0];
            if (dc == "1")
            {
                dc = "101";
            }
            if (dc == "2")
            {
                dc = "102";
            }

            String gc = bbc[1];

            String ssu;
            if (gc.Length == 1)
            {
                ssu = dc + "0" + gc + bb;
            }
            else
            {
                ssu = dc + gc + bb;
            }
            return ssu;
        }


        /// <summary>
        /// Only the first character of subjj decides the result, so "수학" and "수" map alike. An
        /// unknown character comes back as a one-character string, and an empty subjj throws.
        /// </summary>
        private String conv_hangsubj_long(String subjj)
        {
            String ssc = subjj[0].ToString();
            if (ssc == "국")
            {
                return "국어";
            }
            if (ssc == "도")
            {
                return "도덕";
            }
            if (ssc == "사")
            {
                return "사회";
            }
            if (ssc == "수")
            {
                return "수학";
            }
            if (ssc == "과")
            {
                return "과학";
            }
            if (ssc == "실")
            {
                return "실과";
            }
            if (ssc == "체")
            {
                return "체육";
            }
            if (ssc == "음")
            {
                return "음악";
            }
            if (ssc == "미")
            {
                return "미술";
            }
            if (ssc == "영")
            {
                return "영어";
            }
            if (ssc == "자")
            {
                return "자율(창체)";
            }
            if (ssc == "동")
            {
                return "동아리(창체)";
            }
            if (ssc == "봉")
            {
                return "봉사(창체)";
            }
            if (ssc == "진")
            {
                return "진로(창체)";
            }
            if (ssc == "안")
            {
                return "안전(창체)";
            }
            if (ssc == "바")
            {
                return "바른생활";
            }
            if (ssc == "슬")
            {
                return "슬기로운생활";
            }
            if (ssc == "즐")
            {
                return "즐거운생활";
            }
            return ssc;
        }
        
        /// <summary>
        /// Returns the first baseno of basesmmd where abase is '4', or "" when there is none;
        /// add_hangsa_sj uses it as the mdno boundary between the two databases.
        /// </summary>
        private String get_sgno_st2(OleDbConnection Connsmmd)
        {
            String ssu = "";
            OleDbCommand c3y = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", Connsmmd);
            OleDbDataReader reader3y = c3y.ExecuteReader();
            while (reader3y.Read())
            {
                ssu = reader3y[0].ToString();
                break;
            }
            reader3y.Close();
            return ssu;
        }

        /// <summary>
        /// Prefixes the term digit only when nn is exactly "학기말 총정리", so hakgi "2" gives "2학기말
        /// 총정리"; every other value is returned unchanged.
        /// </summary>
        private String cfix_chong(String nn, String hakgi)
        {
            if (nn == "학기말 총정리")
            {
                return hakgi + nn;
            }
            return nn;
        }


        /// <summary>
        /// This overload opens its own Jet connections to sj1.mdb, sj2.mdb and sm_md.mdb, resolved
        /// against the current directory, runs the copy, and closes them.
        /// </summary>
        public void save_hangsa_chasi_hangsasubj()
        {
            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Connsj1.Open();
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Connsj2.Open();
            OleDbConnection Connsmmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connsmmd.Open();
            save_hangsa_chasi_hangsasubj(Connsj1, Connsj2, Connsmmd);
            Connsj1.Close();
            Connsj2.Close();
            Connsmmd.Close();
        }




        /// <summary>
        /// Copies the 행 numbering of both databases into hangsasubj.sp2 by position rather than by
        /// a key.
        /// </summary>
        public void save_hangsa_chasi_hangsasubj(OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Connsmmd)
        {

            // ai gets one "scsレsct" entry per 행 row: the first database's rows in sgno order, then
            // the second's. Example: scs "2" and sct "5" give "2レ5", and empty columns give just
            // "レ".
            List<String> ai = new List<String>();

            String q = "Select scs, sct From 행 order by sgno";
            OleDbCommand c = new OleDbCommand(q, Connsj1);
            OleDbDataReader reader = c.ExecuteReader();
            while (reader.Read())
            {
                ai.Add(reader[0].ToString() + "レ" + reader[1].ToString());
            }
            reader.Close();
            OleDbCommand cc = new OleDbCommand(q, Connsj2);
            reader = cc.ExecuteReader();
            while (reader.Read())
            {
                ai.Add(reader[0].ToString() + "レ" + reader[1].ToString());
            }
            reader.Close();




            // Any exception, including hangsasubj having more rows than ai, ends the loop
            // silently, and the rows updated before it keep their new values.
            try
            {
                int i0 = 0;
                // The i-th hangsasubj row in ano order gets ai[i], so results depend on both
                // tables listing the same entries in matching order.
                q = "Select sno From hangsasubj order by ano";
                OleDbCommand cm = new OleDbCommand(q, Connsmmd);
                reader = cm.ExecuteReader();
                while (reader.Read())
                {
                    q = "update hangsasubj set sp2 = ? where sno = " + reader[0].ToString() ;  
                    OleDbCommand cu = new OleDbCommand(q, Connsmmd);
                    // sno selects the row to update, while i0 walks through ai in step with the
                    // reader.
                    cu.Parameters.AddWithValue("?", ai[i0]);
                    cu.ExecuteNonQuery(); 
                    i0++;
                }
                reader.Close();
            }
            catch { }
        }
    }
}
