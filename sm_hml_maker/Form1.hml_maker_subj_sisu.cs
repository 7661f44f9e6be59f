/*
 * Builds a word-processor XML document from template fragments on disk and saves it under a .hwp
 * name, and uses this to produce a per-semester subject and activity hours sheet. The generator
 * reads header, table-head, row, tail and footer fragments from a template folder. For each table
 * in its input it fills the head placeholders, emits one row per data line with renumbered RowAddr
 * values, optional merged cells and a computed row height, then closes the table with a tail
 * fragment. The h_subj_sisu2 overloads open the Access databases, collect each semester's hours
 * and turn them into row data and "oldヲnew" replacement pairs for the generator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Text;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.hmake_hamsu;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns the saved path. nae[m] is the list of data lines for table m, with the cells of
        /// each line separated by 'も'. auto_search and nonumber are flag strings read character by
        /// character, at indexes 0 to 7 and 0 to 2, so they need at least 8 and 3 characters. The
        /// per-table lists (table_tail_linenum, and cellborderfill_list or charshape_list when not
        /// null) are indexed by m, so they need an entry for every table.
        /// </summary>
        private string hml_maker_h_subj_sisu(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber,int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum,string tail2,List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead
            , bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num
            , string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb)
        {
            // The wait cursor is restored only after the file is written, near the end.
            Cursor.Current = Cursors.WaitCursor;
            // "a" or an empty value means the grade is read from the login section of usd.ini.
            // When dataload_path is given, the file is taken from that subfolder.
            if (hakyun == "a" || hakyun == "")
            {
                if (dataload_path == "") { hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear"); }
                else { hakyun = IniControl.getIni(".\\"+ dataload_path +"\\usd.ini", "login", "ayear"); }
                
            }
            // The school year comes from inis.ini in the same way, and fills the "20○○"
            // placeholder in the head.
            if (hakyundo == "a" || hakyundo == "")
            {
                if (dataload_path == "") { hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear"); }
                else { hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear"); }
            }
            // The class number falls back to usd.ini and fills "○반" and the save file name.
            if (aban == "a" || aban == "")
            {
                if (dataload_path == "") { aban = IniControl.getIni(".\\usd.ini", "login", "aban"); }
                else { aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban"); }
            }
            // dbpath_hml is the template root. garo switches to its "g" subfolder, which holds a
            // separate set of the same fragment files.
            string dbpath = dbpath_hml + pjj + "\\";
            if (garo)
            {
                dbpath = dbpath_hml + pjj + "\\g\\";
            }

            // b is inserted before every table except the first. It closes the paragraph that is
            // currently open. With breakpage it opens a paragraph marked PageBreak, so each table
            // starts on a new page; otherwise it leaves one empty paragraph between tables.
            string b = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";

            if (!breakpage)
            {
                b = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // c replaces every "\r\n" in inserted text, so a line break becomes a new paragraph
            // with these shape ids. A linechangeb of the form "P_C", for example "9_5", gives
            // ParaShape 9 and CharShape 5. Parts beyond the second are ignored. Most template
            // branches below reassign c, which overrides linechangeb for those pjj values.
            string c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";
            if(linechangeb!="")
            {
                string[] ncc = linechangeb.Split('_');
                if(ncc.Length>=2)
                {
                    c = "</CHAR></TEXT></P><P ParaShape=\"" + ncc[0] + "\" Style=\"0\"><TEXT CharShape=\"" + ncc[1] + "\"><CHAR>";
                }
            }
            
            // e plays the role of c for cells whose column index is above 5 (see the addstring
            // choice in the row loop).
            string e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"14\"><CHAR>";


            // sb_full gathers the whole document. sb holds the current head, row or tail, sb2 a
            // single cell, and sb3 all rows of the current table. The numbers are only initial
            // capacities.
            StringBuilder sb_full = new StringBuilder(1000000);
            StringBuilder sb = new StringBuilder(100000);
            StringBuilder sb2 = new StringBuilder(10000);
            StringBuilder sb3 = new StringBuilder(50000);
            // t0 is the table head and t1 the row template. t2 is a second row template used for
            // rows after the first, and only when t2is is set; otherwise it stays empty.
            string t0 = get_fromfile(dbpath + "t0");
            string t1 = get_fromfile(dbpath + "t1");
            string t2="";
            if(t2is){ t2 = get_fromfile(dbpath + "t2"); }
            

            List<string> cellname_list = new List<string>();

            // Separate cell fragments are only needed for the cell-by-cell path: when cellmust is
            // set or columns are merged. If files are given, their contents replace the list of
            // file names, so from here on cellfile_list holds XML, not paths. Otherwise the cells
            // are split out of the active row template by get_celllist.
            if (cellmust||(hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int n = 0; n < cellfile_list.Count; n++)
                    {
                        cellname_list.Add(get_fromfile(cellfile_list[n]));
                    }
                    cellfile_list = cellname_list;
                }
                else
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(t2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(t1);
                    }

                }
            }
            // The header fragment "a" gets its "ヲ"+index markers filled from nae_pagehead. The
            // highest index is filled first so that, with 11 entries, "ヲ1" cannot match the front
            // of "ヲ10".
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sb.Append(get_fromfile(dbpath + "a"));
                for (int n = nae_pagehead.Count - 1; n >= 0; n--)
                {
                    sb.Replace("ヲ" + n.ToString(), nae_pagehead[n]);
                }
                sb_full.Append(sb);
                sb.Clear();
            }
            else
            {
                sb_full.Append(get_fromfile(dbpath + "a"));
            }

            // This font is used only to measure cell text through get_boxlines. It is disposed
            // after the last table.
            Font tFont = new Font("굴림", 6.0f);

            // celllenth is the cell width handed to get_boxlines. The chain below sets a width and
            // the c/e break strings per template folder. A pjj not listed keeps 144 and the
            // strings set above.
            float celllenth = 144;
            if (pjj == "ssi\\ssi1")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"12\"><CHAR>";

            }
            else if (pjj == "ssi\\ssi3")
            {
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"12\"><CHAR>";
                celllenth = 144;
            }
            else if (pjj == "ssi\\ssi5")
            {
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"12\"><CHAR>";
            }
            else if (pjj == "ssi\\ssi5a")
            {
                celllenth =143;
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"13\"><CHAR>";
            }
            else if (pjj == "ssi\\ssi5ab")
            {
                celllenth = 143;
            }
            else if (pjj == "ssi\\ssi3a")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"13\"><CHAR>";
            }
            else if (pjj == "ssi\\ssi3ab")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"14\"><CHAR>";
            }
            else if (pjj == "ssi\\ssi1a")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"13\"><CHAR>";
            }
            else if (pjj == "ssi\\ssi1ab")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"14\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi1")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi3")
            {
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
                celllenth = 144;
            }
            else if (pjj == "ssi2\\ssi5")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"11\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi5a")
            {
                celllenth = 143;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi5ab")
            {
                celllenth = 136;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi3a")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi3ab")
            {
                celllenth = 143;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi1a")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            else if (pjj == "ssi2\\ssi1ab")
            {
                celllenth = 144;
                c = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
                e = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"10\"><CHAR>";
            }
            // Each entry of nae produces one complete table: head, rows, body replacements and
            // tail.
            for (int m = 0; m < nae.Count; m++)
            {
                if (m > 0)
                {
                    sb_full.Append(b);
                }
                List<string> nm_tsoo = nae[m];
                // This is the total row count of the table. For example, start index 4, one tail
                // line and 30 data lines with onerow_num 1 give 4+1+30 = 35. That value is written
                // as RowCount, and 34 is used below as EndRowAddr.
                int rowaddr_ed_idx = rowaddr_st_idx + table_tail_linenum[m] + nm_tsoo.Count * onerow_num;
                // 1366 is the default height. It is also the literal Height value searched for
                // when auto_search[4] is off.
                int adjusted_height = 1366;

                // This estimates how tall the table will be and spreads any space left under the
                // limit evenly across the rows.
                if (adj_height && nm_tsoo.Count > 0)
                {
                    // line_height and table_max_height are parameters assigned here. Defaults
                    // chosen for the first table therefore carry over to every later table.
                    if (line_height == 0) { line_height = adjusted_height; }

                    int yosobun_linecount = nm_tsoo.Count;

                    if (extra_lines != null && extra_lines.Length > m)
                    {
                        yosobun_linecount += extra_lines[m];
                    }
                    // With no limit given, the limit is 62000, or 38000 with garo, minus 1574
                    // reserved for the tail. For example, 62000 - 1574 = 60426.
                    if (table_max_height == 0) { if (garo) { table_max_height = 38000; } else { table_max_height = 62000; } int tail_h = 1574; table_max_height -= tail_h; }
                    int estimated_ing = yosobun_linecount * line_height;
                    // Only the second table (m == 1) reserves a further 5064.
                    if (m == 1)
                    {
                        estimated_ing += 5064;
                    }
                    // For every line with more than one cell, the last cell is measured to get its
                    // wrapped line count, and get_linenummargin converts that count into extra
                    // height.
                    foreach (string jj_hll in nm_tsoo)
                    {
                        string[] ccncc_li = jj_hll.Split('も');
                        if (ccncc_li.Length > 1)
                        {
                            int cellcounting = get_boxlines(ccncc_li[ccncc_li.Length - 1], celllenth, tFont);
                            estimated_ing += get_linenummargin(cellcounting, 520, 720);
                        }
                    }
                    // Example: 20 lines at 1366 with limit 60426 and no wrap margins gives a rest
                    // of 60426 - 27320 = 33106. Then 33106 / 20 = 1655 (integer division), 1366 +
                    // 1655 = 3021, and the cap lowers it to 3000.
                    int restsize = table_max_height - estimated_ing;
                    if (restsize > 10)
                    {
                        int extra_msize = restsize / yosobun_linecount;
                        adjusted_height = line_height + extra_msize;
                    }
                    else if (restsize < -10)
                    {
                        // An estimate over the limit only grows lines by 400. A rest between -10
                        // and 10 leaves adjusted_height at 1366.
                        adjusted_height = line_height + 400;
                    }
                    if (adjusted_height > 3000) { adjusted_height = 3000; }


                }

                // h_add_cellname holds "row_column" keys of cells that start a merged run, with
                // the matching span in h_add_cellname_height. h_add_cellname_delline holds the
                // cells that the run covers, which are not emitted.
                List<string> h_add_cellname = new List<string>();
                List<int> h_add_cellname_height = new List<int>();
                List<string> h_add_cellname_delline = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int n = 0; n < hapcolum_idx_list.Count; n++)
                    {

                        // "はzzz" marks that no run has started yet. A run is recorded only when it
                        // covers more than one line, meaning its span differs from onerow_num.
                        int h_ist = -1;
                        int h_ccnt = onerow_num;
                        string h_tstr = "はzzz";
                        int h_nah = hapcolum_idx_list[n];
                        for (int h_inm = 0; h_inm < nm_tsoo.Count; h_inm++)
                        {
                            string nm_c_str = nm_tsoo[h_inm].Split('も')[h_nah];
                            if (h_tstr == nm_c_str)
                            {
                                h_ccnt += onerow_num;
                                h_add_cellname_delline.Add(h_inm.ToString() + "_" + h_nah.ToString());
                            }
                            else
                            {
                                if (h_tstr != "はzzz" && h_ccnt != onerow_num)
                                {
                                    h_add_cellname.Add(h_ist.ToString() + "_" + h_nah.ToString());
                                    h_add_cellname_height.Add(h_ccnt);
                                }
                                h_ist = h_inm;
                                h_ccnt = onerow_num;
                                h_tstr = nm_c_str;
                            }

                        }
                        // This flushes the run still open after the last line.
                        if (h_tstr != "はzzz" && h_ccnt != onerow_num)
                        {
                            h_add_cellname.Add(h_ist.ToString() + "_" + h_nah.ToString());
                            h_add_cellname_height.Add(h_ccnt);
                        }

                    }
                }



                // The head is filled in sb and then moved to sb_full.
                sb.Append(t0);
                // The per-table "oldヲnew" pairs are applied before the fixed placeholders below. A
                // pair such as "○학기ヲ1학기" therefore wins over the general semester fill. Both sides
                // go through get_text and get their line breaks converted.
                if (replace_tablehead != null && replace_tablehead.Count > m)
                {
                    foreach (string ns in replace_tablehead[m])
                    {
                        string[] nsnn = ns.Split('ヲ');
                        sb.Replace(get_text(nsnn[0]).Replace("\r\n", c), get_text(nsnn[1]).Replace("\r\n", c));
                    }
                }
                // With flag 2 on, the first RowCount attribute that find_xmlxx_stringbuilder
                // returns is replaced as a whole. An empty result changes nothing. With the flag
                // off, only the literal RowCount="6" and its marker token are replaced.
                if (auto_search[2].ToString() == "1")
                {
                    string tt = find_xmlxx_stringbuilder(sb, "RowCount=\"");
                    if (tt != "") { sb.Replace(tt, "RowCount=\"" + rowaddr_ed_idx.ToString() + "\""); }
                }
                else
                {
                    sb.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr_ed_idx.ToString() + "\"");
                    sb.Replace("ム로카", rowaddr_ed_idx.ToString());
                }

                // EndRowAddr gets the index of the table's last row, which is one less than the
                // row count.
                int h_nm = rowaddr_ed_idx - 1;
                if (auto_search[3].ToString() == "1")
                {
                    string tt = find_xmlxx_stringbuilder(sb, "EndRowAddr=\"");
                    if (tt != "") { sb.Replace(tt, "EndRowAddr=\"" + h_nm.ToString() + "\""); }
                }
                else
                {
                    sb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + h_nm.ToString() + "\"");
                    sb.Replace("ム셀존로", h_nm.ToString());
                }
                // With nonumber[0] set, each bare 'レ' is filled left to right, in order, from
                // nae_tablehead[m]. Otherwise numbered markers are filled from the highest index
                // down, so "レ1" cannot match the front of "レ10".
                if (nonumber[0].ToString() == "1")
                {
                    int ncount = 0;
                    for (int n = 0; n < sb.Length; n++)
                    {
                        if (sb[n].ToString() == "レ")
                        {
                            sb.Replace("レ", get_text(nae_tablehead[m][ncount]).Replace("\r\n", c), n, 1);
                            ncount++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > m)
                {
                    for (int n = nae_tablehead[m].Count - 1; n >= 0; n--)
                    {
                        sb.Replace("レ" + n.ToString(), get_text(nae_tablehead[m][n]).Replace("\r\n", c));
                    }
                }

                // These are the fixed placeholders for year, grade, class and, when hakgi is not
                // empty, semester.
                sb.Replace("20○○", hakyundo);
                sb.Replace("○학년", hakyun + "학년");
                sb.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sb.Replace("○학기", hakgi + "학기");
                }

                sb_full.Append(sb);
                sb.Clear();

                // nowrad is the next row address to assign. It starts at rowaddr_st_idx and keeps
                // counting through the data rows and the tail, so all addresses are consecutive.
                // The two lists hold the addresses the templates carry: with start 4 and
                // onerow_num 2, t2rows is 4,5 and t1rows is 6,7.
                int nowrad = rowaddr_st_idx;
                List<int> t2rows = new List<int>();
                List<int> t1rows = new List<int>();
                for (int m2 = 0; m2 < onerow_num; m2++)
                {
                    t2rows.Add(m2 + rowaddr_st_idx);
                    t1rows.Add(m2 + rowaddr_st_idx + onerow_num);
                }

                for (int m2 = 0; m2 < nm_tsoo.Count; m2++)
                {
                    // The first line always uses t1 with the t2rows addresses. With t2is, later
                    // lines use t2 with the t1rows addresses.
                    List<int> use_rows = t2rows;
                    string t_line = t1;
                    if (t2is)
                    {
                        if (m2 != 0)
                        {
                            t_line = t2;
                            use_rows = t1rows;
                        }
                    }


                    // In the cell-by-cell path each row is assembled from one fragment per cell,
                    // which allows per-cell RowSpan for merged columns.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb.Append("<ROW>");
                        string[] m2_nm_tsoo = nm_tsoo[m2].Split('も');
                        for (int n = 0; n < cellfile_list.Count; n++)
                        {
                            string str_num = conv_2num(n);
                            int adj_row_count = onerow_num;
                            string h_str = m2.ToString() + "_" + n.ToString();


                            // A covered cell emits nothing. The cell at the start of its run spans
                            // that position through its larger RowSpan.
                            if (h_add_cellname_delline.IndexOf(h_str) == -1)
                            {
                                // The span comes from the merge list, or is onerow_num for a cell
                                // that is not merged.
                                int id1 = h_add_cellname.IndexOf(h_str);
                                if (id1 != -1)
                                {
                                    adj_row_count = h_add_cellname_height[id1];
                                }

                                sb2.Append(cellfile_list[n]);
                                // Flag 5 chooses between replacing whatever RowSpan attribute is
                                // found and replacing the literal RowSpan="1" plus its marker.
                                if (auto_search[5].ToString() == "1")
                                {
                                    string o_str = find_xmlxx_stringbuilder(sb2, "RowSpan=\"");
                                    if (o_str != "") { sb2.Replace(o_str, "RowSpan=\"" + adj_row_count.ToString() + "\""); }
                                }
                                else
                                {
                                    sb2.Replace("RowSpan=\"1\"", "RowSpan=\"" + adj_row_count.ToString() + "\"");
                                    sb2.Replace("ム로스", adj_row_count.ToString());
                                }
                                // Flag 4 works the same way for the cell Height.
                                if (adj_height)
                                {

                                    if (auto_search[4].ToString() == "1")
                                    {
                                        string o_str = find_xmlxx_stringbuilder(sb2, "Height=\"");
                                        if (o_str != "") { sb2.Replace(o_str, "Height=\"" + adjusted_height.ToString() + "\""); }
                                    }
                                    else
                                    {
                                        sb2.Replace("Height=\"1366\"", "Height=\"" + adjusted_height.ToString() + "\"");
                                        sb2.Replace("ム높이", adjusted_height.ToString());
                                    }
                                }
                                // A border-fill id is applied only when table m's list has an
                                // entry for every cell fragment. An empty entry makes the marker
                                // "2", which matches the literal BorderFill="2" default.
                                if (cellborderfill_list != null && cellborderfill_list[m].Count >= cellfile_list.Count)
                                {
                                    string cellkie = cellborderfill_list[m][n];

                                    if (cellkie != "")
                                    {
                                        if (auto_search[0].ToString() == "1")
                                        {
                                            string o_str = find_xmlxx_stringbuilder(sb2, "<CELL BorderFill=\"");
                                            if (o_str != "")
                                            {
                                                sb2.Replace(o_str, "<CELL BorderFill=\"" + cellkie + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cellkie + "\"");

                                            sb2.Replace("コ" + str_num, cellkie);
                                        }
                                    }
                                    else
                                    {
                                        sb2.Replace("コ" + str_num, "2");
                                    }
                                }
                                // Character shapes follow the same rule, with "3" as the default
                                // that matches the literal CharShape="3".
                                if (charshape_list != null && charshape_list[m].Count >= cellfile_list.Count)
                                {
                                    string cellkie = charshape_list[m][n];

                                    if (cellkie != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string o_str = find_xmlxx_stringbuilder(sb2, "<TEXT CharShape=\"");
                                            if (o_str != "")
                                            {
                                                sb2.Replace(o_str, "<TEXT CharShape=\"" + cellkie + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sb2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cellkie + "\"");
                                            sb2.Replace("よ" + str_num, cellkie);
                                        }
                                    }
                                    else
                                    {
                                        sb2.Replace("よ" + str_num, "3");
                                    }
                                }


                                // Text is filled only when the line has a value for this column.
                                // Line breaks in columns after index 5 use e instead of c.
                                if (m2_nm_tsoo.Length > n)
                                {
                                    string addstring = c;
                                    if (n > 5) { addstring = e; }
                                    if (nonumber[1].ToString() == "1")
                                    {
                                        sb2.Replace("レ", get_text(m2_nm_tsoo[n]).Replace("\r\n", addstring));
                                    }
                                    else
                                    {
                                        sb2.Replace("レ" + str_num, get_text(m2_nm_tsoo[n]).Replace("\r\n", addstring));
                                    }

                                }
                            }


                            // Skipped cells append an empty sb2. sb2 is cleared for the next cell.
                            sb.Append(sb2);
                            sb2.Clear();
                        }
                        sb.Append("</ROW>");
                    }
                    else
                    {
                        // In the whole-row path the row template is used as is. There is no
                        // merging, so the row span marker is always onerow_num.
                        int adj_row_count = onerow_num;

                        sb.Append(t_line);

                        sb.Replace("ム로스", adj_row_count.ToString());
                        if (adj_height)
                        {
                            if (auto_search[4].ToString() == "1")
                            {
                                string o_str = find_xmlxx_stringbuilder(sb, "Height=\"");
                                if (o_str != "") { sb.Replace(o_str, "Height=\"" + adjusted_height.ToString() + "\""); }
                            }
                            else
                            {
                                sb.Replace("Height=\"1366\"", "Height=\"" + adjusted_height.ToString() + "\"");
                                sb.Replace("ム높이", adjusted_height.ToString());
                            }

                        }

                        string[] m2_nm_tsoo = nm_tsoo[m2].Split('も');
                        for (int n = 0; n < m2_nm_tsoo.Length; n++)
                        {
                            string str_num = conv_2num(n);
                            // Here the per-cell lists must cover the number of values in this line
                            // rather than the number of cell fragments.
                            if (cellborderfill_list != null && cellborderfill_list[m].Count >= m2_nm_tsoo.Length)
                            {
                                string cellkie = cellborderfill_list[m][n];
                                if (cellkie != "")
                                {
                                    sb.Replace("コ" + str_num, cellkie);
                                }
                                else
                                {
                                    sb.Replace("コ" + str_num, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[m].Count >= m2_nm_tsoo.Length)
                            {
                                string cellkie = charshape_list[m][n];
                                if (cellkie != "")
                                {
                                    sb.Replace("よ" + str_num, cellkie);
                                }
                                else
                                {
                                    sb.Replace("よ" + str_num, "3");
                                }
                            }

                            // Numbered text markers are filled per value. In bare 'レ' mode the
                            // values are filled after this loop, left to right in order.
                            if (nonumber[1].ToString() != "1")
                            {
                                sb.Replace("レ" + str_num, get_text(m2_nm_tsoo[n]).Replace("\r\n", c));
                            }

                        }
                        if (nonumber[1].ToString() == "1")
                        {
                            int ncount = 0;
                            for (int n = 0; n < sb.Length; n++)
                            {
                                if (sb[n].ToString() == "レ")
                                {
                                    sb.Replace("レ", get_text(m2_nm_tsoo[ncount]).Replace("\r\n", c), n, 1);
                                    ncount++;
                                }
                            }
                        }

                    }
                    // Flag 6 renumbers the row from the first RowAddr found. StringBuilder.Replace
                    // changes every cell carrying that address, so the whole row moves together.
                    if (auto_search[6].ToString() == "1")
                    {
                        string o_str = find_xmlxx_stringbuilder(sb, "RowAddr=\"");
                        if (o_str != "")
                        {
                            try
                            {
                                // The number is the text between the first pair of quotes;
                                // RowAddr="4" gives 4. If parsing fails, only the found text is
                                // replaced and nowrad advances once instead of onerow_num times.
                                int nn = int.Parse(o_str.Replace('"', 'レ').Split('レ')[1]);
                                for (int n = 0; n < onerow_num; n++)
                                {
                                    sb.Replace("RowAddr=\"" + nn.ToString() + "\"", "RowAddr=\"" + nowrad.ToString() + "\"");
                                    nn++;
                                    nowrad++;
                                }
                            }
                            catch
                            {
                                sb.Replace(o_str, "RowAddr=\"" + nowrad.ToString() + "\"");
                                nowrad++;
                            }

                        }
                    }
                    else
                    {
                        // Without the flag, the known template addresses in use_rows and the
                        // numbered row-address markers are replaced, one per sub-row.
                        for (int n = 0; n < onerow_num; n++)
                        {
                            sb.Replace("RowAddr=\"" + use_rows[n].ToString() + "\"", "RowAddr=\"" + nowrad.ToString() + "\"");
                            sb.Replace("ム로에" + n.ToString(), nowrad.ToString());
                            nowrad++;
                        }
                    }
                    // The finished row moves into sb3, so body-wide replacements below see every
                    // row of the table.
                    sb3.Append(sb);
                    sb.Clear();

                }

                // This removes the numbered "は" markers from the highest down, so "は1" does not
                // cut "は10", and then removes any bare "は" left.
                if (dellhap_num > 0)
                {
                    for (int n = dellhap_num; n >= 0; n--)
                    {
                        sb3.Replace("は" + n.ToString(), "");
                    }
                    sb3.Replace("は", "");
                }
                // The nae_replace pairs apply to the table body only, after all rows are built.
                if (nae_replace != null && nae_replace.Count > m)
                {
                    foreach (string ns in nae_replace[m])
                    {
                        string[] nsnn = ns.Split('ヲ');
                        sb3.Replace(get_text(nsnn[0]).Replace("\r\n", c), get_text(nsnn[1]).Replace("\r\n", c));
                    }
                }
                sb_full.Append(sb3);
                sb3.Clear();


                // Only the second table can use the alternative tail fragment named by tail2.
                // Every other table uses "t3".
                if (m == 1 && tail2 != "")
                {
                    sb.Append(get_fromfile(dbpath + tail2));
                }
                else
                {
                    sb.Append(get_fromfile(dbpath + "t3"));
                }
                if (replace_tabletail != null && replace_tabletail.Count > m)
                {
                    foreach (string ns in replace_tabletail[m])
                    {
                        string[] nsnn = ns.Split('ヲ');
                        sb.Replace(get_text(nsnn[0]).Replace("\r\n", c), get_text(nsnn[1]).Replace("\r\n", c));
                    }
                }
                // The tail is renumbered in two passes through "へ" tokens. Example: tail rows 5
                // and 6 becoming 6 and 7. A direct 5→6 and then 6→7 would move both rows to 7.
                // Mapping each to a token first keeps them distinct.
                if (auto_search[7].ToString() == "1")
                {
                    string o_str = find_xmlxx_stringbuilder(sb, "RowAddr=\"");
                    if (o_str != "")
                    {
                        try
                        {
                            List<string> jaj_kk = new List<string>();
                            int nn = int.Parse(o_str.Replace('"', 'レ').Split('レ')[1]);
                            for (int n = 0; n < table_tail_linenum[m]; n++)
                            {
                                string oijk = "へ" + conv_2num(n);
                                sb.Replace("RowAddr=\"" + nn.ToString() + "\"", oijk);

                                jaj_kk.Add(oijk);

                                nn++;
                            }
                            for (int n = 0; n < table_tail_linenum[m]; n++)
                            {
                                sb.Replace(jaj_kk[n], "RowAddr=\"" + nowrad.ToString() + "\"");
                                nowrad++;
                            }
                        }

                        catch
                        {
                            sb.Replace(o_str, "RowAddr=\"" + nowrad.ToString() + "\"");
                            nowrad++;
                        }

                    }
                }
                else
                {
                    // Without flag 7, the template's RowAddr="5" and the numbered markers are
                    // replaced, one per tail line, continuing from nowrad.
                    for (int n = 0; n < table_tail_linenum[m]; n++)
                    {
                        sb.Replace("RowAddr=\"5\"", "RowAddr=\"" + nowrad.ToString() + "\"");
                        sb.Replace("ム로에" + n.ToString(), nowrad.ToString());
                        nowrad++;
                    }
                }
                // nonumber[2] selects between bare and numbered markers for the tail text, in the
                // same way as for the head.
                if (nonumber[2].ToString() == "1")
                {
                    int ncount = 0;
                    for (int n = 0; n < sb.Length; n++)
                    {
                        if (sb[n].ToString() == "レ")
                        {
                            sb.Replace("レ", get_text(nae_tabletail[m][ncount]).Replace("\r\n", c), n, 1);
                            ncount++;
                        }
                    }
                }
                else if (nae_tabletail != null && nae_tabletail.Count > m)
                {
                    for (int n = nae_tabletail[m].Count - 1; n >= 0; n--)
                    {
                        sb.Replace("レ" + n.ToString(), get_text(nae_tabletail[m][n]).Replace("\r\n", c));
                    }
                }

                if (hakgi != "")
                {
                    sb.Replace("○학기", hakgi + "학기");
                }
                // "○시간" becomes the number of data lines in the table, for example "30시간" for 30
                // lines.
                sb.Replace("○시간", nm_tsoo.Count.ToString() + "시간");

                sb_full.Append(sb);
                sb.Clear();
            }


            // After the last table the footer fragment "b" closes the document.
            tFont.Dispose();
            sb_full.Append(get_fromfile(dbpath + "b"));

            // An empty name becomes the default name. Otherwise ".hwp" is appended unless the name
            // is longer than 5 characters and already ends with it; "plan" becomes "plan.hwp".
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
            {
                savefilename += ".hwp";
            }

            // The path is relative to the working directory's hwp folder. The semester part is
            // left out only when hakgi is "0"; an empty hakgi still adds "학기_".
            string savepath = "hwp\\" + hakyun + "학년_" + aban + "반_" + savefilename;
            if (hakgi != "0")
            {
                savepath = "hwp\\" + hakyun + "학년_" + aban + "반_" + hakgi + "학기_" + savefilename;
            }
            // StreamWriter with only a path writes UTF-8 and replaces any existing file.
            StreamWriter TxtFile2 = new StreamWriter(savepath);
            TxtFile2.Write(sb_full);
            TxtFile2.Close();
            Cursor.Current = Cursors.Default;
            // When the ee_hwpopen field is set, the saved file is opened through Process.Start.
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(savepath);
            }
            return savepath;
        }






       
        /// <summary>
        /// Convenience overload that passes an empty bname.
        /// </summary>
        public  void h_subj_sisu2(string syear, string hakgi)
        {
            h_subj_sisu2(syear, hakgi, "");
        }
        /// <summary>
        /// Opens the two Access files through Jet OLE DB, relative to the working directory, runs
        /// the sheet build and closes both connections. The returned path is not used here.
        /// </summary>
        public  void h_subj_sisu2(string syear, string hakgi, string bname)
        {

            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection Connmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Connmd.Open();
            h_subj_sisu2(syear, hakgi, bname, Connmd, Conny);
            Conny.Close();
            Connmd.Close();

        }
        /// <summary>
        /// Builds one table per requested semester from the hours returned by the data overload,
        /// picks the template folder from the grade, and hands everything to the generator.
        /// </summary>
        private string h_subj_sisu2(string syear, string hakgi, string bname, OleDbConnection Connmd, OleDbConnection Conny)
        {




            List<string> hak_li = new List<string>();

            // "1" or "2" gives a single table. Any other value, such as "0" or "", gives two
            // tables, first semester then second.
            if (hakgi == "1") { hak_li.Add("1"); }
            else if (hakgi == "2") { hak_li.Add("2"); }
            else
            {
                hak_li.Add("1");
                hak_li.Add("2");
            }

            List<List<string>> output = new List<List<string>>();
            List<List<string>> output_hungjum = new List<List<string>>();
            List<List<string>> output_hungjum2 = new List<List<string>>();
            // Column 0 is merged where consecutive lines repeat it. The first table has 1 tail
            // line and the second 5, which matches the larger "t4" tail the generator uses for m
            // == 1.
            List<int> plus_row_idx_list = new List<int>();
            plus_row_idx_list.Add(0);
            List<int> tail_line_num = new List<int>();
            tail_line_num.Add(1);
            tail_line_num.Add(5);
            string pasname = "";

            List<int> ic1rrow = new List<int>();
            foreach (string hg in hak_li)
            {
                List<string> nae_headline;
                List<int> hk_siganrows;
                List<int> add_unitcodecount;
                List<int> pyun_siganrows;
                List<int> juksoo_siganrows;
                List<int> junghab_siganrows;
                
                // Each call fills the out lists for one semester. pasname is overwritten, so the
                // last semester's value picks the template.
                pasname = h_subj_sisu2(syear, hg, bname,
                out nae_headline, out hk_siganrows, out add_unitcodecount, out pyun_siganrows,
                out juksoo_siganrows, out junghab_siganrows,
                Connmd, Conny);
                // nae_headline becomes the data lines of this semester's table.
                output.Add(nae_headline);
                List<string> nm_replace = new List<string>();
                List<string> nm_replace_2 = new List<string>();
                // Tail pairs turn each "レ"+index marker into that row's hours.
                for (int jki = 0; jki < hk_siganrows.Count; jki++)
                {
                    nm_replace_2.Add("レ" + conv_2num(jki) + "ヲ" + hk_siganrows[jki].ToString());
                }
                // The first semester's hours are kept for the second table. Its own tail relabels
                // "2학기 계" as "1학기 계", and its head semester is set by pair.
                if (hg == "1")
                {
                    ic1rrow = hk_siganrows;
                    nm_replace_2.Add("2학기 계ヲ1학기 계");
                    nm_replace.Add("○학기ヲ1학기");
                }
                else if (hg == "2")
                {

                    nm_replace.Add("○학기ヲ2학기");
                }

                // When both semesters are built, the second table's tail also receives the first
                // semester's hours and the other counts under their own marker families. The
                // junghab values pass through fix_plus_giho.
                if (hak_li.Count == 2 && hg == "2")
                {
                    for (int jki = 0; jki < ic1rrow.Count; jki++)
                    {
                        nm_replace_2.Add("け" + conv_2num(jki) + "ヲ" + ic1rrow[jki].ToString());
                    }
                    for (int jki = 0; jki < add_unitcodecount.Count; jki++)
                    {
                        nm_replace_2.Add("げ" + conv_2num(jki) + "ヲ" + add_unitcodecount[jki].ToString());
                    }
                    for (int jki = 0; jki < pyun_siganrows.Count; jki++)
                    {
                        nm_replace_2.Add("せ" + conv_2num(jki) + "ヲ" + pyun_siganrows[jki].ToString());
                    }
                    for (int jki = 0; jki < junghab_siganrows.Count; jki++)
                    {
                        nm_replace_2.Add("ぜ" + conv_2num(jki) + "ヲ" + fix_plus_giho(junghab_siganrows[jki]));
                    }
                }
                // Head pairs and tail pairs are both indexed by table, matching replace_tablehead
                // and replace_tabletail in the generator.
                output_hungjum.Add(nm_replace);
                output_hungjum2.Add(nm_replace_2);

            }
            // Grades 1–2, 3–4 and 5–6 map to ssi1, ssi3 and ssi5, so syear "4" with pasname "a"
            // gives "ssi2\\ssi3a". Any other grade adds no digit.
            string pjj = "ssi2\\ssi";
            if (syear == "1" || syear == "2") { pjj += "1"; }
            else if (syear == "3" || syear == "4") { pjj += "3"; }
            else if (syear == "5" || syear == "6") { pjj += "5"; }

            pjj += pasname;
            // Every auto_search flag is on and numbered markers are used. Because of cellmust with
            // no cell files, cells come from t1. Rows start at address 4, one sub-row each, the
            // second table uses tail "t4", the year is read from inis.ini, and bname is used as
            // the class.
            return hml_maker_h_subj_sisu(pjj, output, null, null, null, output_hungjum, output_hungjum2, "교과_창체_시수책정표",
                plus_row_idx_list, true, false, true, "000", 10,
                "11111111", 4, tail_line_num,
                "t4", null, null, null,
                true, null, 0, 0, null,
                false, 1,
                hakgi, syear, "a", bname, "", "");
        }
    }
}
