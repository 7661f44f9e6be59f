/*
 * Handles week selection and panel layout for the weekmain_com control. set_weekhak reads week
 * rows from sm_md.mdb into two pairs of parallel lists: raw pw week numbers in weekhak1 and
 * weekhak2, and display entries in hakgi1_fix and hakgi2_fix. set_week_gigan loads one of the
 * display lists into comboBox1 according to comboBox2. A comboBox1 change maps the selected index
 * back to CurrentWeekNumber through the matching weekhak list before loading that week's data. The
 * comboBox2 handler also switches ConStr between sj1.mdb and sj2.mdb, and check box handlers save
 * their state to smm.ini and restack the selected tab's panels, with set_max_pgysi resizing panels
 * before it restacks.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace weekmain_com
{
    public sealed partial class weekmain_com : UserControl
    {
        /// <summary>
        /// Builds a suffix for a sungnae text according to mode jj. Mode "1" yields a line break
        /// followed by the whole text, and mode "2" yields a space plus the bracketed prefix from
        /// get_sungchicode. An empty input or any other mode yields an empty string, so sungnae
        /// "[A1]abc" with jj "2" returns " [A1]".
        /// </summary>
        string get_sungchi_view(string sungnae, string jj)
        {
            if (sungnae == "" || jj == "" )
            {
                return "";
            }

            if (jj == "1")
            {
                return "\r\n" + sungnae;
            }
            else if (jj == "2")
            {
                return " " + get_sungchicode(sungnae);
            }

            return "";
        }

        /// <summary>
        /// Returns the text up to and including the first ']' when the input contains at least one
        /// ']', and an empty string otherwise. Splitting "[A1]abc" gives "[A1" and "abc", so the
        /// result is "[A1]"; "abc" splits into one piece and returns "".
        /// </summary>
        string get_sungchicode(string nn)
        {
            string[] strArr = nn.Split(new char[] { ']' });

            if (strArr.Length >= 2)
            {
                return strArr[0] + "]";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Writes day captions into two parallel rows of six labels, using the six weekday names in
        /// strArrOilbell for slots 0 to 5.
        /// </summary>
        void set_yuil()
        {
            Label[] la = new Label[] { label_1, label_2, label_3, label_4, label_5, label_6 };
            Label[] la2 = new Label[] { label2_1, label2_2, label2_3, label2_4, label2_5, label2_6 };

            // All twelve labels are blanked first, so any slot the loop below does not reach stays
            // empty.
            for (int i = 0; i < 6; i++)
            {
                la[i].Text = "";
                la2[i].Text = "";
            }

            string[] strArrOilbell = new string[] { "월", "화", "수", "목", "금", "토" };

            string[] strArr;
            int ii = yu_first;
            // Walks arrmd from startyouil in steps of 10 while the index is below arrsub.Count,
            // filling slots from yu_first upward. ii has no bound here, so the number of steps
            // must not exceed 6 - yu_first or la[ii] goes out of range.
            for (int ij = startyouil; ij < arrsub.Count; ij += 10)
            {
                // Only the part after the first '.' is used as the day, so the value needs at
                // least one '.'. For example "3.15" in slot 0 gives "월 (15일)" on the first row and
                // "15일\r\n(월)" on the second.
                strArr = arrmd[ij].Split(new char[] { '.' });
                la[ii].Text = strArrOilbell[ii] + " (" + strArr[1] + "일)";
                la2[ii].Text = strArr[1] + "일\r\n(" + strArrOilbell[ii] + ")";
                ii += 1;
            }
        }

        /// <summary>
        /// Sets BackgroundImage on the undo, redo and both week-step picture boxes. The week-step
        /// boxes later get their foreground Image from set_picturebox_color and the MouseDown
        /// handlers.
        /// </summary>
        void set_buttonimage()
        {
            this.pictureBox_undo.BackgroundImage = global::weekmain_com.Properties.Resources.blue17_back_b7;
            this.pictureBox_redo.BackgroundImage = global::weekmain_com.Properties.Resources.blue17_next_b7;
            this.pictureBox2.BackgroundImage = global::weekmain_com.Properties.Resources.blue02_next_g;
            this.pictureBox1.BackgroundImage = global::weekmain_com.Properties.Resources.blue02_back_g;
        }
        /// <summary>
        /// Returns the hakgi1 and hakgi2 entries as a two-element array. Through the out lists it
        /// also returns one caption per entry built by get_week_label, so index i of each caption
        /// list matches index i of the corresponding returned list.
        /// </summary>
        public List<string>[] get_juganweek_gigan(out List<string> gigan_label_1hak, out List<string> gigan_label_2hak)
        {
            // set_weekhak has to run first because it fills hakgi1_fix and hakgi2_fix, which the
            // loops below read.
            set_weekhak();

            List<string> hakgi1_ = new List<string>();
            List<string> hakgi2_ = new List<string>();

            gigan_label_1hak = new List<string>();
            gigan_label_2hak = new List<string>();

            // Entries are copied into new lists, so adding to or removing from the returned lists
            // leaves hakgi1_fix and hakgi2_fix unchanged.
            foreach (string st in hakgi1_fix)
            {
                hakgi1_.Add(st);
                gigan_label_1hak.Add(get_week_label(st, "1"));
            }

            foreach (string st in hakgi2_fix)
            {
                hakgi2_.Add(st);
                gigan_label_2hak.Add(get_week_label(st, "2"));
            }

            return new List<string>[] { hakgi1_, hakgi2_ };
        }
        /// <summary>
        /// For each row of ypone and then of yptwo, appends the raw pw value to weekhak1 or
        /// weekhak2 and a display entry to hakgi1_fix or hakgi2_fix, both at the same position.
        /// set_weeknum depends on this alignment to turn a comboBox1 index into a week number.
        /// </summary>
        void set_weekhak()
        {
            List<string>[] hakgigan_first;
            List<string>[] weeklist_first;
            List<string>[] Month_first;
            List<string>[] Moyil_first;
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();
            // Fills the out lists from the open connection. Index 0 of Moyil_first and
            // weeklist_first serves ypone and index 1 serves yptwo, and a pw found at position ij
            // of Moyil_first takes its label from weeklist_first at the same ij.
            new dravalio.schoolmaster.g_siilsu_get.Form1(1).month_week_gigan_per_hakgi_autoAdj(
                out hakgigan_first,
                out weeklist_first, out Month_first, out Moyil_first,
                conn);

            // Rows come back ordered by pw, so the single Read puts the smallest pw in yptwo into
            // stt. int.Parse throws if that value is not an integer, and reading mdreader[0]
            // throws when yptwo has no rows.
            OleDbCommand Dcmd = new OleDbCommand("Select pw From yptwo order by pw", conn);
            OleDbDataReader mdreader = Dcmd.ExecuteReader();
            mdreader.Read();
            stt = int.Parse(mdreader[0].ToString());
            mdreader.Close();
            
            OleDbCommand cmd = new OleDbCommand("Select pw, pd From ypone order by pw", conn);
            mdreader = cmd.ExecuteReader();
            while (mdreader.Read())
            {
                weekhak1.Add(mdreader[0].ToString());
                // A pw not found in Moyil_first[0] (IndexOf gives -1) becomes a "<방학> (pd)" entry;
                // otherwise it becomes the week label plus "주". For example, pw "12" at ij 3 with
                // weeklist_first[0][3] = "4" and pd "3.2~3.7" adds "4주 (3.2~3.7)".
                int ij = Moyil_first[0].IndexOf(mdreader[0].ToString());
                if (ij == -1)
                {
                    hakgi1_fix.Add("<방학> (" + mdreader[1].ToString() + ")");
                }
                else
                {
                    hakgi1_fix.Add(weeklist_first[0][ij] + "주 (" + mdreader[1].ToString() + ")");
                }
            }
            mdreader.Close();

            // Applies the same mapping to yptwo, but against index 1 of Moyil_first and
            // weeklist_first.
            cmd = new OleDbCommand("Select pw, pd From yptwo order by pw", conn);
            mdreader = cmd.ExecuteReader();
            while (mdreader.Read())
            {
                weekhak2.Add(mdreader[0].ToString());
                int ij = Moyil_first[1].IndexOf(mdreader[0].ToString());
                if (ij == -1)
                {
                    hakgi2_fix.Add("<방학> (" + mdreader[1].ToString() + ")");
                }
                else
                {
                    hakgi2_fix.Add(weeklist_first[1][ij] + "주 (" + mdreader[1].ToString() + ")");
                }
            }
            mdreader.Close();

            conn.Close();

        }

        /// <summary>
        /// Refills comboBox1 from hakgi1_fix when comboBox2 has index 0 and from hakgi2_fix for any
        /// other index, in the same order as set_weekhak appended them.
        /// </summary>
        void set_week_gigan()
        {
            comboBox1.Items.Clear();
          
            if (comboBox2.SelectedIndex == 0)
            {
                foreach (string st in hakgi1_fix)
                {
                    comboBox1.Items.Add(st);
                }
            }
            else
            {
                foreach (string st in hakgi2_fix)
                {
                    comboBox1.Items.Add(st);
                }
            }
        }
 
        /// <summary>
        /// Saves the current data, points ConStr at sj1.mdb or sj2.mdb, rebuilds the week list and
        /// selects a week. After Items.Clear the index is -1, so setting any index raises
        /// comboBox1_SelectedIndexChanged, which loads that week.
        /// </summary>
        void comboBox2_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (stok)
            {
                backup_db_undoredo();
            }

            // This save runs before ConStr is reassigned, so anything it reads from ConStr still
            // names the previously selected file.
            save_junbimul_gajungtongsin(true);
            // Only the exact text "2학기" selects sj2.mdb; any other text, including an empty one,
            // selects sj1.mdb.
            if (comboBox2.Text == "2학기")
            {
                ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            else
            {
                ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            }
            if (stok)
            {
                string sd = "1";
                if (comboBox2.Text == "2학기")
                {
                    sd = "2";
                }
                // Stores "1" or "2" under login/hakgi in usd.ini, but only while stok is true.
                IniControl.setIni(".\\usd.ini", "login", "hakgi", sd);
            }

            set_week_gigan();
            // When stok is true the first week is chosen; otherwise the index saved under
            // jugan/weekgigan in smm.ini is restored.
            if (stok)
            {
                comboBox1.SelectedIndex = 0;
            }
            else
            {
                int ts = 0;
                string kk = IniControl.getIni(".\\smm.ini", "jugan", "weekgigan");
                // If getIni returns "error" or a non-numeric value, ts stays 0. An index beyond
                // the rebuilt list falls back to 0, so a saved "7" with 5 items selects 0, and an
                // empty list leaves comboBox1 with no selection.
                if (kk != "error")
                {
                    try
                    {
                        ts = int.Parse(kk);
                    }
                    catch
                    { }

                }
                if (comboBox1.Items.Count > ts)
                {
                    comboBox1.SelectedIndex = ts;
                }
                else if (comboBox1.Items.Count > 0)
                {
                    comboBox1.SelectedIndex = 0;
                }

            }
            label15.Focus();

            // Runs after the new choice is in place, because set_hsisu_nae writes the first
            // character of comboBox2.Text.
            set_hsisu_nae();
        }

        /// <summary>
        /// Every change to comboBox1's index ends up here, whether it comes from comboBox2 or from
        /// the arrow picture boxes.
        /// </summary>
        void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {


            // Only while stok is true does it save with false, store the new index as
            // jugan/weekgigan (the value comboBox2_SelectedValueChanged restores), update
            // CurrentWeekNumber and load the week. The caption and arrow images are refreshed in
            // every case.
            if (stok)
            {
                Cursor.Current = Cursors.WaitCursor;
                save_junbimul_gajungtongsin(false);
                IniControl.setIni(".\\smm.ini", "jugan", "weekgigan", comboBox1.SelectedIndex.ToString());
                set_weeknum();
                load_weekdata();
                Cursor.Current = Cursors.Default;
            }
            label15.Focus();
            label19.Focus();
            set_week_label();
            set_picturebox_color();

        }

        /// <summary>
        /// Formats comboBox1's current entry with get_week_label, shows it on both label_weekday
        /// and label_weekday2, and returns the same text.
        /// </summary>
        string set_week_label()
        {
            string gigan_yoil = get_week_label(comboBox1.Text, get_hakgi());
            label_weekday.Text = label_weekday2.Text = gigan_yoil;
            return gigan_yoil;
        }

        /// <summary>
        /// Turns an entry such as "4주 (3.2~3.7)" into a caption. The part after the first space
        /// loses its parentheses, "~" becomes "일 ~ ", "." becomes "월 " and "일" is appended, giving
        /// "3월 2일 ~ 3월 7일".
        /// </summary>
        string get_week_label(string gigan, string hakgi)
        {
            string gigan_view = "";
            // The entry must contain a space, otherwise gg[1] does not exist; only the first two
            // space-separated parts are used.
            string[] gg = gigan.Split(new char[] { ' ' });

            string yoil = gg[1].TrimStart(new char[] { '(' }).TrimEnd(new char[] { ')' }).Replace("~", "일 ~ ").Replace(".", "월 ") + "일";
            // A first part containing "방학" gives "《 1학기 방학 》" followed by the dates. Any other
            // entry gives, for hakgi "1" and the example above, "<1학기> 3월 2일 ~ 3월 7일 (4주)".
            if (gg[0].Contains("방학"))
            {
                gigan_view = "《 " + hakgi + "학기 방학 》" + yoil.Replace("<방학>", "");
            }
            else
            {
                gigan_view = "<" + hakgi + "학기> " + yoil + " (" + gg[0] + ")";
            }

            return gigan_view;
        }

        /// <summary>
        /// Maps comboBox2 index 0 to "1" and every other index, including -1 when nothing is
        /// selected, to "2".
        /// </summary>
        string get_hakgi()
        {
            if (comboBox2.SelectedIndex == 0)
            {
                return "1";
            }
            else
            {
                return "2";
            }
        }

        /// <summary>
        /// Turns the comboBox1 index into a week number through weekhak1 or weekhak2, relying on
        /// set_weekhak having appended those lists in the same order as the combo entries. The
        /// choice is made by comboBox2.Text equalling "1학기", so any other text reads weekhak2. The
        /// result is also written to jugan/weekt in smm.ini.
        /// </summary>
        void set_weeknum()
        {
            if (comboBox2.Text == "1학기")
            {
                CurrentWeekNumber = int.Parse(weekhak1[comboBox1.SelectedIndex]);
            }
            else
            {
                CurrentWeekNumber = int.Parse(weekhak2[comboBox1.SelectedIndex]);
            }
            IniControl.setIni(".\\smm.ini", "jugan", "weekt", CurrentWeekNumber.ToString());
        }
        /// <summary>
        /// Calls reload_sisu on the weeksisu component that belongs to the selected tab, and does
        /// nothing while stok is false.
        /// </summary>
        void set_sisupo(string weeknum)
        {
            if (stok)
            {
                if (tabControl1.SelectedTab == tabPage1)
                {
                    weeksisu_comcs1.reload_sisu(weeknum);
                }
                else
                {
                    weeksisu_comcs2.reload_sisu(weeknum);
                }
            }
        }
        /// <summary>
        /// Same as the single-argument overload, but passes the already open Conny on to
        /// reload_sisu.
        /// </summary>
        void set_sisupo(string weeknum, OleDbConnection Conny)
        {
            if (stok)
            {
                if (tabControl1.SelectedTab == tabPage1)
                {
                    weeksisu_comcs1.reload_sisu(weeknum, Conny);
                }
                else
                {
                    weeksisu_comcs2.reload_sisu(weeknum, Conny);
                }
            }
        }

        /// <summary>
        /// Records the selected tab as "0" or "1" under jugan/tab and, when stok is true, reloads
        /// that tab's weeksisu component for CurrentWeekNumber. It then runs the matching
        /// copy_junbimul_gajungtongsin21 or copy_junbimul_gajungtongsin12 and lays out that tab
        /// only.
        /// </summary>
        void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage1)
            {
                IniControl.setIni(".\\smm.ini", "jugan", "tab", "0");
                if (stok)
                {
                    weeksisu_comcs1.reload_sisu(CurrentWeekNumber.ToString());
                }

                copy_junbimul_gajungtongsin21();

                set_position_panels_all1();
            }
            else
            {
                IniControl.setIni(".\\smm.ini", "jugan", "tab", "1");
                if (stok)
                {
                    weeksisu_comcs2.reload_sisu(CurrentWeekNumber.ToString());
                }

                copy_junbimul_gajungtongsin12();

                set_position_panels_all2();
            }
        }




        /// <summary>
        /// Applies the visibility rule in set_guljae, then persists checkBox1 as check1.
        /// </summary>
        void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            set_guljae();
            save_smm_ini(checkBox1, "check1");
        }

        /// <summary>
        /// With checkBox1 unchecked, all sixteen label_g and label_gg labels are hidden. When it is
        /// checked, all are shown first and guljae_num trims them: "3" keeps pairs 1 to 6, "2"
        /// keeps 1 to 4, and any other value keeps all 8.
        /// </summary>
        void set_guljae()
        {
            if (checkBox1.Checked)
            {
                label_g1.Visible = true;
                label_g2.Visible = true;
                label_g3.Visible = true;
                label_g4.Visible = true;
                label_g5.Visible = true;
                label_g6.Visible = true;
                label_g7.Visible = true;
                label_g8.Visible = true;

                label_gg1.Visible = true;
                label_gg2.Visible = true;
                label_gg3.Visible = true;
                label_gg4.Visible = true;
                label_gg5.Visible = true;
                label_gg6.Visible = true;
                label_gg7.Visible = true;
                label_gg8.Visible = true;

                if (guljae_num == "3")
                {
                    label_g7.Visible = label_g8.Visible = false;
                    label_gg7.Visible = label_gg8.Visible = false;

                    if (checkBox1.Checked)
                    {
                        label_g5.Visible = label_g6.Visible = true;
                        label_gg5.Visible = label_gg6.Visible = true;
                    }
                    else
                    {
                        label_g5.Visible = label_g6.Visible = false;
                        label_gg5.Visible = label_gg6.Visible = false;

                    }
                }
                else if (guljae_num == "2")
                {
                    label_g5.Visible = label_g6.Visible = false;
                    label_gg5.Visible = label_gg6.Visible = false;
                    label_g7.Visible = label_g8.Visible = false;
                    label_gg7.Visible = label_gg8.Visible = false;
                }
                else
                {
                    if (checkBox1.Checked)
                    {
                        label_g5.Visible = label_g6.Visible = label_g7.Visible = label_g8.Visible = true;
                        label_gg5.Visible = label_gg6.Visible = label_gg7.Visible = label_gg8.Visible = true;
                    }
                    else
                    {
                        label_g5.Visible = label_g6.Visible = label_g7.Visible = label_g8.Visible = false;
                        label_gg5.Visible = label_gg6.Visible = label_gg7.Visible = label_gg8.Visible = false;
                    }
                }
            }
            else
            {
                label_g1.Visible = false;
                label_g2.Visible = false;
                label_g3.Visible = false;
                label_g4.Visible = false;
                label_g5.Visible = false;
                label_g6.Visible = false;
                label_g7.Visible = false;
                label_g8.Visible = false;

                label_gg1.Visible = false;
                label_gg2.Visible = false;
                label_gg3.Visible = false;
                label_gg4.Visible = false;
                label_gg5.Visible = false;
                label_gg6.Visible = false;
                label_gg7.Visible = false;
                label_gg8.Visible = false;
            }
        }


        /// <summary>
        /// Refreshes through set_hakbanname, then persists checkBox6 as check6.
        /// </summary>
        void checkBox6_CheckedChanged(object sender, System.EventArgs e)
        {
            set_hakbanname();
            save_smm_ini(checkBox6, "check6");
        }

        /// <summary>
        /// Shows label_ban and label_ban2 and enables checkBox_name only while checkBox6 is
        /// checked, then calls set_hakbanname.
        /// </summary>
        void set_hakban()
        {


            if (checkBox6.Checked)
            {
                label_ban.Visible = true;
                label_ban2.Visible = true;
                checkBox_name.Enabled = true;
            }
            else
            {
                label_ban.Visible = false;
                label_ban2.Visible = false;
                checkBox_name.Enabled = false;
            }
            set_hakbanname();



        }

        void checkBox_name_CheckedChanged(object sender, System.EventArgs e)
        {
            set_hakbanname();
            save_smm_ini(checkBox_name, "check_name");
        }

        /// <summary>
        /// Casts sender to CheckBox, so any check box can share this handler: checked boxes are
        /// drawn Crimson and unchecked ones Gray.
        /// </summary>
        void checkBox1_CheckStateChanged(object sender, System.EventArgs e)
        {
            CheckBox ch = (CheckBox)sender;
            if (ch.Checked)
            {
                ch.ForeColor = System.Drawing.Color.Crimson;
            }
            else
            {
                ch.ForeColor = System.Drawing.Color.Gray;
            }

        }

        /// <summary>
        /// checkBox2, checkBox3, checkBox4, checkBox8 and checkBox_suh each restack the selected
        /// tab through set_position_panels_all before saving their state under their own smm.ini
        /// key.
        /// </summary>
        void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            set_position_panels_all();
            save_smm_ini(checkBox2, "check2");
        }

        void checkBox3_CheckedChanged(object sender, System.EventArgs e)
        {
            set_position_panels_all();
            save_smm_ini(checkBox3, "check3");
        }

        void checkBox4_CheckedChanged(object sender, System.EventArgs e)
        {
            set_position_panels_all();
            save_smm_ini(checkBox4, "check4");
        }

        /// <summary>
        /// checkBox7 changes panel heights, so it goes through set_max_pgysi with the current
        /// comboBox_maxgysi index rather than only restacking.
        /// </summary>
        void checkBox7_CheckedChanged(object sender, System.EventArgs e)
        {
            set_max_pgysi(comboBox_maxgysi.SelectedIndex);
            save_smm_ini(checkBox7, "check7");
        }

        void checkBox8_CheckedChanged(object sender, System.EventArgs e)
        {
            set_position_panels_all();
            save_smm_ini(checkBox8, "check8");
        }

        void checkBox_suh_CheckedChanged(object sender, System.EventArgs e)
        {
            set_position_panels_all();
            save_smm_ini(checkBox_suh, "suhview");
        }

        /// <summary>
        /// Only persists the box's state; nothing on screen changes here.
        /// </summary>
        void checkBox_jujaetong_CheckedChanged(object sender, System.EventArgs e)
        {
            save_smm_ini(checkBox_jujaetong, "jujaetong");
        }
        /// <summary>
        /// This box is not saved through save_smm_ini; set_hsisu_nae writes its own hsisu key
        /// instead.
        /// </summary>
        void checkBox_hsisu_CheckedChanged(object sender, System.EventArgs e)
        {
            set_hsisu_nae();
        }

        /// <summary>
        /// When stok is true, calls set_hakgisisu(true) and stores under jugan/hsisu either "0"
        /// (box unchecked) or the first character of comboBox2.Text, which is "1" for "1학기" and "2"
        /// for "2학기".
        /// </summary>
        void set_hsisu_nae()
        {
            if (stok)
            {
                set_hakgisisu(true);
                string hsisu = "0";
                if (checkBox_hsisu.Checked)
                {
                    hsisu = comboBox2.Text[0].ToString();
                }
                IniControl.setIni(".\\smm.ini", "jugan", "hsisu", hsisu);
            }
        }

        void checkBox10_CheckedChanged(object sender, System.EventArgs e)
        {
            save_smm_ini(checkBox10, "check10");
        }

        /// <summary>
        /// The toyoil value changes only while stok is true: checked writes 6 and unchecked writes
        /// 5 to weektable.ini and to toyoilis, then set_toyoil_visual applies it.
        /// set_position_panels_all2 hides panel2_6 when toyoilis is 5.
        /// </summary>
        void checkBox_toyuil_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox_toyuil.Checked)
            {
                if (stok)
                {
                    IniControl.setIni(".\\weektable.ini", "weektable", "toyoil", "6");
                    toyoilis = 6;
                }
            }
            else
            {
                if (stok)
                {
                    IniControl.setIni(".\\weektable.ini", "weektable", "toyoil", "5");
                    toyoilis = 5;
                }
            }
            if (stok)
            {
                set_toyoil_visual();
            }
        }
        /// <summary>
        /// Picks a panel_main1 height and a shared day-panel height bbb from the index: 0 gives
        /// 661/155, 1 gives 771/177, 2 gives 881/198, 3 gives 991/221, 4 gives 1103/241, and any
        /// other value gives 881/241.
        /// </summary>
        void set_max_pgysi(int aa)
        {
            int bbb = 241;


            if (aa == 0)
            {
                panel_main1.Size = new Size(panel_main1.Size.Width, 661);
                bbb = 155;

            }
            else if (aa == 1)
            {
                panel_main1.Size = new Size(panel_main1.Size.Width, 771);
                bbb = 177;

            }
            else if (aa == 2)
            {
                panel_main1.Size = new Size(panel_main1.Size.Width, 881);
                bbb = 198;
            }
            else if (aa == 3)
            {
                panel_main1.Size = new Size(panel_main1.Size.Width, 991);
                bbb = 221;
            }
            else if (aa == 4)
            {
                panel_main1.Size = new Size(panel_main1.Size.Width, 1103);
                bbb = 241;
            }
            else
            {
                panel_main1.Size = new Size(panel_main1.Size.Width, 881);
                bbb = 241;
            }

            // Without checkBox7 each day panel is 22 pixels shorter, so index 2 gives 198 - 22 =
            // 176. In that case set_position_panels_all2 also moves panel_21 to panel_26 up to y 0
            // and hides label30 to label35 and textBox13 to textBox18.
            if (!checkBox7.Checked)
            {
                bbb -= 22;
            }
            // All six day panels share one height, which set_position_panels_all2 relies on when
            // it spaces them by panel2_1's height alone.
            panel2_1.Height = panel2_2.Height = panel2_3.Height = panel2_4.Height = panel2_5.Height = panel2_6.Height = bbb;


            // Heights are set before restacking because both layout methods read the current panel
            // heights to compute positions; max_view_gysi is updated only afterwards.
            set_position_panels_all();
            max_view_gysi = aa;
        }

        /// <summary>
        /// Routes to the layout of whichever tab is selected.
        /// </summary>
        void set_position_panels_all()
        {
            if (tabControl1.SelectedTab == tabPage1)
            {
                set_position_panels_all1();
            }
            else
            {
                set_position_panels_all2();
            }
        }

        /// <summary>
        /// Stacks tab 1 from y 106 downward: panel_achim1's height is added only when checkBox7
        /// shows it, then come panel_main1, a 3-pixel gap, and panel1, panel_b1, panel2, panel3 and
        /// panel5, gated by checkBox2, 8, 3, 4 and checkBox_suh. A hidden panel still gets a
        /// location but does not advance the offset, so the next visible panel takes its place.
        /// </summary>
        void set_position_panels_all1()
        {
            // Heights are read here, before any panel is shown or hidden, and used as the step
            // sizes below.
            int a1h = panel_achim1.Size.Height;
            int m1h = panel_main1.Size.Height;
            int p1h = panel1.Size.Height;
            int b1h = panel_b1.Size.Height;
            int p2h = panel2.Height;
            int p3h = panel3.Size.Height;
            int p3_5 = panel5.Size.Height;

            int[] t_pp = new int[7];
            int jj = 106;



            if (checkBox7.Checked)
            {

                jj += a1h; panel_achim1.Visible = true;
            }
            else
            {
                panel_achim1.Visible = false;
            }


            t_pp[1] = jj;
            panel_main1.Location = new Point(1, t_pp[1]);
            // For example, with checkBox7 off and panel_main1 881 high, panel_main1 sits at 106
            // and panel1 at 106 + 881 + 3 = 990. If panel1 is 50 high and shown, panel_b1 goes to
            // 1040.
            jj = panel_main1.Location.Y + panel_main1.Size.Height + 3;

            t_pp[2] = jj;

            if (checkBox2.Checked)
            {
                jj += p1h; panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
            t_pp[3] = jj;
            if (checkBox8.Checked)
            {
                jj += b1h; panel_b1.Visible = true;
            }
            else
            {
                panel_b1.Visible = false;
            }
            t_pp[4] = jj;
            if (checkBox3.Checked)
            {
                jj += p2h; panel2.Visible = true;
            }
            else
            {
                panel2.Visible = false;
            }

            t_pp[5] = jj;
            if (checkBox4.Checked)
            {
                jj += p3h; panel3.Visible = true;
            }
            else
            {
                panel3.Visible = false;
            }
            t_pp[6] = jj;
            if (checkBox_suh.Checked)
            {
                jj += p3_5; panel5.Visible = true;
            }
            else
            {
                panel5.Visible = false;
            }
            panel1.Location = new Point(1, t_pp[2]);
            panel_b1.Location = new Point(1, t_pp[3]);
            panel2.Location = new Point(1, t_pp[4]);
            panel3.Location = new Point(1, t_pp[5]);
            panel5.Location = new Point(1, t_pp[6]);

            // The tab control is resized only while tab 1 is on screen, but HeightPx1 is updated
            // either way.
            if (tabControl1.SelectedTab == tabPage1)
            {
                tabControl1.Size = new System.Drawing.Size(877, jj + 30);
            }

            HeightPx1 = jj + 30;
        }
        /// <summary>
        /// Stacks tab 2: panel2_2 to panel2_6 go under panel2_1 at steps of panel2_1's height plus
        /// 3. panel4, panel2_a1, panel2_a2 and panel6 follow, gated by checkBox8, 3, 4 and
        /// checkBox_suh, the same boxes that gate panel_b1, panel2, panel3 and panel5 on tab 1.
        /// </summary>
        void set_position_panels_all2()
        {
            int a1h = panel4.Size.Height;
            int a2h = panel2_a1.Size.Height;
            int a3h = panel2_a2.Size.Height;
            int a4h = panel6.Size.Height;
            int[] t_pp = new int[4];
            int p1h = panel2_1.Size.Height;

            // Both branches place the day panels the same way; checkBox7 only sets panel_21 to
            // panel_26 at y 23 or 0 and shows or hides the extra labels and text boxes. For
            // example, panel2_1 at y 30 and 241 high puts panel2_2 at 274 and panel2_3 at 518.
            if (checkBox7.Checked)
            {
                panel2_2.Location = new System.Drawing.Point(2, panel2_1.Location.Y + p1h + 3);
                panel2_3.Location = new System.Drawing.Point(2, panel2_2.Location.Y + p1h + 3);
                panel2_4.Location = new System.Drawing.Point(2, panel2_3.Location.Y + p1h + 3);
                panel2_5.Location = new System.Drawing.Point(2, panel2_4.Location.Y + p1h + 3);
                panel2_6.Location = new System.Drawing.Point(2, panel2_5.Location.Y + p1h + 3);
                panel_21.Location = new System.Drawing.Point(71, 23);
                panel_22.Location = new System.Drawing.Point(71, 23);
                panel_23.Location = new System.Drawing.Point(71, 23);
                panel_24.Location = new System.Drawing.Point(71, 23);
                panel_25.Location = new System.Drawing.Point(71, 23);
                panel_26.Location = new System.Drawing.Point(71, 23);
                label30.Visible = label31.Visible = label32.Visible = label33.Visible = label34.Visible = label35.Visible = true;
                textBox13.Visible = textBox14.Visible = textBox15.Visible = textBox16.Visible = textBox17.Visible = textBox18.Visible = true;

            }
            else
            {
                panel2_2.Location = new System.Drawing.Point(2, panel2_1.Location.Y + p1h + 3);
                panel2_3.Location = new System.Drawing.Point(2, panel2_2.Location.Y + p1h + 3);
                panel2_4.Location = new System.Drawing.Point(2, panel2_3.Location.Y + p1h + 3);
                panel2_5.Location = new System.Drawing.Point(2, panel2_4.Location.Y + p1h + 3);
                panel2_6.Location = new System.Drawing.Point(2, panel2_5.Location.Y + p1h + 3);
                panel_21.Location = new System.Drawing.Point(71, 0);
                panel_22.Location = new System.Drawing.Point(71, 0);
                panel_23.Location = new System.Drawing.Point(71, 0);
                panel_24.Location = new System.Drawing.Point(71, 0);
                panel_25.Location = new System.Drawing.Point(71, 0);
                panel_26.Location = new System.Drawing.Point(71, 0);
                label30.Visible = label31.Visible = label32.Visible = label33.Visible = label34.Visible = label35.Visible = false;

                textBox13.Visible = textBox14.Visible = textBox15.Visible = textBox16.Visible = textBox17.Visible = textBox18.Visible = false;

            }
            // The stack below continues 3 pixels under the bottom of panel2_5 when toyoilis is 5
            // (panel2_6 is then hidden) and under panel2_6 otherwise.
            int jj = 107;
            if (toyoilis == 5)
            {
                panel2_6.Visible = false;
                jj = panel2_5.Location.Y + panel2_5.Size.Height;
            }
            else
            {
                panel2_6.Visible = true;
                jj = panel2_6.Location.Y + panel2_6.Size.Height;
            }
            jj += 3;
            t_pp[0] = jj;
            if (checkBox8.Checked)
            {
                jj += a1h; panel4.Visible = true;
            }
            else
            {
                panel4.Visible = false;
            }
            t_pp[1] = jj;
            if (checkBox3.Checked)
            {
                jj += a2h; panel2_a1.Visible = true;
            }
            else
            {
                panel2_a1.Visible = false;
            }

            t_pp[2] = jj;
            if (checkBox4.Checked)
            {
                jj += a3h; panel2_a2.Visible = true;
            }
            else
            {
                panel2_a2.Visible = false;
            }
            t_pp[3] = jj;
            if (checkBox_suh.Checked)
            {
                jj += a4h; panel6.Visible = true;
            }
            else
            {
                panel6.Visible = false;
            }

            panel4.Location = new Point(1, t_pp[0]);
            panel2_a1.Location = new Point(1, t_pp[1]);
            panel2_a2.Location = new Point(1, t_pp[2]);
            panel6.Location = new Point(1, t_pp[3]);
            // checkBox2, which gates panel1 on tab 1, here shows or hides individual controls
            // through set_jun2.
            set_jun2();
            if (tabControl1.SelectedTab == tabPage2)
            {
                tabControl1.Size = new System.Drawing.Size(877, jj + 30);
            }

            HeightPx2 = jj + 30;
        }

        /// <summary>
        /// Shows label18, textBox1 to textBox6, textBox_g1 to textBox_g6 and button15 when
        /// checkBox2 is checked, and hides all of them otherwise.
        /// </summary>
        void set_jun2()
        {
            if (checkBox2.Checked)
            {
                label18.Visible = true;
                textBox1.Visible = true;
                textBox2.Visible = true;
                textBox3.Visible = true;
                textBox4.Visible = true;
                textBox5.Visible = true;
                textBox6.Visible = true;

                textBox_g1.Visible = true;
                textBox_g2.Visible = true;
                textBox_g3.Visible = true;
                textBox_g4.Visible = true;
                textBox_g5.Visible = true;
                textBox_g6.Visible = true;
                button15.Visible = true;

            }
            else
            {

                label18.Visible = false;
                textBox1.Visible = false;
                textBox2.Visible = false;
                textBox3.Visible = false;
                textBox4.Visible = false;
                textBox5.Visible = false;
                textBox6.Visible = false;

                textBox_g1.Visible = false;
                textBox_g2.Visible = false;
                textBox_g3.Visible = false;
                textBox_g4.Visible = false;
                textBox_g5.Visible = false;
                textBox_g6.Visible = false;
                button15.Visible = false;
            }

        }


        /// <summary>
        /// Shows the pressed back image only when the selection is not the first entry.
        /// </summary>
        void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (comboBox1.SelectedIndex != 0)
            {
                this.pictureBox1.Image = global::weekmain_com.Properties.Resources.blue02_back_c;
            }
        }
        /// <summary>
        /// Shows the pressed next image only when a later entry exists.
        /// </summary>
        void pictureBox2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int ss = comboBox1.SelectedIndex;
            int mm = comboBox1.Items.Count - 1;
            if (ss < mm)
            {
                this.pictureBox2.Image = global::weekmain_com.Properties.Resources.blue02_next_c;
            }
        }

        /// <summary>
        /// Steps comboBox1 back by one unless it is at index 0. The index change raises
        /// comboBox1_SelectedIndexChanged, which loads the week, and set_picturebox_color then
        /// replaces the pressed image.
        /// </summary>
        void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;
            int ss = comboBox1.SelectedIndex;
            if (ss != 0)
            {
                comboBox1.SelectedIndex = ss - 1;
            }
            set_picturebox_color();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Steps forward by one unless already at the last entry, so index 4 of 5 items stays put.
        /// </summary>
        void pictureBox2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {


            Cursor.Current = Cursors.WaitCursor;
            int ss = comboBox1.SelectedIndex;
            int mm = comboBox1.Items.Count - 1;
            if (ss < mm)
            {
                comboBox1.SelectedIndex = ss + 1;
            }
            set_picturebox_color();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Shows blue02_back_g at index 0 and blue02_next_g at the last index, and the active
        /// images otherwise; with a single item both arrows show their _g images.
        /// </summary>
        void set_picturebox_color()
        {
            if (comboBox1.SelectedIndex != 0)
            {
                this.pictureBox1.Image = global::weekmain_com.Properties.Resources.blue02_back;
            }
            else
            {
                this.pictureBox1.Image = global::weekmain_com.Properties.Resources.blue02_back_g;
            }
            int mm = comboBox1.Items.Count - 1;
            if (comboBox1.SelectedIndex < mm)
            {
                this.pictureBox2.Image = global::weekmain_com.Properties.Resources.blue02_next;
            }
            else
            {
                this.pictureBox2.Image = global::weekmain_com.Properties.Resources.blue02_next_g;
            }

        }
    }

}
