/*
 * Builds two planning documents for creative activities from text templates and saves each one as
 * an .hwp file. hml_chang_hsy2 turns the area hour counts for one grade into a summary line. It
 * passes the rows, together with head and tail replacement pairs, to hml_maker. hml_chang_hsj
 * reads the year from usd.ini, collects its rows and passes them to hml_maker_sjc2. hml_maker_sjc2
 * joins template pieces in a fixed order: the opening piece, then for each table the head piece
 * with its row counts, one row per data string built cell by cell with vertical merges for equal
 * values, and the tail piece, then the closing piece. pagehap_make joins adjacent page ranges and
 * collects finished ranges in the caller's list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

using dravalio.schoolmaster.inicls;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        // 창체 영역별 운영계획
        public void hml_chang_hsy2(string syear)
        {
            // One table is built, so nae, nt_head, nt_tail, rt_head and rt_tail each get exactly
            // one inner list below, while rep stays empty.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nt_head = new List<List<string>>();
            List<List<string>> nt_tail = new List<List<string>>();
            List<List<string>> rep = new List<List<string>>();
            List<List<string>> rt_head = new List<List<string>>();
            List<List<string>> rt_tail = new List<List<string>>();

            List<string> nt_head1 = new List<string>();
            List<string> nt_head2 = new List<string>();
            List<string> nt_head3 = new List<string>();
            List<string> nt_head4 = new List<string>();

            List<int> hap = new List<int>();
            List<int> ex_lines = new List<int>();

            // The wait cursor covers the data read and is reset before the document is built.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // 창의적 체험활동 영역별 시수 DB에서 가져옴
            g_siilsu_get.Form1 f2 = new g_siilsu_get.Form1(1);
            List<string> df = new List<string>();
            // The four slots are only a starting value: the out argument below replaces the array
            // with the one get_changche_hsy2 supplies, and the label loops index into that array.
            int[] changche1 = new int[4];
            string hsy1 = "";

            // Every string the call yields is copied into df, which becomes the only inner list of
            // nae handed to hml_maker.
            foreach (string s1 in f2.get_changche_hsy2(syear, out changche1))
                df.Add(s1);

            hsy1 = "";

            // Only the exact strings "1" to "4" take the three-label branch; any other syear,
            // including an empty one, takes the four-label branch.
            if(syear == "1" || syear == "2" || syear == "3" || syear == "4")
            {
                string[] hsys1 = { "자율⋅자치활동", "동아리활동", "진로활동" };
                // The loop runs over the three labelled counts only. For those grades the fourth
                // count has no label.
                for (int i = 0; i < hsys1.Length && i < changche1.Length; i++)
                    hsy1 = hsy1 + "▪ " + hsys1[i] + "(" + changche1[i].ToString() + ") ";
            }
            else
            {
                // Labels and counts are paired by index; with counts {34,17,10,7} the text reads
                // "▪ 자율활동(34) ▪ 동아리활동(17) ▪ 봉사활동(10) ▪ 진로활동(7) ", with a space after each item.
                string[] hsys1 = { "자율활동", "동아리활동", "봉사활동", "진로활동" };
                for (int i = 0; i < changche1.Length; i++)
                    hsy1 = hsy1 + "▪ " + hsys1[i] + "(" + changche1[i].ToString() + ") ";
            }

            // Trim removes the space left after the last item.
            hsy1 = hsy1.Trim();

            // ss1 and ss1b are parallel: entry i of ss1 is a placeholder phrase and entry i of
            // ss1b is its replacement; the two are joined with 'ヲ' below, and all three
            // replacements here are empty.
            List<string> ss1 = new List<string>();
            List<string> ss1b = new List<string>();
            ss1.Add("20○○학년도");
            ss1b.Add("");
            ss1.Add("○학기");
            ss1b.Add("");
            ss1.Add("○학년 ○반");
            ss1b.Add("");
            // The tail pair targets the ○시간 placeholder and maps it to the area summary built
            // above.
            nt_head4.Add("○시간ヲ" + hsy1);

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            for (int i = 0; i < ss1.Count; i++)
            {
                // 'ヲ' separates the search text from the replacement, the same form that
                // hml_maker_sjc2 splits for its replace lists, e.g. "○학기ヲ".
                nt_head1.Add(ss1[i] + "ヲ" + ss1b[i]);
            }

            string pjj1, filename1;

            // import data
            pjj1 = "chang_hsy2";
            // The grade goes into the file name, e.g. syear "2" gives "창의적체험활동 영역별 운영 계획-2학년".
            filename1 = "창의적체험활동 영역별 운영 계획-" + syear + "학년";
            nae.Add(df);
            nt_head.Add(nt_head1);
            nt_tail.Add(nt_head4);

            rt_head.Add(nt_head2);
            rt_tail.Add(nt_head3);
            // One entry per table, giving the number of tail rows of that table; here the only
            // table has one.
            ex_lines.Add(1);

            // Columns 0, 1 and 2 are the merge columns; in hml_maker_sjc2, consecutive rows with
            // equal values in such a column become one spanned cell.
            hap.Add(0);
            hap.Add(1);
            hap.Add(2);

            int table_max_height1 = 0;

            // The arguments match the hml_chang_hsj call except for these: the height adjustment
            // flag is false, "7_3" fills the linechangeb slot, and the last value is 0 instead of
            // 2000.
            hml_maker(pjj1,
                    nae, null, null, rep,
                    nt_head, nt_tail,
                    filename1, hap, false, false, true,
                    "010", 0, "11111111", 3,
                    ex_lines, "", rt_head, rt_tail,
                    null, true, null, 0, table_max_height1,
                    null, false, 1, "", "", "", "", "", "7_3",
                    null, null, null, 0);
        }

        // 창체 활동별 지도계획
        public void hml_chang_hsj()
        {
            // Same list layout as in hml_chang_hsy2: one inner list per table, with rep left
            // empty.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nt_head = new List<List<string>>();
            List<List<string>> nt_tail = new List<List<string>>();
            List<List<string>> rep = new List<List<string>>();
            List<List<string>> rt_head = new List<List<string>>();
            List<List<string>> rt_tail = new List<List<string>>();

            List<string> nt_head1 = new List<string>();
            List<string> nt_head2 = new List<string>();
            List<string> nt_head3 = new List<string>();
            List<string> nt_head4 = new List<string>();

            List<int> hap = new List<int>();
            List<int> ex_lines = new List<int>();

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // The ayear value under the login section of usd.ini in the working directory selects
            // which data get_changche_haldong_sj returns.
            string hsik1 = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");

            // 실제 시수 가져옴
            List<string> df = new List<string>();
            // res is kept as well as copied, because its Count supplies the total in the tail
            // text.
            List<string> res = get_changche_haldong_sj(hsik1);
            foreach (string s1 in res)
                df.Add(s1);

            List<string> ss1 = new List<string>();
            List<string> ss1b = new List<string>();
            ss1.Add("20○○학년도");
            ss1b.Add("");
            ss1.Add("○학기");
            ss1b.Add("");
            ss1.Add("○학년 ○반");
            ss1b.Add("");
            // The fourth pair is the only one with replacement text: it turns the ○○ 지도계획 heading
            // into the plan title, while the first three placeholders get empty replacements.
            ss1.Add("○○ 지도계획");
            ss1b.Add("창의적체험활동 활동별 지도계획");
            // The total is the row count of res written as hours, e.g. 34 rows give "총계: 34시간".
            nt_head4.Add("○총계ヲ총계: " + res.Count.ToString() + "시간");

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            for (int i = 0; i < ss1.Count; i++)
            {
                nt_head1.Add(ss1[i] + "ヲ" + ss1b[i]);
            }

            string pjj1, filename1;

            // import data
            pjj1 = "창의적체험활동_활동별_지도계획";
            // The names play the opposite roles from hml_chang_hsy2: filename1 is passed first and
            // names the template folder under dbpath_hml, while pjj1 is passed as the save file
            // name.
            filename1 = "sjc2";
            nae.Add(df);
            nt_head.Add(nt_head1);
            nt_tail.Add(nt_head4);

            // rt_head and rt_tail land in the cellborderfill_list and charshape_list slots. Their
            // single inner lists stay empty, so the per-row size check fails whenever df has rows,
            // and no cell gets a border or character shape override.
            rt_head.Add(nt_head2);
            rt_tail.Add(nt_head3);
            // One tail row, so the t3 piece is appended after the rows and its ○시간 placeholder
            // receives the row count.
            ex_lines.Add(1);

            hap.Add(0);
            hap.Add(1);
            hap.Add(2);

            int table_max_height1 = 0;

            // With rowaddr_st_idx 3, one tail row and onerow_num 1, 34 data rows give RowCount 38.
            // maxlineheight 2000 caps the stretched row height. "010" fills cell text in order of
            // appearance. "11111111" makes every attribute lookup use search mode.
            hml_maker_sjc2(filename1,
                    nae, null, null, rep,
                    nt_head, nt_tail,
                    pjj1, hap, true, false, true,
                    "010", 0, "11111111", 3,
                    ex_lines, "", rt_head, rt_tail,
                    null, true, null, 0, table_max_height1,
                    null, false, 1, "", "", "", "", "", "",
                    null, null, null, 2000);
        }

        /// <summary>
        /// auto_search is read at indices 0 to 7 and nonumber at 0 to 2; a '1' selects searching
        /// for the attribute or sequential filling, and any other character selects fixed
        /// placeholder text. table_tail_linenum needs an entry for every table, because it is
        /// indexed without a Count check.
        /// </summary>
        private void hml_maker_sjc2(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead,
                                 List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead,
                                 List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height,
                                 bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search,
                                 int rowaddr_st_idx, List<int> table_tail_linenum, string tail2,
                                 List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead,
                                 bool cellmust, List<string> cellfile_list, int line_height, int table_max_height,
                                 int[] extra_lines = null, bool t2is = false, int onerow_num = 1,
                                 string hakgi = "", string hakyun = "", string hakyundo = "", string aban = "",
                                 string dataload_path = "", string linechangeb = "", List<List<string>> rownae_replace = null,
                                 List<string> endCol_Addr = null, List<List<string>> parashape_list = null, int maxlineheight = 0)
        {
            // The cursor is set back to Default only after the file has been written.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            // The value "a" means the setting is read from an ini file, either in the working
            // directory or in the dataload_path subfolder when one is given; any other value is
            // used as it stands.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                    hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                else
                    hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                    hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                else
                    hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                    aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
                else
                    aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
            }

            // Every template piece (a, t0, t1, t2, t3, b and tail2) is read from this one folder;
            // garo switches to its g subfolder and also selects the smaller default maximum table
            // height below.
            string pjj_path = dbpath_hml + pjj + "\\";
            if (garo)
            {
                pjj_path = dbpath_hml + pjj + "\\g\\";
            }

            // Appended only before the second and later tables. It closes the current paragraph
            // and opens a new one marked PageBreak="true"; without breakpage, an empty paragraph
            // goes between the tables instead.
            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }

            string rn1 = "\r\n";
            // ex1 and ex2 replace CR LF inside inserted text, so each line break becomes a new
            // paragraph; ex1 uses ParaShape 7, and ex2 uses ParaShape 8 for cells 3 and 4 in
            // sequential mode.
            string ex1 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"4\"><TEXT CharShape=\"4\"><CHAR>";
            string ex2 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";

            // all_hwp collects the whole document, ee the piece in progress, rrt one cell and se
            // the body rows of one table; ee, rrt and se are cleared after each append and reused.
            StringBuilder all_hwp = new StringBuilder(1000000);
            StringBuilder ee = new StringBuilder(100000);
            StringBuilder rrt = new StringBuilder(10000);
            StringBuilder se = new StringBuilder(50000);

            // t0 is the table head piece; t1, or t2 when t2is is set, is the row template, and t2
            // is read only in that case.
            string t0 = get_fromfile(pjj_path + "t0");

            string t1 = get_fromfile(pjj_path + "t1");
            string t2 = "";
            if (t2is)
            {
                t2 = get_fromfile(pjj_path + "t2");
            }

            List<string> roww = new List<string>();

            // && binds tighter than ||, so cell templates are prepared when cellmust is set or
            // when merge columns are given, and the row loop checks the same condition.
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    // 파일의 내용을 roww에 옮김
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        roww.Add(get_fromfile(cellfile_list[i]));
                    }
                    // cellfile_list changes from file paths to cell markup, so each entry is one
                    // cell template, and its index is the column number used in the "row_column"
                    // merge keys.
                    cellfile_list = roww;
                }
                else
                {
                    // Without cell files, the cells come from get_celllist applied to the row
                    // template.
                    if (t2is)
                        cellfile_list = get_celllist(t2);
                    else
                        cellfile_list = get_celllist(t1);
                }
            }

            // With replace_pagehead set, the "a" piece is loaded into ee and the page head
            // replacements run on it before it is appended.
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                ee.Append(get_fromfile(pjj_path + "a"));
                foreach (string s1 in replace_pagehead)
                {
                    // Only entries with at least a search part and a replacement part apply, and
                    // parts after the second are ignored; the search part is used as given,
                    // whereas the table head pairs pass it through get_text.
                    string[] ar1 = s1.Split('ヲ');
                    if (ar1.Length >= 2)
                    {
                        ee.Replace(ar1[0], get_text(ar1[1]).Replace(rn1, ex1));
                    }
                }
                all_hwp.Append(ee);
                ee.Clear();
            }
            else
            {
                all_hwp.Append(get_fromfile(pjj_path + "a"));
            }

            // One table per inner list of nae; every list indexed by sk below refers to the same
            // table.
            for (int sk = 0; sk < nae.Count; sk++)
            {
                if (sk > 0)
                {
                    all_hwp.Append(pagebreak);
                }
                List<string> nae2 = nae[sk];
                // Head rows, tail rows and onerow_num rows per data string add up to the row
                // count, e.g. 3 + 1 + 34 × 1 = 38.
                int rowcount1 = rowaddr_st_idx + table_tail_linenum[sk] + nae2.Count * onerow_num;

                // 1366 is both the default row height and the literal Height value that fixed mode
                // searches for; it stays as the height when adj_height is off or the table has no
                // rows.
                int line_height2 = 1366;
                if (adj_height && nae2.Count > 0)
                {
                    if (line_height == 0)
                        line_height = line_height2;

                    int line_count2 = nae2.Count;
                    if (extra_lines != null && extra_lines.Length > sk)
                        line_count2 += extra_lines[sk];

                    // 표의 최대 높이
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

                    // Rows stretch to fill the table height. With 34 rows at 1366 and a maximum of
                    // 62000, 46444 is used and 15556 is left, which gives 457 more per row and a
                    // height of 1823; with 20 rows the result of 3100 is later cut to the cap.
                    int line_height3 = line_count2 * line_height;
                    int line_plus = (table_max_height - line_height3);
                    // When there is no room to spare, line_height has already been made nonzero
                    // above, so it is kept as it is; e.g. 50 rows need 68300, which exceeds 62000,
                    // so rows stay at 1366.
                    if (line_plus > 10)
                    {
                        int line_onerow = line_plus / line_count2;
                        line_height2 = line_height + line_onerow;
                    }
                    else if (line_height != 0)
                    {
                        line_height2 = line_height;
                    }
                    else if (line_plus < -10)
                    {
                        line_height2 = line_height + 400;
                    }

                    // A maxlineheight of zero or below falls back to 2600; hml_chang_hsj passes
                    // 2000.
                    if (maxlineheight <= 0)
                        maxlineheight = 2600;

                    if (line_height2 > maxlineheight)
                        line_height2 = maxlineheight;
                }

                // hapcell_idx1 and hapcell_hei1 are parallel: the "row_column" key of the first
                // cell of a run and that run's RowSpan. cell_dell_list holds the keys of cells
                // covered by a span, which are left out of their rows.
                List<string> hapcell_idx1 = new List<string>();
                List<int> hapcell_hei1 = new List<int>();
                List<string> cell_dell_list = new List<string>();

                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    // For each merge column, runs of equal consecutive values merge. For values A,
                    // A, B in column 0 with onerow_num 1, row 1 is recorded as "1_0" for removal,
                    // and when B starts, "0_0" is stored with span 2; a run of one row stores
                    // nothing.
                    for (int hap = 0; hap < hapcolum_idx_list.Count; hap++)
                    {
                        int rowas1 = -1;
                        int rowline1 = onerow_num;
                        // The sentinel means no run has started yet, so the first row always opens
                        // a run.
                        string sun = "はzzz";

                        int hapcountl = hapcolum_idx_list[hap];
                        // 반복해서 현재의 칸이 같은지 찾기
                        for (int nn = 0; nn < nae2.Count; nn++)
                        {
                            // Row strings hold cell values separated by 'も'; every row needs more
                            // than hapcountl fields, or the index throws.
                            string n1 = nae2[nn].Split('も')[hapcountl];
                            if (sun == n1)
                            {
                                rowline1 = rowline1 + onerow_num;
                                cell_dell_list.Add(nn.ToString() + "_" + hapcountl.ToString());
                            }
                            else
                            {
                                if (sun != "はzzz" && rowline1 != onerow_num)
                                {
                                    hapcell_idx1.Add(rowas1.ToString() + "_" + hapcountl.ToString());
                                    hapcell_hei1.Add(rowline1);
                                }
                                rowas1 = nn;
                                rowline1 = onerow_num;
                                sun = n1;
                            }
                        }
                        // The last run is closed after the loop, because no different value
                        // follows it.
                        if (sun != "はzzz" && rowline1 != onerow_num)
                        {
                            hapcell_idx1.Add(rowas1.ToString() + "_" + hapcountl.ToString());
                            hapcell_hei1.Add(rowline1);
                        }
                    }
                }

                // The head is built in order: t0, the head pairs, the row and column counts, the
                // head values, and finally the year, grade, class and term text.
                ee.Append(t0);

                if (replace_tablehead != null && replace_tablehead.Count > sk)
                {
                    foreach (string s2 in replace_tablehead[sk])
                    {
                        string[] ar1 = s2.Split('ヲ');
                        if (ar1.Length >= 2)
                        {
                            // Both sides pass through get_text, and line breaks in the replacement
                            // become paragraph breaks.
                            ee.Replace(get_text(ar1[0]), get_text(ar1[1]).Replace(rn1, ex1));
                        }
                    }
                }

                char c1;
                // In search mode, the first RowCount attribute that find_xmlxx_stringbuilder
                // returns is rewritten; otherwise the literal RowCount="6" and the ム로카 token are
                // replaced.
                c1 = auto_search[2];
                if (c1.ToString() == "1")
                {
                    string ss = find_xmlxx_stringbuilder(ee, "RowCount=\"");
                    if (ss != "")
                        ee.Replace(ss, "RowCount=\"" + rowcount1.ToString() + "\"");
                }
                else
                {
                    ee.Replace("RowCount=\"6\"", "RowCount=\"" + rowcount1.ToString() + "\"");
                    ee.Replace("ム로카", rowcount1.ToString());
                }

                // EndRowAddr counts from zero, so it is one less than the row count, e.g. 37 for
                // 38 rows.
                int rowaddr22 = rowcount1 - 1;
                c1 = auto_search[3];
                if (c1.ToString() == "1")
                {
                    string ss = find_xmlxx_stringbuilder(ee, "EndRowAddr=\"");
                    if (ss != "")
                        ee.Replace(ss, "EndRowAddr=\"" + rowaddr22.ToString() + "\"");
                }
                else
                {
                    ee.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowaddr22.ToString() + "\"");
                    ee.Replace("ム셀존로", rowaddr22.ToString());
                }
                // EndColAddr is set only for tables without tail rows and only when endCol_Addr is
                // given; it reuses the auto_search[3] flag.
                if (table_tail_linenum[sk] == 0 && endCol_Addr != null)
                {
                    c1 = auto_search[3];
                    if (c1.ToString() == "1")
                    {
                        string ss = find_xmlxx_stringbuilder(ee, "EndColAddr=\"");
                        if (ss != "")
                            ee.Replace(ss, "EndColAddr=\"" + endCol_Addr[sk] + "\"");
                    }
                    else
                    {
                        ee.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[sk] + "\"");
                        ee.Replace("ム셀존콜", endCol_Addr[sk]);
                    }
                }

                // Sequential mode: each レ is replaced by the next nae_tablehead value; the Replace
                // call with start i and count 1 changes only that one character.
                c1 = nonumber[0];
                if (c1.ToString() == "1")
                {
                    int ch1 = 0;
                    for (int i = 0; i < ee.Length; i++)
                    {
                        c1 = ee[i];
                        if (c1.ToString() == "レ")
                        {
                            ee.Replace("レ", get_text(nae_tablehead[sk][ch1]).Replace(rn1, ex1), i, 1);
                            ch1++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > sk)
                {
                    // Numbered mode: tokens are replaced from the highest index down, so レ1 cannot
                    // consume the beginning of レ10.
                    for (int i = (nae_tablehead[sk].Count - 1); i >= 0; i--)
                    {
                        ee.Replace("レ" + i.ToString(), get_text(nae_tablehead[sk][i]).Replace(rn1, ex1));
                    }
                }

                // These three placeholders are always replaced, so missing values remove only the
                // placeholder marks, e.g. ○반 becomes 반; ○학기 is changed only when hakgi has text.
                ee.Replace("20○○", hakyundo);
                ee.Replace("○학년", hakyun + "학년");
                ee.Replace("○반", aban + "반");
                if (hakgi != "") ee.Replace("○학기", hakgi + "학기");

                all_hwp.Append(ee);
                ee.Clear();

                // itk1 is the running RowAddr: it starts after the head rows, increases for every
                // data row and continues into the tail rows.
                int itk1 = rowaddr_st_idx;
                List<int> line_list1 = new List<int>();
                List<int> line_list2 = new List<int>();

                // line_list1 holds the RowAddr values of the template's first row set and
                // line_list2 those of the next set; in t2 mode, rows after the first search for
                // line_list2 values.
                for (int i = 0; i < onerow_num; i++)
                {
                    line_list1.Add(i + rowaddr_st_idx);
                    line_list2.Add(i + rowaddr_st_idx + onerow_num);
                }

                for (int x = 0; x < nae2.Count; x++)
                {
                    List<int> use_list1 = line_list1;
                    if (t2is && x != 0)
                        use_list1 = line_list2;

                    // 각 칸을 교체
                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {
                        ee.Append("<ROW>");

                        string[] n1 = nae2[x].Split('も');
                        string[] cbf_ar = null;
                        string[] cs_ar = null;
                        string[] key_ar = null;

                        // cell border fill 정보 가져옴
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                            if (cellborderfill_list[sk].Count >= nae2.Count)
                                cbf_ar = cellborderfill_list[sk][x].Split('も');
                        // Shape lists apply only when they have one entry per table and at least
                        // one string per row; each row string has one 'も'-separated value per
                        // cell.
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                            if (charshape_list[sk].Count >= nae2.Count)
                                cs_ar = charshape_list[sk][x].Split('も');
                        if (parashape_list != null && parashape_list.Count == nae.Count)
                            if (parashape_list[sk].Count >= nae2.Count)
                                key_ar = parashape_list[sk][x].Split('も');

                        // One cell template per column; c23 from conv_2num is the suffix of the
                        // per-cell tokens コ, よ, ろ and レ.
                        for (int rowcount = 0; rowcount < cellfile_list.Count; rowcount++)
                        {
                            string c23 = conv_2num(rowcount);
                            int hmx = onerow_num;

                            // 계/합 출력이 아닌 것만 출력
                            string hap1 = x.ToString() + "_" + rowcount.ToString();
                            // Cells covered by a vertical span are skipped: rrt stays empty, so
                            // nothing is added for them.
                            if (cell_dell_list.IndexOf(hap1) == -1)
                            {
                                // 다만 계/합이라도, 위에 출력되는 긴 계/합이면 출력
                                int kkhap = hapcell_idx1.IndexOf(hap1);
                                if (kkhap != -1)
                                {
                                    // The first cell of a run gets the run length as RowSpan;
                                    // every other cell gets onerow_num.
                                    hmx = hapcell_hei1[kkhap];
                                }

                                rrt.Append(cellfile_list[rowcount]);

                                c1 = auto_search[5];
                                if (c1.ToString() == "1")
                                {
                                    string ss = find_xmlxx_stringbuilder(rrt, "RowSpan=\"");
                                    if (ss != "")
                                        rrt.Replace(ss, "RowSpan=\"" + hmx.ToString() + "\"");
                                }
                                else
                                {
                                    rrt.Replace("RowSpan=\"1\"", "RowSpan=\"" + hmx.ToString() + "\"");
                                    rrt.Replace("ム로스", hmx.ToString());
                                }

                                // The stretched height is written into the cell only when
                                // adj_height is set.
                                if (adj_height)
                                {
                                    c1 = auto_search[4];
                                    if (c1.ToString() == "1")
                                    {
                                        string ss = find_xmlxx_stringbuilder(rrt, "Height=\"");
                                        if (ss != "")
                                            rrt.Replace(ss, "Height=\"" + line_height2.ToString() + "\"");
                                    }
                                    else
                                    {
                                        rrt.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                        rrt.Replace("ム높이", line_height2.ToString());
                                    }
                                }

                                // A non-empty border value replaces the border fill; an empty
                                // value resets the コ token to 2, the same value that fixed mode
                                // searches for. Character shape (3) and paragraph shape (7) below
                                // follow the same pattern.
                                if (cbf_ar != null && cbf_ar.Length > rowcount)
                                {
                                    string gg = cbf_ar[rowcount];
                                    if (gg != "")
                                    {
                                        c1 = auto_search[0];
                                        if (c1.ToString() == "1")
                                        {
                                            string ss = find_xmlxx_stringbuilder(rrt, "<CELL BorderFill=\"");
                                            if (ss != "")
                                                rrt.Replace(ss, "<CELL BorderFill=\"" + gg + "\"");
                                        }
                                        else
                                        {
                                            rrt.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + gg + "\"");
                                            rrt.Replace("コ" + c23, gg);
                                        }
                                    }
                                    else
                                    {
                                        rrt.Replace("コ" + c23, "2");
                                    }
                                }
                                if (cs_ar != null && cs_ar.Length > rowcount)
                                {
                                    string gs = cs_ar[rowcount];
                                    if (gs != "")
                                    {
                                        c1 = auto_search[1];
                                        if (c1.ToString() == "1")
                                        {
                                            string ss = find_xmlxx_stringbuilder(rrt, "<TEXT CharShape=\"");
                                            if (ss != "")
                                                rrt.Replace(ss, "<TEXT CharShape=\"" + gs + "\"");
                                        }
                                        else
                                        {
                                            rrt.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + gs + "\"");
                                            rrt.Replace("よ" + c23, gs);
                                        }
                                    }
                                    else
                                    {
                                        rrt.Replace("よ" + c23, "3");
                                    }
                                }
                                // The paragraph shape lookup reads auto_search[1], the same flag
                                // as the character shape lookup.
                                if (key_ar != null && key_ar.Length > rowcount)
                                {
                                    string gs = key_ar[rowcount];
                                    if (gs != "")
                                    {
                                        c1 = auto_search[1];
                                        if (c1.ToString() == "1")
                                        {
                                            string ss = find_xmlxx_stringbuilder(rrt, "<P ParaShape=\"");
                                            if (ss != "")
                                                rrt.Replace(ss, "<P ParaShape=\"" + gs + "\"");
                                        }
                                        else
                                        {
                                            rrt.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + gs + "\"");
                                            rrt.Replace("ろ" + c23, gs);
                                        }
                                    }
                                    else
                                    {
                                        rrt.Replace("ろ" + c23, "7");
                                    }
                                }

                                // Text is filled only when the row has a value for this column and
                                // the row string is not exactly ロ; otherwise the template's
                                // placeholder stays in the cell.
                                if (n1.Length > rowcount && nae2[x] != "ロ")
                                {
                                    c1 = nonumber[1];
                                    if (c1.ToString() == "1")
                                    {
                                        // In sequential mode, cells 3 and 4 convert line breaks
                                        // with ex2, so their extra paragraphs get ParaShape 8
                                        // instead of 7.
                                        if (rowcount == 3 || rowcount == 4)
                                        {
                                            rrt.Replace("レ", get_text(n1[rowcount]).Replace(rn1, ex2));
                                        }
                                        else
                                        {
                                            rrt.Replace("レ", get_text(n1[rowcount]).Replace(rn1, ex1));
                                        }
                                    }
                                    else
                                    {
                                        // ムレ1 을 앞에서 부터 교체하면 ムレ10 등까지 중간에 다 뒤죽박죽 교체 되기도 한다. 뒤 숫자부터 쓴다.
                                        rrt.Replace("レ" + c23, get_text(n1[rowcount]).Replace(rn1, ex1));
                                        // With fewer than ten cells, plain tokens レ0 to レ9 are
                                        // also filled.
                                        if (cellfile_list.Count < 10)
                                            rrt.Replace("レ" + rowcount.ToString(), get_text(n1[rowcount]).Replace(rn1, ex1));
                                    }
                                }
                            }
                            // rrt is appended even for a skipped cell, in which case it is empty.
                            ee.Append(rrt);
                            rrt.Clear();
                        }
                        ee.Append("</ROW>");
                    }

                    // In search mode, the first RowAddr number in the row is parsed: for
                    // RowAddr="3", replacing the quotes with レ and splitting gives "3". That value
                    // and the next onerow_num − 1 values are renumbered from itk1; if parsing
                    // fails, only the found attribute text is replaced.
                    c1 = auto_search[6];
                    if (c1.ToString() == "1")
                    {
                        string ss = find_xmlxx_stringbuilder(ee, "RowAddr=\"");
                        if (ss != "")
                        {
                            try
                            {
                                int kkaas1 = int.Parse(ss.Replace('"', 'レ').Split('レ')[1]);
                                for (int rw = 0; rw < onerow_num; rw++)
                                {
                                    ee.Replace("RowAddr=\"" + kkaas1.ToString() + "\"", "RowAddr=\"" + itk1.ToString() + "\"");
                                    kkaas1++;
                                    itk1++;
                                }

                            }
                            catch
                            {
                                ee.Replace(ss, "RowAddr=\"" + itk1.ToString() + "\"");
                                itk1++;
                            }
                        }

                    }
                    else
                    {
                        // Fixed mode renames the addresses from use_list1 and the numbered ム로에
                        // tokens, one itk1 value per template row.
                        for (int rw = 0; rw < onerow_num; rw++)
                        {
                            ee.Replace("RowAddr=\"" + use_list1[rw].ToString() + "\"", "RowAddr=\"" + itk1.ToString() + "\"");
                            ee.Replace("ム로에" + rw.ToString(), itk1.ToString());
                            itk1++;
                        }
                    }

                    // Per-row pairs are separated by 'も' and split on 'ヲ'; only the inner Count is
                    // checked here, so rownae_replace needs an inner list for every table.
                    if (rownae_replace != null && rownae_replace[sk].Count > x)
                    {
                        string[] msr1 = rownae_replace[sk][x].Split('も');
                        foreach (string s1 in msr1)
                        {
                            string[] ar1 = s1.Split('ヲ');
                            if (ar1.Length >= 2)
                            {
                                ee.Replace(ar1[0], get_text(ar1[1]).Replace(rn1, ex1));
                            }
                        }
                    }

                    // The finished row moves to se, so body-wide replacements can run on the whole
                    // table.
                    se.Append(ee);
                    ee.Clear();
                }

                // 계/합 지우기
                if (dellhap_num > 0)
                {
                    // は markers are removed from the highest number down, so は1 does not strip the
                    // beginning of は10; any bare は that remains is then removed.
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        se.Replace("は" + i.ToString(), "");
                    }
                    se.Replace("は", "");
                }

                // Body pairs run on all rows of the table at once, with line breaks converted on
                // both sides.
                if (nae_replace != null && nae_replace.Count > sk)
                {
                    foreach (string s2 in nae_replace[sk])
                    {
                        string[] ar1 = s2.Split('ヲ');
                        if (ar1.Length >= 2)
                        {
                            se.Replace(get_text(ar1[0]).Replace(rn1, ex1), get_text(ar1[1]).Replace(rn1, ex1));
                        }
                    }
                }

                all_hwp.Append(se);
                se.Clear();

                // Tables with tail rows get the t3 piece, or tail2 for the second table when tail2
                // is named; tables without tail rows are closed with </TABLE> alone.
                if (table_tail_linenum[sk] > 0)
                {
                    if (sk == 1 && tail2 != "")
                    {
                        ee.Append(get_fromfile(pjj_path + tail2));
                    }
                    else
                    {
                        ee.Append(get_fromfile(pjj_path + "t3"));
                    }

                    // In search mode, tail addresses are first swapped to temporary へNN tokens and
                    // numbered only afterwards, because renaming them directly could collide: with
                    // tail rows at 5 and 6 and itk1 at 6, renaming 5→6 and then 6→7 would put both
                    // rows at 7.
                    c1 = auto_search[7];
                    if (c1.ToString() == "1")
                    {
                        string ss = find_xmlxx_stringbuilder(ee, "RowAddr=\"");
                        if (ss != "")
                        {
                            try
                            {
                                List<string> rp1 = new List<string>();
                                int kkaas1 = int.Parse(ss.Replace('"', 'レ').Split('レ')[1]);
                                for (int kk = 0; kk < table_tail_linenum[sk]; kk++)
                                {
                                    string tt1 = "へ" + conv_2num(kk);
                                    ee.Replace("RowAddr=\"" + kkaas1.ToString() + "\"", tt1);
                                    rp1.Add(tt1);
                                    kkaas1++;
                                }

                                // 중복을 피하기 위해
                                for (int kk = 0; kk < table_tail_linenum[sk]; kk++)
                                {
                                    ee.Replace(rp1[kk], "RowAddr=\"" + itk1.ToString() + "\"");
                                    itk1++;
                                }

                            }
                            catch
                            {
                                ee.Replace(ss, "RowAddr=\"" + itk1.ToString() + "\"");
                                itk1++;
                            }
                        }

                    }
                    else
                    {
                        // Fixed mode renames RowAddr="5" and the numbered ム로에 tokens, giving one
                        // itk1 value to each tail row.
                        for (int i = 0; i < table_tail_linenum[sk]; i++)
                        {
                            ee.Replace("RowAddr=\"5\"", "RowAddr=\"" + itk1.ToString() + "\"");
                            ee.Replace("ム로에" + i.ToString(), itk1.ToString());
                            itk1++;
                        }
                    }

                    if (replace_tabletail != null && replace_tabletail.Count > sk)
                    {
                        foreach (string s2 in replace_tabletail[sk])
                        {
                            string[] ar1 = s2.Split('ヲ');
                            if (ar1.Length >= 2)
                            {
                                ee.Replace(get_text(ar1[0]), get_text(ar1[1]).Replace(rn1, ex1));
                            }
                        }
                    }

                    // Tail values are filled in the same way as head values: in order with a '1',
                    // otherwise by numbered token from the highest index down.
                    c1 = nonumber[2];
                    if (c1.ToString() == "1")
                    {
                        int ch1 = 0;
                        for (int i = 0; i < ee.Length; i++)
                        {
                            c1 = ee[i];
                            if (c1.ToString() == "レ")
                            {
                                ee.Replace("レ", get_text(nae_tabletail[sk][ch1]).Replace(rn1, ex1), i, 1);
                                ch1++;
                            }
                        }
                    }
                    else if (nae_tabletail != null && nae_tabletail.Count > sk)
                    {
                        for (int i = (nae_tabletail[sk].Count - 1); i >= 0; i--)
                        {
                            ee.Replace("レ" + i.ToString(), get_text(nae_tabletail[sk][i]).Replace(rn1, ex1));
                        }
                    }

                    if (hakgi != "") ee.Replace("○학기", hakgi + "학기");

                    // ○시간 in the tail becomes the number of data strings in this table, e.g. 34
                    // rows give 34시간.
                    ee.Replace("○시간", nae[sk].Count.ToString() + "시간");

                }
                else
                {
                    ee.Append("</TABLE>");
                }

                all_hwp.Append(ee);
                ee.Clear();
            }

            // The closing piece b follows the last table.
            all_hwp.Append(get_fromfile(pjj_path + "b"));

            // An empty name after fix_hwpfilename falls back to a default. Other names get .hwp
            // appended unless they already end with it and are longer than five characters, e.g.
            // "a.hwp" becomes "a.hwp.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if ((savefilename.Length > 5) && (savefilename.Substring(savefilename.Length - 4) == ".hwp"))
                {
                    // .hwp 인식;
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }

            // The file goes into the hwp folder relative to the working directory; StreamWriter
            // writes the buffer as UTF-8 and replaces any existing file of that name.
            string s_savefilename = "hwp\\" + savefilename;
            StreamWriter sw3 = new StreamWriter(s_savefilename);
            sw3.Write(all_hwp);
            sw3.Close();

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            // Process.Start with a file path hands the document to the program associated with its
            // extension.
            if (ee_hwpopen)
            {
                Process.Start(s_savefilename);
            }
        }

        /// <summary>
        /// Merges page range p2 into the running range p1: adjacent ranges are joined and returned;
        /// otherwise p1 is added to plist as finished and p2 is returned as the new running range.
        /// </summary>
        private string pagehap_make(List<string> plist, string p1, string p2)
        {
            // An empty p1 means no range is running yet, so p2 starts one; an empty p2 leaves p1
            // unchanged.
            if (p1 == "")
            {
                return p2;
            }
            else if (p2 == "")
            {
                return p1;
            }
            else if (p1 == "" && p2 == "")
            {
                return "";
            }
            else
            {
                // The wide tilde ∼ is changed to ~ so that both forms split the same way.
                p1 = p1.Replace("∼", "~");
                p2 = p2.Replace("∼", "~");
                string[] ar1 = p1.Split(' ');
                string[] ar2 = p2.Split(' ');
                // In the "label range" form, with exactly one space, ranges merge only when the
                // labels match: "A 3~5" and "A 6~8" give "A 3~8", while "A 3~5" and "B 6~8" add
                // the first to plist and return the second.
                if (ar1.Length == 2 && ar2.Length == 2)
                {
                    if (ar1[0].Trim() == ar2[0].Trim())
                    {
                        try
                        {
                            string[] ssh1 = ar1[1].Split('~');
                            string[] ssh2 = ar2[1].Split('~');
                            string ss3 = ssh1[ssh1.Length - 1];
                            string ss4 = ssh2[0];
                            // Ranges are adjacent when the last number of p1 plus one equals the
                            // first number of p2 as text, so "6" matches while "06" does not.
                            int sint4 = int.Parse(ss3) + 1;
                            if (sint4.ToString() == ss4)
                            {
                                return (p1.Split('~')[0] + "~" + ssh2[ssh2.Length - 1]);
                            }
                            else
                            {
                                plist.Add(p1);
                                return p2;
                            }
                        }
                        catch
                        {
                            plist.Add(p1);
                            return p2;
                        }
                    }
                    else
                    {
                        plist.Add(p1);
                        return p2;
                    }
                }
                else
                {
                    // Without a label, "3~5" and "6" give "3~6", while "3~5" and "7~9" add "3~5"
                    // to plist and return "7~9"; a number that does not parse takes the same path
                    // through the catch.
                    try
                    {
                        string[] ssh1 = p1.Split('~');
                        string[] ssh2 = p2.Split('~');
                        string ss3 = ssh1[ssh1.Length - 1];
                        string ss4 = ssh2[0];
                        int sint4 = int.Parse(ss3) + 1;
                        if (sint4.ToString() == ss4)
                        {
                            return (ssh1[0] + "~" + ssh2[ssh2.Length - 1]);
                        }
                        else
                        {
                            plist.Add(p1);
                            return p2;
                        }
                    }
                    catch
                    {
                        plist.Add(p1);
                        return p2;
                    }
                }
            }
        }
    }
}
