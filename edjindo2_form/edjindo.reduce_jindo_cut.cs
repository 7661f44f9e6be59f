/*
 * Shortens a lesson-progress list by merging neighbouring rows, empties per-subject mm/cc tables
 * in sj1.mdb and sj2.mdb, keeps rows that carry an sp_i value at their old positions while a table
 * is renumbered, and handles the grid double-click and buttons that open editor and loader
 * dialogs. The reduce_* methods read the parallel lists jindo_list_n (row text), jindo_list_y
 * (compared with dell_youngyuk) and jindo_list_a (only passed on). Each picks one row pair and
 * hands the merged text and the upper row's index to reduce_selected_jindo, then returns that
 * index or -1. save_jujae_index must run before set_jujae_sunse_fix: the first stores positions
 * and sp_i values in the jujae_idx/jujae_spi fields and the second reads them back. Several
 * methods have an overload that opens its own connection and closes it afterwards. The ahakgi code
 * "1" selects sj1.mdb, "2" selects sj2.mdb and "0" selects both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        /// <summary>
        /// Accepts every input. None of the arguments are read and the result is always true, so a
        /// caller branching on it always takes the success path.
        /// </summary>
        public bool sj_validate_cut(string subjj, string ahakgi, string ayearr, OleDbConnection Conn_sj)
        {
            return true;
        }
        /// <summary>
        /// Opens the database or databases chosen by ahakgi and passes them to the overload. Any
        /// code other than "0", "1" or "2" leaves both connections null, and the overload then does
        /// nothing. The connections are closed only when the overload returns without throwing.
        /// </summary>
        public void delete_cc_mm_all(string ahakgi)
        {

            OleDbConnection Conn_sj1 = null;
            OleDbConnection Conn_sj2 = null;
            if (ahakgi == "0")
            {
                Conn_sj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Conn_sj1.Open();
                Conn_sj2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Conn_sj2.Open();
            }
            else if (ahakgi == "1")
            {
                Conn_sj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Conn_sj1.Open();
            }
            else if (ahakgi == "2")
            {
                Conn_sj2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Conn_sj2.Open();
            }
            delete_cc_mm_all(ahakgi, Conn_sj1, Conn_sj2);

            if (Conn_sj1 != null)
            {
                Conn_sj1.Close();
            }
            if (Conn_sj2 != null)
            {
                Conn_sj2.Close();
            }
        }
        /// <summary>
        /// Needs an open Conn_sj1 when ahakgi is "0" or "1" and an open Conn_sj2 when it is "0" or
        /// "2". The other connection may be null because it is never touched.
        /// </summary>
        public void delete_cc_mm_all(string ahakgi, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2)
        {
            if (ahakgi == "0" || ahakgi == "1")
            {
                // The restriction array filters on TABLE_TYPE = "TABLE", which leaves system
                // tables and views out. Column 2 of each schema row is TABLE_NAME.
                DataTable dt1 = Conn_sj1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    string tablename = dt1.Rows[i].ItemArray[2].ToString();

                    //TMPCLPBOARD 테이블이 아니고
                    if (tablename.Contains("TMPCLP") == false)
                    {
                        //mm와 cc를 포함하는 경우, 그 앞의 문자열이 과목명
                        if (tablename.Contains("mm") || tablename.Contains("cc"))
                        {
                            // Contains is case-sensitive and matches anywhere in the name. "Amm"
                            // and "Acc" qualify, as does any other name holding "mm" or "cc" in
                            // lower case, while "AMM" does not.
                            OleDbCommand dcmd = new OleDbCommand("delete from " + tablename, Conn_sj1);
                            dcmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            if (ahakgi == "0" || ahakgi == "2")
            {

                // sj2.mdb gets the same table filter and delete rule as sj1.mdb above.
                DataTable dt2 = Conn_sj2.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    string tablename = dt2.Rows[i].ItemArray[2].ToString();

                    //TMPCLPBOARD 테이블이 아니고
                    if (tablename.Contains("TMPCLP") == false)
                    {
                        //mm와 cc를 포함하는 경우, 그 앞의 문자열이 과목명
                        if (tablename.Contains("mm") || tablename.Contains("cc"))
                        {
                            OleDbCommand dcmd = new OleDbCommand("delete from " + tablename, Conn_sj2);
                            dcmd.ExecuteNonQuery();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same connection handling as delete_cc_mm_all, but empties only the tables of
        /// the listed subjects.
        /// </summary>
        public void delete_cc_mm(string subjj, string ahakgi)
        {

            OleDbConnection Conn_sj1 = null;
            OleDbConnection Conn_sj2 = null;
            if (ahakgi == "0")
            {
                Conn_sj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Conn_sj1.Open();
                Conn_sj2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Conn_sj2.Open();
            }
            else if (ahakgi == "1")
            {
                Conn_sj1 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Conn_sj1.Open();
            }
            else if (ahakgi == "2")
            {
                Conn_sj2 = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Conn_sj2.Open();
            }
            delete_cc_mm(subjj, ahakgi, Conn_sj1, Conn_sj2);
            
            if (Conn_sj1 != null)
            {
                Conn_sj1.Close();
            }
            if (Conn_sj2 != null)
            {
                Conn_sj2.Close();
            }
        }
        /// <summary>
        /// Builds table names as subject + "mm" and subject + "cc". With subjj "A,B" and ahakgi "0"
        /// it runs eight deletes: Amm, Acc, Bmm and Bcc in each database. Entries are not trimmed,
        /// so "A, B" yields " Bmm", and an empty subjj yields the names "mm" and "cc".
        /// </summary>
        public void delete_cc_mm(string subjj, string ahakgi, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2)
        {
            string[] arr_sub = subjj.Split(',');
            foreach (string sub in arr_sub)
            {
                string q = sub + "mm";
                string s = sub + "cc";
                if (ahakgi == "0" || ahakgi == "1")
                {
                    // If a named table does not exist, ExecuteNonQuery throws. The remaining
                    // deletes for this subject and for later subjects then do not run.
                    OleDbCommand DelCmd5 = new OleDbCommand("delete from " + q, Conn_sj1);
                    DelCmd5.ExecuteNonQuery();

                    OleDbCommand DelCmd6 = new OleDbCommand("delete from " + s, Conn_sj1);
                    DelCmd6.ExecuteNonQuery();
                }
                if (ahakgi == "0" || ahakgi == "2")
                {
                    OleDbCommand DelCmd5 = new OleDbCommand("delete from " + q, Conn_sj2);
                    DelCmd5.ExecuteNonQuery();

                    OleDbCommand DelCmd6 = new OleDbCommand("delete from " + s, Conn_sj2);
                    DelCmd6.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Shows message aa in a custom modal dialog with the given icon, positioned relative to
        /// this form.
        /// </summary>
        private void show_popup_message2(string aa, kjuclass.Form1.image_selection icon)
        {
            // The form's location and size are captured on the first call only. Once setsize is
            // true, later dialogs are placed from those stored values even if the form has moved.
            if (!setsize)
            {
                pr_point = this.Location;
                pr_size = this.Size;
                setsize = true;
            }
            if (setsize)
            {
                // The dialog is centred on the stored parent bounds, shifted by kju_X_move, and
                // shows a 40×40 icon beside the text.
                kjuclass.Form1 yetiform = new kjuclass.Form1(1, true, aa
                                    , "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.MiddleLetf)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = icon,

                    kju_Parent_location = pr_point,
                    kju_Parent_size = pr_size,
                    kju_X_move = -10
                };
                // ShowDialog blocks until the user closes the dialog. Dispose then releases it,
                // because a modal form is not disposed automatically.
                yetiform.ShowDialog();
                yetiform.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(aa);
            }
        }
        /// <summary>
        /// Considers the whole list by passing its Count as maxjindo_index.
        /// </summary>
        public int reduce_nocon_jindo_nocut(string dell_youngyuk, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, int nae_length, bool isyoungyuk, string subjj, string ahakgi)
        {
            return reduce_nocon_jindo_nocut(dell_youngyuk, jindo_list_n, jindo_list_a, jindo_list_y, nae_length, isyoungyuk, jindo_list_n.Count, subjj, ahakgi);
        }
        /// <summary>
        /// Finds the first pair of adjacent plain rows (k, k+1) that can share one line and hands
        /// the merged text to reduce_selected_jindo. It returns k when that call succeeds and -1
        /// when it fails or when no pair qualifies.
        /// </summary>
        public int reduce_nocon_jindo_nocut(string dell_youngyuk, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, int nae_length, bool isyoungyuk, int maxjindo_index, string subjj, string ahakgi)
        {
            int arr_yeti = -1;
            // k stops at maxjindo_index - 2 so that k + 1 is still inside the range.
            // maxjindo_index must not exceed jindo_list_n.Count.
            for (int k = 0; k < maxjindo_index - 1; k++)
            {
                // Both rows must differ from the "ヲヲ" marker and must not belong to a continued
                // chain, which the helper reports as "0".
                if (jindo_list_n[k] != "ヲヲ" && jindo_list_n[k + 1] != "ヲヲ"
                    && SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[k]) == "0" && SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[k + 1]) == "0")
                {
                    // Only row k's jindo_list_y entry is compared, and only when isyoungyuk is
                    // true. Short-circuiting means jindo_list_y is not read otherwise.
                    if (!isyoungyuk || (isyoungyuk && jindo_list_y[k] == dell_youngyuk))
                    {
                        string old_sang = jindo_list_n[k];
                        string old_ha = jindo_list_n[k + 1];
                        string new_sang_ha = "";
                        // Identical texts merge into one copy rather than "X, X".
                        if (old_sang == old_ha)
                        {
                            new_sang_ha = old_sang;
                            if (reduce_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, new_sang_ha, k, isyoungyuk, subjj, ahakgi))
                            {
                                arr_yeti = k;
                                return arr_yeti;
                            }
                            else
                            {
                                // The first qualifying pair decides the result. If the reduction
                                // fails, later pairs are not tried.
                                return -1;
                            }
                        }
                        else
                        {
                            // The separator ", " adds 2 characters, so the test keeps the merged
                            // text within nae_length. With nae_length 8, "Add" + "Sub" is 3 + 3 =
                            // 6 < 7, giving "Add, Sub" of length 8. With nae_length 7 the pair is
                            // skipped and the scan goes on.
                            if (old_sang.Length + old_ha.Length < nae_length - 1)
                            {
                                new_sang_ha = old_sang + ", " + old_ha;
                                if (reduce_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, new_sang_ha, k, isyoungyuk, subjj, ahakgi))
                                {
                                    arr_yeti = k;
                                    return arr_yeti;
                                }
                                else
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }
            // Reached only when no pair qualified, so the value is still -1.
            return arr_yeti;
        }
        /// <summary>
        /// Same as reduce_nocon_jindo_nocut except that only row k is tested. Row k+1 may be the
        /// "ヲヲ" marker or a chain row and can still be merged into row k. There is no overload, so
        /// callers always pass maxjindo_index, which must not exceed the list Count.
        /// </summary>
        public int reduce_nocon_jindo(string dell_youngyuk, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, int nae_length, bool isyoungyuk, int maxjindo_index, string subjj, string ahakgi)
        {
            int arr_yeti = -1;
            for (int k = 0; k < maxjindo_index - 1; k++)
            {

                if (SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[k]) == "0")
                {
                    if (!isyoungyuk || (isyoungyuk && jindo_list_y[k] == dell_youngyuk))
                    {
                        string old_sang = jindo_list_n[k];
                        string old_ha = jindo_list_n[k + 1];
                        string new_sang_ha = "";
                        if (old_sang == old_ha)
                        {
                            new_sang_ha = old_sang;
                            if (reduce_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, new_sang_ha, k, isyoungyuk, subjj, ahakgi))
                            {
                                arr_yeti = k;
                                return arr_yeti;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            if (old_sang.Length + old_ha.Length < nae_length - 1)
                            {
                                new_sang_ha = old_sang + ", " + old_ha;
                                if (reduce_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, new_sang_ha, k, isyoungyuk, subjj, ahakgi))
                                {
                                    arr_yeti = k;
                                    return arr_yeti;
                                }
                                else
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }
            return arr_yeti;
        }
        /// <summary>
        /// Considers the whole list by passing its Count as maxjindo_index.
        /// </summary>
        public int reduce_con_jindo(string dell_youngyuk, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, bool morechasifix, string subjj, string ahakgi)
        {
            return reduce_con_jindo(dell_youngyuk, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, jindo_list_n.Count, morechasifix, subjj, ahakgi);
        }
        /// <summary>
        /// Finds the last row of a continued chain (rows whose chain values run nameロ1, nameロ2, …).
        /// It reduces that row into the row before it and returns that earlier index, or -1.
        /// </summary>
        public int reduce_con_jindo(string dell_youngyuk, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, int maxjindo_index, bool morechasifix, string subjj, string ahakgi)
        {
            List<string> skip_list = new List<string>();
            int timeiter = 0;

            int last_chasi = 1;
            int found_k = 0;
            string con_chasi = "";
            string con_nsangha = "";
            string return_sang_ha = "";
            bool retry = true;

            // Each retry puts one more chain name on skip_list, so the number of passes is bounded
            // by the number of chains. The 500-pass cap returns -1 as a further stop.
            while (retry)
            {
                retry = false;
                timeiter++;
                if (timeiter > 500)
                {
                    return -1;
                }

                last_chasi = 1;
                bool find_con_chasi = false;
                con_chasi = "";
                con_nsangha = "";
                return_sang_ha = "";

                // k starts at 1 because each candidate is compared with row k - 1.
                for (int k = 1; k < maxjindo_index; k++)
                {
                    con_chasi = SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[k]);
                    // A chain value has the form name, separator 'ロ', number. The number part must
                    // parse as an int or int.Parse throws FormatException.
                    string[] arr_chasi = con_chasi.Split('ロ');
                    if (con_chasi != "0" && !skip_list.Contains(arr_chasi[0]))
                    {
                        if (!(isyoungyuk) || (isyoungyuk && jindo_list_y[k] == dell_youngyuk))
                        {
                            int buhan = int.Parse(arr_chasi[1]);
                            // last_chasi acts as a running maximum with a strict test, starting at
                            // 1. The final pick is therefore the first qualifying row holding the
                            // largest number, which is always at least 2. For example, with Xロ1,
                            // Xロ2, Xロ3 at rows 4–6, the pick is found_k = 6 and last_chasi = 3.
                            if (buhan > last_chasi)
                            {
                                int buhan_o = buhan - 1;
                                // The row above must be the same chain at the number one lower. A
                                // chain row whose predecessor does not match is ignored.
                                if (arr_chasi[0] + "ロ" + buhan_o == SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[k - 1]))
                                {
                                    find_con_chasi = true;
                                    last_chasi = buhan;
                                    found_k = k;
                                    return_sang_ha = jindo_list_n[k];
                                    con_nsangha = arr_chasi[0];
                                }
                            }
                        }
                    }
                }
                if (!find_con_chasi)
                {
                    return -1;
                }
                else
                {
                    // Rows after maxjindo_index that belong to the same chain and have a number at
                    // or above the next expected one would be left out of order once the chain
                    // gets shorter.
                    // With morechasifix, matching rows are renumbered in order from
                    // last_chasi + 1.
                    int next_yeti_chasi = last_chasi + 1;
                    // The !retry condition ends this scan at the first conflicting row once
                    // morechasifix is false.
                    for (int j = maxjindo_index + 1; j < jindo_list_n.Count && !retry; j++)
                    {
                        string aaa = SubjectNameHelper.get_continue_nae_chasi(jindo_list_n[j]);
                        if (aaa != "0")
                        {
                            string[] chasi_split = aaa.Split('ロ');
                            if (con_nsangha == chasi_split[0])
                            {
                                if (next_yeti_chasi <= int.Parse(chasi_split[1]))
                                {
                                    if (morechasifix)
                                    {
                                        // With last_chasi 3 and later rows Xロ5 and Xロ7, the rows
                                        // become Xロ4 and Xロ5. The whole list entry is replaced by
                                        // the chain string.
                                        jindo_list_n[j] = con_nsangha + "ロ" + next_yeti_chasi;
                                        next_yeti_chasi = next_yeti_chasi + 1;
                                    }
                                    else
                                    {
                                        // The chain is excluded and the whole search is repeated,
                                        // so another chain may be chosen instead.
                                        skip_list.Add(con_nsangha);
                                        retry = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A two-row chain keeps the text of its second row. A longer chain becomes name + "
            // -n-", so chain "Unit" ending at 3 gives "Unit -3-".
            string sage_myungsa_nae_new = return_sang_ha;
            if (last_chasi > 2)
            {
                sage_myungsa_nae_new = con_nsangha + " -" + last_chasi + "-";
            }
            // The index passed is the row above the chain's last row, and the same index is what
            // is returned.
            if (reduce_selected_jindo(jindo_list_n, jindo_list_a, jindo_list_y, sage_myungsa_nae_new, found_k - 1, isyoungyuk, subjj, ahakgi))
            {
                return found_k - 1;
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Opens a connection from ConStr1 only for this snapshot and closes it afterwards.
        /// </summary>
        private void save_jujae_index(string sub)
        {
            OleDbConnection Connsj = new OleDbConnection(ConStr1);
            Connsj.Open();
            save_jujae_index(sub, Connsj);
            Connsj.Close();
        }
        /// <summary>
        /// Records, for each row of table sub with a non-null sp_i, its position and sp_i value.
        /// The order is by sno. set_jujae_sunse_fix uses this record to restore positions.
        /// </summary>
        private void save_jujae_index(string sub, OleDbConnection Connsj)
        {
            
            // The lists are cleared first, so only the latest snapshot is kept.
            jujae_idx.Clear();
            jujae_spi.Clear();

            OleDbCommand DelCmd5 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader DelReader5 = DelCmd5.ExecuteReader();

            while (DelReader5.Read())
            {
                // sno - 1 is treated as the zero-based position of the row. GetInt32 requires sno
                // to be stored as a 32-bit integer.
                jujae_idx.Add(DelReader5.GetInt32(0) - 1);
                jujae_spi.Add(DelReader5[1].ToString());
            }
            DelReader5.Close();

        }
        /// <summary>
        /// Returns before opening a connection when no snapshot entries exist.
        /// </summary>
        private void set_jujae_sunse_fix(string sub)
        {
            if (jujae_idx.Count == 0)
            {
                return;
            }
            OleDbConnection Connsj = new OleDbConnection(ConStr1);
            Connsj.Open();
            set_jujae_sunse_fix(sub, Connsj);
            Connsj.Close();
        }
        /// <summary>
        /// Moves rows that have sp_i back to their stored positions, then renumbers sno from 1.
        /// Example: the snapshot held sp_i "X" at index 2, and now X is sno 5 while sno 1–4 have no
        /// sp_i. lists3 goes from [1,2,3,4] to [1,2,5,3,4], so X ends up as sno 3.
        /// </summary>
        private void set_jujae_sunse_fix(string sub, OleDbConnection Connsj)
        {
            if (jujae_idx.Count == 0)
            {
                return;
            }

            // lists1 and lists2 are parallel lists holding the current sno and sp_i of each row
            // that has sp_i.
            List<string> lists1 = new List<string>();
            List<string> lists2 = new List<string>();

            OleDbCommand DelCmd5 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader DelReader5 = DelCmd5.ExecuteReader();

            while (DelReader5.Read())
            {
                lists1.Add(DelReader5[0].ToString());
                lists2.Add(DelReader5[1].ToString());
            }
            DelReader5.Close();


            List<string> lists3 = new List<string>();

            OleDbCommand DelCmd6 = new OleDbCommand("Select sno From  " + sub + " Where sp_i is null order by sno", Connsj);
            DelReader5 = DelCmd6.ExecuteReader();

            while (DelReader5.Read())
            {
                lists3.Add(DelReader5[0].ToString());
            }
            DelReader5.Close();
            try
            {
                // Inserting in stored order, which follows sno, lets earlier inserts shift later
                // positions correctly. An sp_i that no longer exists is skipped, and for duplicate
                // sp_i values IndexOf takes the first.
                for (int i = 0; i < jujae_idx.Count; i++)
                {
                    if (lists2.Contains(jujae_spi[i]))
                    {
                        // If a stored position is beyond the current list length, for example
                        // after rows were removed, Insert throws ArgumentOutOfRangeException and
                        // the catch path runs.
                        lists3.Insert(jujae_idx[i], lists1[lists2.IndexOf(jujae_spi[i])]);
                    }
                }
                // Each row first gets a number from 5000 up. This keeps the updates from matching
                // a row that already holds the target sno, as long as existing sno values stay
                // below 5000.
                int arrno = 5000;
                for (int i = 0; i < lists3.Count; i++)
                {
                    OleDbCommand cmd10 = new OleDbCommand("update " + sub + " set sno = " + arrno + " where sno = " + lists3[i], Connsj);
                    cmd10.ExecuteNonQuery();
                    arrno++;
                }
                arrno = 1;
                // Rows are read in the new temporary order and each is given 1, 2, … by its sno2
                // value, which identifies the row here.
                OleDbCommand DelCmd7 = new OleDbCommand("Select sno2 From  " + sub + " order by sno", Connsj);
                DelReader5 = DelCmd7.ExecuteReader();

                while (DelReader5.Read())
                {
                    OleDbCommand cmd10 = new OleDbCommand("update " + sub + " set sno = " + arrno + " where sno2 = " + DelReader5[0].ToString(), Connsj);
                    cmd10.ExecuteNonQuery();
                    arrno++;
                }
                DelReader5.Close();
            }
            catch
            {
                // On any error, the stored positions are dropped and sno is simply compacted to
                // 1..n in the current sno order.
                int arrno = 1;
                OleDbCommand DelCmd7 = new OleDbCommand("Select sno2 From  " + sub + " order by sno", Connsj);
                DelReader5 = DelCmd7.ExecuteReader();

                while (DelReader5.Read())
                {
                    OleDbCommand cmd10 = new OleDbCommand("update " + sub + " set sno = " + arrno + " where sno2 = " + DelReader5[0].ToString(), Connsj);
                    cmd10.ExecuteNonQuery();
                    arrno++;
                }
                DelReader5.Close();
            }
        }
        /// <summary>
        /// Uses the separate jujae_idx2/jujae_spi2 lists, so a snapshot taken here does not
        /// overwrite one taken with save_jujae_index. The caller supplies an open connection.
        /// </summary>
        private void save_jujae_index2(string sub, OleDbConnection Connsj)
        {
            jujae_idx2.Clear();
            jujae_spi2.Clear();


            OleDbCommand DelCmd5 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader DelReader5 = DelCmd5.ExecuteReader();

            while (DelReader5.Read())
            {
                jujae_idx2.Add(DelReader5.GetInt32(0) - 1);
                jujae_spi2.Add(DelReader5[1].ToString());
            }
            DelReader5.Close();

        }
        /// <summary>
        /// Restores positions from the jujae_idx2/jujae_spi2 snapshot with the same steps as
        /// set_jujae_sunse_fix. The caller must pass an open connection.
        /// </summary>
        private void set_jujae_sunse_fix2(string sub, OleDbConnection Connsj)
        {
            if (jujae_idx2.Count == 0)
            {
                return;
            }

            List<string> lists1 = new List<string>();
            List<string> lists2 = new List<string>();

            OleDbCommand DelCmd5 = new OleDbCommand("Select sno, sp_i From  " + sub + " Where sp_i is not null order by sno", Connsj);
            OleDbDataReader DelReader5 = DelCmd5.ExecuteReader();

            while (DelReader5.Read())
            {
                lists1.Add(DelReader5[0].ToString());
                lists2.Add(DelReader5[1].ToString());
            }
            DelReader5.Close();


            List<string> lists3 = new List<string>();

            OleDbCommand DelCmd6 = new OleDbCommand("Select sno From  " + sub + " Where sp_i is null order by sno", Connsj);
            DelReader5 = DelCmd6.ExecuteReader();

            while (DelReader5.Read())
            {
                lists3.Add(DelReader5[0].ToString());
            }
            DelReader5.Close();
            try
            {
                for (int i = 0; i < jujae_idx2.Count; i++)
                {
                    if (lists2.Contains(jujae_spi2[i]))
                    {
                        lists3.Insert(jujae_idx2[i], lists1[lists2.IndexOf(jujae_spi2[i])]);
                    }
                }
                int arrno = 5000;
                for (int i = 0; i < lists3.Count; i++)
                {
                    OleDbCommand cmd10 = new OleDbCommand("update " + sub + " set sno = " + arrno + " where sno = " + lists3[i], Connsj);
                    cmd10.ExecuteNonQuery();
                    arrno++;
                }
                arrno = 1;
                OleDbCommand DelCmd7 = new OleDbCommand("Select sno2 From  " + sub + " order by sno", Connsj);
                DelReader5 = DelCmd7.ExecuteReader();

                while (DelReader5.Read())
                {
                    OleDbCommand cmd10 = new OleDbCommand("update " + sub + " set sno = " + arrno + " where sno2 = " + DelReader5[0].ToString(), Connsj);
                    cmd10.ExecuteNonQuery();
                    arrno++;
                }
                DelReader5.Close();
            }
            catch
            {
                int arrno = 1;
                OleDbCommand DelCmd7 = new OleDbCommand("Select sno2 From  " + sub + " order by sno", Connsj);
                DelReader5 = DelCmd7.ExecuteReader();

                while (DelReader5.Read())
                {
                    OleDbCommand cmd10 = new OleDbCommand("update " + sub + " set sno = " + arrno + " where sno2 = " + DelReader5[0].ToString(), Connsj);
                    cmd10.ExecuteNonQuery();
                    arrno++;
                }
                DelReader5.Close();
            }
        }
        /// <summary>
        /// Routes a double-click by where it landed.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Column -1 is the row header. Outside isjundam mode, a header double-click calls
            // change_jindo_mmdd for that row, and the method returns either way.
            if (e.ColumnIndex == -1)
            {
                if (e.RowIndex >= 0)
                {
                    if (!isjundam)
                    {
                        change_jindo_mmdd(e.RowIndex, -1);
                    }
                }
                return;
            }

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            string click_col1 = dataGridView1.Columns[e.ColumnIndex].Name;
            // Column5 and Column6 only show the notice while automatic ordering is checked, and
            // they never open the editor.
            if (click_col1 == "Column5" || click_col1 == "Column6")
            {
                if (checkBox_autochasi.Checked)
                {
                    show_popup_message2("오른쪽 위의 <차시정렬> 버튼을 클릭하면 차시가 자동 정렬됩니다.\r\n차시를 직접 지정하려면 오른쪽 상단의 <차시자동정렬>을 체크하지 않아야 합니다.", kjuclass.Form1.image_selection.Notify);
                    return;
                }
            }
            else
            {
                edit_selectt_jindo();
            }
        }
        /// <summary>
        /// The context-menu entry opens the same editor as a double-click.
        /// </summary>
        private void 진도수정재구성ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_selectt_jindo();
        }
        /// <summary>
        /// Opens pop_edit_nae for the first selected cell, filled from that grid row. Afterwards it
        /// reloads the data and restores selection and scroll position. It uses SelectedCells[0],
        /// not the clicked cell.
        /// </summary>
        private void edit_selectt_jindo()
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }
            int ii = dataGridView1.SelectedCells[0].RowIndex;
            if (ii < 0)
            {
                return;
            }
            int jj = dataGridView1.SelectedCells[0].ColumnIndex;
            if (jj < 0)
            {
                return;
            }

            // "1" and "2" change the flow below. For "2", only isjundam mode may edit or release
            // the row.
            string hjg_jjj = is_hjg(ii);

            if (hjg_jjj == "1" || hjg_jjj == "2")
            {
                if (hjg_jjj != "1")
                {
                    if (isjundam)
                    {
                        // The three buttons map to Yes (edit content), No (release the
                        // integration) and Cancel.
                        kjuclass.Form1 yetiform1 = new kjuclass.Form1(3, true, "주제 통합으로 선택된 차시입니다. 어떤 작업을 하시겠습니까?"
                            , "내용수정", "주제통합해제", "취 소", kjuclass.Form1.poptext_aligion.MiddleLetf)
                        {
                            kju_margin_x = 20,
                            kju_image_view = true,
                            kju_image_size = new Size(40, 40),
                            kju_image = kjuclass.Form1.image_selection.Question,

                            kju_Parent_location = Location,
                            kju_Parent_size = Size,

                            kju_X_move = -10,
                            kju_button_width = 100
                        };
                        DialogResult jjq = yetiform1.ShowDialog();
                        if (jjq == DialogResult.Yes)
                        {
                            re_select_cells(true);
                            backup_temp();
                        }
                        else if (jjq == DialogResult.No)
                        {
                            re_select_cells(true);
                            backup_temp();
                            // Release sets sp_i to null for this row's sno, then reloads and
                            // restores the scroll position without opening the editor.
                            dell_jujae_tonghap_jd(get_hangsa_fix_sno(ii));
                            int brindex = dataGridView1.FirstDisplayedScrollingRowIndex;
                            load_data();
                            dataGridView1.FirstDisplayedScrollingRowIndex = brindex;
                            return;
                        }
                        else if (jjq == DialogResult.Cancel)
                        {
                            // Cancel leaves the clicked cell read-only.
                            dataGridView1[jj, ii].ReadOnly = true;
                            return;
                        }
                        yetiform1.Dispose();
                    }
                    else
                    {
                        //주제통합임!
                        show_popup_message("주제 통합으로 선택된 차시입니다. 내용을 수정하시려면 주제통합메뉴에서 수정하세요.", kjuclass.Form1.image_selection.Notify);
                        // Outside isjundam mode, such rows can only be changed from the
                        // integration menu, so the cell is locked and editing stops.
                        dataGridView1[jj, ii].ReadOnly = true;
                        return;
                    }
                }
            }
            // The scroll position is stored before load_data rebuilds the grid.
            int brindex2 = dataGridView1.FirstDisplayedScrollingRowIndex;

            // Each file in backup_file_arr is copied, overwriting, into a bin folder relative to
            // the current directory, with its name appended as given.
            if (!Directory.Exists("bin"))
            {
                Directory.CreateDirectory("bin");
            }
            foreach (String filename in backup_file_arr)
            {
                File.Copy(filename, "bin\\" + filename, true);
            }

            string mmdd = "";
            try
            {
                // Takes the header text after the first '주', trims it and adds "교시", so "… 주 5"
                // gives "5교시". A missing header or one without '주' throws, the exception is
                // swallowed, and mmdd stays "".
                mmdd = dataGridView1.Rows[ii].HeaderCell.Value.ToString().Split('주')[1].Trim() + "교시";
            }
            catch { }
            List<string> combo_list1 = new List<string>();
            List<string> combo_list2 = new List<string>();
            // Collects the distinct non-empty values of Column1 and Column2 in order of first
            // appearance. They are passed on only if at least one was found.
            for (int j = 0; j < dataGridView1.RowCount; j++)
            {
                string kjk = dataGridView1["Column1", j].FormattedValue.ToString();
                if (kjk != "")
                {
                    if (!combo_list1.Contains(kjk))
                    {
                        combo_list1.Add(kjk);
                    }
                }

                kjk = dataGridView1["Column2", j].FormattedValue.ToString();
                if (kjk != "")
                {
                    if (!combo_list2.Contains(kjk))
                    {
                        combo_list2.Add(kjk);
                    }
                }
            }

            copy_to_bin();
            pop_edit_nae P1 = new pop_edit_nae();

            // In isjundam mode the year is sent as "0" and the subject and halgong_list go to the
            // editor.
            if (isjundam)
            {
                P1.Ayear = "0";
                P1.Ee_jundam = selected_subj;
                P1.Ee_haldong_list = halgong_list;
            }
            else
            {
                P1.Ayear = ayear;
            }
            if (combo_list1.Count > 0)
            {
                P1.Danarr = combo_list1;
            }
            if (combo_list2.Count > 0)
            {
                P1.Naearr = combo_list2;
            }
            P1.Mmdd = mmdd;
            int hangsa_no = get_hangsa_fix_sno(ii);
            P1.Sno = hangsa_no.ToString();
            P1.Sp_t = dataGridView1["Column55", ii].FormattedValue.ToString();
            P1.Sungchi = dataGridView1["Column_sp3", ii].FormattedValue.ToString();
            // Only "1" rows carry the extra sgno and name fields.
            if (hjg_jjj == "1")
            {
                P1.Is_hangsa = true;
                P1.Sgno = sgno_conv(dataGridView1["Column_sgno", ii].FormattedValue.ToString());
                P1.Ee_hname = dataGridView1["Column_h", ii].FormattedValue.ToString();
            }

            if (selected_subj == "A")
            {
                add_sungcilist_hakja("a");
                P1.Ee_sungchi = hakja_sungchigijun_a;
            }
            else if (selected_subj == "B")
            {
                add_sungcilist_hakja("b");
                P1.Ee_sungchi = hakja_sungchigijun_b;
            }
            else
            {
                if (isjundam)
                {
                    // In isjundam mode, a subject other than "A" or "B" must have at least two
                    // characters, because selected_subj[1] is read.
                    if (selected_subj[1].ToString() == "A")
                    {
                        P1.Ee_sungchi = get_hakja_sungchigijun_jd(selected_subj[0].ToString(), "a");

                    }
                    else if (selected_subj[1].ToString() == "B")
                    {
                        P1.Ee_sungchi = get_hakja_sungchigijun_jd(selected_subj[0].ToString(), "b");
                    }
                    else
                    {
                        set_sungcilist();
                        P1.Ee_sungchi = ee_sungchilist;
                    }
                }
                else
                {
                    set_sungcilist();
                    P1.Ee_sungchi = ee_sungchilist;
                }
            }

            P1.Clickindex = jj;

            // The term is "2" when radioButton_hak2 is checked and "1" otherwise.
            string ahak_gi = "1";
            if (radioButton_hak2.Checked)
            {
                ahak_gi = "2";
            }
            P1.Hakgi = ahak_gi;

            // For "통", the editor gets the three subjects and the index matching this row's
            // Column10 value. An unmatched value leaves Subindex unset.
            if (selected_subj == "통")
            {
                P1.Subj = "바,슬,즐";

                string subjtongindex = dataGridView1["Column10", ii].FormattedValue.ToString();
                if (subjtongindex == "바")
                {
                    P1.Subindex = 0;
                }
                else if (subjtongindex == "슬")
                {
                    P1.Subindex = 1;
                }
                else if (subjtongindex == "즐")
                {
                    P1.Subindex = 2;
                }
                P1.dan = dataGridView1["Column1", ii].FormattedValue.ToString();
                P1.nae = dataGridView1["Column2", ii].FormattedValue.ToString();
                P1.page1 = dataGridView1["Column3", ii].FormattedValue.ToString();
                P1.page2 = dataGridView1["Column4", ii].FormattedValue.ToString();
                P1.Junbimul = dataGridView1["Column7", ii].FormattedValue.ToString();
                P1.Bigo = dataGridView1["Column9", ii].FormattedValue.ToString();
            }
            else
            {
                P1.Subj = selected_subj;

                P1.dan = dataGridView1["Column1", ii].FormattedValue.ToString();
                P1.nae = dataGridView1["Column2", ii].FormattedValue.ToString();
                P1.page1 = dataGridView1["Column3", ii].FormattedValue.ToString();
                P1.page2 = dataGridView1["Column4", ii].FormattedValue.ToString();
                P1.Junbimul = dataGridView1["Column7", ii].FormattedValue.ToString();
                P1.Bigo = dataGridView1["Column9", ii].FormattedValue.ToString();
            }
            string temp_jinno = "";
            // On OK, an undo point is taken and both change flags are set. Ee_jin_sno2 decides
            // whether the schedule is rebuilt.
            if (P1.ShowDialog() == DialogResult.OK)
            {
                re_select_cells(true);

                backup_db_undoredo2();

                temp_jinno = P1.Ee_jin_sno2;

                data_changed = true;
                data_changed_timesave = true;
            }
            // A non-empty Ee_jin_sno2 recomputes the schedule for the current term and subject
            // through apply_alldata.Form1 before reloading. Both connections stay open until the
            // reload is done.
            if (temp_jinno != "")
            {
                OleDbConnection Conn_ctat = new OleDbConnection(ConStr1);
                Conn_ctat.Open();

                OleDbConnection Conn_jindo_t = new OleDbConnection(ConStr);
                Conn_jindo_t.Open();

                apply_alldata.Form1 MainForm = new apply_alldata.Form1("1");
                MainForm.set_jucha_jindo_new_subj(get_hakgi(), selected_subj, Conn_jindo_t, Conn_ctat);
                MainForm.Dispose();

                load_data(Conn_ctat);
                Conn_ctat.Close();
                Conn_jindo_t.Close();
            }
            else
            {
                // The grid is reloaded even when the editor was cancelled.
                load_data();
            }
            dataGridView1.ClearSelection();
            dataGridView1.Rows[ii].Cells[jj].Selected = true;
            // The stored scroll row can be out of range after a reload, so that error is ignored.
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = brindex2;
            }
            catch { }
            set_tonghap_sisu();
            do_setchasi = true;
        }
        private void dell_jujae_tonghap_jd(int sno)
        {
            OleDbConnection Conn_jindo_t = new OleDbConnection(ConStr1);
            Conn_jindo_t.Open();
            dell_jujae_tonghap_jd(sno, Conn_jindo_t);
            Conn_jindo_t.Close();
        }
        /// <summary>
        /// Sets sp_i to null for row sno in the table named by selected_subj.
        /// </summary>
        private void dell_jujae_tonghap_jd(int sno, OleDbConnection Conn)
        {
            OleDbCommand cmd11 = new OleDbCommand("update " + selected_subj + " set sp_i = null where sno = " + sno, Conn);
            cmd11.ExecuteNonQuery();
        }

        /// <summary>
        /// Recomputes chasi first if anything changed, then opens the restructuring dialog for the
        /// current subject.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (jucha_changed || data_changed)
            {
                Cursor.Current = Cursors.WaitCursor;
                set_chasi();
            }

            sj_jaegusung.Form1 P1 = new sj_jaegusung.Form1();
            if (isjundam)
            {
                P1.Ee_sub = comboBox1.Text;
            }
            else
            {
                if (comboBox1.Text == "A" || comboBox1.Text == "B")
                {
                    P1.Ee_sub = "";
                }
                else
                {
                    // Only the first character of the combo text is passed, so the combo must not
                    // be empty here.
                    P1.Ee_sub = comboBox1.Text[0].ToString();
                }
            }
            P1.ShowDialog();
            P1.Dispose();
        }

        /// <summary>
        /// isjundam mode calls load_damildb, and the other mode calls load_jundamdb.
        /// </summary>
        private void button_damimload_Click(object sender, EventArgs e)
        {
            if (isjundam)
            {
                load_damildb();
            }
            else
            {
                load_jundamdb();
            }
        }
        /// <summary>
        /// After a temp backup, shows the load dialog without the main form. If the dialog reports
        /// applied data, it marks both change flags and reloads.
        /// </summary>
        private void load_damildb()
        {

            re_select_cells(true);
            backup_temp();
            cloud_sisuhak_form.Form3 P1 = new cloud_sisuhak_form.Form3();
            P1.Ee_showmainform = false;
            P1.ShowDialog();
            // Ee_applydone is read before Dispose.
            bool returnb = P1.Ee_applydone;
            P1.Dispose();
            if (returnb)
            {
                data_changed = true;
                jucha_changed = true;
                try
                {
                    // When set_ldb_fix returns true, the form is closed with reload_from set.
                    // re_load_data still runs after Close, and any exception in this block is
                    // ignored.
                    if (set_ldb_fix(false))
                    {
                        reload_from = true;
                        this.Close();
                    }
                    re_load_data();
                }
                catch { }
            }
        }
        /// <summary>
        /// Does the same as load_damildb with the download dialog, acting on Downloadok.
        /// </summary>
        private void load_jundamdb()
        {
            re_select_cells(true);
            backup_temp();

            cloud_sisuhak_form.Form4 P1 = new cloud_sisuhak_form.Form4();
            P1.Nomain = true;
            P1.ShowDialog();
            // Downloadok is read before the dialog is disposed at the end.
            if (P1.Downloadok)
            {
                data_changed = true;
                jucha_changed = true;
                try
                {
                    if (set_ldb_fix(false))
                    {
                        reload_from = true;
                        this.Close();
                    }
                    re_load_data();
                }
                catch { }
            }
            P1.Dispose();
            return;
        }

        private void button_hwpedit_Click(object sender, EventArgs e)
        {
        }
    }
}
