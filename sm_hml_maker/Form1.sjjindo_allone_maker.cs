/*
 * Builds a word-processor document in HML markup by stitching together template fragments read
 * from a folder under dbpath_hml. The page head "a" comes first. Each entry of nae then becomes
 * one table: the t0 head, one row per record built from t1/t2 or from per-cell templates, and a
 * tail from t3 or tail2. The closing "b" comes last, and the text is written under hwp\. Marker
 * characters in the templates (レ, コ, よ, ヲ, ム-prefixed tokens) are swapped for data, row counts,
 * heights, border-fill ids and char-shape ids. A batch routine extracts each class's downloaded
 * archive into its own bin2 subfolder and points the shared sj_dbpath there while a generator
 * runs, then restores it. It clears ee_hwpopen so the generated files are collected and copied to
 * a chosen folder rather than opened one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Data.Odbc;
using System.Diagnostics;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    { 
        #region 진도표

        /// <summary>
        /// xml로 진도표 제작및 열기
        /// </summary>
        /// <param name="pjj">파일이름(저장 경로 이름)</param>
        /// <param name="nae">내용 List<세로내용[0]('も'구분)><가로데이터[0]('ロ'구분)><파일의 <TABLE>위치(를ヲ)텍스트값></세로데이터> 들어오는 값은 <TABLE>한개안에서 가로,세로가 추가됨</param>
        /// <param name="nae_tablehead">가로 1 머리제목 List<세로내용><텍스트값></param>
        /// <param name="nae_tabletail">가로 3 머리제목 List<세로내용><텍스트값></param>
        /// <param name="nae_replace"><테이블생성후 변경되는 값 nae_replace[0]"변경텍스트"ヲ"변경될텍스트"></param>
        /// <param name="replace_tablehead"><그림파일5,개체5 변경될 텍스트값 처리> nae_tableheadreplace[(옆줄)0]"변경텍스트"ヲ"변경될텍스트"></param>
        /// <param name="replace_tabletail">nae_tableheadreplace[(옆줄)0]"변경텍스트"ヲ"변경될텍스트"></param>
        /// <param name="savefilename">저장파일명</param>
        /// <param name="hapcolum_idx_list">합치기 기능 사용유무(RowSpan=を변경)를 사용할 열위치 0부터 시작 List<int> 값</param>
        /// <param name="adj_height">내용이 적어도 테두리선이 그대로 유지되는 기능 사용유무</param>
        /// <param name="garo">가로방향인지 여부</param>
        /// <param name="breakpage">페이지 넘김 기능 사용유무</param>
        /// <param name="nonumber">번호를 매겨주는 부분 사용a,가로1,가로3 사용1 or 미사용0</param>
        /// <param name="dellhap_num">0미사용 1~9 합치기된 열들의 셀크기가 0일경우 제거</param>
        /// <param name="auto_search">RowCount 등을 이용해 변경할 부분 찾기</param>
        /// <param name="rowaddr_st_idx">RowAddr 시작번호</param>
        /// <param name="cellborderfill_list">レ0~x 넣기전에 각 셀의 테두리 변경되는 값(음수를 이용해 원래 들어있던 값을 바꿔줌) List<세로구분><셀구분>모자라거나 없을경우 2처리</param>
        /// <param name="charshape_list">レ0~x 넣기전에 각 셀의 폰트중 글자모양 변경되는 값(음수를 이용해 원래 들어있던 값을 바꿔줌) List<세로구분><셀구분>모자라거나 없을경우 3처리</param>
        /// <param name="nae_pagehead">출력되는 테이블 강제로 윗쪽 머리 F형/S형변경 지정 처리</param>
        /// <param name="cellmust">셀기능 사용여부</param>
        /// <param name="cellfile_list">셀파일 리스트 지정</param>
        /// <param name="line_height">줄 높이 기본값 1366</param>
        /// <param name="table_max_height">표 높이 최대값</param>
        /// <param name="extra_lines">table0이 머리글라고 가정하고 table1 부터 레코드 수가 늘어났을때 높이를 줄이지 않음(그만큼 줄을 늘렸다고 가정함) 값 list[table1번] 값</param>
        /// <param name="t2is">t2파일 var값을 가질경우 true (같은표 다음페이지로 이어지는 표일경우)</param>
        /// <param name="onerow_num">셀기능에서 한레코드당 줄수 기본값 1</param>
        /// <param name="hakgi">1학기,2학기,1,2p파일은 학기입력 기능 추가</param>
        /// <param name="hakyun">학년입력기능</param>
        /// <param name="hakyundo">학년도입력기능</param>
        /// <param name="aban">반입력기능</param>
        /// <param name="dataload_path">hakyun,hakyundo,aban 입력시 읽어들일 ini 폴더</param>
        private string hml_maker_sjjindo_allone(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace)
        {
            // The wait cursor is set back to the default just before the finished file is
            // optionally opened.
            Cursor.Current = Cursors.WaitCursor;

            // 학기,학년,학년도,반편성 처리---------------------------------------------------------
            if (hakyun == "a") // 학년처리
            {
                // With an empty dataload_path the ini in the working directory is read. Otherwise
                // the same file name is read inside that subfolder.
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            // The school year comes from a different ini (inis.ini, section and key "ayear") than
            // the grade and class, which come from usd.ini.
            if (hakyundo == "a") // 학년도처리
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
            if (aban == "a") // 반처리
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }//---------------------------------------------------------

            // Every template piece (a, b, t0, t1, t2, t3, tail2) is read from this folder, so garo
            // switches the whole set to the landscape copies in the g subfolder.
            string savepath = dbpath_hml + pjj + "\\";
            if (garo == true)
            {
                savepath = dbpath_hml + pjj + "\\g\\";
            }
            // Emitted between tables. It closes the current paragraph and opens one with
            // PageBreak="true", so each table after the first starts a new page.
            string chPage = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (breakpage == false)
            {
                // Without page breaks, an empty paragraph is inserted instead, so the next table
                // follows on the same page after one blank line.
                chPage = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // Every CRLF in inserted text is replaced by this string. It closes the current
            // paragraph and opens a new one, so multi-line values become separate paragraphs. Only
            // the CharShape id of the new paragraph differs between the template sets below; 5 is
            // the default.
            string chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            if (pjj == "sjao2" && garo == false) // 연간진도 일반 처리
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";
            }
            else if (pjj == "sjao2_h1" & garo == true) // 연간진도 가로 처리
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"6\"><CHAR>";
            }
            else if (pjj == "sjao2_h2" && garo == false) // 연간진도 일반 처리
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"9\"><CHAR>";
            }
            else if (pjj == "sjao2_h2" & garo == true) // 연간진도 가로 처리
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            }
            else if (pjj == "sjao3" && garo == false) // 단원별총괄 줄간격 변경
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"7\"><CHAR>";
            }
            else if (pjj == "sjao3_h1" && garo == false) // 단원별총괄 줄간격 변경
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"9\"><CHAR>";
            }
            else if (pjj == "sjao3_h2" && garo == false) // 단원별총괄 줄간격 변경
            {
                chReturn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"9\"><CHAR>";
            }

            // The capacities are only starting sizes. stb1 collects the whole document, stbtemp1
            // holds one head, row or tail at a time, stbtemp2 one cell or the page head, and
            // stb_cell all rows of the current table.
            StringBuilder stb1 = new StringBuilder(100000 * 10); // 최종적으로 완성될 매크로문구용
            StringBuilder stbtemp1 = new StringBuilder(100000 * 1); // 임시로 만들 테이블 매크로문구용
            StringBuilder stbtemp2 = new StringBuilder(10000 * 1);
            StringBuilder stb_cell = new StringBuilder(50000);
            // t0 is the table head and t1 the row template. t2 replaces t1 for every record after
            // the first when t2is is set.
            string t0 = get_fromfile(savepath + "t0");
            string t1 = get_fromfile(savepath + "t1");
            string t2 = "";
            if (t2is == true)
            {
                t2 = get_fromfile(savepath + "t2");
            }
            List<string> cell_plus_list = new List<string>();

            // 셀기능 변경할 파일 먼저 읽기
            if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)) // 합치기 또는 셀기능 사용시만 파일 읽어들임
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cell_plus_list.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else
                {
                    if (t2is == true) // t2 즉 이전 페이지가 있다면
                    {
                        cellfile_list = get_celllist(t2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(t1);
                    }
                }
            }

            // 페이지 윗쪽 머리제목 변경 처리
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                // The page-head placeholders are ヲ0…ヲn. They are replaced from the highest index
                // down so that, for example, ヲ10 is consumed before ヲ1 could match its first two
                // characters.
                stbtemp2.Append(get_fromfile(savepath + "a"));
                for (int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    stbtemp2.Replace("ヲ" + i, nae_pagehead[i]);
                }
                stb1.Append(stbtemp2);
                stbtemp2.Clear();
            }
            else
            {
                stb1.Append(get_fromfile(savepath + "a"));
            }


            // 표를 반복 생성하는 부분 -------------------------------------------------------

            for (int i = 0; i < nae.Count; i++) // 테이블 만들기
            {
                // 중간에 PageBreak,ColumnBreak 추가 처리
                if (i > 0)
                {
                    // Placed before every table except the first, so no break precedes the first
                    // table.
                    stb1.Append(chPage);
                }

                // 개체 줄수에 따른 높이 맞추기
                List<string> read_area = nae[i];
                // Total rows = header rows (rowaddr_st_idx doubles as the first data row address)
                // + tail rows + records × rows per record. Example: 2 + 1 + 10 × 1 = 13.
                // table_tail_linenum needs an entry for every table.
                int rowcount = rowaddr_st_idx + table_tail_linenum[i] + read_area.Count * onerow_num;
                int k_height = 1366; // HWP 에서 표의 줄수 1줄일때 세로 높이
                // Stretches short tables so the border still fills the page. The space left under
                // table_max_height is shared out over the lines and capped at 2600. Example: 40
                // lines of 1366 in 62000 leaves 7360, which gives 184 extra per line and a height
                // of 1550. With 20 lines the result would be 3100, which is capped to 2600.
                if (adj_height == true && read_area.Count > 0)
                {
                    // The zero defaults are written back into the parameters, so they also apply
                    // to every later table.
                    if (line_height == 0) { line_height = 1366; }
                    int linecount = read_area.Count;
                    // Extra lines count as rows already present, so a table with more records than
                    // its template is not squeezed further.
                    if (extra_lines != null && extra_lines.Length > i) { linecount += extra_lines[i]; } 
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
                    int temphei = linecount * line_height;
                    int leftsize = table_max_height - temphei;
                    // When the leftover is within ±10, k_height stays at 1366 whatever line_height
                    // is. An overflow of more than 10 adds a fixed 400 instead.
                    if (leftsize > 10)
                    {
                        int giveheight = leftsize / linecount;
                        k_height = line_height + giveheight;
                    }
                    else if (leftsize < -10)
                    {
                        k_height = line_height + 400;
                    }
                    if (k_height > 2600) { k_height = 2600; }
                }

                // 합치기 할 셀번호 처리
                List<string> sum_z = new List<string>();
                List<int> sum_aa = new List<int>();
                List<string> skip_cell = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int y = 0; y < hapcolum_idx_list.Count; y++) // 합치기 셀 구하기
                    {
                        int z_st = -1;
                        int aa_val = onerow_num;
                        // The sentinel marks "no previous value", so the first record never closes
                        // a run. A run of one record (aa_val still onerow_num) is not recorded.
                        string before_str = "はzzz";
                        int hapnum = hapcolum_idx_list[y];
                        for (int x = 0; x < read_area.Count; x++)
                        {
                            string[] readcon = read_area[x].Split('も');
                            // Every record must have at least hapnum+1 cells, or indexing throws.
                            // The column index is later matched against the cell-file index x.
                            string now_str = readcon[hapnum];
                            if (before_str == now_str)
                            {
                                aa_val = aa_val + onerow_num;
                                skip_cell.Add(x + "_" + hapnum); // 건너 뛰어야 할 셀번호
                            }
                            else
                            {
                                if (before_str != "はzzz" && aa_val != onerow_num)
                                {
                                    sum_z.Add(z_st + "_" + hapnum);
                                    sum_aa.Add(aa_val);
                                }
                                z_st = x;
                                aa_val = onerow_num;
                                before_str = now_str;
                            }
                        }
                        // Closes a run that reaches the last record, which the loop itself never
                        // flushes.
                        if (before_str != "はzzz" && aa_val != onerow_num)
                        {
                            sum_z.Add(z_st + "_" + hapnum);
                            sum_aa.Add(aa_val);
                        }
                    }
                }

                stbtemp1.Append(t0);

                // Each entry is an "old ヲ new" pair. Both sides go through get_text and the CRLF
                // conversion before replacing in the head only.
                if (replace_tablehead != null && replace_tablehead.Count > i) // 머리제목 변경한 텍스트값 변경 처리
                {
                    foreach (string txt in replace_tablehead[i])
                    {
                        string[] txttxt = txt.Split('ヲ');
                        stbtemp1.Replace(get_text(txttxt[0]).Replace("\r\n", chReturn), get_text(txttxt[1]).Replace("\r\n", chReturn));
                    }
                }

                // auto_search is read as a flag string by position: 0 border fill, 1 char shape, 2
                // RowCount, 3 EndRowAddr, 4 Height, 5 RowSpan, 6 row RowAddr, 7 tail RowAddr. "1"
                // replaces the attribute text returned by find_xmlxx_stringbuilder in all its
                // occurrences. Any other character replaces a fixed literal value and a ム token.
                // The string needs at least 8 characters.
                if (auto_search[2].ToString() == "1")
                {
                    string temp = find_xmlxx_stringbuilder(stbtemp1, "RowCount=\"");
                    if (temp != "")
                    {
                        stbtemp1.Replace(temp, "RowCount=\"" + rowcount + "\"");
                    }
                }
                else
                {
                    stbtemp1.Replace("RowCount=\"6\"", "RowCount=\"" + rowcount + "\"");
                    stbtemp1.Replace("ム로카", rowcount.ToString()); // 파일의 RowCount 값을 자동 변경하기 위한 변수임
                }
                

                // The last row index is one less than the count, e.g. 13 rows give 12.
                int rowaddr_ed_i = rowcount - 1;
                if (auto_search[3].ToString() == "1")
                {
                    string temp = find_xmlxx_stringbuilder(stbtemp1, "EndRowAddr=\"");
                    if (temp != "")
                    {
                        stbtemp1.Replace(temp, "EndRowAddr=\"" + rowaddr_ed_i + "\"");
                    }
                }
                else
                {
                    stbtemp1.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowaddr_ed_i + "\"");
                    stbtemp1.Replace("ム셀존로", rowaddr_ed_i.ToString());
                }

                // nonumber is read as three flags: head, rows, tail. "1" fills bare レ markers in
                // scan order from the list, so the head must not hold more レ than nae_tablehead[i]
                // has items.
                if (nonumber[0].ToString() == "1")
                {
                    int replace_i = 0;
                    for (int i2 = 0; i2 < stbtemp1.Length; i2++)
                    {
                        if (stbtemp1[i2].ToString() == "レ")
                        {
                            stbtemp1.Replace("レ", get_text(nae_tablehead[i][replace_i]).Replace("\r\n", chReturn), i2, 1);
                            replace_i++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > i)
                {
                    // Numbered markers are replaced from the highest index down, so レ10 is handled
                    // before レ1 can match its prefix.
                    for (int i2 = nae_tablehead[i].Count - 1; i2 >= 0; i2--)
                    {
                        stbtemp1.Replace("レ" + i2, get_text(nae_tablehead[i][i2]).Replace("\r\n", chReturn));
                    }
                }
                // These placeholders are replaced whether or not the values came from ini. The
                // semester is only touched when hakgi is non-empty.
                stbtemp1.Replace("20○○", hakyundo);
                stbtemp1.Replace("○학년", hakyun + "학년");
                stbtemp1.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    stbtemp1.Replace("○학기", hakgi + "학기");
                }


                // The finished head goes into the document directly after the page break, before
                // any rows.
                stb1.Append(stbtemp1);
                stbtemp1.Clear();



                // 1줄당 n 줄의 내용변경-(셀기능)-------------------------------------------------------------------

                int start_rowaddr_st = rowaddr_st_idx;
                // aray_a lists the addresses one record occupies in t1. aray_b is the same shifted
                // by onerow_num and is used for rows taken from t2. Example: start 2, onerow_num 2
                // give [2,3] and [4,5].
                List<int> aray_a = new List<int>();  // RowAddr용
                List<int> aray_b = new List<int>();  // RowAddr용
                for (int ra = 0; ra < onerow_num; ra++) { aray_a.Add(ra + rowaddr_st_idx); aray_b.Add(ra + rowaddr_st_idx + onerow_num); }

                for (int y = 0; y < read_area.Count; y++)
                {
                    List<int> user_aray = aray_a;
                    string t1temp = t1;
                    // The first record always uses t1. Only later records switch to t2, and only
                    // in the non-cell path, since the cell path uses the cell templates instead.
                    if (t2is == true && y != 0)
                    {
                        t1temp = t2;
                        user_aray = aray_b;
                    }

                    // 셀기능 작동
                    if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        stbtemp1.Append("<ROW>"); // 한줄 시작

                        string[] read_multi = read_area[y].Split('も'); // 가로 1줄에 해당하는 n 개의 셀
                        string[] cellborderfill_one = null;
                        string[] charshape_one = null;
                        // Per-cell styles in cell mode are used only when the list has one entry
                        // per table. They are then indexed by record y, each entry a も-separated
                        // string with one value per cell.
                        if(cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            cellborderfill_one = cellborderfill_list[i][y].Split('も'); // 한줄에 해당하는 n 개의 셀의 정보
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            charshape_one = charshape_list[i][y].Split('も'); // 한줄에 해당하는 n 개의 셀의 정보
                        }

                        for (int x = 0; x < cellfile_list.Count; x++) // 셀파일 갯수만큼 반복
                        {
                            // The suffix that conv_2num returns for cell index x names this cell's
                            // コ, よ and レ placeholders.
                            string nowreturn = conv_2num(x);
                            int summulti_onecell = onerow_num;
                            string mycell = y.ToString() + "_" + x.ToString();
                            // A cell covered by a merge above emits nothing, because stbtemp2
                            // stays empty and the empty text is appended at the end of the loop.
                            if (skip_cell.IndexOf(mycell) == -1)
                            {
                                int sum_idx = sum_z.IndexOf(mycell);
                                if (sum_idx != -1)
                                {
                                    summulti_onecell = sum_aa[sum_idx];
                                }
                                // Either the file contents read earlier or, when no files were
                                // given, the template text returned by get_celllist.
                                stbtemp2.Append(cell_plus_list.Count > x ? cell_plus_list[x] : cellfile_list[x]);
                                if (auto_search[5].ToString() == "1")
                                {
                                    string temp = find_xmlxx_stringbuilder(stbtemp2, "RowSpan=\"");
                                    if (temp != "")
                                    {
                                        stbtemp2.Replace(temp, "RowSpan=\"" + summulti_onecell + "\"");
                                    }
                                }
                                else
                                {
                                    stbtemp2.Replace("RowSpan=\"1\"", "RowSpan=\"" + summulti_onecell + "\"");
                                    stbtemp2.Replace("ム로스", summulti_onecell.ToString());
                                }

                                if (adj_height == true)
                                {
                                    if (auto_search[4].ToString() == "1")
                                    {
                                        string temp = find_xmlxx_stringbuilder(stbtemp2, "Height=\"");
                                        if (temp != "")
                                        {
                                            stbtemp2.Replace(temp, "Height=\"" + k_height + "\"");
                                        }
                                    }
                                    else
                                    {
                                        stbtemp2.Replace("Height=\"1366\"", "Height=\"" + k_height + "\"");
                                        stbtemp2.Replace("ム높이", k_height.ToString());
                                    }
                                }

                                // A non-empty value sets the border fill. An empty value only
                                // resets the コ token to "2" and leaves the attribute as it is.
                                // Cells beyond the row's list keep their template values.
                                if (cellborderfill_one != null && cellborderfill_one.Length > x)
                                {
                                    string cellborderfill_onecell = cellborderfill_one[x];
                                    if (cellborderfill_onecell != "")
                                    {
                                        if (auto_search[0].ToString() == "1")
                                        {
                                            string temp = find_xmlxx_stringbuilder(stbtemp2, "<CELL BorderFill=\"");
                                            if (temp != "")
                                            {
                                                stbtemp2.Replace(temp, "<CELL BorderFill=\"" + cellborderfill_onecell + "\"");
                                            }
                                        }
                                        else
                                        {
                                            stbtemp2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cellborderfill_onecell + "\"");
                                            stbtemp2.Replace("コ" + nowreturn, cellborderfill_onecell);
                                        }
                                    }
                                    else
                                    {
                                        stbtemp2.Replace("コ" + nowreturn, "2");
                                    }
                                }
                                // Same scheme for the character shape, with "3" as the reset value
                                // for an empty entry.
                                if (charshape_one != null && charshape_one.Length > x)
                                {
                                    string charshape_onecell = charshape_one[x];
                                    if (charshape_onecell != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string temp = find_xmlxx_stringbuilder(stbtemp2, "<TEXT CharShape=\"");
                                            if (temp != "")
                                            {
                                                stbtemp2.Replace(temp, "<TEXT CharShape=\"" + charshape_onecell + "\"");
                                            }
                                        }
                                        else
                                        {
                                            stbtemp2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + charshape_onecell + "\"");
                                            stbtemp2.Replace("よ" + nowreturn, charshape_onecell);
                                        }
                                    }
                                    else
                                    {
                                        stbtemp2.Replace("よ" + nowreturn, "3");
                                    }
                                }

                                // 번호 넣지 않을 경우도 있기때문에 length 체크 해줌
                                if (read_multi.Length > x && read_area[y] != "ロ") // 개체가 있을경우 ( ロ은 개체가 없는경우다)
                                {
                                    if (nonumber[1].ToString() == "1")
                                    {
                                        stbtemp2.Replace("レ", get_text(read_multi[x]).Replace("\r\n", chReturn));
                                    }
                                    else
                                    {
                                        stbtemp2.Replace("レ" + nowreturn, get_text(read_multi[x]).Replace("\r\n", chReturn));
                                    }
                                }
                            }
                            stbtemp1.Append(stbtemp2);
                            stbtemp2.Clear();
                        }
                        stbtemp1.Append("</ROW>");
                    }
                    else // 셀기능 미사용
                    {
                        // Without cell mode there is no merging, so RowSpan is always onerow_num
                        // and the whole row comes from the t1 or t2 template.
                        int summulti_onecell = onerow_num;

                        stbtemp1.Append(t1temp);
                        stbtemp1.Replace("ム로스", summulti_onecell.ToString()); // RowSpan 수정

                        if (adj_height == true)
                        {
                            if (auto_search[4].ToString() == "1")
                            {
                                string temp = find_xmlxx_stringbuilder(stbtemp1, "Height=\"");
                                if (temp != "")
                                {
                                    stbtemp1.Replace(temp, "Height=\"" + k_height + "\"");
                                }
                            }
                            else
                            {
                                stbtemp1.Replace("Height=\"1366\"", "Height=\"" + k_height + "\"");
                                stbtemp1.Replace("ム높이", k_height.ToString());
                            }
                        }
                        // 다중 레이블 적용
                        string[] read_multi = read_area[y].Split('も'); // 한줄에 해당하는 n 개의 셀
                        for (int x = 0; x < read_multi.Length; x++) // 셀변경
                        {
                            string nowreturn = conv_2num(x);
                            // Here the style lists are indexed by cell x, not by record, so every
                            // record of table i gets the same styles. The list must have at least
                            // as many entries as the record has cells.
                            if (cellborderfill_list != null && cellborderfill_list[i].Count >= read_multi.Length)
                            {
                                string cellborderfill_onecell = cellborderfill_list[i][x];
                                if (cellborderfill_onecell != "")
                                {
                                    stbtemp1.Replace("コ" + nowreturn, cellborderfill_onecell); // 셀테두리 변경
                                }
                                else
                                {
                                    stbtemp1.Replace("コ" + nowreturn, "2"); // 셀테두리 변경 없을경우 기본값으로
                                }                            
                            }
                            if (charshape_list != null && charshape_list[i].Count >= read_multi.Length)
                            {
                                string charshape_onecell = charshape_list[i][x];
                                if (charshape_onecell != "")
                                {
                                    stbtemp1.Replace("よ" + nowreturn, charshape_onecell); // 셀폰트 변경
                                }
                                else
                                {
                                    stbtemp1.Replace("よ" + nowreturn, "3"); // 셀폰트 변경 없을경우 기본값으로
                                }
                            }

                            // Numbered レ markers are filled only when auto-numbering is off.
                            // Otherwise the loop below fills bare レ in order.
                            if (nonumber[1].ToString() != "1") // 번호가 미사용 상태일때만 변경
                            {
                                stbtemp1.Replace("レ" + nowreturn, get_text(read_multi[x]).Replace("\r\n", chReturn));
                            }
                        }
                        if (nonumber[1].ToString() == "1") // 자동번호기능 일경우
                        {
                            int replace_i = 0;
                            // Each bare レ takes the next cell of this record. A row template with
                            // more レ than the record has cells makes read_multi throw.
                            for (int i2 = 0; i2 < stbtemp1.Length; i2++)
                            {
                                if (stbtemp1[i2].ToString() == "レ")
                                {
                                    stbtemp1.Replace("レ", get_text(read_multi[replace_i]).Replace("\r\n", chReturn), i2, 1);
                                    replace_i++;
                                }
                            }
                        }
                    }
                    

                    // RowAddr 순차로 만들기
                    if (auto_search[6].ToString() == "1")
                    {
                        string temp = find_xmlxx_stringbuilder(stbtemp1, "RowAddr=\"");
                        if (temp != "")
                        {
                            try
                            {
                                int address_1 = int.Parse(temp.Replace('"', '이').Split('이')[1]); // 잡아낸 값에서 RowAddr="4" 이런 포맷에서 4 부분 가져옴
                                for (int r = 0; r < onerow_num; r++) // n 개로 줄었을때 RowAddr 값 넣는 부분
                                {
                                    stbtemp1.Replace("RowAddr=\"" + address_1 + "\"", "RowAddr=\"" + start_rowaddr_st + "\""); // 값을 변경해줌
                                    address_1++;
                                    start_rowaddr_st++;
                                }
                            }
                            catch
                            {
                                stbtemp1.Replace(temp, "RowAddr=\"" + start_rowaddr_st + "\""); // 값을 변경해줌
                                start_rowaddr_st++;
                            }
                            
                        }
                    }
                    else
                    {
                        // The template addresses of this record (from t1 or t2) are renamed to the
                        // running counter. Example: start 2, onerow_num 1: the third record turns
                        // RowAddr="2" into RowAddr="4".
                        for (int r = 0; r < onerow_num; r++) // n 개로 줄었을때 RowAddr 값 넣는 부분
                        {
                            stbtemp1.Replace("RowAddr=\"" + user_aray[r] + "\"", "RowAddr=\"" + start_rowaddr_st + "\""); // 값을 변경해줌
                            stbtemp1.Replace("ム로에" + r, start_rowaddr_st.ToString());
                            start_rowaddr_st++;
                        }
                    }

                    // 표안 1줄 생성후 추가 처리
                    if (rownae_replace != null && rownae_replace[i].Count > y)
                    {
                        foreach (string tgReplace in rownae_replace[i][y].Split('も'))
                        {
                            string[] q = tgReplace.Split('ヲ');
                            stbtemp1.Replace(q[0], get_text(q[1]).Replace("\r\n", chReturn));
                        }
                    }

                    // The row is complete. stbtemp1 is cleared so the next record starts from a
                    // fresh template.
                    stb_cell.Append(stbtemp1);
                    stbtemp1.Clear();
                }//한줄-------------------------------------

                // 행 합치기 후 제거 처리--------------------------------------------------------------
                if (dellhap_num > 0)
                {
                    // Removes the は markers numbered dellhap_num down to 0, then any bare は left.
                    // Example: 3 removes は3, は2, は1 and は0, then は.
                    for (int x = dellhap_num; x >= 0; x--)
                    {
                        stb_cell.Replace("は" + x, "");
                    }
                    stb_cell.Replace("は", "");
                }


                // Table-wide edits run after all rows are built, so they can match text produced
                // by any row of this table but not by the head or tail.
                if (nae_replace != null && nae_replace.Count > i) // 텍스트값 변경 처리
                {
                    foreach (string txt in nae_replace[i])
                    {
                        string[] txttxt = txt.Split('ヲ');
                        stb_cell.Replace(get_text(txttxt[0]).Replace("\r\n", chReturn), get_text(txttxt[1]).Replace("\r\n", chReturn));
                    }
                }

                // The rows follow the head already in stb1. stb_cell is cleared so the next table
                // starts empty.
                stb1.Append(stb_cell); // 표 row와 cell 완성

                stb_cell.Clear();



                // 하단부 내용처리
                if ((i == 1) && tail2 != "") // 2번째중 tail2를 변형시켜 사용할 경우
                {
                    stbtemp1.Append(get_fromfile(savepath + tail2));
                }
                else
                {
                    stbtemp1.Append(get_fromfile(savepath + "t3"));
                }
                

                if (replace_tabletail != null && replace_tabletail.Count > i) // 하단부 TABLE 텍스트값 변경 처리
                {
                    foreach (string txt in replace_tabletail[i])
                    {
                        string[] txttxt = txt.Split('ヲ');
                        stbtemp1.Replace(get_text(txttxt[0]).Replace("\r\n", chReturn), get_text(txttxt[1]).Replace("\r\n", chReturn));
                    }
                }

                // Auto mode renames table_tail_linenum[i] consecutive addresses to temporary へ
                // tokens first and then writes the counter values. This keeps a newly written
                // address from being matched by a later rename. Example: tail rows 5,6 with
                // counter 6 become 6 and 7 rather than both 7. On a parse failure only the found
                // text is replaced once.
                if (auto_search[7].ToString() == "1")
                {
                    string temp = find_xmlxx_stringbuilder(stbtemp1, "RowAddr=\"");
                    if (temp != "")
                    {
                        try
                        {
                            List<string> row_search_list = new List<string>();
                            int start_row = int.Parse(temp.Replace('"', '이').Split('이')[1]);
                            for (int j = 0; j < table_tail_linenum[i]; j++)
                            {
                                string renamecell = "へ" + conv_2num(j);
                                stbtemp1.Replace("RowAddr=\"" + start_row + "\"", renamecell);
                                row_search_list.Add(renamecell);
                                start_row++;
                            }

                            for (int j = 0; j < table_tail_linenum[i]; j++)
                            {
                                stbtemp1.Replace(row_search_list[j], "RowAddr=\"" + start_rowaddr_st + "\"");
                                start_rowaddr_st++;
                            }

                        }
                        catch
                        {
                            stbtemp1.Replace(temp, "RowAddr=\"" + start_rowaddr_st + "\"");
                            start_rowaddr_st++;
                        }
                        
                    }
                }
                else
                {
                    // Example: start 2, one tail row and 10 one-line records leave the counter at
                    // 12. The tail row gets 12, which matches EndRowAddr = 13 − 1.
                    for (int j = 0; j < table_tail_linenum[i]; j++) // RowAddr 순차적으로 값 넣기
                    {
                        // Without search, every tail row in the template must read RowAddr="5";
                        // each pass gives the cells of row j the next address.
                        replace_row_sb(stbtemp1, j, "RowAddr=\"5\"", "RowAddr=\"" + start_rowaddr_st + "\"");
                        stbtemp1.Replace("ム로에" + j, start_rowaddr_st.ToString());
                        start_rowaddr_st++;
                    }
                }

                // Same numbering scheme as the head, filled from nae_tabletail for this table.
                if (nonumber[2].ToString() == "1")
                {
                    int replace_i = 0;
                    for (int i2 = 0; i2 < stbtemp1.Length; i2++)
                    {
                        if (stbtemp1[i2].ToString() == "レ")
                        {
                            stbtemp1.Replace("レ", get_text(nae_tabletail[i][replace_i]).Replace("\r\n", chReturn), i2, 1);
                            replace_i++;
                        }
                    }
                }
                else if (nae_tabletail != null && nae_tabletail.Count > i)
                {
                    for (int i2 = nae_tabletail[i].Count - 1; i2 >= 0; i2--)
                    {
                        stbtemp1.Replace("レ" + i2, get_text(nae_tabletail[i][i2]).Replace("\r\n", chReturn));
                    }
                }
                if (hakgi != "")
                {
                    stbtemp1.Replace("○학기", hakgi + "학기");
                }
                // The hours placeholder becomes the number of records in this table, e.g. 34
                // records give "34시간".
                stbtemp1.Replace("○시간", nae[i].Count + "시간");

                stb1.Append(stbtemp1);
                stbtemp1.Clear();
            }//테이블번호


            // The closing template ends the document after the last table.
            stb1.Append(get_fromfile(savepath + "b")); // 파일 완성부문-----------------------------------------------
            // An empty name becomes the default. A name that does not end in ".hwp" gets the
            // suffix, e.g. "plan" becomes "plan.hwp".
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (!(savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp"))
            {
                savefilename += ".hwp";
            }

            string hwpfilename = "hwp\\"; // 저장시키는 부분
            string whole_hwpfilename = hwpfilename + savefilename;
            // The path is relative to the working directory, so the hwp folder must exist there.
            // StreamWriter without an encoding argument writes UTF-8.
            StreamWriter ttt1 = new StreamWriter(whole_hwpfilename);
            ttt1.Write(stb1);
            ttt1.Close();

            Cursor.Current = Cursors.Default;

            // ee_hwpopen is shared state. The batch routine clears it so that generating many
            // files does not open each one.
            if (ee_hwpopen == true)
            {
                Process.Start(whole_hwpfilename);
            }


            // The relative path is returned so callers can collect and copy the generated files.
            return whole_hwpfilename;
        }

        private string fix_danj(string dan, bool sero, bool onepage)
        {
            // Each CR-separated line has its LF trimmed and all spaces removed. The text before
            // the last "(" is cut to 50 characters, or to 13 when sero or onepage is set, and the
            // parenthesised tail is kept whole. The lines are rejoined with CRLF and the final
            // CRLF is dropped. Example with sero: "Numbers and Operations (12)" becomes
            // "NumbersandOpe(12)". An empty input gives an empty result.
            string dan_fix = "";
            string[] dan_split = dan.Split('\r');
            foreach (string onedan in dan_split)
            {
                string dan_end = onedan.Trim('\n');
                dan_end = dan_end.Replace(" ", "");
                string dan_end2 = dan_end;
                string addtxt = "";

                int findstr = dan_end.LastIndexOf('(');
                if (findstr != -1)
                {
                    dan_end2 = dan_end.Substring(0, findstr);
                    addtxt = dan_end.Substring(findstr);
                }
                int sliceat = 50;
                if (sero)
                {
                    sliceat = 13;
                }
                else if ((!sero) && onepage)
                {
                    sliceat = 13;
                }
                if (dan_end2.Length > sliceat)
                {
                    dan_end2 = dan_end2.Substring(0, sliceat);
                }
                dan_fix += dan_end2 + addtxt + "\r\n";
            }
            dan_fix = dan_fix.TrimEnd('\n').TrimEnd('\r');
            return dan_fix;
        }

        // Replaces oldv with newv inside the row-th ROW element of sb only.
        private static void replace_row_sb(StringBuilder sb, int row, string oldv, string newv)
        {
            // The search runs on a snapshot. The builder is not changed until the final Replace,
            // so the indexes found stay valid for it.
            string s = sb.ToString();
            int start = -1;
            // Finds the (row+1)-th "<ROW>" by starting each search one past the previous match. If
            // the text has fewer rows, nothing is replaced.
            for (int r = 0; r <= row; r++)
            {
                start = s.IndexOf("<ROW>", start + 1, StringComparison.Ordinal);
                if (start < 0) { return; }
            }
            // The range ends at the next "</ROW>", or at the end of the text if none follows.
            // Replacement is limited to that range, so the same old value in other rows survives.
            int end = s.IndexOf("</ROW>", start, StringComparison.Ordinal);
            if (end < 0) { end = s.Length; }
            sb.Replace(oldv, newv, start, end - start);
        }

        public bool h_sjindo_selectban(string syear, string hakgi, string jj)
        {
            // nuga defaults to false.
            return h_sjindo_selectban(syear, hakgi, jj, false);
        }

        public bool h_sjindo_selectban(string syear,
            string hakgi, string jj, bool nuga)
        {
            List<string> makepath = new List<string>();
            // This stays false after the method returns, so later single-file generation in this
            // form does not open its result either.
            ee_hwpopen = false;
            // jj picks the dialog: "0" shows one form and "1" or "2" another. Cancelling either
            // returns false. Any other jj skips the dialog and generates nothing in the loop
            // below.
            if (jj == "0")
            {
                print_goyukgajung.pop_jindo_Form2 frmexport = new print_goyukgajung.pop_jindo_Form2();
                if (frmexport.ShowDialog() != DialogResult.OK) { return false; }
            }
            else if (jj == "1" || jj == "2")
            {
                print_goyukgajung.pop_jindo_Form3 frmexport = new print_goyukgajung.pop_jindo_Form3();
                if (frmexport.ShowDialog() != DialogResult.OK) { return false; }
            }

            List<string> ss = null;
            // The download helper gets different flags when syear is "0". A null list means the
            // download failed and nothing is generated.
            if (syear == "0")
            {
                ss = downweb_allbandb(syear, false, true, true);
            }
            else
            {
                ss = downweb_allbandb(syear, true, false, true);
            }
            if (ss == null)
            {
                return false;
            }


            if (!Directory.Exists("bin2")) { Directory.CreateDirectory("bin2"); }

            List<string> hakgili = new List<string>();
            if (hakgi == "0")
            {
                hakgili.Add("1");
                hakgili.Add("2");
            }
            else if (hakgi == "1")
            {
                hakgili.Add("1");
            }
            else if (hakgi == "2")
            {
                hakgili.Add("2");
            }
            else
            {
                hakgili.Add("1");
                hakgili.Add("2");
            }



            Cursor.Current = Cursors.WaitCursor;

            // gokgoki counts successful extractions and names each class's folder under bin2, so
            // every class gets its own folder.
            int gokgoki = 0;
            int uusd = 0;
            // sj_dbpath is shared with the generators, which read their data through it. It is
            // saved here and restored after the loop.
            string sj_dbpath_old = sj_dbpath;
            string unzip_password = "<zip-password>";
            kju_zip_class.kju_zip zipcls = new kju_zip_class.kju_zip();
            foreach (string s in ss)
            {
                uusd++;
                // Each list entry is a file name expected in .\allban. Missing files are skipped.
                string outfile = ".\\allban\\" + s;
                if (File.Exists(outfile))
                {
                    // The name is split on '_'. A first part of "0" is skipped, and the first part
                    // is passed as the class argument to the generators.
                    string[] bans = s.Split('_');
                    if (bans[0] != "0")
                    {
                        string bankan = conv_isnum_string(bans[1]);
                        if (bans.Length >= 2)
                        {
                            string dbfolder_ = ".\\bin2\\" + gokgoki;

                            try
                            {
                                // Failures are ignored here. The extraction below decides whether
                                // this class is processed.
                                Directory.CreateDirectory(dbfolder_);
                            }
                            catch
                            {
                            }

                            // Only a successful extraction switches sj_dbpath to the new folder
                            // and runs a generator. jj "0" uses one generator; "1" and "2" call
                            // h_sjjindo_allone with a different fourth argument. gokgoki advances
                            // only on success.
                            if (zipcls.unzip_files(outfile, dbfolder_, unzip_password))
                            {
                                sj_dbpath = dbfolder_;
                                if (jj == "0")
                                {
                                    makepath.Add(h_sjjindo_allsubj(bans[0], hakgi));
                                }
                                else if (jj == "1")
                                {
                                    makepath.Add(h_sjjindo_allone(bans[0], hakgi, nuga, false, true));
                                }
                                else if (jj == "2")
                                {
                                    makepath.Add(h_sjjindo_allone(bans[0], hakgi, nuga, true, true));
                                }
                                gokgoki++;
                            }
                        }
                    }
                }
            }
            // Restored once after the loop, so every generator above ran against its own extracted
            // folder.
            sj_dbpath = sj_dbpath_old;


            // The copy prompt appears only if at least one file was made. The method still returns
            // true when none were.
            if (makepath.Count > 0)
            {
                copy_file_ttofolder(makepath, "연간진도표 파일을 저장할 폴더를 선택하세요.", "선택한 폴더에 저장시켰습니다.", "연간진도표");
            }


            return true;
        }

        public void hml_edithwp_sj(string subj, List<string> dbnae, string hakgi)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Example: subject "국어", semester "1" gives "국어-진도표-1학기".
            string fn = subj + "-진도표-" + hakgi + "학기";
            List<string> t0path = new List<string>();
            string basepath = "sj_edithwp\\";
            // The template folder under sj_edithwp depends on the subject: "1" for 통합, "2" for any
            // subject containing "창체-", and "0" otherwise.
            if (subj == "통합")
            {
                basepath += "1";
            }
            else if (subj.Contains("창체-"))
            {
                basepath += "2";
            }
            else
            {
                basepath += "0";
            }

            List<List<string>> dblist = new List<List<string>>();
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();
            List<List<string>> rownae_replace = new List<List<string>>();
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> nae_pagehead = new List<List<string>>();
            List<int> hapcolum_idx_list = new List<int>();
            List<int> extra_lines = new List<int>();
            List<string> ifadding = new List<string>();

            // The whole list becomes a single table with no extra lines.
            dblist.Add(dbnae);
            extra_lines.Add(0);

            int hmlsize = 0;
            // A single "old ヲ new" pair that turns the ○○ placeholder into the subject and
            // semester, e.g. "국어-1학기".
            ifadding.Add("○○ヲ" + subj + "-" + hakgi + "학기");


            // The cursor is reset before the call, so the wait cursor only covers this setup.
            Cursor.Current = Cursors.Default;

            hml_maker(basepath, dblist, null, null, replace_tabletail, nae_replace, nae_tablehead, fn, hapcolum_idx_list, 
                false, false, true, "010", 0, "11111111", 1, extra_lines, "", 
                rownae_replace, nae_pagehead, null, true, null, 0, hmlsize, null, false, 1, 
                "", "", "", "", "", "4_4", null, null, null, 0, false, t0path, 
                ifadding);
        }

        #endregion
    }
}
