/*
 * Builds one document in the markup of a word-processor file from template fragments and writes it
 * under the hwp folder, then opens it if ee_hwpopen is set. hml_maker_weektable3j reads these
 * fragments from a per-template folder: a page head "a", a table head "t0", row blocks "t1"/"t2",
 * optional per-cell pieces, tail rows "t3h" to "t3s" and a closing part "bm". It fills their
 * placeholders with page and item data and rewrites the table attributes RowCount, EndRowAddr,
 * RowSpan, Height and RowAddr to match the row count. Four StringBuilders are reused: buffer holds
 * the whole document, buffer2 holds the current table head, row or tail, buffer3 holds one page's
 * rows, and buffer4 holds one cell. The two h_weektable3t_raper overloads only choose among four
 * other weekly-table builders, using two flags in smm.ini.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

   
        /// <summary>
        /// Writes one table per entry of nae, where each entry is a page's list of items and each
        /// item is a string of fields split by 'も'. Per-page lists such as nae_tablehead,
        /// replace_tablehead and table_tail_linenum are indexed by the page number. auto_search,
        /// nonumber and hjj are flag strings that are read one character at a time: auto_search up
        /// to index 6, nonumber up to index 1 and hjj up to index 5 when a page has tail rows. Each
        /// of these strings must be long enough for the indexes used.
        /// </summary>
        private void hml_maker_weektable3j(string pjj, List<List<string>> nae, 
            List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, 
            List<List<string>> nae_replace, List<List<string>> replace_tablehead, 
            List<List<string>> replace_tabletail, 

            string savefilename, 
            List<int> hapcolum_idx_list, 
            bool adj_height, 
            bool garo, 
            bool breakpage, 
            string nonumber, 
            int dellhap_num, 
            string auto_search, 
            int rowaddr_st_idx, 
            List<int> table_tail_linenum, //table 아래의 verical text section
            string tail2, 
            List<List<string>> cellborderfill_list, 
            List<List<string>> charshape_list, 
            List<string> nae_pagehead, 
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

            string hjj, 
            List<int> subj_numlist, 
            bool viewmark, 
            string sff, 
            string guljaeinfo,
            float naefont,
            string bgidx,
            string font_nn)
            
        {

            // The cursor is set back to Default only after the file has been written, at the end
            // of the normal path.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // 학년도, 학년, 반 보충jy
            if (hakyun == "a")
            {
                // The value "a" means "take it from the login ini file". An empty dataload_path
                // reads usd.ini from the working folder, and any other value reads it from that
                // subfolder.
                if (dataload_path == "")
                    hakyun = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
                else 
                    hakyun = inicls.IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
            }

            // The school year follows the same rule, but it comes from the [ayear] section of
            // inis.ini.
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                    hakyundo = inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                else
                    hakyundo = inicls.IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                
            }

            // The class is read from the same usd.ini as the grade, under the key aban.
            if (aban == "a")
            {
                if (dataload_path == "")
                    aban = inicls.IniControl.getIni(@".\usd.ini", "login", "aban");
                else
                    aban = inicls.IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
            }
            
            // All template fragments below are read relative to this folder. When garo is true
            // they come from its "g" subfolder, and later the default table height is also
            // smaller.
            string dirpath = dbpath_hml + pjj + @"\";
            if (garo)
            {
                dirpath = dbpath_hml + pjj + @"\g\";
            }
            // This markup goes between two pages. It closes the open paragraph and opens a new one
            // that has PageBreak set, so each following table starts on a new page.
            string splitterstring = @"<CHAR /></TEXT></P><P ColumnBreak=""false"" PageBreak=""true"" ParaShape=""1"" Style=""0""><TEXT CharShape=""1"">";

            if (!breakpage)
            {// 다음 페이지로 넘기지 않음
                // Without a page break the tables are only separated: the open paragraph is
                // closed, one empty paragraph follows, and a new one is opened for the next table.
                splitterstring = @"<CHAR /></TEXT></P><P ParaShape=""1"" Style=""0""><TEXT CharShape=""1""/></P><P ParaShape=""1"" Style=""0""><TEXT CharShape=""1"">";
            }

            // cellmark is the line separator inside data text. Each text is run through
            // Replace(cellmark, nonumbermark), so every line in a cell becomes its own paragraph,
            // using ParaShape 7 and CharShape 21.
            string cellmark = "\r\n";
            string nonumbermark = @"</CHAR></TEXT></P><P ParaShape=""7"" Style=""0""><TEXT CharShape=""21""><CHAR>";
            // handmark is used only when the fifth cell's text is broken at spaces in tall rows.
            // It starts paragraphs with ParaShape 5 and CharShape 8.
            string handmark = @"</CHAR></TEXT></P><P ParaShape=""5"" Style=""0""><TEXT CharShape=""8""><CHAR>";

            // parashape ID, Charshape ID, 줄바꿈기호
            if (linechangeb != "")
            {
                // linechangeb has the form "para_char_separator". For example, "9_30_|" gives
                // ParaShape 9, CharShape 30 and the separator "|". One part changes nothing, two
                // parts change only the shapes, and a third part also replaces cellmark.
                string[] llts = linechangeb.Split('_');
                if (llts.Length >= 2)
                {
                    nonumbermark = @"</CHAR></TEXT></P><P ParaShape=""" + llts[0] + @""" Style=""0""><TEXT CharShape=""" + llts[1] + @"""><CHAR>";
                }
                if (llts.Length >= 3)
                {
                    cellmark = llts[2];
                }
            }
            
            // The sizes are only starting capacities, and every buffer grows as needed. buffer2,
            // buffer3 and buffer4 are cleared after each use so they can be reused on every page,
            // row and cell.
            StringBuilder buffer = new StringBuilder(1000000);
            StringBuilder buffer2 = new StringBuilder(100000);
            StringBuilder buffer3 = new StringBuilder(10000);
            StringBuilder buffer4 = new StringBuilder(50000);

            string naejung = get_fromfile(dirpath + @"t0");// t0 파일을 읽어옴(내용파일)
            // t1 is the row template. When t2is is true, t1 is used only for the first item of a
            // page, and t2 is used for every later item.
            string nae_block = get_fromfile(dirpath + @"t1");// t1 파일을 읽어옴(한 내역의 item 개수(4개) 만큼 cell 이 반복됨)
            string nae_block_onerow = "";

            if (t2is)
            {
                nae_block_onerow = get_fromfile(dirpath + @"t2");// t2 파일을 읽어옴(한행에 두개 내역의 item 개수(4개) 만큼 cell 이 반복됨)
            }

            List<string> cell_list = new List<string>();

            // Per-cell mode builds each row cell by cell. This mode is needed to merge cells
            // (hapcolum_idx_list), and cellmust forces it. Once it runs, cellfile_list holds cell
            // markup instead of file paths.
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cell_list.Add(get_fromfile(cellfile_list[i]));
                    }
                    cellfile_list = cell_list;
                }
                else
                {
                    // When no cell files are given, the cells come from get_celllist, which is
                    // given the same row template that the rows would otherwise use.
                    if (t2is)
                        cellfile_list = get_celllist(nae_block_onerow);
                    else
                        cellfile_list = get_celllist(nae_block);
                }
            }
            // Each page-head entry is "keyヲvalue". Every key is replaced with the converted value
            // in the "a" template. Entries without a 'ヲ' are ignored.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                buffer2.Append(get_fromfile(dirpath + @"a"));
                foreach (string bbt in nae_pagehead)
                {
                    string[] ttts = bbt.Split('ヲ');
                    if (ttts.Length >= 2)
                    {
                        buffer2.Replace(ttts[0], get_text(ttts[1]).Replace(cellmark, nonumbermark));
                    }
                }
                buffer.Append(buffer2);
                buffer2.Clear();
            }
            else
            {
                buffer.Append(get_fromfile(dirpath + @"a"));// 화일의 내용을 읽어서 a를 추가함
            }
           
            // One table is built per page, in the order head, item rows, then tail rows and the
            // closing </TABLE>.
            for (int ii = 0; ii < nae.Count; ii++)// page 내용
            {

                if (ii > 0)
                {
                    // page 와 page 사이에 내용을 추가 split 처리함
                    buffer.Append(splitterstring);
                }

                bool adj_height2 = false;

                List<string> nae_block_onepage = nae[ii];// t0 내용의 test

                // rc is the table's total row count: the fixed head rows, plus the page's tail
                // rows, plus onerow_num rows per item. For example, rowaddr_st_idx 2, three tail
                // rows and 10 items with onerow_num 1 give 15.
                int rc = rowaddr_st_idx + table_tail_linenum[ii] + nae_block_onepage.Count * onerow_num;
                // 1366 is the row height written in the templates, which is why Height="1366" is
                // the literal replaced later when auto_search[4] is not '1'.
                int hheight = 1366;
                if (adj_height && nae_block_onepage.Count > 0)
                {
                    // line_height and table_max_height are parameters, so once their defaults are
                    // set they stay set for the later pages of this call.
                    if (line_height == 0)
                    {
                        line_height = hheight;
                    }
                    // extra_lines[ii] adds rows that share the free height but have no item, when
                    // the array has an entry for this page.
                    int i_cnt = nae_block_onepage.Count;

                    if (extra_lines != null && extra_lines.Length > ii)
                    {
                        i_cnt += extra_lines[ii];
                    }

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
                    int ii2 = i_cnt * line_height;
                    int sadd = 0;
                    Font arrFont = new Font(font_nn, naefont);
                    foreach (string line in nae_block_onepage)
                    {
                        // Each item needs at least three fields. Fields 1 and 2 are measured at
                        // widths 212 and 308, and the larger line count is turned into extra
                        // height by get_line_anurri_height.
                        string[] bs = line.Split('も');
                        int l1 = get_boxlines(bs[1], 212, arrFont);
                        int l2 = get_boxlines(bs[2], 308, arrFont);
                        if (l2 > l1)
                        {
                            l1 = l2;
                        }
                        int l3 = get_line_anurri_height(l1, (int)naefont, (int)naefont);
                        sadd += l3;
                    }
                    ii2 += sadd;
                    arrFont.Dispose();
                    // The height that remains is shared evenly among the rows. For example, 10
                    // rows at 1366 with no extra lines in a 62000 table leave 48340, so each row
                    // gets 4834 more, which gives 6200 and is capped to 2600. An added share of
                    // 800 or more sets adj_height2, which later breaks the fifth cell at spaces.
                    int fheight = table_max_height - ii2;
                    if (fheight > 10)
                    {
                        int adj_h1 = fheight / i_cnt;
                        hheight = line_height + adj_h1;
                        if (adj_h1 >= 800)
                        {
                            adj_height2 = true;
                        }
                    }
                    else if (line_height != 0)
                    {
                        hheight = line_height;
                    }
                    if (hheight > 2600)
                    {
                        hheight = 2600;
                    }
                }
                // Merge detection runs per merge column k, over runs of equal values in that
                // field. The first row of a run is stored as "row_k" in hapcell_list with the
                // summed rowspan, and the rows that continue the run are stored in skip_list. For
                // example, the values A, A, B with onerow_num 1 give hapcell "0_0" with span 2 and
                // skip "1_0".
                List<string> hapcell_list = new List<string>();
                List<int> rowspan_list = new List<int>();
                List<string> skip_list = new List<string>();

                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int i = 0; i < hapcolum_idx_list.Count; i++)
                    {
                        int ii2 = -1;
                        int i_cnt = onerow_num; // rowspan;
                        // The sentinel makes the first row always start a new run, and only runs
                        // longer than one item are recorded.
                        string comp_str = "はzzz";
                        int k = hapcolum_idx_list[i];

                        for (int j = 0; j < nae_block_onepage.Count; j++)
                        {

                            string hisck = nae_block_onepage[j].Split('も')[k];

                            if (comp_str == hisck)
                            {
                                i_cnt = i_cnt + onerow_num;
                                skip_list.Add(j.ToString() + "_" + k.ToString());
                            }
                            else
                            {
                                
                                if (comp_str != "はzzz" && i_cnt != onerow_num)
                                {
                                    hapcell_list.Add(ii2.ToString() + "_" + k.ToString());
                                    rowspan_list.Add(i_cnt);
                                }
                                ii2 = j;
                                i_cnt = onerow_num;
                                comp_str = hisck;
                            }

                        }
                        // The last run on the page is flushed here, because the loop records a run
                        // only when a different value follows it.
                        if (comp_str != "はzzz" && i_cnt != onerow_num)
                        {
                            hapcell_list.Add(ii2.ToString() + "_" + k.ToString());
                            rowspan_list.Add(i_cnt);
                        }
                    }
                }

               
                // The t0 table head is filled in buffer2 before it is appended to buffer.
                buffer2.Append(naejung);
                
                if (!viewmark)
                {
                    // When viewmark is false, every cell that uses BorderFill 22 in the head falls
                    // back to BorderFill 2.
                    buffer2.Replace("<CELL BorderFill=\"22\"", "<CELL BorderFill=\"2\"");
                    
                }

                if (bgidx == "0")
                {
                    buffer2.Replace("レbgレ", "2");
                }
                else
                {
                    buffer2.Replace("レbgレ", "24");
                }

                // "の" in the head is replaced with the whole content of the fragment file "g" +
                // guljaeinfo.
                buffer2.Replace("の",get_fromfile(dirpath + @"g" + guljaeinfo));

                if (replace_tablehead != null && replace_tablehead.Count > ii)
                {
                    foreach (string line in replace_tablehead[ii])
                    {
                        string[] bs = line.Split('ヲ');
                        // The keys of the head replacements convert "\r\n" to nonumbermark, while
                        // the values convert cellmark. Every entry must contain a 'ヲ'.
                        buffer2.Replace(get_text(bs[0]).Replace("\r\n", nonumbermark), get_text(bs[1]).Replace(cellmark, nonumbermark));
                    }
                }

                // When the flag is '1', the first RowCount attribute that find_xmlxx_stringbuilder
                // finds is rewritten, and nothing changes if it returns "". Otherwise the template
                // is expected to have RowCount="6" or the ム로카 placeholder.
                if (auto_search[2]=='1')
                {
                    string r_s = find_xmlxx_stringbuilder(buffer2, "RowCount=\"");
                    if (r_s != "")
                    {
                        buffer2.Replace(r_s, "RowCount=\"" + rc.ToString() + "\"");
                    }
                }
                else
                {
                    buffer2.Replace("RowCount=\"6\"", "RowCount=\"" + rc.ToString() + "\"");
                    buffer2.Replace("ム로카", rc.ToString());
                }
                
                // The last row index is zero-based, so the example of 15 rows gives EndRowAddr 14.
                int eralows = rc - 1;

                if (auto_search[3]=='1')
                {
                    string r_s = find_xmlxx_stringbuilder(buffer2, "EndRowAddr=\"");
                    if (r_s != "")
                    {
                        buffer2.Replace(r_s, "EndRowAddr=\"" + eralows.ToString() + "\"");
                    }
                }
                else
                {
                    buffer2.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + eralows.ToString() + "\"");
                    // With several subjects, ム셀존로 is kept here so that it can be replaced below
                    // with the generated CELLZONE list.
                    if (subj_numlist.Count <= 1) buffer2.Replace("ム셀존로", eralows.ToString());
                }

                // EndColAddr is set only on pages without tail rows, using that page's entry in
                // endCol_Addr.
                if (table_tail_linenum[ii] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        string r_s = find_xmlxx_stringbuilder(buffer2, "EndColAddr=\"");
                        if (r_s != "")
                        {
                            buffer2.Replace(r_s, "EndColAddr=\"" + endCol_Addr[ii] + "\"");
                        }
                    }
                    else
                    {
                        buffer2.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[ii] + "\"");
                        buffer2.Replace("ム셀존콜", endCol_Addr[ii]);
                    }
                }
                // One single-row CELLZONE is made per subject, covering columns 0 to 6 on the
                // first row of that subject's group. For rowaddr_st_idx 2 and subjects [3, 4], the
                // zones are row 2 with BorderFill 16 and row 5 with BorderFill 23, because the
                // last zone always gets 23. The zone count is the two base zones plus one per
                // subject.
                if (subj_numlist.Count > 1)
                {
                    string cellzonestr = "";
                    int st = rowaddr_st_idx - 1;
                    int ed = rowaddr_st_idx -1;
                    for (int i = 0; i < subj_numlist.Count; i++)
                    {
                        ed = ed + subj_numlist[i];
                        st = st + 1;
                        if (i == subj_numlist.Count - 1)
                        {
                            cellzonestr = cellzonestr + "<CELLZONE BorderFill=\"23\" EndColAddr=\"6\" EndRowAddr=\"" + st.ToString() + 
                                "\" StartColAddr=\"0\" StartRowAddr=\"" + st.ToString() + "\" />";
                        }
                        else
                        {
                            cellzonestr = cellzonestr + "<CELLZONE BorderFill=\"16\" EndColAddr=\"6\" EndRowAddr=\"" + st.ToString() +
                                "\" StartColAddr=\"0\" StartRowAddr=\"" + st.ToString() + "\" />";
                        }
                        st = ed;
                    }

                    buffer2.Replace("ム셀존로", cellzonestr);
                    int zone_num = 2 + subj_numlist.Count;
                    buffer2.Replace("ム셀존리카", zone_num.ToString());
                }
                else
                {
                    // In the single-subject case, any ム셀존로 left by the auto-search branch is
                    // removed, and the zone count stays at the two base zones.
                    buffer2.Replace("ム셀존로", "");
                    buffer2.Replace("ム셀존리카", "2");
                }
                //replace text 
                if (nonumber[0] == '1')
                {
                    // Sequential mode scans the head in order and replaces each 'レ' with the next
                    // head text. The page's nae_tablehead list must therefore have at least as
                    // many entries as there are markers.
                    int kkk = 0;
                    for (int xj = 0; xj < buffer2.Length; xj++)
                    {
                        if (buffer2[xj] == 'レ')
                        {
                            buffer2.Replace("レ", get_text(nae_tablehead[ii][kkk]).Replace(cellmark, nonumbermark),xj,1);
                            kkk = kkk + 1;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > ii)
                {
                    // Indexed markers are replaced from the highest index down, so "レ1" cannot
                    // consume the start of "レ10" or "レ11" before those are filled.
                    for (int jj = nae_tablehead[ii].Count - 1; jj >= 0; jj--)
                    {
                        buffer2.Replace("レ" + jj.ToString(), get_text(nae_tablehead[ii][jj]).Replace(cellmark, nonumbermark));
                    }
                }

                // The year, grade, class and optional term placeholders are filled last, after all
                // the data replacements in the head.
                buffer2.Replace("20○○", hakyundo);

                buffer2.Replace("○학년", hakyun + "학년");

                buffer2.Replace("○반", aban + "반");

                if (hakgi != "")
                {
                    buffer2.Replace("○학기", hakgi + "학기");
                }

                buffer.Append(buffer2);
                buffer2.Clear();

                // item 의 내용을 만듬
                int row_addr = rowaddr_st_idx;


                // addr_list holds the row addresses written in the t1 template, and addr_list2
                // holds the next onerow_num addresses, written in t2. For example, rowaddr_st_idx
                // 2 and onerow_num 2 give [2, 3] and [4, 5].
                List<int> addr_list = new List<int>();// 홀
                List<int> addr_list2 = new List<int>();// 짝
                for (int j = 0; j < onerow_num; j++)
                {
                    addr_list.Add(j + rowaddr_st_idx);
                    addr_list2.Add(j + rowaddr_st_idx + onerow_num);
                }

                for (int j = 0; j < nae_block_onepage.Count; j++)
                {
                    List<int> addr_list_1 = addr_list;
                    string block_str = nae_block;

                    // Every row after the first on a page uses t2 and its addresses, so the fixed
                    // addresses found in the template and the ones replaced always match.
                    if (t2is && j != 0)
                    {
                        block_str = nae_block_onerow;
                        addr_list_1 = addr_list2;
                    }

                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {

                        buffer2.Append("<ROW>");

                        // 세로셀을 만들기위해

                        string[] str1_array = nae_block_onepage[j].Split('も');
                        string[] str2_array = null;
                        string[] str3_array = null;

                        // Border and character-shape overrides are used only when their lists have
                        // exactly one entry per page. Each row's overrides are a 'も'-separated
                        // string indexed like the fields.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                            str2_array = cellborderfill_list[ii][j].Split('も');

                        if (charshape_list != null && charshape_list.Count == nae.Count)
                            str3_array = charshape_list[ii][j].Split('も');
                        
                        for (int jj = 0; jj < cellfile_list.Count; jj++)
                        {
                            string jjx = conv_2num(jj);
                           
                            int s_i = onerow_num;
                            string js_name = j.ToString() + "_" + jj.ToString();
                            
                            // A cell whose row and column appear in skip_list is left out
                            // entirely, because the merged cell above it spans that row. buffer4
                            // stays empty, so nothing is appended for it.
                            if (skip_list.IndexOf(js_name) == -1)
                            {
                                // Merge keys use the field index, so a merge column index must
                                // also be the index of its cell in cellfile_list.
                                int k = hapcell_list.IndexOf(js_name);
                                if (k != -1)
                                {
                                    s_i = rowspan_list[k];
                                }

                                buffer4.Append(cellfile_list[jj]);

                                if (auto_search[5] == '1')
                                {
                                    string r_s = find_xmlxx_stringbuilder(buffer4, "RowSpan=\"");
                                    if (r_s != "")
                                    {
                                        buffer4.Replace(r_s, "RowSpan=\"" + s_i.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    buffer4.Replace("RowSpan=\"1\"", "RowSpan=\"" + s_i.ToString() + "\"");
                                    buffer4.Replace("ム로스", s_i.ToString());
                                    
                                }

                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string r_s = find_xmlxx_stringbuilder(buffer4, "Height=\"");
                                        if (r_s != "")
                                        {
                                            buffer4.Replace(r_s, "Height=\"" + hheight.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {

                                        buffer4.Replace("Height=\"1366\"", "Height=\"" + hheight.ToString() + "\"");
                                        
                                        buffer4.Replace("ム높이", hheight.ToString());
                                    }
                                   
                                }
                                // A non-empty override replaces the cell's BorderFill. An empty
                                // override sets the コ placeholder to the default 2. The character
                                // shape below works the same way, with the default 3.
                                if (str2_array != null && str2_array.Length > jj)
                                {
                                    string str5 = str2_array[jj];
                                    if (str5 != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string r_s = find_xmlxx_stringbuilder(buffer4, "<CELL BorderFill=\"");
                                            if (r_s != "")
                                            {
                                                buffer4.Replace(r_s, "<CELL BorderFill=\"" + str5 + "\"");
                                            }
                                        }
                                        else
                                        {
                                            buffer4.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + str5 + "\"");
                                            buffer4.Replace("コ" + jjx, str5);
                                        }
                                            
                                    }
                                    else
                                    {
                                        buffer4.Replace("コ" + jjx, "2");
                                    }
                                    
                                }

                                if (str3_array != null && str3_array.Length > jj)
                                {
                                    string str5 = str3_array[jj];
                                    if (str5 != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string r_s = find_xmlxx_stringbuilder(buffer4, "<TEXT CharShape=\"");
                                            if (r_s != "")
                                            {
                                                buffer4.Replace(r_s, "<TEXT CharShape=\"" + str5 + "\"");
                                            }
                                        }
                                        else
                                        {

                                            buffer4.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + str5 + "\"");
                                            buffer4.Replace("よ" + jjx, str5);
                                        }
                                        
                                    }
                                    else
                                    {
                                        buffer4.Replace("よ" + jjx, "3");
                                    }

                                }
                                
                                // An item equal to "ロ" keeps its cells and attributes but gets no
                                // text.
                                if (str1_array.Length > jj && nae_block_onepage[j] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        // In tall rows, the fifth cell breaks its text into
                                        // separate paragraphs at every space and before every '('.
                                        // For example, "Math (2)" becomes "Math", an empty
                                        // paragraph, then "(2)", because the space and the '('
                                        // each add a break.
                                        if (jj == 4 & adj_height2)
                                        {
                                            buffer4.Replace("レ",
                                            get_text(str1_array[jj]).Replace("(", "ヲ(")
                                            .Replace(" ", "ヲ").Replace("ヲ", handmark)
                                            .Replace(cellmark, handmark));
                                        }
                                        else
                                        {
                                            // In sequential mode, every 'レ' in this one cell is
                                            // replaced with the cell's own field.
                                            buffer4.Replace("レ", get_text(str1_array[jj]).Replace(cellmark, nonumbermark));
                                        }

                                    }
                                    else
                                    {
                                        // In indexed mode, the cell's marker is the conv_2num form
                                        // of its index. With fewer than 10 cells, the plain index
                                        // form "レ" + jj is also accepted.
                                        buffer4.Replace("レ" + jjx, get_text(str1_array[jj]).Replace(cellmark, nonumbermark));

                                        if (cellfile_list.Count < 10)
                                        {
                                            buffer4.Replace("レ" + jj.ToString(), get_text(str1_array[jj]).Replace(cellmark, nonumbermark));
                                        }
                                        
                                    }
                                    
                                }

                            }
                            // This appends the cell. Skipped cells contribute nothing because
                            // buffer4 is empty for them.
                            buffer2.Append(buffer4);
                            buffer4.Clear();
                        }

                        buffer2.Append("</ROW>");

                    }
                    else
                    {
                        // Block mode uses the whole row template. It fixes the rowspan at
                        // onerow_num, so cells are never merged in this mode.
                        int i_rowspan = onerow_num;
                        buffer2.Append(block_str);

                        buffer2.Replace("ム로스", i_rowspan.ToString());
                        if (adj_height)
                        {
                            if (auto_search[4] == '1')
                            {
                                string r_s = find_xmlxx_stringbuilder(buffer2, "Height=\"");
                                if (r_s != "")
                                {
                                    buffer2.Replace(r_s, "Height=\"" + hheight.ToString() + "\"");
                                }
                            }
                            else
                            {
                                buffer2.Replace("Height=\"1366\"", "Height=\"" + hheight.ToString() + "\"");
                                buffer2.Replace("ム높이", hheight.ToString());
                            }
                            
                        }

                        string[] str1_array = nae_block_onepage[j].Split('も');

                        for (int jj = 0; jj < str1_array.Length; jj++)
                        {
                            string jjx = conv_2num(jj);

                            // In block mode the overrides are read directly from the page's list
                            // by field index. They are used only when that list has at least as
                            // many entries as the item has fields.
                            if (cellborderfill_list != null && cellborderfill_list[ii].Count >= str1_array.Length)
                            {
                                string cellss = cellborderfill_list[ii][jj];
                                if (cellss != "")
                                {
                                    buffer2.Replace("コ" + jjx, cellss);
                                }
                                else
                                {
                                    buffer2.Replace("コ" + jjx, "2");
                                }

                            }

                            if (charshape_list != null && charshape_list[ii].Count >= str1_array.Length)
                            {
                                string cellss = charshape_list[ii][jj];
                               
                                if (cellss != "")
                                {
                                    buffer2.Replace("よ" + jjx, cellss);
                                }
                                else
                                {
                                    buffer2.Replace("よ" + jjx, "3");
                                }
                                // charshape
                            }

                            if (nonumber[1] != '1')
                            {
                                buffer2.Replace("レ" + jjx, get_text(str1_array[jj]).Replace(cellmark, nonumbermark));
                            }

                        }
                        // Sequential fill gives the fields, in order, to each 'レ' in the row
                        // markup in the order found. The markers must not outnumber the fields.
                        if (nonumber[1] == '1')
                        {
                            int kkk = 0;
                            for (int xj = 0; xj < buffer2.Length; xj++)
                            {
                                if (buffer2[xj] == 'レ')
                                {
                                    buffer2.Replace("レ", get_text(str1_array[kkk]).Replace(cellmark, nonumbermark), xj, 1);
                                    kkk = kkk + 1;
                                }
                            }
                        }
                    }
                    // 셀의 길이를 자동으로 찾기
                    if (auto_search[6] == '1')
                    {
                        // The first RowAddr found gives the template's starting address. For
                        // example, the text RowAddr="4" becomes RowAddr=レ4レ, and Split('レ')[1]
                        // gives 4. Then onerow_num consecutive addresses are renumbered from
                        // row_addr. If parsing fails, only that one attribute is renumbered and
                        // row_addr moves on by one.
                        string r_s = find_xmlxx_stringbuilder(buffer2, "RowAddr=\"");
                        if (r_s != "")
                        {
                            try
                            {
                                int r_i = int.Parse(r_s.Replace('"', 'レ').Split('レ')[1]);
                                for (int ss = 0; ss < onerow_num; ss++)
                                {
                                    buffer2.Replace("RowAddr=\"" + r_i.ToString() + "\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                                    r_i = r_i + 1;
                                    row_addr = row_addr + 1;
                                }
                                
                            }
                            catch
                            {
                                buffer2.Replace(r_s, "RowAddr=\"" + row_addr.ToString() + "\"");
                                row_addr = row_addr + 1;
                            }
                        }
                    }
                    else
                    {
                        for (int jjw = 0; jjw < onerow_num; jjw++)
                        {

                            // Each template address and each ム로에 placeholder gets the next running
                            // row address. For example, with onerow_num 1 the third item's RowAddr
                            // of 3 becomes 4 when rowaddr_st_idx is 2.
                            buffer2.Replace("RowAddr=\"" + addr_list_1[jjw].ToString() + "\"", "RowAddr=\"" + row_addr.ToString() + "\"");

                            buffer2.Replace("ム로에" + jjw.ToString(), row_addr.ToString());
 
                            row_addr = row_addr + 1;
                        }
                    }

                    // rownae_replace[ii][j] is a 'も'-separated list of "keyヲvalue" pairs applied
                    // only to this item's row. The keys are used as they are, without get_text.
                    if (rownae_replace != null && rownae_replace[ii].Count > j)
                    {
                        foreach (string line1 in rownae_replace[ii][j].Split('も'))
                        {
                            string[] bs = line1.Split('ヲ');
                            buffer2.Replace(bs[0], get_text(bs[1]).Replace(cellmark, nonumbermark));
                        }
                    }

                    buffer3.Append(buffer2);
                    buffer2.Clear();

                }

                // 비어있는 CELL 을 삭제
                if (dellhap_num > 0)
                {
                    for (int ji = dellhap_num; ji >= 0; ji--)
                    {
                        buffer3.Replace("は" + ji.ToString(), "");
                    }
                    buffer3.Replace("は", "");
                }

                // 페이지별 문자열 치환
                if (nae_replace != null && nae_replace.Count > ii)
                {
                    foreach (string line in nae_replace[ii])
                    {
                        string[] bs = line.Split('ヲ');
                        buffer3.Replace(get_text(bs[0]).Replace(cellmark, nonumbermark), get_text(bs[1]).Replace(cellmark, nonumbermark));
                    }
                }

                // 페이지 마무리 부분을 추가

                buffer.Append(buffer3);
                buffer3.Clear();


                // Each hjj flag from index 1 to 5 adds one tail row from its own template. That
                // template's fixed RowAddr, 6 through 10, is renumbered to the next running
                // address, so enabled rows stay consecutive even when some are skipped.
                if (table_tail_linenum[ii] > 0)
                {
                    StringBuilder buffer5 = new StringBuilder(10000);
                    
                    if (hjj[1] == '1')
                    {
                        buffer5.Append(get_fromfile(dirpath + @"t3h"));
                        buffer5.Replace("RowAddr=\"6\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr = row_addr + 1;
                        buffer2.Append(buffer5);
                        buffer5.Clear();
                    }
                    if (hjj[2] == '1')
                    {
                        buffer5.Append(get_fromfile(dirpath + @"t3b"));
                        buffer5.Replace("RowAddr=\"7\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr = row_addr + 1;
                        buffer2.Append(buffer5);
                        buffer5.Clear();
                    }
                    if (hjj[3] == '1')
                    {
                        buffer5.Append(get_fromfile(dirpath + @"t3g"));
                        buffer5.Replace("RowAddr=\"8\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr = row_addr + 1;
                        buffer2.Append(buffer5);
                        buffer5.Clear();
                    }
                    if (hjj[4] == '1')
                    {
                        buffer5.Append(get_fromfile(dirpath + @"t3p"));
                        buffer5.Replace("RowAddr=\"9\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr = row_addr + 1;
                        buffer2.Append(buffer5);
                        buffer5.Clear();
                    }
                    if (hjj[5] == '1')
                    {
                        buffer5.Append(get_fromfile(dirpath + @"t3s"));
                        buffer5.Replace("RowAddr=\"10\"", "RowAddr=\"" + row_addr.ToString() + "\"");
                        row_addr = row_addr + 1;
                        // The "t3s" row also embeds the file named by sff wherever "の" appears.
                        buffer5.Replace("の", get_fromfile(dirpath + sff));
                        buffer2.Append(buffer5);
                        buffer5.Clear();
                    }

                    buffer2.Append("</TABLE>");
                    
                    string nonumbermark4 = @"</CHAR></TEXT></P><P ParaShape=""8"" Style=""0""><TEXT CharShape=""27""><CHAR>";
                    string nonumbermark5 = @"</CHAR></TEXT></P><P ParaShape=""12"" Style=""0""><TEXT CharShape=""27""><CHAR>";
                    string nonumbermark6 = @"</CHAR></TEXT></P><P ParaShape=""11"" Style=""0""><TEXT CharShape=""28""><CHAR>";

                    string nonumbermark3 = @"</CHAR></TEXT></P><P ParaShape=""8"" Style=""0""><TEXT CharShape=""27""><CHAR>";

                    // Line breaks in tail values get a paragraph shape chosen by the key. "レg",
                    // "レp" and "レh" pick their own shapes, and every other key uses ParaShape 12.
                    if (replace_tabletail != null && replace_tabletail.Count > ii)
                    {
                        foreach (string line in replace_tabletail[ii])
                        {
                            string[] bs = line.Split('ヲ');
                            string nonumbermarkn = nonumbermark5;
                            if (bs[0] == "レg")
                            {
                                nonumbermarkn = nonumbermark6;
                            }
                            else if (bs[0] == "レp")
                            {
                                nonumbermarkn = nonumbermark3;
                            }
                            else if (bs[0] == "レh")
                            {
                                nonumbermarkn = nonumbermark4;
                            }

                            buffer2.Replace(get_text(bs[0]).Replace(cellmark, nonumbermark),
                                get_text(bs[1]).Replace(cellmark, nonumbermarkn));
                        }
                    }

                    if (hakgi != "")
                    {
                        buffer2.Replace("○학기", hakgi + "학기");
                    }

                    // ○시간 becomes the item count of the page followed by "시간". For example, 10
                    // items give "10시간".
                    buffer2.Replace("○시간", nae_block_onepage.Count.ToString() + "시간");

                    
                    
                }
                else
                {
                    // Pages without tail rows close the table right after the item rows.
                    buffer2.Append("</TABLE>");
                }
                buffer.Append(buffer2);
                buffer2.Clear();


            }

            // The closing fragment carries two image placeholders, which are filled with base64
            // image data and the size string returned through pw.
            buffer2.Append(get_fromfile(dirpath + @"bm"));

            try
            {
                dravalio.schoolmaster.g_siilsu_get.Form1 g_siilsu = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

                string pw = "";
 
                string image_path = "";

                if (viewmark)
                {
                    // The first image comes from the logged-in user's folder when viewmark is
                    // true, and from the default GIF otherwise.
                    image_path = inicls.IniControl.getIni(@".\usd.ini", "login", "user") + @"\wbg";
                }
                else
                {
                    image_path = @"imag2\pgbg.gif";// 기본 로고
                }

                buffer2.Replace("レ그림소스로고0", g_siilsu.get_base64_from_image(image_path, ref pw));
 
                buffer2.Replace("レ그림로고크기0", pw);

                if (bgidx =="0")
                {
                    image_path = @"imag2\pgbg.gif";// default logo
                }
                else
                {
                    // The second image is chosen by bgidx. If that numbered file does not exist,
                    // imd\wbg0 is used instead.
                    image_path = @"imd\wbg" + bgidx;
                    if (!File.Exists(image_path))
                    {
                        image_path = @"imd\wbg0";
                    }
                }

                buffer2.Replace("レ그림소스로고1", g_siilsu.get_base64_from_image(image_path, ref pw));
               
                buffer2.Replace("レ그림로고크기1", pw);

            }
            catch
            {
            }

            // Any exception in the image step is swallowed, so the document is still written, with
            // whatever placeholders were left unfilled.
            buffer.Append(buffer2);

            // An empty name gets a default file name. Any other name gets ".hwp" added unless it
            // is longer than five characters and already ends with ".hwp".
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp")
                {

                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }

            }

            // The file goes to the hwp folder relative to the working directory and is
            // overwritten. This StreamWriter constructor writes UTF-8.
            string fss = @"hwp\" + savefilename;
            StreamWriter sw = new StreamWriter(fss, false);
            sw.Write(buffer);
            sw.Close();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            if (ee_hwpopen)
            {
                // Process.Start on the file path lets the shell open it with the program
                // associated with ".hwp".
                System.Diagnostics.Process.Start(fss);
            }
            
            
        }

        /// <summary>
        /// The two flags in the [jugan] section of smm.ini choose the builder. Both flags give
        /// 3tjg, only check2 gives 3tj, only check1 gives 3tg, and neither gives 3t. The chosen
        /// builder's string is returned unchanged.
        /// </summary>
        public string h_weektable3t_raper(string syear, string aban, string hakgi, string weekt, string gigan, 
            bool adjust_height, string dbpath,bool yangsicmy)
        {
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check2") == "1")
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check1") == "1")
                {
                    return h_weektable3tjg(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath,yangsicmy);
                }
                else
                {
                   return h_weektable3tj(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath,yangsicmy);
                   
                }
                
            }
            else
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check1") == "1")
                {
                   return h_weektable3tg(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath,yangsicmy);
                  
                }
                else
                {
                    return h_weektable3t(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath,yangsicmy);
                   
                }

            }
           
        }

        /// <summary>
        /// This overload makes the same choice and also passes the three open OleDb connections
        /// through to the chosen builder.
        /// </summary>
        public string h_weektable3t_raper(string syear, string aban, string hakgi, string weekt, string gigan, 
            bool adjust_height, string dbpath, bool yangsicmy,
            OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check2") == "1")
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check1") == "1")
                {
                    return h_weektable3tjg(syear, aban, hakgi, weekt, gigan, 
                        adjust_height, dbpath, yangsicmy,
                        Connsj, Conny, Connsmmd);
                   
                }
                else
                {
                    return h_weektable3tj(syear, aban, hakgi, weekt, gigan, 
                        adjust_height, dbpath, yangsicmy,
                        Connsj, Conny, Connsmmd);
                    
                }

            }
            else
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check1") == "1")
                {
                    return h_weektable3tg(syear, aban, hakgi, weekt, gigan,
                        adjust_height, dbpath, yangsicmy,
                        Connsj, Conny, Connsmmd);
                    
                }
                else
                {
                    return h_weektable3t(syear, aban, hakgi, weekt, gigan,
                        adjust_height, dbpath, yangsicmy,
                        Connsj, Conny, Connsmmd);
                    
                }

            }
        }
        
    }
}
