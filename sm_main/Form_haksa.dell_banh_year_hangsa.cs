/*
 * Edits and removes per-year event rows in Jet databases through OleDb, mostly in sm_md.mdb in the
 * working directory. Rows in banh are found by ayear, mmdd, chasi and hname. edit_banh_predell and
 * edit_banh_mmdd move the found row to a new date, rebuild its '^'-joined ban string through
 * get_banmmdd and fix_banh_time_same, and copy mdno and ay for the new date from sm_md.
 * delete_otherYear_hangsa keeps one year value in huhangsa, hangsasubj, dan and banh,
 * dell_myyear_hangsa removes one, and dell_allyear_hangsa clears them. The fields ayear and
 * userban are shared state read from usd.ini when empty, and userban decides which ban entries get
 * rewritten.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO.Compression;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Moves the banh row of each year in yeararr from the old key (hname, mmdd, chasi) to the
        /// new key (hname2, mmdd2, chasi2). It then deletes rows under the old key for years that
        /// are in preyearr but not in yeararr. Returns how many years had a row to update.
        /// </summary>
        public int edit_banh_predell(OleDbConnection Conn_t, string hname, string mmdd, string chasi, string hname2, string mmdd2, string chasi2, string yeararr, string preyearr)
        {
            // Fills the shared ayear and userban fields from usd.ini only when they are empty, so
            // a value set earlier is kept; get_banmmdd reads userban.
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (userban == "")
            {
                userban = IniControl.getIni(".\\usd.ini", "login", "aban");
            }
            int res = 0;
            // Both chasi values go through conv_chasi_toall before get_banmmdd compares them,
            // while the SQL below still matches and writes the unconverted chasi and chasi2.
            string prechasi = conv_chasi_toall(chasi);
            string tochasi = conv_chasi_toall(chasi2);
            // Looked up once for the target date and reused for every year; element 0 is mdno and
            // element 1 is ay from sm_md.
            string[] osmmd = get_mdno_yuil_from_mmdd(mmdd2, Conn_t);
            // Kept as a list so the delete loop below can test membership; years are compared as
            // exact strings after splitting on ',', so "1,2" gives "1" and "2".
            List<string> lssa = new List<string>(yeararr.Split(','));
            foreach (string y in lssa)
            {
                string lastbanstr = "";
                string tono = "";
                // Matches the row still stored under the old key for year y.
                OleDbCommand odc_dan = new OleDbCommand("Select sno, ban From banh Where ayear = ? and mmdd = ? and chasi = ? and hname = ?", Conn_t);
                odc_dan.Parameters.AddWithValue("?", y);
                odc_dan.Parameters.AddWithValue("?", mmdd ?? "");
                odc_dan.Parameters.AddWithValue("?", chasi ?? "");
                odc_dan.Parameters.AddWithValue("?", hname ?? "");
                OleDbDataReader odr_dan = odc_dan.ExecuteReader();
                // When several rows match, each read overwrites tono and lastbanstr, so only the
                // last row's sno and ban are used and only that row is updated.
                while (odr_dan.Read())
                {
                    tono = odr_dan[0].ToString();
                    lastbanstr = get_banmmdd(odr_dan[1].ToString(), mmdd, mmdd2, prechasi, tochasi);
                }
                odr_dan.Close();
                // An empty tono means no row under the old key for this year, so nothing is
                // written and res is not incremented.
                if (tono != "")
                {
                    // The new ban string, date, hname, chasi and ay are passed as parameters,
                    // while mdno and sno are joined into the SQL text as they are; the parameter
                    // order must follow the order of the ? marks.
                    OleDbCommand odc_up = new OleDbCommand("update banh set ban = ?, mmdd = ?, hname = ?, chasi = ?, mdno = " + osmmd[0] + ", yuil = ? Where sno = " + tono, Conn_t);
                    odc_up.Parameters.AddWithValue("?", lastbanstr);
                    odc_up.Parameters.AddWithValue("?", mmdd2 ?? "");
                    odc_up.Parameters.AddWithValue("?", hname2);
                    odc_up.Parameters.AddWithValue("?", chasi2 ?? "");
                    odc_up.Parameters.AddWithValue("?", osmmd[1]);
                    odc_up.ExecuteNonQuery();
                    // res counts updated rows, one at most per year; for yeararr "1,2" with a row
                    // only for "2", the result is 1.
                    res += 1;
                }
            }
            // Runs after the updates, so rows already moved to the new key are not matched by this
            // delete, which uses the old key.
            foreach (string y in preyearr.Split(','))
            {
                // A year in both lists was handled by the update above; only years dropped from
                // the list are deleted, e.g. preyearr "1,2,3" and yeararr "1,3" delete only year
                // "2".
                if (!lssa.Contains(y))
                {
                    OleDbCommand odc_del = new OleDbCommand("delete from banh Where ayear = ? and mmdd = ? and chasi = ? and hname = ?", Conn_t);
                    odc_del.Parameters.AddWithValue("?", y);
                    odc_del.Parameters.AddWithValue("?", mmdd ?? "");
                    odc_del.Parameters.AddWithValue("?", chasi ?? "");
                    odc_del.Parameters.AddWithValue("?", hname ?? "");
                    odc_del.ExecuteNonQuery();
                }
            }
            return res;
        }

        /// <summary>
        /// Opens sm_md.mdb, relative to the working directory, for one call and closes it
        /// afterwards.
        /// </summary>
        public int edit_banh_mmdd(string hname, string mmdd, string chasi, string mmdd2, string yeararr)
        {
            OleDbConnection Conn_t = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_t.Open();
            int res = edit_banh_mmdd(Conn_t, hname, mmdd, chasi, mmdd2, yeararr);
            Conn_t.Close();
            return res;
        }

        /// <summary>
        /// Same as the overload above but opens the database file named by todb.
        /// </summary>
        public int edit_banh_mmdd(string todb, string hname, string mmdd, string chasi, string mmdd2, string yeararr)
        {
            OleDbConnection Conn_t = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
            Conn_t.Open();
            int res = edit_banh_mmdd(Conn_t, hname, mmdd, chasi, mmdd2, yeararr);
            Conn_t.Close();
            return res;
        }

        /// <summary>
        /// Passes an empty chasi2, which the next overload replaces with chasi, so the row's chasi
        /// stays the same and only the date changes.
        /// </summary>
        public int edit_banh_mmdd(OleDbConnection Conn_t, string hname, string mmdd, string chasi, string mmdd2, string yeararr)
        {
            return edit_banh_mmdd(Conn_t, hname, mmdd, chasi, mmdd2, yeararr, "");
        }
        /// <summary>
        /// Moves the banh row of each year in yeararr from mmdd to mmdd2, keeping hname, and
        /// optionally changing chasi to chasi2. Returns how many years had a row to update.
        /// </summary>
        public int edit_banh_mmdd(OleDbConnection Conn_t, string hname, string mmdd, string chasi, string mmdd2, string yeararr, string chasi2)
        {
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            if (userban == "")
            {
                userban = IniControl.getIni(".\\usd.ini", "login", "aban");
            }
            // With chasi2 equal to chasi, get_banmmdd sees equal period counts and skips
            // fix_banh_time_same.
            if (chasi2 == "")
            {
                chasi2 = chasi;
            }
            int res = 0;
            // Fetched once for mmdd2; if sm_md has no row for that date both elements are empty
            // strings.
            string[] osmmd = get_mdno_yuil_from_mmdd(mmdd2, Conn_t);
            // Unlike edit_banh_predell, no rows are deleted here; years without a matching row are
            // skipped.
            foreach (string y in yeararr.Split(','))
            {
                string lastbanstr = "";
                string tono = "";
                OleDbCommand odc_dan = new OleDbCommand("Select sno, ban From banh Where ayear = ? and mmdd = ? and chasi = ? and hname = ?", Conn_t);
                odc_dan.Parameters.AddWithValue("?", y);
                odc_dan.Parameters.AddWithValue("?", mmdd ?? "");
                odc_dan.Parameters.AddWithValue("?", chasi ?? "");
                odc_dan.Parameters.AddWithValue("?", hname ?? "");
                OleDbDataReader odr_dan = odc_dan.ExecuteReader();
                // As in edit_banh_predell, only the last matching row's sno and ban survive the
                // loop.
                while (odr_dan.Read())
                {
                    tono = odr_dan[0].ToString();
                    // The raw chasi and chasi2 are passed here, without conv_chasi_toall.
                    lastbanstr = get_banmmdd(odr_dan[1].ToString(), mmdd, mmdd2, chasi, chasi2);
                }
                odr_dan.Close();
                if (tono != "")
                {
                    // Parameters are bound by position: ban, mmdd, yuil, then chasi, in the order
                    // of the ? marks; mdno and sno are joined into the SQL text.
                    OleDbCommand odc_up = new OleDbCommand("update banh set ban = ?, mmdd = ?, mdno = " + osmmd[0] + ", yuil = ?, chasi = ? Where sno = " + tono, Conn_t);
                    odc_up.Parameters.AddWithValue("?", lastbanstr);
                    odc_up.Parameters.AddWithValue("?", mmdd2 ?? "");
                    odc_up.Parameters.AddWithValue("?", osmmd[1]);
                    odc_up.Parameters.AddWithValue("?", chasi2 ?? "");
                    odc_up.ExecuteNonQuery();
                    res += 1;
                }
            }
            return res;
        }
        /// <summary>
        /// Deletes banh rows for the given key in each year of yeararr, using sm_md.mdb in the
        /// working directory.
        /// </summary>
        public int dell_banh(string hname, string mmdd, string chasi, string yeararr)
        {
            OleDbConnection Conn_t = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_t.Open();
            int res = dell_banh(Conn_t, hname, mmdd, chasi, yeararr);
            Conn_t.Close();
            return res;
        }
        /// <summary>
        /// Same as the overload above but on the database file named by todb.
        /// </summary>
        public int dell_banh(string todb, string hname, string mmdd, string chasi, string yeararr)
        {
            OleDbConnection Conn_t = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
            Conn_t.Open();
            int res = dell_banh(Conn_t, hname, mmdd, chasi, yeararr);
            Conn_t.Close();
            return res;
        }
        /// <summary>
        /// Removes rows matching ayear, mmdd, chasi and hname for each listed year on a connection
        /// the caller opened.
        /// </summary>
        public int dell_banh(OleDbConnection Conn_t, string hname, string mmdd, string chasi, string yeararr)
        {
            int res = 0;
            foreach (string y in yeararr.Split(','))
            {
                OleDbCommand odc_del = new OleDbCommand("delete from banh Where ayear = ? and mmdd = ? and chasi = ? and hname = ?", Conn_t);
                odc_del.Parameters.AddWithValue("?", y);
                odc_del.Parameters.AddWithValue("?", mmdd ?? "");
                odc_del.Parameters.AddWithValue("?", chasi ?? "");
                odc_del.Parameters.AddWithValue("?", hname ?? "");
                odc_del.ExecuteNonQuery();
                // Counts years processed, not rows deleted: yeararr "1,2,3" returns 3 even when no
                // row matched.
                res += 1;
            }
            return res;
        }

        /// <summary>
        /// Rebuilds a ban string of '^'-separated entries, each holding '_'-separated parts: a
        /// first part, a date, and an optional chasi list. Entries dated premmdd, or whose first
        /// part equals userban, move to tommdd; the others are copied unchanged. Each entry needs
        /// at least two parts, since bb[1] is read for every one.
        /// </summary>
        private string get_banmmdd(string a1, string premmdd, string tommdd, string prechasi, string newchasi)
        {
            string res = "";
            foreach (string b in new List<string>(a1.Split('^')))
            {
                string[] bb = b.Split('_');
                // An entry is moved when its date matches or its first part is the current
                // userban, even if its date differs.
                if (bb[1] == premmdd || bb[0] == userban)
                {
                    // A three-part entry keeps its own chasi unless it equals prechasi, in which
                    // case it takes newchasi.
                    if (bb.Length == 3)
                    {
                        string usechasi = bb[2];
                        if (bb[2] == prechasi)
                        {
                            usechasi = newchasi;
                        }
                        // Example: "3_0305_1,2" with premmdd "0305", tommdd "0310", prechasi "1,2"
                        // and newchasi "3,4" becomes "3_0310_3,4".
                        res = res + bb[0] + "_" + tommdd + "_" + usechasi + "^";
                    }
                    else
                    {
                        // A two-part entry has no chasi of its own, so it always gets newchasi.
                        res = res + bb[0] + "_" + tommdd + "_" + newchasi + "^";
                    }
                }
                else
                {
                    // The entry goes back unchanged; e.g. "4_0306_5,6" stays as it is when neither
                    // its date nor its first part matches.
                    res = res + b + "^";
                }
            }
            // Each entry was added with a trailing '^'; trimming removes only the last one, giving
            // "3_0310_3,4^4_0306_5,6".
            res = res.TrimEnd('^');
            // Counts periods as comma-separated parts: "1,2" counts 2 and "3" counts 1.
            int tocha = newchasi.Split(',').Length;
            // When the period count changes, every entry is run through fix_banh_time_same so all
            // of them match the new count, including entries left unchanged above.
            if (prechasi.Split(',').Length != tocha)
            {
                res = fix_banh_time_same(res, newchasi);
            }
            return res;
        }
        /// <summary>
        /// Makes every entry in nn carry a chasi with as many comma-separated parts as newchasi.
        /// Two-part entries get newchasi appended, and entries with a different count are given
        /// newchasi.
        /// </summary>
        private string fix_banh_time_same(string nn, string newchasi)
        {
            int tt = newchasi.Split(',').Length;
            string result = "";
            foreach (string b in nn.Split('^'))
            {
                string inn = b;
                // Example with newchasi "3": "5_0310" becomes "5_0310_3", so unn[2] exists for the
                // check below.
                if (inn.Split('_').Length == 2)
                {
                    inn = inn + "_" + newchasi;
                }
                string[] unn = inn.Split('_');
                // This compares the number of comma-separated periods in the chasi with the period
                // count of newchasi, so an entry with the same count keeps its own periods.
                if (unn[2].Split(',').Length != tt)
                {
                    // Example with newchasi "3": "4_0306_5,6" has 2 periods against 1, so it
                    // becomes "4_0306_3"; "3_0310_7" has 1 and is kept.
                    inn = unn[0] + "_" + unn[1] + "_" + newchasi;
                }
                result = result + inn + "^";
            }
            return result.TrimEnd('^');
        }
        /// <summary>
        /// Returns a two-element array: mdno and ay from the sm_md row whose amd equals mmdd. Both
        /// are empty when no row matches, and the last row wins when several do.
        /// </summary>
        private string[] get_mdno_yuil_from_mmdd(string mmdd, OleDbConnection Conn_t)
        {
            string mdno = "";
            string yil = "";
            OleDbCommand odc_dan = new OleDbCommand("Select mdno, ay From sm_md Where amd = ?", Conn_t);
            odc_dan.Parameters.AddWithValue("?", mmdd ?? "");
            OleDbDataReader odr_dan = odc_dan.ExecuteReader();
            while (odr_dan.Read())
            {
                mdno = odr_dan[0].ToString();
                yil = odr_dan[1].ToString();
            }
            odr_dan.Close();
            return new string[2] { mdno, yil };
        }

        /// <summary>
        /// Offers to upload the events for the year held in the shared ayear field.
        /// </summary>
        private void 올리기해당학년행사ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            upload_gak_year_hangsa_raper(ayear);
        }
        /// <summary>
        /// Checks the login, asks for confirmation, and on Yes calls upload_year_hangsa for upyear.
        /// </summary>
        public void upload_gak_year_hangsa_raper(string upyear)
        {
            // A new Class1 is created only to ask loginuserok; when it returns false nothing is
            // shown.
            if (!new Class1().loginuserok())
            {
                return;
            }
            string tstr = upyear.ToString() + "학년 행사를 클라우드에 올리겠습니까?";
            // The dialog is positioned from this form's Location and Size.
            Form1 frc = new Form1(2, true, tstr, "예", "아니오", "취소", Form1.poptext_aligion.main_center)
            {
                quavavex_margin_x = 20,
                quavavex_image_view = true,
                quavavex_image_size = new Size(40, 40),
                quavavex_image = Form1.image_selection.notice,
                quavavex_Parent_location = Location,
                quavavex_Parent_size = Size,
                quavavex_X_move = -10
            };
            DialogResult dr = frc.ShowDialog();
            // Yes and No both hide contextMenuStrip7 when setsize is false; only Yes uploads. Any
            // other result changes nothing.
            if (dr == DialogResult.Yes)
            {
                if (!setsize)
                {
                    contextMenuStrip7.Visible = false;
                }
                upload_year_hangsa(upyear);
            }
            else if (dr == DialogResult.No)
            {
                if (!setsize)
                {
                    contextMenuStrip7.Visible = false;
                }

            }
            // Disposed on every path, since the method does not return early after ShowDialog.
            frc.Dispose();

        }
        /// <summary>
        /// Wraps the single year in a list for edit_year_hangsa_sm_md, with false and the ".\bin"
        /// path passed as fixed arguments.
        /// </summary>
        private void upload_gak_year_hangsa_raper_gaja(string upyear)
        {
            List<string> aayear = new List<string>();
            aayear.Add(upyear);
            edit_year_hangsa_sm_md(aayear, false, ".\\bin");
        }

        /// <summary>
        /// Shared handler for several menu items; the year is taken from the clicked item's text.
        /// </summary>
        private void 학년행사올리기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu1 = (ToolStripMenuItem)sender;
            // Only the first character is used, so the item text must start with a one-digit year,
            // e.g. a text starting with "3" gives "3".
            string cancelyear = menu1.Text[0].ToString();
            upload_gak_year_hangsa_raper(cancelyear);
        }
        /// <summary>
        /// Shows message aa with the given icon, choosing the popup by form state.
        /// </summary>
        private void show_popup_message2(string aa, Form1.image_selection icon)
        {
            // When setsize is true, a Form1 popup positioned from pr_point and pr_size is used
            // instead of this form's Location and Size.
            if (setsize)
            {
                Form1 frc10 = new Form1(1, true, aa, "확 인", "아니오", "취소", Form1.poptext_aligion.main_center)
                {
                    quavavex_margin_x = 20,
                    quavavex_image_view = true,
                    quavavex_image_size = new Size(40, 40),
                    quavavex_image = icon,
                    quavavex_Parent_location = pr_point,
                    quavavex_Parent_size = pr_size,
                    quavavex_X_move = -10
                };
                frc10.ShowDialog();
                frc10.Dispose();
            }
            else
            {
                // Without setsize, show_popup_message is used on the event form and a plain
                // MessageBox elsewhere.
                if (ishangsaform)
                {
                    show_popup_message(aa, icon);
                }
                else
                {
                    MessageBox.Show(aa);
                }
            }

        }

        private void button_loadlastyear_Click(object sender, EventArgs e)
        {
            load_lastyear_hangsa_list();
        }

        /// <summary>
        /// Asks for confirmation, then calls add_all_hangsa_same_raper to merge same-day per-year
        /// events.
        /// </summary>
        private void button_hap_Click(object sender, EventArgs e)
        {
            string tstr;
            DialogResult dr;

            tstr = "같은날로 편성된 학년별 행사 중에서 합칠 수 있는 것은 하나로 합치는 기능입니다. 계속할까요?";
            Form1 frc15 = new Form1(2, true, tstr, "예", "취소", "취소", Form1.poptext_aligion.main_center);
            frc15.quavavex_margin_x = 20;
            frc15.quavavex_image_view = true;
            frc15.quavavex_image_size = new Size(40, 40);
            frc15.quavavex_image = Form1.image_selection.warning;
            frc15.quavavex_Parent_location = Location;
            frc15.quavavex_Parent_size = Size;
            frc15.quavavex_X_move = -10;
            dr = frc15.ShowDialog();
            // Any answer other than Yes, including closing the window, returns before the merge.
            if (dr != DialogResult.Yes)
            {
                return;
            }
            frc15.Dispose();

            add_all_hangsa_same_raper();
        }

        /// <summary>
        /// Keeps only the events of the shared ayear field, reading it from usd.ini when empty, and
        /// reloads the form afterwards.
        /// </summary>
        private void delete_other_hangsa()
        {
            if (ayear == "")
            {
                ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            }
            delete_otherYear_hangsa(ayear, true);
        }

        /// <summary>
        /// Public entry point that does the same as delete_other_hangsa for aayear, but without the
        /// message, reload or backup.
        /// </summary>
        public void delete_otherYear_hangsa(string aayear)
        {
            delete_otherYear_hangsa(aayear, false);
        }

        /// <summary>
        /// Rewrites huhangsa rows with huha '4' or '6', and all hangsasubj and dan rows, so they
        /// hold only year aayear. It deletes rows of other years there and in banh, then adjusts
        /// huhangsa rows with huha '3' and the matching sm_md_haksa and bokgi rows. All work runs
        /// on one connection to sm_md.mdb, closed before the optional reload.
        /// </summary>
        private void delete_otherYear_hangsa(string aayear, bool reload)
        {
            // "0" and "7" leave every table as it is.
            if (aayear == "0" || aayear == "7")
            {
                return;
            }
            string ayear_targ = "";
            // ayear_targ is the SET clause that writes '1' to the y column of aayear and '3' to
            // the other five; it is joined into the update statements below.
            if (aayear == "1")
            {
                ayear_targ = "y1 = '1', y2 = '3', y3 = '3', y4 = '3', y5 = '3', y6 = '3'";
            }
            else if (aayear == "2")
            {
                ayear_targ = "y1 = '3', y2 = '1', y3 = '3', y4 = '3', y5 = '3', y6 = '3'";
            }
            else if (aayear == "3")
            {
                ayear_targ = "y1 = '3', y2 = '3', y3 = '1', y4 = '3', y5 = '3', y6 = '3'";
            }
            else if (aayear == "4")
            {
                ayear_targ = "y1 = '3', y2 = '3', y3 = '3', y4 = '1', y5 = '3', y6 = '3'";
            }
            else if (aayear == "5")
            {
                ayear_targ = "y1 = '3', y2 = '3', y3 = '3', y4 = '3', y5 = '1', y6 = '3'";
            }
            else if (aayear == "6")
            {
                ayear_targ = "y1 = '3', y2 = '3', y3 = '3', y4 = '3', y5 = '3', y6 = '1'";
            }

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn.Open();
            // Reads each huhangsa row with huha '4' or '6' and updates or deletes it by sno while
            // the reader is still open.
            OleDbCommand odc_dan = new OleDbCommand("Select sno, huyear From huhangsa Where huha in ('4', '6')", Conn);
            OleDbDataReader odr_dan = odc_dan.ExecuteReader();
            while (odr_dan.Read())
            {
                // A substring test: for aayear "2", a huyear of "1,2" matches and becomes "2" with
                // y2 set to '1'; a huyear of "1,3" does not match and the row is deleted.
                if (odr_dan[1].ToString().Contains(aayear))
                {
                    OleDbCommand odc_up = new OleDbCommand("update huhangsa set huyear = ?, " + ayear_targ + " where sno = " + odr_dan[0].ToString(), Conn);
                    odc_up.Parameters.AddWithValue("?", aayear);
                    odc_up.ExecuteNonQuery();
                }
                else
                {
                    new OleDbCommand("delete from huhangsa where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                }
            }
            odr_dan.Close();
            // The same keep-or-delete rule applied to every hangsasubj row.
            OleDbCommand odc_dan2 = new OleDbCommand("Select sno, huyear From hangsasubj", Conn);
            odr_dan = odc_dan2.ExecuteReader();
            while (odr_dan.Read())
            {
                if (odr_dan[1].ToString().Contains(aayear))
                {
                    OleDbCommand odc_up = new OleDbCommand("update hangsasubj set huyear = ?, " + ayear_targ + " where sno = " + odr_dan[0].ToString(), Conn);
                    odc_up.Parameters.AddWithValue("?", aayear);
                    odc_up.ExecuteNonQuery();
                }
                else
                {
                    new OleDbCommand("delete from hangsasubj where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                }
            }
            odr_dan.Close();
            // For dan the year list is in y0 rather than huyear; the rule is the same.
            OleDbCommand odc_dan3 = new OleDbCommand("Select sno, y0 From dan", Conn);
            odr_dan = odc_dan3.ExecuteReader();
            while (odr_dan.Read())
            {
                if (odr_dan[1].ToString().Contains(aayear))
                {
                    OleDbCommand odc_up = new OleDbCommand("update dan set y0 = ?, " + ayear_targ + " where sno = " + odr_dan[0].ToString(), Conn);
                    odc_up.Parameters.AddWithValue("?", aayear);
                    odc_up.ExecuteNonQuery();
                }
                else
                {
                    new OleDbCommand("delete from dan where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                }
            }
            odr_dan.Close();
            // banh is filtered by the argument aayear, like the tables above.
            OleDbCommand odc_banh = new OleDbCommand("delete from banh where ayear <> ?", Conn);
            odc_banh.Parameters.AddWithValue("?", aayear ?? "");
            odc_banh.ExecuteNonQuery();
            // Runs after huyear has been reduced to one value, so fix_haksubj_hangsa reads the
            // kept year.
            fix_haksubj_hangsa(Conn);
            // huha '3' rows are only deleted, never rewritten: a row is removed when its huyear
            // lacks aayear.
            OleDbCommand odc_dan5 = new OleDbCommand("Select sno, huyear, shmd From huhangsa Where huha in ('3')", Conn);
            odr_dan = odc_dan5.ExecuteReader();
            while (odr_dan.Read())
            {
                if (!odr_dan[1].ToString().Contains(aayear))
                {
                    new OleDbCommand("delete from huhangsa where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                    // The shmd of the deleted row is joined into the SQL text to reset the
                    // sm_md_haksa row with that amd and the bokgi row with that bmd.
                    new OleDbCommand("update sm_md_haksa set bcolor = '1', toolnaeyoung = '' where amd = '" + odr_dan[2].ToString() + "'", Conn).ExecuteNonQuery();
                    new OleDbCommand("update bokgi set bogicol = '1', bnae = '' where bmd= '" + odr_dan[2].ToString() + "'", Conn).ExecuteNonQuery();
                }
            }
            odr_dan.Close();
            // Only years "1" and "6" get this extra step, each with its own basesmmd row.
            if (aayear == "1")
            {
                string ibm = "";
                // The last basemd with abase '8' is kept; when none exists, ibm stays empty and
                // the step is skipped.
                OleDbCommand odc_dan4 = new OleDbCommand("Select basemd From basesmmd Where abase = '8'", Conn);
                odr_dan = odc_dan4.ExecuteReader();
                while (odr_dan.Read())
                {
                    ibm = odr_dan[0].ToString();
                }
                odr_dan.Close();
                if (ibm != "")
                {
                    string acolor = "";
                    OleDbCommand odc_dan7 = new OleDbCommand("Select bcolor From sm_md_haksa Where amd = '" + ibm + "'", Conn);
                    odr_dan = odc_dan7.ExecuteReader();
                    while (odr_dan.Read())
                    {
                        acolor = odr_dan[0].ToString();
                    }
                    odr_dan.Close();
                    // The sm_md_haksa row is changed only when its bcolor is '1', so a day already
                    // set to another value keeps it.
                    if (acolor == "1")
                    {
                        new OleDbCommand("update sm_md_haksa set bcolor = '15', toolnaeyoung = '입학일' where amd = '" + ibm + "'", Conn).ExecuteNonQuery();
                    }
                }
            }
            else if (aayear == "6")
            {
                string ibm = "";
                // The "6" branch mirrors the "1" branch with abase '9' and bcolor '21'.
                OleDbCommand odc_dan6 = new OleDbCommand("Select basemd From basesmmd Where abase = '9'", Conn);
                odr_dan = odc_dan6.ExecuteReader();
                while (odr_dan.Read())
                {
                    ibm = odr_dan[0].ToString();
                }
                odr_dan.Close();
                if (ibm != "")
                {
                    string acolor = "";
                    OleDbCommand odc_dan8 = new OleDbCommand("Select bcolor From sm_md_haksa Where amd = '" + ibm + "'", Conn);
                    odr_dan = odc_dan8.ExecuteReader();
                    while (odr_dan.Read())
                    {
                        acolor = odr_dan[0].ToString();
                    }
                    odr_dan.Close();
                    if (acolor == "1")
                    {
                        new OleDbCommand("update sm_md_haksa set bcolor = '21', toolnaeyoung = '졸업일' where amd = '" + ibm + "'", Conn).ExecuteNonQuery();
                    }
                }
            }
            // Recomputed after all rows are changed, before the connection closes.
            set_all_ilsu_nae_sm_md(Conn);
            Conn.Close();
            // Only the private call from delete_other_hangsa passes true; the public overload
            // leaves the reload, hangsa_changed flag and backup to its caller.
            if (reload)
            {
                show_popup_message(aayear + "학년 행사외 다른학년의 행사를 모두 지웠습니다.", Form1.image_selection.warning);
                hangsa_changed = true;
                load_all();
                backup_db();
            }
        }

        /// <summary>
        /// Opens sm_md.mdb in the working directory for one call to the connection overload.
        /// </summary>
        public void fix_haksubj_hangsa()
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn.Open();
            fix_haksubj_hangsa(Conn);
            Conn.Close();
        }
        /// <summary>
        /// Rewrites subject fields in huhangsa (huha '4') and in hangsasubj using the last
        /// character of each row's huyear. A row is written only when Class1 returns a different
        /// value.
        /// </summary>
        public void fix_haksubj_hangsa(OleDbConnection Conn)
        {
            OleDbCommand odc_dan2 = new OleDbCommand("Select husubj, huyear, sno From huhangsa where huha = '4'", Conn);
            OleDbDataReader odr_dan = odc_dan2.ExecuteReader();
            while (odr_dan.Read())
            {
                string husubj = odr_dan[0].ToString();
                string huyear = odr_dan[1].ToString();
                // Rows with an empty husubj or huyear are skipped.
                if (husubj != "" && huyear != "")
                {
                    // Only the last character is used: a huyear of "2,5" gives "5".
                    huyear = huyear[huyear.Length - 1].ToString();
                    string new_husubj = Class1.fix_haksubj_arr(husubj, huyear);
                    if (new_husubj != husubj)
                    {
                        new OleDbCommand("update huhangsa set husubj ='" + new_husubj + "' where sno = " + odr_dan[2].ToString(), Conn).ExecuteNonQuery();
                    }
                }
            }
            odr_dan.Close();

            // Every hangsasubj row is checked; unlike huhangsa, only the first character of ahsubj
            // is passed to Class1.fix_haksubj.
            OleDbCommand odc_dan = new OleDbCommand("Select ahsubj, huyear, sno From hangsasubj", Conn);
            odr_dan = odc_dan.ExecuteReader();
            while (odr_dan.Read())
            {
                string huhsubj = odr_dan[0].ToString();
                string huyear = odr_dan[1].ToString();
                if (huhsubj != "" && huyear != "")
                {
                    huhsubj = huhsubj[0].ToString();
                    huyear = huyear[huyear.Length - 1].ToString();
                    string new_huhsubj = Class1.fix_haksubj(huhsubj, huyear);
                    // The comparison is against that one character, so the stored ahsubj is
                    // replaced, after conv_hangsubj_long, whenever fix_haksubj returns a different
                    // first character.
                    if (new_huhsubj != huhsubj)
                    {
                        new OleDbCommand("update hangsasubj set ahsubj ='" + conv_hangsubj_long(new_huhsubj) + "' where sno = " + odr_dan[2].ToString(), Conn).ExecuteNonQuery();
                    }
                }
            }
            odr_dan.Close();
        }
        /// <summary>
        /// Opens the todb file and removes year aayear from it; for "0" or "7" it returns before
        /// opening a connection.
        /// </summary>
        private void dell_myyear_hangsa(string aayear, string todb, bool dell_danchuck, bool arrange_bigo)
        {
            if (aayear == "0" || aayear == "7")
            {
                return;
            }
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
            Conn.Open();
            dell_myyear_hangsa(aayear, Conn, dell_danchuck, arrange_bigo);
            Conn.Close();
        }
        /// <summary>
        /// Removes year aayear from huhangsa (huha '4' or '6') and hangsasubj, deletes its banh
        /// rows, and optionally does the same for dan and recomputes through
        /// set_all_ilsu_nae_sm_md. aayear becomes part of a column name such as y3, so it must name
        /// an existing y column.
        /// </summary>
        private void dell_myyear_hangsa(string aayear, OleDbConnection Conn, bool dell_danchuck, bool arrange_bigo)
        {
            if (aayear == "0" || aayear == "7")
            {
                return;
            }
            // The third column read is the flag column for aayear itself.
            OleDbCommand odc_dan2 = new OleDbCommand("Select sno, huyear, y" + aayear + " From huhangsa Where huha in ('4', '6')", Conn);
            OleDbDataReader odr_dan = odc_dan2.ExecuteReader();
            while (odr_dan.Read())
            {
                // A row whose huyear is exactly aayear is deleted; a list holding aayear among
                // others is trimmed below.
                if (odr_dan[1].ToString() == aayear)
                {
                    new OleDbCommand("delete from huhangsa where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                }
                else
                {
                    // Trimming happens only when the year's flag column is '1'; other rows stay
                    // unchanged even if huyear lists aayear.
                    if (odr_dan[2].ToString() == "1")
                    {
                        // Example with aayear "4": huyear "2,4,5" becomes "2,5" and y4 is set to
                        // '3'.
                        string[] abc = odr_dan[1].ToString().Split(',');
                        string new_huyear = "";

                        foreach (string z in abc)
                        {
                            if (z != aayear)
                            {
                                new_huyear = new_huyear + z + ",";
                            }
                        }
                        new OleDbCommand("update huhangsa set huyear ='" + new_huyear.TrimEnd(',') + "', y" + aayear + " = '3' where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                    }
                }
            }
            odr_dan.Close();

            // hangsasubj gets the same delete-or-trim rule, with the flag set back to '3'.
            OleDbCommand odc_dan = new OleDbCommand("Select sno, huyear, y" + aayear + " From hangsasubj", Conn);
            odr_dan = odc_dan.ExecuteReader();
            while (odr_dan.Read())
            {
                if (odr_dan[1].ToString() == aayear)
                {
                    new OleDbCommand("delete from hangsasubj where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                }
                else
                {
                    if (odr_dan[2].ToString() == "1")
                    {
                        string[] abc = odr_dan[1].ToString().Split(',');
                        string new_huyear = "";

                        foreach (string z in abc)
                        {
                            if (z != aayear)
                            {
                                new_huyear = new_huyear + z + ",";
                            }
                        }
                        new OleDbCommand("update hangsasubj set huyear ='" + new_huyear.TrimEnd(',') + "', y" + aayear + " = '3' where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                    }
                }
            }
            odr_dan.Close();
            // banh rows for the year are always deleted, whatever the two flags say.
            OleDbCommand odc_banh = new OleDbCommand("delete From banh where ayear = ?", Conn);
            odc_banh.Parameters.AddWithValue("?", aayear ?? "");
            odc_banh.ExecuteNonQuery();
            // dan is touched only when dell_danchuck is true; there the year list is y0 and the
            // flag is reset to '0' instead of '3'.
            if (dell_danchuck)
            {
                OleDbCommand odc_dan3 = new OleDbCommand("Select sno, y0, y" + aayear + " From dan", Conn);
                odr_dan = odc_dan3.ExecuteReader();
                while (odr_dan.Read())
                {
                    if (odr_dan[1].ToString() == aayear)
                    {
                        new OleDbCommand("delete from dan where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                    }
                    else
                    {
                        if (odr_dan[2].ToString() == "1")
                        {
                            string[] abc = odr_dan[1].ToString().Split(',');
                            string new_huyear = "";

                            foreach (string z in abc)
                            {
                                if (z != aayear)
                                {
                                    new_huyear = new_huyear + z + ",";
                                }
                            }
                            new OleDbCommand("update dan set y0 ='" + new_huyear.TrimEnd(',') + "', y" + aayear + " = '0' where sno = " + odr_dan[0].ToString(), Conn).ExecuteNonQuery();
                        }
                    }
                }
                odr_dan.Close();
            }
            // When arrange_bigo is false the caller must run set_all_ilsu_nae_sm_md itself if it
            // needs the result.
            if (arrange_bigo)
            {
                set_all_ilsu_nae_sm_md(Conn);
            }
        }

        /// <summary>
        /// Opens the todb file and clears every year's events there.
        /// </summary>
        private void dell_allyear_hangsa(string todb, bool dell_danchuck, bool arrange_bigo)
        {
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
            Conn.Open();
            dell_allyear_hangsa(Conn, dell_danchuck, arrange_bigo);
            Conn.Close();
        }

        /// <summary>
        /// Deletes all huhangsa rows with huha '4' or '6', all hangsasubj and banh rows, and, when
        /// dell_danchuck is true, all dan rows. huhangsa rows with other huha values are kept.
        /// </summary>
        private void dell_allyear_hangsa(OleDbConnection Conn, bool dell_danchuck, bool arrange_bigo)
        {
            new OleDbCommand("delete From huhangsa Where huha in ('4', '6')", Conn).ExecuteNonQuery();
            new OleDbCommand("delete From hangsasubj", Conn).ExecuteNonQuery();
            new OleDbCommand("delete From banh", Conn).ExecuteNonQuery();
            if (dell_danchuck)
            {
                new OleDbCommand("delete From dan", Conn).ExecuteNonQuery();
            }
            if (arrange_bigo)
            {
                set_all_ilsu_nae_sm_md(Conn);
            }
        }
        /// <summary>
        /// Confirms, then deletes all events in sm_md.mdb, recomputes, reloads the form and backs
        /// up the database.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string tstr;
            DialogResult dr;

            tstr = "현재 설정된 모든 행사를 삭제할까요?";
            Form1 frc16 = new Form1(2, true, tstr, "예", "취소", "취소", Form1.poptext_aligion.main_center);
            frc16.quavavex_margin_x = 20;
            frc16.quavavex_image_view = true;
            frc16.quavavex_image_size = new Size(40, 40);
            frc16.quavavex_image = Form1.image_selection.warning;
            frc16.quavavex_Parent_location = Location;
            frc16.quavavex_Parent_size = Size;
            frc16.quavavex_X_move = -10;
            dr = frc16.ShowDialog();
            // Any answer but Yes ends the handler before the database is opened.
            if (dr != DialogResult.Yes)
            {
                return;
            }
            frc16.Dispose();

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn.Open();
            // repair_hangsa_jindo runs before the deletion, so it works on the rows as they were;
            // it is skipped when ayear is "0".
            if (ayear != "0")
            {
                repair_hangsa_jindo("", "", "", Conn);
            }
            // set_all_ilsu_nae_sm_md follows on the same connection, so it works on the tables
            // after the deletion.
            allyear_hangsanae_dell(Conn);
            set_all_ilsu_nae_sm_md(Conn);
            Conn.Close();
            load_all();
            backup_db();
        }

        /// <summary>
        /// Shows only the u and label_sc controls whose names end in the current ayear.
        /// </summary>
        private void set_year_label_visual()
        {
            // For "0" and "7" the method returns before hiding anything, so visibility is left as
            // it was.
            if (ayear == "0" || ayear == "7")
            {
                return;
            }

            // All 36 controls are hidden first; a value outside "1" to "6" leaves every one
            // hidden.
            u1_1.Visible = u2_1.Visible = u3_1.Visible = u1_2.Visible = u2_2.Visible = u3_2.Visible = u1_3.Visible = u2_3.Visible = u3_3.Visible = u1_4.Visible = u2_4.Visible = u3_4.Visible = u1_5.Visible = u2_5.Visible = u3_5.Visible = u1_6.Visible = u2_6.Visible = u3_6.Visible = label_sc11.Visible = label_sc12.Visible = label_sc13.Visible = label_sc14.Visible = label_sc15.Visible = label_sc16.Visible = label_sc21.Visible = label_sc22.Visible = label_sc23.Visible = label_sc24.Visible = label_sc25.Visible = label_sc26.Visible = label_sc31.Visible = label_sc32.Visible = label_sc33.Visible = label_sc34.Visible = label_sc35.Visible = label_sc36.Visible = false;
            // Each branch shows six controls, e.g. ayear "3" shows u1_3, u2_3, u3_3, label_sc13,
            // label_sc23 and label_sc33.
            if (ayear == "1")
            {
                u1_1.Visible = true;
                u2_1.Visible = true;
                u3_1.Visible = true;
                label_sc11.Visible = true;
                label_sc21.Visible = true;
                label_sc31.Visible = true;
            }
            else if (ayear == "2")
            {
                u1_2.Visible = true;
                u2_2.Visible = true;
                u3_2.Visible = true;
                label_sc12.Visible = true;
                label_sc22.Visible = true;
                label_sc32.Visible = true;
            }
            else if (ayear == "3")
            {
                u1_3.Visible = true;
                u2_3.Visible = true;
                u3_3.Visible = true;
                label_sc13.Visible = true;
                label_sc23.Visible = true;
                label_sc33.Visible = true;
            }
            else if (ayear == "4")
            {
                u1_4.Visible = true;
                u2_4.Visible = true;
                u3_4.Visible = true;
                label_sc14.Visible = true;
                label_sc24.Visible = true;
                label_sc34.Visible = true;
            }
            else if (ayear == "5")
            {
                u1_5.Visible = true;
                u2_5.Visible = true;
                u3_5.Visible = true;
                label_sc15.Visible = true;
                label_sc25.Visible = true;
                label_sc35.Visible = true;
            }
            else if (ayear == "6")
            {
                u1_6.Visible = true;
                u2_6.Visible = true;
                u3_6.Visible = true;
                label_sc16.Visible = true;
                label_sc26.Visible = true;
                label_sc36.Visible = true;
            }

        }

        /// <summary>
        /// Opens the ban_hangsa Form1 as a modal dialog; this is a different class from the Form1
        /// used for the confirmations above.
        /// </summary>
        private void button_banh_Click(object sender, EventArgs e)
        {
            dravalio.schoolmaster.ban_hangsa.Form1 frm4 = new dravalio.schoolmaster.ban_hangsa.Form1();
            // Only an OK result reloads the form, backs up the database and sets hangsa_changed.
            if (frm4.ShowDialog() == DialogResult.OK)
            {
                load_all();
                backup_db();
                hangsa_changed = true;
            }
        }
        /// <summary>
        /// Opens a connection from ConStr rather than the fixed sm_md.mdb string and closes it
        /// after the connection overload returns.
        /// </summary>
        public void fix_subjname_validate()
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            fix_subjname_validate(Conn);
            Conn.Close();
        }
    }
}
