/*
 * Builds a Hangul word-processor XML document from template fragments stored under dbpath_hml and
 * writes it to the hwp folder. hml_maker_suhr reads a page head (a), then for each table in nae a
 * head (t0_N), one row fragment per data row (the row template t1_N or a set of per-cell
 * templates), and either a tail template (t3 or tail2) or a closing tag, and finally the end
 * fragment (b). Each fragment is filled by plain text replacement of fixed attribute values,
 * placeholder tokens and caller-supplied from/to pairs. The body, out1 and out2 buffers stage one
 * fragment at a time before it is appended to fullhangul. hml_suh_imhwp packs a title and a row
 * list into single-table arguments and hands them to hml_maker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.web_hamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.sj_jaegusung;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each entry of nae is one table, and each of its strings is one row whose cells are
        /// separated by 'も'. table_tail_linenum and suhnumlist are indexed by table and need an
        /// entry for every table. auto_search needs at least eight characters: a '1' at positions 0
        /// to 7 makes BorderFill, CharShape/ParaShape, RowCount, EndRowAddr/EndColAddr, Height,
        /// RowSpan, row RowAddr and tail RowAddr be searched for instead of matched as fixed
        /// template values. nonumber needs three characters, which choose sequential or numbered
        /// text markers for head, rows and tail.
        /// </summary>
        private void hml_maker_suhr(
            string pjj,
            List<List<string>> nae,
            List<List<string>> nae_tablehead,
            List<List<string>> nae_tabletail,
            List<List<string>> nae_replace,
            List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail,
            string savefilename,
            List<int> hapcolum_idx_list, 
            bool adj_height,
            bool garo,
            bool breakpage,
            string nonumber,
            int dellhap_num,
            string auto_search,
            int rowaddr_st_idx, List<int> table_tail_linenum,
            string tail2,
            List<List<string>> cellborderfill_list,
            List<List<string>> charshape_list,
            List<string> replace_pagehead,
            bool cellmust,
            List<string> cellfile_list,
            int line_height,
            int table_max_height,
            int[] extra_lines,
            bool t2is,
            int onerow_num,
            string hakgi,
            string hakyun,
            string hakyundo,
            string aban,
            string dataload_path,
            string linechangeb,
            List<List<string>> rownae_replace,
            List<string> endCol_Addr,
            List<List<string>> parashape_list,
            int maxlineheight,
            bool apply_userfont,
            List<string> linechange_list,
            List<int> suhnumlist
            )
        {
            // The wait cursor is set here and is put back only after the file has been written.
            Cursor.Current = Cursors.WaitCursor;
            // A value of "a" is replaced by the stored login setting; a non-empty dataload_path
            // selects a subfolder holding its own copy of the ini file instead of the one in the
            // working folder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            // Same rule for the year value, which comes from inis.ini rather than usd.ini.
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }
            // Same rule for the class value, read from usd.ini.
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // Templates come from one folder per pjj, and landscape layouts (garo) use their own
            // set in its g subfolder, so every later file name is resolved against ppp.
            string ppp = dbpath_hml + pjj + "\\";
            if (garo)
            {
                ppp = dbpath_hml + pjj + "\\g\\";
            }
            // Inserted between tables: it closes the current paragraph and opens one with
            // PageBreak set, so each table after the first starts on a new page.
            string pagebreak = "<CHAR />" +
            "</TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // Without page breaks, an empty paragraph goes between tables instead, leaving one
            // blank line.
            if (breakpage == false)
            {
                pagebreak = "<CHAR />" +
            "</TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // Cell and heading texts carry CRLF line breaks. enterrep and lfrep replace each break
            // by closing the current CHAR, TEXT and P elements and opening a new paragraph
            // (ParaShape 8 or 9), so a break becomes a new paragraph in the document.
            string enter = "\r\n";
            string enterrep = "</CHAR>" + "</TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
            string lfrep = "</CHAR>" + "</TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";

            // Each linechange_list entry has the form column_parashape_charshape; for example,
            // 2_12_5 makes line breaks in column 2 open paragraphs with ParaShape 12 and CharShape
            // 5. Entries with fewer than three parts are skipped, and a non-numeric column throws
            // from int.Parse. The two lists are filled together, so the same index links a column
            // to its break text.
            List<int> linechange_num_list = new List<int>();
            List<string> lr_list = new List<string>();
            if (linechange_list != null && linechange_list.Count > 0)
            {
                foreach (string item in linechange_list)
                {
                    string[] parts = item.Split(new char[] { '_' });
                    if (parts.Length >= 3)
                    {
                        linechange_num_list.Add(int.Parse(parts[0]));
                        lr_list.Add("</CHAR>" + "</TEXT></P><P ParaShape=\"" + parts[1] + "\" Style=\"0\"><TEXT CharShape=\"" + parts[2] + "\"><CHAR>");
                    }
                }
            }

            // fullhangul collects the whole document, body holds one head, row or tail fragment at
            // a time, out1 holds one cell and out2 holds all rows of the current table. Because of
            // this split, replacements on each buffer touch only that fragment.
            StringBuilder fullhangul = new StringBuilder(1000000);
            StringBuilder body = new StringBuilder(100000);
            StringBuilder out1 = new StringBuilder(10000);
            StringBuilder out2 = new StringBuilder(50000);
            // The t1 text also feeds get_celllist below when no cell files are given.
            string table_start = get_fromfile(ppp + "t0");
            string tr_file = get_fromfile(ppp + "t1");
            string tr_file_t2g = "";
            // t2 is read only when t2is is set, and then serves only as the source that is split
            // into cell templates.
            if (t2is)
            {
                tr_file_t2g = get_fromfile(ppp + "t2");
            }
            
            List<string> cellfile_start_list = new List<string>();

            // Building cell by cell is needed whenever cellmust is set or columns are merged.
            // Paths given in cellfile_list are each read into template text; otherwise the row
            // template is split by get_celllist. Either way, from here on cellfile_list holds
            // template text, and its count decides how many cells each row gets.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {

                    for(int ca=0;ca< cellfile_list.Count;ca++)
                    {
                        cellfile_start_list.Add(get_fromfile(cellfile_list[ca]));
                    }
                    cellfile_list = cellfile_start_list;
                }
                else
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(tr_file_t2g);
                    }
                    else
                    {
                        cellfile_list = get_celllist(tr_file);
                    }
                    
                }
            }

            // Page head replacements are 'ヲ'-separated from/to pairs. The from part is used
            // literally, while the to part goes through get_text and has its line breaks turned
            // into paragraphs. Entries without a separator are skipped.
            fullhangul.Append(get_fromfile(ppp + "a"));
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                foreach(string item in replace_pagehead)
                {
                    string[] parts = item.Split(new char[] { 'ヲ' });
                    if(parts.Length>=2)
                    {
                        fullhangul.Replace(parts[0],get_text(parts[1]).Replace(enter,lfrep));
                    }
                }
            }

            // The gfont setting is a 'ロ'-separated list and is applied only when it has at least
            // seven parts. Parts 0 to 3 replace the four template face names, matched by their Id,
            // and parts 5 and 6 replace two FaceColor values.
            if(apply_userfont)
            {
                string gfo = "";
                if (dataload_path == "")
                {
                    gfo = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont");
                }
                else
                {
                    gfo = IniControl.getIni(".\\" + dataload_path + "\\printhml.ini", "gyangsic", "gfont");
                }

                string[] gfoparts = gfo.Split(new char[] { 'ロ' });
                if (gfoparts.Length >= 7)
                {
                    fullhangul.Replace("Id=\"2\" Name=\"맑은 고딕\"", "Id=\"2\" Name=\"" + gfoparts[0] + "\"");
                    fullhangul.Replace("Id=\"1\" Name=\"돋움\"", "Id=\"1\" Name=\"" + gfoparts[1] + "\"");
                    fullhangul.Replace("Id=\"3\" Name=\"바탕\"", "Id=\"3\" Name=\"" + gfoparts[2] + "\"");
                    fullhangul.Replace("Id=\"0\" Name=\"굴림\"", "Id=\"0\" Name=\"" + gfoparts[3] + "\"");
                    // The colors pass through temporary markers so that a new first color equal to
                    // the second old value, 15987699, is not overwritten again by the second
                    // replacement.
                    fullhangul.Replace("FaceColor=\"15198183\"", "レf배경색1レ");
                    fullhangul.Replace("FaceColor=\"15987699\"", "レf배경색2レ");
                    fullhangul.Replace("レf배경색1レ", "FaceColor=\"" + gfoparts[5] + "\"");
                    fullhangul.Replace("レf배경색2レ", "FaceColor=\"" + gfoparts[6] + "\"");

                }
            }

            // One pass per table: head, rows, then tail or closing tag. Every table after the
            // first is preceded by pagebreak.
            for (int tablenum = 0; tablenum < nae.Count; tablenum++)
            {
                if (tablenum > 0)
                {
                    fullhangul.Append(pagebreak);
                }
                List<string> nowstr = nae[tablenum];
                // Total row count of the table: the leading rows, the tail rows, and onerow_num
                // template rows per data row. For example, rowaddr_st_idx 4, one tail row and 10
                // data rows of one row each give 15.
                int rowaddr_tail = rowaddr_st_idx + table_tail_linenum[tablenum] + nowstr.Count * onerow_num;

                // Row height in document units. 1366 is also the Height value that the fixed-value
                // replacement looks for.
                int height_value = 1366;
                // With adj_height set, rows are stretched to fill table_max_height. line_height,
                // table_max_height and maxlineheight are parameters, so defaults set here stay in
                // force for the later tables.
                if (adj_height && nowstr.Count > 0)
                {
                    if (line_height == 0)
                    {
                        line_height = height_value;
                    }
                    int adj_num = nowstr.Count;
                    if (extra_lines != null && extra_lines.Length > tablenum)
                    {
                        adj_num += extra_lines[tablenum];
                    }

                    // Default usable table height: 38000 for landscape, 62000 for portrait.
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000 ;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                    }
                    // Spare height is shared out over all rows, extra_lines included. For example,
                    // 20 rows at 1366 in 62000 leave a gap of 34680, adding 1734 per row for a
                    // height of 3100, which the default cap then lowers to 2600. When the rows
                    // already fill the table (a gap of at most 10), rows keep line_height.
                    int totalheight_lines = adj_num * line_height;
                    int gap = table_max_height - totalheight_lines;
                    if (gap > 10)
                    {
                        decimal ada = (decimal)gap / (decimal)adj_num;
                        height_value = line_height + (int)ada;
                    }
                    else
                    {
                        if (line_height != 0)
                        {
                            height_value = line_height;
                        }
                        else if (gap < -10)
                        {
                            height_value = line_height + 400;
                        }
                    }

                    // A maxlineheight of zero or below means the 2600 default.
                    if (maxlineheight <= 0)
                    {
                        maxlineheight = 2600;
                    }

                    if (height_value > maxlineheight)
                    {
                        height_value = maxlineheight;
                        //줄수가 너무 적어서 높이가 더 커져야할 경우, 더 커지지않고 최대높이만큼만 크게.
                    }
                }
                // Merge detection: for each column index in hapcolum_idx_list, a run of equal
                // consecutive cell values becomes one merged cell. hapcolum_r0r1_list holds
                // "startrow_column" and hapadj_value_list holds the span at the same index.
                // hapborder_list holds "row_column" for every cell covered by a merge, and those
                // cells are left out when rows are built.
                List<string> hapcolum_r0r1_list = new List<string>();
                List<int> hapadj_value_list = new List<int>();
                List<string> hapborder_list = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int ih = 0; ih < hapcolum_idx_list.Count; ih++)
                    {
                        int r0 = -1;
                        int hapleng = onerow_num;
                        // はzzz marks that no value has been seen yet in this column.
                        string hstr = "はzzz";
                        int cidx = hapcolum_idx_list[ih];
                        // Trace with onerow_num 1 and column values A, A, B: row 0 starts a run at
                        // r0 0; row 1 matches, so the span becomes 2 and "1_c" is marked as
                        // covered; row 2 differs and records "0_c" with span 2. A row without a
                        // cell at cidx throws.
                        for (int ir = 0; ir < nowstr.Count; ir++)
                        {
                            string hgetstr = nowstr[ir].Split(new char[] { 'も' })[cidx];
                            if (hstr == hgetstr)
                            {
                                hapleng += onerow_num;
                                hapborder_list.Add(ir.ToString() + "_" + cidx.ToString());

                            }
                            else
                            {
                                if (hstr != "はzzz" && hapleng != onerow_num)
                                {
                                    hapcolum_r0r1_list.Add(r0.ToString() + "_" + cidx.ToString());
                                    hapadj_value_list.Add(hapleng); //hapcolum_r0r1_list와 index가 정확히 일치
                                }
                                r0 = ir;
                                hapleng = onerow_num;
                                hstr = hgetstr;
                            }
                        }
                        // Closes a run that reaches the last row. Runs of a single row are never
                        // recorded.
                        if (hstr != "はzzz" && hapleng != onerow_num)
                        {
                            hapcolum_r0r1_list.Add(r0.ToString() + "_" + cidx.ToString());
                            hapadj_value_list.Add(hapleng); //hapcolum_r0r1_list와 index가 정확히 일치
                        }
                    }
                }

                //table 시작
                table_start = get_fromfile(ppp + "t0_" + suhnumlist[tablenum].ToString());
                // The head comes from t0 plus the table's number from suhnumlist, so each table
                // may use its own head; the same number picks its row template below.
                body.Append(table_start);
                // Head pairs pass both sides through get_text, but only the new text has its line
                // breaks turned into ParaShape 8 paragraphs.
                if (replace_tablehead != null && replace_tablehead.Count > tablenum)
                {
                    foreach (string item in replace_tablehead[tablenum])
                    {
                        string[] parts = item.Split(new char[] { 'ヲ' });
                        if (parts.Length >= 2)
                        {
                            body.Replace(get_text(parts[0]), get_text(parts[1]).Replace(enter, enterrep));
                        }
                    }
                }
                //표 자동행크기 변경부
                if (auto_search[2].ToString() == "1")
                {
                    // With flag 2 set, the first RowCount attribute found is rewritten; otherwise
                    // the template must carry RowCount="6" or the placeholder token.
                    // StringBuilder.Replace changes every occurrence of the found text in body.
                    string tem = find_xmlxx_stringbuilder(body, "RowCount=\"");
                    if (tem != "")
                    {
                        body.Replace(tem, "RowCount=\"" + rowaddr_tail.ToString() + "\"");
                    }
                }
                else
                {
                    body.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr_tail.ToString() + "\"");
                    body.Replace("ム로카", rowaddr_tail.ToString());
                }

                // Zero-based address of the last row, one below the row count.
                int EndRowAddr = rowaddr_tail - 1;
                if (auto_search[3].ToString() == "1")
                {
                    string tem = find_xmlxx_stringbuilder(body, "EndRowAddr=\"");
                    if (tem != "")
                    {
                        body.Replace(tem, "EndRowAddr=\"" + EndRowAddr.ToString() + "\"");
                    }
                }
                else
                {
                    body.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + EndRowAddr.ToString() + "\"");
                    body.Replace("ム셀존로", EndRowAddr.ToString());
                }


                // EndColAddr is set only for tables without tail rows and only when endCol_Addr is
                // given, which then needs an entry for this table. Flag 3 governs this search as
                // well.
                if (table_tail_linenum[tablenum] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3].ToString() == "1")
                    {
                        string tem = find_xmlxx_stringbuilder(body, "EndColAddr=\"");
                        if (tem != "")
                        {
                            body.Replace(tem, "EndColAddr=\"" + endCol_Addr[tablenum] + "\"");
                        }
                    }
                    else
                    {
                        body.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[tablenum] + "\"");
                        body.Replace("ム셀존콜", endCol_Addr[tablenum]);
                    }
                }

                // Sequential mode fills each bare 'レ' in the head, left to right, with the next
                // entry of nae_tablehead, so the list needs at least as many entries as there are
                // markers. Replacing one character at position i leaves the rest of the head
                // intact.
                if (nonumber[0].ToString() == "1") //t0에서 표의 이름 넣기
                {
                    int noncounter = 0;
                    for (int i = 0; i < body.Length; i++)
                    {
                        if (body[i].ToString() == "レ")
                        {
                            body.Replace("レ", get_text(nae_tablehead[tablenum][noncounter]).Replace(enter, lfrep), i, 1);
                            noncounter++;
                        }

                    }
                }
                else
                {
                    // Numbered mode replaces レ0, レ1 and so on. Going from the highest index down
                    // keeps レ1 from being consumed inside レ10 or higher.
                    if (nae_tablehead != null && nae_tablehead.Count > tablenum)
                    {
                        for (int i = nae_tablehead[tablenum].Count - 1; i >= 0; i--)
                        {
                            body.Replace("レ" + i.ToString(), get_text(nae_tablehead[tablenum][i]).Replace(enter, lfrep));
                        }
                    }
                }

                // The template's fixed placeholders receive hakyundo, hakyun and aban with their
                // suffix text. The term placeholder is left as it is when hakgi is empty.
                body.Replace("20○○", hakyundo);
                body.Replace("○학년", hakyun + "학년");
                body.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    body.Replace("○학기", hakgi + "학기");
                }

                // The finished head goes straight into the document, and body is emptied for the
                // rows.
                fullhangul.Append(body);
                body.Clear();

                //t0 끝, t1 시작
                int rowaddr_base = rowaddr_st_idx;
                // rowaddr_base is the next row address to hand out, starting after the leading
                // rows. rowaddr_check_list holds the addresses the row template itself carries;
                // for example, rowaddr_st_idx 4 and onerow_num 2 give 4 and 5.
                List<int> rowaddr_check_list = new List<int>();
                for (int rownum = 0; rownum < onerow_num; rownum++)
                {
                    rowaddr_check_list.Add(rownum + rowaddr_st_idx);
                }
                // Row template text for the whole-row path below.
                string this_tr_file = get_fromfile(ppp + "t1_" + suhnumlist[tablenum].ToString());
                for (int rownum = 0; rownum < nowstr.Count; rownum++)
                {
                    // Cell path: the row is built cell by cell from cellfile_list, so RowSpan,
                    // skipped covered cells and per-cell styles can differ. && binds tighter than
                    // ||, so cellmust alone is enough to choose this path.
                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {

                        body.Append("<ROW>");
                        string[] tail = nowstr[rownum].Split(new char[] { 'も' });

                        string[] cbf_parts = null;
                        string[] cshape_parts = null;
                        string[] pshape_parts = null;

                        // Per-cell BorderFill, CharShape and ParaShape come from lists with one
                        // 'も'-separated string per row. Each list is used only if it has one entry
                        // per table and at least as many rows as this table.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[tablenum].Count >= nowstr.Count)
                        {
                            cbf_parts = cellborderfill_list[tablenum][rownum].Split(new char[] { 'も' });
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[tablenum].Count >= nowstr.Count)
                        {
                            cshape_parts = charshape_list[tablenum][rownum].Split(new char[] { 'も' });
                        }

                        if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[tablenum].Count >= nowstr.Count)
                        {
                            pshape_parts = parashape_list[tablenum][rownum].Split(new char[] { 'も' });
                        }
                        // cellfile_list decides the cell count, so a row text with fewer cells
                        // leaves the text markers of the missing cells in place.
                        for (int onecol = 0; onecol < cellfile_list.Count; onecol++)
                        {
                            // conv_2num gives the column code used in the per-column placeholders
                            // below.
                            string ngcol = conv_2num(onecol);
                            int leng = onerow_num;
                            string rcstr = rownum.ToString() + "_" + onecol.ToString();
                            // A covered cell adds nothing: out1 stays empty, and appending it
                            // changes nothing. A cell that starts a merge gets its recorded span
                            // as RowSpan. The lookup key uses onecol, so merged column indexes
                            // must match cell template positions.
                            if (hapborder_list.IndexOf(rcstr) == -1)
                            {
                                int r0r1_idx = hapcolum_r0r1_list.IndexOf(rcstr);
                                if (r0r1_idx != -1)
                                    leng = hapadj_value_list[r0r1_idx];
                                
                                out1.Append(cellfile_list[onecol]);

                                if (auto_search[5].ToString() == "1")
                                {
                                    string tem = find_xmlxx_stringbuilder(out1, "RowSpan=\"");
                                    if (tem != "")
                                    {
                                        out1.Replace(tem, "RowSpan=\"" + leng.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    out1.Replace("RowSpan=\"1\"", "RowSpan=\"" + leng.ToString() + "\"");
                                    out1.Replace("ム로스", leng.ToString());
                                }

                                // The computed height is written only with adj_height set; the
                                // fixed-value path expects Height="1366".
                                if (adj_height)
                                {
                                    if (auto_search[4].ToString() == "1")
                                    {
                                        string tem = find_xmlxx_stringbuilder(out1, "Height=\"");
                                        if (tem != "")
                                        {
                                            out1.Replace(tem, "Height=\"" + height_value.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        out1.Replace("Height=\"1366\"", "Height=\"" + height_value.ToString() + "\"");
                                        out1.Replace("ム높이", height_value.ToString());
                                    }
                                }
                                // A non-empty value replaces the attribute and the column
                                // placeholder. An empty value puts the template default 2 into the
                                // column placeholder and leaves the attribute as it is.
                                if (cbf_parts != null && cbf_parts.Length > onecol)
                                {
                                    string cbf_val = cbf_parts[onecol];
                                    if (cbf_val != "")
                                    {
                                        if (auto_search[0].ToString() == "1")
                                        {
                                            string tem = find_xmlxx_stringbuilder(out1, "<CELL BorderFill=\"");
                                            if (tem != "")
                                            {
                                                out1.Replace(tem, "<CELL BorderFill=\"" + cbf_val + "\"");
                                            }
                                        }
                                        else
                                        {
                                            out1.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cbf_val + "\"");
                                            out1.Replace("コ" + ngcol, cbf_val);
                                        }
                                    }
                                    else
                                    {
                                        out1.Replace("コ" + ngcol, "2");
                                    }
                                }

                                // Same scheme for CharShape, with default 3.
                                if (cshape_parts != null && cshape_parts.Length > onecol)
                                {
                                    string cshape_val = cshape_parts[onecol];
                                    if (cshape_val != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string tem = find_xmlxx_stringbuilder(out1, "<TEXT CharShape=\"");
                                            if (tem != "")
                                            {
                                                out1.Replace(tem, "<TEXT CharShape=\"" + cshape_val + "\"");
                                            }
                                        }
                                        else
                                        {
                                            out1.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cshape_val + "\"");
                                            out1.Replace("よ" + ngcol, cshape_val);
                                        }
                                    }
                                    else
                                    {
                                        out1.Replace("よ" + ngcol, "3");
                                    }
                                }

                                // Same scheme for ParaShape, with default 7. Its search switch is
                                // flag 1, shared with CharShape.
                                if (pshape_parts != null && pshape_parts.Length > onecol)
                                {
                                    string pshape_val = pshape_parts[onecol];
                                    if (pshape_val != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string tem = find_xmlxx_stringbuilder(out1, "<P ParaShape=\"");
                                            if (tem != "")
                                            {
                                                out1.Replace(tem, "<P ParaShape=\"" + pshape_val + "\"");
                                            }
                                        }
                                        else
                                        {
                                            out1.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + pshape_val + "\"");
                                            out1.Replace("ろ" + ngcol, pshape_val);
                                        }
                                    }
                                    else
                                    {
                                        out1.Replace("ろ" + ngcol, "7");
                                    }
                                }

                                // A row whose text is exactly 'ロ' fills no cell text. With
                                // sequential markers, every 'レ' in the cell template gets the same
                                // text, since the cell holds one value.
                                if (tail.Length > onecol && nowstr[rownum] != "ロ")
                                {
                                    // linenum finds a per-column break rule from linechange_list;
                                    // without one, breaks use lfrep.
                                    int linenum = linechange_num_list.IndexOf(onecol);
                                    if (nonumber[1].ToString() == "1")
                                    {
                                        if (linenum == -1)
                                        {
                                            out1.Replace("レ", get_text(tail[onecol]).Replace(enter, lfrep));
                                        }
                                        else
                                        {
                                            out1.Replace("レ", get_text(tail[onecol]).Replace(enter, lr_list[linenum]));
                                        }

                                    }
                                    else
                                    {
                                        // Numbered mode replaces the marker built from the column
                                        // code. With fewer than ten cells, the marker with the
                                        // plain decimal index is replaced too, such as レ3 for the
                                        // fourth cell.
                                        if (linenum == -1)
                                        {
                                            out1.Replace("レ" + ngcol, get_text(tail[onecol]).Replace(enter, lfrep));

                                            if (cellfile_list.Count< 10)
                                            {
                                                out1.Replace("レ" + onecol.ToString(), get_text(tail[onecol]).Replace(enter, lfrep));
                                            }
                                        }
                                        else
                                        {
                                            out1.Replace("レ" + ngcol, get_text(tail[onecol]).Replace(enter, lr_list[linenum]));

                                            if (cellfile_list.Count < 10)
                                            {
                                                out1.Replace("レ" + onecol.ToString(), get_text(tail[onecol]).Replace(enter, lr_list[linenum]));
                                            }
                                        }
                                    }
                                }
                            }

                            // The finished cell is moved into the row, and out1 is cleared for the
                            // next cell.
                            body.Append(out1);
                            out1.Clear();
                        }
                        body.Append("</ROW>");
                    }
                    else
                    {
                        // Whole-row path: the row template is used as it is, so every row spans
                        // onerow_num rows and styles are given per column rather than per row.
                        int leng = onerow_num;
                        body.Append(this_tr_file);
                        body.Replace("ム로스", leng.ToString());
                        if (adj_height)
                        {
                            if (auto_search[4].ToString() == "1")
                            {
                                string tem = find_xmlxx_stringbuilder(body, "Height=\"");
                                if (tem != "")
                                {
                                    body.Replace(tem, "Height=\"" + height_value.ToString() + "\"");
                                }
                            }
                            else
                            {
                                body.Replace("Height=\"1366\"", "Height=\"" + height_value.ToString() + "\"");
                                body.Replace("ム높이", height_value.ToString());
                            }
                        }
                        string[] tail = nowstr[rownum].Split(new char[] { 'も' });
                        for (int onecol = 0; onecol < tail.Length; onecol++)
                        {
                            string ngcol = conv_2num(onecol);
                            // Here cellborderfill_list[tablenum] and charshape_list[tablenum] are
                            // read by column index, one value per column. They need at least as
                            // many entries as the row has cells.
                            if (cellborderfill_list != null && cellborderfill_list[tablenum].Count >= tail.Length)
                            {
                                string cbf_val = cellborderfill_list[tablenum][onecol];
                                if (cbf_val != "")
                                {
                                    body.Replace("コ" + ngcol, cbf_val);
                                }
                                else
                                {
                                    body.Replace("コ" + ngcol, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[tablenum].Count >= tail.Length)
                            {
                                string cshape_val = charshape_list[tablenum][onecol];
                                if (cshape_val != "")
                                {
                                    body.Replace("よ" + ngcol, cshape_val);
                                }
                                else
                                {
                                    body.Replace("よ" + ngcol, "3");
                                }
                            }

                            // Numbered text markers are filled inside the column loop; sequential
                            // markers are filled after it.
                            if (nonumber[1].ToString() != "1")
                            {
                                body.Replace("レ" + ngcol, get_text(tail[onecol]).Replace(enter, lfrep));
                            }
                        }
                        // Each bare 'レ' in the row, left to right, gets the next cell text.
                        // Markers beyond the row's cell count stay.
                        if (nonumber[1].ToString() == "1")
                        {
                            int noncounter = 0;
                            for (int i = 0; i < body.Length; i++)
                            {
                                if (body[i].ToString() == "レ" && tail.Length > noncounter)
                                {
                                    body.Replace("レ", get_text(tail[noncounter]).Replace(enter, lfrep), i, 1);
                                    noncounter++;
                                }
                            }
                        }
                    }

                    // Row addresses must run on across the whole table. With flag 6, the first
                    // RowAddr found gives the template's start value, read between its first two
                    // quotes. Then onerow_num consecutive values are each rewritten to the next
                    // rowaddr_base; for example, template rows 4 and 5 with rowaddr_base 10 become
                    // 10 and 11. If the number cannot be parsed, only the found text is rewritten
                    // and rowaddr_base advances by one.
                    if (auto_search[6].ToString() == "1")
                    {
                        string tem = find_xmlxx_stringbuilder(body, "RowAddr=\"");
                        if (tem != "")
                        {
                            try
                            {
                                int rowaddrval = int.Parse(tem.Replace('"', 'レ').Split(new char[] { 'レ' })[1]);
                                for (int onecol = 0; onecol < onerow_num; onecol++)
                                {
                                    body.Replace("RowAddr=\"" + rowaddrval.ToString() + "\"", "RowAddr=\"" + rowaddr_base.ToString() + "\"");
                                    rowaddrval++;
                                    rowaddr_base++;
                                }
                            }
                            catch
                            {
                                body.Replace(tem, "RowAddr=\"" + rowaddr_base.ToString() + "\"");
                                rowaddr_base++;
                            }
                        }
                    }
                    else
                    {
                        // Fixed-value path: the template's own addresses from rowaddr_check_list
                        // and the numbered address placeholders are replaced, advancing
                        // rowaddr_base once per template row.
                        for (int onecol = 0; onecol < onerow_num; onecol++)
                        {
                            body.Replace("RowAddr=\"" + rowaddr_check_list[onecol] + "\"", "RowAddr=\"" + rowaddr_base.ToString() + "\"");
                            body.Replace("ム로에" + onecol.ToString(), rowaddr_base.ToString());
                            rowaddr_base++;
                        }
                    }

                    // Per-row pairs: rownae_replace[tablenum][rownum] is a 'も'-separated list of
                    // 'ヲ' pairs. They affect this row only, because body holds just this row.
                    if (rownae_replace != null && rownae_replace[tablenum].Count > rownum)
                    {
                        foreach (string item in rownae_replace[tablenum][rownum].Split(new char[] { 'も' }))
                        {
                            string[] parts = item.Split(new char[] { 'ヲ' });
                            if (parts.Length >= 2)
                            {
                                body.Replace(parts[0], get_text(parts[1]).Replace(enter, lfrep));
                            }
                        }
                    }

                    // The row joins out2, which collects every row of the table for the table-wide
                    // replacements below.
                    out2.Append(body);
                    body.Clear();
                }

                //this_tr_file 끝
                if (dellhap_num > 0)
                {
                    // Strips markers starting with 'は' from the rows. Numbered ones go first, from
                    // dellhap_num down to 0, so は1 does not cut into は12; then any bare 'は' left
                    // is removed.
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        out2.Replace("は" + i.ToString(), "");
                    }
                    out2.Replace("は", "");
                }

                // Table-wide pairs in nae_replace have line breaks converted on both sides, so the
                // from text is matched against rows whose breaks are already paragraphs.
                if (nae_replace != null && nae_replace.Count > tablenum)
                {
                    foreach (string item in nae_replace[tablenum])
                    {
                        string[] parts = item.Split(new char[] { 'ヲ' });
                        if (parts.Length >= 2)
                        {
                            out2.Replace(get_text(parts[0]).Replace(enter, lfrep), get_text(parts[1]).Replace(enter, lfrep));
                        }
                    }
                }

                fullhangul.Append(out2);
                out2.Clear();

                // A table with tail rows gets the tail template, which for the second table (index
                // 1) can be the file named by tail2. A table without tail rows is closed with
                // </TABLE> directly.
                if (table_tail_linenum[tablenum] > 0)
                {
                    //t3시작 혹은 tail2 시작
                    if (tablenum == 1 && tail2 != "")
                    {
                        body.Append(get_fromfile(ppp + tail2));
                    }
                    else
                    {
                        body.Append(get_fromfile(ppp + "t3"));
                    }

                    if (auto_search[7].ToString() == "1")
                    {
                        // Tail addresses use two passes. Each template address, counting up from
                        // the first one found, is first turned into a temporary marker, and then
                        // the markers get the real addresses. A single pass could hit a fresh
                        // address again: with template addresses 5 and 6 and rowaddr_base 6, 5
                        // would become 6, and the next step would turn both into 7.
                        string tem = find_xmlxx_stringbuilder(body, "RowAddr=\"");
                        if (tem != "")
                        {
                            try
                            {
                                List<string> change_idx = new List<string>();
                                int rowaddrval = int.Parse(tem.Replace('"', 'レ').Split(new char[] { 'レ' })[1]);
                                for (int onecol = 0; onecol < table_tail_linenum[tablenum]; onecol++)
                                {
                                    string changeval = "へ" + conv_2num(onecol);
                                    body.Replace("RowAddr=\"" + rowaddrval.ToString() + "\"", changeval);
                                    change_idx.Add(changeval);
                                    rowaddrval++;
                                }
                                for (int onecol = 0; onecol < table_tail_linenum[tablenum]; onecol++)
                                {
                                    body.Replace(change_idx[onecol], "RowAddr=\"" + rowaddr_base.ToString() + "\"");
                                    rowaddr_base++;
                                }
                            }
                            catch
                            {
                                body.Replace(tem, "RowAddr=\"" + rowaddr_base.ToString() + "\"");
                                rowaddr_base++;
                            }
                        }
                    }
                    else
                    {
                        // Fixed-value path: replace_row_sb is called once per tail row with that
                        // row's index, then the numbered address placeholder for the row is
                        // filled.
                        for (int onecol = 0; onecol < table_tail_linenum[tablenum]; onecol++)
                        {
                            replace_row_sb(body, onecol, "RowAddr=\"5\"", "RowAddr=\"" + rowaddr_base.ToString() + "\"");
                            body.Replace("ム로에" + onecol.ToString(), rowaddr_base.ToString());

                            rowaddr_base++;
                        }
                    }
                    // Tail pairs work like the head pairs. nae_tabletail then fills sequential or
                    // numbered 'レ' markers under the same order rules as the head.
                    if (replace_tabletail != null && replace_tabletail.Count > tablenum)
                    {
                        foreach (string item in replace_tabletail[tablenum]) //중간문자열 처리
                        {
                            string[] parts = item.Split(new char[] { 'ヲ' });
                            if (parts.Length >= 2)
                            {
                                body.Replace(get_text(parts[0]), get_text(parts[1]).Replace(enter, lfrep));
                            }
                        }
                    }

                    if (nonumber[2].ToString() == "1") //t3에서 표의 이름 넣기
                    {
                        int noncounter = 0;
                        for (int i = 0; i < body.Length; i++)
                        {
                            if (body[i].ToString() == "レ")
                            {
                                body.Replace("レ", get_text(nae_tabletail[tablenum][noncounter]).Replace(enter, lfrep), i, 1);
                                noncounter++;
                            }

                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > tablenum)
                        {
                            for (int i = nae_tabletail[tablenum].Count - 1; i >= 0; i--)
                            {
                                body.Replace("レ" + i.ToString(), get_text(nae_tabletail[tablenum][i]).Replace(enter, lfrep));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        body.Replace("○학기", hakgi + "학기");
                    }
                    // The hour placeholder receives the table's data row count; for example, 12
                    // rows give 12 followed by its suffix.
                    body.Replace("○시간", nae[tablenum].Count.ToString() + "시간");
                }
                else
                {
                    body.Append("</TABLE>");
                }
                fullhangul.Append(body);
                body.Clear();
            }

            // The end fragment b is appended after the last table.
            fullhangul.Append(get_fromfile(ppp + "b"));

            // The name is normalised first. An empty result gets a default name, and .hwp is added
            // when the name does not end with it; names of five characters or fewer always get it
            // appended.
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length > 5)
            {
                if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                {
                    savefilename = savefilename + ".hwp";
                }
            }
            else
            {
                savefilename = savefilename + ".hwp";
            }
            // The path is relative to the working folder, so the hwp folder must exist, and an
            // existing file of that name is overwritten. StreamWriter writes UTF-8 by default.
            string savepath = "hwp\\" + savefilename;
            StreamWriter sw = new StreamWriter(savepath);
            sw.Write(fullhangul);
            sw.Close();
            Cursor.Current = Cursors.Default;
            // With ee_hwpopen set, the file is opened through the shell with the program
            // associated with its extension.
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(savepath);
            }
        }

        #region public_areas


        #region hml_suh_imhwp_whole

        /// <summary>
        /// 수행평가 임의입력을 생성.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="dbnae"></param>
        /// <param name="savefilename"></param>
        public void hml_suh_imhwp(string title,
            List<string> dbnae,
            string savefilename)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Selects the suhim template set. An empty savefilename gets a default name.
            string pjj = "suhim";
            if (savefilename == "")
            {
                savefilename = "수행평가임의입력";
            }

            // Every list holds at most one entry, for the single table; the replace lists stay
            // empty.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> nae_tabletail = new List<List<string>>();
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();

            List<string> replaceauto_top = new List<string>();
            List<string> replaceauto_mid = new List<string>();

            List<int> hapcolum_idx = new List<int>();

            int dell = 0;
            // title must have at least five 'レ'-separated parts, or indexing throws. Parts 0 to 3
            // become pairs mapping ○0 to ○3 to their text for the table head, and part 4 maps ○4
            // for the tail; for example, aレbレcレdレe yields ○0ヲa through ○4ヲe.
            string[] totaltail = title.Split('レ');
            for (int i = 0; i < 4; i++)
            {
                replaceauto_top.Add("○" + i.ToString() + "ヲ" + totaltail[i]);
            }
            replaceauto_mid.Add("○4ヲ" + totaltail[4]);

            nae.Add(dbnae);
            nae_tablehead.Add(replaceauto_top);
            nae_tabletail.Add(replaceauto_mid);


            // title_check holds a single 0, and maxlineheight is 0; both are handed on unchanged.
            List<int> title_check = new List<int>();
            title_check.Add(0);
            List<string> replace_pagehead = new List<string>();
            int maxlineheight = 0;

            // Everything is forwarded to hml_maker together with fixed settings, including the
            // "010" and "11111111" strings, the 4 and 1 counts and "7_3".
            hml_maker(pjj, nae, null, null, nae_replace,
                nae_tablehead, nae_tabletail, savefilename,
                hapcolum_idx, true, false,
                true, "010", dell, "11111111", 4, title_check,
                "", replace_tablehead, replace_tabletail, null, true, null,
                0, maxlineheight, null, false, 1,
                "", "", "", "", "", "7_3",
                null, null, null, 0, false,
                replace_pagehead, null);

        }

        #endregion

        #endregion






    }
}
