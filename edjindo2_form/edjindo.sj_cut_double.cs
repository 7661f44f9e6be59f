/*
 * Stores and looks up records about pairs of adjacent entries in three parallel lists:
 * jindo_list_n, jindo_list_a and jindo_list_y, indexed alike. The records live in an Access
 * database, sj2.mdb when ahakgi is "2" and sj1.mdb otherwise, in tables whose names end in "cc"
 * (save_sj_cut, edit_sj_cut) or "mm" (save_sj_double). A save call writes one row holding an
 * entry's own fields plus the fields of list positions dell_index and dell_index + 1. The search
 * methods later scan the lists for positions that match stored rows and return those positions,
 * mostly as strings joined with the separators コ, ヲ, レ and ロ. Most operations come in two forms:
 * one opens its own connection, and the other runs on an already open OleDbConnection supplied by
 * the caller. Every swallowed exception turns into an empty list, "0", "-1" or false instead of
 * reaching the caller.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Generic;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form {
    public sealed partial class edjindo : System.Windows.Forms.Form {
        #region HamsuDangGa
        /// <summary>
        /// Reads rows from the table named ayearr + "mm" and finds, for each row, a list position i
        /// whose entry matches the row's dan1/nae1 and, if possible, whose next entry matches
        /// dan2/nae2. The result is a list of "index コ [ノ]danaヲnaeヲyoungyuk" strings, one per row
        /// that matched at all, in reader order.
        /// </summary>
        public List<string> search_db_recommand_insert_one(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ayearr, string one_youngyuk, jindo_expand_joung jjoung, OleDbConnection Conn) {
            List<string> tt = new List<string>();
            // With ayearr "0", both values are taken from subjj. For example, subjj "12_x" gives
            // ayearr "1" and subjj "2". The first part before '_' must be exactly two characters,
            // and there must be at least one '_'.
            if(ayearr == "0") {
                string[] tmp = subjj.Split('_');
                if(tmp.Length >= 2 && tmp[0].Length == 2) {
                    ayearr = tmp[0][0].ToString();
                    subjj = tmp[0][1].ToString();
                }
                else {
                    // If subjj cannot be split that way, the method returns an empty list without
                    // touching the database.
                    return tt;
                }
            }
            try {
                // maxjindoindex caps how many list positions are scanned, and -1 means the whole
                // list. A cap larger than jindo_list_a or jindo_list_n throws inside the try,
                // which ends the scan early.
                int num = maxjindoindex;
                if(maxjindoindex == -1) {
                    num = jindo_list_n.Count;
                }
                // subg is compared with the helper's value for this year and subject, not with
                // subjj itself.
                string subjj_ns = SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, subjj);
                string totalnm = ayearr + "mm";
                // By default rows with joung 1 and 2 are both read. The two insert enum values
                // narrow this to one of them, and any other value keeps both.
                string betweenu = "joung in (1, 2)";
                if(jjoung == jindo_expand_joung.jindo_insert_inbook) {
                    betweenu = "joung = 1";
                }
                else if(jjoung == jindo_expand_joung.jindo_insert_outbook) {
                    betweenu = "joung = 2";
                }
                // The table name is built by concatenation. Only subg and youngyuk are bound, by
                // position, so the order of the AddWithValue calls below must match the order of
                // the '?' marks.
                string iines = "Select nae, dan, dana, youngyuk, nae1, dan1, youngyuk1, nae2, dan2, youngyuk2, joung From " + totalnm + " Where subg = ? and " + betweenu;
                if(isyoungyuk && one_youngyuk != "0") {
                    iines = "Select nae, dan, dana, youngyuk, nae1, dan1, youngyuk1, nae2, dan2, youngyuk2, joung From " + totalnm + " Where subg = ? and youngyuk = ? and " + betweenu;
                }
                OleDbCommand iicom = new OleDbCommand(iines, Conn);
                iicom.Parameters.AddWithValue("?", subjj_ns);
                if(isyoungyuk && one_youngyuk != "0") {
                    iicom.Parameters.AddWithValue("?", one_youngyuk);
                }
                OleDbDataReader iirs = iicom.ExecuteReader();
                while(iirs.Read()) {
                    int real_index = -1;
                    int other_index = -1;
                    string dan = iirs[1].ToString();
                    for(int i = 0; i < num; i++) {
                        // Only the part of the list entry before the first 'レ' is compared with
                        // the row's dan. An entry without 'レ' is compared whole.
                        if(jindo_list_a[i].Split('レ')[0] == dan) {
                            string afunsu = "0";
                            string anae = "0";
                            // i is never negative here, so afunsu always equals dan. As a result a
                            // row can only match when its dan1 column equals its dan column.
                            if(i >= 0) {
                                afunsu = jindo_list_a[i].Split('レ')[0];
                                anae = SubjectNameHelper.get_continue_nae(jindo_list_n[i]);
                            }
                            string bfunsu = "0";
                            string bnae = "0";
                            // At the last scanned position there is no next entry, so bfunsu and
                            // bnae stay "0". A full match there needs the row's dan2 and nae2 to
                            // be "0".
                            if(i < (num - 1)) {
                                bfunsu = jindo_list_a[i + 1].Split('レ')[0];
                                bnae = SubjectNameHelper.get_continue_nae(jindo_list_n[i + 1]);
                            }
                            if(afunsu == iirs[5].ToString() && anae == iirs[4].ToString()) {
                                // A row whose dan1/nae1 equal position i and dan2/nae2 equal
                                // position i + 1 is taken at once and ends the scan; a row matching
                                // only on dan1/nae1 keeps the last such i in other_index and the
                                // scan goes on.
                                if(bfunsu == iirs[8].ToString() && bnae == iirs[7].ToString()) {
                                    real_index = i;
                                    break;
                                }
                                else {
                                    other_index = i;
                                }
                            }
                        }
                    }
                    // A joung value of "2" is marked by prefixing ノ, so callers can tell the two
                    // kinds apart after joining.
                    string ttjoungg = "";
                    if(iirs[10].ToString() == "2") {
                        ttjoungg = "ノ";
                    }
                    // Example: a row with joung 2, dana "D", nae "N" and youngyuk "Y" matched at
                    // position 4 yields "4コノDヲNヲY".
                    string tt2 = ttjoungg + iirs[2].ToString() + "ヲ" + iirs[0].ToString() + "ヲ" + iirs[3].ToString();
                    // A full pair match wins over a dan1/nae1-only match. A row that matched
                    // neither way adds nothing.
                    if(real_index != -1) {
                        tt.Add(real_index.ToString() + "コ" + tt2);
                    }
                    else if(other_index != -1) {
                        tt.Add(other_index.ToString() + "コ" + tt2);
                    }
                }
                iirs.Close();
            } catch { }
            return tt;
        }
        #endregion

        #region CutDoubleMulti
        /// <summary>
        /// Opens the database file chosen by ahakgi for the duration of one call; the using block
        /// disposes the connection after the inner overload returns.
        /// </summary>
        public List<int> search_index_cutting_done(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ahakgi, string ayearr, string one_youngyuk) {
            List<int> tt = new List<int>();
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_index_cutting_done(maxjindoindex, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ahakgi, ayearr, one_youngyuk, Conn_Sj);
            }
            return tt;
        }

        /// <summary>
        /// Returns every list position whose entry matches some row of the subject's "cc" table. A
        /// position matches when its dan (the part before 'レ') equals the row's dan and its nae,
        /// normalised by get_continue_nae, equals the row's nae.
        /// </summary>
        public List<int> search_index_cutting_done(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ahakgi, string ayearr, string one_youngyuk, OleDbConnection Conn_sj) {
            List<int> tt = new List<int>();
            try {
                // The three subject codes 바, 슬 and 즐 share the table stored under 통. The other
                // methods that take a connection apply the same mapping, so reads and writes meet
                // in one table.
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                int num = maxjindoindex;
                if(maxjindoindex == -1) {
                    num = jindo_list_n.Count;
                }
                string db1 = subjj + "cc";
                // Every row of the table is read. Filtering by youngyuk happens in the loop below,
                // not in SQL.
                string iines = "Select dan, nae, youngyuk From " + db1;
                OleDbCommand iicom = new OleDbCommand(iines, Conn_sj);
                OleDbDataReader iirs = iicom.ExecuteReader();
                while(iirs.Read()) {
                    string dan = iirs[0].ToString();
                    string nae = SubjectNameHelper.get_continue_nae(iirs[1].ToString());
                    string youngyuk = iirs[2].ToString();
                    for(int i = 0; i < num; i++) {
                        // Here dan is compared with the part of jindo_list_a before 'レ'. The save
                        // methods store the full value in dana and only the first part in dan.
                        string danj = jindo_list_a[i].Split('レ')[0];
                        string naej = SubjectNameHelper.get_continue_nae(jindo_list_n[i]);
                        string youngyukj = jindo_list_y[i];
                        // youngyuk is compared with jindo_list_y[i] only when isyoungyuk is set
                        // and one_youngyuk is not "0". Otherwise dan and nae decide alone.
                        if(isyoungyuk && one_youngyuk != "0") {
                            if(dan == danj && nae == naej && youngyuk == youngyukj) {
                                // A position can be added more than once if several rows match it.
                                // The list is ordered by row first, then by position.
                                tt.Add(i);
                            }
                        }
                        else {
                            if(dan == danj && nae == naej) {
                                tt.Add(i);
                            }
                        }
                    }
                }
                iirs.Close();
            } catch { }
            return tt;
        }

        /// <summary>
        /// Wraps the connection overload below with a connection of its own to the file chosen by
        /// ahakgi.
        /// </summary>
        public List<string> search_db_done_reduced(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ahakgi, string ayearr, string one_youngyuk) {
            List<string> tt = new List<string>();
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_db_done_reduced(maxjindoindex, jindo_list_n, jindo_list_a, jindo_list_y, isyoungyuk, subjj, ahakgi, ayearr, one_youngyuk, Conn_Sj);
            }
            return tt;
        }
        /// <summary>
        /// For each row of the "cc" table, finds the first run of consecutive matching list
        /// positions and reports the last position of that run together with the row's stored pair
        /// fields.
        /// </summary>
        public List<string> search_db_done_reduced(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, bool isyoungyuk, string subjj, string ahakgi, string ayearr, string one_youngyuk, OleDbConnection Conn_sj) {
            List<string> tt = new List<string>();
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                int num = maxjindoindex;
                if(maxjindoindex == -1) {
                    num = jindo_list_n.Count;
                }
                string db1 = subjj + "cc";
                // idx > -1 restricts the scan to rows with a non-negative idx. When youngyuk
                // filtering applies, it is done in SQL here, bound as the only parameter.
                string iines = "Select nae, dan, dana, youngyuk, dana1, nae1, youngyuk1, dana2, nae2, youngyuk2 From " + db1 + " where idx > -1";
                if(isyoungyuk && one_youngyuk != "0") {
                    iines = "Select nae, dan, dana, youngyuk, dana1, nae1, youngyuk1, dana2, nae2, youngyuk2 From " + db1 + " Where youngyuk = ? and idx > -1";
                }
                OleDbCommand iicom = new OleDbCommand(iines, Conn_sj);
                if(isyoungyuk && one_youngyuk != "0") {
                    iicom.Parameters.AddWithValue("?", one_youngyuk);
                }
                OleDbDataReader iirs = iicom.ExecuteReader();
                while(iirs.Read()) {
                    int jindo_index = -1;
                    string nae = SubjectNameHelper.get_continue_nae(iirs[0].ToString());
                    string dan = iirs[1].ToString();

                    // jindo_index moves forward while positions keep matching and the scan stops
                    // at the first mismatch after a match. For example, matches at 2 and 3 but not
                    // at 4 give 3, and a later match at 6 is not seen.
                    for(int i = 0; i < num; i++) {
                        string[] xa = jindo_list_a[i].Split('レ');
                        // Entries with fewer than five 'レ'-separated parts are skipped entirely.
                        // They neither match nor end a run.
                        if(xa.Length >= 5) {
                            string naej = SubjectNameHelper.get_continue_nae(jindo_list_n[i]);
                            if(nae == naej && dan == xa[0]) {
                                jindo_index = i;
                            }
                            else {
                                if(jindo_index != -1) {
                                    break;
                                }
                            }
                        }
                    }
                    if(jindo_index != -1) {
                        // Format: "index コ dana1ヲnae1ヲyoungyuk1ロdana2ヲnae2ヲyoungyuk2". ロ separates
                        // the two stored neighbour entries.
                        string tt2 = iirs[4].ToString() + "ヲ" + iirs[5].ToString() + "ヲ" + iirs[6].ToString() + "ロ" + iirs[7].ToString() + "ヲ" + iirs[8].ToString() + "ヲ" + iirs[9].ToString();
                        tt.Add(jindo_index.ToString() + "コ" + tt2);
                    }
                }
                iirs.Close();
            } catch { }
            return tt;
        }

        /// <summary>
        /// Opens the file chosen by ahakgi and forwards to the connection overload, passing iuu
        /// through by reference.
        /// </summary>
        public string search_dbnae_done_reduced(string dan, string nae, string young, string subjj, string ahakgi, bool dell, ref string iuu) {
            string tt = "0";
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_dbnae_done_reduced(dan, nae, young, subjj, ahakgi, dell, ref iuu, Conn_Sj);
            }
            return tt;
        }

        /// <summary>
        /// Looks up one "cc" row by exact nae and dan with idx &gt; -1 and returns its two stored
        /// neighbour entries as one string. It returns "0" when there is no such row or the row
        /// does not qualify.
        /// </summary>
        public string search_dbnae_done_reduced(string dan, string nae, string young, string subjj, string ahakgi, bool dell, ref string iuu, OleDbConnection Conn_sj) {
            string tt = "0";
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                string db1 = subjj + "cc";
                OleDbCommand vcom = new OleDbCommand("Select nae1, youngyuk1, dana1, nae2, youngyuk2, dana2, sno, bigo From " + db1 + "  where nae = ? and dan = ? and idx > -1", Conn_sj);
                vcom.Parameters.AddWithValue("?", nae);
                vcom.Parameters.AddWithValue("?", dan);
                OleDbDataReader vrs = vcom.ExecuteReader();
                // Only the first matching row is read, even if more exist.
                if(vrs.HasRows) {
                    vrs.Read();
                    // Both dana1 and dana2 must contain 'レ'. Otherwise the result stays "0" and
                    // iuu is left as the caller passed it.
                    if(vrs[2].ToString().Contains("レ") == true && vrs[5].ToString().Contains("レ") == true) {
                        // Format: "nae1レyoungyuk1レdana1ヲnae2レyoungyuk2レdana2". dana1 and dana2
                        // themselves contain 'レ', so callers should split on ヲ first.
                        tt = vrs[0].ToString() + "レ" + vrs[1].ToString() + "レ" + vrs[2].ToString() + "ヲ" + vrs[3].ToString() + "レ" + vrs[4].ToString() + "レ" + vrs[5].ToString();
                        if(dell == true) {
                            // With dell set, the row that was just read is removed by its sno,
                            // which is concatenated into the SQL. This runs while the reader is
                            // still open on the same connection.
                            new OleDbCommand("delete from " + db1 + " where sno = " + vrs[6].ToString(), Conn_sj).ExecuteNonQuery();
                        }
                        // iuu receives the row's bigo value, the same value save_sj_cut stores
                        // from its iuu argument.
                        iuu = vrs[7].ToString();
                    }
                }
                vrs.Close();
            } catch {
                tt = "0";
            }
            return tt;
        }

        /// <summary>
        /// Opens the file chosen by ahakgi and forwards to the private connection overload.
        /// </summary>
        private List<string> search_index_nae_multify_done(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string subjj, string ahakgi, string ayearr) {
            List<string> tt = new List<string>();
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_index_nae_multify_done(maxjindoindex, jindo_list_n, jindo_list_a, jindo_list_y, subjj, ahakgi, ayearr, Conn_Sj);
            }
            return tt;
        }
        /// <summary>
        /// For each row of the subject's "mm" table, finds the first run of list positions i where
        /// entries i and i + 1 equal the row's dan1/nae1/youngyuk1 and dan2/nae2/youngyuk2. It
        /// reports the last i of that run with the row's merged fields.
        /// </summary>
        private List<string> search_index_nae_multify_done(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string subjj, string ahakgi, string ayearr, OleDbConnection Conn_sj) {
            List<string> tt = new List<string>();
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                int num = maxjindoindex;
                if(maxjindoindex == -1) {
                    num = jindo_list_n.Count;
                }
                string db1 = subjj + "mm";
                // The condition idx <> -999 keeps every row except those with that exact idx.
                OleDbCommand iicom = new OleDbCommand("Select dan1, nae1, youngyuk1, dan2, nae2, youngyuk2, dana, nae, youngyuk From " + db1 + " where idx <> -999", Conn_sj);
                OleDbDataReader iirs = iicom.ExecuteReader();
                while(iirs.Read() == true) {
                    int jindo_index = -1;
                    string nae1 = iirs[1].ToString();
                    string dan1 = iirs[0].ToString();
                    string young1 = iirs[2].ToString();

                    string nae2 = iirs[4].ToString();
                    string dan2 = iirs[3].ToString();
                    string young2 = iirs[5].ToString();

                    // Only pairs are checked, so the loop runs to num - 2. With fewer than two
                    // positions nothing is scanned and the result is empty.
                    for(int i = 0; i < (num - 1); i++) {
                        string[] danaa = jindo_list_a[i].Split('レ');
                        string nn = jindo_list_n[i];
                        string yy = jindo_list_y[i];

                        string[] danaaa = jindo_list_a[i + 1].Split('レ');
                        string nnn = jindo_list_n[i + 1];
                        string yyy = jindo_list_y[i + 1];
                        // nae values are compared raw here, without get_continue_nae, unlike the
                        // "cc" searches. dan is compared on the part before 'レ', and youngyuk is
                        // compared exactly.
                        if(nae1 == nn && nae2 == nnn && dan1 == danaa[0] && dan2 == danaaa[0] && young1 == yy && young2 == yyy) {
                            jindo_index = i;
                        }
                        else {
                            // As in search_db_done_reduced, the first mismatch after a match ends
                            // the scan for this row.
                            if(jindo_index != -1) {
                                break;
                            }
                        }
                    }
                    if(jindo_index != -1) {
                        // Format: "index コ naeヲyoungyukヲdana". This is a different field order
                        // from search_db_recommand_insert_one, which puts dana first.
                        tt.Add(jindo_index.ToString() + "コ" + iirs[7].ToString() + "ヲ" + iirs[8].ToString() + "ヲ" + iirs[6].ToString());
                    }
                }
                iirs.Close();
            } catch { }
            return tt;
        }

        /// <summary>
        /// Opens the file chosen by ahakgi and forwards to the connection overload below.
        /// </summary>
        public List<int> search_index_multify_done(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string subjj, string ahakgi, string ayearr) {
            List<int> tt = new List<int>();
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_index_multify_done(maxjindoindex, jindo_list_n, jindo_list_a, jindo_list_y, subjj, ahakgi, ayearr, Conn_Sj);
            }
            return tt;
        }
        /// <summary>
        /// Same pair scan over the "mm" table as search_index_nae_multify_done, but returns only
        /// the positions as integers. There is one entry per row that matched, and duplicates are
        /// possible.
        /// </summary>
        public List<int> search_index_multify_done(int maxjindoindex, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string subjj, string ahakgi, string ayearr, OleDbConnection Conn_sj) {
            List<int> tt = new List<int>();
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                int num = maxjindoindex;
                if(maxjindoindex == -1) {
                    num = jindo_list_n.Count;
                }
                string db1 = subjj + "mm";
                OleDbCommand iicom = new OleDbCommand("Select dan1, nae1, youngyuk1, dan2, nae2, youngyuk2, dana, nae, youngyuk From " + db1 + " where idx <> -999", Conn_sj);
                OleDbDataReader iirs = iicom.ExecuteReader();
                while(iirs.Read() == true) {
                    int jindo_index = -1;
                    string nae1 = iirs[1].ToString();
                    string dan1 = iirs[0].ToString();
                    string young1 = iirs[2].ToString();

                    string nae2 = iirs[4].ToString();
                    string dan2 = iirs[3].ToString();
                    string young2 = iirs[5].ToString();

                    for(int i = 0; i < (num - 1); i++) {
                        string[] danaa = jindo_list_a[i].Split('レ');
                        string nn = jindo_list_n[i];
                        string yy = jindo_list_y[i];

                        string[] danaaa = jindo_list_a[i + 1].Split('レ');
                        string nnn = jindo_list_n[i + 1];
                        string yyy = jindo_list_y[i + 1];
                        if(nae1 == nn && nae2 == nnn && dan1 == danaa[0] && dan2 == danaaa[0] && young1 == yy && young2 == yyy) {
                            jindo_index = i;
                        }
                        else {
                            if(jindo_index != -1) {
                                break;
                            }
                        }
                    }
                    if(jindo_index != -1) {
                        tt.Add(jindo_index);
                    }
                }
                iirs.Close();
            } catch { }
            return tt;
        }

        /// <summary>
        /// Opens the file chosen by ahakgi and forwards to the connection overload, passing iuu
        /// through by reference.
        /// </summary>
        public string search_nae_multify_done(string dan1, string nae1, string young1, string dan2, string nae2, string young2, string subjj, string ahakgi, bool dell, ref string iuu) {
            string tt = "0";
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_nae_multify_done(dan1, nae1, young1, dan2, nae2, young2, subjj, ahakgi, dell, ref iuu, Conn_Sj);
            }
            return tt;
        }

        /// <summary>
        /// Finds a "mm" row whose six pair fields equal the arguments exactly and returns
        /// "naeレyoungyukレdana" from it, or "0" when none matches.
        /// </summary>
        public string search_nae_multify_done(string dan1, string nae1, string young1, string dan2, string nae2, string young2, string subjj, string ahakgi, bool dell, ref string iuu, OleDbConnection Conn_sj) {
            string tt = "0";
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                string db1 = subjj + "mm";
                // All six values are bound by position, so the AddWithValue order must follow the
                // order of the '?' marks in the WHERE clause.
                OleDbCommand vcom = new OleDbCommand("Select nae, youngyuk, dana, sno, bigo From " + db1 + " where dan1 = ? and nae1 = ? and youngyuk1 = ? and dan2 = ? and nae2 = ? and youngyuk2 = ?", Conn_sj);
                vcom.Parameters.AddWithValue("?", dan1);
                vcom.Parameters.AddWithValue("?", nae1);
                vcom.Parameters.AddWithValue("?", young1);
                vcom.Parameters.AddWithValue("?", dan2);
                vcom.Parameters.AddWithValue("?", nae2);
                vcom.Parameters.AddWithValue("?", young2);
                OleDbDataReader vrs = vcom.ExecuteReader();
                // The loop reads at most one row: it breaks after the first row whether or not
                // that row is deleted.
                while(vrs.Read()) {
                    tt = vrs[0].ToString() + "レ" + vrs[1].ToString() + "レ" + vrs[2].ToString();
                    iuu = vrs[4].ToString();
                    if(dell == false) {
                        break;
                    }
                    // With dell set, the matched row is removed by its sno, which is concatenated
                    // into the SQL, while the reader is still open.
                    new OleDbCommand("delete from " + db1 + " where sno = " + vrs[3].ToString(), Conn_sj).ExecuteNonQuery();
                    break;
                }
                vrs.Close();
            } catch { }
            return tt;
        }

        /// <summary>
        /// Opens the file chosen by ahakgi and forwards to the connection overload below.
        /// </summary>
        public string search_isin_multify_done(string dan, string nae, string young, string subjj, string ahakgi) {
            string tt = "-1";
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            using(OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj)) {
                Conn_Sj.Open();
                tt = search_isin_multify_done(dan, nae, young, subjj, ahakgi, Conn_Sj);
            }
            return tt;
        }

        /// <summary>
        /// Returns the sno of the first "mm" row whose dan, nae and youngyuk equal the arguments as
        /// text, or "-1" when there is none or the query fails.
        /// </summary>
        public string search_isin_multify_done(string dan, string nae, string young, string subjj, string ahakgi, OleDbConnection Conn_sj) {
            string tt = "-1";
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                string db1 = subjj + "mm";
                OleDbCommand vcom = new OleDbCommand("Select sno From " + db1 + " where dan = ? and nae = ? and youngyuk = ?", Conn_sj);
                vcom.Parameters.AddWithValue("?", dan);
                vcom.Parameters.AddWithValue("?", nae);
                vcom.Parameters.AddWithValue("?", young);
                OleDbDataReader vrs = vcom.ExecuteReader();
                if(vrs.HasRows) {
                    vrs.Read();
                    tt = vrs[0].ToString();
                }
                vrs.Close();
            } catch { }
            return tt;
        }

        /// <summary>
        /// Builds a "cc" row from list positions dell_index and dell_index + 1 and inserts it
        /// through its own connection. dell_index + 1 must be a valid index in all three lists,
        /// otherwise the indexer throws out of this method before any connection is opened.
        /// </summary>
        public bool save_sj_cut(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string nae, string dana, string youngyuk, string subjj, string ahakgi, string iuu) {
            // An entry whose nae is "ロ" is never stored, and the method returns false without
            // opening the database.
            if(nae == "ロ") {
                return false;
            }
            // dan is stored as the part of dana before the first 'レ', while dana keeps the full
            // value.
            string dan = dana.Split('レ')[0];
            // For each neighbour, the full list entry is stored as dana1/dana2 and its part before
            // 'レ' as dan1/dan2. The search methods match on that split.
            string dan1 = jindo_list_a[dell_index];
            string dan1t = dan1.Split('レ')[0];
            string nae1 = jindo_list_n[dell_index];
            string young1 = jindo_list_y[dell_index];

            string dan2 = jindo_list_a[dell_index + 1];
            string dan2t = dan2.Split('レ')[0];
            string nae2 = jindo_list_n[dell_index + 1];
            string young2 = jindo_list_y[dell_index + 1];
            // idx records the first position of the pair. search_dbnae_done_reduced and
            // search_db_done_reduced only read rows whose idx is not negative.
            int idx = dell_index;

            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj);
            Conn_Sj.Open();

            // Open failures are not caught here and reach the caller. Insert failures come back as
            // false from the overload below.
            bool tt = save_sj_cut(dan, nae, dana, youngyuk, dan1t, nae1, dan1, young1, dan2t, nae2, dan2, young2, idx, subjj, ahakgi, iuu, Conn_Sj);

            Conn_Sj.Close();
            return tt;
        }
        /// <summary>
        /// Same as the overload above, but inserts on the caller's open connection and leaves it
        /// open.
        /// </summary>
        public bool save_sj_cut(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string nae, string dana, string youngyuk, string subjj, string ahakgi, string iuu, OleDbConnection Conn_sj) {
            if(nae == "ロ") {
                return false;
            }
            string dan = dana.Split('レ')[0];
            string dan1 = jindo_list_a[dell_index];
            string dan1t = dan1.Split('レ')[0];
            string nae1 = jindo_list_n[dell_index];
            string young1 = jindo_list_y[dell_index];

            string dan2 = jindo_list_a[dell_index + 1];
            string dan2t = dan2.Split('レ')[0];
            string nae2 = jindo_list_n[dell_index + 1];
            string young2 = jindo_list_y[dell_index + 1];
            int idx = dell_index;

            bool tt = save_sj_cut(dan, nae, dana, youngyuk, dan1t, nae1, dan1, young1, dan2t, nae2, dan2, young2, idx, subjj, ahakgi, iuu, Conn_sj);

            return tt;
        }

        /// <summary>
        /// Takes every column value ready-made and inserts it through a connection opened and
        /// closed just for this call.
        /// </summary>
        public bool save_sj_cut(string dan, string nae, string dana, string youngyuk, string dan1, string nae1, string dana1, string youngyuk1, string dan2, string nae2, string dana2, string youngyuk2, int idx, string subjj, string ahakgi, string iuu) {
            if(nae == "ロ") {
                return false;
            }
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj);
            Conn_Sj.Open();
            bool tt = save_sj_cut(dan, nae, dana, youngyuk, dan1, nae1, dana1, youngyuk1, dan2, nae2, dana2, youngyuk2, idx, subjj, ahakgi, iuu, Conn_Sj);
            Conn_Sj.Close();
            return tt;
        }
        /// <summary>
        /// Inserts one row into the subject's "cc" table. It returns true once the insert command
        /// has run and false on any exception.
        /// </summary>
        public bool save_sj_cut(string dan, string nae, string dana, string youngyuk, string dan1, string nae1, string dana1, string youngyuk1, string dan2, string nae2, string dana2, string youngyuk2, int idx, string subjj, string ahakgi, string iuu, OleDbConnection Conn_sj) {
            // The subject mapping runs before the "ロ" check, so the mapping takes effect even when
            // the call is refused.
            if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                subjj = "통";
            }
            if(nae == "ロ") {
                return false;
            }
            try {
                string db1 = subjj + "cc";
                // idx is written into the SQL as an integer literal. The other thirteen values
                // fill the thirteen '?' marks in column order, with iuu going to bigo.
                OleDbCommand icom = new OleDbCommand("insert into " + db1 + "(dan, nae, dana, youngyuk, dan1, nae1, dana1, youngyuk1, dan2, nae2, dana2, youngyuk2, idx, bigo) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " + idx.ToString() + ", ?)", Conn_sj);
                // OleDb binds by position, not by name, so this array must stay in the same order
                // as the column list above.
                foreach(string value in new string[] { dan, nae, dana, youngyuk, dan1, nae1, dana1, youngyuk1, dan2, nae2, dana2, youngyuk2, iuu }) {
                    icom.Parameters.AddWithValue("?", value);
                }
                icom.ExecuteNonQuery();
                return true;
            } catch {
                return false;
            }
        }
        /// <summary>
        /// Builds an "mm" row from list positions dell_index and dell_index + 1, shaped like
        /// save_sj_cut. There is no "ロ" check, and dell_index + 1 must be a valid index in all
        /// three lists.
        /// </summary>
        public bool save_sj_double(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string nae, string dana, string youngyuk, string subjj, string ahakgi, string iuu) { //multify = double
            string dan = dana.Split('レ')[0];
            string dan1 = jindo_list_a[dell_index];
            string dan1t = dan1.Split('レ')[0];
            string nae1 = jindo_list_n[dell_index];
            string young1 = jindo_list_y[dell_index];

            string dan2 = jindo_list_a[dell_index + 1];
            string dan2t = dan2.Split('レ')[0];
            string nae2 = jindo_list_n[dell_index + 1];
            string young2 = jindo_list_y[dell_index + 1];
            int idx = dell_index;

            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj);
            Conn_Sj.Open();
            // Open failures reach the caller. Insert failures come back as false.
            bool tt = save_sj_double(dan, nae, dana, youngyuk, dan1t, nae1, dan1, young1, dan2t, nae2, dan2, young2, idx, subjj, ahakgi, iuu, Conn_Sj);
            Conn_Sj.Close();
            return tt;
        }
        /// <summary>
        /// Same row building as above, inserted on the caller's open connection, which stays open
        /// afterwards.
        /// </summary>
        public bool save_sj_double(int dell_index, List<string> jindo_list_n, List<string> jindo_list_a, List<string> jindo_list_y, string nae, string dana, string youngyuk, string subjj, string ahakgi, string iuu, OleDbConnection Conn_sj) { //multify = double
            string dan = dana.Split('レ')[0];
            string dan1 = jindo_list_a[dell_index];
            string dan1t = dan1.Split('レ')[0];
            string nae1 = jindo_list_n[dell_index];
            string young1 = jindo_list_y[dell_index];

            string dan2 = jindo_list_a[dell_index + 1];
            string dan2t = dan2.Split('レ')[0];
            string nae2 = jindo_list_n[dell_index + 1];
            string young2 = jindo_list_y[dell_index + 1];
            int idx = dell_index;

            bool tt = save_sj_double(dan, nae, dana, youngyuk, dan1t, nae1, dan1, young1, dan2t, nae2, dan2, young2, idx, subjj, ahakgi, iuu, Conn_sj);
            return tt;
        }
        /// <summary>
        /// Takes every column value ready-made and inserts it through a connection opened and
        /// closed just for this call.
        /// </summary>
        public bool save_sj_double(string dan, string nae, string dana, string youngyuk, string dan1, string nae1, string dana1, string youngyuk1, string dan2, string nae2, string dana2, string youngyuk2, int idx, string subjj, string ahakgi, string iuu) { //multify = double
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj);
            Conn_Sj.Open();
            bool tt = save_sj_double(dan, nae, dana, youngyuk, dan1, nae1, dana1, youngyuk1, dan2, nae2, dana2, youngyuk2, idx, subjj, ahakgi, iuu, Conn_Sj);
            Conn_Sj.Close();
            return tt;
        }
        /// <summary>
        /// Inserts into the subject's "mm" table using the same column list, literal idx and
        /// positional parameter order as the "cc" insert. search_index_multify_done and
        /// search_nae_multify_done look rows up by the dan1/nae1/youngyuk1/dan2/nae2/youngyuk2
        /// values written here.
        /// </summary>
        public bool save_sj_double(string dan, string nae, string dana, string youngyuk, string dan1, string nae1, string dana1, string youngyuk1, string dan2, string nae2, string dana2, string youngyuk2, int idx, string subjj, string ahakgi, string iuu, OleDbConnection Conn_sj) { //multify = double
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                string db1 = subjj + "mm";
                OleDbCommand icom = new OleDbCommand("insert into " + db1 + "(dan, nae, dana, youngyuk, dan1, nae1, dana1, youngyuk1, dan2, nae2, dana2, youngyuk2, idx, bigo) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " + idx.ToString() + ", ?)", Conn_sj);
                foreach(string value in new string[] { dan, nae, dana, youngyuk, dan1, nae1, dana1, youngyuk1, dan2, nae2, dana2, youngyuk2, iuu }) {
                    icom.Parameters.AddWithValue("?", value);
                }
                icom.ExecuteNonQuery();
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Opens the file chosen by ahakgi, applies the rename through the connection overload,
        /// then closes the connection.
        /// </summary>
        public bool edit_sj_cut(string dan, string nae_old, string nae_new, int idx, string subjj, string ahakgi) {
            string connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            if(ahakgi == "2") {
                connStr_Sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            OleDbConnection Conn_Sj = new OleDbConnection(connStr_Sj);
            Conn_Sj.Open();

            bool tt = edit_sj_cut(dan, nae_old, nae_new, idx, subjj, ahakgi, Conn_Sj);

            Conn_Sj.Close();
            return tt;
        }
        /// <summary>
        /// Renames nae on "cc" rows matching dan, the old nae and idx. It returns true whenever the
        /// command runs, even if no row matched, because the affected-row count is not checked.
        /// </summary>
        public bool edit_sj_cut(string dan, string nae_old, string nae_new, int idx, string subjj, string ahakgi, OleDbConnection Conn_sj) {
            try {
                if(subjj == "바" || subjj == "슬" || subjj == "즐") {
                    subjj = "통";
                }
                string db1 = subjj + "cc";
                // The new nae is bound first, then dan, then the old nae, following the order of
                // the '?' marks. idx is inlined as a literal.
                OleDbCommand ucom = new OleDbCommand("update " + db1 + " set nae = ? where dan = ? and nae = ? and idx = " + idx.ToString(), Conn_sj);
                ucom.Parameters.AddWithValue("?", nae_new);
                ucom.Parameters.AddWithValue("?", dan);
                ucom.Parameters.AddWithValue("?", nae_old);
                ucom.ExecuteNonQuery();
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Returns true for every input; none of the arguments are read.
        /// </summary>
        public bool sj_validate_cut(string ssubj, string ahakgi, string ayearr) {
            bool tt = true;
            return tt;
        }
        #endregion
    }
}
