/*
 * Compares, copies and merges school-calendar data between two Access databases opened through the
 * Jet OLE DB provider. One database is always the working sm_md.mdb; the other is a .\webdown
 * copy, a download placed in .\lastyear, or a path passed in by the caller. For last year's data,
 * download_lastyear_db2 fetches the file, load_lastyear_hangsa_list lets the user pick entries,
 * and the load_lastyear_hangsa overloads convert and insert them while driving the progress
 * controls. Other helpers compare the yuiltime and dan tables across two open connections, and
 * add_same_hangsa_for_print* collapse huhangsa rows that share a key. Records move between methods
 * as 'レ'-joined strings with fixed field positions, and the methods share the form's ayear,
 * g_server, hangsa_changed and progress controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.kjuclass;
using System.IO;
using System.Data.OleDb;
using System.Drawing;
using dravalio.schoolmaster.inicls;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Returns true when both connections hold the same y1..y6 values in yuiltime. Each side's
        /// values are concatenated into one string, and the two strings are then compared. Both
        /// connections must already be open.
        /// </summary>
        private bool issame_yuiltime(OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            string yuiltime_from = "";
            string yuiltime_to = "";

            // Both queries sort by ayear and hakgi, so identical tables produce identical strings
            // whatever their physical row order.
            OleDbCommand cmd_a1 = new OleDbCommand("Select y1, y2, y3, y4, y5, y6 From yuiltime order by ayear, hakgi", Conn_f);
            OleDbDataReader rs_a1 = cmd_a1.ExecuteReader();
            while (rs_a1.Read())
            {
                for (int i = 0; i < 6; i++)
                {
                    yuiltime_from += rs_a1[i].ToString();
                }
            }
            rs_a1.Close();

            OleDbCommand cmd_a2 = new OleDbCommand("Select y1, y2, y3, y4, y5, y6 From yuiltime order by ayear, hakgi", Conn_t);
            rs_a1 = cmd_a2.ExecuteReader();
            while (rs_a1.Read())
            {
                for (int i = 0; i < 6; i++)
                {
                    yuiltime_to += rs_a1[i].ToString();
                }
            }
            rs_a1.Close();

            // Values are joined with no separator, so only the combined text is compared. Two
            // empty tables also compare equal.
            if (yuiltime_from == yuiltime_to)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Accepts a comma-separated list such as "1,2,3" and forwards it as a list to the overload
        /// below.
        /// </summary>
        private string gumsa_danchuck_same(OleDbConnection Conn_f, OleDbConnection Conn_t, string ayearr_arr)
        {
            List<string> aaa = new List<string>(ayearr_arr.Split(','));
            return gumsa_danchuck_same(Conn_f, Conn_t, aaa);
        }

        /// <summary>
        /// For each year token, compares the md and chasi pairs of the dan rows flagged for that
        /// year in both databases. It returns the tokens whose pairs differ, each followed by a
        /// comma (for example "2,5,"), or "" when every year matches.
        /// </summary>
        private string gumsa_danchuck_same(OleDbConnection Conn_f, OleDbConnection Conn_t, List<string> ayearr_arr)
        {
            string danchuck_arr = "";

            for (int i = 0; i < ayearr_arr.Count; i++)
            {
                string ayear_a = ayearr_arr[i];

                string danchuck_nae_from = "";
                string danchuck_nae_to = "";

                // The token becomes part of a column name, so "3" yields "Select md, chasi From
                // dan Where y3 = '1'". Both connections run the same text.
                string aa1 = "y" + ayear_a + " = '1'";
                string aa2 = "Select md, chasi From dan Where " + aa1;


                OleDbCommand cmd_a3 = new OleDbCommand(aa2, Conn_t);

                OleDbDataReader rs_a3 = cmd_a3.ExecuteReader();
                while (rs_a3.Read())
                {
                    danchuck_nae_to += rs_a3[0].ToString() + rs_a3[1].ToString();
                }
                rs_a3.Close();

                OleDbCommand cmd_a4 = new OleDbCommand(aa2, Conn_f);

                rs_a3 = cmd_a4.ExecuteReader();
                while (rs_a3.Read())
                {
                    danchuck_nae_from += rs_a3[0].ToString() + rs_a3[1].ToString();
                }
                rs_a3.Close();

                // Each side's rows are concatenated with no separator, and a year is reported only
                // when the two strings differ.
                if (danchuck_nae_to != danchuck_nae_from)
                {
                    danchuck_arr += ayear_a + ",";
                }
            }

            return danchuck_arr;
        }

        /// <summary>
        /// Inserts one huhangsa row into Conn_t from naee. It then copies every hangsasubj row in
        /// Conn_f that belongs to that huhangsa row into Conn_t.
        /// </summary>
        private void inseart_allyear_hangsa(string[] naee, OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            OleDbCommand cmd_s1 = new OleDbCommand("insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn_t);
            // naee must hold at least 15 values, in the same order as the column list above. OleDb
            // binds '?' placeholders by position, so the "@p" names are not used for matching.
            for (int k = 0; k < 15; k++)
            {
                cmd_s1.Parameters.AddWithValue("@p" + k, naee[k]);
            }
            cmd_s1.ExecuteNonQuery();

            // The hangsasubj rows are matched using naee[2] (shmd), naee[3] (nayoung), naee[6]
            // (huchasi) and naee[7] (huyear).
            OleDbCommand cmd_s2 = new OleDbCommand("Select ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, ayoung, w_nae " +
                "From hangsasubj Where ahmd = ? and ahname = ? and huchasi = ? and huyear = ? order by ahchasi", Conn_f);
            cmd_s2.Parameters.AddWithValue("@ahmd", naee[2]);
            cmd_s2.Parameters.AddWithValue("@ahname", naee[3]);
            cmd_s2.Parameters.AddWithValue("@huchasi", naee[6]);
            cmd_s2.Parameters.AddWithValue("@huyear", naee[7]);
            OleDbDataReader rs_s2 = cmd_s2.ExecuteReader();
            while (rs_s2.Read())
            {
                string huchasip = rs_s2[11].ToString();
                string huyearp = rs_s2[12].ToString();

                OleDbCommand cmd_s3 = new OleDbCommand("insert into hangsasubj (ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, ayoung, w_nae) values " +
                    "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn_t);
                // The first 11 selected columns (ahmd through y6) are copied as strings. The
                // remaining parameters must be added in exactly the insert's column order.
                for (int k = 0; k < 11; k++)
                {
                    cmd_s3.Parameters.AddWithValue("@p" + k, rs_s2[k].ToString());
                }
                cmd_s3.Parameters.AddWithValue("@huchasi", huchasip);
                cmd_s3.Parameters.AddWithValue("@huyear", huyearp);
                // ano and mdno are passed as the raw reader values rather than strings, so they
                // keep the type the source column returns.
                cmd_s3.Parameters.AddWithValue("@ano", rs_s2["ano"]);
                cmd_s3.Parameters.AddWithValue("@mdno", rs_s2["mdno"]);
                cmd_s3.Parameters.AddWithValue("@sp_t", rs_s2["sp_t"].ToString());
                cmd_s3.Parameters.AddWithValue("@ayoung", rs_s2["ayoung"].ToString());
                cmd_s3.Parameters.AddWithValue("@w_nae", rs_s2["w_nae"].ToString());
                cmd_s3.ExecuteNonQuery();
            }
            rs_s2.Close();
        }

        /// <summary>
        /// Asks whether differing dan data should be uploaded as well. It returns 3 when no year
        /// differs or the dialog gives an unexpected result, 1 for Yes, 2 for No (after the
        /// target's dan table has been overwritten from Conn_f), and 0 for Cancel.
        /// </summary>
        private int gumsa_danchuk_diff_question(OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            string danchuck_hgrr = gumsa_danchuck_same(Conn_f, Conn_t, "1,2,3,4,5,6");
            if (danchuck_hgrr == "")
            {
                return 3;
            }


            // The message says that the shortened-class setup for the listed grades differs from
            // the data on the cloud, and asks whether to upload it too. The list keeps its
            // trailing comma, for example "2,5,".
            string msg4 = danchuck_hgrr + "학년의 단축수업 편성이 클라우드에 올려진 자료와 다릅니다.\r\n단축수업 편성 자료도 같이 올리겠습니까?";

            Form1 fc = new Form1(3, true, msg4, "예", "아니오", "학사 업로드 취소", Form1.poptext_aligion.left);
            fc.kju_margin_x = 20;
            fc.kju_image_view = true;
            fc.kju_image_size = new Size(40, 40);
            fc.kju_image = Form1.image_selection.accept;
            fc.kju_Parent_location = this.Location;
            fc.kju_Parent_size = this.Size;
            fc.kju_X_move = -10;
            fc.kju_button_width = 150;
            DialogResult dd3 = fc.ShowDialog();
            if (dd3 == DialogResult.Yes)
            {
                fc.Dispose();
                return 1;
            }
            else if (dd3 == DialogResult.No)
            {
                // On No, every dan row in Conn_t is deleted and then refilled from Conn_f in mdno
                // order, so the two dan tables end up identical.
                OleDbCommand cmd_a3 = new OleDbCommand("delete from dan", Conn_t);
                cmd_a3.ExecuteNonQuery();
                OleDbCommand cmd_a22 = new OleDbCommand("Select mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6 From dan order by mdno", Conn_f);
                OleDbDataReader rs_a22 = cmd_a22.ExecuteReader();
                while (rs_a22.Read())
                {
                    OleDbCommand cmd_a32 = new OleDbCommand("insert into dan (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn_t);
                    // mdno is passed as its raw value, and the other ten columns as strings, in
                    // the insert's positional order.
                    cmd_a32.Parameters.AddWithValue("@mdno", rs_a22[0]);
                    for (int k = 1; k < 11; k++)
                    {
                        cmd_a32.Parameters.AddWithValue("@p" + k, rs_a22[k].ToString());
                    }
                    cmd_a32.ExecuteNonQuery();
                }
                rs_a22.Close();
                fc.Dispose();
                return 2;
            }
            else if (dd3 == DialogResult.Cancel)
            {
                fc.Dispose();
                return 0;
            }

            // Any other dialog result is treated like "no difference".
            fc.Dispose();
            return 3;
        }

        /// <summary>
        /// Rebuilds the grouped huhangsa data for grades 1 through 6. The method first saves the
        /// current database to .\webdown\sm_md.mdb, then clears the working copy's huha 4/6 rows,
        /// all hangsasubj rows and all hangsasun rows. Finally it calls edit_year_hangsa_sm_md once
        /// per year with both paths.
        /// </summary>
        public void add_all_hangsa_same()
        {
            Cursor.Current = Cursors.WaitCursor;

            string[] ayear_arr = new string[] { "1", "2", "3", "4", "5", "6" };

            string dbdir = ".\\webdown\\sm_md.mdb";
            string dbname = "sm_md.mdb";
            // The copy is taken before the deletes, so the webdown file still holds the rows being
            // cleared. File.Copy throws if the webdown directory does not exist.
            System.IO.File.Copy(dbname, dbdir, true);

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbname);
            Conn.Open();

            OleDbCommand cmd_ee = new OleDbCommand("delete from huhangsa where huha in ('4', '6')", Conn);
            cmd_ee.ExecuteNonQuery();
            cmd_ee = new OleDbCommand("delete from hangsasubj", Conn);
            cmd_ee.ExecuteNonQuery();
            cmd_ee = new OleDbCommand("delete from hangsasun", Conn);
            cmd_ee.ExecuteNonQuery();

            // The connection is closed before the per-year calls, which receive file paths rather
            // than this connection.
            Conn.Close();

            // Each call gets a list with a single year, so the years are processed one at a time,
            // in order 1 to 6.
            foreach (string ayearr in ayear_arr)
            {
                List<string> ayearr_arr = new List<string>();
                ayearr_arr.Add(ayearr);

                edit_year_hangsa_sm_md(ayearr_arr, dbdir, dbname, false, false, Form_haksa.danchuck_fix_joung.nofix, false);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs add_all_hangsa_same with a wait cursor, reports completion, marks the data changed,
        /// then reloads and backs up.
        /// </summary>
        private void add_all_hangsa_same_raper()
        {
            // This sets the form's own Cursor property, while add_all_hangsa_same sets
            // Cursor.Current.
            Cursor = Cursors.WaitCursor;

            add_all_hangsa_same();

            show_popup_message("행사 묶기를 완료했습니다.", Form1.image_selection.accept);

            hangsa_changed = true;
            load_all();
            backup_db();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Collapses the huha 4/6 rows of the database at dbdir. Rows that share huno, nayoung,
        /// huha and huchasi are merged into one row that carries all their years. Every other
        /// huhangsa row is deleted and not restored.
        /// </summary>
        public void add_same_hangsa_for_print(string dbdir)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbdir);
            Conn.Open();

            List<string> huha46xx = new List<string>();

            // Takes a snapshot of the rows in huno order before the table is emptied. This order
            // decides which row is inserted first and which later rows merge into it.
            OleDbCommand cmd_b1 = new OleDbCommand("Select huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil From huhangsa " +
                "Where huha in ('4', '6') order by huno", Conn);
            OleDbDataReader rs_b1 = cmd_b1.ExecuteReader();
            while (rs_b1.Read())
            {
                string huyuil = "";
                for (int i = 0; i < 15; i++)
                {
                    // Each row is stored as its 15 columns joined with 'レ'. The split below relies
                    // on that field order: 0 huno, 3 nayoung, 4 huha, 5 husubj, 6 huchasi, 7
                    // huyear.
                    huyuil += rs_b1[i].ToString() + "レ";
                }
                huha46xx.Add(huyuil.TrimEnd('レ'));
            }
            rs_b1.Close();

            // Deletes every huhangsa row, not only huha 4 and 6. Only the snapshot is written
            // back.
            OleDbCommand cmd_b2 = new OleDbCommand("delete from huhangsa", Conn);
            cmd_b2.ExecuteNonQuery();

            foreach (string naen in huha46xx)
            {
                string[] ayuil = naen.Split('レ');
                // Looks among the rows already re-inserted in this loop for one with the same key.
                OleDbCommand cmd_b3 = new OleDbCommand("Select husubj, huyear, sno From huhangsa " +
                    "Where huno = ? and nayoung = ? and huha = ? and huchasi = ?", Conn);
                cmd_b3.Parameters.AddWithValue("@huno", ayuil[0]);
                cmd_b3.Parameters.AddWithValue("@nayoung", ayuil[3]);
                cmd_b3.Parameters.AddWithValue("@huha", ayuil[4]);
                cmd_b3.Parameters.AddWithValue("@huchasi", ayuil[6]);
                rs_b1 = cmd_b3.ExecuteReader();
                if (rs_b1.HasRows)
                {
                    rs_b1.Read();

                    string husubjn = ayuil[5];
                    // Only the last character of huyear is parsed, so "1,3" gives 3. A huyear that
                    // is empty or ends in a non-digit makes int.Parse throw.
                    int ayearr_i = int.Parse(ayuil[7][ayuil[7].Length -1].ToString());

                    string huyearx = rs_b1[1].ToString();
                    int ayearr_ix = int.Parse(huyearx[huyearx.Length - 1].ToString());
                    // The subject of whichever row has the higher last year wins. For example, if
                    // the existing row has huyear "3" and this row has "1,2", then 3 > 2, so the
                    // existing husubj is kept.
                    if (ayearr_ix > ayearr_i)
                    {
                        husubjn = rs_b1[0].ToString();
                    }
                    
                    // For ayuil[7] = "1,2" this runs "update huhangsa set husubj = ?, huyear = ?,
                    // y1 = '1', y2 = '1' where sno = ?". This adds this row's year flags to the
                    // existing row.
                    OleDbCommand cmd_c333 = new OleDbCommand("update huhangsa set husubj = ?, huyear = ?, " + get_gak_year_sql(ayuil[7]) + 
                        " where sno = ?", Conn);
                    cmd_c333.Parameters.AddWithValue("@husubj", husubjn);
                    // conv_huyearlist receives the existing huyear and this row's huyear, and its
                    // result becomes the merged row's huyear.
                    cmd_c333.Parameters.AddWithValue("@huyear", conv_huyearlist(rs_b1[1].ToString(), ayuil[7]));
                    cmd_c333.Parameters.AddWithValue("@sno", rs_b1[2]);
                    cmd_c333.ExecuteNonQuery();
                }
                else
                {
                    // When no row has the key yet, the snapshot row is re-inserted with its 15
                    // fields in their original order.
                    OleDbCommand cmd_b4 = new OleDbCommand("insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values(" +
                        "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn);
                    for (int k = 0; k < 15; k++)
                    {
                        cmd_b4.Parameters.AddWithValue("@p" + k, ayuil[k]);
                    }
                    cmd_b4.ExecuteNonQuery();
                }
            }

            Conn.Close();
        }

        /// <summary>
        /// Works like add_same_hangsa_for_print, but also keeps huha 11 rows. It merges only rows
        /// whose husubj matches as well.
        /// </summary>
        public void add_same_hangsa_for_print_hangsa(string dbdir)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbdir);
            Conn.Open();

            List<string> huha46xx = new List<string>();

            OleDbCommand cmd_b1 = new OleDbCommand("Select huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil From huhangsa " +
                "Where huha in ('4', '6', '11') order by huno", Conn);
            OleDbDataReader rs_b1 = cmd_b1.ExecuteReader();
            while (rs_b1.Read())
            {
                string huyuil = "";
                for (int i = 0; i < 15; i++)
                {
                    huyuil += rs_b1[i].ToString() + "レ";
                }
                huha46xx.Add(huyuil.TrimEnd('レ'));
            }
            rs_b1.Close();

            OleDbCommand cmd_b2 = new OleDbCommand("delete from huhangsa", Conn);
            cmd_b2.ExecuteNonQuery();

            foreach (string naen in huha46xx)
            {
                string[] ayuil = naen.Split('レ');
                // Because husubj is part of the key, the husubj written back matches the lookup
                // value.
                OleDbCommand cmd_b3 = new OleDbCommand("Select husubj, huyear, sno From huhangsa " +
                        "Where huno = ? and nayoung = ? and huha = ? and huchasi = ? and husubj = ?", Conn);
                cmd_b3.Parameters.AddWithValue("@huno", ayuil[0]);
                cmd_b3.Parameters.AddWithValue("@nayoung", ayuil[3]);
                cmd_b3.Parameters.AddWithValue("@huha", ayuil[4]);
                cmd_b3.Parameters.AddWithValue("@huchasi", ayuil[6]);
                cmd_b3.Parameters.AddWithValue("@husubj", ayuil[5]);
                rs_b1 = cmd_b3.ExecuteReader();
                if (rs_b1.HasRows)
                {
                    rs_b1.Read();

                        string husubjn = ayuil[5];
                    int ayearr_i = int.Parse(ayuil[7][ayuil[7].Length -1].ToString());

                    string huyearx = rs_b1[1].ToString();
                    int ayearr_ix = int.Parse(huyearx[huyearx.Length - 1].ToString());
                    if (ayearr_ix > ayearr_i)
                    {
                        husubjn = rs_b1[0].ToString();
                    }
                    
                    OleDbCommand cmd_c333 = new OleDbCommand("update huhangsa set husubj = ?, huyear = ?, " + get_gak_year_sql(ayuil[7]) + 
                        " where sno = ?", Conn);
                    cmd_c333.Parameters.AddWithValue("@husubj", husubjn);
                    cmd_c333.Parameters.AddWithValue("@huyear", conv_huyearlist(rs_b1[1].ToString(), ayuil[7]));
                    cmd_c333.Parameters.AddWithValue("@sno", rs_b1[2]);
                    cmd_c333.ExecuteNonQuery();
                }
                else
                {
                    OleDbCommand cmd_b4 = new OleDbCommand("insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values(" +
                        "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn);
                    for (int k = 0; k < 15; k++)
                    {
                        cmd_b4.Parameters.AddWithValue("@p" + k, ayuil[k]);
                    }
                    cmd_b4.ExecuteNonQuery();
                }
            }

            Conn.Close();
        }

        /// <summary>
        /// Builds a SET fragment that flags each numeric year in a comma-separated list. For
        /// example, "1,3," gives "y1 = '1', y3 = '1'". Empty or non-digit tokens are skipped, and
        /// the result is "" when none remain.
        /// </summary>
        private string get_gak_year_sql(string ayear_arr)
        {
            string huyear_s1 = "";
            string[] ayearr = ayear_arr.Split(',');
            foreach (string ayear_a in ayearr)
            {
                // Empty tokens, such as the one after a trailing comma, start as non-numeric. Any
                // character outside ASCII '0' to '9' also rejects the token.
                bool isnum = ayear_a.Length > 0;
                foreach (char ch in ayear_a)
                {
                    if (ch < '0' || ch > '9')
                    {
                        isnum = false;
                    }
                }
                if (!isnum)
                {
                    continue;
                }
                huyear_s1 += "y" + ayear_a + " = '1', ";
            }

            // The trailing ", " left by the loop is removed.
            huyear_s1 = huyear_s1.TrimEnd().TrimEnd(',');
            return huyear_s1;
        }


        /// <summary>
        /// Imports entries the user picks from last year's huhangsa data into the working database.
        /// The method downloads the file, shows a picker, and orders the picks so ceremony entries
        /// come first. It then loads them through load_lastyear_hangsa and refreshes the form.
        /// </summary>
        private void load_lastyear_hangsa_list()
        {
            if (!download_lastyear_db2(ayear, "1"))
            {
                return;
            }


            string dbdir = ".\\lastyear\\sm_md.mdb";
            string dbname = "sm_md.mdb";

            // The download can report success without this file being present, so its existence is
            // checked separately.
            if (!File.Exists(dbdir))
            {
                show_popup_message("작년도 행사파일을 가져오는 데 실패했습니다.", Form1.image_selection.warning);
                return;
            }

            List<int> checked_list = new List<int>();
            List<string> year_hangsa_list = new List<string>();
            List<string> selected_hangsa = new List<string>();
            List<string> now_hangsa = new List<string>();

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbdir);
            Conn.Open();

            OleDbConnection Conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbname);
            Conn2.Open();

            // An ayear of "0" takes every huha 4/6 row; any other value keeps only the rows whose
            // y<ayear> column is '1'.
            string from_huhangsa = "Select huno, shmd, nayoung, huchasi, huyear, huha From huhangsa Where huha in ('4', '6') order by huno";
            if (ayear != "0")
            {
                from_huhangsa = "Select huno, shmd, nayoung, huchasi, huyear, huha From huhangsa Where huha in ('4', '6') and y" + ayear + " = '1' order by huno";
            }
            OleDbCommand cmd1 = new OleDbCommand(from_huhangsa, Conn);
            OleDbDataReader rs = cmd1.ExecuteReader();
            while (rs.Read())
            {
                // Each entry is six 'レ'-joined fields: 0 huno, 1 shmd, 2 nayoung, 3 huchasi, 4
                // huyear, 5 huha. Later code indexes these positions.
                year_hangsa_list.Add(rs[0].ToString() + "レ" + rs[1].ToString() + "レ" + rs[2].ToString() + "レ" + rs[3].ToString() + "レ" + rs[4].ToString() + "レ" + rs[5].ToString());
            }
            rs.Close();

            // The nayoung values already present in the working database are passed to the picker
            // as now_hangsa.
            OleDbCommand cmd2 = new OleDbCommand("Select nayoung From huhangsa Where huha in ('4', '6')", Conn2);
            OleDbDataReader rs1 = cmd2.ExecuteReader();
            while (rs1.Read())
            {
                now_hangsa.Add(rs1[0].ToString());
            }
            rs1.Close();
            
            Conn.Close();
            Conn2.Close();

            Form_load_lastyearhangsa flh = new Form_load_lastyearhangsa();
            flh.Year_hangsa = year_hangsa_list;
            flh.Now_hangsa = now_hangsa;
            if (flh.ShowDialog() == DialogResult.OK)
            {
                // Checked_hangsa holds indexes into year_hangsa_list, so both lists must stay in
                // the same order.
                checked_list = flh.Checked_hangsa;

                for (int i = 0; i < checked_list.Count; i++)
                {
                    selected_hangsa.Add(year_hangsa_list[checked_list[i]]);
                }
            }
            else
            {
                return;
            }

            // Each pass moves entries whose nayoung matches the name to the front of the list.
            // Because the passes run in array order, the final list starts with the last name's
            // entries, then the third's, second's and first's, followed by the remaining entries
            // in their original order.
            string[] ader_arr = { "종업식", "졸업식", "입학식", "시업식" };
            for (int i = 0; i < ader_arr.Length; i++)
            {
                for (int j = 0; j < selected_hangsa.Count; j++)
                {
                    string hangsax = selected_hangsa[j];
                    if (hangsax.Split('レ')[2] == ader_arr[i])
                    {
                        selected_hangsa.RemoveAt(j);
                        selected_hangsa.Insert(0, hangsax);
                    }
                }
            }


            try
            {
                // The entries are loaded from the default .\lastyear file into sm_md.mdb. No
                // duplicate list is built, and failures are reported to the user.
                load_lastyear_hangsa(selected_hangsa, false, true);

                if (ayear != "0")
                {
                    List<string> shmd_list = new List<string>();
                    List<string> nayoung_list = new List<string>();
                    List<string> huchasi_list = new List<string>();

                    foreach (string hangsax in selected_hangsa)
                    {
                        string[] hangsax_arr = hangsax.Split('レ');
                        // Only huha "4" entries with all six fields contribute shmd, nayoung and
                        // huchasi to the jindo_dell_wnae2 call.
                        if (hangsax_arr.Length >= 6)
                        {
                            if (hangsax_arr[5] == "4")
                            {
                                shmd_list.Add(hangsax_arr[1]);
                                nayoung_list.Add(hangsax_arr[2]);
                                huchasi_list.Add(hangsax_arr[3]);
                            }
                        }
                    }

                    if (shmd_list.Count > 0)
                    {
                        jindo_dell_wnae2(shmd_list, nayoung_list, huchasi_list);
                    }
                }


                show_popup_message("작년행사 가져오기를 완료했습니다.", Form1.image_selection.accept);
                hangsa_changed = true;
                delete_otherYear_hangsa(ayear, false);
                load_all();
                backup_db();
            }
            catch
            {
                show_popup_message("작년행사를 가져오는 데 실패했습니다.", Form1.image_selection.warning);
            }
            finally
            {
                // load_lastyear_hangsa shows the progress controls and leaves them visible, so
                // they are hidden here whether loading succeeded or failed.
                label_progressbar.Visible = false;
                panel_progress.Visible = false;
            }
        }

        /// <summary>
        /// Downloads last year's file into .\lastyear and returns false on any failure, after
        /// showing a message wherever one exists. g_server and ayear are filled from the ini files
        /// when they are empty.
        /// </summary>
        private bool download_lastyear_hangsa()
        {
            if (g_server == "")
            {
                g_server = dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            }

            if (ayear == "")
            {
                ayear = dravalio.schoolmaster.inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }


            if (!Directory.Exists("lastyear"))
            {
                Directory.CreateDirectory("lastyear");
            }

            dravalio.schoolmaster.smhamsu.Class1 cl_s1 = new dravalio.schoolmaster.smhamsu.Class1();
            // When the login check fails, the method returns before the wait cursor is set, so
            // there is no cursor to restore.
            if (!cl_s1.loginuserok())
            {
                return false;
            }

            Cursor = Cursors.WaitCursor;
            
            dravalio.schoolmaster.web_hamsu_as.Form1 cls_web_as = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
            // For a non-"0" ayear the year is appended to upfilename. If that file is missing on
            // the server, the plain upfilename is tried next.
            string server_file = upfilename;
            if (ayear != "0")
            {
                server_file = upfilename + ayear;
            }

            if (!cls_web_as.file_exist_lastyear(g_server + server_file))
            {
                if (ayear == "0")
                {
                    show_popup_message("작년에 클라우드에 올린 행사파일이 존재하지 않습니다.", Form1.image_selection.warning);
                    Cursor = Cursors.Default;
                    return false;
                }
                else
                {
                    server_file = upfilename;
                    if (!cls_web_as.file_exist_lastyear(g_server + server_file))
                    {
                        show_popup_message("작년에 클라우드에 올린 행사파일이 존재하지 않습니다.", Form1.image_selection.warning);
                        Cursor = Cursors.Default;
                        return false;
                    }
                }
            }

            // The file is saved under .\lastyear\ as db_name, with "0" as the last argument.
            if (!cls_web_as.down_one_file_fromweb_lastyear(g_server, ".\\lastyear\\", server_file, db_name, true, "0"))
            {
                show_popup_message("작년 행사파일을 다운받는데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", Form1.image_selection.warning);
                Cursor = Cursors.Default;
                return false;
            }

            Cursor = Cursors.Default;

            return true;
        }



        /// <summary>
        /// Lets the user pick one of last year's uploaded databases and downloads it into
        /// .\lastyear. The method returns true only when the download succeeds. jj is handed to the
        /// picker when there is more than one candidate.
        /// </summary>
        public bool download_lastyear_db2(string syear, string jj)
        {
            if (!Directory.Exists("lastyear"))
            {
                Directory.CreateDirectory("lastyear");
            }

            if (g_server == "")
            {
                g_server = dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            }

            dravalio.schoolmaster.smhamsu.Class1 cl_s1 = new dravalio.schoolmaster.smhamsu.Class1();
            if (!cl_s1.loginuserok())
            {
                return false;
            }

            dravalio.schoolmaster.smhamsu.Form_smhamsu fh = new dravalio.schoolmaster.smhamsu.Form_smhamsu(1);
            // Each candidate is a 'レ'-separated string; field 1 is used as the source server and
            // field 2 as the file name.
            List<string> ee = fh.lastyear_bandb_gongdb(syear, 1);
            fh.Dispose();

            if (ee.Count == 0)
            {
                show_popup_message2("작년 행사 내용이 클라우드에 존재하지 않습니다.", Form1.image_selection.blue_inform);
                return false;
            }

            string gongname = "";
            string server_file = "";
            string ejj = "0";


            // With a single candidate nothing is shown. If that candidate has fewer than three
            // fields, gongname stays "" and the method returns false further down.
            if (ee.Count == 1)
            {
                string[] ff = ee[0].Split('レ');
                if (ff.Length >= 3)
                {
                    gongname = ff[1];
                    server_file = ff[2];
                    ejj = "0";
                }
            }
            else
            {
                pop_selectdownjjForm1 ps1 = new pop_selectdownjjForm1();
                ps1.Ee_nae = ee;
                ps1.Ee_jj = jj;

                if (ps1.ShowDialog() == DialogResult.OK)
                {
                    int selected_chasi = ps1.Ee_chasi;
                    // An Ee_chasi of -1 means nothing was chosen. If the dialog is closed without
                    // OK, gongname stays "" and the check below returns false.
                    if (selected_chasi == -1) { return false; }

                    string[] ff = ee[selected_chasi].Split('レ');
                    gongname = ff[1];
                    server_file = ff[2];
                }
            }


            // The last download argument is "0" when the candidate comes from g_server, and a
            // different fixed value otherwise.
            if (gongname != g_server)
            {
                ejj = "YOUR_LASTYEAR_FILE_PASSWORD";
            }

            if (gongname == "")
            {
                return false;
            }

            Cursor = Cursors.WaitCursor;
            dravalio.schoolmaster.web_hamsu_as.Form1 cls_web_as = new dravalio.schoolmaster.web_hamsu_as.Form1(1);
            if (!cls_web_as.down_one_file_fromweb_lastyear(gongname, ".\\lastyear\\", server_file, db_name, true, ejj))
            {
                show_popup_message("작년 자료를 다운받는데 실패했습니다. 인터넷 연결을 확인하시고 다시 시도해 보세요.", Form1.image_selection.warning);
                Cursor = Cursors.Default;
                return false;
            }


            Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// Converts and inserts each old entry using connections that are already open, and returns
        /// the texts of the entries that could not be stored. The recalculation by
        /// set_all_ilsu_nae_sm_md runs after the failure message.
        /// </summary>
        public List<string> load_lastyear_hangsa(List<string> naee_old, OleDbConnection Conn_f, OleDbConnection Conn_t, bool del_jungbok, bool noinputmessage)
        {
            List<string> checked_list = new List<string>();
            List<string> jungbok_list = new List<string>();
            List<string> load_fail_list = new List<string>();


            // When del_jungbok is set, the nayoung values of the target's huha 4/6 rows are
            // collected and passed to the conversion for each entry.
            if (del_jungbok)
            {
                OleDbCommand cmd_a11 = new OleDbCommand("Select nayoung From huhangsa Where huha in ('4', '6')", Conn_t);
                OleDbDataReader rs_a11 = cmd_a11.ExecuteReader();
                while (rs_a11.Read())
                {
                    jungbok_list.Add(rs_a11[0].ToString());
                }
                rs_a11.Close();
            }

            // ilsu takes the value from the last row of the source database's basesmmd rows with
            // abase '4', or stays 0 when there are none. GetInt32 requires that column to be an
            // integer type.
            int ilsu = 0;
            OleDbCommand cmd_a12 = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", Conn_f);
            OleDbDataReader rs_a12 = cmd_a12.ExecuteReader();
            while (rs_a12.Read())
            {
                ilsu = rs_a12.GetInt32(0);
            }
            rs_a12.Close();

            // checked_list and jungbok_list are shared across all entries, so one entry's
            // conversion can see what earlier entries added to them.
            foreach (string naee_old_h in naee_old)
            {
                string naee_new = get_convmmdd_lastyear_hangsa(naee_old_h, ilsu, jungbok_list, checked_list, Conn_f, Conn_t);
                // A result containing 'レ' is a converted record and gets inserted. Any other
                // result is kept as the text to list in the failure message.
                if (naee_new.Contains("レ"))
                {
                    input_oldhangsa_to_newyear(naee_new, naee_old_h, Conn_f, Conn_t);
                }
                else
                {
                    load_fail_list.Add(naee_new);
                }
            }

            // The flag must be true for the message to appear. The message says the listed entries
            // were not saved because their dates overlap or duplicate existing entries.
            if (load_fail_list.Count > 0 & noinputmessage)
            {
                string fail_msg = "다음 행사는 일정이 겹치거나 기존 행사와 중복되어 저장을 못했습니다.\r\n";
                foreach (string naen in load_fail_list)
                {
                    fail_msg += "▶ " + naen + "\r\n";
                }
                show_popup_message2(fail_msg, Form1.image_selection.blue_inform);
            }


            set_all_ilsu_nae_sm_md(Conn_t);

            return load_fail_list;
        }

        /// <summary>
        /// Uses the default paths: last year's downloaded .\lastyear\sm_md.mdb as the source and
        /// the working sm_md.mdb as the target.
        /// </summary>
        public List<string> load_lastyear_hangsa(List<string> naee_old, bool del_jungbok, bool noinputmessage)
        {
            string year_db = ".\\lastyear\\sm_md.mdb";
            string now_db = "sm_md.mdb";

            return load_lastyear_hangsa(naee_old, del_jungbok, noinputmessage, year_db, now_db);
        }

        /// <summary>
        /// Does the same work as the connection overload but opens the databases itself, and
        /// updates the progress bar and label once per entry. The progress controls are left
        /// visible when the method returns.
        /// </summary>
        public List<string> load_lastyear_hangsa(List<string> naee_old, bool del_jungbok, bool noinputmessage, string fromdb, string todb)
        {
            panel_progress.Visible = true;
            label_progressbar.Visible = true;
            label_progressbar.Text = "작년 행사를 가져오고 있습니다.";
            // The bar's maximum equals the entry count, so the one increment per entry ends
            // exactly at the maximum. An empty list leaves both at 0.
            progressBar1.Maximum = naee_old.Count;
            progressBar1.Value = 0;

            string conn1path = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb;

            OleDbConnection Conn_f = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb);
            Conn_f.Open();
            OleDbConnection Conn_t = new OleDbConnection(conn1path);
            Conn_t.Open();

            List<string> checked_list = new List<string>();
            List<string> jungbok_list = new List<string>();
            List<string> load_fail_list = new List<string>();


            if (del_jungbok)
            {
                OleDbCommand cmd_a11 = new OleDbCommand("Select nayoung From huhangsa Where huha in ('4', '6')", Conn_t);
                OleDbDataReader rs_a11 = cmd_a11.ExecuteReader();
                while (rs_a11.Read())
                {
                    jungbok_list.Add(rs_a11[0].ToString());
                }
                rs_a11.Close();
            }

            int ilsu = 0;
            OleDbCommand cmd_a12 = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", Conn_f);
            OleDbDataReader rs_a12 = cmd_a12.ExecuteReader();
            while (rs_a12.Read())
            {
                ilsu = rs_a12.GetInt32(0);
            }
            rs_a12.Close();

            // Both connections are closed after the setup reads, then reopened and closed around
            // each entry.
            Conn_t.Close();
            Conn_f.Close();

            foreach (string naee_old_h in naee_old)
            {
                Conn_f.Open();
                Conn_t.Open();

                string naee_new = get_convmmdd_lastyear_hangsa(naee_old_h, ilsu, jungbok_list, checked_list, Conn_f, Conn_t);
                if (naee_new.Contains("レ"))
                {
                    input_oldhangsa_to_newyear(naee_new, naee_old_h, Conn_f, Conn_t);
                }
                else
                {
                    load_fail_list.Add(naee_new);
                }

                Conn_f.Close();
                Conn_t.Close();

                // The progress step runs after both connections are closed for this entry, whether
                // the entry succeeded or failed. A dot is appended to the label each time.
                progressBar1.Value++;
                label_progressbar.Text += ".";
            }

            // The recalculation by set_all_ilsu_nae_sm_md runs once after all entries, and before
            // the failure message, which is the reverse of the connection overload's order.
            Conn_t.Open();
            set_all_ilsu_nae_sm_md(Conn_t);
            Conn_t.Close();

            if (load_fail_list.Count > 0 & noinputmessage)
            {
                string fail_msg = "다음 행사는 일정이 겹치거나 기존 행사와 중복되어 저장을 못했습니다.\r\n";
                foreach (string naen in load_fail_list)
                {
                    fail_msg += "▶ " + naen + "\r\n";
                }
                show_popup_message2(fail_msg, Form1.image_selection.blue_inform);
            }

            return load_fail_list;
        }

        /// <summary>
        /// Forwards to the five-argument overload with the same default paths as the three-argument
        /// version.
        /// </summary>
        public List<string> load_lastyear_hangsa_new(List<string> naee_old, bool del_jungbok, bool noinputmessage, danchuck_fix_joung danjj)
        {
            string year_db = ".\\lastyear\\sm_md.mdb";
            string now_db = "sm_md.mdb";

            return load_lastyear_hangsa(naee_old, del_jungbok, noinputmessage, year_db, now_db);
        }


    }
}
