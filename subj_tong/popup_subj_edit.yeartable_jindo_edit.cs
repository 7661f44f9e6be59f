/*
 * Keeps two Access databases in step through OleDb. Conn holds the theme tables (tong, tongnae)
 * and one lesson-plan table per subject, named by the subject code; Conny holds year_table and
 * time_table. Theme entries are looked up in tong, their tongnae rows lead to year_table slots by
 * sgno = anow, and lesson-plan rows are matched by sdan/ssub, or by sp_i = seno. The methods
 * delete those rows, retag year_table slots with a new subject while handing a nearby slot back to
 * the old subject, or rebuild a subject's plan so saved rows land at their computed positions. The
 * form fields yuil_chasi, SplitAnoText, SplitAno, SplitSequenceText, st2_sgnoint and malg are
 * shared state, and the Split values are loaded lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        #region 함수
        /// <summary>
        /// 년도 테이블에서 같은 과목의 anow를 반환함
        /// </summary>
        /// <param name="ano">년도 테이블의 ano</param>
        /// <param name="subj">같은 과목</param>
        /// <param name="Conny">연결</param>
        /// <param name="ahakgi">학기 - 제일 먼저 나오는 일과, 차시는 학기의 목록 중에 일치하는 것을 찾는다</param>
        private string get_year_table_anow_suupil_samesubj2(int ano, string subj, OleDbConnection Conny, string ahakgi)
        {
            // Only the first row the reader returns is inspected. The row must have sjg other than
            // 'g', ailsu '1' or '5' and asubj equal to subj. Its anow is returned only when
            // ahakgi, aday and achasi, joined with no separator, appear in yuil_chasi. In every
            // other case the result is "".
            string resi = "";
            OleDbCommand com = new OleDbCommand("Select anow, aday, achasi From year_table Where sjg <> 'g' and ailsu in ('1', '5') and asubj = '" + subj + "' and ano = " + ano.ToString(), Conny);
            OleDbDataReader Reader = com.ExecuteReader();
            if (Reader.HasRows == true)
            {
                Reader.Read();
                // The key is plain concatenation, so ahakgi "1", aday "X" and achasi "3" are
                // looked up as "1X3".
                if (yuil_chasi.Contains(ahakgi + Reader[1].ToString() + Reader[2].ToString()))
                    resi = Reader[0].ToString();
            }
            Reader.Close();
            return resi;
        }
        /// <summary>
        /// 년도 테이블의 anow에서 ano를 가져온다
        /// </summary>
        /// <param name="anow">년도테이블의 anow</param>
        private int get_year_table_ano(string anow, OleDbConnection Conny)
        {
            // Returns -1 when no row has this anow. When several rows match, only the first one is
            // read.
            int resi = -1;
            OleDbCommand com = new OleDbCommand("Select ano From year_table Where anow = '" + anow + "'", Conny);
            OleDbDataReader Reader = com.ExecuteReader();
            if (Reader.HasRows == true)
            {
                Reader.Read();
                // GetInt32 expects ano to be stored as a 32-bit integer. Any other column type
                // makes this call throw.
                resi = Reader.GetInt32(0);
            }
            Reader.Close();
            return resi;
        }
        /// <summary>
        /// 년도 테이블로 수업 여부를 반환함
        /// </summary>
        private bool isok_year_table_suupil(string anow, OleDbConnection Conny)
        {
            // A missing row leaves resi as "", so the method returns false.
            string resi = "";
            OleDbCommand com = new OleDbCommand("Select ailsu From year_table Where anow = '" + anow + "'", Conny);
            OleDbDataReader Reader = com.ExecuteReader();
            if (Reader.HasRows == true)
            {
                Reader.Read();
                resi = Reader[0].ToString();
            }
            Reader.Close();
            // Only the ailsu values "1" and "5" count as a class slot. The other queries in this
            // code use the same rule.
            if (resi == "1" || resi == "5")
                return true;
            return false;
        }
        /// <summary>
        /// seno에 해당하는 sgno를 바꾼다.
        /// </summary>
        private void edit_sgno_in_tongne(string sgno, string seno, OleDbConnection Conn)
        {
            // sgno and seno are placed in the statement without quotes, so callers pass numeric
            // text.
            OleDbCommand com = new OleDbCommand("update tongnae set sgno = " + sgno + " where seno = " + seno, Conn);
            com.ExecuteNonQuery();
        }
        private void edit_sgno_mmdd_yuil_chasi_in_tongne(string sgno, string mmdd, string yuil, string chasi, string seno, OleDbConnection Conn)
        {
            // The chasi argument is written to the gyosi column, and mmdd and yuil are written as
            // quoted text.
            OleDbCommand com = new OleDbCommand("update tongnae set sgno = " + sgno + ", mmdd = '" + mmdd + "', yuil = '" + yuil + "', gyosi = '" + chasi + "' where seno = " + seno, Conn);
            com.ExecuteNonQuery();
        }
        /// <summary>
        /// 대주제, 제목, 시기 정보로 시기 - 차시 주제 지도계획을 삭제하고 통합형 단원에서 해당하는 단원을 모두 찾아 지도계획을 삭제한다.
        /// </summary>
        /// <param name="daejujae_info">대당 주제 소주제</param>
        public void del_sjindo_chasi_daejujae(List<string> daejujae_info, OleDbConnection Conn)
        {
            // Each entry is split on 'レ' into hakgi, big_title and sigi, read as fields 0, 1 and
            // 2. Any fields after those are ignored.
            foreach (string pumi in daejujae_info)
            {
                // 학기,대주제,주제,시기
                string[] chunk = pumi.Split('レ');
                // An empty ano means tong has no matching theme, and the entry is skipped without
                // any change.
                string ano = "";
                OleDbCommand com = new OleDbCommand("Select ano From tong Where big_title = '" + chunk[1].Replace("'", "''") +
                               "' and  sigi = '" + chunk[2].Replace("'", "''") + "' and hakgi = '" + chunk[0] + "'", Conn);
                OleDbDataReader Reader = com.ExecuteReader();
                if (Reader.HasRows == true)
                {
                    Reader.Read();
                    ano = Reader[0].ToString();
                }
                else
                    ano = "";
                Reader.Close();
                if (ano != "")
                {
                    // Each tongnae row of the theme leads to at most one lesson-plan row deleted
                    // from the table named by its normalized subject.
                    com = new OleDbCommand("Select subj, seno, sgno, w_ssub, sdan, ssub, sgs, ayoung From tongnae Where ano = " + ano, Conn);
                    Reader = com.ExecuteReader();
                    while (Reader.Read())
                    {
                        // The result of fix_subjsave is used directly as the table name in every
                        // statement below.
                        string subj = fix_subjsave(Reader[0].ToString());
                        string sno = "";
                        string query = "";
                        // Rows of 창 must also match sgs, and rows of 통 must also match ayoung.
                        // Every other subject matches on sdan and ssub only.
                        if (subj == "창")
                            query = "Select sno From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                                    + Reader[5].ToString().Replace("'", "''") + "' and sgs = '" + Reader[6].ToString() + "'";
                        else if (subj == "통")
                            query = "Select sno From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                                    + Reader[5].ToString().Replace("'", "''") + "' and ayoung = '"
                                    + Reader[7].ToString() + "'";
                        else
                            query = "Select sno From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                                    + Reader[5].ToString().Replace("'", "''") + "'";
                        string sno2 = "";
                        OleDbCommand com2 = new OleDbCommand(query, Conn);
                        OleDbDataReader Reader2 = com2.ExecuteReader();
                        if (Reader2.HasRows == true)
                        {
                            Reader2.Read();
                            sno2 = Reader2[0].ToString();
                        }
                        else
                        {
                            // When the ssub lookup finds nothing, the same query is tried again
                            // with w_ssub (column 3) in place of ssub.
                            if (subj == "창")
                                query = "Select sno From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                                        + Reader[3].ToString().Replace("'", "''") + "' and sgs = '" + Reader[6].ToString() + "'";
                            else if (subj == "통")
                                query = "Select sno From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                                        + Reader[3].ToString().Replace("'", "''") + "' and ayoung = '" + Reader[7].ToString() + "'";
                            else
                                query = "Select sno From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                                        + Reader[3].ToString().Replace("'", "''") + "'";
                            sno2 = "";
                            OleDbCommand com3 = new OleDbCommand(query, Conn);
                            OleDbDataReader Reader3 = com3.ExecuteReader();
                            if (Reader3.HasRows == true)
                            {
                                Reader3.Read();
                                sno2 = Reader3[0].ToString();
                            }
                            else
                                sno2 = "";
                            Reader3.Close();
                        }
                        Reader2.Close();
                        // Only the first matching sno is deleted. When both lookups miss, no row
                        // is removed.
                        if (sno2 != "")
                        {
                            query = "delete from " + subj + " where sno = " + sno2;
                            OleDbCommand delcom = new OleDbCommand(query, Conn);
                            delcom.ExecuteNonQuery();
                        }
                        string wwsub = "";
                        // The wwsub values are read again for the whole theme on every tongnae
                        // row. As a result, delete_sjindo_hapded runs on all of them once per row.
                        OleDbCommand com4 = new OleDbCommand("Select wwsub From tongnae Where ano = " + ano, Conn);
                        Reader2 = com4.ExecuteReader();
                        while (Reader2.Read())
                        {
                            // Empty wwsub values still add a 'コ', so "a", "" and "b" become
                            // "aココbコ".
                            wwsub = wwsub + Reader2[0].ToString() + "コ";
                        }
                        Reader2.Close();
                        // TrimEnd removes only the trailing separators. In the example the split
                        // still yields "a", "" and "b", and the empty piece is passed on as well.
                        wwsub = wwsub.TrimEnd('コ');
                        if (wwsub != "")
                        {
                            foreach (string pumi2 in wwsub.Split('コ'))
                            {
                                delete_sjindo_hapded(pumi2, Conn);
                            }
                        }
                        // Any remaining rows in the subject table whose sp_i points at this
                        // tongnae seno have sp_i cleared.
                        if (Reader[1].ToString() != "")
                        {
                            query = "update " + subj + " set sp_i = null where sp_i = " + Reader[1].ToString();
                            OleDbCommand updatecom = new OleDbCommand(query, Conn);
                            updatecom.ExecuteNonQuery();
                        }
                    }
                    Reader.Close();
                }
            }
        }
        /// <summary>
        /// 시기 - 차시와 주제 및 지도계획을 삭제함.
        /// </summary>
        private string del_gojungjindo_same_jujae(string sgno, OleDbConnection Conny, OleDbConnection Conn)
        {
            // Returns "1" when at least one tongnae row with this sgno matches a lesson-plan row,
            // and "0" otherwise.
            string resi = "0";
            // Unlike the delete path above, these rows are matched on ssub only, with no w_ssub
            // fallback.
            OleDbCommand com = new OleDbCommand("Select subj, seno, sgno, w_ssub, sdan, ssub, sgs, ayoung From tongnae Where sgno = " + sgno, Conn);
            OleDbDataReader Reader = com.ExecuteReader();
            while (Reader.Read())
            {
                string subj = fix_subjsave(Reader[0].ToString());
                string sno2 = "";
                string query = "";
                if (subj == "창")
                    query = "Select sno2 From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                            + Reader[5].ToString().Replace("'", "''") + "' and sgs = '" + Reader[6].ToString() + "'";
                else if (subj == "통")
                    query = "Select sno2 From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                            + Reader[5].ToString().Replace("'", "''") + "' and ayoung = '"
                            + Reader[7].ToString() + "'";
                else
                    query = "Select sno2 From " + subj + " Where sdan = '" + Reader[4].ToString().Replace("'", "''") + "' and ssub = '"
                            + Reader[5].ToString().Replace("'", "''") + "'";
                OleDbCommand com2 = new OleDbCommand(query, Conn);
                OleDbDataReader Reader2 = com2.ExecuteReader();
                if (Reader2.HasRows == true)
                {
                    Reader2.Read();
                    sno2 = Reader2[0].ToString();
                }
                Reader2.Close();

                if (sno2 != "")
                {
                    // The matched row stays in place. Only its sp1 is blanked, and the matching
                    // year_table slot has its sjg cleared.
                    query = "update " + subj + " set sp1 = '' where sno2 = " + sno2;
                    OleDbCommand updatecom = new OleDbCommand(query, Conn);
                    updatecom.ExecuteNonQuery();
                    // The year_table update goes through Conny, while the subject tables are
                    // changed through Conn.
                    query = "update year_table set sjg = '' where anow = '" + sgno + "'";
                    OleDbCommand com3 = new OleDbCommand(query, Conny);
                    com3.ExecuteNonQuery();
                    resi = "1";
                }
            }
            Reader.Close();
            return resi;
        }
        private void edit_yeartable_jujaetime(List<string> daejujae_info, string ahakgi, OleDbConnection Conn, OleDbConnection Conny, Graphics g)
        {
            // Overload that always runs the slot-moving phase (movetime = true).
            edit_yeartable_jujaetime(daejujae_info, ahakgi, Conn, Conny, g, true);
        }
        private void edit_yeartable_jujaetime(List<string> daejujae_info, string ahakgi, OleDbConnection Conn, OleDbConnection Conny, Graphics g, bool movetime)
        {
            // An empty theme list returns before yuil_chasi is loaded or any database is touched.
            if (daejujae_info.Count == 0)
                return;
            // yuil_chasi is loaded only when it is empty, because
            // get_year_table_anow_suupil_samesubj2 reads it below.
            if (yuil_chasi.Count == 0)
                load_yuiltime(ahakgi);
            // Each entry is "oldSubj_newSubj_sgno_ano_seno". For example, asubj A, subject B, sgno
            // 120, ano 57 and seno 9 give "A_B_120_57_9", which is split on '_' later.
            List<string> eddits = new List<string>();
            bool isjeodongyong = false;
            foreach (string pumi in daejujae_info)
            {
                // 학기,대주제,주제,시기
                string[] chunk = pumi.Split('レ');
                string ano = "";
                OleDbCommand com = new OleDbCommand("Select ano From tong Where big_title = '" + chunk[1].Replace("'", "''") +
                               "' and  sigi = '" + chunk[2].Replace("'", "''") + "' and hakgi = '" + chunk[0] + "'", Conn);
                OleDbDataReader Reader = com.ExecuteReader();
                if (Reader.HasRows == true)
                {
                    Reader.Read();
                    ano = Reader[0].ToString();
                }
                else
                    ano = "";
                Reader.Close();
                if (ano != "")
                {

                    com = new OleDbCommand("Select subj, sgno, seno From tongnae Where ano = " + ano, Conn);
                    Reader = com.ExecuteReader();
                    while (Reader.Read())
                    {
                        // The raw tongnae subject is compared and stored here without
                        // fix_subjsave.
                        string subj = Reader[0].ToString();
                        string sgno = Reader[1].ToString();
                        com = new OleDbCommand("Select asubj, ano From year_table Where anow = '" + sgno + "'", Conny);
                        OleDbDataReader Reader2 = com.ExecuteReader();
                        if (Reader2.HasRows == true)
                        {
                            Reader2.Read();
                            // A slot whose asubj already equals the theme subject is left alone
                            // and produces no entry.
                            if (Reader2[0].ToString() != subj)
                            {
                                eddits.Add(Reader2[0].ToString() + "_" + subj + "_" + sgno + "_" + Reader2[1].ToString() + "_" + Reader[2].ToString());
                                // Any move to one of these six codes makes apply_changche_jindo
                                // run once at the end.
                                if (subj == "창" || subj == "자" || subj == "동" || subj == "봉" || subj == "진" || subj == "안")
                                    isjeodongyong = true;
                                // The slot is retagged immediately. The search further down only
                                // gives the old subject a replacement slot.
                                OleDbCommand updatecom = new OleDbCommand("update year_table set asubj = '" + subj + "' where anow = '" + sgno + "'", Conny);
                                updatecom.ExecuteNonQuery();
                            }
                        }
                        Reader2.Close();
                    }
                    Reader.Close();
                }
            }
            // When no slot changed subject, neither the search nor apply_changche_jindo runs.
            if (eddits.Count == 0)
                return;
            if (movetime)
            {
                // SplitAnoText caches st2 from the time_table row where u1 = '2'. The row must
                // exist, because Read's result is not checked and int.Parse needs numeric text.
                if (SplitAnoText == "")
                {
                    OleDbCommand com = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
                    OleDbDataReader Reader1 = com.ExecuteReader();
                    Reader1.Read();
                    SplitAnoText = Reader1[0].ToString();
                    Reader1.Close();
                    SplitAno = int.Parse(SplitAnoText);
                }
                // SplitSequenceText caches the anow at the split ano. st2_sgnoint is that anow as
                // a number and serves as the boundary below: semester "1" accepts anow below it,
                // and any other semester accepts anow at or above it.
                if (SplitSequenceText == "")
                {
                    OleDbCommand com = new OleDbCommand("Select anow From year_table Where ano = " + SplitAnoText, Conny);
                    OleDbDataReader Reader1 = com.ExecuteReader();
                    Reader1.Read();
                    SplitSequenceText = Reader1[0].ToString();
                    Reader1.Close();
                    st2_sgnoint = int.Parse(SplitSequenceText);
                }
                // Slots already used as an sgno by any tongnae row are never handed back to the
                // old subject.
                List<string> sgnoer = new List<string>();
                OleDbCommand cmd = new OleDbCommand("Select sgno From tongnae order by seno", Conn);
                OleDbDataReader Reader2 = cmd.ExecuteReader();
                while (Reader2.Read())
                {
                    sgnoer.Add(Reader2[0].ToString());
                }
                Reader2.Close();
                foreach (string pumi in eddits)
                {
                    // One dot is appended to malg and drawn at (7, 4) for each edit, as a progress
                    // trace.
                    malg = malg + ".";
                    g.DrawString(malg, this.Font, Brushes.Black, 7, 4);
                    bool go_tht = true;
                    bool go_rht = true;
                    string[] chunk = pumi.Split('_');
                    // 메모:대부분의 경우 기존의 통합형 교과와 동일한 시기에 해당 교과가 없음으로 travel1번만에 끝나지만, 해당 건이 100-3# 등일 때는 travel이 더 걸린다.(travel이란 과목을 대체하기 위해 찾아다닌다는 뜻)
                    bool traveled1 = false;
                    // The search starts at the changed slot's ano. When the sgno has no year_table
                    // row, it starts from -1.
                    int st1 = get_year_table_ano(chunk[2], Conny);
                    int ht = st1;
                    int lt = st1;
                    // Each pass steps up and down from the start on alternate sides for up to 1500
                    // steps. The first eligible slot of the new subject gets the old subject and
                    // ends the pass.
                    for (int i = 0; i < 1500; i++)
                    {
                        // 증가하는 쪽
                        if (go_tht)
                        {
                            ht = ht + 1;
                            // Crossing 2505 disables further upward steps, but the current step
                            // (for example ht 2506) is still queried.
                            if (ht > 2505)
                                go_tht = false;
                            string anowher = get_year_table_anow_suupil_samesubj2(ht, chunk[1], Conny, ahakgi);
                            // Eligible means the slot matches the new subject, passes the semester
                            // key check in yuil_chasi and is not already used by a theme.
                            if (anowher != "" && !sgnoer.Contains(anowher))
                            {
                                // An eligible slot on the wrong side of the semester boundary
                                // stops this direction for good rather than being skipped.
                                if (ahakgi == "1")
                                {
                                    if (int.Parse(anowher) < st2_sgnoint)
                                    {
                                        edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                        traveled1 = true;
                                        // The break leaves the whole loop, so the downward side is
                                        // not tried on this step.
                                        break;
                                    }
                                    else
                                        go_tht = false;
                                }
                                else
                                {
                                    if (int.Parse(anowher) >= st2_sgnoint)
                                    {
                                        edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                        traveled1 = true;
                                        break;
                                    }
                                    else
                                        go_tht = false;
                                }
                            }
                        }
                        // 감소하는 쪽
                        if (go_rht)
                        {
                            lt = lt - 1;
                            // Going below 0 disables further downward steps after this final query
                            // at lt = -1.
                            if (lt < 0)
                                go_rht = false;
                            string anowher = get_year_table_anow_suupil_samesubj2(lt, chunk[1], Conny, ahakgi);
                            if (anowher != "" && !sgnoer.Contains(anowher))
                            {
                                if (ahakgi == "1")
                                {
                                    if (int.Parse(anowher) < st2_sgnoint)
                                    {
                                        edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                        traveled1 = true;
                                        break;
                                    }
                                    else
                                        go_rht = false;
                                }
                                else
                                {
                                    if (int.Parse(anowher) >= st2_sgnoint)
                                    {
                                        edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                        traveled1 = true;
                                        break;
                                    }
                                    else
                                        go_rht = false;
                                }
                            }
                        }
                    }
                    // The same outward search is repeated with
                    // get_year_table_anow_suupil_samesubj, which takes no semester argument. If it
                    // also finds nothing, the old subject gets no slot, but the retagging done
                    // earlier stays.
                    if (!traveled1)
                    {
                        ht = st1;
                        lt = st1;
                        go_tht = true;
                        go_rht = true;
                        for (int i = 0; i < 1500; i++)
                        {
                            // 증가하는 쪽
                            if (go_tht)
                            {
                                ht = ht + 1;
                                if (ht > 2505)
                                    go_tht = false;
                                string anowher = get_year_table_anow_suupil_samesubj(ht, chunk[1], Conny);
                                if (anowher != "" && !sgnoer.Contains(anowher))
                                {
                                    if (ahakgi == "1")
                                    {
                                        if (int.Parse(anowher) < st2_sgnoint)
                                        {
                                            edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                            break;
                                        }
                                        else
                                            go_tht = false;
                                    }
                                    else
                                    {
                                        if (int.Parse(anowher) >= st2_sgnoint)
                                        {
                                            edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                            break;
                                        }
                                        else
                                            go_tht = false;
                                    }
                                }
                            }
                            // 감소하는 쪽
                            if (go_rht)
                            {
                                lt = lt - 1;
                                if (lt < 0)
                                    go_rht = false;
                                string anowher = get_year_table_anow_suupil_samesubj(lt, chunk[1], Conny);
                                if (anowher != "" && !sgnoer.Contains(anowher))
                                {
                                    if (ahakgi == "1")
                                    {
                                        if (int.Parse(anowher) < st2_sgnoint)
                                        {
                                            edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                            break;
                                        }
                                        else
                                            go_rht = false;
                                    }
                                    else
                                    {
                                        if (int.Parse(anowher) >= st2_sgnoint)
                                        {
                                            edit_year_table_subj_by_anow(anowher, chunk[0], Conny);
                                            break;
                                        }
                                        else
                                            go_rht = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs only when at least one retagged slot received one of the six codes checked
            // above.
            if (isjeodongyong)
                apply_changche_jindo(Conny, Conn, ahakgi);
        }
        private void edit_year_table_subj_by_anow(string anow, string subj)
        {
            // Opens its own connection to year_table.mdb in the working directory and closes it
            // after the single update.
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            edit_year_table_subj_by_anow(anow, subj, Conny);
            Conny.Close();
        }
        private void edit_year_table_subj_by_anow(string anow, string subj, OleDbConnection Conny)
        {
            // Matches by anow as quoted text, while the overload below matches by ano as an
            // unquoted number.
            OleDbCommand com = new OleDbCommand("update year_table set asubj = '" + subj + "' where anow = '" + anow + "'", Conny);
            com.ExecuteNonQuery();
        }
        private void edit_year_table_subj_by_ano(string ano, string subj, OleDbConnection Conny)
        {
            OleDbCommand com = new OleDbCommand("update year_table set asubj = '" + subj + "' where ano = " + ano, Conny);
            com.ExecuteNonQuery();
        }
        /// <param name="Connsj">통합형 DB</param>
        private void delete_all_hapchasi_tonghapjujae(OleDbConnection Connsj)
        {
            // An empty list means every wwsub piece is deleted, whatever its subject.
            List<string> subjlist = new List<string>();
            delete_all_hapchasi_tonghapjujae(subjlist, Connsj);
        }
        private void delete_all_hapchasi_tonghapjujae(string subj, OleDbConnection Connsj)
        {
            List<string> subjlist = new List<string>();
            // A comma list is split as it stands, so "" yields one empty entry. The list is then
            // not empty, and only pieces whose subject equals fix_subjsave("") are deleted.
            foreach (string pumi in subj.Split(','))
                subjlist.Add(pumi);
            delete_all_hapchasi_tonghapjujae(subjlist, Connsj);
        }
        /// <param name="subjlist">과목리스트, 없으면 빈 상태</param>
        /// <param name="Connsj">통합형 DB</param>
        private void delete_all_hapchasi_tonghapjujae(List<string> subjlist, OleDbConnection Connsj)
        {
            // The names are normalized and de-duplicated before the pieces are compared.
            List<string> subj = new List<string>(20);
            foreach (string pumi in subjlist)
            {
                string ij = fix_subjsave(pumi);
                if (!subj.Contains(ij))
                    subj.Add(ij);
            }
            string wwsub = "";
            // Every wwsub value in tongnae is joined with 'コ' and split again, so each
            // 'コ'-separated piece is handled on its own.
            OleDbCommand com = new OleDbCommand("Select wwsub From tongnae", Connsj);
            OleDbDataReader Reader = com.ExecuteReader();
            while (Reader.Read())
            {
                wwsub = wwsub + Reader[0].ToString() + "コ";
            }
            Reader.Close();
            wwsub = wwsub.TrimEnd('コ');
            if (wwsub != "")
            {
                foreach (string pumi in wwsub.Split('コ'))
                {
                    // Field 0 of a 'レ'-split piece is its subject. That field is compared against
                    // the normalized list.
                    string[] chunk = pumi.Split('レ');
                    if (subj.Count == 0)
                        delete_sjindo_hapded(pumi, Connsj);
                    else if (subj.Contains(chunk[0]))
                        delete_sjindo_hapded(pumi, Connsj);
                }
            }
        }
        /// <summary>
        /// 통합형 주제에 따라 과목별 지도계획의 순서를 다시 맞춘다.
        /// </summary>
        /// <param name="ahakgi"></param>
        /// <param name="subj">subj은 있으면 해당 과목만, 없으면 모든 과목</param>
        private void fix_jindo_sunsu_to_juajae(string ahakgi, string subj, OleDbConnection Conn, OleDbConnection Conny)
        {
            // An empty subj falls back to subjarr_tong. Otherwise each comma-separated subject is
            // rebuilt separately.
            string[] subjers = subj.Split(',');
            if (subj == "")
                subjers = subjarr_tong;
            foreach (string pumi in subjers)
            {
                List<int> idx = new List<int>();
                List<string> nae = new List<string>();
                string subjsave = fix_subjsave(pumi);
                string query = "Select seno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, subj, w_ssub, sp3 From tongnae Where subj = '" + subjsave + "' order by sgno";
                // 통 gathers tongnae rows of 바, 슬, 즐 and 통, and 창 gathers 자, 동, 봉, 진, 안 and 창. All
                // of them go into one table per group, in sgno order.
                if (subjsave == "통")
                    query = "Select seno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, subj, w_ssub, sp3 From tongnae Where subj in ('바', '슬', '즐', '통') order by sgno";
                else if (subjsave == "창")
                    query = "Select seno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, subj, w_ssub, sp3 From tongnae Where subj in ('자', '동', '봉', '진', '안', '창') order by sgno";
                OleDbCommand com = new OleDbCommand(query, Conn);
                OleDbDataReader Reader = com.ExecuteReader();
                while (Reader.Read())
                {
                    // 정상 year_table 숫자, 오류 -1
                    int x = get_jindo_idx_by_sgno(Reader[15].ToString(), Reader[10].ToString(), ahakgi, Conny, Conn);
                    // Rows without a valid position are neither saved nor deleted, so their
                    // lesson-plan row keeps its place.
                    if (x != -1)
                    {
                        idx.Add(x);
                        // The record holds columns 1 to 13 (sdan through sp_t) as fields 0 to 12,
                        // then seno as field 13 and sp3 as field 14. insert_jindo_at_idx later
                        // writes field 13 into sp_i.
                        nae.Add(Reader[1].ToString() + "レ" + Reader[2].ToString() + "レ" + Reader[3].ToString() + "レ" + Reader[4].ToString() + "レ" + Reader[5].ToString() + "レ" + Reader[6].ToString() + "レ" + Reader[7].ToString() + "レ" + Reader[8].ToString() + "レ" + Reader[9].ToString() + "レ" + Reader[10].ToString() + "レ" + Reader[11].ToString() + "レ" + Reader[12].ToString() + "レ" + Reader[13].ToString() + "レ" + Reader[0].ToString()
                            + "レ" + Reader[17].ToString());
                        // sp_i로 지워지지 않으면 단원과 내용으로 찾아 지운다
                        if (delete_jindo_at_spi(subjsave, Reader[0].ToString(), Conn) < 1)
                        {
                            // When no row has sp_i equal to this seno, the row is matched by sdan
                            // and ssub, or by w_ssub as a fallback, plus sgs or ayoung.
                            delete_jindo_same_with_dan_nae(subjsave, Reader[1].ToString(), Reader[2].ToString(), Reader[16].ToString(), Reader[5].ToString(), Reader[12].ToString(), Conn);
                        }
                    }
                }
                Reader.Close();
                // sp_i 초기화
                query = "update " + subjsave + " set sp_i = null";
                // All sp_i links in the table are cleared. The re-inserted records restore them
                // from their seno.
                OleDbCommand comup = new OleDbCommand(query, Conn);
                comup.ExecuteNonQuery();
                if (subjsave == "창")
                    apply_changche_jindo(Conny, Conn, ahakgi);
                // Remaining rows are renumbered 1, 2, 3 in sno order and keyed by sno2, which
                // closes the gaps left by deletes: sno 1, 3 and 4 become 1, 2 and 3.
                int z = 1;
                query = "Select sno2 From " + subjsave + " order by sno";
                OleDbCommand com2 = new OleDbCommand(query, Conn);
                OleDbDataReader Reader2 = com2.ExecuteReader();
                while (Reader2.Read())
                {
                    OleDbCommand com3 = new OleDbCommand("update " + subjsave + " set sno = " + z.ToString() + " where sno2 = " + Reader2[0].ToString(), Conn);
                    com3.ExecuteNonQuery();
                    z++;
                }
                Reader2.Close();
                // The saved records go back at their positions in the renumbered table. idx is
                // ascending because rows were read in sgno order.
                insert_jindo_at_idx(subjsave, idx, nae, Conn);
            }
        }
        /// <summary>
        /// Wraps one position and one 'レ' record into lists for the list overload.
        /// </summary>
        public void insert_jindo_at_idx(string subj, int jindo_idx, string jindo_nae, OleDbConnection Conn)
        {
            List<int> jindo_idx2 = new List<int>();
            List<string> jindo_nae2 = new List<string>();
            jindo_idx2.Add(jindo_idx);
            jindo_nae2.Add(jindo_nae);
            insert_jindo_at_idx(subj, jindo_idx2, jindo_nae2, Conn);
        }
        public void insert_jindo_at_idx(string subj, List<int> jindo_idx, List<string> jindo_nae, OleDbConnection Conn)
        {
            // With nothing to insert, the table is not renumbered.
            if (jindo_idx.Count == 0)
                return;
            string subjsave = fix_subjsave(subj);
            string query = "Select count(sno) From " + subjsave;
            int jeulsu = (int)new OleDbCommand(query, Conn).ExecuteScalar();
            // 대충 잡기
            int total = jeulsu + jindo_idx.Count;
            // The pad count uses the last position, which assumes jindo_idx is ascending. For
            // example, 10 rows and 2 inserts give a total of 12, and a last position of 15 gives
            // el2 = 3, so filler rows with sno 11, 12 and 13 are appended.
            int el2 = jindo_idx[jindo_idx.Count - 1] - total;
            if (el2 > 0)
                for (int i = 0; i < el2; i++)
                {
                    jeulsu = jeulsu + 1;
                    // Filler rows carry fixed end-of-semester review text. 통 rows also set ayoung,
                    // and 창 rows instead get blank text and an sgs value.
                    query = "insert into " + subjsave + "(sno, sdan, ssub, scs, sct) values(" + jeulsu.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                    if (subjsave == "통")
                        query = "insert into " + subjsave + "(sno, sdan, ssub, scs, sct, ayoung) values(" + jeulsu.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1', '즐')";
                    else if (subjsave == "창")
                        query = "insert into " + subjsave + "(sno, sdan, ssub, scs, sct, sgs) values(" + jeulsu.ToString() + ", '', '', '1', '1', '자율활동')";
                    OleDbCommand com = new OleDbCommand(query, Conn);
                    com.ExecuteNonQuery();
                }
            // 음수 입력
            query = "Select count(sno) From " + subjsave;
            jeulsu = (int)new OleDbCommand(query, Conn).ExecuteScalar();
            // Every row is first renumbered from -2000 upward in its final order. This keeps the
            // new numbers from colliding with the existing positive sno values during the updates.
            int to = -2000;
            // 초기는 sg 모두 참조
            List<string> ini = new List<string>(200);
            OleDbCommand com2 = new OleDbCommand("Select sno From " + subjsave + " order by sno", Conn);
            OleDbDataReader Reader = com2.ExecuteReader();
            while (Reader.Read())
            {
                ini.Add(Reader[0].ToString());
            }
            Reader.Close();
            // q walks the existing rows in ini, and el is the output position shared with
            // jindo_idx.
            int q = 0;
            int el = 0;
            int ini_count = ini.Count;
            // This merges the existing rows with the inserted lesson-plan rows. A slot whose
            // position el is in jindo_idx receives the saved row, and every other slot takes the
            // next existing row. Only existing rows advance q, so the loop also continues while
            // position el is in jindo_idx, which places saved rows after the last existing row.
            while (q < ini_count || jindo_idx.Contains(el))
            {
                if (jindo_idx.Contains(el))
                {
                    // IndexOf returns the first record for a position. If a position appears twice
                    // in jindo_idx, only the first record at it is inserted.
                    string[] chunk = jindo_nae[jindo_idx.IndexOf(el)].Split('レ');
                    // Field 13, the tongnae seno, becomes sp_i. An empty value is written as SQL
                    // null.
                    string spi = chunk[13];
                    if (spi == "")
                        spi = "null";
                    query = "insert into " + subjsave + "( sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, sp3) values(" + to.ToString() + ", '" + chunk[0].Replace("'", "''") + "', '" + chunk[1].Replace("'", "''") + "', '"
                                        + chunk[2].Replace("'", "''") + "', '" + chunk[3].Replace("'", "''") + "', '" + chunk[4].Replace("'", "''") + "', '" + chunk[5].Replace("'", "''") + "', '"
                                        + chunk[6].Replace("'", "''") + "', '" + chunk[7].Replace("'", "''") + "', '" + chunk[8].Replace("'", "''") + "', '" + chunk[9].Replace("'", "''") + "', '"
                                        + chunk[10].Replace("'", "''") + "', '" + chunk[11].Replace("'", "''") + "', '" + chunk[12].Replace("'", "''") + "', " + spi
                                        + ", '" + chunk[14].Replace("'", "''") + "')";
                    OleDbCommand com = new OleDbCommand(query, Conn);
                    com.ExecuteNonQuery();
                }
                else
                {
                    // Existing rows keep their relative order and take each position that no
                    // record claims.
                    query = "update " + subjsave + " set sno = " + to.ToString() + " where sno = " + ini[q];
                    OleDbCommand com = new OleDbCommand(query, Conn);
                    com.ExecuteNonQuery();
                    q++;
                }
                el++;
                to++;
            }
            // 다시 1부터 번호 매기기
            to = 1;
            // The negative run is renumbered from 1 in sno order, so -2000, -1999 and so on become
            // 1, 2 and so on.
            OleDbCommand com4 = new OleDbCommand("Select sno From " + subjsave + " order by sno", Conn);
            Reader = com4.ExecuteReader();
            while (Reader.Read())
            {
                OleDbCommand com3 = new OleDbCommand("update " + subjsave + " set sno = " + to.ToString() + " where sno = " + Reader[0].ToString(), Conn);
                com3.ExecuteNonQuery();
                to++;
            }
            Reader.Close();
        }
        /// <summary>
        /// sp_i를 참조하는 숫자를 지운다.
        /// </summary>
        /// <param name="sub">과목</param>
        /// <param name="spi">숫자</param>
        private int delete_jindo_at_spi(string sub, string spi, OleDbConnection Conn)
        {
            // Returns the number of rows deleted. Any exception, such as an empty spi making the
            // statement invalid, returns 0 and leads the caller to the sdan/ssub fallback.
            try
            {
                string query = "delete from " + sub + " where sp_i = " + spi;
                OleDbCommand com = new OleDbCommand(query, Conn);
                return com.ExecuteNonQuery();
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// ssub를 참조
        /// </summary>
        /// <param name="sub">과목</param>
        private int delete_jindo_same_with_dan_nae(string sub, string sdan, string ssub, string w_ssub, string sgs, string ayoung, OleDbConnection ConnSj)
        {
            string query = "";
            // The matching rule is the same as in del_sjindo_chasi_daejujae: sgs is added for 창,
            // ayoung for 통, and sdan/ssub is used for every other subject.
            if (sub == "창")
                query = "Select sno From " + sub + " Where sdan = '" + sdan.Replace("'", "''") + "' and ssub = '" + ssub.Replace("'", "''") + "' and sgs = '" + sgs + "'";
            else if (sub == "통")
                query = "Select sno From " + sub + " Where sdan = '" + sdan.Replace("'", "''") + "' and ssub = '" + ssub.Replace("'", "''") + "' and ayoung = '" + ayoung + "'";
            else
                query = "Select sno From " + sub + " Where sdan = '" + sdan.Replace("'", "''") + "' and ssub = '" + ssub.Replace("'", "''") + "'";
            string tot = "";
            OleDbCommand com = new OleDbCommand(query, ConnSj);
            OleDbDataReader Reader = com.ExecuteReader();
            if (Reader.HasRows == true)
            {
                Reader.Read();
                tot = Reader[0].ToString();
            }
            Reader.Close();
            if (tot == "")
            {
                // The second try replaces ssub with w_ssub and keeps the other conditions the
                // same.
                if (sub == "창")
                    query = "Select sno From " + sub + " Where sdan = '" + sdan.Replace("'", "''") + "' and ssub = '" + w_ssub.Replace("'", "''") + "' and sgs = '" + sgs + "'";
                else if (sub == "통")
                    query = "Select sno From " + sub + " Where sdan = '" + sdan.Replace("'", "''") + "' and ssub = '" + w_ssub.Replace("'", "''") + "' and ayoung = '" + ayoung + "'";
                else
                    query = "Select sno From " + sub + " Where sdan = '" + sdan.Replace("'", "''") + "' and ssub = '" + w_ssub.Replace("'", "''") + "'";
                tot = "";
                OleDbCommand com2 = new OleDbCommand(query, ConnSj);
                OleDbDataReader Reader2 = com2.ExecuteReader();
                if (Reader2.HasRows == true)
                {
                    Reader2.Read();
                    tot = Reader2[0].ToString();
                }
                Reader2.Close();
            }
            // Returns the affected row count for the first sno found, or 0 when neither lookup
            // matched.
            int sulsu = 0;
            if (tot != "")
            {
                query = "delete from " + sub + " where sno = " + tot;
                OleDbCommand com2 = new OleDbCommand(query, ConnSj);
                sulsu = com2.ExecuteNonQuery();
            }
            return sulsu;
        }
        /// <summary>
        /// 차시를 찾는다.
        /// </summary>
        public int get_jindo_idx_by_sgno(string subj, string sgno, string ahakgi, OleDbConnection Conny, OleDbConnection Conn)
        {
            // Uses the same lazy load of the split ano as edit_yeartable_jujaetime, and needs the
            // same time_table row.
            if (SplitAnoText == "")
            {
                OleDbCommand com = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
                OleDbDataReader Reader1 = com.ExecuteReader();
                Reader1.Read();
                SplitAnoText = Reader1[0].ToString();
                Reader1.Close();
                SplitAno = int.Parse(SplitAnoText);
            }
            // 횟수
            int resi = 0;
            // 교과
            string ishghan = fix_subjsave(subj);
            // Semester "2" takes slots with ano at or above the split ano. Any other value takes
            // the slots below it.
            string query = "ano < " + SplitAnoText;
            if (ahakgi == "2")
                query = "ano >= " + SplitAnoText;
            // Counts class slots of the subject, or of its whole group for 통 and 창, in ano order.
            // For slots 40, 52 and 61 with sgno "52", it returns 1.
            string quer = "Select anow From year_table Where asubj = '" + ishghan + "' and ailsu in ('1', '5') and " + query + " order by ano";
            if (ishghan == "통")
                quer = "Select anow From year_table Where asubj in ('통', '바', '슬', '즐') and ailsu in ('1', '5') and " + query + " order by ano";
            else if (ishghan == "창")
                quer = "Select anow From year_table Where asubj in ('창', '자', '동', '봉', '진', '안') and ailsu in ('1', '5') and " + query + " order by ano";
            OleDbCommand com00 = new OleDbCommand(quer, Conny);
            OleDbDataReader Reader = com00.ExecuteReader();
            while (Reader.Read())
            {
                // The returned position is zero-based and counts the earlier slots of the group in
                // that semester.
                if (Reader[0].ToString() == sgno)
                {
                    // 창체의 경우 뒤에 있으면...
                    if (ishghan == "1창")
                        break;
                    Reader.Close();
                    return resi;
                }
                resi++;
            }
            Reader.Close();
            // 창체만, 예체 신설함에 따라 차시 바꿈.
            if (ishghan != "1창")
                return -1;
            // For "1창", resi (the slot position, or the slot count when no match broke the loop)
            // selects the resi-th 창 row whose sgs equals the full name of subj. The overall row
            // index of that row is returned.
            int total = 0;
            int nant = 0;
            string sub = dravalio.schoolmaster.smhamsu.ContinueNameHelper.convert_to_fullname(subj);
            query = "Select sgs From 창 order by sno";
            OleDbCommand com002 = new OleDbCommand(query, Conn);
            Reader = com002.ExecuteReader();
            // With sgs values X, Y, X and X, target X and resi 1, the second X is found at index
            // 2, so 2 is returned.
            while (Reader.Read())
            {
                if (Reader[0].ToString() == sub)
                {
                    if (nant == resi)
                    {
                        Reader.Close();
                        return total;
                    }
                    nant++;
                }
                total++;
            }
            Reader.Close();
            // Returns -1 when the 창 table has fewer matching sgs rows than resi + 1.
            return -1;
        }

        #endregion
    }
}
