/*
 * Builds a word-processor document of paragraph and table markup by filling template fragments
 * from a per-layout folder, and saves it as a .hwp file under hwp\. The method writes the page
 * head, then for each table in nae a filled table head, one row per entry, optional tail rows and
 * a closing tag, and ends with a footer whose two image markers become base64 image data. Rows
 * come either from one whole-row template or cell by cell from per-column templates. The
 * cell-by-cell form allows vertical merging of equal adjacent values and per-cell border,
 * character and paragraph shapes. Nested StringBuilders are shared across the loop, and each is
 * cleared right after being appended to its parent, so that order must be kept. The flag strings
 * auto_search, nonumber and hjj choose, character by character, between searching for attributes
 * and replacing fixed template values and markers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.g_siilsu_get;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// table_tail_linenum needs an element for every table index m, and so does endCol_Addr
        /// wherever it is read. auto_search needs at least seven characters, nonumber two and hjj
        /// six, because fixed positions are read from them. line_height and table_max_height are
        /// parameters that the first height-adjusted table fills in when they are zero, so later
        /// tables reuse those values.
        /// </summary>
        private void hml_maker_weektable2jn(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search,
int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list,
int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace,
List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark, string sff, string guljaeinfo, List<List<string>> parashape_list, float naefont, string bgidx, string font_nn
            )
        {
            // The wait cursor is set back only near the end, after the file has been written.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // A value of "a" in hakyun, hakyundo or aban means the value is read from an ini file.
            // With a dataload_path, that ini file is looked up in the named subfolder of the
            // working directory instead of the working directory itself.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = inicls.IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = inicls.IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = inicls.IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }
  
            // Template folder for this layout; garo makes every template come from its g subfolder
            // and also changes the default table height used below.
            string yuzong = dbpath_hml + pjj + @"\";
            if (garo) { yuzong = dbpath_hml + pjj + @"\g\"; }

            // Markup placed between tables: it closes the current paragraph and opens a new one,
            // with a page break when breakpage is set, or with one empty paragraph in between
            // otherwise.
            string breakpage2 = @"<CHAR /></TEXT></P><P ColumnBreak=""false"" PageBreak=""true"" ParaShape=""1"" Style=""0""><TEXT CharShape=""1"">";
            if (!breakpage) { breakpage2 = @"<CHAR /></TEXT></P><P ParaShape=""1"" Style=""0""><TEXT CharShape=""1""/></P><P ParaShape=""1"" Style=""0""><TEXT CharShape=""1"">"; }
            // ww is the line separator searched for in input text. Each occurrence is replaced by
            // one of the paragraph-switch strings below, so every text line becomes its own
            // paragraph with that string's ParaShape and CharShape.
            string ww = "\r\n";

            // liv is the default switch for head, row and replacement text; shiv, nxv and on are
            // used only for particular columns in the cell-by-cell path.
            string liv = @"</CHAR></TEXT></P><P ParaShape=""7"" Style=""0""><TEXT CharShape=""26""><CHAR>";
            string shiv = @"</CHAR></TEXT></P><P ParaShape=""5"" Style=""0""><TEXT CharShape=""26""><CHAR>";
            string nxv = @"</CHAR></TEXT></P><P ParaShape=""4"" Style=""0""><TEXT CharShape=""3""><CHAR>";
            string on = @"</CHAR></TEXT></P><P ParaShape=""5"" Style=""0""><TEXT CharShape=""8""><CHAR>";

            // linechangeb has the form ParaShape_CharShape_separator, with the separator optional.
            // "9_27" rebuilds liv with ParaShape 9 and CharShape 27, and "9_27_|" also makes "|"
            // the line separator instead of CRLF. With fewer than two fields, liv is left
            // unchanged.
            if (linechangeb != "")
            {
                string[] ss = linechangeb.Split('_');
                if (ss.Length >= 2)
                { liv = "</CHAR></TEXT></P><P ParaShape=\"" + ss[0] + "\" Style=\"0\"><TEXT CharShape=\"" + ss[1] + "\"><CHAR>"; }
                if (ss.Length >= 3) { ww = ss[2]; }
            }


            // main_sb collects the whole document; sb holds the fragment being filled (page head,
            // table head, one row, tail and footer). line_sb holds one cell and do_sb all rows of
            // the current table. The initial capacities only reduce reallocations.
            StringBuilder main_sb = new StringBuilder(1000000);
            StringBuilder sb = new StringBuilder(100000);
            StringBuilder line_sb = new StringBuilder(10000);
            StringBuilder do_sb = new StringBuilder(50000);

            // t0 is the table-head template and t1 the row template; t2, read only when t2is is
            // set, replaces t1 for every row of a table after the first.
            string t0 = get_fromfile(yuzong + @"t0");
            string t1 = get_fromfile(yuzong + @"t1");
            string t2 = "";
            if (t2is) { t2 = get_fromfile(yuzong + @"t2"); }

            // Per-column cell templates are needed when cells are emitted one by one or some
            // columns are merged. Given paths are replaced by the file contents; with none given,
            // the templates are derived by get_celllist from t2 if present, else t1. After this
            // block cellfile_list holds markup, not paths.
            List<string> new_cellfilelist = new List<string>();
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        new_cellfilelist.Add(get_fromfile(cellfile_list[i]));
                    }
                    cellfile_list = new_cellfilelist;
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

            //제목
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                // Each nae_pagehead entry is "marker ヲ text". The marker is matched literally, and
                // the text goes through get_text with its line separators turned into liv. Entries
                // without ヲ are skipped.
                sb.Append(get_fromfile(yuzong + @"a"));
                foreach (string ewss in nae_pagehead)
                {
                    string[] ewssw = ewss.Split('ヲ');
                    if (ewssw.Length >= 2)
                    {
                        sb.Replace(ewssw[0], get_text(ewssw[1]).Replace(ww, liv));
                    }
                }
                main_sb.Append(sb);
                sb.Clear();
            }
            else
            {
                main_sb.Append(get_fromfile(yuzong + @"a"));
            }

            // One iteration per table: nae[m] lists the row entries, each a も-separated list of
            // column values. "ロ" is skipped when measuring heights and when filling cell text in
            // the cell-by-cell path.
            for (int m = 0; m < nae.Count; m++)//main_sb
            {
                // Tables after the first are preceded by breakpage2, so each table starts in a
                // fresh paragraph.
                if (m > 0)
                {
                    main_sb.Append(breakpage2);
                }
                List<string> subj_a = nae[m];
                // Total row count of the table: the rows before the data, the tail rows and
                // onerow_num template rows per entry. Example: rowaddr_st_idx 2,
                // table_tail_linenum[m] 3, 10 entries and onerow_num 1 give 15, so the last row
                // address is 14.
                int subj_end = rowaddr_st_idx + table_tail_linenum[m] + (subj_a.Count * onerow_num);

                // Starting row height; it stays 1366 unless adj_height is set and the table has
                // entries.
                int subj_height = 1366;
                if (adj_height && subj_a.Count > 0)
                {
                    
                    // A zero line_height becomes 1366, and because the parameter itself is
                    // assigned, later tables keep that value.
                    if (line_height == 0) { line_height = subj_height; }
                    int tline = subj_a.Count;
                    // extra_lines[m] adds lines to the share count only when the array has an
                    // element for this table.
                    if (extra_lines != null && extra_lines.Length > m)
                    {
                        tline += extra_lines[m];
                    }
                    // The default maximum is 38000 with garo and 62000 without; it is assigned
                    // once and kept for later tables.
                    if (table_max_height == 0)
                    {
                        if (garo) { table_max_height = 38000; } else { table_max_height = 62000; }

                    }
                    // Used height is one line_height per entry and extra line, plus the measured
                    // height of each entry's column 2 text wrapped at width 495 in font_nn at size
                    // naefont. Example: 10 entries, line_height 1366 and measured text of 20000
                    // give 33660. With a maximum of 62000 that leaves 28340, or 2834 per line, for
                    // 4200, which the cap lowers to 2600.
                    int tmavg = tline * line_height;
                    int tmavg2 = 0;
                    System.Drawing.Font font_fff = new System.Drawing.Font((font_nn), naefont);
                    foreach (string bn in subj_a)
                    {
                        if (bn == "ロ") continue;
                        // Every entry other than "ロ" must split into at least three fields, because
                        // column 2 is measured.
                        string[] bn2 = bn.Split('も');
                        int temp_nxv = get_boxlines(bn2[2], 495, font_fff);
                        int temp_height = get_line_anurri_height(temp_nxv, (int)naefont, (int)naefont);
                        tmavg2 += temp_height;
                    }

                    tmavg += tmavg2;
                    font_fff.Dispose();
                    
                    // Only a gap above 10 is spread over the lines; otherwise the height falls
                    // back to line_height, so before the 2600 cap a row never gets shorter than
                    // line_height.
                    int tw = table_max_height - tmavg;
                    if (tw > 10)
                    {
                        int adj_val = tw / tline;
                        subj_height = line_height + adj_val;
                    }
                    else if (line_height != 0)
                    {
                        subj_height = line_height;
                    }
                    if (subj_height > 2600)
                    {
                        subj_height = 2600;
                    }

                }
                // Merge bookkeeping per table: hapcolum_idx_hj holds "row_column" keys of cells
                // that start a run of equal values, and hapcolum_idx_hm the matching RowSpan.
                // hapcolum_idx_used holds the keys of cells covered by a run, which are not
                // emitted.
                List<string> hapcolum_idx_hj = new List<string>();
                List<int> hapcolum_idx_hm = new List<int>();
                List<string> hapcolum_idx_used = new List<string>();

                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    // For each merge column, consecutive rows with equal text form a run; "はzzz"
                    // means no previous row yet, and a run of one row records nothing. Example,
                    // onerow_num 1 and values A, A, A, B: key "0_c" gets span 3, and "1_c" and
                    // "2_c" are marked used. The column index is later matched against the cell
                    // template index, and every entry needs more fields than it.
                    for (int hap_idx = 0; hap_idx < hapcolum_idx_list.Count; hap_idx++)
                    {
                        int old = -1;
                        int old_val = onerow_num;
                        string compare = "はzzz";
                        int colum = hapcolum_idx_list[hap_idx];
                        for (int ham = 0; ham < subj_a.Count; ham++)
                        {
                            string old2 = subj_a[ham].Split('も')[colum];
                            if (compare == old2)
                            {
                                old_val = old_val + onerow_num;
                                hapcolum_idx_used.Add(ham + "_" + colum);
                            }
                            else
                            {
                                if (compare != "はzzz" && old_val != onerow_num)
                                {
                                    hapcolum_idx_hj.Add(old + "_" + colum);
                                    hapcolum_idx_hm.Add(old_val);
                                }
                                old = ham;
                                old_val = onerow_num;
                                compare = old2;
                            } 
                        }
                        // Closes the run still open after the last row, which the loop itself
                        // never reaches.
                        if (compare != "はzzz" && old_val != onerow_num)
                        {
                            hapcolum_idx_hj.Add(old + "_" + colum);
                            hapcolum_idx_hm.Add(old_val);
                        }
                    }
                }

                // These head replacements run before the head text from nae_tablehead is inserted,
                // so that supplied text is not rewritten by them.
                sb.Append(t0);
                if (!viewmark) { sb.Replace(@"<CELL BorderFill=""36""", @"<CELL BorderFill=""2"""); }
                if (bgidx == "0") { sb.Replace("レbgレ", "2"); }
                else { sb.Replace("レbgレ", "38"); }
                sb.Replace("の", get_fromfile(yuzong + @"g" + guljaeinfo));
                // Each replace_tablehead[m] entry is "search ヲ replacement" and must contain ヲ.
                // Both sides pass through get_text; the search side has CRLF converted to liv, and
                // the replacement has ww converted.
                if (replace_tablehead != null && replace_tablehead.Count > m)
                {
                    foreach (string aaz1 in replace_tablehead[m])
                    {
                        string[] aaz1q = aaz1.Split('ヲ');
                        sb.Replace(get_text(aaz1q[0]).Replace("\r\n", liv), get_text(aaz1q[1]).Replace(ww, liv));
                    }
                }
                
                // auto_search positions are 0 BorderFill, 1 CharShape and ParaShape, 2 RowCount, 3
                // EndRowAddr and EndColAddr, 4 Height, 5 RowSpan and 6 RowAddr. With "1", the
                // attribute is located with find_xmlxx_stringbuilder and the text it returns is
                // replaced. Any other character replaces the template's fixed default value and a
                // ム marker.
                char autosearchxx = auto_search[2];

                if (autosearchxx.ToString() == "1")
                {
                    string foundxx = find_xmlxx_stringbuilder(sb, "RowCount=\"");
                    if (foundxx != "")
                    {
                        sb.Replace(foundxx, "RowCount=\"" + subj_end.ToString() + "\"");
                    }
                }
                else
                {
                    sb.Replace("RowCount=\"6\"", "RowCount=\"" + subj_end.ToString() + "\"");
                    sb.Replace("ム로카", subj_end.ToString());
                }

                // The cell zone end row is a row address, one less than the row count.
                int subj_end2 = subj_end - 1;
                autosearchxx = auto_search[3];
                if (autosearchxx.ToString() == "1")
                {
                    string foundxx = find_xmlxx_stringbuilder(sb, "EndRowAddr=\"");
                    if (foundxx != "")
                    {
                        sb.Replace(foundxx, "EndRowAddr=\"" + subj_end2.ToString() + "\"");
                    }
                }
                else
                {
                    sb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + subj_end2.ToString() + "\"");
                    // With several groups the ム셀존로 marker is kept for the zone list built below.
                    if (subj_numlist.Count <= 1)
                    {
                        sb.Replace("ム셀존로", subj_end2.ToString());
                    }
                }

                // EndColAddr is rewritten only for tables without tail rows, with endCol_Addr[m]
                // inserted as given.
                if (table_tail_linenum[m] == 0 && endCol_Addr != null)
                {
                    autosearchxx = auto_search[3];

                    if (autosearchxx.ToString() == "1")
                    {
                        string foundxx = find_xmlxx_stringbuilder(sb, "EndColAddr=\"");
                        if (foundxx != "")
                        {
                            sb.Replace(foundxx,
                                "EndColAddr=\"" + endCol_Addr[m] + "\"");
                        }
                    }
                    else
                    {
                        sb.Replace("EndColAddr=\"0\"",
                            "EndColAddr=\"" + endCol_Addr[m] + "\"");
                        sb.Replace("ム셀존콜", endCol_Addr[m]);
                    }
                }

                // subj_numlist gives the entry count of each group. A CELLZONE over columns 0 to 7
                // goes on the first row of each group, with BorderFill 16 except for the last
                // group, which gets 37. Example: rowaddr_st_idx 2 and groups [3, 4] put zones on
                // rows 2 and 5. The zone count marker then becomes 4, that is 2 plus the group
                // count.
                if (subj_numlist.Count > 1)
                {
                    string ztemp = "";
                    int ztemp2 = rowaddr_st_idx - 1;
                    int ztemp3 = rowaddr_st_idx - 1;
                    for (int group_idx = 0; group_idx < subj_numlist.Count; group_idx++)
                    {
                        ztemp3 += subj_numlist[group_idx];
                        ztemp2 += 1;
                        if (group_idx == (subj_numlist.Count - 1))
                        {
                            ztemp += @"<CELLZONE BorderFill=""37"" EndColAddr=""7"" EndRowAddr=""" + ztemp2 + @""" StartColAddr=""0"" StartRowAddr=""" + ztemp2 + @""" />";
                        }
                        else
                        {
                            ztemp += @"<CELLZONE BorderFill=""16"" EndColAddr=""7"" EndRowAddr=""" + ztemp2 + @""" StartColAddr=""0"" StartRowAddr=""" + ztemp2 + @""" />";
                        }
                        ztemp2 = ztemp3;
                    }
                    sb.Replace("ム셀존로", ztemp);
                    int ztemp4 = 2 + subj_numlist.Count;
                    sb.Replace("ム셀존리카", ztemp4.ToString());

                }
                else
                {
                    // Without groups the zone list is empty and the zone count is 2.
                    sb.Replace("ム셀존로", "");
                    sb.Replace("ム셀존리카", "2");
                }


                // With nonumber[0] "1", each レ in the head is filled in order from
                // nae_tablehead[m], which must exist and have at least as many entries as there
                // are レ characters. Otherwise numbered markers are replaced from the highest index
                // down, so replacing レ1 cannot eat the start of レ10.
                char autosearchxx11 = nonumber[0];

                if (autosearchxx11.ToString() == "1")
                {
                    int ab = 0;
                    for (int ac = 0; ac < sb.Length; ac++)
                    {
                        autosearchxx = sb[ac];
                        if (autosearchxx.ToString() == "レ")
                        {
                            sb.Replace("レ", get_text(nae_tablehead[m][ab]).Replace(ww, liv), ac, 1);
                            ab++;
                        }
                    }
                }
                else if (nae_tablehead != null && (nae_tablehead.Count > m))
                {
                    for (int zju = (nae_tablehead[m].Count - 1); zju >= 0; zju--)
                    {
                        sb.Replace("レ" + zju, get_text(nae_tablehead[m][zju]).Replace(ww, liv));
                    }
                }


                // These markers take hakyundo, hakyun, aban and hakgi, each with its fixed suffix;
                // an empty hakgi leaves its marker in place.
                sb.Replace("20○○", hakyundo);
                sb.Replace("○학년", hakyun + "학년");
                sb.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sb.Replace("○학기", hakgi + "학기");
                }
                main_sb.Append(sb);
                sb.Clear();

                // row is the running row address for data and tail rows. old_onerow lists the
                // addresses t1 uses and new_onerow those t2 uses, onerow_num higher. Example:
                // rowaddr_st_idx 2 and onerow_num 2 give 2, 3 and 4, 5.
                int row = rowaddr_st_idx;
                List<int> old_onerow = new List<int>();
                List<int> new_onerow = new List<int>();
                for (int onerow_idx = 0; onerow_idx < onerow_num; onerow_idx++)
                {
                    old_onerow.Add(onerow_idx + rowaddr_st_idx);
                    new_onerow.Add((onerow_idx + rowaddr_st_idx + onerow_num));
                 }


                for (int i = 0; i < subj_a.Count; i++)
                {
                    // Set when this row's height must be forced to 900 after all of its cells are
                    // built.
                    bool adj_height_overridebool = false;
                    // When t2is is set, rows after the first use t2 and t2's addresses for the
                    // fixed-address renumbering below; abclineall is the template appended in the
                    // whole-row path.
                    List<int> old_onerow2 = old_onerow;
                    string abclineall = t1;
                    if (t2is && i != 0)
                    {
                        abclineall = t2;
                        old_onerow2 = new_onerow;
                    }

                    // In the cell-by-cell path each cell template is filled on its own, so merged
                    // cells can be dropped and spans and shapes set per cell.
                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {
                        sb.Append(@"<ROW>");

                        string[] index_subj_a = subj_a[i].Split('も');

                        string[] subborderfillcolor = null;
                        // Per-cell shape lists are used only when they hold one list per table;
                        // entry [m][i] has one も-separated value per cell. An empty value sets the
                        // cell's marker to the template default: 2 for BorderFill, 3 for CharShape
                        // and 7 for ParaShape.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            subborderfillcolor = cellborderfill_list[m][i].Split('も');
                        }
                        string[] subcharshapecolor = null;
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            subcharshapecolor = charshape_list[m][i].Split('も');
                        }
                        string[] paracharshapecolor = null;
                        if (parashape_list != null && parashape_list.Count == nae.Count)
                        {
                            paracharshapecolor = parashape_list[m][i].Split('も');
                        }


                        string compareval = "";
                        string compare3 = "";

                        

                        // One line_sb is built per cell template; a skipped cell appends an empty
                        // line_sb, so nothing is written for it.
                        for (int j = 0; j < cellfile_list.Count; j++)
                        {
                            // j2 is conv_2num(j), the form of the cell index used in the コ, よ, ろ
                            // and numbered レ markers.
                            string j2 = conv_2num(j);
                            int onerow_num2 = onerow_num;

                            string row_col_key = i + "_" + j;
                            // Cells inside a merge run are left out, and the cell that starts a
                            // run gets the run's RowSpan instead of onerow_num.
                            if (hapcolum_idx_used.IndexOf(row_col_key) == -1)
                            {

                                int search_indexect = hapcolum_idx_hj.IndexOf(row_col_key);
                                if (search_indexect != -1)
                                {
                                    onerow_num2 = hapcolum_idx_hm[search_indexect];
                                }
                                line_sb.Append(cellfile_list[j]);
                                autosearchxx = auto_search[5];
                                if (autosearchxx.ToString() == "1")
                                {
                                    string foundxx = find_xmlxx_stringbuilder(line_sb, "RowSpan=\"");
                                    if (foundxx != "")
                                    {
                                        line_sb.Replace(foundxx, "RowSpan=\"" + onerow_num2.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    line_sb.Replace("RowSpan=\"1\"", "RowSpan=\"" + onerow_num2.ToString() + "\"");
                                    line_sb.Replace("ム로스", onerow_num2.ToString());
                                }
                                // Height changes only with adj_height; otherwise the cell template
                                // keeps its own value.
                                if (adj_height)
                                {
                                    autosearchxx = auto_search[4];
                                    if (autosearchxx.ToString() == "1")
                                    {
                                        string foundxx = find_xmlxx_stringbuilder(line_sb, "Height=\"");
                                        if (foundxx != "")
                                        {
                                            line_sb.Replace(foundxx, "Height=\"" + subj_height.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        line_sb.Replace("Height=\"1366\"", "Height=\"" + subj_height.ToString() + "\"");
                                        line_sb.Replace("ム높이", subj_height.ToString());
                                    }
                                }
                                if (subborderfillcolor != null && subborderfillcolor.Length > j)
                                {
                                    string subborderfillcolor2 = subborderfillcolor[j];
                                    if (subborderfillcolor2 != "")
                                    {
                                        autosearchxx = auto_search[0];
                                        if (autosearchxx.ToString() == "1")
                                        {
                                            string foundxx = find_xmlxx_stringbuilder(line_sb, "<CELL BorderFill=\"");
                                            if (foundxx != "")
                                            {
                                                line_sb.Replace(foundxx, "<CELL BorderFill=\"" + subborderfillcolor2 + "\"");
                                            }
                                        }
                                        else
                                        {
                                            line_sb.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + subborderfillcolor2 + "\"");
                                            line_sb.Replace("コ" + j2, subborderfillcolor2);
                                        }
                                    }
                                    else
                                    {
                                        line_sb.Replace("コ" + j2, "2");
                                    }
                                }

                                if (subcharshapecolor != null && subcharshapecolor.Length > j)
                                {
                                    string temp123 = subcharshapecolor[j];
                                    if (temp123 != "")
                                    {
                                        autosearchxx = auto_search[1];

                                        if (autosearchxx.ToString() == "1")
                                        {
                                            string foundxx = find_xmlxx_stringbuilder(line_sb, "<TEXT CharShape=\"");
                                            if (foundxx != "")
                                            {
                                                line_sb.Replace(foundxx, "<TEXT CharShape=\"" + temp123 + "\"");
                                            }
                                        }
                                        else
                                        {
                                            line_sb.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + temp123 + "\"");
                                            line_sb.Replace("よ" + j2, temp123);
                                        }

                                    }
                                    else
                                    {
                                        line_sb.Replace("よ" + j2, "3");
                                    }
                                }

                                if (paracharshapecolor != null && paracharshapecolor.Length > j)
                                {
                                    string temp123 = paracharshapecolor[j];
                                    if (temp123 != "")
                                    {
                                        autosearchxx = auto_search[1];

                                        if (autosearchxx.ToString() == "1")
                                        {
                                            string foundxx = find_xmlxx_stringbuilder(line_sb, "<P ParaShape=\"");
                                            if (foundxx != "")
                                            {
                                                line_sb.Replace(foundxx, "<P ParaShape=\"" + temp123 + "\"");

                                                // compare3 records a ParaShape of "5" in column 2,
                                                // and only on the search path; together with the
                                                // column 2 text check below, it triggers the 900
                                                // height.
                                                if ((j == 2 &&  temp123 == "5" )){
                                                    compare3 = temp123;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            line_sb.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + temp123 + "\"");
                                            line_sb.Replace("ろ" + j2, temp123);
                                        }

                                    }
                                    else
                                    {
                                        line_sb.Replace("ろ" + j2, "7");
                                    }
                                }
                                // Text goes in only for fields that exist and for entries other
                                // than "ロ". With nonumber[1] "1", every レ in the cell takes the
                                // field. Line breaks then become nxv for column 0, on for column
                                // 4, shiv for column 2 holding the checked text, and liv
                                // otherwise. Else the marker レ plus j2 is used, plus レ with the
                                // plain index when there are fewer than ten cells.
                                if (index_subj_a.Length > j && subj_a[i] != "ロ")
                                {
                         
                                        autosearchxx = nonumber[1];
                                        if (autosearchxx.ToString() == "1")
                                        {
                                            if (j == 0)
                                            {
                                                line_sb.Replace("レ", get_text(index_subj_a[j]).Replace(ww, nxv));
                                            }
                                            else if (j == 4)
                                            {
                                                line_sb.Replace("レ", get_text(index_subj_a[j]).Replace(ww, on));
                                            }
                                            else if (j == 2 && index_subj_a[j].Contains("< 아침 활동 >"))
                                            {
                                                line_sb.Replace("レ", get_text(index_subj_a[j]).Replace(ww, shiv));
                                            }
                                            else
                                            {
                                                line_sb.Replace("レ", get_text(index_subj_a[j]).Replace(ww, liv));
                                            }

                                            if (j == 2 && index_subj_a[j].Contains("< 아침 활동 >"))
                                            {
                                                compareval = "< 아침 활동 >";
                                            }


                                        }
                                        else
                                        {
                                            line_sb.Replace("レ" + j2, get_text(index_subj_a[j]).Replace(ww, liv));

                                            if (cellfile_list.Count < 10)
                                            {
                                                line_sb.Replace("レ" + (j), get_text(index_subj_a[j]).Replace(ww, liv));
                                            }

                                        }



                                }

                            }
                            // Both conditions come from column 2, so the flag is set while
                            // building that cell and stays set for the rest of the row.
                            if (compareval == "< 아침 활동 >" && compare3 == "5")
                            {
                                adj_height_overridebool = true;
                            }
                            sb.Append(line_sb);
                            line_sb.Clear();
                        }
                        sb.Append(@"</ROW>");
                    }
                    else
                    {
                        // In the whole-row path the template is filled as one string, and ム로스
                        // always gets onerow_num because no merging happens here.
                        int onerow_num2 = onerow_num;
                        sb.Append(abclineall);

                        sb.Replace("ム로스", onerow_num2.ToString());
                        if (adj_height)
                        {
                            autosearchxx = auto_search[4];
                            if (autosearchxx.ToString() == "1")
                            {
                                string foundxx = find_xmlxx_stringbuilder(sb, "Height=\"");
                                if (foundxx != "")
                                {
                                    sb.Replace(foundxx, "Height=\"" + subj_height.ToString() + "\"");
                                }
                            }
                            else
                            {
                                sb.Replace("Height=\"1366\"", "Height=\"" + subj_height.ToString() + "\"");
                                sb.Replace("ム높이", subj_height.ToString());
                            }
                        }


                        string[] index_subj_a = subj_a[i].Split('も');

                        // Markers are filled per field index j: コ and よ come from
                        // cellborderfill_list[m][j] and charshape_list[m][j] when those lists have
                        // at least as many values as there are fields. レ plus j2 gets the text
                        // unless nonumber[1] is "1".
                        for (int j = 0; j < index_subj_a.Length; j++)
                        {
                            string j2 = conv_2num(j);
                            if (cellborderfill_list != null && cellborderfill_list[m].Count >= index_subj_a.Length)
                            {
                                string subborderfillcolor = cellborderfill_list[m][j];
                                if (subborderfillcolor != "")
                                {
                                    sb.Replace("コ" + j2, subborderfillcolor);
                                }
                                else
                                {
                                    sb.Replace("コ" + j2, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[m].Count >= index_subj_a.Length)
                            {
                                string temp123 = charshape_list[m][j];
                                if (temp123 != "")
                                {
                                    sb.Replace("よ" + j2, temp123);
                                }
                                else
                                {
                                    sb.Replace("よ" + j2, "3");
                                }
                            }

                            autosearchxx = nonumber[1];
                            if (autosearchxx.ToString() != "1")
                            {
                                sb.Replace("レ" + j2, get_text(index_subj_a[j]).Replace(ww, liv));
                            }
                        }

                        // In sequential mode, each レ in the row is filled in order with field 0, 1
                        // and so on, so the row template must not hold more レ characters than the
                        // entry has fields.
                        autosearchxx = nonumber[1];
                        if (autosearchxx.ToString() == "1")
                        {
                            int ab = 0;
                            for (int ac = 0; ac < sb.Length; ac++)
                            {
                                autosearchxx = sb[ac];
                                if (autosearchxx.ToString() == "レ")
                                {
                                    sb.Replace("レ", get_text(index_subj_a[ab]).Replace(ww, liv), ac, 1);
                                    ab++;
                                }
                            }
                        }


                    }

                    // On the search path, the number between the first pair of quotes in the found
                    // RowAddr text is parsed. From it, onerow_num consecutive addresses are
                    // remapped to row, row+1 and onward; e.g. found "4", onerow_num 2 and row 9
                    // map 4 to 9 and 5 to 10. If parsing fails, only the found text is replaced.
                    // row advances once per address rewritten.
                    autosearchxx = auto_search[6];
                    if (autosearchxx.ToString() == "1")
                    {
                        string foundxx = find_xmlxx_stringbuilder(sb, "RowAddr=\"");
                        if (foundxx != "")
                        {
                            try
                            {
                                int tofind2 = int.Parse(foundxx.Replace('"', 'レ').Split('レ')[1]);
                                for (int zzm = 0; zzm < onerow_num; zzm++)
                                {
                                    sb.Replace("RowAddr=\"" + tofind2.ToString() + "\"",
                                        "RowAddr=\"" + row.ToString() + "\"");
                                    tofind2 += 1;
                                    row++;
                                }
                            }
                            catch
                            {
                                sb.Replace(foundxx, "RowAddr=\"" + row.ToString() + "\"");
                                row++;
                            }
                        }
                    }
                    else
                    {
                        // Fixed path: the template's known addresses and the numbered ム로에 markers
                        // both take the running row, one per template row.
                        for (int zzm = 0; zzm < onerow_num; zzm++)
                        {
                            sb.Replace("RowAddr=\"" + old_onerow2[zzm] + "\"", "RowAddr=\"" + row.ToString() + "\"");
                            sb.Replace("ム로에" + zzm, row.ToString());
                            row++;
                        }
                    }


                    // rownae_replace[m][i] is a も-separated list of "marker ヲ text" pairs for this
                    // row alone; when the list is given, it needs an element for every table
                    // index.
                    if (rownae_replace != null && rownae_replace[m].Count > i)
                    {
                        string[] rownae_replace2 = rownae_replace[m][i].Split('も');
                        foreach (string aaz2 in rownae_replace2)
                        {
                            string[] aaz2q = aaz2.Split('ヲ');
                            sb.Replace(aaz2q[0], get_text(aaz2q[1]).Replace(ww, liv));
                        }
                    }

                    // Forces this row to height 900. It only matches when the Height attribute
                    // holds subj_height, which is the case when adj_height wrote it above.
                    if (adj_height_overridebool)
                    {
                        sb.Replace("Height=\"" + subj_height.ToString() + "\"", "Height=\"" + 900 + "\"");
                    }

                    // The finished row joins do_sb, and sb is cleared, so replacements for the
                    // next row never reach earlier rows.
                    do_sb.Append(sb);
                    sb.Clear();
                }

                // Removes the は markers numbered dellhap_num down to 0, then any bare は left.
                // Going from high to low keeps は1 from removing only the start of は10. Nothing is
                // removed when dellhap_num is 0 or less.
                if (dellhap_num > 0)
                {
                    for (int z = dellhap_num; z >= 0; z--)
                    {
                        do_sb.Replace("は" + z.ToString(), "");
                    }
                    do_sb.Replace("は", "");
                }
                // Table-wide replacements act only on the finished rows of table m, after the は
                // markers are gone.
                if (nae_replace != null && nae_replace.Count > m)
                {
                    foreach (string aaz1 in nae_replace[m])
                    {
                        string[] aaz1q = aaz1.Split('ヲ');
                        do_sb.Replace(get_text(aaz1q[0]).Replace(ww, liv), get_text(aaz1q[1]).Replace(ww, liv));
                    }
                }


                // do_sb is cleared after being appended, so the next table starts with no rows.
                main_sb.Append(do_sb);
                do_sb.Clear();



                //표셀추가
                if (table_tail_linenum[m] > 0)
                {
                    // Optional tail rows come from t3h, t3b, t3g, t3p and t3s, chosen by hjj
                    // characters 1 to 5. Each template's fixed RowAddr is moved to the next free
                    // row, so the tail rows stay contiguous whichever of them are enabled.
                    StringBuilder line_sb2 = new StringBuilder(10000);

                    autosearchxx = hjj[1];
                    if (autosearchxx.ToString() == "1")
                    {
                        line_sb2.Append(get_fromfile(yuzong + @"t3h"));
                        line_sb2.Replace("RowAddr=\"10\"", "RowAddr=\"" + row.ToString() + "\"");
                        row++;
                        sb.Append(line_sb2);
                        line_sb2.Clear();
                    }
                    autosearchxx = hjj[2];
                    if (autosearchxx.ToString() == "1")
                    {
                        line_sb2.Append(get_fromfile(yuzong + @"t3b"));
                        line_sb2.Replace("RowAddr=\"11\"", "RowAddr=\"" + row.ToString() + "\"");
                        row++;
                        sb.Append(line_sb2);
                        line_sb2.Clear();
                    }
                    autosearchxx = hjj[3];
                    if (autosearchxx.ToString() == "1")
                    {
                        line_sb2.Append(get_fromfile(yuzong + @"t3g"));
                        line_sb2.Replace("RowAddr=\"12\"", "RowAddr=\"" + row.ToString() + "\"");
                        row++;
                        sb.Append(line_sb2);
                        line_sb2.Clear();
                    }
                    autosearchxx = hjj[4];
                    if (autosearchxx.ToString() == "1")
                    {
                        line_sb2.Append(get_fromfile(yuzong + @"t3p"));
                        line_sb2.Replace("RowAddr=\"13\"", "RowAddr=\"" + row.ToString() + "\"");
                        row++;
                        sb.Append(line_sb2);
                        line_sb2.Clear();
                    }
                    autosearchxx = hjj[5];
                    if (autosearchxx.ToString() == "1")
                    {
                        line_sb2.Append(get_fromfile(yuzong + @"t3s"));
                        line_sb2.Replace("RowAddr=\"14\"", "RowAddr=\"" + row.ToString() + "\"");
                        row++;
                        // In the t3s row, の takes the contents of the file named by sff in the
                        // template folder.
                        line_sb2.Replace("の", get_fromfile(yuzong + sff));
                        sb.Append(line_sb2);
                        line_sb2.Clear();
                    }

                    sb.Append(@"</TABLE>");

                    // Paragraph-switch strings for tail text: each replace_tabletail pair's key
                    // picks one, with レg giving on2, レp sv, レh liv2 and any other key nxv2. The
                    // key is compared as given, before get_text, and the replacement's line
                    // separators become the chosen string.
                    string liv2 = @"</CHAR></TEXT></P><P ParaShape=""8"" Style=""0""><TEXT CharShape=""32""><CHAR>";
                    string nxv2 = @"</CHAR></TEXT></P><P ParaShape=""12"" Style=""0""><TEXT CharShape=""32""><CHAR>";
                    string on2 = @"</CHAR></TEXT></P><P ParaShape=""11"" Style=""0""><TEXT CharShape=""33""><CHAR>";
                    string sv = @"</CHAR></TEXT></P><P ParaShape=""8"" Style=""0""><TEXT CharShape=""32""><CHAR>";

                    if (replace_tabletail != null && replace_tabletail.Count > m)
                    {
                        foreach (string aaz2 in replace_tabletail[m])
                        {
                            string[] aaz2q = aaz2.Split('ヲ');
                            string sa = nxv2;
                            if (aaz2q[0] == "レg")
                            {
                                sa = on2;
                            }
                            else if(aaz2q[0] == "レp")
                            {
                                sa = sv;
                            }
                            else if (aaz2q[0] == "レh")
                            {
                                sa = liv2;
                            }

                            sb.Replace(get_text(aaz2q[0]).Replace(ww, liv), get_text(aaz2q[1]).Replace(ww, sa));
                        }
                    }
                    if (hakgi != "")
                    {
                        sb.Replace("○학기", hakgi + "학기");
                    }
                    // This marker takes the entry count of the current table.
                    sb.Replace("○시간", subj_a.Count + "시간");

                }
                else
                {
                    sb.Append(@"</TABLE>");
                }
                // sb now holds the tail rows and the closing tag; clearing it leaves it empty for
                // the next table head or the footer.
                main_sb.Append(sb);
                sb.Clear();
            }//main_sb
            // The footer's two image markers, numbered 0 and 1, are filled below with base64 image
            // data and the width returned through os_width.
            sb.Append(get_fromfile(yuzong + @"bm"));


            // Any exception in the image step is swallowed: markers not yet filled stay in the
            // output, and the document is still written.
            try
            {
                // This form instance is used only to call get_base64_from_image.
                schoolmaster.g_siilsu_get.Form1 siilsu_form = new schoolmaster.g_siilsu_get.Form1(1);
                string os_width = "";
                string getbg = "";
                // Image 0 is the wbg file in the folder read from usd.ini when viewmark is set,
                // else imag2\pgbg.gif.
                if (viewmark) { getbg = inicls.IniControl.getIni(".\\usd.ini", "login", "user")+"\\wbg"; } else { getbg = @"imag2\pgbg.gif"; }
                sb.Replace("レ그림소스로고0", siilsu_form.get_base64_from_image(getbg, ref os_width));
                sb.Replace("レ그림로고크기0", os_width);
                // Image 1 is imag2\pgbg.gif for bgidx "0"; otherwise it is imd\wbg followed by
                // bgidx, or imd\wbg0 when that file does not exist.
                if (bgidx == "0")
                {
                    getbg = @"imag2\pgbg.gif";
                }
                else
                {
                    getbg = @"imd\wbg" + bgidx;
                    if (!System.IO.File.Exists(getbg))
                    {
                        getbg = @"imd\wbg0";
                    }
                }
                sb.Replace("レ그림소스로고1", siilsu_form.get_base64_from_image(getbg, ref os_width));
                sb.Replace("レ그림로고크기1", os_width);

            }
            catch { }

            main_sb.Append(sb);
            // An empty name gets a default file name. Any other name gets .hwp appended unless it
            // is longer than five characters and already ends in .hwp.
            if (savefilename == "")
            { savefilename = "한글변환파일.hwp"; }
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
            { savefilename = savefilename + ".hwp"; }
            // The file goes into the hwp subfolder of the working directory, replacing any file of
            // that name; StreamWriter writes it as UTF-8 without a byte order mark.
            string savefilename2 = @"hwp\" + savefilename;
            System.IO.StreamWriter sf = new System.IO.StreamWriter(savefilename2);
            sf.Write(main_sb);
            sf.Close();

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the saved file is opened with the program the shell
            // associates with it.
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(savefilename2);
            }


        }
    }
}
