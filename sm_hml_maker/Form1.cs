/*
 * Builds an HWP XML document by pasting template text fetched through get_fromfile and filling its
 * placeholders with plain string replacement. The result is written under the hwp folder and can
 * then be launched. hml_maker starts with a header ("a"). For each table it then adds a head
 * ("t0"), then per-row or per-cell templates for every data row ("t1", or "t2" after the first
 * row), then a tail ("t3" or tail2). A footer ("b") closes the document. Four StringBuilders are
 * reused at page, table, row and cell level, and each is cleared once its piece is copied upward.
 * hml_maker_sample assembles two small tables of sample data and hands them to hml_maker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.web_hamsu;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each entry of nae is one table, and each string in it is one row whose cell values are
        /// joined with も. Most other list parameters are indexed in step by table number and, for
        /// per-row data, by row number. Replacement pairs are written "findヲreplace" throughout.
        /// auto_search and nonumber are read one character at a time as switches, where '1' means
        /// on. So auto_search needs eight characters and nonumber three whenever the branches
        /// reading them run, and table_tail_linenum needs one entry per table.
        /// </summary>
        public void hml_maker(
            string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail,
            List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail,
            string savefilename, List<int> hapcolum_idx_list,
            bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num,
            string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2,
            List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead,
            bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is,
            int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb,
            List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list = null, int maxlineheight = 0,
            bool apply_userfont = false, List<string> linechange_list = null, List<string> replace_pagetail = null)
        {
            // The wait cursor stays until the file has been written and is reset just before the
            // optional launch.
            Cursor.Current = Cursors.WaitCursor;
            // A value of "a" or an empty value means the setting is read from an ini file. That
            // file sits in the working folder or, when dataload_path is given, in that subfolder.
            // The same pattern repeats below for the school year and the class.
            if (hakyun == "a" || hakyun == "")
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
            if (hakyundo == "a" || hakyundo == "")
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
            if (aban == "a" || aban == "")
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
            // dbpath_hml is joined by plain concatenation, so any separator must already be part
            // of it. Landscape documents take their templates from the "g" subfolder of the same
            // set.
            string inclpath = dbpath_hml + pjj + "\\";
            if (garo)
            {       //가로 문서이면
                inclpath = dbpath_hml + pjj + "\\g\\";
            }

            // This separator goes between consecutive tables. It closes the current paragraph and
            // opens a new one with PageBreak set, so each table after the first starts on a new
            // page.
            string oneTable_tail = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";   //쪽나누기
            if (!breakpage)
            {       //쪽나누기를 하지 않으면
                // Without page breaks, an empty paragraph is placed between the tables and a fresh
                // paragraph is opened for the next one.
                oneTable_tail = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // linechange is the text inside values that marks a line break, and linechangeB is the
            // markup that replaces it. That markup closes the current paragraph and opens a new
            // one with ParaShape 1 and CharShape 3, so one value can span several paragraphs
            // inside a cell.
            string linechange = "\r\n", linechangeB = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            if (linechangeb != "")
            {
                // Example: "20_12" keeps "\r\n" as the break text but opens the following
                // paragraphs with ParaShape 20 and CharShape 12. A string with no '_' changes only
                // the break text.
                string[] arrcc = linechangeb.Split('_');
                if (arrcc.Length == 1)
                {   //(줄바꿈 문자만 변경
                    linechange = linechangeb;
                }
                if (arrcc.Length >= 2)
                {   //(ParaShape_CharShape_줄바꿈문자 ex) 20_12_\r\n : 다음줄은 ParaShape 20, CharShape 12이며 \r\n 에서 줄바꿈을 합니다.
                    linechangeB = "</CHAR></TEXT></P><P ParaShape=\""
                       + arrcc[0] + "\" Style=\"0\"><TEXT CharShape=\"" + arrcc[1] + "\"><CHAR>";
                }
                if (arrcc.Length >= 3)
                {
                    linechange = arrcc[2];
                }
            }
            List<int> linechange_line_list = new List<int>();       //줄바꿈을 다르게 할 셀 번호가 들어갈 리스트
            List<string> linechange_lineB_list = new List<string>();    //줄바꿈 각각의 경우에 해당하는 값이 들어갈 리스트
            // Each entry "column_ParaShape_CharShape" gives one column its own break markup.
            // Entries with fewer than three parts are ignored, and a non-numeric column number
            // makes int.Parse throw. The two lists grow together, so an index found in the first
            // picks the markup in the second.
            if (linechange_list != null && linechange_list.Count > 0)
            {
                foreach (string ss1 in linechange_list)
                {
                    string[] arrdd = ss1.Split('_');
                    if (arrdd.Length >= 3)
                    {
                        linechange_line_list.Add(int.Parse(arrdd[0]));
                        linechange_lineB_list.Add("</CHAR></TEXT></P><P ParaShape=\""
                           + arrdd[1] + "\" Style=\"0\"><TEXT CharShape=\"" + arrdd[2] + "\"><CHAR>");
                    }
                }
            }

            // The capacities are only starting sizes. Each builder grows as needed and is cleared
            // and reused for every table, row and cell.
            StringBuilder total_stb = new StringBuilder(1000000);
            StringBuilder onetable_stb = new StringBuilder(100000);
            StringBuilder onecell_stb = new StringBuilder(10000);
            StringBuilder onerow_stb = new StringBuilder(50000);

            // readf0 is the table head and readf1 the row template. readf2 is the template for
            // every row after the first when t2is is set; otherwise it stays empty.
            string readf0, readf1, readf2 = "";
            readf0 = get_fromfile(inclpath + "t0");
            readf1 = get_fromfile(inclpath + "t1");
            if (t2is)
            {
                readf2 = get_fromfile(inclpath + "t2");
            }

            List<string> cell_list = new List<string>();   //cell 목록
            // Cell mode is used when cells are forced or any column is merged, because merged
            // cells must be left out one by one. Cell templates come from the listed files.
            // Without files, get_celllist derives the list from the row template, its entries are
            // used as the cell markup, and cell_list stays empty.
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {    //(셀 출력물의 위치(DB) 가 들어있음
                    for (int k = 0; k < cellfile_list.Count; k++)
                    {
                        cell_list.Add(get_fromfile(cellfile_list[k]));
                    }
                }
                else if (t2is)
                {
                    cellfile_list = get_celllist(readf2);
                }
                else
                {
                    cellfile_list = get_celllist(readf1);
                }
            }

            // The header is the only text in total_stb at this point, so the page-level
            // replacements and font changes that follow touch only the header markup.
            total_stb.Append(get_fromfile(inclpath + "a"));	//헤더

            //(페이지 전체DB에 대한 치환
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                foreach (string s1 in replace_pagehead)
                {
                    // The find part is used as written, while the replacement passes through
                    // get_text and has its line breaks turned into paragraph markup.
                    string[] arr = s1.Split('ヲ');
                    if (arr.Length >= 2)
                    {
                        total_stb.Replace(arr[0], get_text(arr[1]).Replace(linechange, linechangeB));
                    }
                }
            }

            //(폰트 변경
            if (apply_userfont)
            {
                // gfont is a ロ-separated list. Parts 0 to 3 replace the four default font names,
                // parts 5 and 6 replace the two background colours, and part 4 is not read here.
                // With fewer than seven parts the header is left unchanged.
                string gfont = "";
                if (dataload_path == "")
                {
                    gfont = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont");
                }
                else
                {
                    gfont = IniControl.getIni(".\\" + dataload_path + "\\printhml.ini", "gyangsic", "gfont");
                }
                string[] gfonts = gfont.Split('ロ');
                if (gfonts.Length >= 7)
                {
                    //(격자 표의 기본폰트와 배경색 등을 지정할 수 있습니다.
                    total_stb.Replace("Id=\"2\" Name=\"맑은 고딕\"", "Id=\"2\" Name=\"" + gfonts[0] + "\"");
                    total_stb.Replace("Id=\"1\" Name=\"돋움\"", "Id=\"1\" Name=\"" + gfonts[1] + "\"");
                    total_stb.Replace("Id=\"3\" Name=\"바탕\"", "Id=\"3\" Name=\"" + gfonts[2] + "\"");
                    total_stb.Replace("Id=\"0\" Name=\"굴림\"", "Id=\"0\" Name=\"" + gfonts[3] + "\"");
                    // The colours pass through temporary markers so that a new first colour equal
                    // to the second old value is not rewritten again by the second replacement.
                    total_stb.Replace("FaceColor=\"15198183\"", "レf배경색1レ");
                    total_stb.Replace("FaceColor=\"15987699\"", "レf배경색2レ");
                    total_stb.Replace("レf배경색1レ", "FaceColor=\"" + gfonts[5] + "\"");
                    total_stb.Replace("レf배경색2レ", "FaceColor=\"" + gfonts[6] + "\"");
                }
            }

            // ijk is the table number and also the index into every per-table list below. The
            // separator is added only between tables, never before the first one.
            for (int ijk = 0; ijk < nae.Count; ijk++)
            {	//(출력할 격자표 loop       ||          nae는 격자표 행 셀의 목록        ||         ijk는 출력할 격자표 표 번호  loop
                if (ijk > 0)
                {
                    total_stb.Append(oneTable_tail);
                }	//(각 표의 구분자 붙이기  >> 일반적으로 쪽나누기임

                List<string> oneTable = nae[ijk];      //(출력할 ijk번째 격자표
                // This is the table's row count: the start address plus the tail lines plus the
                // data rows times rows per record. Example: rowaddr_st_idx 1, two tail lines, five
                // data rows and onerow_num 1 give 1 + 2 + 5 = 8, and EndRowAddr then becomes 7.
                int ea = rowaddr_st_idx + table_tail_linenum[ijk] + oneTable.Count * onerow_num;   //RowCount
                // ff is the row height written into cells. 1366 is also the literal height matched
                // in the templates below.
                int ff = 1366;                                                                                   //높이(height)
                if (adj_height && oneTable.Count > 0)
                {    //(높이 설정을 하는 경우에~~
                    // These assignments overwrite the parameters themselves, so a default picked
                    // for the first table also holds for every later table. The same applies to
                    // table_max_height and maxlineheight.
                    if (line_height == 0)
                    {
                        line_height = ff;
                    }	//(줄 높이(한줄 당 높이) 가 지정되지 않으면 기본값인 1366으로 지정
                    int row_c = oneTable.Count;     //(몇줄인지 기억, 즉 격자표 행의 수를 기억한다.
                    if (extra_lines != null && extra_lines.Length > ijk)
                    {
                        row_c += extra_lines[ijk];
                    }	//(줄이 늘어나면 높이 지정할 행의 수도 늘어나게 되므로....
                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            table_max_height = 38000;	//한 장에 격자표 높이를 38000으로 조절 (가로일 때
                        }
                        else
                        {
                            table_max_height = 62000;	//한 장에 격자표 높이를 62000으로 조절 (세로일 때
                        }
                    }
                    // Example: portrait layout, line_height 1366 and 10 rows give 13660, leaving
                    // 62000 − 13660 = 48340 spare. 48340 / 10 = 4834 per row, so ff = 6200, which
                    // the cap below lowers to 2600 unless maxlineheight is larger. Integer
                    // division drops any remainder.
                    int onetable_plusheight = row_c * line_height;	//모든 높이의 합 = 한줄 당 높이 * 행의 수
                    int availabletable_height = table_max_height - onetable_plusheight;	//남는 높이의 합을 구한다.
                    if (availabletable_height > 10)
                    {
                        int readf3 = availabletable_height / row_c;		//남는 높이의 합 / 행의 수 = 한줄 당 늘려야 할 높이
                        ff = line_height + readf3;                      //기본 높이에 늘릴 높이를 더함
                    }
                    else if (line_height != 0)
                    {
                        ff = line_height;
                    }
                    else if (availabletable_height < -10)
                    {
                        ff = line_height + 400;
                    }
                    // A maxlineheight of zero or less means a cap of 2600.
                    if (maxlineheight <= 0)
                    {
                        maxlineheight = 2600;
                    }
                    if (ff > maxlineheight)
                    {
                        ff = maxlineheight;
                    }	//최대 줄 높이를 넘지 않도록 합니다.
                }

                // These lists key cells by "row_column" strings. merged_cell_list and
                // merged_height_list run in parallel, so the same index gives a merged cell and
                // its RowSpan.
                List<string> merged_cell_list = new List<string>();          //(merge가 시작되는 셀의 row_col 목록
                List<int> merged_height_list = new List<int>();   //(merge된 셀의 rowspan 값 목록
                List<string> merged_skip_list = new List<string>();   //(merge되어 출력하지 않을 셀의 row_col 목록
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    // For each merged column, runs of equal consecutive values are found. The
                    // first row of a run is stored with RowSpan = run length × onerow_num, and the
                    // following rows are marked to be skipped. Example with onerow_num 1 and
                    // values 주, 주, 주1, 주1, 주1: "0_0" gets 2, "2_0" gets 3, and rows 1, 3 and 4 are
                    // skipped.
                    for (int iih = 0; iih < hapcolum_idx_list.Count; iih++)
                    {	//(전체 loop  ||  iih는 반복할 col
                        // pb starts from a sentinel so that the first row always opens a new run.
                        int oolp = -1, pp = onerow_num;	//oolp = merge가 시작되는 행  ||  pp = merge된 행의 rowspan 합
                        string pb = "はzzz";	//pb = 직전 셀의 값
                        int opplp = hapcolum_idx_list[iih];
                        for (int ii = 0; ii < oneTable.Count; ii++)
                        {    //(격자표의 행을 처음부터 끝까지 반복   ii는 반복할 row
                            // Every row needs more fields than the merged column index, or
                            // indexing the split result throws.
                            string cell_value = oneTable[ii].Split('も')[opplp];   //(현재 cell의 값
                            if (pb == cell_value)
                            {
                                pp = pp + onerow_num;	//(rowspan을 onerow_num만큼 늘려준다.
                                merged_skip_list.Add(ii.ToString() + "_" + opplp.ToString());
                            } //(출력하지 않을 목록 [row_col]을 기억해둠
                            else
                            {
                                if (pb != "はzzz")
                                {    //("はzzz"일 때 건너뛰는 것은 처음에는 저장할 것이 없기 때문이다. 
                                    // A run of one row keeps the default span and is not recorded.
                                    if (pp != onerow_num)
                                    {
                                        merged_cell_list.Add(oolp.ToString() + "_" + opplp.ToString());
                                        merged_height_list.Add(pp);
                                    }	//(merge 상태의 셀을 표시할 목록에 저장한다.
                                }
                                oolp = ii;
                                pp = onerow_num;
                                pb = cell_value;
                            }	//(초기화
                        }
                        // The last run has no differing value after it to close it, so it is
                        // recorded here after the loop.
                        if (pb != "はzzz")
                        {    //("はzzz"일 때 건너뛰는 것은 처음에는 저장할 것이 없기 때문이다.
                            if (pp != onerow_num)
                            {
                                merged_cell_list.Add(oolp.ToString() + "_" + opplp.ToString());
                                merged_height_list.Add(pp);
                            }	//(merge 상태의 셀을 표시할 목록에 저장한다.
                        }
                    }
                }
                //(이상 같은 값이 이어지는 셀을 merge하고 RowSpan 속성 값을 어떤 것으로 할 것인가를 결정하는 코드

                onetable_stb.Append(readf0);
                // These replacements run on the head alone, before any rows are added, so they
                // cannot reach row markup. Both the find and the replace part pass through
                // get_text here.
                if (replace_tablehead != null && replace_tablehead.Count > ijk)
                {
                    foreach (string s1 in replace_tablehead[ijk])
                    {
                        string[] arr = s1.Split('ヲ');
                        if (arr.Length >= 2)
                        {
                            onetable_stb.Replace(get_text(arr[0]), get_text(arr[1]).Replace(linechange, linechangeB));
                        }
                    }
                } //(이상 사용자가 지정한 내용으로 치환

                // auto_search[2] chooses how RowCount is set. With '1', the attribute text
                // returned by find_xmlxx_stringbuilder is rewritten, and an empty result leaves it
                // alone. Otherwise only the literal template value 6 and the ム로카 marker are
                // replaced.
                char cnmSearchMethod = auto_search[2];
                if (cnmSearchMethod.ToString() == "1")
                {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                    string strF = find_xmlxx_stringbuilder(onetable_stb, "RowCount=\"");
                    if (strF != "")
                    {
                        onetable_stb.Replace(strF, "RowCount=\"" + ea.ToString() + "\"");
                    }
                }
                else
                {
                    onetable_stb.Replace("RowCount=\"6\"", "RowCount=\"" + ea.ToString() + "\"");
                    onetable_stb.Replace("ム로카", ea.ToString());
                } //(표의 hml 행의 갯수
                // EndRowAddr is the last row address, one less than the row count.
                int ea2 = ea - 1;
                cnmSearchMethod = auto_search[3];
                if (cnmSearchMethod.ToString() == "1")
                {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                    string strF = find_xmlxx_stringbuilder(onetable_stb, "EndRowAddr=\"");
                    if (strF != "")
                    {
                        onetable_stb.Replace(strF, "EndRowAddr=\"" + ea2.ToString() + "\"");
                    }
                }
                else
                {
                    onetable_stb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + ea2.ToString() + "\"");
                    onetable_stb.Replace("ム셀존로", ea2.ToString());
                } //(표의 끝 RowAddr 값)
                // EndColAddr is set only for tables without tail lines, and it reuses the
                // auto_search[3] switch of EndRowAddr.
                if (table_tail_linenum[ijk] == 0 && endCol_Addr != null)
                {
                    cnmSearchMethod = auto_search[3];
                    if (cnmSearchMethod.ToString() == "1")
                    {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                        string strF = find_xmlxx_stringbuilder(onetable_stb, "EndColAddr=\"");
                        if (strF != "")
                        {
                            onetable_stb.Replace(strF, "EndColAddr=\"" + endCol_Addr[ijk] + "\"");
                        }
                    }
                    else
                    {
                        onetable_stb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[ijk] + "\"");
                        onetable_stb.Replace("ム셀존콜", endCol_Addr[ijk]);
                    } //(표의 끝 ColAddr 값)
                }
                // nonumber[0] chooses how the head text is filled. With '1', each bare レ takes the
                // next nae_tablehead value in order. Otherwise the numbered placeholders レ0, レ1
                // and so on take the value with that index.
                cnmSearchMethod = nonumber[0];
                if (cnmSearchMethod.ToString() == "1")
                {
                    int idx = 0;
                    // Length is read again on every pass because each replacement changes the
                    // builder's size.
                    for (int ppj = 0; ppj < onetable_stb.Length; ppj++)
                    {
                        cnmSearchMethod = onetable_stb[ppj];
                        if (cnmSearchMethod.ToString() == "レ")
                        {
                            onetable_stb.Replace("レ", get_text(nae_tablehead[ijk][idx]).Replace(linechange, linechangeB), ppj, 1);
                            idx = idx + 1;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > ijk)
                    {	//(hml 파일에 초기 text 문자열 입력
                        // Counting down replaces レ10 before レ1, so a shorter placeholder never
                        // consumes the start of a longer one.
                        for (int q = nae_tablehead[ijk].Count - 1; q >= 0; q--)
                        {
                            onetable_stb.Replace("レ" + q.ToString(), get_text(nae_tablehead[ijk][q]).Replace(linechange, linechangeB));
                        }
                    }
                }
                // Year, grade, class and term fill fixed placeholders in the head; the term is
                // filled only when it is given.
                onetable_stb.Replace("20○○", hakyundo);	//학년도와 학년, 반에 관한 입력 사항
                onetable_stb.Replace("○학년", hakyun + "학년");
                onetable_stb.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    onetable_stb.Replace("○학기", hakgi + "학기");
                }
                // The finished head goes onto the page, and the builder is emptied so the rows can
                // be gathered in it.
                total_stb.Append(onetable_stb);
                onetable_stb.Clear();

                // ijk2 is the running row address. It starts at rowaddr_st_idx and rises by one
                // for every row line written, tail lines included.
                int ijk2 = rowaddr_st_idx;
                List<int> a11 = new List<int>();
                List<int> a12 = new List<int>();
                // a11 holds the row addresses printed in the first-row template, and a12 those in
                // the later-row template, which start onerow_num higher. Example: rowaddr_st_idx 1
                // and onerow_num 2 give a11 = {1, 2} and a12 = {3, 4}.
                for (int ft = 0; ft < onerow_num; ft++)
                {
                    a11.Add(ft + rowaddr_st_idx);
                    a12.Add(ft + rowaddr_st_idx + onerow_num);
                }
                for (int i = 0; i < oneTable.Count; i++)
                {
                    List<int> a1 = a11;
                    string oneRowFile = readf1;         //t1은 "한줄.hml"
                    // In cell mode only a1 matters, since rows are built from cell templates
                    // rather than from oneRowFile.
                    if (t2is && i != 0)
                    {	//(두번째 행부터는 "t2" 파일
                        oneRowFile = readf2;
                        a1 = a12;
                    }
                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {	//(cell loop
                        onerow_stb.Append("<ROW>");               //(한 row 시작
                        string[] celllist = oneTable[i].Split('も');  //(출력할 hml table 내용 나누기
                        string[] cellborderfill_list2 = null, charshape_list2 = null, parashape_list2 = null;
                        // Per-cell style lists apply only when they have one entry per table and
                        // the current table's entry covers every row. The row's entry is then
                        // split on も into column values.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count
                           && cellborderfill_list[ijk].Count >= oneTable.Count)
                        {    //(cellborderfill_list= 칸(cell)에 대한 BorderFill 속성값
                            cellborderfill_list2 = cellborderfill_list[ijk][i].Split('も');
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[ijk].Count >= oneTable.Count)
                        {    //(charshape_list= 칸(cell)에 대한 글꼴 속성값
                            charshape_list2 = charshape_list[ijk][i].Split('も');
                        }
                        if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[ijk].Count >= oneTable.Count)
                        {
                            parashape_list2 = parashape_list[ijk][i].Split('も');
                        }

                        // The columns come from the number of cell templates, not from the number
                        // of values in the row.
                        for (int j = 0; j < cellfile_list.Count; j++)
                        {
                            // cell_base is the column suffix used by the style and text
                            // placeholders of this cell.
                            string cell_base = conv_2num(j);
                            int inii = onerow_num;	//(합친 셀의 rowspan 기본값
                            string findstr = i.ToString() + "_" + j.ToString();
                            // A cell covered by a merge above adds nothing to the row, since the
                            // empty onecell_stb is appended, so the first cell's RowSpan takes its
                            // place.
                            if (merged_skip_list.IndexOf(findstr) == -1)
                            {
                                int ggg = merged_cell_list.IndexOf(findstr);
                                // The cell that starts a run gets the run's RowSpan; every other
                                // cell keeps onerow_num.
                                if (ggg != -1)
                                {
                                    inii = merged_height_list[ggg];   //(merge된 행 수만큼 rowspan이 지정되도록 처리
                                }
                                // When no cell files were loaded, the cellfile_list entry is
                                // itself the cell markup.
                                onecell_stb.Append(cell_list.Count > j ? cell_list[j] : cellfile_list[j]);
                                cnmSearchMethod = auto_search[5];
                                if (cnmSearchMethod.ToString() == "1")
                                {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                                    string strF = find_xmlxx_stringbuilder(onecell_stb, "RowSpan=\"");
                                    if (strF != "")
                                    {
                                        onecell_stb.Replace(strF, "RowSpan=\"" + inii.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    onecell_stb.Replace("RowSpan=\"1\"", "RowSpan=\"" + inii.ToString() + "\"");
                                    onecell_stb.Replace("ム로스", inii.ToString());
                                } //(rowspan 지정
                                if (adj_height)
                                {       //(설정 확인
                                    cnmSearchMethod = auto_search[4];
                                    if (cnmSearchMethod.ToString() == "1")
                                    {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                                        string strF = find_xmlxx_stringbuilder(onecell_stb, "Height=\"");
                                        if (strF != "")
                                        {
                                            onecell_stb.Replace(strF, "Height=\"" + ff.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        onecell_stb.Replace("Height=\"1366\"", "Height=\"" + ff.ToString() + "\"");
                                        onecell_stb.Replace("ム높이", ff.ToString());
                                    }
                                } //(cell 자체에서 height 값을 높이 값으로 치환
                                // An empty style value resets the placeholder to the template
                                // default: 2 for border fill, 3 for character shape and 7 for
                                // paragraph shape. A given value also overwrites that literal
                                // default when markers are not searched.
                                if (cellborderfill_list2 != null && cellborderfill_list2.Length > j)     //(테두리 설정
                                {
                                string srr = cellborderfill_list2[j];
                                    if (srr != "")
                                    {
                                        cnmSearchMethod = auto_search[0];
                                        if (cnmSearchMethod.ToString() == "1")
                                        {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                                            string strF = find_xmlxx_stringbuilder(onecell_stb, "<CELL BorderFill=\"");
                                            if (strF != "")
                                            {
                                                onecell_stb.Replace(strF, "<CELL BorderFill=\"" + srr + "\"");
                                            }
                                        }
                                        else
                                        {
                                            onecell_stb.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + srr + "\"");
                                            onecell_stb.Replace("コ" + cell_base, srr);
                                        }
                                    }
                                    else
                                    {
                                        onecell_stb.Replace("コ" + cell_base, "2");
                                    }
                                }
                                if (charshape_list2 != null && charshape_list2.Length > j)		//(지정한 글꼴 속성 출력
                                {
                                string srr = charshape_list2[j];
                                    if (srr != "")
                                    {
                                        cnmSearchMethod = auto_search[1];
                                        if (cnmSearchMethod.ToString() == "1")
                                        {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                                            string strF = find_xmlxx_stringbuilder(onecell_stb, "<TEXT CharShape=\"");
                                            if (strF != "")
                                            {
                                                onecell_stb.Replace(strF, "<TEXT CharShape=\"" + srr + "\"");
                                            }
                                        }
                                        else
                                        {
                                            onecell_stb.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + srr + "\"");
                                            onecell_stb.Replace("よ" + cell_base, srr);
                                        }
                                    }
                                    else
                                    {
                                        onecell_stb.Replace("よ" + cell_base, "3");
                                    }
                                }
                                if (parashape_list2 != null && parashape_list2.Length > j)
                                {
                                    string srr = parashape_list2[j];
                                    if (srr != "")
                                    {
                                        // The paragraph shape reuses the auto_search[1] switch of
                                        // the character shape.
                                        cnmSearchMethod = auto_search[1];
                                        if (cnmSearchMethod.ToString() == "1")
                                        {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                                            string strF = find_xmlxx_stringbuilder(onecell_stb, "<P ParaShape=\"");
                                            if (strF != "")
                                            {
                                                onecell_stb.Replace(strF, "<P ParaShape=\"" + srr + "\"");
                                            }
                                        }
                                        else
                                        {
                                            onecell_stb.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + srr + "\"");
                                            onecell_stb.Replace("ろ" + cell_base, srr);
                                        }
                                    }
                                    else
                                    {
                                        onecell_stb.Replace("ろ" + cell_base, "7");
                                    }
                                }	//(맨 앞의 p의 개별 속성

                                // A row whose whole string is ロ leaves the template's text
                                // placeholders unfilled, and so does a column beyond the row's
                                // values.
                                if (celllist.Length > j && nae[ijk][i] != "ロ")
                                {	//(nae[ijk][i]가 "ロ"일 때는 무시해라
                                    // nonovar is this column's position in linechange_line_list,
                                    // or −1 when the column uses the general break markup.
                                    int nonovar = linechange_line_list.IndexOf(j);    //(줄바꿈 효과를 다르게 해야할 대상이면
                                    cnmSearchMethod = nonumber[1];
                                    if (cnmSearchMethod.ToString() == "1")
                                    {	//(번호 없는 レ를 순서대로 치환하는 방식이면
                                        // In this mode every bare レ in the cell template takes the
                                        // whole cell value.
                                        if (nonovar == -1)
                                        {
                                            onecell_stb.Replace("レ", get_text(celllist[j]).Replace(linechange, linechangeB));
                                        }
                                        else
                                        {
                                            onecell_stb.Replace("レ", get_text(celllist[j]).Replace(linechange, linechange_lineB_list[nonovar]));
                                        }
                                    }
                                    else
                                    {	//(write data on the table
                                        if (nonovar == -1)
                                        {
                                            onecell_stb.Replace("レ" + cell_base, get_text(celllist[j]).Replace(linechange, linechangeB));
                                            // With fewer than ten columns, plain single-digit
                                            // placeholders such as レ3 are filled as well as the
                                            // cell_base form.
                                            if (cellfile_list.Count < 10)
                                            {
                                                onecell_stb.Replace("レ" + j.ToString(), get_text(celllist[j]).Replace(linechange, linechangeB));
                                            }
                                        }
                                        else
                                        {
                                            onecell_stb.Replace("レ" + cell_base, get_text(celllist[j]).Replace(linechange, linechange_lineB_list[nonovar]));
                                            if (cellfile_list.Count < 10)
                                            {
                                                onecell_stb.Replace("レ" + j.ToString(), get_text(celllist[j]).Replace(linechange, linechange_lineB_list[nonovar]));
                                            }
                                        }
                                    }
                                }
                            }
                            onerow_stb.Append(onecell_stb);
                            onecell_stb.Clear();
                        }
                        onerow_stb.Append("</ROW>");
                    }
                    else
                    {
                        // In whole-row mode one template holds every cell. The RowSpan markers get
                        // onerow_num because nothing is merged, and the height and styles are
                        // filled on the row as a whole.
                        int nonovar = onerow_num;		//nonovar=rowspan 값
                        onerow_stb.Append(oneRowFile);
                        onerow_stb.Replace("ム로스", nonovar.ToString());
                        if (adj_height)
                        {       //(설정 확인
                            cnmSearchMethod = auto_search[4];
                            if (cnmSearchMethod.ToString() == "1")
                            {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                                string strF = find_xmlxx_stringbuilder(onerow_stb, "Height=\"");
                                if (strF != "")
                                {
                                    onerow_stb.Replace(strF, "Height=\"" + ff.ToString() + "\"");
                                }
                            }
                            else
                            {
                                onerow_stb.Replace("Height=\"1366\"", "Height=\"" + ff.ToString() + "\"");
                                onerow_stb.Replace("ム높이", ff.ToString());
                            }
                        } //(cell 자체에서 height 값을 높이 값으로 치환
                        string[] cell_values = oneTable[i].Split('も');
                        for (int j = 0; j < cell_values.Length; j++)
                        {
                            //"も"로 연결한 셀의 항목을 반복함
                            string cell_base = conv_2num(j);
                            // Here the style lists are indexed by table and column, not by row, so
                            // one style applies to that column in every row. They are used only
                            // when the table's list has at least as many entries as the row has
                            // values.
                            if (cellborderfill_list != null && cellborderfill_list[ijk].Count >= cell_values.Length)
                            {
                                string r1 = cellborderfill_list[ijk][j];
                                if (r1 != "")
                                {
                                    onerow_stb.Replace("コ" + cell_base, r1);
                                }
                                else
                                {
                                    onerow_stb.Replace("コ" + cell_base, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[ijk].Count >= cell_values.Length)
                            {
                                string r2 = charshape_list[ijk][j];
                                if (r2 != "")
                                {
                                    onerow_stb.Replace("よ" + cell_base, r2);
                                }
                                else
                                {
                                    onerow_stb.Replace("よ" + cell_base, "3");
                                }
                            }
                            // Numbered filling happens column by column inside the loop, while
                            // sequential filling needs the whole row and runs after it.
                            cnmSearchMethod = nonumber[1];      //셀의 글자를 번호로 입력처리
                            if (cnmSearchMethod.ToString() != "1")
                            {
                                onerow_stb.Replace("レ" + cell_base, get_text(cell_values[j]).Replace(linechange, linechangeB));
                            }
                        }
                        // Example: for the row "가も나", the first レ takes 가 and the second takes 나.
                        // The row must hold at least as many values as the template has レ marks.
                        cnmSearchMethod = nonumber[1];      //셀의 글자 자리(レ)에 순서대로 입력처리
                        if (cnmSearchMethod.ToString() == "1")
                        {
                            int idx = 0;
                            for (int ppj = 0; ppj < onerow_stb.Length; ppj++)
                            {
                                cnmSearchMethod = onerow_stb[ppj];
                                if (cnmSearchMethod.ToString() == "レ")
                                {
                                    onerow_stb.Replace("レ", get_text(cell_values[idx]).Replace(linechange, linechangeB), ppj, 1);
                                    idx = idx + 1;
                                }
                            }
                        }
                    }
                    // With auto_search[6] set to '1', the number in the found attribute is parsed:
                    // RowAddr="3" becomes RowAddr=レ3レ and splits to "3". Then onerow_num
                    // consecutive template addresses from there are renumbered from ijk2. A parse
                    // failure falls back to rewriting the found text once.
                    cnmSearchMethod = auto_search[6];
                    if (cnmSearchMethod.ToString() == "1")
                    {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                        string strF = find_xmlxx_stringbuilder(onerow_stb, "RowAddr=\"");
                        if (strF != "")
                        {
                            try
                            {
                                int w1 = int.Parse(strF.Replace('"', 'レ').Split('レ')[1]);
                                for (int ii = 0; ii < onerow_num; ii++)
                                {
                                    onerow_stb.Replace("RowAddr=\"" + w1.ToString() + "\"", "RowAddr=\"" + ijk2.ToString() + "\"");
                                    w1++; ijk2++;
                                }
                            }
                            catch
                            {
                                onerow_stb.Replace(strF, "RowAddr=\"" + ijk2.ToString() + "\"");
                                ijk2++;
                            }
                        }
                    }
                    else
                    {
                        // The template addresses listed in a1 and the ム로에0, ム로에1 … markers take
                        // consecutive addresses from ijk2.
                        for (int ii = 0; ii < onerow_num; ii++)
                        {
                            onerow_stb.Replace("RowAddr=\"" + a1[ii].ToString() + "\"", "RowAddr=\"" + ijk2.ToString() + "\"");
                            onerow_stb.Replace("ム로에" + ii.ToString(), ijk2.ToString());
                            ijk2++;
                        }
                    }	//(row의 목록만큼 loop
                    // rownae_replace holds, for each table and row, も-joined "findヲreplace" pairs
                    // that apply to this row only. When it is given, the current table's list must
                    // exist.
                    if (rownae_replace != null && rownae_replace[ijk].Count > i)
                    {
                        string[] q5 = rownae_replace[ijk][i].Split('も');
                        foreach (string s1 in q5)
                        {
                            string[] arr = s1.Split('ヲ');
                            if (arr.Length >= 2)
                            {
                                onerow_stb.Replace(arr[0], get_text(arr[1]).Replace(linechange, linechangeB));
                            }
                        }
                    }	//(행별 특수값 처리
                    onetable_stb.Append(onerow_stb);
                    onerow_stb.Clear();
                }
                // は markers are removed from the highest number down to 0, so は10 goes before は1,
                // and any bare は left over is removed last.
                if (dellhap_num > 0)
                {	//(합쳐진 셀을 셀과 셀 사이의 구분자인 は가 표시되지 않게 지워주는 처리
                    for (int qq = dellhap_num; qq >= 0; qq--)
                    {
                        onetable_stb.Replace("は" + qq.ToString(), "");
                    }
                    onetable_stb.Replace("は", "");
                }
                // These pairs act on the head and all rows of the table together, and both parts
                // get the line-break conversion.
                if (nae_replace != null && nae_replace.Count > ijk)
                {
                    foreach (string s1 in nae_replace[ijk])
                    {
                        string[] arr = s1.Split('ヲ');
                        if (arr.Length >= 2)
                        {
                            onetable_stb.Replace(get_text(arr[0]).Replace(linechange, linechangeB), get_text(arr[1]).Replace(linechange, linechangeB));
                        }
                    }
                }
                total_stb.Append(onetable_stb);
                onetable_stb.Clear();
                // Tables with tail lines get a tail template: the second table (index 1) uses
                // tail2 when it is named, and every other table uses t3. Tables without tail lines
                // are closed with a bare </TABLE>.
                if (table_tail_linenum[ijk] > 0)
                {	//(표 아랫부분 처리
                    if (ijk == 1 && tail2 != "")
                    {	//(두번째 표는 tail2 파일
                        onetable_stb.Append(get_fromfile(inclpath + tail2));
                    }
                    else
                    {
                        onetable_stb.Append(get_fromfile(inclpath + "t3"));
                    }
                    // Addresses are renumbered through temporary へ markers. First every old
                    // address becomes a marker, then every marker becomes its new address, so an
                    // address just written is never matched again. Example: old 5 and 6 becoming 6
                    // and 7 would otherwise both end up as 7.
                    cnmSearchMethod = auto_search[7];
                    if (cnmSearchMethod.ToString() == "1")
                    {	//(문자열 치환의 방식이 특수 문자 치환이 아니라 문자열을 찾은 후에 치환하는 방식이면
                        string strF = find_xmlxx_stringbuilder(onetable_stb, "RowAddr=\"");
                        if (strF != "")
                        {
                            try
                            {
                                List<string> f1 = new List<string>();
                                int w1 = int.Parse(strF.Replace('"', 'レ').Split('レ')[1]);
                                for (int ii = 0; ii < table_tail_linenum[ijk]; ii++)
                                {
                                    string ww1 = "へ" + conv_2num(ii);
                                    onetable_stb.Replace("RowAddr=\"" + w1.ToString() + "\"", ww1);
                                    f1.Add(ww1);
                                    w1++;
                                }
                                for (int ii = 0; ii < table_tail_linenum[ijk]; ii++)
                                {
                                    onetable_stb.Replace(f1[ii], "RowAddr=\"" + ijk2.ToString() + "\"");
                                    ijk2++;
                                }
                            }
                            catch
                            {
                                onetable_stb.Replace(strF, "RowAddr=\"" + ijk2.ToString() + "\"");
                                ijk2++;
                            }
                        }
                    }
                    else
                    {
                        // StringBuilder.Replace changes every match, so all literal RowAddr="5"
                        // lines take the first address in the first pass. Later tail lines get
                        // their own numbers only through the ム로에 markers.
                        for (int ii = 0; ii < table_tail_linenum[ijk]; ii++)
                        {
                            onetable_stb.Replace("RowAddr=\"5\"", "RowAddr=\"" + ijk2.ToString() + "\"");
                            onetable_stb.Replace("ム로에" + ii.ToString(), ijk2.ToString());
                            ijk2++;
                        }
                    }	//(row의 목록만큼 loop
                    // The tail replacements run before the tail text is filled in.
                    if (replace_tabletail != null && replace_tabletail.Count > ijk)
                    {
                        foreach (string s1 in replace_tabletail[ijk])
                        {
                            string[] arr = s1.Split('ヲ');
                            if (arr.Length >= 2)
                            {
                                onetable_stb.Replace(get_text(arr[0]), get_text(arr[1]).Replace(linechange, linechangeB));
                            }
                        }
                    } //(hml 파일에 치환하여 바로 입력
                    // The same choice is made as for the head, here fed from nae_tabletail: bare レ
                    // in order when nonumber[2] is '1', otherwise numbered placeholders counted
                    // down.
                    cnmSearchMethod = nonumber[2];
                    if (cnmSearchMethod.ToString() == "1")
                    {
                        int idx = 0;
                        for (int ppj = 0; ppj < onetable_stb.Length; ppj++)
                        {
                            cnmSearchMethod = onetable_stb[ppj];
                            if (cnmSearchMethod.ToString() == "レ")
                            {
                                onetable_stb.Replace("レ", get_text(nae_tabletail[ijk][idx]).Replace(linechange, linechangeB), ppj, 1);
                                idx = idx + 1;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > ijk)
                        {	//(tail text 처리
                            for (int q = nae_tabletail[ijk].Count - 1; q >= 0; q--)
                            {
                                onetable_stb.Replace("レ" + q.ToString(), get_text(nae_tabletail[ijk][q]).Replace(linechange, linechangeB));
                            }
                        }
                    }
                    if (hakgi != "")
                    {
                        onetable_stb.Replace("○학기", hakgi + "학기");
                    }
                    // ○시간 becomes the number of data rows in the table.
                    onetable_stb.Replace("○시간", oneTable.Count.ToString() + "시간");
                }
                else
                {
                    onetable_stb.Append("</TABLE>");
                }
                // The tail is appended and the builder cleared, so the next table's head starts
                // from an empty builder.
                total_stb.Append(onetable_stb);
                onetable_stb.Clear();
            }

            // The footer gets its own replacements only when replace_pagetail is given; as with
            // the header, the find part is used as written.
            if (replace_pagetail != null && replace_pagetail.Count > 0)
            {   //(페이지 전체DB에 대한 치환
                onetable_stb.Append(get_fromfile(inclpath + "b"));
                foreach (string s1 in replace_pagetail)
                {
                    string[] arr = s1.Split('ヲ');
                    if (arr.Length >= 2)
                    {
                        onetable_stb.Replace(arr[0], get_text(arr[1]).Replace(linechange, linechangeB));
                    }
                }
                total_stb.Append(onetable_stb);
            }
            else
            {
                total_stb.Append(get_fromfile(inclpath + "b"));
            }

            // Example: "교과지도계획" becomes "교과지도계획.hwp". A name of five characters or fewer always
            // gets ".hwp" appended, and an empty name gets a fixed default.
            savefilename = fix_hwpfilename(savefilename);

            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
            {
                savefilename = savefilename + ".hwp";
            }

            // The path is relative to the working folder, so the hwp folder must exist there. The
            // XML text is written with StreamWriter's default UTF-8 encoding under a .hwp name.
            string exportfile = "hwp\\" + savefilename;
            StreamWriter sw = new StreamWriter(exportfile);
            sw.Write(total_stb);
            sw.Close();

            Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the written file is passed to Process.Start.
            if (ee_hwpopen)
            {		//(설정 확인하기
                System.Diagnostics.Process.Start(exportfile);
            }//hwp 자동 실행
        }


        /// <summary>
        /// Builds two five-row tables of sample data with their head and tail values, and hands
        /// them to hml_maker with the sj template set.
        /// </summary>
        public void hml_maker_sample()
        {	//(샘플 내용
            Cursor.Current = Cursors.WaitCursor;
            List<List<string>> nae = new List<List<string>>();              //출력할 hml 파일에서 행에 대한 목록이 저장될 장소


            List<List<string>> nae_tablehead = new List<List<string>>();    //표 머리의 text(hml에는 レ 자리가 들어 있으며 해당 text로 치환처리를 함)가 저장될 장소
            List<List<string>> nae_tabletail = new List<List<string>>();    //표 아랫부분의 text가 저장될 장소
            List<int> hapcolum_idx_list = new List<int>();  //합칠 셀의 index

            // Values are joined with も. The fourth field of each row carries a は-numbered marker,
            // which hml_maker strips when dellhap_num is positive.
            List<string> row_o_l = new List<string>();   //한 행(row)의 목록
            row_o_l.Add("주も기간も단원명も성취기준は0も학습주제も차시も쪽수も비고");
            row_o_l.Add("주も기간も단원명1も성취기준1は1も학습주제1も차시1も쪽수1も비고1");
            row_o_l.Add("주1も기간1も단원명1も성취기준1は1も학습주제2も차시2も쪽수2も비고2");
            row_o_l.Add("주1も기간1も단원명2も성취기준1は2も학습주제3も차시3も쪽수3も비고3");
            row_o_l.Add("주1も기간2も단원명2も성취기준1は2も학습주제4も차시4も쪽수4も비고4");

            // The second table differs only in its fourth field, which holds plain values that are
            // all different.
            List<string> row_o_l2 = new List<string>();   //한 행(row)의 목록
            row_o_l2.Add("주も기간も단원명も성취기준も학습주제も차시も쪽수も비고");
            row_o_l2.Add("주も기간も단원명1も성취기준1も학습주제1も차시1も쪽수1も비고1");
            row_o_l2.Add("주1も기간1も단원명1も성취기준2も학습주제2も차시2も쪽수2も비고2");
            row_o_l2.Add("주1も기간1も단원명2も성취기준3も학습주제3も차시3も쪽수3も비고3");
            row_o_l2.Add("주1も기간2も단원명2も성취기준4も학습주제4も차시4も쪽수4も비고4");

            nae.Add(row_o_l);         //한 행(row)의 목록을 전체 hml 파일 내용에 저장
            nae.Add(row_o_l2);         //한 행(row)의 목록을 전체 hml 파일 내용에 저장

            // Each table gets its own head and tail values, taken in index order by the
            // placeholder filling.
            nae_tablehead.Add(new List<string> { "국어과", "1" });   //국어과에 1반
            nae_tablehead.Add(new List<string> { "수학과", "2" });   //수학과에 2반
            nae_tabletail.Add(new List<string> { "1", "12" });
            nae_tabletail.Add(new List<string> { "2", "22" });

            // Columns 0 to 2 are merged. In the first table, column 0 (주, 주, 주1, 주1, 주1) forms
            // runs at rows 0 and 2. Column 1 (기간, 기간, 기간1, 기간1, 기간2) forms runs at rows 0 and 2.
            // Column 2 (단원명, 단원명1, 단원명1, 단원명2, 단원명2) forms runs at rows 1 and 3.
            hapcolum_idx_list.Add(0);
            hapcolum_idx_list.Add(1);
            hapcolum_idx_list.Add(2);

            hml_maker("sj", nae, nae_tablehead, nae_tabletail,
                null, null, null,
                "교과지도계획", hapcolum_idx_list,
                true, false, true, "010", 10);
        }
    }
}
