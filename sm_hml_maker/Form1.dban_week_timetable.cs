/*
 * Builds one weekly timetable row per class for a school year: a list of cell texts and a matching
 * list of cell border-fill ids for the document generator. set_dban_timetable gets the class name
 * list and caches it per year. It fixes the period count for Monday to Friday through
 * get_dban_maxgysi, then has set_dban_weeksubj read each class's own Access database for the
 * requested week. set_dban_weeksubj returns two parallel 'レ'-joined strings per class, one of
 * subject texts and one of ailsu codes, and get_hugongtoname supplies labels for unrecognized
 * codes. set_dban_timetable then expands every entry into 'も'-separated cells and chooses a fill
 * id per code, appending to the caller's lists in dban_list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Drawing;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.simple_hy;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Appends one entry per class to each output list. The ddd_nae_replace entry is the class
        /// name followed by 'も'-prefixed cell texts, and the ddd_cellborderfill_list entry holds
        /// one fill id per cell, separated by 'も'. Nothing is appended when no class list can be
        /// obtained.
        /// </summary>
        private void set_dban_timetable(string syear, string weekt, string hakgi, List<string> ddd_nae_replace, List<string> ddd_cellborderfill_list)
        {
            string ddir = "temp2";
            string ddbname = "year_table.mdb";

            // dban_list and ddyear are fields kept between calls, so the list is downloaded again
            // only when it is empty or the year changes.
            if ((dban_list.Count == 0) || (this.ddyear != syear))
            {
                this.ddyear = syear;
                simple_hy.Form1 dform1 = new simple_hy.Form1(1);
                this.dban_list = dform1.download_dban_copy_file(syear, ddbname, ddir, true);
            }
            

            if (dban_list.Count == 0) return;

            string[] yuillist = { "월", "화", "수", "목", "금", "토" };
            List<int> dmax_gysi_list = new List<int>();
            List<string> gysinolist = new List<string>(50);

            // Only five weekdays are queried, each fixed at 6 periods, so set_dban_weeksubj reads
            // five days and every full row has 30 cells.
            int imon = this.get_dban_maxgysi(weekt, ddir, "월", dban_list);
            int itue = this.get_dban_maxgysi(weekt, ddir, "화", dban_list);
            int ifri = this.get_dban_maxgysi(weekt, ddir, "수", dban_list);
            int ithu = this.get_dban_maxgysi(weekt, ddir, "목", dban_list);
            int isat = this.get_dban_maxgysi(weekt, ddir, "금", dban_list);
            int isun = 0; //not need
            dmax_gysi_list.Add(imon);
            dmax_gysi_list.Add(itue);
            dmax_gysi_list.Add(ifri);
            dmax_gysi_list.Add(ithu);
            dmax_gysi_list.Add(isat);

            for (int i = 0; i < dmax_gysi_list.Count; i++)
            {
                for (int j = 0; j < dmax_gysi_list[i]; j++)
                {
                    gysinolist.Add((j + 1).ToString());
                }
            }


            List<string> ddd_subj = new List<string>();
            List<string> ddd_ilsu = new List<string>();
            // ddd_subj[i] and ddd_ilsu[i] are produced in dban_list order, which the indexing of
            // dban_list[i] below relies on.
            this.set_dban_weeksubj(weekt, ddir, hakgi, dban_list, dmax_gysi_list, out ddd_subj, out ddd_ilsu);

            int icolor_sunday = ColorTranslator.ToWin32(Color.Blue);

            for (int i = 0; i < ddd_subj.Count; i++)
            {
                string saa = dban_list[i];
                string sbb = "";
                // This exact string is what set_dban_weeksubj gives a class whose database file is
                // missing (five empty days joined). It becomes 30 blank cells (5 days × 6
                // periods), each with fill 13.
                if (ddd_subj[i] == "レレレレ")
                {
                    for (int j = 0; j < 30; j++)
                    {
                        saa = saa + "も";
                        sbb = sbb + "も13";
                    }
                }
                else
                {
                    // Both splits line up entry by entry because set_dban_weeksubj appends a text
                    // and a code together for every entry.
                    string[] saa_list = ddd_subj[i].Split('レ');
                    string[] sbb_list = ddd_ilsu[i].Split('レ');
                    for (int j = 0; j < saa_list.Length; j++)
                    {

                        // Regular class codes take one cell holding the subject text. Code 4 gets
                        // fill 28 and the others get 13.
                        if ((sbb_list[j] == "1") || (sbb_list[j] == "5") || (sbb_list[j] == "11") || (sbb_list[j] == "4"))
                        {
                            saa = saa + "も" + saa_list[j];
                            if (sbb_list[j] == "4")
                            {
                                sbb = sbb + "も28";
                            }
                            else
                            {
                                sbb = sbb + "も13"; 
                            }
                        }
                        else
                        {
                            // A special-day entry is the period count followed by a label. With
                            // the fixed 6, k starting at 1 skips that single digit and places one
                            // label character per cell, padding to six cells. For example, "6여름방학"
                            // gives 여, 름, 방, 학, "", "".
                            if (saa_list[j].Length >= 1)
                            {
                                for (int k = 1; k < 7; k++)
                                {
                                    if (saa_list[j].Length > k)
                                    {
                                        saa = saa + "も" + saa_list[j][k];
                                    }
                                    else
                                    {
                                        saa = saa + "も";
                                    }
                                }

                                // Each branch adds six fill ids, one for each of the six cells
                                // just written.
                                if (sbb_list[j] == "6")
                                {
                                    sbb = sbb + "も28も28も28も28も28も28";
                                }
                                else if ((sbb_list[j] == "9") || (sbb_list[j] == "19") || (sbb_list[j] == "8") || (sbb_list[j] == "99"))
                                {
                                    sbb = sbb + "も11も11も11も11も11も11";
                                }
                                else if ((sbb_list[j] == "7") || (sbb_list[j] == "3"))
                                {
                                    sbb = sbb + "も29も29も29も29も29も29";
                                }
                                else if ((sbb_list[j] == "0") || (sbb_list[j] == "50") || (sbb_list[j] == "31"))
                                {
                                    sbb = sbb + "も30も30も30も30も30も30";
                                }
                                else
                                {
                                    sbb = sbb + "も29も29も29も29も29も29";
                                }
                            }
                            else
                            {
                                // Empty texts come from days with no rows, which set_dban_weeksubj
                                // pads with code 8. Each one becomes a single blank cell with fill
                                // 11.
                                saa = saa + "も";
                                sbb = sbb + "も11";
                            }
                        }
                    }
                }
                ddd_nae_replace.Add(saa);
                // TrimStart drops the leading separator so the fill list starts with the first
                // cell's id, while saa keeps the class name as its first field.
                ddd_cellborderfill_list.Add(sbb.TrimStart('も'));
            }
        }

        private int get_dban_maxgysi(string weekt, string ddir, string yuil, List<string> dbanlist)
        {
            // Returns 6 whatever the arguments are.
            int iret = 6; //default is maximum vol

            return iret;

        }

        /// <summary>
        /// Outputs one subject string and one code string per class, in dbanlist order, each
        /// holding the concatenated day segments with the final separator removed.
        /// </summary>
        private void set_dban_weeksubj(string weekt, string ddir, string hakgi, List<string> dbanlist, List<int> max_gysi,
    out List<string> dban_subj, out List<string> dban_ilsu)
        {
            dban_subj = new List<string>();
            dban_ilsu = new List<string>();

            string[] yuillist= {"월","화","수","목","금","토"};


            foreach (string dban_name in dbanlist)
            {
                string ssubj = "";
                string silsu = "";

                // Each class has its own database file in ddir, named after the class.
                string ccdb = ddir + "\\" + dban_name + "_year_table.mdb";
                if (File.Exists(ccdb))
                {

                    OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
                        "Data Source=" + ccdb);
                    Conny.Open();

                    
                    // Runs one pass per entry of max_gysi. yuillist[i] maps index 0 to Monday, so
                    // five entries cover Monday to Friday.
                    for (int i = 0; i < max_gysi.Count; i++)
                    {
                        string sday_list = "";
                        string sday_list2 = "";
                        int icount = 0;


                        string syuil = yuillist[i];
                        // Reads rows in ano order. Only asubj (odr[1]) and ailsu (odr[2]) are
                        // used.
                        string stt = "Select achasi, asubj, ailsu From year_table Where aweekt = ?"
                            + " and aday = ? order by ano";
                        OleDbCommand Comm = new OleDbCommand(stt, Conny);
                        Comm.Parameters.AddWithValue("@aweekt", weekt);
                        Comm.Parameters.AddWithValue("@aday", syuil);
                        
                        OleDbDataReader odr = Comm.ExecuteReader();

                        while (odr.Read())
                        {
                            string sday = odr[2].ToString();
                            if (sday == "1" || sday == "4" || sday == "5" || sday == "11")
                            {
                                sday_list = sday_list + odr[1].ToString() + "レ";
                                sday_list2 = sday_list2 + odr[2].ToString() + "レ";
                                icount++;
                                // Stops once the day has as many class periods as max_gysi allows.
                                if (icount >= max_gysi[i]) break;
                            }
                            else
                            {
                                // The first non-class row ends the day. It adds one entry made of
                                // the period count plus a label, with that row's code. Class
                                // entries already collected for the day stay in place.
                                if (sday == "9")
                                {
                                    // hakgi "1" selects the summer vacation label and any other
                                    // value selects winter.
                                    if (hakgi == "1")
                                        sday_list = sday_list + max_gysi[i].ToString() + "여름방학" + "レ";
                                    else
                                        sday_list = sday_list + max_gysi[i].ToString() + "겨울방학" + "レ";
                                }
                                else if (sday == "19")
                                {
                                    sday_list = sday_list + max_gysi[i].ToString() + "학년말방학" + "レ";
                                }
                                else if (sday == "8") //holiday
                                {
                                    sday_list = sday_list + max_gysi[i].ToString() + "レ";
                                }
                                else
                                {
                                    // For any other code, the label is every subject of that day
                                    // concatenated by get_hugongtoname.
                                    sday_list = sday_list + max_gysi[i].ToString() 
                                        + get_hugongtoname(weekt, syuil, Conny) + "レ";
                                }
                                
                                sday_list2 = sday_list2 + sday + "レ";
                                break;
                            }

                        }

                        odr.Close();

                        // A day with no rows is padded with max_gysi[i] empty entries coded 8,
                        // keeping the cell count at the full period total.
                        if (sday_list == "")
                        {
                            for (int j = 0; j < max_gysi[i]; j++)
                            {
                                sday_list = sday_list + "レ";
                                sday_list2 = sday_list2 + "8レ";
                            }
                        }

                        ssubj = ssubj + sday_list;
                        silsu = silsu + sday_list2;


                    }

                    Conny.Close();

                    
                    // Every day adds at least one separator, so the string is never empty and
                    // removing the last character is safe against length zero.
                    dban_subj.Add(ssubj.Substring(0, ssubj.Length - 1));
                    dban_ilsu.Add(silsu.Substring(0, silsu.Length - 1));

                }
                else
                {
                    // For a missing file, each day gets one empty entry coded "1". With five days
                    // this yields "レレレレ", which set_dban_timetable checks for.
                    for (int i = 0; i < max_gysi.Count; i++)
                    {
                        ssubj = ssubj + "レ";
                        silsu = silsu + "1レ";
                    }
                    dban_subj.Add(ssubj.Substring(0, ssubj.Length - 1));
                    dban_ilsu.Add(silsu.Substring(0, silsu.Length - 1));
                }

                

            }

        }

        /// <summary>
        /// Concatenates the asubj values of all rows for the week and day in ano order, with no
        /// separator. It returns "" when there are no rows and runs on the caller's already open
        /// connection.
        /// </summary>
        private string get_hugongtoname(string weekt, string yuil, OleDbConnection Conny)
        {
            string sret = "";

            string stt = "Select asubj From year_table Where aweekt = ?"
                        + " and aday = ? order by ano";
            OleDbCommand Comm = new OleDbCommand(stt, Conny);
            Comm.Parameters.AddWithValue("@aweekt", weekt);
            Comm.Parameters.AddWithValue("@aday", yuil);

            OleDbDataReader odr = Comm.ExecuteReader();

            while (odr.Read())
            {
                sret = sret + odr[0].ToString();
            }
            odr.Close();


            return sret;
        }

    }
}
