/*
 * Loads and refreshes the Form_haksa view from an OLE DB database: per-day values from sm_md go
 * into hk, key dates from basesmmd go into paired labels, rows from huhangsa and dan go into two
 * list views, and hour differences go into colored labels. Many methods come in two overloads: one
 * opens and closes its own connection from ConStr, and the other reuses a connection the caller
 * already opened. haksa_com2_dayclick picks a command code, rewrites ranges of sm_md.bcolor and
 * hk[].Ilsu, then recomputes counts and hour labels, sets hangsa_changed and calls backup_db. The
 * context-menu handlers delete, edit or split the selected listView2 row and follow the same
 * refresh-then-backup order. Chasi lists from the database are shown with each number plus one,
 * and shown text is turned back with each number minus one before it is passed on.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using haksa_com1;
using dravalio.schoolmaster.loading_form;

using System.Data.OleDb;

namespace sm_main
{
    public partial class Form_haksa : System.Windows.Forms.Form
    {

        /// <summary>
        /// Sets menu texts and visibility from the ayear string, which is compared against "0" to
        /// "6". Any other value leaves the designer's texts and visibility alone and only assigns
        /// the images. For "1" to "6", the same-grade item's text starts with that digit, and the
        /// per-grade item whose suffix is one less is hidden ("1" hides the unsuffixed item). For
        /// example, "3" hides 학년행사분리하기ToolStripMenuItem2.
        /// </summary>
        private void set_context_menu()
        {
            // For "0", the same-grade split item is disabled, so its text, which does not start
            // with a digit, is never used as a grade by the click handler.
            if (ayear == "0")
            {
                동학년행사분리하기ToolStripMenuItem.Enabled = false;
                동학년행사분리하기ToolStripMenuItem.Text = "학년별 행사 분리하기";
                다른학년행사분리하기ToolStripMenuItem.Text = "학년별 행사 분리하기";
            }
            else if (ayear == "1")
            {
                동학년행사분리하기ToolStripMenuItem.Text = "1학년 행사 분리하기";
                학년행사분리하기ToolStripMenuItem.Visible = false;
            }
            else if (ayear == "2")
            {
                동학년행사분리하기ToolStripMenuItem.Text = "2학년 행사 분리하기";
                학년행사분리하기ToolStripMenuItem1.Visible = false;
            }
            else if (ayear == "3")
            {
                동학년행사분리하기ToolStripMenuItem.Text = "3학년 행사 분리하기";
                학년행사분리하기ToolStripMenuItem2.Visible = false;
            }
            else if (ayear == "4")
            {
                동학년행사분리하기ToolStripMenuItem.Text = "4학년 행사 분리하기";
                학년행사분리하기ToolStripMenuItem3.Visible = false;
            }
            else if (ayear == "5")
            {
                동학년행사분리하기ToolStripMenuItem.Text = "5학년 행사 분리하기";
                학년행사분리하기ToolStripMenuItem4.Visible = false;
            }
            else if (ayear == "6")
            {
                동학년행사분리하기ToolStripMenuItem.Text = "6학년 행사 분리하기";
                학년행사분리하기ToolStripMenuItem5.Visible = false;
            }

            수정ToolStripMenuItem.Image = img(".\\imag\\EditInformationHS");
            삭제ToolStripMenuItem.Image = img(".\\imag\\DeleteHS");
            다른날로복사하기ToolStripMenuItem.Image = img(".\\imag\\numm");
            // Both split items get the same image through a chained assignment.
            동학년행사분리하기ToolStripMenuItem.Image = 다른학년행사분리하기ToolStripMenuItem.Image = img(".\\imag\\SplitSubdocumentHS");
        }

        /// <summary>
        /// Copies every sm_md row into hk in reader order, starting at index 0. This query has no
        /// ORDER BY, unlike load_all, which orders by mdno, so hk[i] follows whatever order the
        /// provider returns. hk must have at least as many elements as there are rows.
        /// </summary>
        private void load_ilsu_nayoung()
        {
            int i = 0;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            OleDbCommand cmd = new OleDbCommand("Select bcolor, toolnaeyoung, amd From sm_md", Conn);
            OleDbDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // bcolor goes through byte.Parse, so any text outside 0–255, or any non-numeric
                // text, throws here and stops the load partway.
                hk[i].Ilsu = byte.Parse(rdr[0].ToString());
                hk[i].Naeyoung = rdr[1].ToString();
                hk[i].Month_day = rdr[2].ToString();
                i++;
            }
            rdr.Close();
            Conn.Close();
        }

        /// <summary>
        /// Same as the parameterless overload but uses the caller's open connection. Only the
        /// reader is closed, and the connection stays open for the caller.
        /// </summary>
        private void load_ilsu_nayoung(OleDbConnection Conn)
        {
            int i = 0;
            OleDbCommand cmd = new OleDbCommand("Select bcolor, toolnaeyoung, amd From sm_md", Conn);
            OleDbDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                hk[i].Ilsu = byte.Parse(rdr[0].ToString());
                hk[i].Naeyoung = rdr[1].ToString();
                hk[i].Month_day = rdr[2].ToString();
                i++;
            }
            rdr.Close();
        }

        /// <summary>
        /// The object parameter matches a callback signature and is not read. ShowDialog blocks the
        /// calling thread until the loading form closes, and the instance stays in loadform.
        /// </summary>
        private void view_startpage(object state)
        {
            loadform = new dravalio.schoolmaster.loading_form.Form1();
            loadform.ShowDialog();
        }

        /// <summary>
        /// Builds the label grids and the hour source that set_cansisu_punsung reads, so this
        /// method must run before either overload of set_cansisu_punsung.
        /// </summary>
        private void load_pusungsungsisu()
        {
            cansisu1 = new Label[] { label_sc11, label_sc12, label_sc13, label_sc14, label_sc15, label_sc16 };
            cansisu2 = new Label[] { label_sc21, label_sc22, label_sc23, label_sc24, label_sc25, label_sc26 };
            cansisu = new Label[] { label_sc31, label_sc32, label_sc33, label_sc34, label_sc35, label_sc36 };
            // cansisu_hak[i][j] is the label for row i and column j, matching the indexes of the
            // hour arrays. cansisu holds the six column-total labels.
            cansisu_hak = new Label[][] { cansisu1, cansisu2 };
            csff = new dravalio.schoolmaster.sisucan_form.Form1(1);
            // punsung_sisu is read once here. Later refreshes re-read only the other side of the
            // difference from csff.
            punsung_sisu = csff.get_punsung_sisu_hak(true);
        }
        /// <summary>
        /// For each of the 2 rows and 6 columns, shows csff.can_sisu_hak minus punsung_sisu, then
        /// shows column totals. Both arrays must be at least 2 by 6, or this throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void set_cansisu_punsung()
        {
            int[][] cansisu_hakgi = csff.can_sisu_hak;
            int[] t1 = new int[6];
            int[] t2 = new int[6];
            int[][] targets = new int[][] { t1, t2 };
            int s1r, s2r, sr, sp;
            int i, j;
            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    // Example: a value of 34 with a plan of 32 gives +2 (blue). A value of 30 with
                    // a plan of 33 gives -3 (red). Each row's difference is kept in targets for
                    // the totals loop.
                    s1r = cansisu_hakgi[i][j] - punsung_sisu[i][j];
                    string tmal = "확보된시수(" + cansisu_hakgi[i][j].ToString() + ") - 계획시수(" + punsung_sisu[i][j].ToString() + ")";
                    set_sisunum_color(s1r, cansisu_hak[i][j], cansisu_hakgi[i][j], tmal);
                    targets[i][j] = s1r;
                }
            }

            for (j = 0; j < 6; j++)
            {
                // Continuing the example, s2r = 2 + (-3) = -1 and sr = 34 + 30 = 64. sp = 64 -
                // (-1) = 65, which equals the sum of the two planned values, so the tooltip reads
                // 64 and 65 and the label shows red "-1".
                s2r = targets[0][j] + targets[1][j];
                sr = cansisu_hakgi[0][j] + cansisu_hakgi[1][j];
                sp = sr - s2r;
                string tmal = "확보된시수(" + sr.ToString() + ") - 계획시수(" + sp.ToString() + ")";
                set_sisunum_color(s2r, cansisu[j], sr, tmal);
            }
        }

        /// <summary>
        /// Same calculation as the parameterless overload, but the current hours come from
        /// csff.get_can_sisu_hak using the caller's connection instead of the can_sisu_hak
        /// property.
        /// </summary>
        private void set_cansisu_punsung(OleDbConnection Connsmmd)
        {
            int[][] cansisu_hakgi = csff.get_can_sisu_hak(Connsmmd);
            int[] t1 = new int[6];
            int[] t2 = new int[6];
            int[][] targets = new int[][] { t1, t2 };
            int s1r, s2r, sr, sp;
            int i, j;
            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 6; j++)
                {
                    s1r = cansisu_hakgi[i][j] - punsung_sisu[i][j];
                    string tmal = "확보된시수(" + cansisu_hakgi[i][j].ToString() + ") - 계획시수(" + punsung_sisu[i][j].ToString() + ")";
                    set_sisunum_color(s1r, cansisu_hak[i][j], cansisu_hakgi[i][j], tmal);
                    targets[i][j] = s1r;
                }
            }

            for (j = 0; j < 6; j++)
            {
                s2r = targets[0][j] + targets[1][j];
                sr = cansisu_hakgi[0][j] + cansisu_hakgi[1][j];
                sp = sr - s2r;
                string tmal = "확보된시수(" + sr.ToString() + ") - 계획시수(" + sp.ToString() + ")";
                set_sisunum_color(s2r, cansisu[j], sr, tmal);
            }
        }

        /// <summary>
        /// Colors and formats a difference by its sign. Positive is blue with an explicit "+", zero
        /// is green with a leading space, and negative is red with the minus sign from ToString.
        /// Each call replaces the label's previous tooltip with tmal.
        /// </summary>
        private void set_sisunum_color(int aa, Label bb, int sisu, string tmal)
        {
            if (aa > 0)
            {
                bb.ForeColor = Color.Blue;
                bb.Text = "+" + aa.ToString(); // 학년학기의 시수
            }
            else if (aa == 0)
            {
                bb.ForeColor = Color.Green;
                bb.Text = " " + aa.ToString();
            }
            else
            {
                bb.ForeColor = Color.Red;
                bb.Text = aa.ToString();
            }
            toolTip1.SetToolTip(bb, tmal);
        }

        /// <summary>
        /// Runs the steps that the cmm code selects. The connection opened here reaches only the
        /// overloads that take Conn; the parameterless calls open their own connection. mdm is a
        /// "start.end" string for "sc" and "wc", ism is the value for set_banghak_pilsu, and mdn is
        /// the start index for "7d".
        /// </summary>
        private void haksa_com2_dayclick(string cmm, byte ism, string mdm, int mdn)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            switch (cmm)
            {
                case "0":
                    setpillsu(Conn);
                    load_hangsail(Conn);
                    break;
                case "1":
                case "8":
                case "9":
                    setpillsu();
                    break;
                case "7d":
                    setpillsu();
                    load_hangsail();
                    set_bombanghae(mdn);
                    break;
                case "7":
                    setpillsu();
                    set_bombangset();
                    break;
                case "2":
                case "3":
                    setpillsu();
                    break;
                case "5":
                case "6":
                    setpillsu();
                    break;
                case "4":
                    setpillsu();
                    break;
                case "11":
                    load_hangsail(Conn);
                    load_data_to_listview2(Conn);
                    break;
                case "2a":
                case "3b":
                case "5a":
                case "6b":
                    setpillsu();
                    break;
                case "sc":
                    set_sobanggigan(mdm);
                    set_banghak_pilsu(ism);
                    break;
                case "wc":
                    set_wobanggigan(mdm);
                    set_banghak_pilsu(ism);
                    break;
                case "sc_set":
                    set_scbanggigan();
                    setpillsu();
                    break;
                case "wc_set":
                    set_wcbanggigan();
                    setpillsu();
                    break;
                case "10":
                    break;
                // An unrecognized code shows a message box but still falls through to the recount,
                // hangsa_changed and backup below.
                default:
                    MessageBox.Show("!");
                    break;
            }
            // Runs for every code, including "10", which does nothing in the switch. Any exception
            // from the hour refresh is discarded, so the connection close and backup_db still run.
            setilsu1(Conn);
            setilsu2(Conn);
            try
            {
                set_cansisu_punsung(Conn);
            }
            catch
            {
            }
            Conn.Close();
            hangsa_changed = true;
            backup_db();
        }

        /// <summary>
        /// Reads baseno for abase '2' and abase '3' from basesmmd. Each mdno strictly between them
        /// gets bcolor '12' in sm_md and Ilsu 12 in hk[mdno - 1]. Example: 200 and 205 update mdno
        /// 201 to 204, which are hk[200] to hk[203]. If the second value is at most the first plus
        /// one, nothing changes.
        /// </summary>
        private void set_scbanggigan()
        {
            int p1 = 0;
            int p2 = 0;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            OleDbCommand cmd4 = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", Conn);
            OleDbDataReader rdr4 = cmd4.ExecuteReader();
            // If no row matches, Read returns false and reading column 0 throws
            // InvalidOperationException.
            rdr4.Read();
            p1 = int.Parse(rdr4[0].ToString());
            rdr4.Close();

            OleDbCommand cmd5 = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", Conn);
            OleDbDataReader rdr5 = cmd5.ExecuteReader();
            rdr5.Read();
            p2 = int.Parse(rdr5[0].ToString());
            rdr5.Close();

            for (int P1 = p1 + 1; P1 < p2; P1++)
            {
                hk[P1 - 1].Ilsu = 12;
                // The Convert.ToInt32 round trip gives the same decimal text as P1.ToString().
                string point12 = Convert.ToInt32(P1.ToString()).ToString();
                OleDbCommand cmd6 = new OleDbCommand("update sm_md set bcolor = '12' where mdno = " + point12, Conn);
                cmd6.ExecuteNonQuery();
            }
            Conn.Close();
        }

        /// <summary>
        /// Splits ast on '.' into two integers. For each day strictly between them, copies that
        /// day's bogicol from bokgi (bno = day) into hk[day - 1].Ilsu and into sm_md.bcolor.
        /// Example: "180.200" updates days 181 to 199. If ast has no '.', start_end[1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void set_sobanggigan(string ast)
        {
            string[] start_end = ast.Split(new char[] { '.' });
            int p1 = int.Parse(start_end[0]);
            int p2 = int.Parse(start_end[1]);
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            for (int P1 = p1 + 1; P1 < p2; P1++)
            {
                string point1 = Convert.ToInt32(P1.ToString()).ToString();
                OleDbCommand cmd2 = new OleDbCommand("Select bogicol From bokgi Where bno = " + point1, Conn);
                OleDbDataReader rdr2 = cmd2.ExecuteReader();
                rdr2.Read();
                // A missing bokgi row makes this read throw. A value outside 0–255 fails
                // byte.Parse.
                byte balras = byte.Parse(rdr2[0].ToString());
                rdr2.Close();

                hk[P1 - 1].Ilsu = balras;
                string point15 = Convert.ToInt32(P1.ToString()).ToString();
                string point4 = balras.ToString();
                OleDbCommand cmd3 = new OleDbCommand("update sm_md set bcolor = '" + point4 + "' where mdno = " + point15, Conn);
                cmd3.ExecuteNonQuery();
            }
            Conn.Close();
        }

        /// <summary>
        /// Same pattern as set_scbanggigan, but the bounds come from abase '5' and abase '6', and
        /// the value written is 13.
        /// </summary>
        private void set_wcbanggigan()
        {
            int p1 = 0;
            int p2 = 0;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            OleDbCommand cmd4 = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", Conn);
            OleDbDataReader rdr4 = cmd4.ExecuteReader();
            rdr4.Read();
            p1 = int.Parse(rdr4[0].ToString());
            rdr4.Close();

            OleDbCommand cmd5 = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", Conn);
            OleDbDataReader rdr5 = cmd5.ExecuteReader();
            rdr5.Read();
            p2 = int.Parse(rdr5[0].ToString());
            rdr5.Close();

            for (int P1 = p1 + 1; P1 < p2; P1++)
            {
                hk[P1 - 1].Ilsu = 13;
                string point12 = Convert.ToInt32(P1.ToString()).ToString();
                OleDbCommand cmd6 = new OleDbCommand("update sm_md set bcolor = '13' where mdno = " + point12, Conn);
                cmd6.ExecuteNonQuery();
            }
            Conn.Close();
        }

        /// <summary>
        /// Same body as set_sobanggigan: copies bokgi values into hk and sm_md for the days
        /// strictly between the two numbers in ast.
        /// </summary>
        private void set_wobanggigan(string ast)
        {
            string[] start_end = ast.Split(new char[] { '.' });
            int p1 = int.Parse(start_end[0]);
            int p2 = int.Parse(start_end[1]);
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            for (int P1 = p1 + 1; P1 < p2; P1++)
            {
                string point1 = Convert.ToInt32(P1.ToString()).ToString();
                OleDbCommand cmd2 = new OleDbCommand("Select bogicol From bokgi Where bno = " + point1, Conn);
                OleDbDataReader rdr2 = cmd2.ExecuteReader();
                rdr2.Read();
                byte balras = byte.Parse(rdr2[0].ToString());
                rdr2.Close();

                hk[P1 - 1].Ilsu = balras;
                string point15 = Convert.ToInt32(P1.ToString()).ToString();
                string point4 = balras.ToString();
                OleDbCommand cmd3 = new OleDbCommand("update sm_md set bcolor = '" + point4 + "' where mdno = " + point15, Conn);
                cmd3.ExecuteNonQuery();
            }
            Conn.Close();
        }

        /// <summary>
        /// Reads baseno for abase '7', then sets every later day up to 365 to 30 in both hk and
        /// sm_md. Example: 360 updates mdno 361 to 365, which are hk[360] to hk[364]. hk must
        /// therefore hold at least 365 elements.
        /// </summary>
        private void set_bombangset()
        {
            int pyear = 0;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            OleDbCommand cmd10 = new OleDbCommand("Select baseno From basesmmd Where abase = '7' ", Conn);
            OleDbDataReader rdr10 = cmd10.ExecuteReader();
            rdr10.Read();
            pyear = int.Parse(rdr10[0].ToString());
            rdr10.Close();

            for (int py = pyear + 1; py < 366; py++)
            {
                hk[py - 1].Ilsu = 30;
                string point12 = Convert.ToInt32(py.ToString()).ToString();
                OleDbCommand cmd6 = new OleDbCommand("update sm_md set bcolor = '30' where mdno = " + point12, Conn);
                cmd6.ExecuteNonQuery();
            }
            Conn.Close();
        }

        /// <summary>
        /// Copies bokgi values into hk and sm_md for every day from ss + 1 to 365. The "7d" code
        /// calls this, while "7" calls set_bombangset to write the fixed value 30.
        /// </summary>
        private void set_bombanghae(int ss)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            for (int pys = ss + 1; pys < 366; pys++)
            {
                string point1 = Convert.ToInt32(pys.ToString()).ToString();
                OleDbCommand cmd2 = new OleDbCommand("Select bogicol From bokgi Where bno = " + point1, Conn);
                OleDbDataReader rdr2 = cmd2.ExecuteReader();
                rdr2.Read();
                byte balras = byte.Parse(rdr2[0].ToString());
                rdr2.Close();

                hk[pys - 1].Ilsu = balras;
                string point15 = Convert.ToInt32(pys.ToString()).ToString();
                string point4 = balras.ToString();
                OleDbCommand cmd3 = new OleDbCommand("update sm_md set bcolor = '" + point4 + "' where mdno = " + point15, Conn);
                cmd3.ExecuteNonQuery();
            }
            Conn.Close();
        }

        /// <summary>
        /// Clears and disables the seven label pairs, then enables and fills each pair whose abase
        /// ("1" to "7") has a row in basesmmd. Rows with other abase values are ignored here,
        /// unlike in load_all. If abase is duplicated, the last row read sets the text.
        /// set_jongup_pre then fills label_wst and label_wla when they are blank.
        /// </summary>
        private void setpillsu()
        {
            label1_si.Enabled = false;
            label1_sust.Enabled = false;
            label1_sula.Enabled = false;
            label1_two.Enabled = false;
            label1_wist.Enabled = false;
            label1_wila.Enabled = false;
            label1_jong.Enabled = false;
            label_si.Text = "";
            label_sst.Text = "";
            label_sla.Text = "";
            label_two.Text = "";
            label_wst.Text = "";
            label_wla.Text = "";
            label_jong.Text = "";
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            OleDbCommand cmd3 = new OleDbCommand("Select abase, basemd From basesmmd", Conn);
            OleDbDataReader rdr3 = cmd3.ExecuteReader();
            while (rdr3.Read())
            {
                string p1 = rdr3[0].ToString();
                if (p1 == "1")
                {
                    label1_si.Enabled = true;
                    label_si.Text = rdr3[1].ToString();
                }
                else if (p1 == "2")
                {
                    label1_sust.Enabled = true;
                    label_sst.Text = rdr3[1].ToString();
                }
                else if (p1 == "3")
                {
                    label1_sula.Enabled = true;
                    label_sla.Text = rdr3[1].ToString();
                }
                else if (p1 == "4")
                {
                    label1_two.Enabled = true;
                    label_two.Text = rdr3[1].ToString();
                }
                else if (p1 == "5")
                {
                    label1_wist.Enabled = true;
                    string wst_s = rdr3[1].ToString();
                    // The exact strings "2.28" and "2.29" are shown as blank for abase 5 and abase
                    // 6, which lets set_jongup_pre compute replacement values afterwards.
                    if (wst_s == "2.28" || wst_s == "2.29")
                    {
                        wst_s = "";
                    }
                    label_wst.Text = wst_s;
                }
                else if (p1 == "6")
                {
                    label1_wila.Enabled = true;
                    string wla_s = rdr3[1].ToString();
                    if (wla_s == "2.28" || wla_s == "2.29")
                    {
                        wla_s = "";
                    }
                    label_wla.Text = wla_s;
                }
                else if (p1 == "7")
                {
                    label1_jong.Enabled = true;
                    label_jong.Text = rdr3[1].ToString();
                }
            }
            rdr3.Close();
            Conn.Close();
            set_jongup_pre();
        }

        /// <summary>
        /// Same as the parameterless setpillsu but reads through the caller's connection and leaves
        /// it open.
        /// </summary>
        private void setpillsu(OleDbConnection Conn)
        {
            label1_si.Enabled = false;
            label1_sust.Enabled = false;
            label1_sula.Enabled = false;
            label1_two.Enabled = false;
            label1_wist.Enabled = false;
            label1_wila.Enabled = false;
            label1_jong.Enabled = false;
            label_si.Text = "";
            label_sst.Text = "";
            label_sla.Text = "";
            label_two.Text = "";
            label_wst.Text = "";
            label_wla.Text = "";
            label_jong.Text = "";
            OleDbCommand cmd3 = new OleDbCommand("Select abase, basemd From basesmmd", Conn);
            OleDbDataReader rdr3 = cmd3.ExecuteReader();
            while (rdr3.Read())
            {
                string p1 = rdr3[0].ToString();
                if (p1 == "1")
                {
                    label1_si.Enabled = true;
                    label_si.Text = rdr3[1].ToString();
                }
                else if (p1 == "2")
                {
                    label1_sust.Enabled = true;
                    label_sst.Text = rdr3[1].ToString();
                }
                else if (p1 == "3")
                {
                    label1_sula.Enabled = true;
                    label_sla.Text = rdr3[1].ToString();
                }
                else if (p1 == "4")
                {
                    label1_two.Enabled = true;
                    label_two.Text = rdr3[1].ToString();
                }
                else if (p1 == "5")
                {
                    label1_wist.Enabled = true;
                    string wst_s = rdr3[1].ToString();
                    if (wst_s == "2.28" || wst_s == "2.29")
                    {
                        wst_s = "";
                    }
                    label_wst.Text = wst_s;
                }
                else if (p1 == "6")
                {
                    label1_wila.Enabled = true;
                    string wla_s = rdr3[1].ToString();
                    if (wla_s == "2.28" || wla_s == "2.29")
                    {
                        wla_s = "";
                    }
                    label_wla.Text = wla_s;
                }
                else if (p1 == "7")
                {
                    label1_jong.Enabled = true;
                    label_jong.Text = rdr3[1].ToString();
                }
            }
            rdr3.Close();
            set_jongup_pre();
        }

        /// <summary>
        /// Called after set_sobanggigan or set_wobanggigan. A value from 8 to 11 clears and
        /// disables one label pair: 8 for sst, 9 for sla, 10 for wst, 11 for wla. Any other value
        /// changes nothing.
        /// </summary>
        private void set_banghak_pilsu(byte bk)
        {
            if (bk == 8)
            {
                label1_sust.Enabled = false;
                label_sst.Text = "";
            }
            else if (bk == 9)
            {
                label1_sula.Enabled = false;
                label_sla.Text = "";
            }
            else if (bk == 10)
            {
                label1_wist.Enabled = false;
                label_wst.Text = "";
            }
            else if (bk == 11)
            {
                label1_wila.Enabled = false;
                label_wla.Text = "";
            }
        }

        /// <summary>
        /// Wraps the connection overload with its own open and close.
        /// </summary>
        private void load_hangsail()
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            load_hangsail(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Refills listView2 from huhangsa rows whose huha is '4' or '6', sorted by huno, huyear,
        /// huchasi. huno is used only for sorting and is not shown. The menu handlers read subitem
        /// 1 as the content, 2 as huyear and 3 as the chasi list, so they depend on this column
        /// order.
        /// </summary>
        private void load_hangsail(OleDbConnection Conn)
        {
            listView2.Items.Clear();
            OleDbCommand cmd2 = new OleDbCommand("Select shmd, nayoung, huyear, huchasi, husubj, huno From huhangsa Where huha = '4' or huha = '6' order by huno, huyear, huchasi", Conn);
            OleDbDataReader rdr2 = cmd2.ExecuteReader();
            while (rdr2.Read())
            {
                // Turns the stored chasi list into its displayed form, with each number plus one.
                string p3 = fix_chasi_p1(rdr2[3].ToString());
                ListViewItem lvi2 = new ListViewItem(new string[] { rdr2[0].ToString(), rdr2[1].ToString(), rdr2[2].ToString(), p3, rdr2[4].ToString() });
                listView2.Items.Add(lvi2);
            }
            rdr2.Close();
            refresh_hsubjsisu(Conn);
        }

        /// <summary>
        /// Full reload over one connection: hk, the date labels (including abase 8 and 9), both
        /// list views, the day counts, the hour labels and refresh_hsubjsisu. Other handlers call
        /// it after a change to an event's date.
        /// </summary>
        private void load_all()
        {
            int i = -1;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            OleDbDataReader rdr, rdr2, rdr3;
            Conn.Open();
            #region 월일 내용, 날짜 표시를 위한 내용생성
            OleDbCommand cmd = new OleDbCommand("Select bcolor, toolnaeyoung, amd From sm_md order by mdno", Conn);
            rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // i starts at -1 and is incremented before use, so the first row lands in hk[0].
                // ORDER BY mdno keeps hk[k] aligned with mdno k + 1, which the range methods index
                // as hk[mdno - 1].
                i++;
                hk[i].Ilsu = byte.Parse(rdr[0].ToString());
                hk[i].Naeyoung = rdr[1].ToString();
                hk[i].Month_day = rdr[2].ToString();
            }
            rdr.Close();
            #endregion
            #region 방학일 설정 표시
            label1_si.Enabled = label1_sust.Enabled = label1_sula.Enabled =
                label1_two.Enabled = label1_wist.Enabled = label1_wila.Enabled =
                label1_jong.Enabled = false;
            label_si.Text = "";
            label_sst.Text = "";
            label_sla.Text = "";
            label_two.Text = "";
            label_wst.Text = "";
            label_wla.Text = "";
            label_jong.Text = "";
            OleDbCommand cmd3 = new OleDbCommand("Select abase, basemd, baseno From basesmmd", Conn);
            rdr2 = cmd3.ExecuteReader();
            while (rdr2.Read())
            {
                string p1 = rdr2[0].ToString();
                if (p1 == "1")
                {
                    label1_si.Enabled = true;
                    label_si.Text = rdr2[1].ToString();
                }
                else if (p1 == "2")
                {
                    label1_sust.Enabled = true;
                    label_sst.Text = rdr2[1].ToString();
                }
                else if (p1 == "3")
                {
                    label1_sula.Enabled = true;
                    label_sla.Text = rdr2[1].ToString();
                }
                else if (p1 == "4")
                {
                    label1_two.Enabled = true;
                    label_two.Text = rdr2[1].ToString();
                    // st2_mdno is set only while it is empty, so the first abase "4" baseno read
                    // is kept across later calls to load_all.
                    if (st2_mdno == "")
                    {
                        st2_mdno = rdr2[2].ToString();
                    }
                }
                else if (p1 == "5")
                {
                    label1_wist.Enabled = true;
                    string wst_s = rdr2[1].ToString();
                    if (wst_s == "2.28" || wst_s == "2.29")
                    {
                        wst_s = "";
                    }
                    label_wst.Text = wst_s;
                }
                else if (p1 == "6")
                {
                    label1_wila.Enabled = true;
                    string wla_s = rdr2[1].ToString();
                    if (wla_s == "2.28" || wla_s == "2.29")
                    {
                        wla_s = "";
                    }
                    label_wla.Text = wla_s;
                }
                else if (p1 == "7")
                {
                    label1_jong.Enabled = true;
                    label_jong.Text = rdr2[1].ToString();
                }
                else if (p1 == "8")
                {
                    label1_iphaksik.Enabled = true;
                    label_ipjaksik.Text = rdr2[1].ToString();
                }
                else if (p1 == "9")
                {
                    label1_jolupsik.Enabled = true;
                    label_jolupsik.Text = rdr2[1].ToString();
                }
            }
            rdr2.Close();
            set_jongup_pre();
            #endregion
            #region 학년행사,학교행사 리스뷰
            listView2.Items.Clear();
            OleDbCommand cmd2 = new OleDbCommand("Select shmd, nayoung, huyear, huchasi, husubj, huno From huhangsa Where huha = '4' or huha = '6' order by huno, huyear, huchasi", Conn);
            rdr3 = cmd2.ExecuteReader();
            while (rdr3.Read())
            {
                string p3 = fix_chasi_p1(rdr3[3].ToString());
                ListViewItem lvi2 = new ListViewItem(new string[] { rdr3[0].ToString(), rdr3[1].ToString(), rdr3[2].ToString(), p3, rdr3[4].ToString() });
                listView2.Items.Add(lvi2);
            }
            rdr3.Close();
            #endregion
            #region 단원 리스뷰
            listView1.Items.Clear();
            // Refills listView1 from dan, sorted by mdno, y0, chasi, with the chasi list shown
            // plus one.
            OleDbCommand cmd4 = new OleDbCommand("Select md, mdlong, y0, chasi From dan order by mdno, y0, chasi", Conn);
            rdr3 = cmd4.ExecuteReader();
            while (rdr3.Read())
            {
                ListViewItem lvi1 = new ListViewItem(new string[] { rdr3[0].ToString(), rdr3[1].ToString(), rdr3[2].ToString(), fix_chasi_p1(rdr3[3].ToString()) });
                listView1.Items.Add(lvi1);
            }
            rdr3.Close();
            #endregion
            setilsu1(Conn);
            setilsu2(Conn);
            try
            {
                // Any exception from the hour refresh is swallowed, so refresh_hsubjsisu and the
                // connection close still run.
                set_cansisu_punsung(Conn);
            }
            catch
            {
            }
            refresh_hsubjsisu(Conn);
            Conn.Close();
        }

        /// <summary>
        /// Acts only when label_wst is blank. label_wla becomes "2." followed by the yun2 value
        /// from the ayear section of .\inis.ini. If label_jong equals that text, both labels are
        /// cleared. Otherwise label_wst is set to the day after label_jong, in "month.day" form.
        /// </summary>
        private void set_jongup_pre()
        {
            try
            {
                if (label_wst.Text == "")
                {
                    string han = dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "yun2");
                    label_wla.Text = "2." + han;
                    if (label_jong.Text == label_wla.Text)
                    {
                        label_wst.Text = label_wla.Text = "";
                    }
                    else
                    {
                        int w1 = int.Parse(dravalio.schoolmaster.inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"));
                        string[] asus = label_jong.Text.Split(new char[] { '.' });
                        // If label_jong's month is "1" or "2", the year is the ini ayear value
                        // plus one. With jong "2.14" the DateTime is built in year ayear + 1 and
                        // the result is "2.15". With jong "12.31" the year is ayear itself, and
                        // AddDays rolls the result over to "1.1".
                        if (asus[0] == "1" || asus[0] == "2")
                        {
                            w1++;
                        }

                        DateTime today = new DateTime(w1, int.Parse(asus[0]), int.Parse(asus[1]));
                        DateTime tomorrow = today.AddDays(1);
                        label_wst.Text = tomorrow.Month.ToString() + "." + tomorrow.Day.ToString();
                    }
                }
            }
            catch
            {
                // Any failure, such as a missing ini value, a blank label_jong (asus[1] is then
                // missing or int.Parse("") fails) or a day that does not exist, blanks both
                // labels.
                label_wst.Text = label_wla.Text = "";
            }
        }

        /// <summary>
        /// Adds one to each comma-separated number: "0,2,5" becomes "1,3,6". An empty input returns
        /// "". Non-numeric entries throw FormatException.
        /// </summary>
        private string fix_chasi_p1(string cc)
        {
            if (cc == "")
            {
                return "";
            }
            string aa2 = "";
            string[] cc_list = cc.Split(new char[] { ',' });
            foreach (string ss in cc_list)
            {
                int p1 = int.Parse(ss) + 1;
                aa2 = aa2 + p1.ToString() + ",";
            }
            return aa2.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// The inverse of fix_chasi_p1: "1,3,6" becomes "0,2,5". It turns the displayed text back
        /// before it is passed to the database methods.
        /// </summary>
        private string fix_chasi_m1(string cc)
        {
            if (cc == "")
            {
                return "";
            }
            string aa2 = "";
            string[] cc_list = cc.Split(new char[] { ',' });
            foreach (string ss in cc_list)
            {
                int p1 = int.Parse(ss) - 1;
                aa2 = aa2 + p1.ToString() + ",";
            }
            return aa2.TrimEnd(new char[] { ',' });
        }

        #region 리스트뷰,콘텍스트메뉴
        /// <summary>
        /// Requires a selected listView2 row; SelectedItems[0] throws ArgumentOutOfRangeException
        /// when nothing is selected. The row text must be "month.day", because jjd[1] is used to
        /// build the confirmation message.
        /// </summary>
        private void 삭제ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int aa = listView2.SelectedItems[0].Index;
            string[] jjd = listView2.SelectedItems[0].Text.Split(new char[] { '.' });
            string confirm_msg = jjd[0] + "월 " + jjd[1] + "일 《 " + listView2.SelectedItems[0].SubItems[1].Text + " 》을 정말로 삭제하시겠습니까?";

            dravalio.schoolmaster.kjuclass.Form1 sisufm = new dravalio.schoolmaster.kjuclass.Form1(2, true, confirm_msg, "예", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion.가운데);
            sisufm.quavavex_margin_x = 20;
            sisufm.quavavex_image_view = true;
            sisufm.quavavex_image_size = new Size(40, 40);
            sisufm.quavavex_image = dravalio.schoolmaster.kjuclass.Form1.image_selection.warning;
            sisufm.quavavex_Parent_location = Location;
            sisufm.quavavex_Parent_size = Size;
            sisufm.quavavex_X_move = -10;
            DialogResult sff = sisufm.ShowDialog();
            // Only Yes continues. No and Cancel return before any database work.
            if (sff == DialogResult.Yes)
            {
            }
            else if (sff == DialogResult.No)
            {
                return;
            }
            else if (sff == DialogResult.Cancel)
            {
                return;
            }
            sisufm.Dispose();

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // repair_hangsa_jindo runs only when ayear is not "0", and it runs before
            // dell_hangsail, while the selected row still holds the values being removed.
            string chasi_m = fix_chasi_m1(listView2.SelectedItems[0].SubItems[3].Text);
            if (ayear != "0")
            {
                repair_hangsa_jindo(listView2.SelectedItems[0].Text, listView2.SelectedItems[0].SubItems[1].Text, chasi_m, Conn);
            }
            dell_hangsail(listView2.SelectedItems[0].Text, listView2.SelectedItems[0].SubItems[1].Text, listView2.SelectedItems[0].SubItems[2].Text, chasi_m, Conn);
            hangsa_changed = true;
            // The recounts, the hour refresh and the backup reuse the connection that the delete
            // used.
            setilsu1(Conn);
            setilsu2(Conn);
            try
            {
                set_cansisu_punsung(Conn);
            }
            catch
            {
            }
            Conn.Close();
            backup_db();
            try
            {
                // Scrolls back to the old index. If that index no longer exists, the exception is
                // ignored.
                listView2.EnsureVisible(aa);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens Form_hangsan for the selected event. Its year comes from sm_md_haksa for the row's
        /// month.day, and its month and day are split from the row text. A missing sm_md_haksa row
        /// makes rdrf[0] throw.
        /// </summary>
        private void 수정ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int aa = listView2.SelectedItems[0].Index;
            string jjp1 = listView2.SelectedItems[0].SubItems[1].Text;
            string jjp2 = listView2.SelectedItems[0].SubItems[2].Text;
            string jjp4 = fix_chasi_m1(listView2.SelectedItems[0].SubItems[3].Text);
            string mdno = listView2.SelectedItems[0].Text;

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            OleDbCommand cmdf = new OleDbCommand("Select ay From sm_md_haksa where amd = ?", Conn);
            cmdf.Parameters.AddWithValue("@amd", mdno);
            OleDbDataReader rdrf = cmdf.ExecuteReader();
            rdrf.Read();
            string ayh = rdrf[0].ToString();
            rdrf.Close();
            Conn.Close();

            Form_hangsan hsfm = new Form_hangsan(jjp1, jjp2, jjp4, mdno);
            string[] mdnos = mdno.Split(new char[] { '.' });
            hsfm.Mm = mdnos[0];
            hsfm.Dd = mdnos[1];
            hsfm.Yy = ayh;
            hsfm.Month_day_come = mdno;
            hsfm.Canedit_day = true;
            hsfm.ShowDialog();
            if (hsfm.DialogResult == DialogResult.OK)
            {
                string mdno2 = hsfm.Month_day_come;
                hsfm.Dispose();
                dell_hangsail_edit(mdno2, jjp1, jjp2, jjp4);
                // When the dialog returns a different date, set_ilsu_nae_sm_md runs for the old
                // date and load_all reloads everything. Otherwise only the counts and hours below
                // are refreshed.
                if (mdno2 != mdno)
                {
                    OleDbConnection Conn2 = new OleDbConnection(ConStr);
                    Conn2.Open();
                    set_ilsu_nae_sm_md(Conn2, mdno);
                    Conn2.Close();
                    load_all();
                }
                hangsa_changed = true;
                // These parameterless overloads each open their own connection, because Conn was
                // already closed before the dialog was shown.
                setilsu1();
                setilsu2();
                set_cansisu_punsung();
                backup_db();
            }
            else
            {
                hsfm.Dispose();
            }
            try
            {
                listView2.EnsureVisible(aa);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Splits the selected event through Form_hangsa(1).separate_hangsa_toyear, passing the
        /// grade, the date, the content, the chasi list turned back to stored form, and the huyear
        /// column. It then runs set_ilsu_nae_sm_md for that date and a full load_all.
        /// </summary>
        private void 동학년행사분리하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The grade is the first character of the clicked item's text. For example, "3학년 행사
            // 분리하기" gives "3", which is why set_context_menu puts the digit first.
            string hny = ((ToolStripMenuItem)sender).Text[0].ToString();
            Form_hangsa hfm = new Form_hangsa(1);
            string chasi_m = fix_chasi_m1(listView2.SelectedItems[0].SubItems[3].Text);
            hfm.separate_hangsa_toyear(hny, listView2.SelectedItems[0].Text,
                listView2.SelectedItems[0].SubItems[1].Text, chasi_m, listView2.SelectedItems[0].SubItems[2].Text);
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            set_ilsu_nae_sm_md(Conn, listView2.SelectedItems[0].Text);
            Conn.Close();
            load_all();
            hangsa_changed = true;
            backup_db();
        }

        /// <summary>
        /// Same body as the same-grade handler. The grade again comes from the first character of
        /// the clicked item's text.
        /// </summary>
        private void 학년행사분리하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string hny = ((ToolStripMenuItem)sender).Text[0].ToString();
            Form_hangsa hfm = new Form_hangsa(1);
            string chasi_m = fix_chasi_m1(listView2.SelectedItems[0].SubItems[3].Text);
            hfm.separate_hangsa_toyear(hny, listView2.SelectedItems[0].Text,
                listView2.SelectedItems[0].SubItems[1].Text, chasi_m, listView2.SelectedItems[0].SubItems[2].Text);
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // Reads the selected row's date again after the split, before load_all clears and
            // refills listView2.
            set_ilsu_nae_sm_md(Conn, listView2.SelectedItems[0].Text);
            Conn.Close();
            load_all();
            hangsa_changed = true;
            backup_db();
        }
        #endregion
    }
}
