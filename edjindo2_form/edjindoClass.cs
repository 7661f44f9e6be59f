/*
 * Looks up subject-name short forms and recommended restructurings of a progress list in the Jet
 * database sjall.mdb, and merges delimited name and remark strings. Most lookups come as two
 * overloads. One opens and closes its own connection; the other runs on a connection the caller
 * already holds open, so a loop over many items can reuse one connection. When a year of "0" is
 * passed, the year and subject code are taken from the two characters of the first '_'-separated
 * part of the subject string. Table names are the year plus a suffix, and results come back packed
 * in strings joined by marker characters, with a row's bigo column passed out through a ref
 * argument. Exceptions inside the query blocks are caught and dropped, leaving the input name or a
 * default result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dravalio.schoolmaster.smhamsu;
using System.Data.OleDb;
using dravalio.schoolmaster.sj_jaegusung;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        #region 재구성(증배) 처리

        /// <summary>
        /// Returns the remark with the "◆재구성(증배)" marker placed first and any existing "◆재구성(증배)"
        /// or "◆재구성(감축)" markers removed from the rest of the text.
        /// </summary>
        private string get_bigo_double(string bigo)
        {
            string jaegu = "◆재구성(증배)";
            // An empty remark becomes just the marker, with no separator after it.
            if (bigo == "") return jaegu;

            // Replace removes every occurrence, so both marker kinds are stripped wherever they
            // stand. The Trim calls then drop surrounding whitespace and then commas left at
            // either end. For example, "메모, ◆재구성(감축)" becomes "메모, ", then "메모,", then "메모", so
            // the result is "◆재구성(증배), 메모".
            string bigotmp = bigo.Replace(jaegu, "").Replace("◆재구성(감축)", "").Replace("◆재구성(감축), ", "").Replace("◆재구성(증배)", "").Replace("◆재구성(증배), ", "").Trim().Trim(new char[] { ',' });
            // TrimEnd with an empty array trims whitespace. When the remark held nothing but
            // markers, "◆재구성(증배), " loses its space and then its comma, leaving the bare marker.
            return (jaegu + ", " + bigotmp).TrimEnd(new char[]{}).TrimEnd(new char[]{','});
        }

        #endregion

        #region 항목별로 나누어 교체 처리

        /// <summary>
        /// Merges two '_'-separated lists. Every part of snae1 is kept in order, then each part of
        /// snae2 not already present is appended, e.g. "a_b" and "b_c" give "a_b_c". An empty
        /// string on either side returns the other unchanged. Repeated parts inside snae1 stay as
        /// they are, while a part repeated within snae2 is added once, because the Contains check
        /// sees parts appended earlier.
        /// </summary>
        public string make_sungch_hap_nae(string snae1, string snae2)
        {
            if (snae1 == "") return snae2;
            if (snae2 == "") return snae1;
            List<string> lint = new List<string>();
            foreach (string ts in snae1.Split(new char[] { '_' })) { lint.Add(ts); }
            foreach (string ts in snae2.Split(new char[] { '_' })) { if (lint.Contains(ts) == false) lint.Add(ts); }
            string rttn = "";
            // Every part is followed by '_' and the final separators are trimmed, which also
            // removes any empty parts at the end.
            foreach (string ts in lint) { rttn = rttn + ts + "_"; }
            return rttn.TrimEnd(new char[] { '_' });
        }

        /// <summary>
        /// Same merge as make_sungch_hap_nae but with ',' as the separator, e.g. "x,y" and "y,z"
        /// give "x,y,z"; an empty side returns the other string.
        /// </summary>
        public string make_jujae_hap_nae(string snae1, string snae2)
        {
            if (snae1 == "") return snae2;
            if (snae2 == "") return snae1;
            List<string> lint = new List<string>();
            foreach (string ts in snae1.Split(new char[] { ',' })) { lint.Add(ts); }
            foreach (string ts in snae2.Split(new char[] { ',' })) { if (lint.Contains(ts) == false) lint.Add(ts); }
            string rttn = "";
            foreach (string ts in lint) { rttn = rttn + ts + ","; }
            return rttn.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Both names are passed through get_continue_nae and the results are compared.
        /// </summary>
        public string[] conv_yunchasi_arrange(string nae1, string nae2)
        {
            string n1 = smhamsu.SubjectNameHelper.get_continue_nae(nae1);
            string n2 = smhamsu.SubjectNameHelper.get_continue_nae(nae2);
            // When both reduce to the same value, the original two names are returned untouched;
            // otherwise the reduced forms are returned, in argument order.
            if (n1 == n2)
            {
                return new string[] { nae1, nae2 };
            }
            else
            {
                return new string[] { n1, n2 };
            }
        }

        /// <summary>
        /// Opens a connection for a single short-name lookup and closes it after the
        /// connection-taking overload returns.
        /// </summary>
        public string get_ssub_shortnae(string nae1, string ssubjj, string aayearr, bool check_con)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string n2 = get_ssub_shortnae(nae1, ssubjj, aayearr, check_con, Conn);
            Conn.Close();
            return n2;
        }

        /// <summary>
        /// Replaces nae1 with the ssub2 column of the first row whose ssub equals nae1 and whose
        /// sub equals the subject group from get_gumjungsubj_asubj1. The table is the year followed
        /// by the subject letter. With no match, or a failed query, the name passed in is returned.
        /// </summary>
        public string get_ssub_shortnae(string nae1, string ssubjj, string aayearr, bool check_con, OleDbConnection Conn)
        {
            string asubjj = ssubjj;
            string ayearr = aayearr;
            // A subject code longer than one character is reduced to its second character, e.g.
            // ssubjj "1a" with year "2" gives asubjj "a" and table "2a". ssubjj must be non-empty,
            // since asubjj[0] is read outside the try block.
            if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
            string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
            string tname = ayearr + asubjj[0];
            string n1 = nae1;
            string nmae = "";
            try
            {
                {
                    // Single quotes in each value are doubled so the value stays inside its SQL
                    // string literal.
                    OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n1.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "'", Conn);
                    OleDbDataReader ord = ocmd.ExecuteReader();
                    // Only the first matching row is read; if none matches, n1 keeps the name
                    // passed in.
                    if (ord.HasRows)
                    {
                        ord.Read();
                        n1 = ord[0].ToString();
                        ord.Close();
                    }
                }
            }
            catch { }
            if (nmae != "") n1 = n1 + " -" + nmae + "-";
            return n1;
        }

        /// <summary>
        /// Opens a connection for a two-name lookup and closes it when the connection-taking
        /// overload returns.
        /// </summary>
        public string[] get_ssub_shortnae2(string nae1, string nae2, string ssubjj, string aayearr, bool check_con)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string[] rtts = get_ssub_shortnae2(nae1, nae2, ssubjj, aayearr, check_con, Conn);
            Conn.Close();
            return rtts;
        }

        /// <summary>
        /// Looks up the short forms of two names under the same table and subject group, returning
        /// them as a two-element array in argument order.
        /// </summary>
        public string[] get_ssub_shortnae2(string nae1, string nae2, string ssubjj, string aayearr, bool check_con, OleDbConnection Conn)
        {
            string asubjj = ssubjj;
            string ayearr = aayearr;
            if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
            string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
            string tname = ayearr + asubjj[0];
            string n1 = nae1;
            string nmae = "";
            string n2 = nae2;
            string nmae2 = "";
            try
            {
                {
                    OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n1.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "'", Conn);
                    OleDbDataReader ord = ocmd.ExecuteReader();
                    if (ord.HasRows)
                    {
                        ord.Read();
                        n1 = ord[0].ToString();
                        ord.Close();
                    }
                }
            }
            catch { }
            // The second name has its own query and try block, so a failure on the first name
            // still lets the second be resolved, and each name falls back to its input on its own.
            try
            {
                {
                    OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n2.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "'", Conn);
                    OleDbDataReader ord = ocmd.ExecuteReader();
                    if (ord.HasRows)
                    {
                        ord.Read();
                        n2 = ord[0].ToString();
                        ord.Close();
                    }
                }
            }
            catch { }
            if (nmae != "") n1 = n1 + " -" + nmae + "-";
            if (nmae2 != "") n2 = n2 + " -" + nmae2 + "-";
            return new string[]{n1, n2};
        }

        /// <summary>
        /// Same as the plain single-name wrapper, with the lookup also narrowed by dan.
        /// </summary>
        public string get_ssub_shortnae(string nae1, string ssubjj, string aayearr, bool check_con, string dan)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string n2 = get_ssub_shortnae(nae1, ssubjj, aayearr, check_con, dan, Conn);
            Conn.Close();
            return n2;
        }

        /// <summary>
        /// Adds a match on the sdan column, so a name is shortened only by a row of the given dan;
        /// table and subject group are derived as in the other overloads.
        /// </summary>
        public string get_ssub_shortnae(string nae1, string ssubjj, string aayearr, bool check_con, string dan, OleDbConnection Conn)
        {
            string asubjj = ssubjj;
            string ayearr = aayearr;
            if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
            string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
            string tname = ayearr + asubjj[0];
            string n1 = nae1;
            string nmae = "";
            try
            {
                {
                    OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n1.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "' and sdan = '" + dan.Replace("'", "''") + "'", Conn);
                    OleDbDataReader ord = ocmd.ExecuteReader();
                    if (ord.HasRows)
                    {
                        ord.Read();
                        n1 = ord[0].ToString();
                        ord.Close();
                    }
                }
            }
            catch { }
            if (nmae != "") n1 = n1 + " -" + nmae + "-";
            return n1;
        }

        /// <summary>
        /// Opens a connection for the two-name lookup narrowed by dan and closes it afterwards.
        /// </summary>
        public string[] get_ssub_shortnae2(string nae1, string nae2, string ssubjj, string aayearr, bool check_con, string dan)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string[] rtts = get_ssub_shortnae2(nae1, nae2, ssubjj, aayearr, check_con, dan, Conn);
            Conn.Close();
            return rtts;
        }

        /// <summary>
        /// Two-name lookup where both queries also require sdan to equal dan; each name falls back
        /// to its input independently.
        /// </summary>
        public string[] get_ssub_shortnae2(string nae1, string nae2, string ssubjj, string aayearr, bool check_con, string dan, OleDbConnection Conn)
        {
            string asubjj = ssubjj;
            string ayearr = aayearr;
            if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
            string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
            string tname = ayearr + asubjj[0];
            string n1 = nae1;
            string nmae = "";
            string n2 = nae2;
            string nmae2 = "";
            try
            {
                {
                    OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n1.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "' and sdan = '" + dan.Replace("'", "''") + "'", Conn);
                    OleDbDataReader ord = ocmd.ExecuteReader();
                    if (ord.HasRows)
                    {
                        ord.Read();
                        n1 = ord[0].ToString();
                        ord.Close();
                    }
                }
            }
            catch { }
            try
            {
                {
                    OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n2.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "' and sdan = '" + dan.Replace("'", "''") + "'", Conn);
                    OleDbDataReader ord = ocmd.ExecuteReader();
                    if (ord.HasRows)
                    {
                        ord.Read();
                        n2 = ord[0].ToString();
                        ord.Close();
                    }
                }
            }
            catch { }
            if (nmae != "") n1 = n1 + " -" + nmae + "-";
            if (nmae2 != "") n2 = n2 + " -" + nmae2 + "-";
            return new string[] { n1, n2 };
        }

        /// <summary>
        /// Opens a connection for the lookup narrowed by ahakgi and closes it after the delegate
        /// returns.
        /// </summary>
        public string get_ssub_shortnae_nouse(string nae1, string ssubjj, string ahakgi, string aayearr, bool check_con)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string n2 = get_ssub_shortnae_nouse(nae1, ssubjj, ahakgi, aayearr, check_con, Conn);
            Conn.Close();
            return n2;
        }

        /// <summary>
        /// Lookup narrowed by the hakgi column as well as ssub and sub; table name and subject
        /// group come from the year and subject code as in the other short-name overloads.
        /// </summary>
        public string get_ssub_shortnae_nouse(string nae1, string ssubjj, string ahakgi, string aayearr, bool check_con, OleDbConnection Conn)
        {
            string asubjj = ssubjj;
            string ayearr = aayearr;
            if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
            string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
            string tname = ayearr + asubjj[0];
            string n1 = nae1;
            string nmae = "";
            try
            {
                {
                    {
                            OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n1.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "' and hakgi = '" + ahakgi.Replace("'", "''") + "'", Conn);
                            OleDbDataReader ord = ocmd.ExecuteReader();
                            if (ord.HasRows)
                            {
                                ord.Read();
                                n1 = ord[0].ToString();
                                ord.Close();
                            }
                    }
                }
            }
            catch { }
            if (nmae != "") n1 = n1 + " -" + nmae + "-";
            return n1;
        }

        /// <summary>
        /// Opens a connection for the two-name lookup narrowed by ahakgi and closes it afterwards.
        /// </summary>
        public string[] get_ssub_shortnae2_nouse(string nae1, string nae2, string ssubjj, string ahakgi, string aayearr, bool check_con)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string[] rtts = get_ssub_shortnae2_nouse(nae1, nae2, ssubjj, ahakgi, aayearr, check_con, Conn);
            Conn.Close();
            return rtts;
        }

        /// <summary>
        /// Two-name variant of the hakgi-narrowed lookup, returning both names in argument order.
        /// </summary>
        public string[] get_ssub_shortnae2_nouse(string nae1, string nae2, string ssubjj, string ahakgi, string aayearr, bool check_con, OleDbConnection Conn)
        {
            string asubjj = ssubjj;
            string ayearr = aayearr;
            if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
            string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
            string tname = ayearr + asubjj[0];
            string n1 = nae1;
            string nmae = "";
            string n2 = nae2;
            string nmae2 = "";
            try
            {
                {
                    {
                            OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n1.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "' and hakgi = '" + ahakgi.Replace("'", "''") + "'", Conn);
                            OleDbDataReader ord = ocmd.ExecuteReader();
                            if (ord.HasRows)
                            {
                                ord.Read();
                                n1 = ord[0].ToString();
                                ord.Close();
                            }
                    }
                }
            }
            catch { }
            // Separate try block so the second name is looked up even if the first query fails.
            try
            {
                {
                    {
                        {
                            OleDbCommand ocmd = new OleDbCommand("Select ssub2 From " + tname + " Where ssub = '" + n2.Replace("'", "''") + "' and sub = '" + sub.Replace("'", "''") + "' and hakgi = '" + ahakgi.Replace("'", "''") + "'", Conn);
                            OleDbDataReader ord = ocmd.ExecuteReader();
                            if (ord.HasRows)
                            {
                                ord.Read();
                                n2 = ord[0].ToString();
                                ord.Close();
                            }
                        }
                    }
                }
            }
            catch { }
            if (nmae != "") n1 = n1 + " -" + nmae + "-";
            if (nmae2 != "") n2 = n2 + " -" + nmae2 + "-";
            return new string[] { n1, n2 };
        }

        #endregion

        #region 과목별로 검색하여 자동으로 넣기

        /// <summary>
        /// Collects recommended merge entries for neighbouring items of the progress list. When the
        /// year is "0", year and subject are split out of subjj first: "3K_abc" gives year "3" and
        /// subject "K". A string without a second part, or with a first part not two characters
        /// long, yields an empty list.
        /// </summary>
        public List<string> search_db_recommand_cutting_nae(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ayearr, string one_youngyuk, int joung, ref List<string> iuu)
        {
            List<string> rt = new List<string>();
            if (ayearr == "0")
            {
                string[] stmp = subjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    subjj = stmp[0][1].ToString();
                }
                else return rt;
            }
            // The using block disposes the connection even if the query overload throws.
            using (OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb"))
            {
                Conn.Open();
                rt = search_db_recommand_cutting_nae(maxjindoindex, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ayearr,
                    one_youngyuk, joung, ref iuu, Conn);
            }
            return rt;
        }

        /// <summary>
        /// Scans every row of the "cc" table for the subject group and tests, for each pair of
        /// neighbouring list items, whether the row's first and second item columns match. Each
        /// match is appended to the returned list and that row's bigo is appended to iuu at the
        /// same time. iuu therefore gains one entry per match, in the same order, after whatever
        /// the caller already put in it.
        /// </summary>
        public List<string> search_db_recommand_cutting_nae(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a,
            List<string> jindo_list_y, bool isyoungyuk, string subjj, string ayearr, string one_youngyuk, int joung, ref List<string> iuu,
            OleDbConnection Conn)
        {
            List<string> rt = new List<string>();
            int maxjindoindex2;

            if (ayearr == "0")
            {
                string[] stmp = subjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    subjj = stmp[0][1].ToString();
                }
                else return rt;
            }
            maxjindoindex2 = maxjindoindex;
            // A value of -1 means the whole list. jindo_list_a must hold at least maxjindoindex2
            // entries; a shorter list throws inside the try, which ends the scan.
            if (maxjindoindex == -1)
            {
                maxjindoindex2 = jindo_list_n.Count;
            }

            try
            {
                string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, subjj);
                // Merge recommendations come from the table named year plus "cc", e.g. "3cc" for
                // year "3". Here subjj is handed to get_gumjungsubj_asubj1 as it is, without the
                // second-character reduction used by the other lookups.
                string tname = ayearr + "cc";
                // joung 0 or 1 selects rows of that kind only; any other value, including 2, reads
                // both kinds. Only 0, 1 and 2 enable a matching branch below, so other values
                // return nothing.
                string where = "joung in (0, 1)";
                if (joung == 0) where = "joung = 0";
                else if (joung == 1) where = "joung = 1";
                // Columns are read by index: 0 dan, 1 dana, 2 nae, 3 youngyuk, 4 to 6 the first
                // item's dan1, nae1, youngyuk1, 7 to 9 the second item's dan2, nae2, youngyuk2,
                // and 10 bigo.
                OleDbCommand ocmd = new OleDbCommand("Select dan, dana, nae, youngyuk, dan1, nae1, youngyuk1, dan2, nae2, youngyuk2, bigo From " + tname + " Where subg = '" + sub.Replace("'", "''") + "' and " + where, Conn);
                OleDbDataReader ord = ocmd.ExecuteReader();
                while (ord.Read())
                {
                    string w2 = ord[4].ToString();
                    string w3 = ord[5].ToString();
                    string w4 = ord[6].ToString();
                    string w5 = ord[7].ToString();
                    string w6 = ord[8].ToString();
                    string w7 = ord[9].ToString();
                    // Each row is tested against every pair (i, i + 1), so one index can be
                    // reported by several rows, and results come out grouped by row rather than
                    // sorted by index.
                    for (int i = 0; i < maxjindoindex2 - 1; i++)
                    {
                        // Only the part before the first 'レ' of an item's a-entry is compared with
                        // the dan columns.
                        string jin1 = jindo_list_a[i].Split(new char[] { 'レ' })[0];
                        string jin2 = jindo_list_a[i + 1].Split(new char[] { 'レ' })[0];
                        string nae_1 = jindo_list_n[i];
                        string nae_2 = "ヲヲ";
                        string yub_1 = "ヲヲ";
                        string yub_2 = "ヲヲ";
                        // For the last pair, where i equals maxjindoindex2 - 2, the second name
                        // and both youngyuk values keep the "ヲヲ" text, so a row matches there only
                        // if its compared columns hold that same text. With 5 items, pairs 0 to 3
                        // are tested and pair 3 uses these values.
                        if (i < maxjindoindex2 - 2)
                        {
                            nae_2 = jindo_list_n[i + 1];
                            yub_1 = jindo_list_y[i];
                            yub_2 = jindo_list_y[i + 1];
                        }


                        // Two-item match: dan and nae of both neighbours must equal the row's
                        // first and second item columns. youngyuk is compared too only when
                        // isyoungyuk is set and one_youngyuk is not "0".
                        if (joung == 0 || joung == 2)
                        {
                            if (jin1 == w2 && jin2 == w5 && nae_1 == w3 && nae_2 == w6)
                            {
                                if (isyoungyuk && one_youngyuk != "0")
                                {
                                    if (yub_1 == w4 && yub_2 == w7)
                                    {
                                        // The entry is the index, 'コ', then the row's nae,
                                        // youngyuk and dana joined by 'ヲ'. Index 3 with nae "X",
                                        // youngyuk "Y" and dana "D" gives "3コXヲYヲD".
                                        string tttmp = i.ToString() + "コ" + ord[2] + "ヲ" + ord[3] + "ヲ" + ord[1];
                                        rt.Add(tttmp);
                                        iuu.Add(ord[10].ToString());
                                    }
                                }
                                else
                                {
                                    string tttmp = i.ToString() + "コ" + ord[2] + "ヲ" + ord[3] + "ヲ" + ord[1];
                                    rt.Add(tttmp);
                                    iuu.Add(ord[10].ToString());
                                }
                            }
                        }

                        // One-item match on item i alone. With joung 2, both this test and the
                        // pair test run, so one pair can add two entries.
                        if (joung == 1 || joung == 2)
                        {
                            if (jin1 == w2 && nae_1 == w3)
                            {
                                if (isyoungyuk && one_youngyuk != "0")
                                {
                                    if (yub_1 == w4)
                                    {
                                        // A single-item match is recorded as the index followed by
                                        // "コロ", with no row values.
                                        string tttmp = i.ToString() + "コ" + "ロ";
                                        rt.Add(tttmp);
                                        iuu.Add(ord[10].ToString());
                                    }
                                }
                                else
                                {
                                    string tttmp = i.ToString() + "コ" + "ロ";
                                    rt.Add(tttmp);
                                    iuu.Add(ord[10].ToString());
                                }
                            }
                        }
                    }
                }
                ord.Close();
            }
            catch { }

            // Entries added to rt and iuu before any caught exception stay in place and are
            // returned.
            return rt;
        }

        /// <summary>
        /// Wrapper for a single pair lookup. It returns "0" when the year cannot be derived from
        /// ssubjj; otherwise it opens a connection in a using block and delegates.
        /// </summary>
        public string search_db_recommand_cutting_nae_one(string dan1, string nae1, string youngyuk1, string dan2, string nae2, string youngyuk2, bool isyoungyuk, string ssubjj, string ayearr, int joung, ref string iuu)
        {
            string rt = "0";
            if (ayearr == "0")
            {
                string[] stmp = ssubjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    ssubjj = stmp[0][1].ToString();
                }
                else return rt;
            }
            using (OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb"))
            {
                Conn.Open();
                rt = search_db_recommand_cutting_nae_one(dan1, nae1, youngyuk1, dan2, nae2, youngyuk2, isyoungyuk, ssubjj, ayearr, joung, ref iuu, Conn);
            }
            return rt;
        }

        /// <summary>
        /// Looks up the "cc" row matching one given pair of items exactly on dan1, dan2, nae1 and
        /// nae2. It returns the row's nae, youngyuk and dana joined by 'レ', or "0" when nothing is
        /// accepted.
        /// </summary>
        public string search_db_recommand_cutting_nae_one(string dan1, string nae1, string youngyuk1, string dan2, string nae2, string youngyuk2, bool isyoungyuk, string ssubjj, string ayearr, int joung, ref string iuu, OleDbConnection Conn)
        {
            string rt = "0";
            if (ayearr == "0")
            {
                string[] stmp = ssubjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    ssubjj = stmp[0][1].ToString();
                }
                else return rt;
            }
            try
            {
                // Unlike the list search, the subject code is reduced to its second character,
                // when longer than one, before the subject group is looked up.
                string asubjj = ssubjj;
                if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
                string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
                string tname = ayearr + "cc";
                string where = "joung in (0, 1)";
                if (joung == 0) where = "joung = 0";
                else if (joung == 1) where = "joung = 1";
                // The joung filter is built the same way as in the list search.
                OleDbCommand ocmd = new OleDbCommand("Select nae, youngyuk, dana, youngyuk1, youngyuk2, bigo From " + tname + " Where subg = '" + sub.Replace("'", "''") + "' and dan1 = '" + dan1.Replace("'", "''") + "' and dan2 = '" + dan2.Replace("'", "''") + "' and nae1 = '" + nae1.Replace("'", "''") + "' and nae2 = '" + nae2.Replace("'", "''") + "' and " + where, Conn);
                OleDbDataReader ord = ocmd.ExecuteReader();
                if (ord.HasRows)
                {
                    ord.Read();
                    // Only the first matching row is used. With isyoungyuk set, the row counts
                    // only if its youngyuk1 and youngyuk2 are equal and equal to the youngyuk1
                    // argument.
                    if (isyoungyuk)
                    {
                        if (ord[3].ToString() == ord[4].ToString() && ord[3].ToString() == youngyuk1)
                        {
                            rt = ord[0].ToString() + "レ" + ord[1].ToString() + "レ" + ord[2].ToString();
                        }
                    }
                    else
                    {
                        rt = ord[0].ToString() + "レ" + ord[1].ToString() + "レ" + ord[2].ToString();
                    }
                    // iuu takes the row's bigo whenever a row matched the query, even when the
                    // youngyuk test left rt at "0".
                    iuu = ord[5].ToString();
                }
                ord.Close();
            }
            catch { }

            return rt;
        }

        #endregion

        #region 과목을 두개로 만들기

        /// <summary>
        /// Wrapper for the split lookup that returns "ロ" when the year cannot be derived. Its
        /// parameters end with one_youngyuk, ayearr, while the connection overload takes ayearr
        /// before one_youngyuk; the call below passes them in the callee's order.
        /// </summary>
        public string search_db_recommand_double_nae(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y,
            bool isyoungyuk, string subjj, string one_youngyuk, string ayearr, ref string iuu)
        {
            if (ayearr == "0")
            {
                string[] stmp = subjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    subjj = stmp[0][1].ToString();
                }
                else return "ロ";
            }
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb");
            Conn.Open();
            string rt = search_db_recommand_double_nae(dell_index, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ayearr, one_youngyuk, ref iuu, Conn);
            Conn.Close();
            return rt;
        }

        /// <summary>
        /// Finds how item dell_index of the list splits in two, using the "mm" table. It returns
        /// the first matching row as "dana1ヲnae1ヲyoungyuk1ロdana2ヲnae2ヲyoungyuk2", the two new items
        /// separated by 'ロ'. With no match the result stays "ロ", two empty halves.
        /// </summary>
        public string search_db_recommand_double_nae(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ayearr, string one_youngyuk, ref string iuu, OleDbConnection Conn)
        {
            string rt = "ロ";
            if (ayearr == "0")
            {
                string[] stmp = subjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    subjj = stmp[0][1].ToString();
                }
                else return rt;
            }
            try
            {
                // dell_index must be a valid index into all three lists; otherwise the exception
                // is caught and "ロ" is returned.
                string jin1 = jindo_list_a[dell_index].Split(new char[] { 'レ' })[0];
                string nae_1 = jindo_list_n[dell_index];
                string yub_1 = jindo_list_y[dell_index];
                string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, subjj);
                string tname = ayearr + "mm";
                // Split recommendations come from the table named year plus "mm", matched on
                // subject group, nae and dan.
                string sql = "Select nae1, dana1, youngyuk1, nae2, dana2, youngyuk2, bigo From " + tname + " Where subg = '" + sub.Replace("'", "''") + "'"
                    + " and nae = '" + nae_1.Replace("'", "''") + "' and dan = '" + jin1.Replace("'", "''") + "'";
                // youngyuk narrows the query only when isyoungyuk is set and one_youngyuk is not
                // "0".
                if (isyoungyuk && one_youngyuk != "0")
                    sql = "Select nae1, dana1, youngyuk1, nae2, dana2, youngyuk2, bigo From " + tname + " Where subg = '" + sub.Replace("'", "''") + "'"
                    + " and nae = '" + nae_1.Replace("'", "''") + "' and dan = '" + jin1.Replace("'", "''") + "' and  youngyuk = '" + yub_1.Replace("'", "''") + "'";
                OleDbCommand ocmd = new OleDbCommand(sql, Conn);
                OleDbDataReader ord = ocmd.ExecuteReader();
                while (ord.Read())
                {
                    // The field order here is dana, nae, youngyuk, unlike the nae, youngyuk, dana
                    // order of the merge entries.
                    rt = ord[1].ToString() + "ヲ" + ord[0].ToString() + "ヲ" + ord[2].ToString() + "ロ" + ord[4] + "ヲ" + ord[3].ToString() + "ヲ" + ord[5].ToString();
                    // Only the first row is used: break leaves the loop after it, and that row's
                    // bigo goes out through iuu.
                    iuu = ord[6].ToString();
                    break;
                }
                ord.Close();
            }
            catch { }

            return rt;
        }

        /// <summary>
        /// Wrapper for a single split lookup. It returns "0" when the year cannot be derived, and
        /// otherwise runs the lookup on a connection disposed by the using block.
        /// </summary>
        public string search_db_recommand_double_nae_one(string dan, string nae, string youngyuk, bool isyoungyuk, string ssubjj, string ayearr, ref string iuu)
        {
            string rt = "0";
            if (ayearr == "0")
            {
                string[] stmp = ssubjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    ssubjj = stmp[0][1].ToString();
                }
                else return "0";
            }
            using (OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb"))
            {
                Conn.Open();
                rt = search_db_recommand_double_nae_one(dan, nae, youngyuk, isyoungyuk, ssubjj, ayearr, ref iuu, Conn);
            }
            return rt;
        }

        /// <summary>
        /// Looks up the "mm" row for one dan and nae. It returns the two resulting items as
        /// "nae1レyoungyuk1レdana1ヲnae2レyoungyuk2レdana2", or "0" when no row is accepted.
        /// </summary>
        public string search_db_recommand_double_nae_one(string dan, string nae, string youngyuk, bool isyoungyuk, string ssubjj, string ayearr, ref string iuu, OleDbConnection Conn)
        {
            string rt = "0";
            if (ayearr == "0")
            {
                string[] stmp = ssubjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    ssubjj = stmp[0][1].ToString();
                }
                else return "0";
            }
            try
            {
                // As in the single pair lookup, a subject code longer than one character is
                // reduced to its second character first.
                string asubjj = ssubjj;
                if (ssubjj.Length > 1) asubjj = ssubjj[1].ToString();
                string sub = smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, asubjj);
                string tname = ayearr + "mm";
                OleDbCommand ocmd = new OleDbCommand("Select nae1, youngyuk1, dana1, nae2, youngyuk2, dana2, bigo From " + tname + " Where subg = '" + sub.Replace("'", "''") + "' and dan = '" + dan.Replace("'", "''") + "' and nae = '" + nae.Replace("'", "''") + "'", Conn);
                OleDbDataReader ord = ocmd.ExecuteReader();
                if (ord.HasRows)
                {
                    ord.Read();
                    // With isyoungyuk set, the first row counts only if youngyuk1 and youngyuk2
                    // are equal and match the youngyuk argument; otherwise rt stays "0".
                    if (isyoungyuk)
                    {
                        if (ord[1].ToString() == ord[4].ToString() && ord[1].ToString() == youngyuk)
                        {
                            rt = ord[0].ToString() + "レ" + ord[1].ToString() + "レ" + ord[2].ToString()
                                + "ヲ" + ord[3].ToString() + "レ" + ord[4].ToString() + "レ" + ord[5].ToString();
                        }
                    }
                    else
                    {
                        rt = ord[0].ToString() + "レ" + ord[1].ToString() + "レ" + ord[2].ToString()
                                + "ヲ" + ord[3].ToString() + "レ" + ord[4].ToString() + "レ" + ord[5].ToString();
                    }
                    // bigo goes to iuu for any found row, including one rejected by the youngyuk
                    // test.
                    iuu = ord[6].ToString();
                }
                ord.Close();
            }
            catch { }

            return rt;
        }

        #endregion

        #region 자동으로 편성하여 담주 편성하기

        /// <summary>
        /// Builds automatic insertion proposals. It derives year and subject from subjj when ayearr
        /// is "0", returning an empty list if it cannot. It then opens a connection and hands every
        /// argument, including jjoung, to the overload that takes the connection.
        /// </summary>
        public List<string> search_db_recommand_insert_one(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ayearr, string one_youngyuk, jindo_expand_joung jjoung)
        {
            List<string> aaret = new List<string>();

            if (ayearr == "0")
            {
                string[] stmp = subjj.Split(new char[] { '_' });
                if (stmp.Length >= 2 && stmp[0].Length == 2)
                {
                    ayearr = stmp[0][0].ToString();
                    subjj = stmp[0][1].ToString();
                }
                else return aaret;
            }
            // The using block disposes the connection whether the delegate returns or throws.
            using (OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall.mdb"))
            {
                Conn.Open();
                aaret = search_db_recommand_insert_one(maxjindoindex, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ayearr,
                    one_youngyuk, jjoung, Conn);
            }
            return aaret;
        }

        #endregion
    }
}
