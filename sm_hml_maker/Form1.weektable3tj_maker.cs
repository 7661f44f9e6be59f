/*
 * Builds one markup document from template fragments in a per-template folder and writes it to a
 * file under the hwp folder, with one table for each entry of nae. It first reads the opening
 * template "a". For each table it then fills the head template t0, then builds the body rows and
 * then the optional tail rows. Each table is followed by a page or paragraph break, and the
 * closing template "bm" gets two embedded images at the end. The StringBuilder sb collects the
 * whole output, while temp_sb, temp_sb2 and temp_sb3 are reused buffers that are cleared after
 * each append. The counter row_addr runs through the body rows of a table and then on into its
 * tail rows.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The flag strings auto_search, nonumber and hjj are read one character at a time by
        /// position. auto_search needs at least 7 characters, nonumber at least 2 and hjj at least
        /// 6 wherever those branches are reached. table_tail_linenum needs one entry for each table
        /// in nae.
        /// </summary>
        private void hml_maker_weektable3tj(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list,int line_height,int table_max_height,int[] extra_lines,bool t2is,int onerow_num,string hakgi,string hakyun,string hakyundo,string aban,string dataload_path,string linechangeb,List<List<string>> rownae_replace,List<string> endCol_Addr,string hjj,List<int> subj_numlist,bool viewmark,string sff,float naefont,string bgidx,string font_nn)
        {
            // The wait cursor is set back to the default only after the output file has been
            // written.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The value "a" means "read this value from an ini file". An empty dataload_path reads
            // usd.ini or inis.ini from the working directory; otherwise they are read from that
            // subfolder.
            if (hakyun == "a")
            {
                if (dataload_path == "") { hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear"); }
                else { hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear"); }
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "") { hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear"); }
                else { hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear"); }
            }
            if (aban == "a")
            {
                if (dataload_path == "") { aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban"); }
                else { aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban"); }
            }

            // Templates are read from a folder named after pjj. When garo is set, the g subfolder
            // is used instead, and the default table_max_height drops from 62000 to 38000.
            string path = dbpath_hml + pjj + "\\";
            if (garo) { path = dbpath_hml + pjj + @"\g\"; }

            // pchead goes between tables, before every table except the first. With breakpage it
            // starts a new paragraph marked PageBreak="true". Otherwise it inserts an empty
            // paragraph, so the next table follows on the same page.
            string pchead = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // linebreak is used only for cell 4 of rows in tables marked overheight when
            // nonumber[1] is '1'.
            string linebreak = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            if (!breakpage)
            {
                pchead = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // linechange is the line separator expected in the input text. Every occurrence of it
            // is turned into the paragraph-break markup linechange_ch.
            string linechange = "\r\n";
            string linechange_ch = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"24\"><CHAR>";
            // linechangeb has the form "ParaShape_CharShape_separator", with the separator
            // optional. For example, "9_30" gives ParaShape="9" and CharShape="30" and keeps
            // "\r\n", while "9_30_|" also makes "|" the separator. A value with one part changes
            // nothing.
            if (linechangeb != "")
            {
                string[] temp_linechange=linechangeb.Split('_');
                if (temp_linechange.Length >= 2)
                {
                    linechange_ch = "</CHAR></TEXT></P><P ParaShape=\"" + temp_linechange[0] + "\" Style=\"0\"><TEXT CharShape=\"" + temp_linechange[1] + "\"><CHAR>";
                }
                if (temp_linechange.Length >= 3)
                {
                    linechange = temp_linechange[2];
                }
            }
            // temp_sb holds the current table head, row or tail. temp_sb2 holds one cell, and
            // temp_sb3 collects the table's body rows, so the は removal and nae_replace steps only
            // ever touch body rows.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder temp_sb = new StringBuilder(100000);
            StringBuilder temp_sb2 = new StringBuilder(10000);
            StringBuilder temp_sb3 = new StringBuilder(50000);
            // t0 is the table head template and t1 the row template. t2 is an optional row
            // template, used for every row after the first when t2is is set.
            string sb_t0 = get_fromfile(path + "t0");
            string sb_t1 = get_fromfile(path + "t1");
            string sb_t2 = "";
            if (t2is)
            {
                sb_t2 = get_fromfile(path + "t2");
            }
            List<string> list_cellfile_sb = new List<string>();
            // Cell mode is used when cellmust is set or merge columns are given. If cellfile_list
            // is supplied, each entry is a file path whose content becomes a cell template.
            // Otherwise the list comes from get_celllist on the row template, and its items are
            // used directly as cell text later on.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {                
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        list_cellfile_sb.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else
                {
                    if (t2is) { cellfile_list = get_celllist(sb_t2); }
                    else { cellfile_list = get_celllist(sb_t1); }
                }
            }
            // Each nae_pagehead entry is "placeholderヲtext". The placeholder is matched literally,
            // while the text goes through get_text and line-change conversion. Entries without ヲ
            // are skipped.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                temp_sb.Append(get_fromfile(path + "a"));
                foreach (string t1 in nae_pagehead)
                {
                    string[] re = t1.Split('ヲ');
                    if (re.Length >= 2)
                    {
                        temp_sb.Replace(re[0], get_text(re[1]).Replace(linechange, linechange_ch));
                    }
                }
                sb.Append(temp_sb);
                temp_sb.Clear();
            }
            else
            {
                sb.Append(get_fromfile(path + "a"));
            }
            // Each table's row strings hold their cells separated by も.
            for (int nai = 0; nai < nae.Count; nai++)
            {
                if (nai > 0)
                {
                    sb.Append(pchead);
                }
                bool overheight = false;
                List<string> nalist = nae[nai];
                // Example: rowaddr_st_idx 2, 3 tail lines, 10 data rows and onerow_num 1 give a
                // RowCount of 2 + 3 + 10 = 15.
                int rowcount = rowaddr_st_idx + table_tail_linenum[nai] + (nalist.Count * onerow_num);
                // 1366 is the same literal that the non-auto height replacement searches for. A
                // table whose height is never adjusted therefore keeps its template height.
                int height = 1366;
                if (adj_height && nalist.Count > 0)
                {
                    // Defaults are written back into the parameters line_height and
                    // table_max_height. They therefore carry over to the later tables of the same
                    // call.
                    if (line_height == 0) { line_height = height; }
                    int linecnt = nalist.Count;
                    // The extra_lines entry for this table counts in the height split, but it
                    // produces no rows.
                    if ((extra_lines != null) && (extra_lines.Length > nai)) { linecnt += extra_lines[nai]; }
                    if (table_max_height == 0) { if (garo) { table_max_height = 38000; } else { table_max_height = 62000; } }
                    
                    
                    // The base height is lines times line_height. Each data row then adds extra
                    // height for wrapped text, taken from whichever of its two measured cells
                    // needs more lines.
                    int base_height = linecnt * line_height;
                    int kal_sumh = 0;
                    Font temp_f = new Font(font_nn, naefont);
                    foreach (string t1 in nalist)
                    {
                        if (t1 == "ロ") { continue; }
                        string[] temp_na2 = t1.Split('も');
                        // Only cells 1 and 2 are measured, at box widths 197 and 323, and the
                        // taller one decides the row's extra height. Each row string other than
                        // the "ロ" placeholder must therefore hold at least three cells.
                        int linechars_num = get_boxlines(temp_na2[1], 197, temp_f);
                        int temp_num = get_boxlines(temp_na2[2], 323, temp_f);
                        if (temp_num > linechars_num) { linechars_num = temp_num; }
                        // The font size is truncated to an int before the line count is turned
                        // into extra height.
                        int temp_anu=get_line_anurri_height(linechars_num,(int)naefont,(int)naefont);
                        kal_sumh += temp_anu;
                    }
                    base_height += kal_sumh;
                    temp_f.Dispose();

                    // The spare height is shared equally among the lines. Example: max 62000, 20
                    // lines of 1366 and no extra give a spare of 34680, or 1734 per line. That
                    // makes the height 3100, which is capped at 2600, and overheight is set
                    // because 1734 >= 800. A spare of 10 or less keeps line_height.
                    int replace_height = table_max_height - base_height;
                    if (replace_height > 10) {                        
                        int height_1 = replace_height / linecnt;
                        height = line_height + height_1;
                        // overheight later makes cell 4 break its text at spaces and before "(".
                        if (height_1 >= 800) { overheight = true; }
                    }
                    else { if (line_height!=0) { height = line_height; } }
                    if (height > 2600) { height = 2600; }
                }
                // Merges are found as runs of consecutive rows that hold equal text in a merge
                // column. list_hapstring holds "startRow_column" keys, and list_hapnum holds each
                // run's span. list_hapstring_list holds the keys of the cells covered by a run,
                // which are later left out. Example: column 1 holds A, A, A, B and onerow_num is
                // 1, giving key "0_1" with span 3 and covered cells "1_1" and "2_1". A single B is
                // not recorded.
                List<string> list_hapstring = new List<string>();
                List<int> list_hapnum = new List<int>();
                List<string> list_hapstring_list = new List<string>(); //합처지는 것들
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int i = 0; i < hapcolum_idx_list.Count; i++)
                    {
                        int huk_start = -1; int huk_num = onerow_num;
                        // "はzzz" is a sentinel meaning no previous value, so the first row always
                        // starts a run.
                        string temp_firstvariable = "はzzz";
                        int hap_colum_idx = hapcolum_idx_list[i];
                        for (int ii = 0; ii < nalist.Count; ii++)
                        {
                            string[] temp_na = nalist[ii].Split('も');
                            string temp_hapstring = temp_na[hap_colum_idx];
                            if (temp_firstvariable == temp_hapstring) {
                                huk_num += onerow_num;
                                list_hapstring_list.Add(ii.ToString() + "_" + hap_colum_idx.ToString());
                            }
                            else {
                                if ((temp_firstvariable != "はzzz") && huk_num != onerow_num) { list_hapstring.Add(huk_start.ToString() + "_" + hap_colum_idx.ToString()); list_hapnum.Add(huk_num); }
                                huk_start = ii; huk_num = onerow_num;
                                temp_firstvariable = temp_hapstring;
                            }
                            // The run still open at the last row is recorded here, because no
                            // different value follows to close it.
                            if (ii == nalist.Count - 1)//마지막일때
                            {
                                if ((temp_firstvariable != "はzzz") && huk_num != onerow_num) { list_hapstring.Add(huk_start.ToString() + "_" + hap_colum_idx.ToString()); list_hapnum.Add(huk_num); }
                            }
                        }
                    }
                }
                // bgidx "0" puts "2" in the レbgレ placeholder, and any other value puts "28". The
                // same bgidx picks the background image at the end.
                temp_sb.Append(sb_t0);
                if (bgidx == "0") { temp_sb.Replace("レbgレ", "2"); }
                else { temp_sb.Replace("レbgレ", "28"); }
                // Each entry is "findヲreplace", with both parts passed through get_text. A "\r\n"
                // in the find part becomes linechange_ch so it matches text that has already been
                // converted.
                if (replace_tablehead != null && replace_tablehead.Count > nai)
                {
                    foreach (string t1 in replace_tablehead[nai])
                    {
                        string[] re = t1.Split('ヲ');
                        temp_sb.Replace(get_text(re[0]).Replace("\r\n", linechange_ch), get_text(re[1]).Replace(linechange, linechange_ch));
                    }
                }
                // When auto_search[2] is '1', the first RowCount attribute found is rewritten
                // whatever its value. Otherwise only the literal RowCount="6" and the ム로카
                // placeholder are replaced.
                if (auto_search[2] == '1')
                {
                    string ttt1 = find_xmlxx_stringbuilder(temp_sb, "RowCount=\"");
                    if (ttt1 != "") { temp_sb.Replace(ttt1, "RowCount=\"" + rowcount.ToString() + "\""); }
                }
                else { temp_sb.Replace("RowCount=\"6\"", "RowCount=\"" + rowcount.ToString() + "\""); temp_sb.Replace("ム로카", rowcount.ToString()); }//카운트
                // EndRowAddr is zero-based, so it is rowcount - 1. The ム셀존로 placeholder takes this
                // value only when there is at most one subject group; otherwise it is filled with
                // cell zones below.
                int endrowaddr = rowcount - 1;
                if (auto_search[3] == '1')
                {
                    string ttt1 = find_xmlxx_stringbuilder(temp_sb, "EndRowAddr=\"");
                    if (ttt1 != "") { temp_sb.Replace(ttt1, "EndRowAddr=\"" + endrowaddr.ToString() + "\""); }
                }
                else { temp_sb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrowaddr.ToString() + "\""); if (subj_numlist.Count <= 1) temp_sb.Replace("ム셀존로", endrowaddr.ToString()); }
                // EndColAddr is set only for tables without tail lines. endCol_Addr then needs one
                // entry for each table.
                if ((table_tail_linenum[nai] == 0) && (endCol_Addr != null))
                {
                    if (auto_search[3] == '1')
                    {//마지막콜
                        string ttt1 = find_xmlxx_stringbuilder(temp_sb, "EndColAddr=\"");
                        if (ttt1 != "") { temp_sb.Replace(ttt1, "EndColAddr=\"" + endCol_Addr[nai] + "\""); }
                    }
                    else { temp_sb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[nai] + "\""); temp_sb.Replace("ム셀존콜", endCol_Addr[nai]); }//셀가로
                }

                // The code emits one CELLZONE for each subject group, covering columns 0 to 10 of
                // the group's first row. The last group gets BorderFill 27 and the others get 16.
                // Example: rowaddr_st_idx 2 with groups {3, 2} gives zones on rows 2 and 5, and
                // the zone count becomes 3 + 2 = 5.
                if (subj_numlist.Count > 1)
                {
                    string temp_z1 = "";
                    int subj_num01 = rowaddr_st_idx - 1;
                    int subj_num02 = rowaddr_st_idx - 1;
                    for (int ii = 0; ii < subj_numlist.Count; ii++)
                    {
                        subj_num02 = subj_num02 + subj_numlist[ii];
                        subj_num01++;
                        if (ii == (subj_numlist.Count - 1))
                        {//마지막꺼
                            temp_z1 += "<CELLZONE BorderFill=\"27\" EndColAddr=\"10\" EndRowAddr=\"" + subj_num01.ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + subj_num01.ToString() + "\" />";
                        }
                        else
                        {
                            temp_z1 += "<CELLZONE BorderFill=\"16\" EndColAddr=\"10\" EndRowAddr=\"" + subj_num01.ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + subj_num01.ToString() + "\" />";
                        }
                        subj_num01 = subj_num02;
                    }
                    temp_sb.Replace("ム셀존로", temp_z1);
                    int totalz_num = 3 + subj_numlist.Count;
                    temp_sb.Replace("ム셀존리카", totalz_num.ToString());
                }
                else
                {
                    temp_sb.Replace("ム셀존로", ""); temp_sb.Replace("ム셀존리카", "3");
                }
                // With nonumber[0] set to '1', each bare レ in the head is filled in order with the
                // next nae_tablehead entry. The list must therefore have at least as many entries
                // as there are レ marks.
                if (nonumber[0] == '1')
                {//자리  
                    int xi = 0;
                    for (int ii = 0; ii < temp_sb.Length; ii++)
                    {
                        if (temp_sb[ii] == 'レ') { temp_sb.Replace("レ", get_text(nae_tablehead[nai][xi]).Replace(linechange, linechange_ch), ii, 1); xi++; }
                    }
                }
                else
                {//자리  
                    if (nae_tablehead != null && nae_tablehead.Count > nai)
                    {
                        // Going from the highest index down keeps "レ1" from eating the prefix of
                        // "レ10". Replacing it first would leave a stray "0".
                        for (int i = nae_tablehead[nai].Count - 1; i >= 0; i--)
                        {
                            temp_sb.Replace("レ" + i.ToString(), get_text(nae_tablehead[nai][i]).Replace(linechange, linechange_ch));
                        }
                    }
                }
                // The placeholders "20○○", "○학년" and "○반" are replaced by hakyundo, hakyun and
                // aban. The "○학기" placeholder is left unchanged when hakgi is empty.
                temp_sb.Replace("20○○", hakyundo); temp_sb.Replace("○학년", hakyun + "학년");
                temp_sb.Replace("○반", aban + "반"); if (hakgi != "") { temp_sb.Replace("○학기", hakgi + "학기"); }

                sb.Append(temp_sb);
                temp_sb.Clear();

                // row_addr is the next row address to assign. It keeps counting through the tail
                // rows after the body.
                int row_addr = rowaddr_st_idx;
                List<int> jumb_save = new List<int>();
                List<int> jumb_save_row = new List<int>();
                // jumb_save holds the row addresses used in t1 and jumb_save_row holds those used
                // in t2, which sit one block later. Example: rowaddr_st_idx 2 and onerow_num 2
                // give 2, 3 for t1 and 4, 5 for t2.
                for (int i = 0; i < onerow_num; i++)
                {
                    jumb_save.Add(i + rowaddr_st_idx);
                    jumb_save_row.Add(i + rowaddr_st_idx + onerow_num);
                }
                for (int i = 0; i < nalist.Count; i++)
                {
                    List<int> temp_jumb_saverow = jumb_save;
                    string temp_sourtxt = sb_t1;
                    // In cell mode temp_sourtxt goes unused, and only the choice of address list
                    // matters.
                    if ((t2is) && (i != 0))
                    {
                        temp_sourtxt = sb_t2;
                        temp_jumb_saverow = jumb_save_row;
                    }
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {//셀이 넓게사용할때
                        temp_sb.Append("<ROW>");//행시작
                        string[] temp_na = nalist[i].Split('も');
                        string[] temp_na_borderstring = null;
                        string[] temp_na_charstring = null;
                        // Border and char-shape lists are applied only when there is one list for
                        // each table. Each of them is then indexed by row, with each row's cell
                        // values separated by も.
                        if ((cellborderfill_list != null) && (cellborderfill_list.Count == (nae.Count)))//개수가 없으면 사용안함
                        {
                            temp_na_borderstring = cellborderfill_list[nai][i].Split('も');
                        }
                        if ((charshape_list != null) && (charshape_list.Count == (nae.Count)))//개수가 없으면 사용안함
                        {
                            temp_na_charstring = charshape_list[nai][i].Split('も');
                        }
                        // The loop runs over the cell templates, not the data cells. Data cells
                        // beyond the template count are dropped.
                        for (int ii = 0; ii < cellfile_list.Count; ii++)
                        {
                            string val_xx = conv_2num(ii);
                            int rowspan = onerow_num;
                            string temp_hapstring = i.ToString() + "_" + ii.ToString();
                            int replace_hapnum = list_hapstring_list.IndexOf(temp_hapstring);
                            // Cells covered by a merge are not written at all, so the run's first
                            // cell with its RowSpan takes their place.
                            if (replace_hapnum == -1)
                            {//합쳐지지 않는 셀일때만 작성
                                int foundhap = list_hapstring.IndexOf(temp_hapstring);
                                if (foundhap != -1) { rowspan = list_hapnum[foundhap]; }
                                temp_sb2.Append(list_cellfile_sb.Count > ii ? list_cellfile_sb[ii] : cellfile_list[ii]);
                                if (auto_search[5] == '1')
                                {                                    
                                    string ttt1 = find_xmlxx_stringbuilder(temp_sb2, "RowSpan=\"");
                                    if (ttt1 != "") { temp_sb2.Replace(ttt1, "RowSpan=\"" + rowspan.ToString() + "\""); }
                                }
                                else { temp_sb2.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowspan.ToString() + "\""); temp_sb2.Replace("ム로스", rowspan.ToString()); }//열넓히기
                                
                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string ttt1 = find_xmlxx_stringbuilder(temp_sb2, "Height=\"");
                                        if (ttt1 != "") { temp_sb2.Replace(ttt1, "Height=\"" + height.ToString() + "\""); }
                                    }
                                    else { temp_sb2.Replace("Height=\"1366\"", "Height=\"" + height.ToString() + "\""); temp_sb2.Replace("ム높이", height.ToString()); }//높이조절
                                }

                                // An empty border value sets the コ placeholder to "2", the same
                                // value the fixed template literal assumes.
                                if (temp_na_borderstring != null && temp_na_borderstring.Length > ii)
                                {
                                    string temp_bs = temp_na_borderstring[ii];
                                    if (temp_bs != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string ttt1 = find_xmlxx_stringbuilder(temp_sb2, "<CELL BorderFill=\"");
                                            if (ttt1 != "") { temp_sb2.Replace(ttt1, "<CELL BorderFill=\"" + temp_bs + "\""); }
                                        }
                                        else { temp_sb2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + temp_bs + "\""); temp_sb2.Replace("コ" + val_xx, temp_bs); }//셀라인조절
                                    }
                                    else { temp_sb2.Replace("コ" + val_xx, "2"); }
                                }
                                if (temp_na_charstring != null && temp_na_charstring.Length > ii)
                                {
                                    string temp_bs = temp_na_charstring[ii];
                                    if (temp_bs != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string ttt1 = find_xmlxx_stringbuilder(temp_sb2, "<TEXT CharShape=\"");
                                            if (ttt1 != "") { temp_sb2.Replace(ttt1, "<TEXT CharShape=\"" + temp_bs + "\""); }
                                        }
                                        else { temp_sb2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + temp_bs + "\""); temp_sb2.Replace("よ" + val_xx, temp_bs); }//셀문장모양조절
                                    }
                                    else { temp_sb2.Replace("よ" + val_xx, "3"); }
                                }

                                // Rows that equal "ロ" get no cell text filled in.
                                if (temp_na.Length > ii && nalist[i] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {//번호뺄때
                                        if (ii == 4 & overheight)
                                        {
                                            // Example: "A B(C)" becomes "AヲBヲ(C)" and then three
                                            // paragraphs: "A", "B" and "(C)". Any ヲ already in the
                                            // text also becomes a break.
                                            temp_sb2.Replace("レ", get_text(temp_na[ii]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", linebreak).Replace(linechange, linebreak));
                                        }
                                        else
                                        {
                                            temp_sb2.Replace("レ", get_text(temp_na[ii]).Replace(linechange, linechange_ch));
                                        }
                                    }
                                    else
                                    {
                                        // The two-digit suffix is tried first. With fewer than 10
                                        // cell templates, plain single-digit placeholders such as
                                        // "レ3" are filled too.
                                        temp_sb2.Replace("レ" + val_xx, get_text(temp_na[ii]).Replace(linechange, linechange_ch));
                                        if (cellfile_list.Count < 10) { temp_sb2.Replace("レ" + ii.ToString(), get_text(temp_na[ii]).Replace(linechange, linechange_ch)); }
                                    }
                                }
                                temp_sb.Append(temp_sb2);
                                temp_sb2.Clear();
                            }
                        }
                        temp_sb.Append("</ROW>");//행끝
                    }
                    else
                    {//구형식
                        // The older format appends the whole row template and fills its cells by
                        // index rather than cell by cell.
                        int ii = onerow_num;
                        temp_sb.Append(temp_sourtxt);
                        temp_sb.Replace("ム로스", ii.ToString());
                        if (adj_height)
                        {
                            if (auto_search[4] == '1')
                            {
                                string ttt1 = find_xmlxx_stringbuilder(temp_sb, "Height=\"");
                                if (ttt1 != "") { temp_sb.Replace(ttt1, "Height=\"" + height.ToString() + "\""); }
                            }
                            else { temp_sb.Replace("Height=\"1366\"", "Height=\"" + height.ToString() + "\""); temp_sb.Replace("ム높이", height.ToString()); }//높이조절
                        }
                        
                        string[] temp_na = nalist[i].Split('も');
                        for (int h = 0; h < temp_na.Length; h++)
                        {
                            string val_xx = conv_2num(h);

                            // Here the border and char-shape lists hold one value per cell for the
                            // whole table, and those values are applied to every row. They are
                            // used only if they hold at least as many values as the row has cells.
                            if (cellborderfill_list != null && cellborderfill_list[nai].Count >= temp_na.Length)
                            {
                                string temp_bs = cellborderfill_list[nai][h];
                                if (temp_bs != "")
                                {
                                    temp_sb.Replace("コ" + val_xx, temp_bs);
                                }
                                else { temp_sb.Replace("コ" + val_xx, "2"); }
                            }
                            if (charshape_list != null && charshape_list[nai].Count >= temp_na.Length)
                            {
                                string temp_bs = charshape_list[nai][h];
                                if (temp_bs != "")
                                {
                                    temp_sb.Replace("よ" + val_xx, temp_bs);
                                }
                                else { temp_sb.Replace("よ" + val_xx, "3"); }
                            }
                            if (nonumber[1] != '1')
                            {//번호넣을때
                                temp_sb.Replace("レ" + val_xx, get_text(temp_na[h]).Replace(linechange, linechange_ch));
                            }
                        }
                        // Bare レ marks are filled in order from the row's cells, so the row needs
                        // at least as many cells as the template has marks.
                        if (nonumber[1] == '1')
                        {//자리
                            int yi = 0;
                            for (int ii2 = 0; ii2 < temp_sb.Length; ii2++)
                            {
                                if (temp_sb[ii2] == 'レ') { temp_sb.Replace("レ", get_text(temp_na[yi]).Replace(linechange, linechange_ch), ii2, 1); yi++; }
                            }
                        }
                    }
                    // The first RowAddr value in the row is parsed, and onerow_num consecutive
                    // addresses from it are renumbered. Example: a template RowAddr of "5",
                    // onerow_num 2 and row_addr 10 turn 5 into 10 and 6 into 11. If parsing fails,
                    // only the attribute found is replaced and row_addr advances by one.
                    if (auto_search[6] == '1')
                    {
                        string ttt1 = find_xmlxx_stringbuilder(temp_sb, "RowAddr=\"");//문장번호 밀기
                        if (ttt1 != "")
                        {
                            try
                            {
                                int temp_nummm = Int32.Parse(ttt1.Replace('"', 'レ').Split('レ')[1]);
                                for (int ii2 = 0; ii2 < onerow_num; ii2++)
                                {
                                    temp_sb.Replace("RowAddr=\"" + temp_nummm.ToString() + "\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                                    temp_nummm++;
                                    row_addr++;
                                }
                            }
                            catch
                            {
                                temp_sb.Replace(ttt1, "RowAddr=\"" + row_addr.ToString() + "\"");
                                row_addr++;
                            }
                            
                        }
                    }
                    else
                    {
                        // The template addresses come from the jumb lists, and the ム로에N
                        // placeholders get the same new addresses.
                        for (int ii2 = 0; ii2 < onerow_num; ii2++)
                        {
                            temp_sb.Replace("RowAddr=\"" + temp_jumb_saverow[ii2].ToString() + "\"", "RowAddr=\"" + row_addr.ToString() + "\"");//문장번호 밀기
                            temp_sb.Replace("ム로에" + ii2.ToString() , row_addr.ToString());
                            row_addr++;
                        }
                    }
                    // Each row string holds も-separated "findヲreplace" pairs, where the find part
                    // is matched literally. When rownae_replace is set, it needs one list for each
                    // table.
                    if (rownae_replace != null && rownae_replace[nai].Count > i )//개수가 없으면 사용안함
                    {                        foreach (string t1 in rownae_replace[nai][i].Split('も'))
                        {
                            string[] re = t1.Split('ヲ');
                            temp_sb.Replace(re[0], get_text(re[1]).Replace(linechange, linechange_ch));
                        }
                    }
                    
                    temp_sb3.Append(temp_sb);
                    temp_sb.Clear();
                }
                // Markers from "は{dellhap_num}" down to "は0" are removed highest first, so "は1"
                // cannot break "は10". After that, every remaining は in the body is removed,
                // including any inside data text.
                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        temp_sb3.Replace("は" + i.ToString(), "");
                    }
                    temp_sb3.Replace("は", "");
                }
                // nae_replace acts on the whole body of this table, after the は marks have been
                // removed.
                if (nae_replace != null && nae_replace.Count > nai)
                {//자리  
                    foreach (string t1 in nae_replace[nai])
                    {
                        string[] re = t1.Split('ヲ');
                        temp_sb3.Replace(get_text(re[0]).Replace(linechange, linechange_ch), get_text(re[1]).Replace(linechange, linechange_ch));
                    }
                }
                sb.Append(temp_sb3);
                temp_sb3.Clear();

                // hjj positions 1 to 5 include the tail templates t3h, t3b, t3g, t3p and t3s. Each
                // template's fixed RowAddr, from 12 to 16, is renumbered to the next row_addr, so
                // the rows included are numbered one after another following the body.
                if (table_tail_linenum[nai] > 0)
                {
                    StringBuilder temp_sb4 = new StringBuilder(10000);
                    if (hjj[1] == '1')
                    {
                        temp_sb4.Append(get_fromfile(path + "t3h"));
                        temp_sb4.Replace("RowAddr=\"12\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr++;
                        temp_sb.Append(temp_sb4);
                        temp_sb4.Clear();
                    }
                    if (hjj[2] == '1')
                    {
                        temp_sb4.Append(get_fromfile(path + "t3b"));
                        temp_sb4.Replace("RowAddr=\"13\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr++;
                        temp_sb.Append(temp_sb4);
                        temp_sb4.Clear();
                    }
                    if (hjj[3] == '1')
                    {
                        temp_sb4.Append(get_fromfile(path + "t3g"));
                        temp_sb4.Replace("RowAddr=\"14\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr++;
                        temp_sb.Append(temp_sb4);
                        temp_sb4.Clear();
                    }
                    if (hjj[4] == '1')
                    {
                        temp_sb4.Append(get_fromfile(path + "t3p"));
                        temp_sb4.Replace("RowAddr=\"15\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr++;
                        temp_sb.Append(temp_sb4);
                        temp_sb4.Clear();
                    }
                    if (hjj[5] == '1')
                    {
                        temp_sb4.Append(get_fromfile(path + "t3s"));
                        temp_sb4.Replace("RowAddr=\"16\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr++;
                        // The の mark in t3s is replaced by the content of the file named by sff in
                        // the template folder.
                        temp_sb4.Replace("の", get_fromfile(path + sff));//서명
                        temp_sb.Append(temp_sb4);
                        temp_sb4.Clear();
                    }

                    temp_sb.Append("</TABLE>");

                    // A replace_tabletail key of "レg", "レp" or "レh" picks a different paragraph
                    // markup, and any other key uses linebreak3. Only the line changes in the
                    // replacement text use it.
                    string linebreak2 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";//학년합계
                    string linebreak3 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";//학급합
                    string linebreak4 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"31\"><CHAR>";//본문문장담임들특기사항
                    string linebreak5 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";//담임들명단등
                    if (replace_tabletail != null && replace_tabletail.Count > nai)
                    {
                        foreach (string t1 in replace_tabletail[nai])
                        {
                            string[] re = t1.Split('ヲ');
                            string temp_contt = linebreak3;
                            if (re[0] == "レg")
                            {
                                temp_contt = linebreak4;
                            }
                            else if (re[0] == "レp")
                            {
                                temp_contt = linebreak5;
                            }
                            else if (re[0] == "レh")
                            {
                                temp_contt = linebreak2;
                            }
                            temp_sb.Replace(get_text(re[0]).Replace(linechange, linechange_ch), get_text(re[1]).Replace(linechange, temp_contt));
                        }
                    }
                    if (hakgi != "") { temp_sb.Replace("○학기", hakgi + "학기"); }
                    // The hour count is the number of row strings, including "ロ" rows.
                    temp_sb.Replace("○시간", nalist.Count + "시간");
                }
                else { temp_sb.Append("</TABLE>"); }
                sb.Append(temp_sb);
                temp_sb.Clear();
            }
            // Two images are embedded as base64 along with their sizes. viewmark picks an image
            // from the user folder named in usd.ini, and a missing imd\wbg{bgidx} falls back to
            // wbg0. If this block throws, the file is still written with those placeholders left
            // as they are.
            temp_sb.Append(get_fromfile(path + "bm"));
            try
            {
                dravalio.schoolmaster.g_siilsu_get.Form1 temp_f = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string temp_HWPlogo_size = "";
                string temp_HWPlogo_sour = "";
                if (viewmark)
                {
                    temp_HWPlogo_sour = inicls.IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";
                }
                else
                {
                    temp_HWPlogo_sour = @"imgw\jugan1";
                }
                temp_sb.Replace("レ그림소스로고0", temp_f.get_base64_from_image(temp_HWPlogo_sour, ref temp_HWPlogo_size));
                temp_sb.Replace("レ그림로고크기0", temp_HWPlogo_size);
                if (bgidx == "0")
                {
                    temp_HWPlogo_sour = @"imag2\pgbg.gif";
                }
                else
                {
                    temp_HWPlogo_sour = "imd\\wbg" + bgidx;
                    if (!System.IO.File.Exists(temp_HWPlogo_sour))
                    {
                        temp_HWPlogo_sour = @"imd\wbg0";
                    }
                }
                temp_sb.Replace("レ그림소스로고1", temp_f.get_base64_from_image(temp_HWPlogo_sour, ref temp_HWPlogo_size));
                temp_sb.Replace("レ그림로고크기1", temp_HWPlogo_size);
                
            }
            catch
            {
            }
            sb.Append(temp_sb);
            // A name without a trailing ".hwp" gets the suffix, so "week" becomes "week.hwp".
            if (savefilename == "") { savefilename = "한글변환파일.hwp"; }
            else { if ((savefilename.Length > 5) && (savefilename.Substring(savefilename.Length - 4) == ".hwp")) { } else { savefilename += ".hwp"; } }
            // The path is relative to the working directory. When ee_hwpopen is set, the written
            // file is opened with the shell's default handler.
            string hwp_path = @"hwp\" + savefilename;

            System.IO.StreamWriter swer = new System.IO.StreamWriter(hwp_path);
            swer.Write(sb);
            swer.Close();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(hwp_path);
            }
        }
    }
}
