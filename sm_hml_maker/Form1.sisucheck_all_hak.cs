/*
 * Builds the content of a document table of school days and class hours per month, for one or both
 * terms, in one of several layouts picked by the code in joung ("1", "2", "2y", "3", "3n" or
 * "3y"). The public hml_sisucheck_all_hak reads display flags from ini files, then calls the
 * private per-term hml_sisucheck once for each requested term. That method opens a Jet .mdb
 * database, pulls counts through g_siilsu_get.Form1, and returns row strings, matching cell-style
 * strings and placeholder-replacement lists. The per-term lists are gathered into parallel outer
 * lists and handed to hml_maker_sisucheck with layout-specific settings. The field monthh is
 * shared state: the ini flag sets it, and hml_sisucheck reads it to choose which database file to
 * open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dravalio.schoolmaster.kjuclass;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.setting_ban;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Joins a name with grade and class in parentheses, e.g. ("kim", "3", "2") gives
        /// "kim(3-2)".
        /// </summary>
        private string get_tukbulsilname(string tname, string hak, string ban)
        {
            return tname + "(" + hak + "-" + ban + ")";
        }

        /// <summary>
        /// Same pattern with a subject added, e.g. ("lee", "4", "1", "art") gives "lee(4-1-art)".
        /// </summary>
        private string get_jundamname(string jname, string hak, string ban, string sub)
        {
            //전담(학년-반-과목)
            return jname + "(" + hak + "-" + ban + "-" + sub + ")";
        }

        /// <summary>
        /// Sorts number strings by value and joins them with ", ", e.g. ["10","3","7"] pads to
        /// ["10","03","07"], sorts to ["03","07","10"], builds "3, 7, 10, ", and the two trims
        /// return "3, 7, 10". An empty list returns "".
        /// </summary>
        private string get_listvalue_tostring_sort(List<string> n)
        {
            List<string> numlist = new List<string>();
            string getstrin = "";
            foreach (string s in n)
            {
                // Only one-character entries are padded, so string order matches numeric order
                // just for values up to two digits; a three-digit "100" would sort before "20".
                if (s.Length == 1)
                {
                    numlist.Add("0" + s);
                }
                else
                {
                    numlist.Add(s);
                }
            }

            // Without the zero padding, the string sort would put "10" before "3".
            numlist.Sort();//그래야 일정이 순서대로.

            foreach (string s in numlist)
            {
                // Strips the padding zero again so the output shows plain numbers.
                getstrin = getstrin + s.TrimStart(new char[] { '0' }) + ", ";
            }
            // TrimEnd() first removes the trailing space so the final comma is at the end and can
            // then be trimmed.
            return getstrin.TrimEnd().TrimEnd(new char[] { ',' });
        }


        #region  hml_sisucheck_all_hak
        /// <summary>
        /// Turns ini settings into the six display flags and forwards to the full overload;
        /// view_banhak is always false on this path.
        /// </summary>
        public void hml_sisucheck_all_hak(string syear, string hakgi, string joung, string savefilename)
        {
            bool show_hangsasubj = false;
            bool showbanh = false;
            bool showyear = false;
            bool view_banhak = false;
            bool except_banghakweek = false;
            bool start_2hak1 = false;

            // Characters 1 to 3 of this value are read as separate switches (character 0 is not
            // read), so the value needs at least four characters or the indexing throws.
            string bangex = inicls.IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            // Character 1 switches on showbanh.
            if (bangex[1].ToString() == "1")
            {
                showbanh = true;
            }
            // Character 2 switches on show_hangsasubj.
            if (bangex[2].ToString() == "1")
            {
                show_hangsasubj = true;
            }
            if (bangex[3].ToString() == "1")
            {
                monthh = true;//월별시수모두적기. 초등
            }
            // Grade "0" turns on showyear.
            if (syear == "0")
            {
                showyear = true;
            }
            if (inicls.IniControl.getIni(".\\sett.ini", "set", "st2week") == "1")
            {
                start_2hak1 = true;
            }

            // The bangno setting sets both flags, so start_2hak1 ends up true whatever st2week
            // holds.
            if (inicls.IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                except_banghakweek = true;
                start_2hak1 = true;
            }
            hml_sisucheck_all_hak(syear, hakgi, joung, show_hangsasubj, showbanh, showyear, view_banhak, except_banghakweek, start_2hak1, savefilename);
        }//end method

        /// <summary>
        /// An empty joung defaults to "3". hakgi "0" builds both terms, while "1" or "2" builds
        /// only that term. Any other value leaves the outer lists empty.
        /// </summary>
        public void hml_sisucheck_all_hak(string syear, string hakgi, string joung, bool showbanh, bool show_hangsasubj, bool showyear, bool view_banhak, bool except_banghakweek, bool start_2hak1, string savefilename)
        {
            if (joung == "")
            {
                joung = "3";
            }

            List<List<string>> dbnae = new List<List<string>>();
            List<List<string>> cellborderfills = new List<List<string>>();
            List<List<string>> charshapes = new List<List<string>>();

            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();
            List<List<string>> nae_replace = new List<List<string>>();
            List<int> gibonlist = new List<int>();

            List<int> sailmineH = new List<int>();

            // Each term appends exactly one entry to every outer list, so index k in dbnae, the
            // replace lists and the style lists always refers to the same term.
            if (hakgi == "0" || hakgi == "1")
            {
                List<string> d = new List<string>();
                List<string> cellborderfill = new List<string>();
                List<string> charshape = new List<string>();
                List<string> replace_tablehead1 = new List<string>();
                List<string> replace_tabletail1 = new List<string>();
                List<string> nae_replace1 = new List<string>();
                // An empty savefilename is passed here; the per-term method sets its own file name
                // locally.
                hml_sisucheck(syear, 1, joung, showbanh, show_hangsasubj, showyear, view_banhak, except_banghakweek, start_2hak1, "", out d, out replace_tablehead1,
                    out replace_tabletail1, out nae_replace1, out cellborderfill, out charshape);

                dbnae.Add(d);
                replace_tabletail.Add(replace_tabletail1);
                replace_tablehead.Add(replace_tablehead1);
                nae_replace.Add(nae_replace1);
                cellborderfills.Add(cellborderfill);
                charshapes.Add(charshape);

                // The number recorded per term is 1 for term 1 and 3 for term 2, or 2 and 4 when
                // joung is "1"; it is passed on as sailmineH.
                if (joung == "1")
                {
                    sailmineH.Add(2);
                }
                else
                {
                    sailmineH.Add(1);
                }
            }


            // With hakgi "0" this runs after the term-1 block, so term 1 is always at index 0 and
            // term 2 at index 1.
            if (hakgi == "0" || hakgi == "2")
            {
                List<string> d = new List<string>();
                List<string> cellborderfill = new List<string>();
                List<string> charshape = new List<string>();
                List<string> replace_tablehead2 = new List<string>();
                List<string> replace_tabletail2 = new List<string>();
                List<string> nae_replace2 = new List<string>();
                hml_sisucheck(syear, 2, joung, showbanh, show_hangsasubj, showyear, view_banhak, except_banghakweek, start_2hak1, "", out d, out replace_tablehead2,
                    out replace_tabletail2, out nae_replace2, out cellborderfill, out charshape);

                dbnae.Add(d);
                replace_tabletail.Add(replace_tabletail2);
                replace_tablehead.Add(replace_tablehead2);
                nae_replace.Add(nae_replace2);
                cellborderfills.Add(cellborderfill);
                charshapes.Add(charshape);
                if (joung == "1")
                {
                    sailmineH.Add(4);
                }
                else
                {
                    sailmineH.Add(3);
                }
            }


            // gibonlist always starts with 0. A second number follows only for the layouts listed
            // here, so joung "1" passes just the single 0.
            gibonlist.Add(0);
            if (joung == "3")
            {
                gibonlist.Add(18);
            }
            else if (joung == "3n")
            {
                gibonlist.Add(16);
            }
            else if (joung == "3y")
            {
                gibonlist.Add(13);
            }
            else if (joung == "2")
            {
                gibonlist.Add(20);
            }
            else if (joung == "2y")//2학기수업일수
            {
                gibonlist.Add(19);
            }

            // Layouts "1" and "2" use 5 for c_col_count, all others use 4.
            int c_col_count = 4;
            if (joung == "1" || joung=="2")
            {
                c_col_count = 5;
            }
            // The incoming savefilename is replaced by the grade followed by fixed text, e.g.
            // syear "3" gives "3학년_연간수업일수및시수책정표".
            savefilename = syear + "학년_" + "연간수업일수" + "및시수책정표";
            // The layout code is appended to "sisucheck", e.g. joung "3y" gives "sisucheck3y".
            string jukkum = "sisucheck" + joung;
            // The two lists built above are passed as the document rows and replacement data, with
            // one inner list per requested term.
            hml_maker_sisucheck(jukkum, dbnae, null, null, nae_replace, replace_tablehead, replace_tabletail, savefilename, gibonlist, true, false, true,
                "010", 0, "11111111", c_col_count, sailmineH, "t4", cellborderfills, charshapes, null, true, null, 0, 0, null, false, 1,
                "", "", "", "", "", "\r", null, null, null);
        }
        #endregion


        /// <summary>
        /// Per-term wrapper with the same flag parsing as the public entry. It also calls
        /// apply_month_hangsa when character 3 of bangex is "1", then forwards to the full per-term
        /// overload.
        /// </summary>
        private void hml_sisucheck(string syear, int hakgi, string joung, string savefilename, out List<string> dbnae, out List<string> replace_tablehead,
            out List<string> replace_tabletail, out List<string> nae_replace,
            out List<string> cellborderfill_list, out List<string> charshape_list)
        {

            bool show_hangsasubj = false;
            bool showbanh = false;
            bool showyear = false;
            bool view_banhak = false;
            bool except_banghakweek = false;
            bool start_2hak1 = false;


            // Needs bangex to have at least four characters, as in the public entry.
            string bangex = inicls.IniControl.getIni(".\\printhml.ini", "printform", "bangex");
            if (bangex[1].ToString() == "1")
            {
                showbanh = true;
            }
            if (bangex[2].ToString() == "1")
            {
                show_hangsasubj = true;
            }
            if (bangex[3].ToString() == "1")
            {
                monthh = true;//월별시수모두적기. 초등
                apply_month_hangsa();
            }
            if (syear == "0")
            {
                showyear = true;
            }
            if (inicls.IniControl.getIni(".\\sett.ini", "set", "st2week") == "1")
            {
                start_2hak1 = true;
            }

            if (inicls.IniControl.getIni(".\\sett.ini", "set", "bangno") == "1")
            {
                except_banghakweek = true;
                start_2hak1 = true;
            }
            hml_sisucheck(syear, hakgi, joung, show_hangsasubj, showbanh, showyear, view_banhak, except_banghakweek, start_2hak1, savefilename,
                out dbnae, out replace_tablehead, out replace_tabletail, out nae_replace, out cellborderfill_list, out charshape_list);
        }//end method

        /// <summary>
        /// Fills six out lists for one term. dbnae holds one "も"-separated row string per month
        /// row. The two style lists hold matching strings, one per row. replace_tablehead gets
        /// "placeholderヲvalue" pairs for the title area, and replace_tabletail gets keyed totals
        /// and vacation text.
        /// </summary>
        private void hml_sisucheck(string syear, int hakgi, string joung, bool showbanh, bool show_hangsasubj, bool showyear, 
            bool view_banhak, bool except_banghakweek, bool start_2hak1, string savefilename, out List<string> dbnae, out List<string> replace_tablehead, 
            out List<string> replace_tabletail, out List<string> nae_replace,
            out List<string> cellborderfill_list, out List<string> charshape_list
            )
        {
            // Every out list starts empty, so a joung that matches no branch still returns valid
            // empty lists.
            dbnae = new List<string>();
            replace_tablehead = new List<string>();
            replace_tabletail = new List<string>();
            nae_replace = new List<string>();

            cellborderfill_list = new List<string>();
            charshape_list = new List<string>();

            savefilename = "연간수업일수및시수책정표";
            bool monthhang = false;
            // monthhang becomes true only when a grade is given and the ayear login value in
            // usd.ini is "0". It decides whether grade and class come from syear or from usd.ini,
            // and whether the 3y totals use the year table.
            if (syear != "0")
            {
                if (inicls.IniControl.getIni(@".\usd.ini", "login", "ayear") == "0")
                {
                    monthhang = true;
                }
                savefilename = "연간수업일수및시수책정표" + "-" + syear + "학년";
            }
            if (joung == "")
            {
                joung = "3";
            }
            // Layout "2" always uses the all-grades data, whatever grade was passed.
            if (joung == "2")
            {
                syear = "0";
            }



            // Maps the grade to a column index: "1" to "6" give 0 to 5, and "0" gives -1, which
            // becomes 4. For example, syear "3" gives pnu 2. A non-numeric syear makes int.Parse
            // throw.
            int pnu = (int.Parse(syear) - 1);
            if (pnu < 0)
            {
                pnu = 4;
            }

            // The wait cursor stays on until the final line resets it.
            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 ddl = new g_siilsu_get.Form1(1);
            // When monthh is set, apply_month_hangsa runs and the database under bin is used
            // instead of the one in the working folder.
            string cn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
            if (monthh)
            {
                apply_month_hangsa();
                cn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\sm_md.mdb";
            }
            OleDbConnection myCN = new OleDbConnection(cn);
            // The connection stays open through all ddl queries below and is closed only after the
            // rows are built.
            myCN.Open();

            List<string>[][][] d;
            int[][][] ilsu_sum_hgaw_hgaw_yy;
            List<string>[][] c2;
            int[] week_holiday;
            // Fills d with counts as [term][kind][column][row], ilsu_sum_hgaw_hgaw_yy with the
            // matching totals, c2 with per-row month data as [term][field][row], and week_holiday
            // with vacation day counts.
            ddl.get_weekilsu_sisu_info(syear, view_banhak, except_banghakweek, start_2hak1, showbanh, out d, out ilsu_sum_hgaw_hgaw_yy, out c2, out week_holiday, myCN);

            // Remarks per term and row, given as two parallel lists, [term][0] and [term][1].
            List<string>[][] BigoDuties = ddl.bigo_week2(syear, showbanh, show_hangsasubj, showyear, "", false, monthh, view_banhak, myCN);

            List<string>[] by;
            ddl.get_monthilsu_perhakgi(out by, myCN);

            int[][] yuil_ilsu_hakyun = ddl.get_yuil_ilsu_hakyun(syear, myCN);

            // hakgi is 1-based, while every [term] index below is 0-based.
            int hak_index = hakgi - 1;

            List<int> sub_ilsu1 = new List<int>();
            int[] yearsisu_totsisu_from_yeartable = null;
            // The year-table totals are read only for a single grade without monthhang, which is
            // exactly when the 3y branches below use them instead of d and ilsu_sum_hgaw_hgaw_yy.
            if (monthhang == false && syear != "0")
            {
                yearsisu_totsisu_from_yeartable = ddl.yearsisu_sisu_from_yeartable;
                if (joung == "3y")
                {
                    sub_ilsu1 = ddl.weeksisu_by_yeartable(syear, hakgi, myCN);
                }
            }
            List<string>[] yuil_sisu1 = null;
            // yuil_sisu1 stays null for every layout except "2y", and only the 2y branches read
            // it.
            if (joung == "2y")
            {
                yuil_sisu1 = ddl.get_yuil_sisu(syear, monthhang, myCN);
            }

            // There is one row per entry of c2[term][1]; fields 0, 2, 3 and 4 of c2 are indexed
            // with the same row number.
            if (joung == "2")//수업년수의 경우
            {
                for (int mon_idx = 0; mon_idx < c2[hak_index][1].Count; mon_idx++)
                {
                    int ord_month = idx_month(c2[hak_index][0][mon_idx]);

                    // Field 2 is a comma list turned into separate cells, so each comma adds one
                    // cell.
                    string sgg = c2[hak_index][0][mon_idx] + "も" + c2[hak_index][1][mon_idx] + "も" + c2[hak_index][2][mon_idx].Replace(",", "も") + "も";

                    // Layout 2 gives each of the six columns two cells, from kinds 0 and 3 of d.
                    string ka = d[hak_index][0][0][mon_idx] + "も" + d[hak_index][3][0][mon_idx] + "も";
                    string tk = d[hak_index][0][1][mon_idx] + "も" + d[hak_index][3][1][mon_idx] + "も";
                    string ev = d[hak_index][0][2][mon_idx] + "も" + d[hak_index][3][2][mon_idx] + "も";
                    string sh = d[hak_index][0][3][mon_idx] + "も" + d[hak_index][3][3][mon_idx] + "も";
                    string vh = d[hak_index][0][4][mon_idx] + "も" + d[hak_index][3][4][mon_idx] + "も";
                    string ae = d[hak_index][0][5][mon_idx] + "も" + d[hak_index][3][5][mon_idx] + "も";
                    string akevshvhae = ka + tk + ev + sh + vh + ae;
                    // Month index, then "ヮ", then that month's text with commas turned into line
                    // breaks. The "Nヮ" prefix is matched by the nae_replace entries built further
                    // down.
                    string younil = (ord_month).ToString() + "ヮ" + by[hak_index][ord_month].Replace(",", "\r") + "も";
                    string beseksh = hap_bigo(BigoDuties[hak_index][0][mon_idx], BigoDuties[hak_index][1][mon_idx]);
                    dbnae.Add(sgg + akevshvhae + younil + beseksh);

                    // Style strings start with two empty slots, then the styled cell from c2 field
                    // 3, then a run of separators whose length is fixed per layout.
                    cellborderfill_list.Add("もも" + fix_sisuckcheck_mmddilsu_cellborder_1(c2[hak_index][3][mon_idx]) + "もももももももももももももも");

                    charshape_list.Add("もも" + fix_sisuckcheck_mmddilsu_chair_2(c2[hak_index][3][mon_idx]) + "もももももももももももももも");
                }
            }
            else if (joung == "1") //수1
            {
                // Layout 1 gives three cells per column, from kinds 1, 2 and 0, in the same order
                // as the per-column totals added later. It has no month-text cell.
                for (int r1 = 0; r1 < c2[hak_index][1].Count; r1++)
                {
                    int ord_month1 = idx_month(c2[hak_index][0][r1]);

                    string sgg = c2[hak_index][0][r1] + "も" + c2[hak_index][1][r1] + "も" + c2[hak_index][2][r1].Replace(",", "も") + "も";

                    string ka = d[hak_index][1][0][r1] + "も" + d[hak_index][2][0][r1] + "も" + d[hak_index][0][0][r1] + "も";
                    string tk = d[hak_index][1][1][r1] + "も" + d[hak_index][2][1][r1] + "も" + d[hak_index][0][1][r1] + "も";
                    string ev = d[hak_index][1][2][r1] + "も" + d[hak_index][2][2][r1] + "も" + d[hak_index][0][2][r1] + "も";
                    string sh = d[hak_index][1][3][r1] + "も" + d[hak_index][2][3][r1] + "も" + d[hak_index][0][3][r1] + "も";
                    string vh = d[hak_index][1][4][r1] + "も" + d[hak_index][2][4][r1] + "も" + d[hak_index][0][4][r1] + "も";
                    string ae = d[hak_index][1][5][r1] + "も" + d[hak_index][2][5][r1] + "も" + d[hak_index][0][5][r1] + "も";
                    string akevshvhae = ka + tk + ev + sh + vh + ae;
                    string beseksh = hap_bigo(BigoDuties[hak_index][0][r1], BigoDuties[hak_index][1][r1]);
                    dbnae.Add(sgg + akevshvhae + beseksh);

                    cellborderfill_list.Add("もも" + fix_sisuckcheck_mmddilsu_cellborder_1(c2[hak_index][3][r1]) + "ももももももももももももももももももも");
                    charshape_list.Add("もも" + fix_sisuckcheck_mmddilsu_chair_1(c2[hak_index][3][r1]) + "ももももももももももももももももももも");
                }
            }
            else if (joung == "3")//총 시수
            {
                // Layouts 3 and 3n take per-row text from conv_hakyun_sameilsu instead of the
                // per-column values of kinds 0 to 2.
                List<string>[][] bb = ddl.conv_hakyun_sameilsu(d);
                for (int r1 = 0; r1 < c2[hak_index][1].Count; r1++)
                {
                    int ord_month1 = idx_month(c2[hak_index][0][r1]);

                    string sgg = c2[hak_index][0][r1] + "も" + c2[hak_index][1][r1] + "も" + c2[hak_index][2][r1].Replace(",", "も") + "も";
                    // c2 field 4 comes first, then three multi-line cells from bb kinds 1, 2 and
                    // 0, with commas turned into line breaks.
                    string kyokwa1 = c2[hak_index][4][r1] + "も"
                                        + bb[hak_index][1][r1].Replace(",", "\r") + "も" + bb[hak_index][2][r1].Replace(",", "\r") + "も" + bb[hak_index][0][r1].Replace(",", "\r") + "も";
                    string akevshvhae = d[hak_index][3][0][r1] + "も" + d[hak_index][3][1][r1] + "も"
                    + d[hak_index][3][2][r1] + "も" + d[hak_index][3][3][r1] + "も" + d[hak_index][3][4][r1] + "も" + d[hak_index][3][5][r1] + "も" + (ord_month1).ToString() + "ヮ" + by[hak_index][ord_month1].Replace(",", "\r") + "も";
                    // Unlike layouts 1, 2 and 2y, the two remark lists are joined directly with
                    // "も" rather than through hap_bigo.
                    string beseksh = BigoDuties[hak_index][0][r1] + "も" + BigoDuties[hak_index][1][r1];
                    dbnae.Add(sgg + kyokwa1 + akevshvhae + beseksh);

                    cellborderfill_list.Add("もも" + fix_sisuckcheck_mmddilsu_cellborder(c2[hak_index][3][r1]) + "ももももももももももももも");

                    charshape_list.Add("もも" + fix_sisuckcheck_mmddilsu_chair(c2[hak_index][3][r1]) + "ももももももももももももも");
                }
            }
            else if (joung == "3n")//총 시수
            {
                // Same as layout 3 but only bb kind 0 is shown, so the row and the style strings
                // have fewer cells.
                List<string>[][] bb = ddl.conv_hakyun_sameilsu(d);
                for (int r1 = 0; r1 < c2[hak_index][1].Count; r1++)
                {
                    int ord_month1 = idx_month(c2[hak_index][0][r1]);
                    string sgg = c2[hak_index][0][r1] + "も" + c2[hak_index][1][r1] + "も" + c2[hak_index][2][r1].Replace(",", "も") + "も";
                    // One multi-line cell from bb kind 0 follows c2 field 4.
                    string kyokwa1 = c2[hak_index][4][r1] + "も" + bb[hak_index][0][r1].Replace(",", "\r") + "も";
                    string akevshvhae = d[hak_index][3][0][r1] + "も" + d[hak_index][3][1][r1] + "も"
                    + d[hak_index][3][2][r1] + "も" + d[hak_index][3][3][r1] + "も" + d[hak_index][3][4][r1] + "も" + d[hak_index][3][5][r1] + "も" + (ord_month1).ToString() + "ヮ" + by[hak_index][ord_month1].Replace(",", "\r") + "も";
                    string beseksh = BigoDuties[hak_index][0][r1] + "も" + BigoDuties[hak_index][1][r1];
                    dbnae.Add(sgg + kyokwa1 + akevshvhae + beseksh);

                    cellborderfill_list.Add("もも" + fix_sisuckcheck_mmddilsu_cellborder(c2[hak_index][3][r1]) + "ももももももももももも");

                    charshape_list.Add("もも" + fix_sisuckcheck_mmddilsu_chair(c2[hak_index][3][r1]) + "ももももももももももも");
                }
            }
            else if (joung == "3y")//월별 수
            {
                // Layout 3y shows only the column for this grade, via pnu.
                for (int r1 = 0; r1 < c2[hak_index][1].Count; r1++)
                {
                    // The hours cell comes from d kind 3 when monthhang is set or all grades are
                    // shown. Otherwise it comes from the year-table list sub_ilsu1, which must
                    // then have an entry for every row.
                    string ff = "";
                    if (monthhang == true || syear == "0")
                    {
                        ff = d[hak_index][3][pnu][r1];
                    }
                    else
                    {
                        int hapjung_cha_sisu = sub_ilsu1[r1];
                        ff = hapjung_cha_sisu.ToString();
                    }

                    int ord_month1 = idx_month(c2[hak_index][0][r1]);
                    string sgg = c2[hak_index][0][r1] + "も" + c2[hak_index][1][r1] + "も" + c2[hak_index][2][r1].Replace(",", "も") + "も";
                    // Kinds 1, 2 and 0 of the one grade column, in the same order as layout 1.
                    string yois = c2[hak_index][4][r1] + "も"
                       + d[hak_index][1][pnu][r1] + "も" + d[hak_index][2][pnu][r1] + "も" + d[hak_index][0][pnu][r1] + "も";
                    // fix_mmilsu narrows the month text to the grade column pnu.
                    string akevshvhae = ff + "も" + (ord_month1).ToString() + "ヮ" + fix_mmilsu(by[hak_index][ord_month1], pnu) + "も";
                    string beseksh = BigoDuties[hak_index][0][r1] + "も" + BigoDuties[hak_index][1][r1];
                    dbnae.Add(sgg + yois + akevshvhae + beseksh);

                    cellborderfill_list.Add("もも" + fix_sisuckcheck_mmddilsu_cellborder_3y(c2[hak_index][3][r1]) + "もももももももも");
                    charshape_list.Add("もも" + fix_sisuckcheck_mmddilsu_chair_3y(c2[hak_index][3][r1]) + "もももももももも");
                }
            }
            else if (joung == "2y")
            {
                // Same cells as 3y, except that the hours cell is taken from
                // yuil_sisu1[term][row].
                for (int r1 = 0; r1 < c2[hak_index][1].Count; r1++)
                {
                    string yuil = yuil_sisu1[hak_index][r1];
                    int ord_month1 = idx_month(c2[hak_index][0][r1]);

                    string sgg = c2[hak_index][0][r1] + "も" + c2[hak_index][1][r1] + "も" + c2[hak_index][2][r1].Replace(",", "も") + "も";
                    string yois = c2[hak_index][4][r1] + "も"
                        + d[hak_index][1][pnu][r1] + "も" + d[hak_index][2][pnu][r1] + "も" + d[hak_index][0][pnu][r1] + "も";
                    string akevshvhae = yuil + "も" + (ord_month1).ToString() + "ヮ" + fix_mmilsu(by[hak_index][ord_month1], pnu) + "も";
                    string beseksh = hap_bigo(BigoDuties[hak_index][0][r1], BigoDuties[hak_index][1][r1]);
                    dbnae.Add(sgg + yois + akevshvhae + beseksh);

                    cellborderfill_list.Add("もも" + fix_sisuckcheck_mmddilsu_cellborder_2y(c2[hak_index][3][r1]) + "ももももももももももももも");
                    charshape_list.Add("もも" + fix_sisuckcheck_mmddilsu_chair_2y(c2[hak_index][3][r1]) + "ももももももももももももも");
                }
            }


            // From here on only data already fetched is used; no more database calls follow.
            ddl.Dispose();
            myCN.Close();


            // The two lists are parallel: each title placeholder at index i is paired with the
            // text at index i.
            List<string> left_tabletitle = new List<string>();
            List<string> txtore = new List<string>();
            left_tabletitle.Add("20○○학년도");
            // The school year comes from inis.ini, and the term number from hakgi.
            txtore.Add(inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear") + "학년도");
            left_tabletitle.Add("○학기");
            txtore.Add(hakgi.ToString() + "학기");
            left_tabletitle.Add("○학년");
            if (monthhang)
            {
                txtore.Add(syear + "학년");
            }
            else
            {
                // Without monthhang, grade and class come from the login section of usd.ini
                // instead of syear; with monthhang, the class is left blank.
                txtore.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년");
            }
            left_tabletitle.Add("○반");
            if (monthhang)
            {
                txtore.Add("");
            }
            else
            {
                txtore.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }

            // Each pair becomes "placeholderヲvalue".
            for (int ij = 0; ij < txtore.Count; ij++)
            {
                replace_tablehead.Add(left_tabletitle[ij] + "ヲ" + txtore[ij]);
            }

            // Pairs each "Nヮ" month prefix from the rows with an empty value. The list runs from
            // 11 down to 0, so if it is applied in order as substring replacements, "11ヮ" and
            // "10ヮ" are taken before "1ヮ" could match inside them.
            for (int i = 11; i >= 0; i--)
            {
                nae_replace.Add(i.ToString() + "ヮヲ");
            }
            // Both term sums are always computed from c2 field 4, whichever term is being built,
            // because the year section below needs term 1 as well. Each entry must parse as an
            // integer.
            int hakyeon_hab1 = 0;
            for (int j = 0; j < c2[0][4].Count; j++)
            {
                hakyeon_hab1 += int.Parse(c2[0][4][j]);//합
            }
            int hakegi_hab1 = 0;
            for (int j = 0; j < c2[1][4].Count; j++)
            {
                hakegi_hab1 += int.Parse(c2[1][4][j]);
            }
            // tt picks the term-1 or term-2 sum by hak_index.
            int[] tt = new int[] { hakyeon_hab1, hakegi_hab1 };
            List<string> si = new List<string>();


            // si collects the tail values in the order of their "け" keys, so the order of the Add
            // calls below defines which placeholder gets which value.
            for (int i = 0; i < yuil_ilsu_hakyun[hak_index].Length; i++)
            {
                si.Add(yuil_ilsu_hakyun[hak_index][i].ToString() + "");
            }

            // Layouts "1" and "2" have no slot for the field-4 total.
            if (joung != "2" && joung != "1")
            {
                si.Add(tt[hak_index].ToString() + "");
            }
            // zd is computed for every layout but read only by "3" and "3n".
            List<string>[][] zd = ddl.conv_ilsu_sisu_hap(ilsu_sum_hgaw_hgaw_yy);
            string up = "";
            // Layout 2 clears up, so the shared "all total" slot added below stays empty.
            if (joung == "2")
            {
                for (int i = 0; i < 6; i++)
                {
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][0][i].ToString() + "");//수업년 수 계
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][3][i].ToString() + "");//수업시수 계
                }
                up = "";
            }
            else if (joung == "1")
            {
                // Layout 1 leaves up empty and later skips that slot entirely.
                for (int i = 0; i < 6; i++)
                {
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][1][i] + "");//방학전
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][2][i] + "");//방학후
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][0][i] + "");//계
                }
            }
            else if (joung == "3")
            {
                si.Add(zd[hak_index][1][0].Replace(",", "\r"));
                si.Add(zd[hak_index][2][0].Replace(",", "\r"));
                up = zd[hak_index][0][0].Replace(",", "\r");
                si.Add(up);
                for (int i = 0; i < ilsu_sum_hgaw_hgaw_yy[hak_index][3].Length; i++)
                {
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][3][i] + "");
                }
            }
            else if (joung == "3n")
            {
                up = zd[hak_index][0][0].Replace(",", "\r");
                si.Add(up);
                for (int i = 0; i < ilsu_sum_hgaw_hgaw_yy[hak_index][3].Length; i++)
                {
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][3][i] + "");
                }
            }
            else if (joung == "3y")
            {
                // Single-grade layouts read the totals at column pnu; 3y switches its hours total
                // to the year table under the same condition as its rows.
                si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][1][pnu] + "");
                si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][2][pnu] + "");
                up = ilsu_sum_hgaw_hgaw_yy[hak_index][0][pnu] + "";
                si.Add(up);
                if (monthhang || syear == "0")
                {
                    si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][3][pnu] + "");
                }
                else
                {
                    int get_ho = yearsisu_totsisu_from_yeartable[hak_index];
                    si.Add(get_ho + "");
                }
            }
            else if (joung == "2y")
            {
                si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][1][pnu] + "");
                si.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][2][pnu] + "");
                up = ilsu_sum_hgaw_hgaw_yy[hak_index][0][pnu] + "";
                si.Add(up);


                // Row index 2 of yuil_sisu1 holds the term totals as one "も"-separated string,
                // split into one tail value per part.
                string[] po = yuil_sisu1[2][hak_index].Split(new char[] { 'も' });
                foreach (string q in po)
                {
                    si.Add(q);
                }
            }
            

            // Every layout except "1" repeats up as a final total slot.
            if (joung != "1")
            {
                si.Add(up);//수업 모든계
            }


            // Term 1 reports summer vacation (week_holiday[0]) and adds the short break
            // (week_holiday[3]) only when it is nonzero.
            if (hakgi == 1)
            {
                string ajucum = "◈여름방학: " + week_holiday[0].ToString() + "일";
                if (week_holiday[3] != 0)
                {
                    ajucum = "◈여름방학: " + week_holiday[0].ToString() + "일, 단기방학: " + week_holiday[3].ToString() + "일";
                }
                si.Add(ajucum);
            }
            else
            {
                // Term 2 reports winter (week_holiday[1]) and year-end (week_holiday[2]) vacation.
                string ajucum = "◈겨울방학: " + week_holiday[1].ToString() + "일, 학년말방학: " + week_holiday[2].ToString() + "일";
                // Grade 6 shows the winter vacation alone.
                if (syear == "6")
                {
                    ajucum = "◈겨울방학: " + week_holiday[1].ToString() + "일";
                }
                // The term-2 short break (week_holiday[4]) goes on a new line for layout 2 and
                // after a comma for the others.
                if (week_holiday[4] != 0)
                {
                    if (joung == "2")
                        ajucum = ajucum + "\r" + "단기방학: " + week_holiday[4].ToString() + "일";
                    else
                        ajucum = ajucum + ", " + "단기방학: " + week_holiday[4].ToString() + "일";
                }
                si.Add(ajucum);
            }

            // Each value becomes "け" + conv_2num(position) + "ヲ" + value, so the keys follow the
            // order si was built in.
            for (int i = 0; i < si.Count; i++)
            {
                replace_tabletail.Add("け" + conv_2num(i) + "ヲ" + si[i]);
            }
            // Also fills the term-placeholder in the tail area.
            replace_tabletail.Add("○학기" + "ヲ" + hakgi.ToString() + "학기");



            // Layout 1 adds a second key set "げ" with the six hours totals and the discretionary
            // holiday count, [7] for term 1 and [8] for term 2. The year section uses "げ" only for
            // other layouts, so the two sets never overlap.
            if (joung == "1")
            {
                List<string> gggm = new List<string>();

                for (int i = 0; i < 6; i++)
                {
                    gggm.Add(ilsu_sum_hgaw_hgaw_yy[hak_index][3][i].ToString()); //수업 시수 계
                }

                if (hakgi == 1)
                {
                    gggm.Add("◈(1학기)재량휴업일: " + week_holiday[7] + "일");
                }
                else
                {
                    gggm.Add("◈(2학기)재량휴업일: " + week_holiday[8] + "일");
                }

                for (int i = 0; i < gggm.Count; i++)
                {
                    replace_tabletail.Add("げ" + conv_2num(i) + "ヲ" + gggm[i]);
                }
            }

            // Only term 2 adds the whole-year section. almugae reads term index 2 and the two-term
            // sum, while height reads term index 0 and the term-1 sum.
            if (hakgi == 2)
            {
                int hakyeon_sum_2hak = hakyeon_hab1 + hakegi_hab1;

                List<string> almugae = new List<string>(50);
                List<string> height = new List<string>(50);
                string up_kyousa = "";



                // The loop length comes from this term's row, but values are read from rows 2 and
                // 0; all three rows are expected to be the same length.
                for (int i = 0; i < yuil_ilsu_hakyun[hak_index].Length; i++)
                {
                    almugae.Add(yuil_ilsu_hakyun[2][i].ToString() + "");
                    height.Add(yuil_ilsu_hakyun[0][i].ToString() + "");
                }



                // Mirrors the field-4 total rule of the term section: year sum into almugae and
                // term-1 sum into height.
                if (joung != "2" && joung != "1")
                {
                    height.Add(hakyeon_hab1.ToString());
                    almugae.Add(hakyeon_sum_2hak.ToString());
                }


                // Layout 2 again clears up and up_kyousa, so their slots stay empty.
                if (joung == "2")
                {
                    for (int i = 0; i < 6; i++)
                    {
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][0][i].ToString() + "");//수업년 수
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][3][i].ToString() + "");//수업시수
                        height.Add(ilsu_sum_hgaw_hgaw_yy[0][0][i].ToString() + "");//수업년 수
                        height.Add(ilsu_sum_hgaw_hgaw_yy[0][3][i].ToString() + "");//수업시수
                    }
                    up = "";
                    up_kyousa = "";
                }
                else if (joung == "1")
                {
                    for (int i = 0; i < 6; i++)
                    {
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][1][i] + "");//방학전
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][2][i] + "");//방학후
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][0][i] + "");//계
                    }
                }
                else if (joung == "3")
                {
                    almugae.Add(zd[2][1][0].Replace(",", "\r"));
                    almugae.Add(zd[2][2][0].Replace(",", "\r"));
                    up = zd[2][0][0].Replace(",", "\r");
                    almugae.Add(up);

                    height.Add(zd[0][1][0].Replace(",", "\r"));
                    height.Add(zd[0][2][0].Replace(",", "\r"));
                    up_kyousa = zd[0][0][0].Replace(",", "\r");
                    height.Add(up_kyousa);

                    for (int i = 0; i < ilsu_sum_hgaw_hgaw_yy[2][3].Length; i++)
                    {
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][3][i] + "");
                    }
                    for (int i = 0; i < ilsu_sum_hgaw_hgaw_yy[0][3].Length; i++)
                    {
                        height.Add(ilsu_sum_hgaw_hgaw_yy[0][3][i] + "");
                    }
                }
                else if (joung == "3n")
                {
                    up = zd[2][0][0].Replace(",", "\r");
                    almugae.Add(up);
                    up_kyousa = zd[0][0][0].Replace(",", "\r");
                    height.Add(up_kyousa);

                    for (int i = 0; i < ilsu_sum_hgaw_hgaw_yy[2][3].Length; i++)
                    {
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][3][i] + "");
                    }
                    for (int i = 0; i < ilsu_sum_hgaw_hgaw_yy[0][3].Length; i++)
                    {
                        height.Add(ilsu_sum_hgaw_hgaw_yy[0][3][i] + "");
                    }
                }
                else if (joung == "3y")
                {
                    almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][1][pnu] + "");
                    almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][2][pnu] + "");
                    up = ilsu_sum_hgaw_hgaw_yy[2][0][pnu] + "";
                    almugae.Add(up);
                    if (monthhang || syear == "0")
                    {
                        almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][3][pnu] + "");//sisu
                    }
                    else
                    {
                        int yonkak = yearsisu_totsisu_from_yeartable[0] + yearsisu_totsisu_from_yeartable[1];
                        almugae.Add(yonkak + "");//sisu
                    }

                    height.Add(ilsu_sum_hgaw_hgaw_yy[0][1][pnu] + "");
                    height.Add(ilsu_sum_hgaw_hgaw_yy[0][2][pnu] + "");
                    up_kyousa = ilsu_sum_hgaw_hgaw_yy[0][0][pnu] + "";
                    height.Add(up_kyousa);
                    if (monthhang || syear == "0")
                    {
                        height.Add(ilsu_sum_hgaw_hgaw_yy[0][3][pnu] + "");
                    }
                    else
                    {
                        height.Add(yearsisu_totsisu_from_yeartable[0] + "");
                    }
                }
                else if (joung == "2y")
                {
                    almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][1][pnu] + "");
                    almugae.Add(ilsu_sum_hgaw_hgaw_yy[2][2][pnu] + "");
                    up = ilsu_sum_hgaw_hgaw_yy[2][0][pnu] + "";
                    almugae.Add(up);

                    // Row 2 of yuil_sisu1 holds the "も" strings: index 2 feeds the year column and
                    // index 0 the term-1 column.
                    foreach (string q in yuil_sisu1[2][2].Split(new char[] { 'も' }))
                    {
                        almugae.Add(q);
                    }

                    height.Add(ilsu_sum_hgaw_hgaw_yy[0][1][pnu] + "");
                    height.Add(ilsu_sum_hgaw_hgaw_yy[0][2][pnu] + "");
                    up_kyousa = ilsu_sum_hgaw_hgaw_yy[0][0][pnu] + "";
                    height.Add(up_kyousa);
                    foreach (string q in yuil_sisu1[2][0].Split(new char[] { 'も' }))
                    {
                        height.Add(q);
                    }
                }





                // Repeats the overall totals as the last slot, as in the term section.
                if (joung != "1")
                {
                    almugae.Add(up);
                    height.Add(up_kyousa);
                }
                // For grade 6, the vacation total is summer plus winter, plus both short breaks if
                // either is nonzero, e.g. 30 + 40 + 3 + 2 = 75.
                if (syear == "6")
                {
                    int hyu_sum = week_holiday[0] + week_holiday[1];

                    string ajucum1 = "◈(여름+겨울)방학: " + hyu_sum + "일";
                    if (week_holiday[3] != 0 || week_holiday[4] != 0)
                    {
                        hyu_sum = hyu_sum + week_holiday[3] + week_holiday[4];
                        ajucum1 = "◈(여름+겨울+단기)방학: " + hyu_sum + "일";
                    }
                    almugae.Add(ajucum1);
                }
                else
                {
                    // Other grades take the total from week_holiday[9] as given; only the label
                    // changes when a short break exists.
                    string ajucum1 = "◈(여름+겨울+학년말)방학: " + week_holiday[9] + "일";
                    if (week_holiday[3] != 0 || week_holiday[4] != 0)
                    {
                        ajucum1 = "◈(여름+겨울+학년말+단기)방학: " + week_holiday[9] + "일";
                    }
                    almugae.Add(ajucum1);
                }

                {
                    // height always ends with the summer-vacation text, built the same way as in
                    // the term-1 section.
                    string ajucum1 = "◈여름방학: " + week_holiday[0].ToString() + "일";
                    if (week_holiday[3] != 0)
                    {
                        ajucum1 = "◈여름방학: " + week_holiday[0].ToString() + "일, 단기방학: " + week_holiday[3].ToString() + "일";
                    }
                    height.Add(ajucum1);



                    // Layout 1 writes only the year column under "せ", then a "ぜ" set with the six
                    // year hours totals and both terms' discretionary holidays added, e.g. 2 + 3 =
                    // 5.
                    if (joung == "1")
                    {
                        for (int i = 0; i < almugae.Count; i++)
                        {
                            replace_tabletail.Add("せ" + conv_2num(i) + "ヲ" + almugae[i]);
                        }
                        List<string> top1 = new List<string>();
                        for (int i = 0; i < 6; i++)
                        {
                            top1.Add(ilsu_sum_hgaw_hgaw_yy[2][3][i].ToString());
                        }
                        int jayang_h_c = week_holiday[7] + week_holiday[8];

                        top1.Add("◈재량휴업일: " + jayang_h_c + "일");

                        for (int i = 0; i < top1.Count; i++)
                        {
                            replace_tabletail.Add("ぜ" + conv_2num(i) + "ヲ" + top1[i]);
                        }
                    }
                    else
                    {
                        // Other layouts write the term-1 column under "げ" and the year column
                        // under "せ".
                        for (int i = 0; i < height.Count; i++)
                        {
                            replace_tabletail.Add("げ" + conv_2num(i) + "ヲ" + height[i]);
                        }
                        for (int i = 0; i < almugae.Count; i++)
                        {
                            replace_tabletail.Add("せ" + conv_2num(i) + "ヲ" + almugae[i]);
                        }
                    }
                }
            }
            // Restores the cursor set at the start. It is reached only when every step above
            // completes.
            Cursor.Current = Cursors.Default;
        }
    }
}
