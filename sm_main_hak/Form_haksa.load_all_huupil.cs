/*
 * Loads and edits the day-by-day data behind a school-year calendar form, using an OleDb database.
 * Rows of sm_md_haksa fill the shared days array, basesmmd rows fill nine paired label controls,
 * and huhangsa rows fill listView1 and listView2. Most operations come as an overload taking an
 * open connection plus a parameterless wrapper that opens one from ConStr, calls it and closes it,
 * so callers can chain several steps on one connection. set_base_hugotoil_naeyoung recomputes one
 * date's code and text from several tables and writes them to sm_md_haksa, sm_md and days. The
 * delete handlers remove huhangsa rows, rerun that recomputation and the refresh steps, then call
 * backup_db.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.sisucan_form;
using dravalio.schoolmaster.pw_sisuhak;
using sm_main;
using dravalio.schoolmaster.applytime_com;
using dravalio.schoolmaster.set_yeartable_subilsu;
using haksa_com1;

namespace sm_main_hak
{
    public sealed partial class Form_haksa : Form
    {
        /// <summary>
        /// Returns the baseno of the basesmmd row whose abase equals aa, as text, taking only the
        /// first row read. The caller must make sure such a row exists: the result of Read is not
        /// checked, and indexing a reader positioned on no row throws InvalidOperationException.
        /// </summary>
        private string sellect_base_num(string aa, System.Data.OleDb.OleDbConnection Conn)
        {
            string bb = "";
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select baseno From basesmmd Where abase = ? ", Conn);
            cmd.Parameters.AddWithValue("@abase", aa);
            System.Data.OleDb.OleDbDataReader reader_ha = cmd.ExecuteReader();
            reader_ha.Read();
            bb = reader_ha[0].ToString();
            reader_ha.Close();
            return bb;
        }
        /// <summary>
        /// Returns the huha value for the huhangsa row with huno equal to mdno, or "1" when no row
        /// matches. mdno is placed into the SQL text unquoted, so it has to be a numeric string.
        /// </summary>
        private string get_hangsailsu(string mdno, System.Data.OleDb.OleDbConnection Connsmmd)
        {
            string sisu = "1";
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select huha From huhangsa Where huno = " + mdno, Connsmmd);
            System.Data.OleDb.OleDbDataReader reader_ha = cmd.ExecuteReader();
            // If several rows share the huno, each one overwrites sisu, so the last row read is
            // returned.
            while (reader_ha.Read())
            {
                sisu = reader_ha[0].ToString();
            }
            reader_ha.Close();
            return sisu;
        }
        /// <summary>
        /// Wrapper that owns a short-lived connection for the refresh below; use the other overload
        /// when a connection is already open.
        /// </summary>
        private void setpillsu()
        {
            System.Data.OleDb.OleDbConnection localConn = new System.Data.OleDb.OleDbConnection(ConStr);
            localConn.Open();
            setpillsu(localConn);
            localConn.Close();
        }
        /// <summary>
        /// Rebuilds the nine label pairs from basesmmd. Every pair is first disabled and blanked,
        /// so a code with no row leaves its pair off, and only rows whose abase is "1" to "9" turn
        /// a pair back on.
        /// </summary>
        private void setpillsu(System.Data.OleDb.OleDbConnection Conn)
        {        
            this.label1_si.Enabled = false;
            this.label1_iphaksik.Enabled = false;
            this.label1_sust.Enabled = false;
            this.label1_sula.Enabled = false;
            this.label1_two.Enabled = false;
            this.label1_wist.Enabled = false;
            this.label1_wila.Enabled = false;
            this.label1_jolupsik.Enabled = false;
            this.label1_jong.Enabled = false;

            this.label_si.Text = "";
            this.label_ipjaksik.Text = "";
            this.label_sst.Text = "";
            this.label_sla.Text = "";
            this.label_two.Text = "";
            this.label_wst.Text = "";
            this.label_wla.Text = "";
            this.label_jolupsik.Text = "";
            this.label_jong.Text = "";

            // The mapping from abase to label pair does not follow label order: "5" and "6" feed
            // the wist and wila pairs, "7" feeds jong, and "8" and "9" feed iphaksik and jolupsik.
            // Rows with other abase values are ignored. If an abase appears twice, the later row's
            // basemd is the one left on screen.
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select abase, basemd From basesmmd", Conn);
            System.Data.OleDb.OleDbDataReader reader_ba = cmd.ExecuteReader();
            while (reader_ba.Read())
            {
                string bb = reader_ba[0].ToString();
                if (bb == "1") {

                    label1_si.Enabled = true;
                    label_si.Text = reader_ba[1].ToString();
                }
                else if (bb == "2") {
                   
                    label1_sust.Enabled = true;
                    label_sst.Text = reader_ba[1].ToString();
                }
                else if (bb == "3") {
                   
                    label1_sula.Enabled = true;
                    label_sla.Text = reader_ba[1].ToString();
                }
                else if (bb == "4") {
                   
                    label1_two.Enabled = true;
                    label_two.Text = reader_ba[1].ToString();
                }
                else if (bb == "5") {
                   
                    label1_wist.Enabled = true;
                    label_wst.Text = reader_ba[1].ToString();
                }
                else if (bb == "6") {                   
                    label1_wila.Enabled = true;
                    label_wla.Text = reader_ba[1].ToString();
                }
                else if (bb == "7") {                   
                    label1_jong.Enabled = true;
                    label_jong.Text = reader_ba[1].ToString();
                }
                else if (bb == "8") {                    
                    label1_iphaksik.Enabled = true;
                    label_ipjaksik.Text = reader_ba[1].ToString();
                }
                else if (bb == "9") {                    
                    label1_jolupsik.Enabled = true;
                    label_jolupsik.Text = reader_ba[1].ToString();
                }
            }
            reader_ba.Close();
        }
        /// <summary>
        /// Turns off one label pair and blanks its text for bk values 8 to 11: 8 clears the pair
        /// filled by abase "2", 9 the one for "3", 10 the one for "5" and 11 the one for "6". Any
        /// other bk leaves the labels unchanged.
        /// </summary>
        private void set_banghak_pilsu(byte bk)
        {
            if (bk == 8) {
                this.label1_sust.Enabled = false;
                this.label_sst.Text = "";
            } else if (bk == 9)
            {
                this.label1_sula.Enabled = false;
                this.label_sla.Text = "";
            } else if (bk == 10)
            {
                this.label1_wist.Enabled = false;
                this.label_wst.Text = "";
            } else if (bk == 11)
            {
                this.label1_wila.Enabled = false;
                this.label_wla.Text = "";
            }
        }
        /// <summary>
        /// Wrapper that opens and closes its own connection around the listView1 refresh.
        /// </summary>
        private void load_huupil()
        {
            System.Data.OleDb.OleDbConnection localConn = new System.Data.OleDb.OleDbConnection(ConStr);
            localConn.Open();
            load_huupil(localConn);
            localConn.Close();
        }
        /// <summary>
        /// Fills listView1 with huhangsa rows whose huha is '3', ordered by huno. Each item shows
        /// shmd, nayoung and huyear. huno is selected but used only for the ordering.
        /// </summary>
        private void load_huupil(System.Data.OleDb.OleDbConnection Conn)
        {
            this.listView1.Items.Clear();
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select shmd, nayoung, huno, huyear From huhangsa Where huha in ('3') order by huno", Conn);
            System.Data.OleDb.OleDbDataReader reader_su = cmd.ExecuteReader();
            while (reader_su.Read())
            {
                reader_su[1].ToString();
                // Column 0 is shmd, which the delete handler later reads back through
                // SelectedItems[0].Text as the date key.
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { reader_su[0].ToString(), reader_su[1].ToString(), reader_su[3].ToString() });
                this.listView1.Items.Add(item);
            }
            reader_su.Close();
            // The list is cleared first, so Items.Count equals the number of rows just read. For
            // example, four matching rows give a total of 4 followed by the day unit.
            this.label8.Text = "⊙재량휴업일 합계: " + this.listView1.Items.Count.ToString() + "일";
        }
        /// <summary>
        /// Same query and list as the overload below, but on a connection this method opens and
        /// closes itself. Fills listView2 with shmd and nayoung for huha values '0', '50' and '31'.
        /// </summary>
        private void load_gonghuil()
        {
            this.listView2.Items.Clear();
            System.Data.OleDb.OleDbConnection localConn = new System.Data.OleDb.OleDbConnection(ConStr);
            localConn.Open();
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select shmd, nayoung From huhangsa Where huha in('0', '50', '31') order by huno", localConn);
            System.Data.OleDb.OleDbDataReader reader_su = cmd.ExecuteReader();
            while (reader_su.Read())
            {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { reader_su[0].ToString(), reader_su[1].ToString() });
                this.listView2.Items.Add(item);
            }
            reader_su.Close();
            localConn.Close();
        }
        /// <summary>
        /// Refreshes listView2 on the caller's open connection. dell_gonghuil uses this overload so
        /// the whole delete runs on one connection.
        /// </summary>
        private void load_gonghuil(System.Data.OleDb.OleDbConnection Conn)
        {
            this.listView2.Items.Clear();
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select shmd, nayoung From huhangsa Where huha in('0', '50', '31') order by huno", Conn);
            System.Data.OleDb.OleDbDataReader reader_su = cmd.ExecuteReader();
            while (reader_su.Read())
            {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { reader_su[0].ToString(), reader_su[1].ToString() });
                this.listView2.Items.Add(item);
            }
            reader_su.Close();
        }
        /// <summary>
        /// Wrapper for the full reload; the inner overload does all the work on this one
        /// connection.
        /// </summary>
        private void load_all()
        {
          
            System.Data.OleDb.OleDbConnection localConn = new System.Data.OleDb.OleDbConnection(ConStr);
            localConn.Open();
            load_all(localConn);         
            localConn.Close();
        }

        /// <summary>
        /// Full reload of the form's data on one connection. It fills days, makes sure basesmmd has
        /// rows for abase '5' and '6', refreshes the label pairs and both list views, then runs the
        /// remaining set_ steps in a fixed order.
        /// </summary>
        private void load_all(System.Data.OleDb.OleDbConnection Conn)
        {
            // stok stays false for the whole rebuild. It is set back to true only at the end, and
            // stays false if any step before that throws.
            stok = false;
            // ddd starts at -1 so the first row lands in days[0]. Rows are ordered by mdno, so
            // days[i] holds the (i+1)th row. More rows than days has slots raises
            // IndexOutOfRangeException.
            int ddd = -1;
            System.Data.OleDb.OleDbCommand cmcm = new System.Data.OleDb.OleDbCommand("Select bcolor, toolnaeyoung, amd From sm_md_haksa order by mdno", Conn);
            System.Data.OleDb.OleDbDataReader reader_smda = cmcm.ExecuteReader();
            while (reader_smda.Read())
            {
                ddd++;
                // bcolor must parse as a byte (0 to 255). A stored "12", for example, gives Ilsu
                // 12; text or a value above 255 throws here.
                days[ddd].Ilsu = byte.Parse(reader_smda[0].ToString());
                days[ddd].Naeyoung = reader_smda[1].ToString();
                days[ddd].Month_day = reader_smda[2].ToString();
            }
            reader_smda.Close();

            this.label1_si.Enabled = false;
            this.label1_iphaksik.Enabled = false;
            this.label1_sust.Enabled = false;
            this.label1_sula.Enabled = false;
            this.label1_two.Enabled = false;
            this.label1_wist.Enabled = false;
            this.label1_wila.Enabled = false;
            this.label1_jolupsik.Enabled = false;
            this.label1_jong.Enabled = false;

            this.label_si.Text = "";
            this.label_ipjaksik.Text = "";
            this.label_sst.Text = "";
            this.label_sla.Text = "";
            this.label_two.Text = "";
            this.label_wst.Text = "";
            this.label_wla.Text = "";
            this.label_jolupsik.Text = "";
            this.label_jong.Text = "";

            // The flags record which of abase '5' and '6' already have a basesmmd row, so the
            // inserts below add only the missing ones.
            bool sust = false;
            bool sula = false;
            System.Data.OleDb.OleDbCommand cmd_c = new System.Data.OleDb.OleDbCommand("Select abase From basesmmd where abase in ('5', '6')", Conn);
            System.Data.OleDb.OleDbDataReader reader_chh = cmd_c.ExecuteReader();
            while (reader_chh.Read()) {
                string aaa = reader_chh[0].ToString();
                if (aaa == "5") {
                    sust = true;
                } else if (aaa == "6")
                {
                    sula = true;
                }
                
            }
            reader_chh.Close();

            // A missing abase '5' row is created with basemd '2.28' and baseno 365. The insert
            // runs before the label query, so the pair for abase '5' is enabled once this method
            // finishes.
            if (!sust) {
                System.Data.OleDb.OleDbCommand cmd_sust = new System.Data.OleDb.OleDbCommand(("insert into basesmmd(abase, basemd, baseno, abasename) values('5', '2.28', " + 
                    (365).ToString() + ", '겨울방학시작일')"), Conn);
                cmd_sust.ExecuteNonQuery();
            }
            // Same for abase '6': with both inserts done, the label loop below finds rows for '5'
            // and '6' and enables the wist and wila pairs.
            if (!sula) {
                System.Data.OleDb.OleDbCommand cmd_wist = new System.Data.OleDb.OleDbCommand(("insert into basesmmd(abase, basemd, baseno, abasename) values('6', '2.28', " +
                    (365).ToString() + ", '겨울방학마지막일')"), Conn);
                cmd_wist.ExecuteNonQuery();
            }

            // Same abase-to-label mapping as setpillsu, applied after the inserts so any newly
            // created rows show up.
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("Select abase, basemd From basesmmd", Conn);
            System.Data.OleDb.OleDbDataReader reader_ba = cmd.ExecuteReader();
            while (reader_ba.Read())
            {
                string bb = reader_ba[0].ToString();
                if (bb == "1")
                {

                    label1_si.Enabled = true;
                    label_si.Text = reader_ba[1].ToString();
                }
                else if (bb == "2")
                {

                    label1_sust.Enabled = true;
                    label_sst.Text = reader_ba[1].ToString();
                }
                else if (bb == "3")
                {

                    label1_sula.Enabled = true;
                    label_sla.Text = reader_ba[1].ToString();
                }
                else if (bb == "4")
                {

                    label1_two.Enabled = true;
                    label_two.Text = reader_ba[1].ToString();
                }
                else if (bb == "5")
                {

                    label1_wist.Enabled = true;
                    label_wst.Text = reader_ba[1].ToString();
                }
                else if (bb == "6")
                {
                    label1_wila.Enabled = true;
                    label_wla.Text = reader_ba[1].ToString();
                }
                else if (bb == "7")
                {
                    label1_jong.Enabled = true;
                    label_jong.Text = reader_ba[1].ToString();
                }
                else if (bb == "8")
                {
                    label1_iphaksik.Enabled = true;
                    label_ipjaksik.Text = reader_ba[1].ToString();
                }
                else if (bb == "9")
                {
                    label1_jolupsik.Enabled = true;
                    label_jolupsik.Text = reader_ba[1].ToString();
                }
            }
            reader_ba.Close();

            this.set_checkbox();

            // Both lists are cleared before refilling, so a reload never leaves duplicate items.
            this.listView1.Items.Clear();
            this.listView2.Items.Clear();   
         
            // huha = '3' selects the same rows as load_huupil's in ('3'), and the items have the
            // same three columns.
            System.Data.OleDb.OleDbCommand cmd_hyea = new System.Data.OleDb.OleDbCommand("Select shmd, nayoung, huno, huyear From huhangsa Where huha = '3' order by huno", Conn);
            System.Data.OleDb.OleDbDataReader reader_hyea = cmd_hyea.ExecuteReader();
            while (reader_hyea.Read()) {
                reader_hyea[1].ToString();                     
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { reader_hyea[0].ToString(), reader_hyea[1].ToString(), reader_hyea[3].ToString() });
                this.listView1.Items.Add(item);
            }
            reader_hyea.Close();
            // Shows the count of discretionary-day items just loaded, in the same format
            // load_huupil uses.
            this.label8.Text = "⊙재량휴업일 합계: " + this.listView1.Items.Count.ToString() + "일";

            // The three OR conditions match the same huha values '0', '50' and '31' that
            // load_gonghuil uses.
            System.Data.OleDb.OleDbCommand cmd_gong = new System.Data.OleDb.OleDbCommand("Select shmd, nayoung From huhangsa Where huha = '0' or huha = '50' or huha = '31' order by huno", Conn);
            System.Data.OleDb.OleDbDataReader reader_gong = cmd_gong.ExecuteReader();
            while (reader_gong.Read())
            {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] { reader_gong[0].ToString(), reader_gong[1].ToString()});
                this.listView2.Items.Add(item);
            }
            reader_gong.Close();


            // These run after days, the labels and both lists are filled, in this fixed order, all
            // on the same open connection.
            set_hanghak1(Conn);
            set_hanghak2(Conn);
            set_end_banghak(Conn);

            set_weekilsu(Conn);
            set_yuil_ilsu(Conn);
            set_dangibanghak(Conn);

            // An exception from set_cansisu_punsung is swallowed, so set_yuil_gijusisu_hakyun
            // still runs and stok still returns to true.
            try
            {
                set_cansisu_punsung(Conn);
            }
            catch
            {
            }

            set_yuil_gijusisu_hakyun(Conn);

            stok = true;
        }

        /// <summary>
        /// Maps a basesmmd abase code to a day colour code: "1" gives "14", "8" gives "15", "4"
        /// gives "22", "7" gives "20" and "9" gives "21". Anything else gives "1". Its only caller
        /// here passes abase values limited to those five by its query, so the default is not
        /// reached from there.
        /// </summary>
        private string convert_smilsu(string aa)
        {
            string bb = "";
            switch (aa)
            {
                case "1":
                    bb = "14";
                    break;
                case "8":
                    bb = "15";
                    break;
                case "4":
                    bb = "22";
                    break;
                case "7":
                    bb = "20";
                    break;
                case "9":
                    bb = "21";
                    break;
                default:
                    bb = "1";
                    break;
            }
            return bb;
        }

        /// <summary>
        /// Draws a heading and a row of weekday letters for each of twelve months, March through
        /// February, in four rows of three. Heading x positions are 66, 247 and 428, and heading y
        /// positions are 42, 186, 330 and 474. Weekday letters sit 16 pixels below their heading,
        /// 23 pixels apart, starting at x 16, 197 or 378. The first weekday is drawn in red and the
        /// last in blue.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // drawFont is created on each paint and disposed at the end; this.Font belongs to the
            // form and is not disposed here.
            Font drawFont = new Font("굴림", 10, FontStyle.Bold);
            e.Graphics.DrawString("< 3 월 >", drawFont, Brushes.Brown, 66, 42);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16, 58);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39, 58);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62, 58);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85, 58);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108, 58);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131, 58);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154, 58);

            e.Graphics.DrawString("< 4 월 >", drawFont, Brushes.Brown, 247, 42);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197, 58);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220, 58);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243, 58);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266, 58);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289, 58);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312, 58);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335, 58);

            e.Graphics.DrawString("< 5 월 >", drawFont, Brushes.Brown, 428, 42);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378, 58);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401, 58);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424, 58);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447, 58);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470, 58);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493, 58);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516, 58);

            e.Graphics.DrawString("< 6 월 >", drawFont, Brushes.Brown, 66, 186);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16, 202);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39, 202);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62, 202);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85, 202);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108, 202);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131, 202);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154, 202);

            e.Graphics.DrawString("< 7 월 >", drawFont, Brushes.Brown, 247, 186);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197, 202);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220, 202);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243, 202);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266, 202);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289, 202);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312, 202);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335, 202);

            e.Graphics.DrawString("< 8 월 >", drawFont, Brushes.Brown, 428, 186);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378, 202);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401, 202);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424, 202);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447, 202);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470, 202);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493, 202);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516, 202);

            e.Graphics.DrawString("< 9 월 >", drawFont, Brushes.Brown, 66, 330);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16, 346);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39, 346);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62, 346);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85, 346);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108, 346);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131, 346);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154, 346);
       
            e.Graphics.DrawString("< 10 월 >", drawFont, Brushes.Brown, 247, 330);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197, 346);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220, 346);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243, 346);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266, 346);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289, 346);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312, 346);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335, 346);

            e.Graphics.DrawString("< 11 월 >", drawFont, Brushes.Brown, 428, 330);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378, 346);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401, 346);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424, 346);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447, 346);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470, 346);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493, 346);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516, 346);

            e.Graphics.DrawString("< 12 월 >", drawFont, Brushes.Brown, 66, 474);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16, 490);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39, 490);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62, 490);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85, 490);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108, 490);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131, 490);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154, 490);

            e.Graphics.DrawString("< 1 월 >", drawFont, Brushes.Brown, 247, 474);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197, 490);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220, 490);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243, 490);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266, 490);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289, 490);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312, 490);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335, 490);

            e.Graphics.DrawString("< 2 월 >", drawFont, Brushes.Brown, 428, 474);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378, 490);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401, 490);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424, 490);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447, 490);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470, 490);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493, 490);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516, 490);

            // Releases the bold font's GDI handle so repeated repaints do not accumulate handles.
            drawFont.Dispose();

        }
        
        /// <summary>
        /// Wrapper that opens its own connection; the delete handlers call the other overload
        /// directly on their shared connection.
        /// </summary>
        private void set_base_hugotoil_naeyoung(string aa, int bb)
        {
        
            System.Data.OleDb.OleDbConnection cmd_Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            cmd_Conn.Open();
            set_base_hugotoil_naeyoung(aa, bb, cmd_Conn);
            cmd_Conn.Close();
        }

        /// <summary>
        /// Recomputes the colour code and tooltip text for one date. aa is the date key, matched
        /// against huhangsa.shmd, basesmmd.basemd and sm_md.amd, and bb is the index into days.
        /// bcolor_md and ToolNaeyoung go to sm_md_haksa and days. bcolor and ToolNaeyoung_md, plus
        /// huhangsa rows with huha '4' or '6', go to sm_md.
        /// </summary>
        private void set_base_hugotoil_naeyoung(string aa, int bb, System.Data.OleDb.OleDbConnection Conn)
        {
            string ToolNaeyoung = "";
            string ToolNaeyoung_md = "";
            // Each huhangsa row for the date with huha '3', '7', '50' or '31' appends ",nayoung"
            // to both texts. The leading comma is stripped later with TrimStart: rows "A" and "B"
            // give ",A,B", which becomes "A,B".
            System.Data.OleDb.OleDbCommand cmd_add = new System.Data.OleDb.OleDbCommand("Select nayoung From huhangsa Where (shmd = ?) and (huha in ('3', '7', '50', '31'))", Conn);
            cmd_add.Parameters.AddWithValue("@shmd", aa);
            System.Data.OleDb.OleDbDataReader reader_h = cmd_add.ExecuteReader();
            if (reader_h.HasRows)
            {
                while (reader_h.Read())
                {
                    ToolNaeyoung = ToolNaeyoung + "," + reader_h[0].ToString();
                    ToolNaeyoung_md = ToolNaeyoung_md + "," + reader_h[0].ToString();
                }
            }
            reader_h.Close();

            // Every basesmmd name for this date goes into the sm_md_haksa text only, whatever its
            // abase.
            System.Data.OleDb.OleDbCommand cmd_ba = new System.Data.OleDb.OleDbCommand("Select abasename From basesmmd Where basemd = ?", Conn);
            cmd_ba.Parameters.AddWithValue("@basemd", aa);
            System.Data.OleDb.OleDbDataReader reader_ba = cmd_ba.ExecuteReader();
            if (reader_ba.HasRows)
            {
                while (reader_ba.Read())
                {
                    ToolNaeyoung = ToolNaeyoung + "," + reader_ba[0].ToString();
                }
            }
            reader_ba.Close();

            // Only names for abase '2', '3', '5' and '6' go into the sm_md text. A date that is
            // both abase '1' and '2' therefore shows both names in one table and only the second
            // in the other.
            System.Data.OleDb.OleDbCommand cmd_ba_md = new System.Data.OleDb.OleDbCommand("Select abasename From basesmmd Where (basemd = ?) and (abase in ('2', '3', '5', '6'))", Conn);
            cmd_ba_md.Parameters.AddWithValue("@basemd", aa);
            System.Data.OleDb.OleDbDataReader reader_ba_md = cmd_ba_md.ExecuteReader();
            if (reader_ba_md.HasRows)
            {
                while (reader_ba_md.Read())
                {
                    ToolNaeyoung_md = ToolNaeyoung_md + "," + reader_ba_md[0].ToString();
                }
            }
            reader_ba_md.Close();

            // Both codes start at "1". The steps below override them in order, and a later step
            // beats an earlier one.
            string bcolor = "1";
            string bcolor_md = "1";

            //자동 추가되는 부분(방학, 일제고사, 졸업 등등)
            System.Data.OleDb.OleDbCommand cmd_base = new System.Data.OleDb.OleDbCommand("Select abase From basesmmd Where (basemd = ?) and (abase in ('1', '8', '4', '7', '9'))", Conn);
            // For abase codes 1, 8, 4, 7 and 9, only bcolor_md is changed, through convert_smilsu.
            // If several match, the last row read wins. For example, abase '7' gives "20" for
            // sm_md_haksa while bcolor stays "1".
            cmd_base.Parameters.AddWithValue("@basemd", aa);
            System.Data.OleDb.OleDbDataReader reader_bk = cmd_base.ExecuteReader();
            while (reader_bk.Read())
            {
                bcolor_md = convert_smilsu(reader_bk[0].ToString());
            }
            reader_bk.Close();

            // Only the first matching huhangsa row is read, and its huha replaces both codes. A
            // date with a huha '3' row gets "3" even if a base code was set just above.
            System.Data.OleDb.OleDbCommand cmd_hol = new System.Data.OleDb.OleDbCommand("Select huha From huhangsa Where (shmd = ?) and (huha in ('3', '7', '50', '31')) ", Conn);
            cmd_hol.Parameters.AddWithValue("@shmd", aa);
            reader_bk = cmd_hol.ExecuteReader();
            if (reader_bk.HasRows)
            {
                reader_bk.Read();
                bcolor = bcolor_md = reader_bk[0].ToString();
            }
            reader_bk.Close();

            //졸업식 2014.04.08
            string mdno = "";
            // mdno is the last sm_md row for this date, or empty when none exists, in which case
            // the range checks below are skipped.
            System.Data.OleDb.OleDbCommand cmd_mdno = new System.Data.OleDb.OleDbCommand("Select mdno From sm_md Where amd = ?", Conn);
            cmd_mdno.Parameters.AddWithValue("@amd", aa);
            reader_bk = cmd_mdno.ExecuteReader();
            while (reader_bk.Read())
            {
                mdno = reader_bk[0].ToString();
            }
            reader_bk.Close();

            if (mdno != "")
            {
                try
                {
                    // Any parse failure, for mdno or for a stored baseno, jumps to the empty catch
                    // and leaves both codes as they were computed before this block.
                    int mm = int.Parse(mdno);
                    // -1 marks a code with no basesmmd row. With both ends at -1, mm >= -1 && mm
                    // <= -1 holds only for mm = -1, so a missing range does not match a positive
                    // mdno.
                    int jongst = -1;
                    int jongla = -1;
                    int wistst = -1;
                    int wistla = -1;
                    int graduation = -1;
                    int teacher_graduation = -1;

                    System.Data.OleDb.OleDbCommand cmd_nos = new System.Data.OleDb.OleDbCommand("Select abase, baseno From basesmmd", Conn);
                    reader_bk = cmd_nos.ExecuteReader();
                    while (reader_bk.Read()) {
                        string cc = reader_bk[0].ToString();
                        if (cc == "2") {
                            jongst = int.Parse(reader_bk[1].ToString());
                        } else if (cc == "3")
                        {
                            jongla = int.Parse(reader_bk[1].ToString());
                        } else if (cc == "5")
                        {
                            wistst = int.Parse(reader_bk[1].ToString());
                        } else if (cc == "6")
                        {
                            wistla = int.Parse(reader_bk[1].ToString());
                        } else if (cc == "7")
                        {
                            graduation = int.Parse(reader_bk[1].ToString());
                        } else if (cc == "9") {
                            teacher_graduation = int.Parse(reader_bk[1].ToString());
                        }
                    }
                    reader_bk.Close();

                      // First match wins, in this order: inside the abase 2..3 baseno range sets
                      // both codes to "12"; inside 5..6 sets both to "13"; equal to graduation
                      // sets bcolor_md to "20"; equal to teacher_graduation sets bcolor_md to
                      // "21"; past graduation sets both to "30". For example, with 2..3 at
                      // 150..180 and mm 160, both codes become "12".
                      if (mm >= jongst && mm <= jongla) {
                          bcolor = bcolor_md = "12";
                      } else if (mm >= wistst && mm <= wistla)
                      {
                          bcolor = bcolor_md = "13";
                      } else if (mm == graduation)
                      {
                          bcolor_md = "20";
                      } else if (mm == teacher_graduation)
                      {
                          bcolor_md = "21";
                      } else if (graduation != -1 && mm > graduation)
                      {
                          bcolor = bcolor_md = "30";
                      }
                }
                catch
                {
                }
            }

            // A sm_md row for aa must exist, because the result of Read is not checked before
            // column 0 is read. The ay value is compared to "일", the same letter panel2_Paint
            // draws in red as the first weekday.
            System.Data.OleDb.OleDbCommand cmd_yo = new System.Data.OleDb.OleDbCommand("Select ay From sm_md Where (amd = ?)", Conn);
            cmd_yo.Parameters.AddWithValue("@amd", aa);
            reader_bk = cmd_yo.ExecuteReader();
            reader_bk.Read();
            // For that weekday, both texts are emptied and both codes become "2", overriding every
            // earlier step.
            if (reader_bk[0].ToString() == "일")
            {
                ToolNaeyoung = ToolNaeyoung_md = "";
                bcolor = bcolor_md = "2";
            }
            reader_bk.Close();

            // OleDb binds "?" placeholders by position, not by name, so the three AddWithValue
            // calls must stay in the same order as the placeholders.
            System.Data.OleDb.OleDbCommand cmd_yup = new System.Data.OleDb.OleDbCommand("update sm_md_haksa set bcolor=?, toolnaeyoung=?  where amd= ?", Conn);
            cmd_yup.Parameters.AddWithValue("@bcolor", bcolor_md);
            cmd_yup.Parameters.AddWithValue("@toolnaeyoung", ToolNaeyoung.TrimStart(','));
            cmd_yup.Parameters.AddWithValue("@amd", aa);
            cmd_yup.ExecuteNonQuery();

            // sili and felddls start from the values meant for sm_md and are then extended with
            // huhangsa rows whose huha is '4' or '6'.
            string sili = bcolor;
            string felddls = ToolNaeyoung_md;

            System.Data.OleDb.OleDbCommand cmd_hh = new System.Data.OleDb.OleDbCommand("Select nayoung, huha From huhangsa Where (shmd = ?) and (huha in ('4', '6'))", Conn);
            cmd_hh.Parameters.AddWithValue("@shmd", aa);
            reader_bk = cmd_hh.ExecuteReader();
            if (reader_bk.HasRows) {
                // Each such row appends its nayoung, and the last row's huha becomes sm_md's code.
                // For example, bcolor "3" plus one row with huha '6' and nayoung "X" gives code
                // "6" and text ending in "X".
                while (reader_bk.Read())
                {
                    felddls = felddls + "," + reader_bk[0].ToString();
                    sili = reader_bk[1].ToString();
                }
            }
            reader_bk.Close();
         
            System.Data.OleDb.OleDbCommand cmd_bk = new System.Data.OleDb.OleDbCommand("update sm_md set bcolor=?, toolnaeyoung=?  where amd= ?", Conn);
            cmd_bk.Parameters.AddWithValue("@bcolor", sili);
            cmd_bk.Parameters.AddWithValue("@toolnaeyoung", felddls.TrimStart(','));
            cmd_bk.Parameters.AddWithValue("@amd", aa);
            cmd_bk.ExecuteNonQuery();

            // Updating days[bb] here keeps the in-memory array in line with sm_md_haksa without a
            // full load_all. bb must be a valid index, and bcolor_md must parse as a byte.
            days[bb].Ilsu = byte.Parse(bcolor_md);
            days[bb].Naeyoung = ToolNaeyoung.TrimStart(',');
            

        }
        

        /// <summary>
        /// Deletes the huhangsa rows with huha '3' or '7' for date aa, resets the matching bokgi
        /// row, then rebuilds that day and the dependent views on one connection. It then marks
        /// hu_changed, closes the connection and calls backup_db.
        /// </summary>
        private void dell_huupil(string aa)
        {
            System.Data.OleDb.OleDbConnection cmd_Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            cmd_Conn.Open();

            System.Data.OleDb.OleDbCommand cmd_dell = new System.Data.OleDb.OleDbCommand("delete from huhangsa where (shmd = ?) and (huha in ('3', '7')) ", cmd_Conn);
            cmd_dell.Parameters.AddWithValue("@shmd", aa);
            cmd_dell.ExecuteNonQuery();
         
            //bogi
            System.Data.OleDb.OleDbCommand cmd_bu1 = new System.Data.OleDb.OleDbCommand("update bokgi set bogicol = '1', bnae = '' where bmd= ?", cmd_Conn);
            cmd_bu1.Parameters.AddWithValue("@bmd", aa);
            cmd_bu1.ExecuteNonQuery();

            System.Data.OleDb.OleDbCommand cmd_bu = new System.Data.OleDb.OleDbCommand("Select mdno From sm_md_haksa Where amd = ? ", cmd_Conn);
            cmd_bu.Parameters.AddWithValue("@amd", aa);
            System.Data.OleDb.OleDbDataReader reader_su = cmd_bu.ExecuteReader();

            // A sm_md_haksa row for aa is required. Without one, reading column 0 after a failed
            // Read throws, and nothing after the delete runs.
            reader_su.Read();
            int ddd = int.Parse(reader_su[0].ToString());
            reader_su.Close();
            // mdno minus one gives the days index. This lines up with load_all, which fills days
            // in mdno order from index 0, as long as mdno values run 1, 2, 3 and so on without
            // gaps: mdno 5 maps to days[4].
            ddd--;
            // The day is recomputed right after the delete so its code and text no longer include
            // the removed rows. The refreshes after it then read the updated tables.
            set_base_hugotoil_naeyoung(aa, ddd, cmd_Conn);
            setpillsu(cmd_Conn);
            load_huupil(cmd_Conn);
            set_yuil_ilsu(cmd_Conn);
            set_dangibanghak(cmd_Conn);

            // As in load_all, an exception from set_cansisu_punsung is swallowed so hu_changed is
            // still set and the connection is still closed.
            try
            {
                set_cansisu_punsung(cmd_Conn);
            }
            catch
            {
            }
            hu_changed = true;
            // The connection is closed before backup_db is called, so no reader or command from
            // this method is still open during the backup.
            cmd_Conn.Close();
            backup_db();
                        
        }

        /// <summary>
        /// Same sequence as dell_huupil, but it deletes huhangsa rows with huha '50', '0' or '31'
        /// and refreshes listView2 through load_gonghuil instead of listView1.
        /// </summary>
        private void dell_gonghuil(string aa)
        {    
            System.Data.OleDb.OleDbConnection cmd_Conn = new System.Data.OleDb.OleDbConnection(ConStr);
            cmd_Conn.Open();

            System.Data.OleDb.OleDbCommand cmd_dell = new System.Data.OleDb.OleDbCommand("delete from huhangsa where shmd = ? and huha in ('50', '0', '31') ", cmd_Conn);
            cmd_dell.Parameters.AddWithValue("@shmd", aa);
            cmd_dell.ExecuteNonQuery();
            
            //bogi
            System.Data.OleDb.OleDbCommand cmd_bu1 = new System.Data.OleDb.OleDbCommand("update bokgi set bogicol = '1', bnae = '' where bmd= ?", cmd_Conn);
            cmd_bu1.Parameters.AddWithValue("@bmd", aa);
            cmd_bu1.ExecuteNonQuery();

            System.Data.OleDb.OleDbCommand cmd_bu = new System.Data.OleDb.OleDbCommand("Select mdno From sm_md_haksa Where amd = ? ", cmd_Conn);
            cmd_bu.Parameters.AddWithValue("@amd", aa);
            System.Data.OleDb.OleDbDataReader reader_su = cmd_bu.ExecuteReader();

            reader_su.Read();
            // The same sm_md_haksa row requirement and mdno-minus-one index rule apply here as in
            // dell_huupil.
            int ddd = int.Parse(reader_su[0].ToString());
            reader_su.Close();
            ddd--;
            set_base_hugotoil_naeyoung(aa, ddd, cmd_Conn);
            setpillsu(cmd_Conn);
            load_gonghuil(cmd_Conn);
            set_yuil_ilsu(cmd_Conn);
            set_dangibanghak(cmd_Conn);

            try
            {
                set_cansisu_punsung(cmd_Conn);
            }
            catch
            {
            }
            // hu_changed is set only after the recomputation and refreshes complete, unless an
            // earlier statement throws.
            hu_changed = true;
            cmd_Conn.Close();
            backup_db();
        }

        /// <summary>
        /// Delete handler for listView1. With nothing selected it returns without touching the
        /// database.
        /// </summary>
        private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
            {
                return;
            }
            // Text is the first column, shmd, so the date key used for the delete is the one shown
            // in the list.
            string aa = this.listView1.SelectedItems[0].Text;
            dell_huupil(aa);
            // set_yeartable_ilsu runs after dell_huupil has closed its connection and called
            // backup_db.
            set_yeartable_ilsu(aa);
        }

        /// <summary>
        /// Delete handler for listView2; it follows the same pattern as the listView1 handler but
        /// calls dell_gonghuil.
        /// </summary>
        private void 삭제ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.listView2.SelectedItems.Count == 0)
            {
                return;
            }
            // Column 0 of listView2 is also shmd, as loaded by load_gonghuil and load_all.
            string aa = this.listView2.SelectedItems[0].Text;
            dell_gonghuil(aa);
            set_yeartable_ilsu(aa);
        }
    }
}
