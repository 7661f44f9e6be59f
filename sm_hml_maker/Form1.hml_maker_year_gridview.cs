/*
 * Builds one markup document for a .hwp file from text templates in a form folder and writes it
 * under the hwp folder. The document opening ("a") is loaded first, and page-head replacements and
 * optional user fonts are applied to it. Then, for each table in nae, the code appends a header
 * (t0), one row per data line (t1/t2, or per-cell templates when cells are merged or split), and
 * either a tail (t3 or tail2) or a closing tag. The closing ("b") follows the last table. Four
 * StringBuilders are reused as scratch space: the whole document, the current section or row, one
 * cell, and one table body. The placeholder markers in the templates are filled with sequential
 * Replace calls, and their order matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using dravalio.schoolmaster.inicls;
using System.Text;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// 테이블 6열 최대 3학년 년단위 hwp파일 만들기
        /// </summary>
        /// <param name="pjj">양식폴더</param>
        /// <param name="nae">변수값</param>
        /// <param name="nae_tablehead">총괄표 제목 변수값 모음</param>
        /// <param name="nae_tabletail">테이블 꼬리 변수값 모음</param>
        /// <param name="nae_replace">마지막에 변경시 사용할 값 교체 모음</param>
        /// <param name="replace_tablehead">제목앞 바꾸기 값모음</param>
        /// <param name="replace_tabletail">꼬리앞 바꾸기 값모음</param>
        /// <param name="savefilename">저장파일명</param>
        /// <param name="hapcolum_idx_list">합치기할 세로줄 인덱스 모음 리스트(0부터 시작)</param>
        /// <param name="adj_height">행크기 줄단위에 비례해서 자동변경</param>
        /// <param name="garo">가로 양식인가</param>
        /// <param name="breakpage">페이지 단위로 끊는가</param>
        /// <param name="nonumber">숫자대신 레로 replace 사용 : 머리말_표_꼬리</param>
        /// <param name="dellhap_num">합쳐질 세로줄에서 지우기. -1이면 뺌</param>
        /// <param name="auto_search">자동찾기 사용여부 순서대로 '셀속성_글자모양_셀높이'</param>
        /// <param name="rowaddr_st_idx">행 주소 시작 인덱스</param>
        /// <param name="table_tail_linenum">테이블 꼬리 줄수(row스팬 값 변화)</param>
        /// <param name="tail2">꼬리 표 형식 2를 쓸 경우</param>
        /// <param name="cellborderfill_list">셀테두리 바꾸기 리스트</param>
        /// <param name="cellfile_list">셀 파일리스트</param>
        /// <param name="charshape_list">글자모양 바꾸기 리스트</param>
        /// <param name="replace_pagehead">페이지 머릿말 바꾸기 리스트(게시판용)</param>
        /// <param name="cellmust">칸 분할 항목</param>
        /// <param name="line_height">한줄 높이</param>
        /// <param name="table_max_height">테이블 높이 기준 기본적으로 가로양식 세로양식 비례</param>
        /// <param name="extra_lines">보강할 줄수 int[] 배열로 저장. 없으면 null</param>
        /// <param name="t2is">표 2형식을 갈 경우</param>
        /// <param name="onerow_num">한과목마다 셀바꾸기 반복 횟수</param>
        /// <param name="hakgi">학기</param>
        /// <param name="hakyun">학년</param>
        /// <param name="hakyundo">학년도</param>
        /// <param name="aban">반</param>
        /// <param name="dataload_path">데이터 로드 폴더</param>
        /// <param name="linechangeb">줄바꿈 글자 앞에 놓을 것. '_' 문자로 분리 ParaShape 값과 CharShape 값 그리고 줄바꿈 글자를 놓는다</param>
        /// <param name="rownae_replace">행단위로 치환할 문자열 리스트</param>
        /// <param name="endCol_Addr">grid inferiour side(row 아닐때)</param>
        /// <param name="apply_userfont">양식파일 폰트 바꾸기 적용여부</param>
        private void hml_maker_year_table_gridview(string pjj,
            List<List<string>> nae, List<List<string>> nae_tablehead,
            List<List<string>> nae_tabletail, List<List<string>> nae_replace,
            List<List<string>> replace_tablehead, List<List<string>> replace_tabletail,
            string savefilename, List<int> hapcolum_idx_list, bool adj_height,
            bool garo, bool breakpage, string nonumber, int dellhap_num,
            string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum,
            string tail2, List<List<string>> cellborderfill_list,
            List<List<string>> charshape_list,List<string> replace_pagehead,
            bool cellmust, List<string> cellfile_list, int line_height,
            int table_max_height,int[] extra_lines,bool t2is,int onerow_num,
            string hakgi,string hakyun,string hakyundo,string aban,
            string dataload_path,string linechangeb,
            List<List<string>> rownae_replace, List<string> endCol_Addr,
            List<List<string>> parashape_list,int maxlineheight,bool apply_userfont,List<string> linechange_list)
        {
            // The wait cursor is set back to the default only after the file has been written.
            Cursor.Current = Cursors.WaitCursor;
            // A value of "a" for the grade, school year or class means it is read from the ini
            // files in the working folder, or in the dataload_path subfolder when that path is
            // non-empty.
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
            // Landscape forms (garo) take every template from the "g" subfolder of the form
            // folder, so both orientations use the same file names.
            string pjjf = dbpath_hml + pjj + "\\";
            if (garo)
            {
                pjjf = dbpath_hml + pjj + "\\g\\";
            }
            // The separator between tables closes the current paragraph and opens a new one with
            // PageBreak set. When breakpage is false, an empty paragraph is placed between the
            // tables instead.
            string pagebreakb = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                pagebreakb = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // r_n is the line-break text searched for in inserted values, and r_n2 is the markup
            // that replaces it: it closes the paragraph and opens a new one. linechangeb is split
            // on '_'. A single part only changes r_n. Two or more parts set ParaShape and
            // CharShape in r_n2. A third part also sets r_n. For example, "5_8_|" gives ParaShape
            // 5, CharShape 8, and '|' as the break text.
            string r_n = "\r\n";
            string r_n2 = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            if (linechangeb != "")
            {
                string[] r_n3 = linechangeb.Split('_');
                if (r_n3.Length == 1)
                {
                    r_n = linechangeb;
                }
                if (r_n3.Length >= 2)
                {
                    r_n2 = "</CHAR></TEXT></P><P ParaShape=\"" + r_n3[0] + "\" Style=\"0\"><TEXT CharShape=\"" + r_n3[1] + "\"><CHAR>";
                }
                if (r_n3.Length >= 3)
                {
                    r_n = r_n3[2];
                }
            }
            // Each linechange_list entry "column_para_char" gives one column its own paragraph
            // markup for line breaks. r_n4 holds the column numbers and r_n5 the markup at the
            // same positions. Entries with fewer than three parts are ignored, and a non-numeric
            // first part makes int.Parse throw. These lists are used only in the per-cell branch.
            List<int> r_n4 = new List<int>();
            List<string> r_n5 = new List<string>();
            if (linechange_list != null && linechange_list.Count > 0)
            {
                foreach (string t in linechange_list)
                {
                    string[] g = t.Split('_');
                    if (g.Length >= 3)
                    {
                        r_n4.Add(int.Parse(g[0]));
                        r_n5.Add("</CHAR></TEXT></P><P ParaShape=\"" + g[1] + "\" Style=\"0\"><TEXT CharShape=\"" + g[2] + "\"><CHAR>");
                    }
                }
            }
            // builder1 collects the whole document. builder2 is scratch space for the header, each
            // row and the tail. t5 holds one cell. t6 holds the body rows of one table before the
            // table-wide replacements. The capacities are only starting sizes.
            StringBuilder builder1 = new StringBuilder(1000000);
            StringBuilder builder2 = new StringBuilder(100000);
            StringBuilder t5 = new StringBuilder(10000);
            StringBuilder t6 = new StringBuilder(50000);
            // t0 is the table header template and t1 the row template. t2 is the row template for
            // every row after the first, used only when t2is is set.
            string ret0 = get_fromfile(pjjf + "t0");
            string ret1 = get_fromfile(pjjf + "t1");
            string ret2 = "";
            if (t2is)
            {
                ret2 = get_fromfile(pjjf + "t2");
            }
            List<string> ret4 = new List<string>();
            // Per-cell templates are needed only when cells are merged or split. If cellfile_list
            // is given, each entry is loaded into ret4. Otherwise cellfile_list is replaced by
            // get_celllist on the row template, and ret4 stays empty, so the entries themselves
            // serve as cell text further down.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int j = 0; j < cellfile_list.Count; j++)
                    {
                        ret4.Add(get_fromfile(cellfile_list[j]));
                    }
                }
                else
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(ret2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(ret1);
                    }
                }
            }

            builder1.Append(get_fromfile(pjjf + "a"));
            // Each page-head entry is "search ヲ value". Unlike the table header and tail
            // replacements, the search part is used as-is rather than passed through get_text.
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                foreach (string t in replace_pagehead)
                {
                    string[] g = t.Split('ヲ');
                    if (g.Length >= 2)
                    {
                        builder1.Replace(g[0], get_text(g[1]).Replace(r_n,r_n2));
                    }
                }
            }
            // The font setting is split on 'ロ' and needs at least seven parts. Parts 0–3 rename
            // the font faces with Ids 2, 1, 3 and 0, and parts 5 and 6 replace the two face
            // colours.
            if (apply_userfont)
            {
                string font = "";
                if (dataload_path == "")
                {
                    font = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont");
                }
                else
                {
                    font = IniControl.getIni(".\\" + dataload_path + "\\printhml.ini", "gyangsic", "gfont");
                }
                string[] font2 = font.Split('ロ');
                if (font2.Length >= 7)
                {
                    builder1.Replace("Id=\"2\" Name=\"맑은 고딕\"", "Id=\"2\" Name=\"" + font2[0] + "\"");
                    builder1.Replace("Id=\"1\" Name=\"돋움\"", "Id=\"1\" Name=\"" + font2[1] + "\"");
                    builder1.Replace("Id=\"3\" Name=\"바탕\"", "Id=\"3\" Name=\"" + font2[2] + "\"");
                    builder1.Replace("Id=\"0\" Name=\"굴림\"", "Id=\"0\" Name=\"" + font2[3] + "\"");
                    // Both colours are first swapped for temporary markers. This stops the second
                    // colour replace from hitting the text the first one just wrote, for example
                    // when the first new colour equals the second original value.
                    builder1.Replace("FaceColor=\"15198183\"", "レf배경색1レ");
                    builder1.Replace("FaceColor=\"15987699\"", "レf배경색2レ");
                    builder1.Replace("レf배경색1レ", "FaceColor=\"" + font2[5] + "\"");
                    builder1.Replace("レf배경색2レ", "FaceColor=\"" + font2[6] + "\"");
                }
            }
            // Each entry of nae is one table. The lists indexed by j (table_tail_linenum, and
            // endCol_Addr when used) must have an entry for every table. nonumber needs at least 3
            // characters and auto_search at least 8.
            for (int j = 0; j < nae.Count; j++)
            {
                if (j > 0)
                {
                    builder1.Append(pagebreakb);
                }
                List<string> builder9 = nae[j];
                // builder10 is the total row count of the table: start index, plus tail rows, plus
                // the data rows times the rows each entry spans. For example, 2 + 1 + 10 × 1 = 13,
                // so the last row address is 12.
                int builder10 = rowaddr_st_idx + table_tail_linenum[j] + (builder9.Count * onerow_num);

                // The row height spreads the spare table height over the lines, then is capped.
                // Example for portrait with the defaults: 10 lines × 1366 = 13660. 62000 − 13660 =
                // 48340, and 48340 / 10 = 4834, giving 6200, which is capped to 2600. With 40
                // lines: 62000 − 54640 = 7360, 7360 / 40 = 184, giving 1550.
                int height = 1366;
                if (adj_height && builder9.Count > 0)
                {
                    // line_height, table_max_height and maxlineheight are parameters. Once a
                    // default is filled in here, it stays for the later tables too.
                    if (line_height == 0)
                    {
                        line_height = height;
                    }
                    int height19 = builder9.Count;
                    if (extra_lines != null && extra_lines.Length > j)
                    {
                        height19 += extra_lines[j];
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
                    int height22 = height19 * line_height;
                    int height23 = table_max_height - height22;
                    if (height23 > 10)
                    {
                        int height20 = height23 / height19;
                        height = line_height + height20;
                    }
                    else
                    {
                        if (line_height != 0)
                        {
                            height = line_height;
                        }
                        else if (height23<-10)
                        {
                            height = line_height + 400;
                        }
                    }
                    if (maxlineheight <= 0)
                    {
                        maxlineheight = 2600;
                    }
                    if (height > maxlineheight)
                    {
                        height = maxlineheight;
                    }
                }

                // This finds runs of equal values in each merge column. hapidx holds
                // "firstRow_column" for each run, and heightlist holds its span, which is the run
                // length times onerow_num. dlfksltj holds "row_column" for the later rows of a
                // run, whose cells are left out. Example with onerow_num 1 and values A, A, B: row
                // 0 gets span 2, row 1 is skipped, and B alone is not recorded.
                List<string> hapidx = new List<string>();
                List<int> heightlist = new List<int>();
                List<string> dlfksltj = new List<string>();
                if(hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int k = 0; k < hapcolum_idx_list.Count; k++)
                    {
                        int hapcolum_idx = -1;
                        int hapnum = onerow_num;
                        string repval = "はzzz";
                        int hapcolum_idx2 = hapcolum_idx_list[k];
                        for(int l = 0; l < builder9.Count; l++)
                        {
                            // Every data line must have a 'も'-separated field at each merge column
                            // index, or the indexer throws.
                            string hapval = builder9[l].Split('も')[hapcolum_idx2];
                            if (repval == hapval)
                            {
                                hapnum = hapnum + onerow_num;
                                dlfksltj.Add(l.ToString() + "_" + hapcolum_idx2.ToString());
                            }
                            else
                            {
                                if (repval != "はzzz" && hapnum != onerow_num)
                                {
                                    hapidx.Add(hapcolum_idx.ToString() + "_" + hapcolum_idx2.ToString());
                                    heightlist.Add(hapnum);
                                }
                                hapcolum_idx = l;
                                hapnum = onerow_num;
                                repval = hapval;
                            }
                        }
                        // The last run in the column is flushed here, because the loop records a
                        // run only when a different value follows it.
                        if(repval != "はzzz" && hapnum != onerow_num)
                        {
                            hapidx.Add(hapcolum_idx.ToString() + "_" + hapcolum_idx2.ToString());
                            heightlist.Add(hapnum);
                        }
                    }
                }
                
                // Each header replacement is "search ヲ value", with both parts passed through
                // get_text. The value's line breaks are converted into paragraph markup.
                builder2.Append(ret0);
                if (replace_tablehead != null && replace_tablehead.Count > j)
                {
                    foreach (string t in replace_tablehead[j])
                    {
                        string[] g = t.Split('ヲ');
                        if (g.Length >= 2)
                        {
                            builder2.Replace(get_text(g[0]), get_text(g[1]).Replace(r_n, r_n2));
                        }
                    }
                }

                // The auto_search flags choose between two ways of patching. With '1', the first
                // attribute found is rewritten whatever its value. Otherwise, the template's fixed
                // literal (such as RowCount="6") and its ム marker are replaced.
                if (auto_search[2]=='1')
                {
                    string builder2rowcount = find_xmlxx_stringbuilder(builder2, "RowCount=\"");
                    if (builder2rowcount != "")
                    {
                        builder2.Replace(builder2rowcount, "RowCount=\"" + builder10.ToString() + "\"");
                    }
                }
                else
                {
                    builder2.Replace("RowCount=\"6\"", "RowCount=\"" + builder10.ToString() + "\"");
                    builder2.Replace("ム로카", builder10.ToString());
                }
                // With auto_search[3] set, the first EndRowAddr found gets the last row index. Any
                // remaining EndRowAddr="5" then gets one less than that.
                int rowcount = builder10 - 1;
                if (auto_search[3] == '1')
                {
                    string builder2rowcount = find_xmlxx_stringbuilder(builder2, "EndRowAddr=\"");
                    if (builder2rowcount != "")
                    {
                        builder2.Replace(builder2rowcount, "EndRowAddr=\"" + rowcount.ToString() + "\"");
                    }
                    int builder3 = builder10 - 2;
                    builder2.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + builder3.ToString() + "\"");
                }
                else
                {
                    builder2.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowcount.ToString() + "\"");
                    builder2.Replace("ム셀존로", rowcount.ToString());
                }
                // The end column address is set per table only for tables without tail rows, and
                // only when endCol_Addr is given.
                if (table_tail_linenum[j] == 0 && endCol_Addr!=null)
                {
                    if (auto_search[3] == '1')
                    {
                        string builder2rowcount = find_xmlxx_stringbuilder(builder2, "EndColAddr=\"");
                        if (builder2rowcount != "")
                        {
                            builder2.Replace(builder2rowcount, "EndColAddr=\"" + endCol_Addr[j] + "\"");
                        }
                    }
                    else
                    {
                        builder2.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[j] + "\"");
                        builder2.Replace("ム셀존콜", endCol_Addr[j]);
                    }
                }

                // With nonumber[0] set, each bare レ in the header takes the next head value in
                // order, and there must be at least as many values as markers. Otherwise, the
                // numbered markers are replaced from the highest index down, so "レ10" is filled
                // before "レ1" could match its prefix.
                if (nonumber[0]=='1')
                {
                    int count7 = 0;
                    for(int k = 0; k < builder2.Length; k++)
                    {
                        if (builder2[k]=='レ')
                        {
                            builder2.Replace("レ", get_text(nae_tablehead[j][count7]).Replace(r_n, r_n2), k, 1);
                            count7++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > j)
                {
                    for (int k = nae_tablehead[j].Count - 1; k >= 0; k--)
                    {
                        builder2.Replace("レ" + k.ToString(), get_text(nae_tablehead[j][k]).Replace(r_n, r_n2));
                    }
                }
                // The year, grade, class and semester markers are replaced after the head values,
                // so they are also filled when they occur inside inserted values.
                builder2.Replace("20○○", hakyundo);
                builder2.Replace("○학년", hakyun + "학년");
                builder2.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    builder2.Replace("○학기", hakgi + "학기");
                }
                builder1.Append(builder2);
                builder2.Clear();

                // rowadd1 is the running row address written into each row. rowaddlist1 holds the
                // template addresses of the t1 pattern. rowaddlist2 holds those of the t2 pattern,
                // shifted by onerow_num.
                int rowadd1 = rowaddr_st_idx;
                List<int> rowaddlist1 = new List<int>();
                List<int> rowaddlist2 = new List<int>();
                for(int k = 0; k < onerow_num; k++)
                {
                    rowaddlist1.Add(k + rowaddr_st_idx);
                    rowaddlist2.Add(k + rowaddr_st_idx + onerow_num);
                }
                for(int l = 0; l < builder9.Count; l++)
                {
                    List<int> rowaddlist3 = rowaddlist1;
                    string pattern1 = ret1;
                    // With t2is, only the first data line uses t1. Every later line uses t2 and
                    // its shifted template addresses.
                    if(t2is && l != 0)
                    {
                        pattern1 = ret2;
                        rowaddlist3 = rowaddlist2;
                    }
                    if(cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        builder2.Append("<ROW>");
                        string[] builder9split = builder9[l].Split('も');
                        string[] bodersp1 = null;
                        string[] charsp1 = null;
                        string[] parasp1 = null;
                        // Per-row style lists are used only when they have one list per table and
                        // the current table's list covers every row. Each entry is a 'も'-separated
                        // list with one value per cell.
                        if(cellborderfill_list!=null && cellborderfill_list.Count == nae.Count && cellborderfill_list[j].Count >= builder9.Count)
                        {
                            bodersp1 = cellborderfill_list[j][l].Split('も');
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[j].Count >= builder9.Count)
                        {
                            charsp1 = charshape_list[j][l].Split('も');
                        }
                        if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[j].Count >= builder9.Count)
                        {
                            parasp1 = parashape_list[j][l].Split('も');
                        }
                        // Cells are built one template at a time. Merge columns skip the
                        // continuation rows of a run, and the first row of a run takes the run's
                        // span as its RowSpan.
                        for (int m = 0; m < cellfile_list.Count; m++)
                        {
                            string conv1 = conv_2num(m);
                            int colspan = onerow_num;
                            if (hapcolum_idx_list != null && hapcolum_idx_list.Contains(m))
                            {
                                string hpval = l.ToString() + "_" + m.ToString();
                                if (dlfksltj.IndexOf(hpval) != -1)
                                {
                                    continue;
                                }
                                int hapidx1 = hapidx.IndexOf(hpval);
                                if (hapidx1 != -1)
                                {
                                    colspan = heightlist[hapidx1];
                                }
                            }
                            // When cell files were loaded, ret4 supplies the template. Otherwise,
                            // the cellfile_list entry itself is used.
                            t5.Append(ret4.Count > m ? ret4[m] : cellfile_list[m]);
                            if (auto_search[5] == '1')
                            {
                                string builder5rowspan = find_xmlxx_stringbuilder(t5, "RowSpan=\"");
                                if (builder5rowspan != "")
                                {
                                    t5.Replace(builder5rowspan, "RowSpan=\"" + colspan.ToString() + "\"");
                                }
                            }
                            else
                            {
                                t5.Replace("RowSpan=\"1\"", "RowSpan=\"" + colspan.ToString() + "\"");
                                t5.Replace("ム로스", colspan.ToString());
                            }
                            if (adj_height)
                            {
                                if(auto_search[4] == '1')
                                {
                                    string builder5height = find_xmlxx_stringbuilder(t5, "Height=\"");
                                    if (builder5height != "")
                                    {
                                        t5.Replace(builder5height, "Height=\"" + height.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    t5.Replace("Height=\"1366\"", "Height=\"" + height.ToString() + "\"");
                                    t5.Replace("ム높이", height.ToString());
                                }
                            }
                            // An empty style value still replaces the cell's marker: "2" is the
                            // default border, "3" the default character shape and "7" the default
                            // paragraph shape. In auto mode, the first matching attribute is
                            // rewritten instead.
                            if (bodersp1 != null && bodersp1.Length > m)
                            {
                                string builder5borderfilled = bodersp1[m];
                                if (builder5borderfilled != "")
                                {
                                    if (auto_search[0] == '1')
                                    {
                                        string builder5borderfilled2 = find_xmlxx_stringbuilder(t5, "<CELL BorderFill=\"");
                                        if (builder5borderfilled2 != "")
                                        {
                                            t5.Replace(builder5borderfilled2, "<CELL BorderFill=\"" + builder5borderfilled + "\"");
                                        }
                                    }
                                    else
                                    {
                                        t5.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + builder5borderfilled + "\"");
                                        t5.Replace("コ" + conv1, builder5borderfilled);
                                    }
                                }
                                else
                                {
                                    t5.Replace("コ" + conv1, "2");
                                }
                            }
                            if (charsp1 != null && charsp1.Length > m)
                            {
                                string builder5charshape = charsp1[m];
                                if (builder5charshape != "")
                                {
                                    if (auto_search[1] == '1')
                                    {
                                        string builder5charshape2 = find_xmlxx_stringbuilder(t5, "<TEXT CharShape=\"");
                                        if (builder5charshape2 != "")
                                        {
                                            t5.Replace(builder5charshape2, "<TEXT CharShape=\"" + builder5charshape + "\"");
                                        }
                                    }
                                    else
                                    {
                                        t5.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + builder5charshape + "\"");
                                        t5.Replace("よ" + conv1, builder5charshape);
                                    }
                                }
                                else
                                {
                                    t5.Replace("よ" + conv1, "3");
                                }
                            }
                            if (parasp1 != null && parasp1.Length > m)
                            {
                                string builderparshape = parasp1[m];
                                if (builderparshape != "")
                                {
                                    // The paragraph shape is searched automatically under the same
                                    // flag as the character shape, auto_search[1].
                                    if (auto_search[1] == '1')
                                    {
                                        string builderparshape2 = find_xmlxx_stringbuilder(t5, "<P ParaShape=\"");
                                        if (builderparshape2 != "")
                                        {
                                            t5.Replace(builderparshape2, "<P ParaShape=\"" + builderparshape + "\"");
                                        }
                                    }
                                    else
                                    {
                                        t5.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + builderparshape + "\"");
                                        t5.Replace("ろ" + conv1, builderparshape);
                                    }
                                }
                                else
                                {
                                    t5.Replace("ろ" + conv1, "7");
                                }
                            }
                            // A line made of the single marker "ロ" leaves the cell text markers
                            // unfilled. A column listed in linechange_list converts its line
                            // breaks with its own paragraph markup.
                            if (builder9split.Length > m && builder9[l] != "ロ")
                            {
                                int linechange1 = r_n4.IndexOf(m);
                                if (nonumber[1]=='1')
                                {
                                    if(linechange1 == -1)
                                    {
                                        t5.Replace("レ", get_text(builder9split[m]).Replace(r_n, r_n2));
                                    }
                                    else
                                    {
                                        t5.Replace("レ", get_text(builder9split[m]).Replace(r_n, r_n5[linechange1]));
                                    }
                                }
                                else
                                {
                                    if (linechange1 == -1)
                                    {
                                        t5.Replace("レ" + conv1, get_text(builder9split[m]).Replace(r_n, r_n2));
                                        // The plain index marker is also replaced only below ten
                                        // cells. With ten or more cells, "レ1" would also match the
                                        // start of "レ10".
                                        if (cellfile_list.Count < 10)
                                        {
                                            t5.Replace("レ" + m.ToString(), get_text(builder9split[m]).Replace(r_n, r_n2));
                                        }
                                    }
                                    else
                                    {
                                        t5.Replace("レ" + conv1, get_text(builder9split[m]).Replace(r_n, r_n5[linechange1]));
                                        if (cellfile_list.Count < 10)
                                        {
                                            t5.Replace("レ" + m.ToString(), get_text(builder9split[m]).Replace(r_n, r_n5[linechange1]));
                                        }
                                    }
                                }
                            }
                            builder2.Append(t5);
                            t5.Clear();
                        }
                        builder2.Append("</ROW>");
                    }
                    else
                    {
                        // Without merging or splitting, the whole row template is used at once.
                        // Its RowSpan marker always gets onerow_num.
                        int builder16 = onerow_num;
                        builder2.Append(pattern1);
                        builder2.Replace("ム로스", builder16.ToString());
                        if (adj_height)
                        {
                            if(auto_search[4] == '1')
                            {
                                string builder5height = find_xmlxx_stringbuilder(builder2, "Height=\"");
                                if (builder5height != "")
                                {
                                    builder2.Replace(builder5height, "Height=\"" + height.ToString() + "\"");
                                }
                            }
                            else
                            {
                                builder2.Replace("Height=\"1366\"", "Height=\"" + height.ToString() + "\"");
                                builder2.Replace("ム높이", height.ToString());
                            }
                        }
                        string[] builder9split = builder9[l].Split('も');
                        for (int m = 0; m < builder9split.Length; m++)
                        {
                            string conv1 = conv_2num(m);
                            // In this branch, border and character values are taken by column
                            // position from the table's list rather than per row.
                            if (cellborderfill_list != null && cellborderfill_list[j].Count >= builder9split.Length)
                            {
                                string builder17 = cellborderfill_list[j][m];
                                if (builder17 != "")
                                {
                                    builder2.Replace("コ" + conv1, builder17);
                                }
                                else
                                {
                                    builder2.Replace("コ" + conv1, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[j].Count >= builder9split.Length)
                            {
                                string builder18 = charshape_list[j][m];
                                if (builder18 != "")
                                {
                                    builder2.Replace("よ" + conv1, builder18);
                                }
                                else
                                {
                                    builder2.Replace("よ" + conv1, "3");
                                }
                            }
                            if (nonumber[1] != '1')
                            {
                                builder2.Replace("レ" + conv1, get_text(builder9split[m]).Replace(r_n, r_n2));
                            }
                        }
                        // Bare レ markers take the line's fields in order. A template with more
                        // markers than fields throws.
                        if (nonumber[1] == '1')
                        {
                            int count4 = 0;
                            for (int k = 0; k < builder2.Length; k++)
                            {
                                if (builder2[k] == 'レ')
                                {
                                    builder2.Replace("レ", get_text(builder9split[count4]).Replace(r_n, r_n2), k, 1);
                                    count4 = count4 + 1;
                                }
                            }
                        }
                    }
                    // In auto mode, the first RowAddr value is read from between its quotes
                    // ("RowAddr=\"7\"" gives 7). It and the next onerow_num − 1 values are
                    // renumbered from rowadd1. If the value does not parse, only that one
                    // attribute is rewritten, and rowadd1 moves on by one.
                    if (auto_search[6]=='1')
                    {
                        string builder2k = find_xmlxx_stringbuilder(builder2, "RowAddr=\"");
                        if(builder2k != "")
                        {
                            try
                            {
                                int k = int.Parse(builder2k.Replace('"', 'レ').Split('レ')[1]);
                                for (int m = 0; m < onerow_num; m++)
                                {
                                    builder2.Replace("RowAddr=\"" + k + "\"", "RowAddr=\"" + rowadd1.ToString() + "\"");
                                    k++;
                                    rowadd1++;
                                }
                            }
                            catch
                            {
                                builder2.Replace(builder2k, "RowAddr=\"" + rowadd1.ToString() + "\"");
                                rowadd1 = rowadd1 + 1;
                            }
                        }
                    }
                    else
                    {
                        // The fixed mode maps the template addresses onto rowadd1. For example,
                        // with a start of 2 and onerow_num 1, the rows get 2, 3, 4 and so on.
                        for (int k = 0; k < onerow_num; k++)
                        {
                            builder2.Replace("RowAddr=\"" + rowaddlist3[k] + "\"", "RowAddr=\"" + rowadd1.ToString() + "\"");
                            builder2.Replace("ム로에" + k, rowadd1.ToString());
                            rowadd1 = rowadd1 + 1;
                        }
                    }
                    // Per-row replacements are 'も'-separated "search ヲ value" pairs, applied to
                    // the finished row with the search text used as-is.
                    if(rownae_replace != null && rownae_replace[j].Count > l)
                    {
                        foreach(string t in rownae_replace[j][l].Split('も'))
                        {
                            string[] g = t.Split('ヲ');
                            if (g.Length >= 2)
                            {
                                builder2.Replace(g[0], get_text(g[1]).Replace(r_n, r_n2));
                            }
                        }
                    }
                    t6.Append(builder2);
                    builder2.Clear();
                }
                // The は-numbered markers are removed from the highest number down, so "は12" goes
                // before "は1" could strip its prefix. The bare は is removed last. Removal runs
                // only when dellhap_num is above zero.
                if (dellhap_num > 0)
                {
                    for (int k = dellhap_num; k >= 0; k--)
                    {
                        t6.Replace("は" + k, "");
                    }
                    t6.Replace("は", "");
                }
                // Table-wide replacements run on the assembled body. Both parts go through
                // get_text and line-break conversion.
                if (nae_replace != null && nae_replace.Count > j)
                {
                    foreach (string t in nae_replace[j])
                    {
                        string[] g = t.Split('ヲ');
                        if (g.Length >= 2)
                        {
                            t6.Replace(get_text(g[0]).Replace(r_n, r_n2), get_text(g[1]).Replace(r_n, r_n2));
                        }
                    }
                }
                builder1.Append(t6);
                t6.Clear();
                // A tail is added only when the table has tail rows. The second table takes tail2
                // when it is given, and every other table takes t3. Without a tail, only the table
                // closing tag is appended.
                if (table_tail_linenum[j] > 0)
                {
                    if (j == 1 && tail2 != "")
                    {
                        builder2.Append(get_fromfile(pjjf + tail2));
                    }
                    else
                    {
                        builder2.Append(get_fromfile(pjjf + "t3"));
                    }
                    
                    if (auto_search[7] == '1')
                    {
                        // The tail rows are renumbered in two passes through temporary へ tokens.
                        // This stops a new address from matching an old one that is still to come.
                        // For example, old addresses 5 and 6 with rowadd1 at 6 would otherwise
                        // both end up as 7.
                        string builder2k = find_xmlxx_stringbuilder(builder2, "RowAddr=\"");
                        if (builder2k != "")
                        {
                            try
                            {
                                List<string> builder6 = new List<string>();
                                int rowaddr = int.Parse(builder2k.Replace('"', 'レ').Split('レ')[1]);
                                for (int k = 0; k < table_tail_linenum[j]; k++)
                                {
                                    string replacement = "へ" + conv_2num(k);
                                    builder2.Replace("RowAddr=\"" + rowaddr + "\"", replacement);
                                    builder6.Add(replacement);
                                    rowaddr++;
                                }
                                for (int k = 0; k < table_tail_linenum[j]; k++)
                                {
                                    builder2.Replace(builder6[k], "RowAddr=\"" + rowadd1.ToString() + "\"");
                                    rowadd1++;
                                }
                            }
                            catch
                            {
                                builder2.Replace(builder2k, "RowAddr=\"" + rowadd1.ToString() + "\"");
                                rowadd1 = rowadd1 + 1;
                            }
                        }
                    }
                    else
                    {
                        for (int k = 0; k < table_tail_linenum[j]; k++)
                        {
                            builder2.Replace("RowAddr=\"5\"", "RowAddr=\"" + rowadd1.ToString() + "\"");
                            builder2.Replace("ム로에" + k, rowadd1.ToString());
                            rowadd1 = rowadd1 + 1;
                        }
                    }
                    if (replace_tabletail != null && replace_tabletail.Count > j)
                    {
                        foreach (string t in replace_tabletail[j])
                        {
                            string[] g = t.Split('ヲ');
                            if (g.Length >= 2)
                            {
                                builder2.Replace(get_text(g[0]), get_text(g[1]).Replace(r_n, r_n2));
                            }
                        }
                    }
                    // Tail values are filled the same way as the header values, either in order
                    // into bare レ or by number from the highest index down.
                    if(nonumber[2] == '1')
                    {
                        int builder8 = 0;
                        for (int k = 0; k < builder2.Length; k++)
                        {
                            if (builder2[k] == 'レ')
                            {
                                builder2.Replace("レ", get_text(nae_tabletail[j][builder8]).Replace(r_n, r_n2), k, 1);
                                builder8++;
                            }
                        }
                    }
                    else if (nae_tabletail != null && nae_tabletail.Count > j)
                    {
                        for (int k = nae_tabletail[j].Count - 1; k >= 0; k--)
                        {
                            builder2.Replace("レ" + k, get_text(nae_tabletail[j][k]).Replace(r_n, r_n2));
                        }
                    }
                    if (hakgi != "")
                    {
                        builder2.Replace("○학기", hakgi + "학기");
                    }
                    // The hours marker takes the number of data lines in the table.
                    builder2.Replace("○시간", builder9.Count + "시간");
                }
                else
                {
                    builder2.Append("</TABLE>");
                }
                builder1.Append(builder2);
                builder2.Clear();
            }
            builder1.Append(get_fromfile(pjjf + "b"));
            // An empty name becomes the default file name. Any other name gets ".hwp" appended
            // unless it already ends with it. Names of five characters or fewer always get the
            // suffix.
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length <= 5 || !(savefilename.Substring(savefilename.Length - 4) == ".hwp"))
                {
                    savefilename = savefilename + ".hwp";
                }
            }
            // The file is written relative to the working folder and opened with the shell when
            // ee_hwpopen is set.
            string savefilename2 = "hwp\\" + savefilename;
            StreamWriter writer17 = new StreamWriter(savefilename2);
            writer17.Write(builder1);
            writer17.Close();
            Cursor.Current = Cursors.Default;
            if (ee_hwpopen)
            {
                Process.Start(savefilename2);
            }
        }
        

        /// <summary>
        /// 12학년 테이블로 년단위 출력한 한글파일 만들기
        /// </summary>
        /// <param name="syear">년도</param>
        /// <param name="savefilename">저장할 파일명</param>
        public void hml_year_table_td_12hak(string syear, string savefilename)
        {
            // Forwards to the three-argument overload, with an empty string as the third argument.
            hml_year_table_td_12hak(syear, savefilename, "");
        }
    }
}
