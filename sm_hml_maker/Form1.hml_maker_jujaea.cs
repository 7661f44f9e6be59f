/*
 * Builds a word-processor document in XML markup (P, TEXT, CHAR, ROW and CELL tags) for one or
 * more tables. It joins template fragments read from a folder and fills their placeholder markers
 * with row data, then writes the result under the hwp folder. The large method works through the
 * tables in order: document head first, then for each table a header fragment, one fragment per
 * data row (or per cell when cells are built one by one or merged down a column), and a tail,
 * renumbering row addresses and heights as it goes. The hml_select_jujaea overloads open three Jet
 * OLE DB connections to .mdb files in the working directory, pass them on, and close them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.web_hamsu;
using dravalio.schoolmaster.print_goyukgajung;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// nae[i] holds the rows of table i, and each row is one string whose cells are separated
        /// by 'も'. auto_search and nonumber are read character by character as "1"/other flags, so
        /// auto_search needs at least 8 characters and nonumber at least 3. table_tail_linenum
        /// needs one entry per table. Four StringBuilders share the work: total holds the whole
        /// document, table0 is reused as scratch for each head, row and tail, rows holds one cell,
        /// and rowsb gathers the rows of one table. Each scratch buffer is cleared right after it
        /// is appended.
        /// </summary>
        private void hml_maker_jujaea(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list, int maxlineheight, bool apply_userfont)
        {
            // The wait cursor is reset to the default only after the file has been written, just
            // before it is optionally opened.
            Cursor.Current = Cursors.WaitCursor;

            // The value "a" means "read it from the ini file". With an empty dataload_path the ini
            // is read from the current directory; otherwise it is read from that subfolder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(@".\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }

            // The template folder must hold the fragments a (document head), t0 (table head), t1
            // (row), optionally t2 (later rows), t3 or tail2 (table tail) and b (document end).
            // When garo is set, they come from the g subfolder instead.
            string folder_path = dbpath_hml + pjj + "\\";
            if (garo)
            {
                folder_path = dbpath_hml + pjj + "\\g\\";
            }

            // pageb is inserted only between consecutive tables. It closes the current paragraph.
            // With breakpage set, it opens a new paragraph flagged PageBreak; otherwise it writes
            // an empty paragraph and opens a plain one, so the next table follows on the same
            // page.
            string pageb = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">"; // 쪽비우기 - 서식쪽나누기
            if (!breakpage) // 쪽비우기가 아니면
            {
                pageb = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }


            // Values arrive with Windows line breaks. Each "\r\n" inside a value is swapped for
            // one of the paragraph-splitting strings below.
            string linechange = "\r\n";

            // Both strings first close an open CHAR, TEXT and P, then open a new paragraph and
            // CHAR. A value is therefore only balanced markup when its marker sits inside an open
            // <CHAR>. Each extra line of the value becomes its own paragraph.
            string linechange_para6 = "</CHAR></TEXT></P><P ParaShape=\"6\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>"; // 개행 치환시 글자모양 2, 문단모양 6
            string linechange_para2 = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>"; // 개행 치환시 글자모양 2, 문단모양 2

            // The capacities are only starting sizes; each builder grows as needed.
            StringBuilder total = new StringBuilder(1000000);
            StringBuilder table0 = new StringBuilder(100000);
            StringBuilder rows = new StringBuilder(10000);
            StringBuilder rowsb = new StringBuilder(50000);

            string row_t0 = get_fromfile(folder_path + "t0");
            string row_t1 = get_fromfile(folder_path + "t1");
            string row_t2 = "";
            // With t2is set, the first data row of each table uses t1 and every later row uses t2.
            if (t2is)
            {
                row_t2 = get_fromfile(folder_path + "t2");
            }        

            List<string> cellfile_list0 = new List<string>();
            // Cell mode, where each cell fragment is filled separately, is needed whenever cells
            // are forced or some columns are merged. In that mode cellfile_list must end up
            // holding fragment texts. Given paths are replaced by the contents of those files;
            // with no list given, the cells are taken from the row template via get_celllist.
            if (cellmust || ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0)))
            {
                if ((cellfile_list != null) && (cellfile_list.Count > 0))
                {
                    for (int k = 0; k < cellfile_list.Count; k++)
                    {
                        cellfile_list0.Add(get_fromfile(cellfile_list[k]));
                    }
                    cellfile_list = cellfile_list0;
                }
                else
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(row_t2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(row_t1);
                    }
                }
            }
            // Page-head replacements and font changes are applied to total while it holds only
            // this head fragment, so they cannot touch table content appended later.
            total.Append(get_fromfile(folder_path + "a"));

            // 페이지 첫부분 교체
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                foreach (string ss in replace_pagehead)
                {
                    // Each entry has the form sourceヲtarget. Entries without 'ヲ' are skipped. The
                    // source is matched as written, and only the target goes through get_text and
                    // line-break conversion.
                    string[] toks = ss.Split('ヲ');
                    if (toks.Length >= 2)
                    {
                        total.Replace(toks[0], get_text(toks[1]).Replace(linechange, linechange_para6));
                    }
                }
            }

            if (apply_userfont)
            {
                string gfont = "";
                if (dataload_path == "")
                {
                    gfont = IniControl.getIni(@".\printhml.ini", "gyangsic", "gfont");
                }
                else
                {
                    gfont = IniControl.getIni(@".\" + dataload_path + @"\printhml.ini", "gyangsic", "gfont");
                }
                // The ini value is 'ロ'-separated and needs at least 7 parts. Parts 0 to 3 rename
                // the fonts with Ids 2, 1, 3 and 0; parts 5 and 6 replace the two face colours.
                // Fewer parts leave the head unchanged.
                string[] gfonts = gfont.Split('ロ');
                if(gfonts.Length >= 7)
                {
                    total.Replace(@"Id=""2"" Name=""맑은 고딕""", @"Id=""2"" Name=""" + gfonts[0] + @"""");
                    total.Replace(@"Id=""1"" Name=""돋움""", @"Id=""1"" Name=""" + gfonts[1] + @"""");
                    total.Replace(@"Id=""3"" Name=""바탕""", @"Id=""3"" Name=""" + gfonts[2] + @"""");
                    total.Replace(@"Id=""0"" Name=""굴림""", @"Id=""0"" Name=""" + gfonts[3] + @"""");
                    // The colours are swapped in two steps through temporary markers. If they were
                    // replaced directly and gfonts[5] happened to equal 15987699, the second
                    // replace would turn the first new colour into gfonts[6] as well.
                    total.Replace(@"FaceColor=""15198183""", "レf배경색1レ");
                    total.Replace(@"FaceColor=""15987699""", "レf배경색2レ");
                    total.Replace("レf배경색1レ", @"FaceColor=""" + gfonts[5] + @"""");
                    total.Replace("レf배경색2レ", @"FaceColor=""" + gfonts[6] + @"""");
                }
            }

            // Each pass appends one table: head from t0, the data rows, then the tail fragment or
            // a bare closing tag.
            for (int i = 0; i < nae.Count; i++)
            {
                if (i > 0) // 하나의 표(페이지)일때 쪽나누기 방지
                {
                    total.Append(pageb);
                }

                List<string> nae_1 = nae[i];

                // ovr_rowaddr is the table's total row count: header rows before the data, tail
                // rows, and onerow_num rows per data row. For example, rowaddr_st_idx 2, one tail
                // line, 10 rows and onerow_num 1 give RowCount 13.
                int ovr_rowaddr = rowaddr_st_idx + table_tail_linenum[i] + (nae_1.Count) * onerow_num;

                int line_height2 = 1366;
                // line_height, table_max_height and maxlineheight are parameters overwritten with
                // defaults here. A default chosen for the first table therefore stays in force for
                // every later table.
                if (adj_height && (nae_1.Count > 0))
                {
                    if (line_height == 0)
                    {
                        line_height = line_height2;
                    }

                    // extra_lines[i], when present, counts extra lines in the height budget for
                    // table i alongside its data rows.
                    int lnum = nae_1.Count;
                    if (extra_lines != null)
                    {
                        if (extra_lines.Length > i)
                        {
                            lnum = lnum + extra_lines[i];
                        }
                    }

                    // When no limit is given, the available table height is 38000 in the garo
                    // layout and 62000 otherwise.
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }

                    // The spare height is shared out evenly per line using integer division.
                    // Example: 40 rows × 1366 = 54640, so with a limit of 62000 the spare is 7360,
                    // and 7360 / 40 = 184 gives a row height of 1550.
                    int table_item_height0 = lnum * line_height;

                    int extra_height = table_max_height - table_item_height0;

                    if (extra_height > 10)
                    {
                        int extra_height_1room = extra_height / lnum;

                        line_height2 = line_height + extra_height_1room;
                    }
                    else
                    {
                        // line_height was set to a nonzero value above, so when the rows already
                        // fill or overflow the limit, this keeps the base height.
                        if ((line_height != 0))
                        {
                            line_height2 = line_height;
                        }
                        else
                        {
                            if (extra_height < -10)
                            {
                                line_height2 = line_height + 400;
                            }
                        }
                    }

                    // The result is capped at maxlineheight, 2600 by default. Example: 20 rows
                    // leave 62000 − 27320 = 34680 spare, which gives 1366 + 1734 = 3100, capped to
                    // 2600.
                    if (maxlineheight <= 0)
                    {
                        maxlineheight = 2600;
                    }
                    if (line_height2 > maxlineheight)
                    {
                        line_height2 = maxlineheight;
                    }
                }

                // For each merge column, runs of equal consecutive values are found. The first row
                // of a run goes into wherehap as "row_col", with its RowSpan (run length ×
                // onerow_num) at the same position in howmuchhap. The following rows of the run go
                // into inhap, so their cells are not emitted. Example: column 2 values A, A, A, B
                // with onerow_num 1 give wherehap "0_2", span 3, and inhap "1_2", "2_2".
                List<string> wherehap = new List<string>();
                List<int> howmuchhap = new List<int>();
                List<string> inhap = new List<string>();
                if ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0))
                {
                    for (int kk = 0; kk < hapcolum_idx_list.Count; kk++)
                    {
                        int twice = -1;
                        int plusrow = onerow_num;
                        // "はzzz" marks "no previous value yet", so the first row never counts as a
                        // repeat.
                        string prev1 = "はzzz";
                        int hapidx = hapcolum_idx_list[kk];
                        for (int j = 0; j < nae_1.Count; j++)
                        {
                            // A row with fewer cells than hapidx+1 throws here, so every row must
                            // reach each merge column.
                            string tt = nae_1[j].Split('も')[hapidx];
                            if (prev1 == tt)
                            {
                                plusrow = plusrow + onerow_num;
                                inhap.Add(j.ToString() + "_" + hapidx.ToString());
                            }
                            else
                            {
                                // Runs of length one leave plusrow at onerow_num and get no span
                                // entry.
                                if (prev1 != "はzzz")
                                {
                                    if (plusrow != onerow_num)
                                    {
                                        wherehap.Add(twice.ToString() + "_" + hapidx.ToString());
                                        howmuchhap.Add(plusrow);
                                    }
                                }
                                twice = j;
                                plusrow = onerow_num;
                                prev1 = tt;
                            }
                        }
                        // ZZZ 합치기 동작
                        if (prev1 != "はzzz")
                        {
                            // The run that reaches the last row is closed here, since the loop
                            // only closes a run when a different value appears.
                            if (plusrow != onerow_num)
                            {
                                wherehap.Add(twice.ToString() + "_" + hapidx.ToString());
                                howmuchhap.Add(plusrow);
                            }
                        }
                    }
                }




                table0.Append(row_t0);

                // Header replacements are sourceヲtarget pairs. Both sides go through get_text, and
                // the target's line breaks are turned into paragraphs.
                if (replace_tablehead != null)
                {
                    if (replace_tablehead.Count > i)
                    {
                        foreach (string dd in replace_tablehead[i])
                        {
                            string[] toks = dd.Split('ヲ');
                            if (toks.Length >= 2)
                            {
                                table0.Replace(get_text(toks[0]), get_text(toks[1]).Replace(linechange, linechange_para6));

                            }
                        }
                    }
                }
                // An auto_search flag of "1" finds the attribute with find_xmlxx_stringbuilder and
                // rewrites whatever fragment it returns; an empty result leaves the template as
                // is. Otherwise only the template's fixed literal and the "ム…" marker are
                // replaced. Flags: 0 border fill, 1 char and paragraph shape, 2 RowCount, 3
                // EndRowAddr and EndColAddr, 4 Height, 5 RowSpan, 6 row RowAddr, 7 tail RowAddr.
                char mkmk = auto_search[2];
                if (mkmk.ToString() == "1")
                {
                    string r4 = find_xmlxx_stringbuilder(table0, @"RowCount=""");
                    if (r4 != "")
                    {
                        table0.Replace(r4, @"RowCount=""" + ovr_rowaddr.ToString() + "\"");
                    }
                }
                else
                {
                    table0.Replace(@"RowCount=""6""", @"RowCount=""" + ovr_rowaddr.ToString() + "\"");
                    table0.Replace("ム로카", ovr_rowaddr.ToString());
                }

                // Row addresses count from zero, so the last address is one less than the row
                // count: 12 in the example above.
                int endrowaddr = ovr_rowaddr - 1;

                mkmk = auto_search[3];
                if (mkmk.ToString() == "1")
                {
                    string r5 = find_xmlxx_stringbuilder(table0, @"EndRowAddr=""");
                    if (r5 != "")
                    {
                        table0.Replace(r5, @"EndRowAddr=""" + endrowaddr.ToString() + "\"");
                    }
                }
                else
                {
                    table0.Replace(@"EndRowAddr=""5""", @"EndRowAddr=""" + endrowaddr.ToString() + "\"");
                    table0.Replace("ム셀존로", endrowaddr.ToString());

                }

                // EndColAddr is only set for tables without tail lines, and then endCol_Addr needs
                // an entry for this table.
                if (table_tail_linenum[i] == 0)
                {
                    if (endCol_Addr != null)
                    {
                        mkmk = auto_search[3];
                        if (mkmk.ToString() == "1")
                        {
                            string r6 = find_xmlxx_stringbuilder(table0, @"EndColAddr=""");
                            if (r6 != "")
                            {
                                table0.Replace(r6, @"EndColAddr=""" + endCol_Addr[i] + "\"");
                            }

                        }
                        else
                        {
                            table0.Replace(@"EndColAddr=""0""", @"EndColAddr=""" + endCol_Addr[i] + "\"");
                            table0.Replace("ム셀존콜", endCol_Addr[i]);
                        }
                    }
                }
                // nonumber[0] == "1" fills each bare "レ" in the header with the next nae_tablehead
                // value, in document order. Table i then needs at least as many values as there
                // are markers.
                mkmk = nonumber[0];
                if (mkmk.ToString() == "1")
                {
                    int count = 0;
                    for (int j = 0; j < table0.Length; j++)
                    {
                        mkmk = table0[j];
                        if (mkmk.ToString() == "レ")
                        {
                            table0.Replace("レ", get_text(nae_tablehead[i][count]).Replace(linechange, linechange_para6), j, 1);
                            count++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null)
                    {
                        if (nae_tablehead.Count > i)
                        {
                            // The indexed markers are filled from the highest index down. With 12
                            // values, replacing "レ1" first would turn "レ12" into the first value
                            // followed by "2".
                            for (int j = nae_tablehead[i].Count - 1; j >= 0; j--)
                            {
                                table0.Replace("レ" + j.ToString(), get_text(nae_tablehead[i][j]).Replace(linechange, linechange_para6));
                            }

                        }
                    }
                }
                // These markers are replaced after the header values, so markers inside inserted
                // values are filled too. "○학기" is only replaced when hakgi is not empty.
                table0.Replace("20○○", hakyundo);
                table0.Replace("○학년", hakyun + "학년");
                table0.Replace("○반", aban + "반");

                if (hakgi != "")
                {
                    table0.Replace("○학기", hakgi + "학기");
                }

                total.Append(table0);
                table0.Clear();

                // rowaddr_st is the running row address for this table. It starts after the header
                // rows and is shared by the data rows and the tail. Example: start 2, onerow_num 1
                // and 3 rows give addresses 2, 3, 4, and the tail starts at 5.
                int rowaddr_st = rowaddr_st_idx;
                List<int> rowaddrs1 = new List<int>();
                List<int> rowaddrs2 = new List<int>();
                // rowaddrs1 holds the RowAddr values written in t1, and rowaddrs2 the values
                // written in t2, which sit one row block lower.
                for (int k = 0; k < onerow_num; k++)
                {
                    rowaddrs1.Add(k + rowaddr_st_idx);
                    rowaddrs2.Add(k + rowaddr_st_idx + onerow_num);
                }

                for (int j = 0; j < nae_1.Count; j++)
                {
                    // rowaddrs11 selects which template addresses get rewritten for this row.
                    List<int> rowaddrs11 = rowaddrs1;

                    string t_str1 = row_t1;
                    if ((t2is) && (j != 0))
                    {
                        t_str1 = row_t2;
                        rowaddrs11 = rowaddrs2;
                    }
                    if (cellmust || ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0)))
                    {
                        // In cell mode the ROW tags are written here and the cells come one by one
                        // from cellfile_list.
                        table0.Append("<ROW>");
                        string[] tokens = nae_1[j].Split('も');

                        string[] cellborderfill_tokens = null;
                        // A style list is used only when it has one entry per table and table i
                        // has an entry per row. Its row string is split by 'も' into one value per
                        // cell. Otherwise the cells keep the template's values.
                        if ((cellborderfill_list != null) && (cellborderfill_list.Count == nae.Count))
                        {
                            if (cellborderfill_list[i].Count >= nae_1.Count)
                            {
                                cellborderfill_tokens = cellborderfill_list[i][j].Split('も');
                            }
                        }

                        string[] charshape_tokens = null;
                        if ((charshape_list != null) && (charshape_list.Count == nae.Count))
                        {
                            if (charshape_list[i].Count >= nae_1.Count)
                            {
                                charshape_tokens = charshape_list[i][j].Split('も');
                            }
                        }

                        string[] parashape_tokens = null;
                        if ((parashape_list != null) && (parashape_list.Count == nae.Count))
                        {
                            if (parashape_list[i].Count >= nae_1.Count)
                            {
                                parashape_tokens = parashape_list[i][j].Split('も');
                            }
                        }


                        // The loop follows the number of cell templates, not the number of values
                        // in the row. Cells with no value keep their text markers.
                        for (int k = 0; k < cellfile_list.Count; k++)
                        {
                            // kok is the column suffix used by the "コ", "よ", "ろ" and "レ" markers.
                            string kok = conv_2num(k);

                            int how_much = onerow_num;


                            // fine uses the same "row_col" form as the merge lists. It only
                            // matches when the cell index equals the merged value's index in the
                            // row.
                            string fine = j.ToString() + "_" + k.ToString();

                            // A cell covered by a merge above appends nothing, and the spanning
                            // cell's RowSpan covers its place.
                            if (!inhap.Contains(fine))
                            {
                                // IndexOf returns the first match; without a match the cell spans
                                // one row block.
                                int mmm = wherehap.IndexOf(fine);
                                if (mmm != -1)
                                {
                                    how_much = howmuchhap[mmm];
                                }

                                // A fresh copy of the cell template is appended into the empty
                                // rows buffer, so each substitution below only affects this cell.
                                rows.Append(cellfile_list[k]);

                                mkmk = auto_search[5];
                                if (mkmk.ToString() == "1")
                                {
                                    string r1 = find_xmlxx_stringbuilder(rows, @"RowSpan=""");
                                    if (r1 != "")
                                    {
                                        rows.Replace(r1, @"RowSpan=""" + how_much.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    rows.Replace(@"RowSpan=""1""", @"RowSpan=""" + how_much.ToString() + "\"");
                                    rows.Replace("ム로스", how_much.ToString());
                                }

                                // Heights are only rewritten when adj_height is set, using
                                // line_height2 computed for this table.
                                if (adj_height)
                                {
                                    mkmk = auto_search[4];
                                    if (mkmk.ToString() == "1")
                                    {
                                        string r2 = find_xmlxx_stringbuilder(rows, @"Height=""");
                                        if (r2 != "")
                                        {
                                            rows.Replace(r2, @"Height=""" + line_height2.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        rows.Replace(@"Height=""1366""", @"Height=""" + line_height2.ToString() + "\"");
                                        rows.Replace("ム높이", line_height2.ToString());
                                    }
                                }




                                // An empty border-fill value resets the marker to "2", the id the
                                // manual branch looks for. In auto mode an empty value leaves the
                                // found attribute untouched.
                                if (cellborderfill_tokens != null)
                                {
                                    if (cellborderfill_tokens.Length > k)
                                    {
                                        string banong = cellborderfill_tokens[k];
                                        if (banong != "")
                                        {
                                            mkmk = auto_search[0];
                                            if (mkmk.ToString() == "1")
                                            {
                                                string r3 = find_xmlxx_stringbuilder(rows, @"<CELL BorderFill=""");
                                                if (r3 != "")
                                                {
                                                    rows.Replace(r3, @"<CELL BorderFill=""" + banong + "\"");
                                                }

                                            }
                                            else
                                            {
                                                rows.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + banong + "\"");
                                                rows.Replace("コ" + kok, banong);
                                            }
                                        }
                                        else
                                        {
                                            rows.Replace("コ" + kok, "2");
                                        }
                                    }
                                }
                                if (charshape_tokens != null)
                                {
                                    if (charshape_tokens.Length > k)
                                    {
                                        string ggg = charshape_tokens[k];
                                        if (ggg != "")
                                        {
                                            // Char shape works the same way, with "3" as the
                                            // default.
                                            mkmk = auto_search[1];
                                            if (mkmk.ToString() == "1")
                                            {
                                                string sss = find_xmlxx_stringbuilder(rows, @"<TEXT CharShape=""");
                                                if (sss != "")
                                                {
                                                    rows.Replace(sss, @"<TEXT CharShape=""" + ggg + "\"");
                                                }

                                            }
                                            else
                                            {
                                                rows.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + ggg + "\"");
                                                rows.Replace("よ" + kok, ggg);
                                            }
                                        }
                                        else
                                        {
                                            rows.Replace("よ" + kok, "3");
                                        }
                                    }
                                }
                                // Paragraph shape uses the same auto_search[1] flag as char shape,
                                // and "7" as its default.
                                if (parashape_tokens != null)
                                {
                                    if (parashape_tokens.Length > k)
                                    {
                                        string ggg = parashape_tokens[k];
                                        if (ggg != "")
                                        {
                                            mkmk = auto_search[1];
                                            if (mkmk.ToString() == "1")
                                            {
                                                string sss = find_xmlxx_stringbuilder(rows, @"<P ParaShape=""");
                                                if (sss != "")
                                                {
                                                    rows.Replace(sss, @"<P ParaShape=""" + ggg + "\"");
                                                }

                                            }
                                            else
                                            {
                                                rows.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + ggg + "\"");
                                                rows.Replace("ろ" + kok, ggg);
                                            }
                                        }
                                        else
                                        {
                                            rows.Replace("ろ" + kok, "7");
                                        }
                                    }
                                }

                                // A row whose whole string is "ロ" gets no text substitution, so
                                // its cells keep their markers.
                                if ((tokens.Length > k) && nae_1[j] != "ロ")
                                {
                                    // With nonumber[1] == "1", every bare "レ" in this cell takes
                                    // the cell's value. Column 5 splits lines with paragraph shape
                                    // 2 instead of 6.
                                    mkmk = nonumber[1];
                                    if (mkmk.ToString() == "1")
                                    {
                                        if (k == 5)
                                        {
                                            rows.Replace("レ", get_text(tokens[k]).Replace(linechange, linechange_para2));
                                        }
                                        else
                                        {
                                            rows.Replace("レ", get_text(tokens[k]).Replace(linechange, linechange_para6));
                                        }
                                    }
                                    else
                                    {
                                        rows.Replace("レ" + kok, get_text(tokens[k]).Replace(linechange, linechange_para6));
                                        // The plain-index form is only tried with fewer than 10
                                        // cells, where no index is the prefix of another. With ten
                                        // or more, "レ1" would also match the start of "レ10".
                                        if (cellfile_list.Count < 10)
                                        {
                                            rows.Replace("レ" + k.ToString(), get_text(tokens[k]).Replace(linechange, linechange_para6));
                                        }
                                    }
                                }
                            }

                            // Clearing rows is needed because the builder is reused for the next
                            // cell; without it, each cell would repeat the ones before.
                            table0.Append(rows);
                            rows.Clear();
                        }
                        table0.Append("</ROW>");
                    }
                    else
                    {
                        // The whole-row path fills one row fragment at once. RowSpan is always a
                        // single row block here.
                        int how_much = onerow_num;
                        table0.Append(t_str1);
                        table0.Replace("ム로스", how_much.ToString());

                        if (adj_height)
                        {
                            mkmk = auto_search[4];
                            if (mkmk.ToString() == "1")
                            {
                                string r2 = find_xmlxx_stringbuilder(table0, @"Height=""");
                                if (r2 != "")
                                {
                                    table0.Replace(r2, @"Height=""" + line_height2.ToString() + "\"");
                                }
                            }
                            else
                            {
                                table0.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                table0.Replace("ム높이", line_height2.ToString());
                            }
                        }

                        string[] tokens = nae_1[j].Split('も');

                        for (int k = 0; k < tokens.Length; k++)
                        {
                            string kok = conv_2num(k);
                            // Unlike cell mode, this path indexes the style list of table i by
                            // column k, not by row. The list must have at least as many entries as
                            // the row has values.
                            if (cellborderfill_list != null && cellborderfill_list[i].Count >= tokens.Length)
                            {
                                string banong = cellborderfill_list[i][k];
                                if (banong != "")
                                {

                                    table0.Replace("コ" + kok, banong);
                                }
                                else
                                {
                                    table0.Replace("コ" + kok, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[i].Count >= tokens.Length)
                            {
                                string ggg = charshape_list[i][k];
                                if (ggg != "")
                                {

                                    table0.Replace("よ" + kok, ggg);
                                }
                                else
                                {
                                    table0.Replace("よ" + kok, "3");
                                }
                            }
                            mkmk = nonumber[1];
                            if (mkmk.ToString() != "1")
                            {
                                table0.Replace("レ" + kok, get_text(tokens[k]).Replace(linechange, linechange_para6));
                            }
                        }
                        // In the sequential form, each bare "レ" in the row is filled with the next
                        // value of the row, in order. The row therefore needs at least as many
                        // values as markers.
                        mkmk = nonumber[1];
                        if (mkmk.ToString() == "1")
                        {
                            int count = 0;
                            for (int k = 0; k < table0.Length; k++)
                            {
                                mkmk = table0[k];
                                if (mkmk.ToString() == "レ")
                                {
                                    table0.Replace("レ", get_text(tokens[count]).Replace(linechange, linechange_para6), k, 1);
                                    count++;
                                }
                            }
                        }
                    }

                    // Auto mode reads the first RowAddr number from the row and rewrites
                    // onerow_num consecutive addresses, starting there, to the running address.
                    mkmk = auto_search[6];
                    if (mkmk.ToString() == "1")
                    {
                        string r33 = find_xmlxx_stringbuilder(table0, @"RowAddr=""");
                        if (r33 != "")
                        {
                            try
                            {
                                // If the found fragment looks like RowAddr="7", swapping the
                                // quotes for 'レ' and splitting leaves "7" as the second part.
                                int pnat = int.Parse(r33.Replace('"', 'レ').Split('レ')[1]);
                                for (int k = 0; k < onerow_num; k++)
                                {
                                    table0.Replace("RowAddr=\"" + pnat.ToString() + "\"", "RowAddr=\"" + rowaddr_st.ToString() + "\"");
                                    pnat += 1;
                                    rowaddr_st += 1;
                                }
                            }
                            catch
                            {
                                // If the number cannot be read, only the found fragment is
                                // rewritten, and the address advances by one.
                                table0.Replace(r33, "RowAddr=\"" + rowaddr_st.ToString() + "\"");
                                rowaddr_st += 1;
                            }
                        }
                    }
                    else
                    {
                        // Manual mode rewrites the template's own addresses and the "ム로에" markers.
                        // Each row block then advances the running address by onerow_num.
                        for (int k = 0; k < onerow_num; k++)
                        {
                            table0.Replace("RowAddr=\"" + rowaddrs11[k] + "\"", "RowAddr=\"" + rowaddr_st.ToString() + "\"");
                            table0.Replace("ム로에" + k.ToString(), rowaddr_st.ToString());
                            rowaddr_st += 1;
                        }
                    }

                    // Per-row replacements are 'も'-separated sourceヲtarget pairs. The source is
                    // matched as written, and only the target goes through get_text.
                    if (rownae_replace != null)
                    {
                        if (rownae_replace[i].Count > j)
                        {
                            foreach (string dd in rownae_replace[i][j].Split('も'))
                            {
                                string[] toks = dd.Split('ヲ');
                                if (toks.Length >= 2)
                                {
                                    table0.Replace(toks[0], get_text(toks[1]).Replace(linechange, linechange_para6));

                                }
                            }

                        }
                    }

                    // The finished row is moved into rowsb and table0 is cleared for the next row.
                    rowsb.Append(table0);
                    table0.Clear();
                }

                if (dellhap_num > 0)
                {
                    // The "は" markers are removed from the highest number down, so "は12" is
                    // removed whole before "は1" could leave a stray "2". A bare "は" is removed
                    // last.
                    for (int j = dellhap_num; j >= 0; j--)
                    {
                        rowsb.Replace("は" + j.ToString(), "");
                    }
                    rowsb.Replace("は", "");
                }

                // Table-wide replacements run on all rows of this table at once, after the "は"
                // markers are gone. Both sides go through get_text and line-break conversion, so a
                // source with line breaks matches text that was already converted.
                if (nae_replace != null)
                {
                    if (nae_replace.Count > i)
                    {
                        foreach (string dd in nae_replace[i])
                        {
                            string[] toks = dd.Split('ヲ');
                            if (toks.Length >= 2)
                            {
                                rowsb.Replace(get_text(toks[0]).Replace(linechange, linechange_para6), get_text(toks[1]).Replace(linechange, linechange_para6));

                            }
                        }

                    }
                }
                total.Append(rowsb);
                rowsb.Clear();
                // Tables with tail lines get a tail fragment. The second table uses tail2 when one
                // is named; every other table uses t3.
                if (table_tail_linenum[i] > 0)
                {
                    if ((i == 1) && (tail2 != ""))
                    {
                        table0.Append(get_fromfile(folder_path + tail2));
                    }
                    else
                    {
                        table0.Append(get_fromfile(folder_path + "t3"));
                    }

                    mkmk = auto_search[7];
                    if (mkmk.ToString() == "1")
                    {
                        string r333 = find_xmlxx_stringbuilder(table0, @"RowAddr=""");
                        if (r333 != "")
                        {
                            try
                            {
                                // The tail's addresses are renamed in two passes, first to "へ"
                                // placeholders and then to the real numbers. Otherwise a new
                                // number could be renamed again: with template addresses 5, 6 and
                                // a running address of 6, the direct path would turn 5 into 6 and
                                // then both rows into 7.
                                List<string> prechecks = new List<string>();
                                int pnat = int.Parse(r333.Replace('"', 'レ').Split('レ')[1]);
                                for (int ii = 0; ii < table_tail_linenum[i]; ii++)
                                {
                                    string pre_check = "へ" + conv_2num(ii);
                                    table0.Replace("RowAddr=\"" + pnat.ToString() + "\"", pre_check);
                                    prechecks.Add(pre_check);
                                    pnat += 1;
                                }
                                for (int ii = 0; ii < table_tail_linenum[i]; ii++)
                                {
                                    table0.Replace(prechecks[ii], "RowAddr=\"" + rowaddr_st.ToString() + "\"");
                                    rowaddr_st += 1;
                                }
                            }
                            catch
                            {
                                table0.Replace(r333, "RowAddr=\"" + rowaddr_st.ToString() + "\"");
                                rowaddr_st += 1;
                            }
                        }
                    }
                    else
                    {
                        // The manual tail expects RowAddr="5" or the "ム로에" markers, one per tail
                        // line.
                        for (int j = 0; j < table_tail_linenum[i]; j++)
                        {
                            table0.Replace("RowAddr=\"5\"", "RowAddr=\"" + rowaddr_st.ToString() + "\"");
                            table0.Replace("ム로에" + j.ToString(), rowaddr_st.ToString());
                            rowaddr_st += 1;
                        }
                    }

                    if (replace_tabletail != null)
                    {
                        if (replace_tabletail.Count > i)
                        {
                            foreach (string dd in replace_tabletail[i])
                            {
                                string[] toks = dd.Split('ヲ');
                                if (toks.Length >= 2)
                                {
                                    table0.Replace(get_text(toks[0]), get_text(toks[1]).Replace(linechange, linechange_para6));

                                }
                            }

                        }
                    }

                    // The tail values are filled in the same two ways as the header, with
                    // nonumber[2] choosing the bare sequential form.
                    mkmk = nonumber[2];
                    if (mkmk.ToString() == "1")
                    {
                        int count = 0;
                        for (int j = 0; j < table0.Length; j++)
                        {
                            mkmk = table0[j];
                            if (mkmk.ToString() == "レ")
                            {
                                table0.Replace("レ", get_text(nae_tabletail[i][count]).Replace(linechange, linechange_para6), j, 1);
                                count++;
                            }
                        }
                    }
                    else
                    {

                        if (nae_tabletail != null)
                        {
                            if (nae_tabletail.Count > i)
                            {
                                for (int j = nae_tabletail[i].Count - 1; j >= 0; j--)
                                {
                                    table0.Replace("レ" + j.ToString(), get_text(nae_tabletail[i][j]).Replace(linechange, linechange_para6));
                                }

                            }
                        }
                    }

                    if (hakgi != "")
                    {
                        table0.Replace("○학기", hakgi + "학기");
                    }

                    // "○시간" takes this table's number of data rows, so 10 rows give "10시간".
                    table0.Replace("○시간", nae_1.Count.ToString() + "시간");
                }
                else
                {
                    // Without a tail, the table is closed with a bare closing tag appended after
                    // its rows.
                    table0.Append("</TABLE>");
                }

                total.Append(table0);
                table0.Clear();
            }

            // The document-end fragment closes what the head fragment opened.
            total.Append(get_fromfile(folder_path + "b"));

            // After fix_hwpfilename, an empty name falls back to the default name, and a name not
            // ending in ".hwp" gets it appended, so "report" becomes "report.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if ((savefilename == ""))
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (!(savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp"))
            {
                savefilename = savefilename + ".hwp";
            }
            // The path is relative, so the file goes into the hwp folder under the current working
            // directory, and that folder must already exist.
            string newfiledir = "hwp\\" + savefilename;

            // StreamWriter writes the whole document text with its default UTF-8 encoding,
            // replacing any existing file of that name.
            StreamWriter outfile = new StreamWriter(newfiledir);
            outfile.Write(total);
            outfile.Close();


            Cursor.Current = Cursors.Default;
            // When the form's ee_hwpopen flag is set, the written file is opened with the program
            // associated with its extension.
            if (this.ee_hwpopen)
            {
                System.Diagnostics.Process.Start(newfiledir);
            }
        }


        /// <summary>
        /// This overload opens the year_table, sj1 and sj2 databases from the working directory,
        /// passes the open connections on, and closes them after that call returns.
        /// </summary>
        public void hml_select_jujaea(string syear, string hakgi, string subjarr, string jjae, string jujaea, string title, bool onejujae, string savefilename)
        {
            OleDbConnection Conn_y;
            Conn_y = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn_y.Open();
            OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn_sj1.Open();
            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn_sj2.Open();

            hml_select_jujaea(syear, hakgi, subjarr, jjae, jujaea, title, onejujae, savefilename, Conn_y, Conn_sj1, Conn_sj2);

            Conn_y.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
        }
        /// <summary>
        /// This overload forwards with a null search_col list. The caller keeps ownership of the
        /// connections and must open and close them.
        /// </summary>
        public void hml_select_jujaea(string syear, string hakgi, string subjarr, string jjae, string jujaea, string title, bool onejujae, string savefilename, OleDbConnection Conn_y, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2)
        {
            hml_select_jujaea(syear, hakgi, subjarr, jjae, jujaea, title, onejujae, savefilename, null, Conn_y, Conn_sj1, Conn_sj2);
        }
        /// <summary>
        /// Same as the overload without search_col, except that search_col is passed through to the
        /// call that uses the three connections.
        /// </summary>
        public void hml_select_jujaea(string syear, string hakgi, string subjarr, string jjae, string jujaea, string title, bool onejujae, string savefilename, List<string> search_col)
        {
            OleDbConnection Conn_y;
            Conn_y = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn_y.Open();
            OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn_sj1.Open();
            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn_sj2.Open();

            hml_select_jujaea(syear, hakgi, subjarr, jjae, jujaea, title, onejujae, savefilename, search_col, Conn_y, Conn_sj1, Conn_sj2);

            Conn_y.Close();
            Conn_sj1.Close();
            Conn_sj2.Close();
        }
    }
}
