/*
 * Builds one word-processor XML document as text and writes it under the hwp folder. It takes
 * template fragments from a folder chosen by dbpath_hml, pjj and garo, fills their placeholder
 * markers, and then saves the result. The header fragment "a" comes first. Each entry of nae then
 * adds one table: the head fragment, one row per row string (from row templates or from per-cell
 * fragments), optional tail rows and a closing tag, with a page or paragraph break between tables.
 * The end fragment "bm", with embedded images, closes the document. The StringBuilders b, b2, brow
 * and tbrow are reused for every table, so each must be cleared once its text is appended to bigb.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// When true, the saved file is started with Process.Start as the very last step; otherwise
        /// the file is only written.
        /// </summary>
        bool ee_hwpopen = false;

        string ayear = "";

        /// <summary>
        /// Prefix joined straight onto pjj to form the template folder, so any folder name it holds
        /// needs its own trailing backslash; when empty, the folder is relative to the current
        /// directory.
        /// </summary>
        string dbpath_hml = "";

        /// <summary>
        /// Every nae entry is one table and every string in it is one row, with column fields
        /// separated by 'も'; replacement entries use "findヲreplacement". auto_search, nonumber and
        /// hjj are read as strings of '0'/'1' flags by character position, so they must be long
        /// enough for every index used (auto_search up to 6, hjj up to 5). table_tail_linenum needs
        /// an entry for every table.
        /// </summary>
        void hml_maker_weektable2(String pjj,
            List<List<string>> nae,
            List<List<string>> nae_tablehead,
            List<List<string>> nae_tabletail,
            List<List<string>> nae_replace,
            List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail,
            String savefilename,
            List<int> hapcolum_idx_list,
            bool adj_height,
            bool garo,
            bool breakpage,
            String nonumber,
            int dellhap_num,
            String auto_search, int rowaddr_st_idx, List<int> table_tail_linenum,
            String tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list,
            List<string> nae_pagehead, bool cellmust, List<String> cellfile_list, int line_height,
            int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi,
            string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark,
            string sff, string guljaeinfo, List<List<string>> parashape_list,
            float naefont, string bgidx, string font_nn)
        {
            //pjj : hwp				: 한글 매크로 폴더
            //savefilename : hwp/한글크기보정전.hwp : 저장 파일 이름
            //hapcolum_idx_list : 0,3 : 0,3열 합치기
            //nonumber : 00000000 : 배열로 각 항목에서 숫자 지우기

            //dellhap_num : 0
            //rowaddr_st_idx : 10
            //cellborderfill_list : 행마다 칸의 윗줄자 넣기 BorderFill

            //charshape_list : 행마다 칸의 글자 모양 CharShape
            //nae_pagehead : 모든 표의 위쪽에 들어갈 넣을 list<str>
            //cellmust : 강제로 모든 셀을 쓸 것인지 파일로 읽은 것을 shape에 넣을 것인지 
            //line_height : 한 줄 최소 높이
            //table_max_height : 표 한 페이지 최대 높이
            //extra_lines : 수업외 교과를 표에 넣을 때 높이를 계산하기위해 더해서 계산
            //t2is : 1행, 2행을 다르게 사용한다면
            //hakgi :: 항상 보이는 학기 대신 공란을 표시하는 ""(공란)을 필요로합니다
            //hakyun :: 항상 보이는 학년 대신 공란을 표시하는 ""(공란)을 필요로합니다
            //hakyundo :: 항상 보이는 학년도  대신 공란을 표시하는 ""(공란)을 필요로합니다
            //aban :: 항상 보이는 경우의 반 대신에 공란을 표시하려면 ""이 필요합니다.
            //dataload_path : 매크로 시간 파일 폴더
            //linechangeb : 2_3_| : 줄 바꿈의 ParaShape, CharShape와 새 개행 문자
            //rownae_replace : 행마다 찾기 바꾸기
            //endCol_Addr : 표마다 EndColAddr 값
            // hjj은 최하위 합계 사용 여부 hjj[0]이 사용되지 않음
            //viewmark은 보기 워터 마크를 볼 것인지
            //sff : 과목 속성 파일명 scf, scfb등
            //guljaeinfo : guljae, garoje 중 하나 // 글자 형식 파일명

            // naefont : 내용의 글자 크기
            Cursor.Current = Cursors.WaitCursor;

            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            // Same "a" convention, but the school year comes from inis.ini, section ayear, key
            // ayear.
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }
            // Same "a" convention for the class, read from the login section's aban key of
            // usd.ini.
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // All template fragments (t0, t1, t2, a, bm, t3*, g*, sff) are loaded from this folder
            // by bare file name.
            string tpath = dbpath_hml + pjj + "\\";

            if (garo)
            {
                // The garo layout uses the "g" subfolder, and further down it also lowers the
                // default page height limit from 62000 to 38000.
                tpath = dbpath_hml + pjj + "\\g\\";
            }

            // Inserted between tables: it closes the open paragraph and starts a new one with
            // PageBreak="true", so each table after the first begins on a new page.
            string pagebreak = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";

            // Line separator searched for in incoming text; each occurrence becomes one of the
            // paragraph-break strings below, so a multi-line value turns into several paragraphs
            // inside its cell.
            string gap = "\r\n";

            if (!breakpage)
            {
                // Without breakpage, tables are separated only by an empty paragraph, so they
                // follow each other on the same page when space allows.
                pagebreak = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }

            // ParaShape\"... 한 줄 뛰고 백 문자열
            string ggh = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"26\"><CHAR>";
            // ggg is used for column 3 of a morning-activity row, ggh2 for column 0, and ggggg for
            // the wrapped column 5; they differ only in their ParaShape and CharShape numbers.
            string ggg = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"26\"><CHAR>";
            string ggh2 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            string ggggg = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            
            // 줄 바꾸기 문자 바꾸기
            if (linechangeb != "")
            {
                // linechangeb holds "ParaShape_CharShape_separator"; for example "2_3_|" makes ggh
                // open paragraphs with ParaShape 2 and CharShape 3 and makes "|" the line
                // separator instead of CRLF. With only two fields the separator stays CRLF.
                string[] linec = linechangeb.Split('_');
                if (linec.Length >= 2)
                {
                    ggh = "</CHAR></TEXT></P><P ParaShape=\"" + linec[0] + "\" Style=\"0\"><TEXT CharShape=\"" + linec[1] + "\"><CHAR>";
                }
                if (linec.Length >= 3)
                {
                    gap = linec[2];
                }
            }

            // 결과 파일의 초기 값까지 쓰여있는
            StringBuilder bigb = new StringBuilder(1000000);
            // 찾기 바꾸기 파일 읽기
            StringBuilder b = new StringBuilder(100000);
            // 셀 읽기
            StringBuilder b2 = new StringBuilder(10000);
            // 행 읽기
            StringBuilder brow = new StringBuilder(50000);
            // 표 안의 모든 행
            StringBuilder tbrow = new StringBuilder(50000);

            //file0 : 표 머리, file1 : 1행, file2 : 2행 이후
            String file0 = get_fromfile(tpath + "t0");
            // file1 is the row template for the first row of every table; file2 replaces it for
            // the second and later rows only when t2is is set, and otherwise stays empty and
            // unused.
            String file1 = get_fromfile(tpath + "t1");
            String file2 = "";

            if (t2is)
            {
                file2 = get_fromfile(tpath + "t2");
            }

            // 셀 파일을 읽어야 하는 경우 cell_filename에 파일 넣어
            List<string> cell_filename = new List<string>();

            // Per-cell mode: rows are built cell by cell. It is entered when cellmust is set or
            // when column merging is requested, because merged cells need per-cell RowSpan values
            // and skipped cells.
            if (cellmust || ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0)))
            {
                if ((cellfile_list != null) && (cellfile_list.Count > 0))
                {
                    for (int idx = 0; idx < cellfile_list.Count; idx++)
                    {
                        // cell_filename keeps file contents in column order; later each cell
                        // appends cell_filename[z] when this list is non-empty, and otherwise the
                        // cellfile_list entry itself.
                        cell_filename.Add(get_fromfile(cellfile_list[idx]));
                    }
                }
                else if (t2is)
                {
                    // With no cell file list given, the list is taken from the active row
                    // template; cell_filename stays empty, so these entries are appended as cell
                    // text later.
                    cellfile_list = get_celllist(file2);
                }
                else
                {
                    cellfile_list = get_celllist(file1);
                }
            }

            // Page-head entries are "markerヲtext"; entries without the separator are skipped, and
            // each marker is replaced everywhere in the header fragment "a" before it is added to
            // the output.
            if ((nae_pagehead != null) && (nae_pagehead.Count > 0))
            {
                b.Append(get_fromfile(tpath + "a"));
                foreach (string f in nae_pagehead)
                {
                    string[] cs = f.Split('ヲ');
                    if (cs.Length >= 2)
                    {
                        b.Replace(cs[0], get_text(cs[1]).Replace(gap, ggh));
                    }
                }
                bigb.Append(b);
                b.Clear();
            }
            else
            {
                bigb.Append(get_fromfile(tpath + "a"));
            }

            // One table per entry of nae; the loop appends head, rows and tail to bigb in that
            // order.
            for (int ii = 0; ii < nae.Count; ii++)
            {
                if (ii > 0)
                {
                    // 한 페이지 종료
                    bigb.Append(pagebreak);
                }

                // Set by the height calculation when cells grow by 800 or more; it then makes
                // column 5 wrap at spaces and before "(".
                bool anurri_true = false;

                List<string> nae_line = nae[ii];

                // Total table rows: the header rows before rowaddr_st_idx, plus the tail rows,
                // plus onerow_num template rows per row string. For example rowaddr_st_idx 10, 2
                // tail rows, 7 row strings and onerow_num 1 give 19.
                int linenum = rowaddr_st_idx + table_tail_linenum[ii] + (nae_line.Count * onerow_num);
                // Default cell height; it is used unchanged when adj_height is off or the table
                // has no rows.
                int tcellline_height = 1366;

                // Spreads the free page height evenly over the rows. line_height and
                // table_max_height are parameters, so zero defaults set here carry over to later
                // tables.
                if (adj_height && (nae_line.Count > 0))
                {
                    // 줄 간격을 조절할 것인가?

                    if (line_height == 0)
                        line_height = tcellline_height;

                    int tline_height = nae_line.Count;
                    if ((extra_lines != null) && (extra_lines.Length > ii))
                    {
                        tline_height += extra_lines[ii];
                    }
                    if (table_max_height == 0)
                    {
                        if (garo)
                            table_max_height = 38000;
                        else
                            table_max_height = 62000;
                    }

                    // Base height is rows times line height; for example 7 row strings plus 1
                    // extra line at 1366 gives 8 × 1366 = 10928 before the wrapped-text additions.
                    int oldheight = tline_height * line_height;
                    // 개행 추가로 인한 세로 길이 환산
                    int addheight = 0;
                    // Text is measured in this font to find how many lines fields 2 and 3 wrap to;
                    // rows consisting of the single mark "ロ" are not measured.
                    Font gh = new Font(font_nn, naefont);
                    foreach (string ngg in nae_line)
                    {
                        if (ngg == "ロ") continue;
                        // Every subject line other than "ロ" must split on 'も' into at least four fields, because
                        // fields 2 and 3 are measured here; a shorter line throws
                        // IndexOutOfRangeException.
                        string[] ngh = ngg.Split('も');
                        // Field 2 is measured at width 193 and field 3 at width 337; the larger
                        // line count decides the extra height that this row adds.
                        int line1 = get_boxlines(ngh[2], 193, gh);
                        int line2 = get_boxlines(ngh[3], 337, gh);

                        if (line2 > line1) line1 = line2;

                        int dapcell_height = get_line_anurri_height(line1, (int) naefont, (int) naefont);
                        addheight += dapcell_height;
                    }
                    gh.Dispose();
                    oldheight += addheight;

                    // Free space left on the page. Continuing the example with no extra height and
                    // a 62000 limit: 62000 − 10928 = 51072, divided by 8 lines gives 6384, so the
                    // cell height would be 7750 and anurri_true is set.
                    int tincheight = table_max_height - oldheight;
                    if (tincheight > 10)
                    {
                        // 셀의 세로 길이를 늘립니다.
                        int incheight = tincheight / tline_height;

                        // The cell height is the base line height plus the even share of the free
                        // space.
                        tcellline_height = line_height + incheight;
                        if (incheight >= 800)
                            // 표 안의 셀 폭이 강제로 늘어 났으며 최대 하나의 행의 강의 명에 줄 바꿈
                            anurri_true = true;

                    }
                    else
                    {
                        if (line_height != 0)
                            tcellline_height = line_height;
                    }

                    // Upper limit on cell height; in the example above 7750 is cut down to 2600.
                    if (tcellline_height > 2600)
                        tcellline_height = 2600;
                }

                // mer_linenum_list holds "row_column" keys where a merged cell starts, with its
                // RowSpan at the same index in mer_rowspan_list; nomer_linenum_list holds keys of
                // cells that the merge covers and that must not be emitted.
                List<string> mer_linenum_list = new List<string>();
                List<int> mer_rowspan_list = new List<int>();
                List<string> nomer_linenum_list = new List<string>();

                // For each listed column, consecutive rows with equal field text form one merged
                // cell. For example with onerow_num 1 and column 0 values A,A,B,C,C,C, the code
                // records "0_0" span 2 and "3_0" span 3, and marks "1_0", "4_0" and "5_0" as
                // covered.
                if ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0))
                {
                    // 합쳐지는 부분을 찾아냅니다.
                    for (int hapcolum_idx = 0; hapcolum_idx < hapcolum_idx_list.Count; hapcolum_idx++)
                    {
                        int st_idx = -1;
                        int ttrowspan = onerow_num;
                        // Start value that cannot match real field text, so the first row always
                        // opens a new run.
                        string old = "はzzz";
                        int ii2 = hapcolum_idx_list[hapcolum_idx];
                        for (int idx = 0; idx < nae_line.Count; idx++)
                        {
                            // The column index must exist in every row string; a row with fewer
                            // 'も' fields throws here.
                            string linecontent = nae_line[idx].Split('も')[ii2];

                            if (old == linecontent)
                            {
                                ttrowspan += onerow_num;
                                nomer_linenum_list.Add(idx.ToString() + "_" + ii2.ToString());
                            }
                            else
                            {
                                // Only runs longer than one row are recorded, because a single row
                                // keeps the default span.
                                if ((old != "はzzz") && (ttrowspan != onerow_num))
                                {
                                    mer_linenum_list.Add(st_idx.ToString() + "_" + ii2.ToString());
                                    mer_rowspan_list.Add(ttrowspan);
                                }
                                st_idx = idx;
                                ttrowspan = onerow_num;
                                old = linecontent;
                            }
                        }
                        // The loop records runs only when the value changes, so the run still open
                        // at the last row is recorded here.
                        if ((old != "はzzz") && (ttrowspan != onerow_num))
                        {
                            mer_linenum_list.Add(st_idx.ToString() + "_" + ii2.ToString());
                            mer_rowspan_list.Add(ttrowspan);
                        }
                    }
                }

                // 표 머리 파일을 읽음
                b.Append(file0);

                if (!viewmark)
                {
                    // Without the watermark, cells that use BorderFill 36 in the head template are
                    // switched to the plain BorderFill 2.
                    b.Replace("<CELL BorderFill=\"36\"", "<CELL BorderFill=\"2\"");
                }
                if (bgidx == "0")
                    // BorderFill 워터 마크 바탕 화면 보이지 않음
                    b.Replace("レbgレ", "2");
                else
                    // BorderFill 계열 바탕 화면을 넣는 배경 모양
                    b.Replace("レbgレ", "38");


                // Every "の" in the table head is replaced by the whole text of the "g" +
                // guljaeinfo fragment.
                b.Replace("の", get_fromfile(tpath + "g" + guljaeinfo));

                // Entries are "findヲreplacement"; an entry without 'ヲ' throws when s[1] is read.
                // The find text has CRLF turned into ggh so that it matches text that was already
                // converted.
                if ((replace_tablehead != null) && (replace_tablehead.Count > ii))
                {
                    foreach (string replaceline in replace_tablehead[ii])
                    {
                        // s: replace_tablehead의 매개 변수가 a, b
                        string[] s = replaceline.Split('ヲ');
                        // a를 b로 바꿉니다
                        //part for line feed character in this replacement
                        b.Replace(get_text(s[0]).Replace("\r\n", ggh), get_text(s[1]).Replace(gap, ggh));
                    }

                }

                // auto_search flag 2: the RowCount attribute found in the head is replaced as a
                // whole; otherwise only the literal RowCount="6" and its marker are replaced.
                if (auto_search[2].ToString() == "1")
                {
                    //RowCount = 17 : 표 전체 행 수 자동으로 찾기
                    string r17 = find_xmlxx_stringbuilder(b, "RowCount=\"");
                    if (r17 != "")
                    {
                        b.Replace(r17, "RowCount=\"" + linenum.ToString() + "\"");
                    }
                }
                else
                {
                    b.Replace("RowCount=\"6\"", "RowCount=\"" + linenum.ToString() + "\"");
                    b.Replace("ム로카", linenum.ToString());
                }

                // Zero-based address of the last table row, one less than the row count.
                int linenum2 = linenum - 1;

                if (auto_search[3].ToString() == "1")
                {
                    //EndRowAddr=16 : 표 전체 마지막 줄 자동으로 찾기
                    string r16 = find_xmlxx_stringbuilder(b, "EndRowAddr=\"");
                    if (r16 != "")
                    {
                        b.Replace(r16, "EndRowAddr=\"" + linenum2.ToString() + "\"");
                    }
                }
                else
                {
                    b.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + linenum2.ToString() + "\"");
                    // With several subject zones, this same marker is filled with CELLZONE
                    // elements further down, so it is replaced by the last row address only in the
                    // single-zone case.
                    if (subj_numlist.Count <= 1)
                    {
                        b.Replace("ム셀존로", linenum2.ToString());
                    }
                }

                // EndColAddr is set only for tables without tail rows, and endCol_Addr must then
                // have an entry for this table.
                if ((table_tail_linenum[ii] == 0) && (endCol_Addr != null))
                {
                    //표의 열 일 때 EndColAddr = 11 : 자동으로 찾기
                    if (auto_search[3].ToString() == "1")
                    {
                        //표 전체 마지막 열 자동으로 찾기
                        string r11 = find_xmlxx_stringbuilder(b, "EndColAddr=\"");
                        if (r11 != "")
                        {
                            b.Replace(r11, "EndColAddr=\"" + endCol_Addr[ii] + "\"");
                        }
                    }
                    else
                    {
                        b.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[ii] + "\"");
                        b.Replace("ム셀존콜", endCol_Addr[ii]);
                    }
                }

                // Builds one CELLZONE per subject group, consecutive in rows. For example
                // rowaddr_st_idx 10 and subj_numlist [3,2] give rows 10–12 with BorderFill 16 and
                // then rows 13–14; the last zone always uses BorderFill 37.
                if (subj_numlist.Count > 1)
                {
                    // 2행 이상 한 번에 끝내기
                    String oldcell = "";
                    //rowaddr_st_idx - 1; 이유는 다음 for 아래에서 1 더해 주므로
                    int addr_st = rowaddr_st_idx - 1;
                    // 8,16,24로 셀 영역을 마지막에 고칠 위치
                    int addr_end = rowaddr_st_idx - 1;
                    for (int zz = 0; zz < subj_numlist.Count; zz++)
                    {
                        addr_end += subj_numlist[zz];
                        addr_st += 1;

                        if (zz == subj_numlist.Count - 1)
                        {
                            oldcell += "<CELLZONE BorderFill=\"37\" EndColAddr=\"6\" EndRowAddr=\"" + addr_end.ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + addr_st.ToString() + "\" />";
                        }
                        else
                        {
                            oldcell += "<CELLZONE BorderFill=\"16\" EndColAddr=\"6\" EndRowAddr=\"" + addr_end.ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + addr_st.ToString() + "\" />";
                        }

                        addr_st = addr_end;
                    }

                    //셀 영역을 마지막에 고칠 위치
                    b.Replace("ム셀존로", oldcell);

                    // The zone count placeholder gets 2 more than the number of subject zones;
                    // with a single zone the value 2 is used.
                    int selzone = 2 + subj_numlist.Count;
                    b.Replace("ム셀존리카", selzone.ToString());
                }
                else
                {
                    // 1셀 끝내기
                    b.Replace("ム셀존로", "");
                    b.Replace("ム셀존리카", "2");
                }


                // nonumber flag 0: each "レ" in the head, in order of position, takes the next
                // tablehead entry; the loop reads b.Length again after each replacement, so its
                // length changes are tracked.
                if (nonumber[0].ToString() == "1")
                {
                    //교시가 지워진 경우 표의 제목을 차례대로 넣기
                    int korean_tablehead_lineidx = 0;
                    for (int i = 0; i < b.Length; i++)
                    {
                        if (b[i].ToString() == "レ")
                        {
                            b.Replace("レ", get_text(nae_tablehead[ii][korean_tablehead_lineidx]).Replace(gap, ggh), i, 1);
                            // tablehead index
                            korean_tablehead_lineidx += 1;
                        }
                    }
                }
                else
                {
                    if ((nae_tablehead != null) && (nae_tablehead.Count > ii))
                    {
                        // Numbered markers are replaced from the highest index down, so "レ1"
                        // cannot consume the start of "レ10" before "レ10" itself is replaced.
                        for (int i = nae_tablehead[ii].Count - 1; i >= 0; i--)
                        {
                            b.Replace("レ" + i.ToString(), get_text(nae_tablehead[ii][i]).Replace(gap, ggh));
                        }
                    }
                }

                // Fills the year, grade and class markers; the semester marker is replaced only
                // when hakgi is non-empty, so with an empty hakgi the marker stays in the text.
                b.Replace("20○○", hakyundo);
                b.Replace("○학년", hakyun + "학년");
                b.Replace("○반", aban + "반");
                if (hakgi != "")
                    b.Replace("○학기", hakgi + "학기");

                bigb.Append(b);
                b.Clear();

                // Running RowAddr counter: it starts at the first body row and keeps counting
                // through the tail rows, so all rows after the head get consecutive addresses.
                int line_word_st = rowaddr_st_idx;

                List<int> row1line_rowaddr = new List<int>();
                List<int> row2line_rowaddr = new List<int>();
                // Row addresses written in the templates: t1 rows start at rowaddr_st_idx and t2
                // rows start onerow_num later. For example 10 and 2 give [10,11] and [12,13].
                for (int z = 0; z < onerow_num; z++)
                {
                    row1line_rowaddr.Add((z) + rowaddr_st_idx);
                    row2line_rowaddr.Add((z) + rowaddr_st_idx + onerow_num);
                }

                for (int line_idx = 0; line_idx < nae_line.Count; line_idx++)
                {
                    // 행을 읽기 위해 파일을 읽음
                    bool time_and5 = false;

                    List<int> line_rowaddr = row1line_rowaddr;
                    String line_file = file1;
                    // The first row string uses t1; later ones use t2 only when t2is is set.
                    if ((t2is) && (line_idx != 0))
                    {
                        line_file = file2;
                        line_rowaddr = row2line_rowaddr;
                    }

                    if ((cellmust) || ((hapcolum_idx_list != null) && (hapcolum_idx_list.Count > 0)))
                    {
                        //표에 셀을 하나하나 만들 때
                        brow.Append("<ROW>");
                        // tp0 holds the cell texts; the border, character and paragraph style
                        // lists are used only when they have exactly one entry per table, and they
                        // are then indexed by table and row.
                        String[] tp0 = nae_line[line_idx].Split('も');
                        String[] tp1 = null;
                        String[] tp2 = null;
                        String[] tp3 = null;
                        if ((cellborderfill_list != null) && (cellborderfill_list.Count == nae.Count))
                        {
                            tp1 = cellborderfill_list[ii][line_idx].Split('も');
                        }
                        if ((charshape_list != null) && (charshape_list.Count == nae.Count))
                        {
                            tp2 = charshape_list[ii][line_idx].Split('も');
                        }

                        if ((parashape_list != null) && (parashape_list.Count == nae.Count))
                        {
                            tp3 = parashape_list[ii][line_idx].Split('も');
                        }

                        // Both track a morning-activity row in column 2, one by its text and one
                        // by its ParaShape 5; together they change column 3's paragraph style and
                        // the row height, and they are reset for every row.
                        string row3present = "";
                        string row5present = "";

                        // One cell per column entry; a row string with fewer fields gets cells
                        // without text replacement, because tp0.Length is checked.
                        for (int z = 0; z < cellfile_list.Count; z++)
                        {
                            string colnum = conv_2num(z);

                            //합계이 왔는가 확인
                            int tjr = onerow_num;

                            //line_chk is 인덱스_인덱스. 해당 인덱스가 한 줄에 합이있다oh 확인
                            string line_chk = line_idx.ToString() + "_" + z.ToString();
                            // Cells covered by a merge are not emitted at all; the cell above
                            // spans over them through its RowSpan.
                            if (nomer_linenum_list.IndexOf(line_chk) == -1)
                            {
                                //한 주에 속하는 행이 있다면 속해있는 것보다 강화
                                int ss = mer_linenum_list.IndexOf(line_chk);

                                // Only the first cell of a merged run gets the recorded span;
                                // every other cell spans onerow_num rows.
                                if (ss != -1)
                                    tjr = mer_rowspan_list[ss];

                                //파일의 양을 b2에 더하기
                                b2.Append(cell_filename.Count > 0 ? cell_filename[z] : cellfile_list[z]);

                                // 셀의 합 바꾸기

                                if (auto_search[5].ToString() == "1")
                                {
                                    //RowSpan 자동 찾기
                                    string row5 = find_xmlxx_stringbuilder(b2, "RowSpan=\"");
                                    if (row5 != "")
                                    {
                                        b2.Replace(row5, "RowSpan=\"" + tjr.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    b2.Replace("RowSpan=\"1\"", "RowSpan=\"" + tjr.ToString() + "\"");
                                    b2.Replace("ム로스", tjr.ToString());
                                }

                                //셀의 세로 바꾸기
                                if (adj_height)
                                {
                                    //높이 자동 찾기
                                    if (auto_search[4].ToString() == "1")
                                    {
                                        string row4 = find_xmlxx_stringbuilder(b2, "Height=\"");
                                        if (row4 != "")
                                        {
                                            b2.Replace(row4, "Height=\"" + tcellline_height.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        b2.Replace("Height=\"1366\"", "Height=\"" + tcellline_height.ToString() + "\"");
                                        b2.Replace("ム높이", tcellline_height.ToString());
                                    }
                                }

                                // BorderFill 의 셀에 선 넣기
                                if ((tp1 != null) && (tp1.Length > z))
                                {
                                    // An empty border value still clears the column's marker with
                                    // the default 2, but leaves the template's own BorderFill
                                    // attribute as it is.
                                    string borderfill = tp1[z];
                                    if (borderfill != "")
                                    {
                                        //BorderFill 셀 윗줄자 자동 찾기
                                        if (auto_search[0].ToString() == "1")
                                        {
                                            string row1 = find_xmlxx_stringbuilder(b2, "<CELL BorderFill=\"");
                                            if (row1 != "")
                                            {
                                                b2.Replace(row1, "<CELL BorderFill=\"" + borderfill + "\"");
                                            }
                                        }
                                        else
                                        {
                                            b2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + borderfill + "\"");
                                            b2.Replace("コ" + colnum, borderfill);
                                        }
                                    }
                                    else
                                    {
                                        b2.Replace("コ" + colnum, "2");
                                    }
                                }

                                // よ의 셀에 글씨 크기 넣기
                                if ((tp2 != null) && (tp2.Length > z))
                                {
                                    // 자동 글자 형태 CharShape 지정
                                    string charshape = tp2[z];
                                    // An empty CharShape value puts the default 3 into the
                                    // column's marker.
                                    if (charshape != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string row2 = find_xmlxx_stringbuilder(b2, "<TEXT CharShape=\"");
                                            if (row2 != "")
                                            {
                                                b2.Replace(row2, "<TEXT CharShape=\"" + charshape + "\"");
                                            }
                                        }
                                        else
                                        {
                                            b2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + charshape + "\"");
                                            b2.Replace("よ" + colnum, charshape);
                                        }
                                    }
                                    else
                                    {
                                        b2.Replace("よ" + colnum, "3");
                                    }
                                }

                                // ろ의 셀에 문단 모양 넣기
                                if ((tp3 != null) && (tp3.Length > z))
                                {
                                    // 자동 문단 형태 ParaShape 지정
                                    string parashape = tp3[z];
                                    // The ParaShape value is written the same way; its automatic
                                    // search also uses flag 1, and an empty value gives the
                                    // default 7.
                                    if (parashape != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string row2 = find_xmlxx_stringbuilder(b2, "<P ParaShape=\"");
                                            if (row2 != "")
                                            {
                                                b2.Replace(row2, "<P ParaShape=\"" + parashape + "\"");

                                                // ParaShape 5 on column 2 marks a morning-activity
                                                // row; it is recorded only on the automatic-search
                                                // path.
                                                if ((z == 2) && (parashape == "5"))
                                                {
                                                    // 아침활동의 줄이 삽입 경우
                                                    row5present = parashape;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            b2.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + parashape + "\"");
                                            b2.Replace("ろ" + colnum, parashape);
                                        }
                                    }
                                    else
                                    {
                                        b2.Replace("ろ" + colnum, "7");
                                    }
                                }

                                // 문자 바꿔
                                if (tp0.Length > z)
                                {
                                    // 텍스트 안에 보기
                                    if (nae_line[line_idx] != "ロ")
                                    {
                                        // nonumber flag 1: every "レ" in the cell is replaced by
                                        // this column's text. Column 0 uses ggh2; column 5, when
                                        // heights grew, breaks at spaces and before "(" through
                                        // the temporary 'ヲ'; column 3 of a morning-activity row
                                        // uses ggg.
                                        if (nonumber[1].ToString() == "1")
                                        {
                                            if (z == 0)
                                                b2.Replace("レ", get_text(tp0[z]).Replace(gap, ggh2));
                                            else if ((z == 5) & anurri_true)
                                                b2.Replace("レ", get_text(tp0[z]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", ggggg).Replace(gap, ggggg));
                                            else if ((z == 3) && (row3present == "< 아침 활동 >") && (row5present == "5"))
                                                b2.Replace("レ", get_text(tp0[z]).Replace(gap, ggg));
                                            else
                                                b2.Replace("レ", get_text(tp0[z]).Replace(gap, ggh));

                                            // Recorded after column 2 is written, so it affects
                                            // column 3 and later cells of this row.
                                            if ((z == 2) && (tp0[z] == "< 아침 활동 >"))
                                            {
                                                row3present = tp0[z];
                                            }
                                        }
                                        else
                                        {
                                            // Column-suffixed markers take the text. When there
                                            // are fewer than 10 columns every index is a single
                                            // digit, so the plain-number markers are filled as
                                            // well.
                                            b2.Replace("レ" + colnum, get_text(tp0[z]).Replace(gap, ggh));

                                            if (cellfile_list.Count < 10)
                                            {
                                                // 셀의 열계수의 한 열을 변경
                                                b2.Replace("レ" + z.ToString(), get_text(tp0[z]).Replace(gap, ggh));
                                            }
                                        }

                                    }
                                }
                            }

                            // Checked after every column; once both signs are set, the whole row
                            // is later given the fixed height 900.
                            if ((row3present == "< 아침 활동 >") && (row5present == "5"))
                            {
                                time_and5 = true;
                            }

                            // The finished cell, or an empty b2 for a covered cell, is appended to
                            // the row and cleared for the next column.
                            brow.Append(b2);
                            b2.Clear();
                        }
                        brow.Append("</ROW>");
                    }
                    else
                    {
                        //셀 구역 끝느 셀파일을 처리하지 않는 경우

                        int tjr = onerow_num;
                        // Whole-row template mode: no merging, so every row spans onerow_num rows.
                        brow.Append(line_file);
                        brow.Replace("ム로스", tjr.ToString());

                        //셀 세로 바꾸기
                        if (adj_height)
                        {
                            //셀 세로 자동 옛날 찾기
                            if (auto_search[4].ToString() == "1")
                            {
                                string row4 = find_xmlxx_stringbuilder(brow, "Height=\"");
                                if (row4 != "")
                                {
                                    brow.Replace(row4, "Height=\"" + tcellline_height.ToString() + "\"");
                                }
                            }
                            else
                            {
                                brow.Replace("Height=\"1366\"", "Height=\"" + tcellline_height.ToString() + "\"");
                                brow.Replace("ム높이", tcellline_height.ToString());
                            }
                        }

                        // In this mode the style lists are indexed by table and column, not by
                        // row, and are applied only when the table's list has at least as many
                        // entries as the row has fields.
                        String[] tp1 = nae_line[line_idx].Split('も');

                        for (int z = 0; z < tp1.Length; z++)
                        {
                            string colnum = conv_2num(z);
                            //셀의 틀 넣기
                            if ((cellborderfill_list != null) && (cellborderfill_list[ii].Count >= tp1.Length))
                            {
                                string borderfill = cellborderfill_list[ii][z];
                                if (borderfill != "")
                                {
                                    brow.Replace("コ" + colnum, borderfill);
                                }
                                else
                                {
                                    brow.Replace("コ" + colnum, "2");
                                }
                            }
                            // 셀 안의 글자 크기 넣기
                            if ((charshape_list != null) && (charshape_list[ii].Count >= tp1.Length))
                            {
                                String charshape = charshape_list[ii][z];
                                if (charshape != "")
                                {
                                    brow.Replace("よ" + colnum, charshape);
                                }
                                else
                                {
                                    brow.Replace("よ" + colnum, "3");
                                }
                            }
                            //셀 안의 문장 넣기
                            if (nonumber[1].ToString() != "1")
                            {

                                brow.Replace("レ" + colnum, get_text(tp1[z]).Replace(gap, ggh));
                            }
                        }
                        // Sequential fill: every "レ" in the row, in order of position, takes the
                        // next field of the row string.
                        if (nonumber[1].ToString() == "1")
                        {
                            // 텍스트 안에 보기
                            int j = 0;
                            for (int i = 0; i < brow.Length; i++)
                            {
                                // 찾기 바꾸기 텍스트 안에 보기
                                if (brow[i].ToString() == "レ")
                                {
                                    brow.Replace("レ", get_text(tp1[j]).Replace(gap, ggh), i, 1);
                                    j += 1;
                                }
                            }
                        }
                    }

                    //rowaddr 찾아 바꿉찾아 바꿉
                    if (auto_search[6].ToString() == "1")
                    {
                        //행의 차례 쓰기 RowAddr 자동 옛날 찾기
                        string row6 = find_xmlxx_stringbuilder(brow, "RowAddr=\"");
                        if (row6 != "")
                        {
                            try
                            {
                                // For example RowAddr="12" splits into "12", and with line_word_st
                                // 15 and onerow_num 2, 12 becomes 15 and 13 becomes 16.
                                int n6 = int.Parse(row6.Replace('"', 'レ').Split('レ')[1]);
                                for (int z = 0; z < onerow_num; z++)
                                {
                                    brow.Replace("RowAddr=\"" + n6.ToString() + "\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                                    n6++;
                                    line_word_st++;
                                }
                            }
                            catch
                            {
                                //RowAddr=\"... \"가 되지 않으면 하나만 바꾸기
                                brow.Replace(row6, "RowAddr=\"" + line_word_st.ToString() + "\"");
                                // When the number cannot be parsed, only the text that was found
                                // is replaced and the counter advances by one.
                                line_word_st++;
                            }
                        }
                    }
                    else
                    {
                        // Fixed mode: each template address of the active row template, and its
                        // numbered marker, is replaced by the next running address.
                        for (int z = 0; z < onerow_num; z++)
                        {
                            // 찾기 바꾸기 찾기 행 어드레스
                            brow.Replace("RowAddr=\"" + line_rowaddr[z].ToString() + "\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                            // RowAddr은 순서대로 어드레스 얻기 위해
                            brow.Replace("ム로에" + z.ToString(), line_word_st.ToString());
                            line_word_st += 1;
                        }
                    }

                    // rownae_replace holds, per table and row, 'も'-separated "findヲreplacement"
                    // pairs applied to this row only; rownae_replace needs an entry for every
                    // table.
                    if (rownae_replace != null && rownae_replace[ii].Count > line_idx)
                    {
                        // 텍스트 행에 쓰이하기
                        foreach (String temp_gg in rownae_replace[ii][line_idx].Split('も'))
                        {

                            string[] una = temp_gg.Split('ヲ');

                            // 텍스트 행에 쓰이하기의 교체
                            brow.Replace(una[0], get_text(una[1]).Replace(gap, ggh));
                        }
                    }

                    // 5교시 높이가 변경됨에 따라 어쩔 수 없이 할 수 깜박하기
                    if (time_and5)
                    {
                        // For a morning-activity row, every cell that received the computed height
                        // is set to 900 instead.
                        brow.Replace("Height=\"" + tcellline_height.ToString() + "\"", "Height=\"900\"");
                    }

                    tbrow.Append(brow);
                    brow.Clear();

                }

                if (dellhap_num > 0)
                {
                    // Markers "は" + number are removed from the highest number down to 0 so that
                    // shorter markers do not cut longer ones; for example 12 removes "は12" through
                    // "は0", then every bare "は".
                    for (int dlh = dellhap_num; dlh >= 0; dlh--)
                    {
                        // 삭제의 합
                        tbrow.Replace("は" + dlh.ToString(), "");
                    }
                    // 삭제の列
                    tbrow.Replace("は", "");
                }

                // Table-wide find/replace on the body rows only, after all rows are built, so it
                // can also match text that came from the row strings.
                if (nae_replace != null && nae_replace.Count > ii)
                {
                    foreach (String gg in nae_replace[ii])
                    {
                        // una : nae_replace의 매개 변수 a, b
                        string[] una = gg.Split('ヲ');

                        // a를 b로 바꾸기
                        //part for line feed character in this replacement
                        tbrow.Replace(get_text(una[0]).Replace(gap, ggh), get_text(una[1]).Replace(gap, ggh));
                    }
                }

                // The body is appended after the head and cleared, so the next table starts with
                // an empty tbrow.
                bigb.Append(tbrow);
                tbrow.Clear();

                // 표 끝부분
                if (table_tail_linenum[ii] > 0)
                {
                    // Each tail fragment chosen by hjj flags 1 to 5 (t3h, t3b, t3g, t3p, t3s) has
                    // its fixed template RowAddr replaced by the next running address, so tail
                    // rows follow the body rows directly.
                    StringBuilder qq = new StringBuilder(10000);
                    // 표 아래쪽은 선택 사항이기 때문에
                    if (hjj[1].ToString() == "1")
                    {
                        qq.Append(get_fromfile(tpath + "t3h"));
                        qq.Replace("RowAddr=\"9\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                        line_word_st += 1;
                        b.Append(qq);
                        qq.Clear();
                    }
                    if (hjj[2].ToString() == "1")
                    {
                        qq.Append(get_fromfile(tpath + "t3b"));
                        qq.Replace("RowAddr=\"10\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                        line_word_st += 1;
                        b.Append(qq);
                        qq.Clear();
                    }
                    if (hjj[3].ToString() == "1")
                    {
                        qq.Append(get_fromfile(tpath + "t3g"));
                        qq.Replace("RowAddr=\"11\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                        line_word_st += 1;
                        b.Append(qq);
                        qq.Clear();
                    }
                    if (hjj[4].ToString() == "1")
                    {
                        qq.Append(get_fromfile(tpath + "t3p"));
                        qq.Replace("RowAddr=\"12\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                        line_word_st += 1;
                        b.Append(qq);
                        qq.Clear();
                    }
                    if (hjj[5].ToString() == "1")
                    {
                        qq.Append(get_fromfile(tpath + "t3s"));
                        qq.Replace("RowAddr=\"13\"", "RowAddr=\"" + line_word_st.ToString() + "\"");
                        line_word_st += 1;
                        // In the t3s tail row, every "の" is replaced by the whole
                        // subject-attribute fragment named by sff.
                        qq.Replace("の", get_fromfile(tpath + sff));
                        b.Append(qq);
                        qq.Clear();
                    }

                    // 공통적으로 표를 닫는다

                    b.Append("</TABLE>");

                    //표 아래쪽의 찾기 바꾸기

                    string ggh3 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    // Break strings for tail replacements; the find key chooses which one is used,
                    // and ggh4 is the default.
                    string ggh4 = "</CHAR></TEXT></P><P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    string ggh5 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"33\"><CHAR>";
                    string ggh6 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    if ((replace_tabletail != null) && (replace_tabletail.Count > ii))
                    {
                        foreach (String gg in replace_tabletail[ii])
                        {
                            string[] una = gg.Split('ヲ');
                            // Keys "レg", "レp" and "レh" select their own break style for line
                            // breaks in the replacement text; all other keys use ggh4.
                            string gk = ggh4;
                            if (una[0] == "レg")
                                gk = ggh5;
                            else if (una[0] == "レp")
                                gk = ggh6;
                            else if (una[0] == "レh")
                                gk = ggh3;
                            // g : replace_tabletail의 매개 변수 a, b
                            b.Replace(get_text(una[0]).Replace(gap, ggh), get_text(una[1]).Replace(gap, gk));
                        }
                    }

                    // * 학기 표시를 표 하단 str 위치 r이 있습니다 *
                    if (hakgi != "")
                        b.Replace("○학기", hakgi + "학기");

                    //주간 시간의 변경0812
                    b.Replace("○시간", nae_line.Count.ToString() + "시간");

                }
                else
                    b.Append("</TABLE>");
                
                // Tables with tail rows close inside the tail branch; the others only get the
                // closing tag. Either way, b is appended and cleared.
                bigb.Append(b);
                b.Clear();
            }
            // 마지막 부분
            b.Append(get_fromfile(tpath + "bm"));

            // Any exception while loading images is ignored, and the document is still written
            // with whatever image markers remain unreplaced.
            try
            {
                // get_base64_from_image returns the image as base64 text and fills a through ref;
                // a is reused, so each size marker takes the size from the call just before it.
                g_siilsu_get.Form1 f = new g_siilsu_get.Form1(1);
                string a = "";
                string image_path = "";
                if (viewmark)
                {
                    // 배경 그림의 파일 경로
                    image_path = inicls.IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";
                }
                else
                {
                    // Without the watermark, a fixed image file relative to the working directory
                    // is embedded in place of the user-folder image.
                    image_path = "imag2\\pgbg.gif";
                }

                //로고 그림
                b.Replace("レ그림소스로고0", f.get_base64_from_image(image_path, ref a));
                // 그림의 가로 세로는 크기는 본래 대로 하고 원래 대로 분배
                b.Replace("レ그림로고크기0", a);

                // Background image: bgidx "0" uses the same fixed image; other values pick the
                // numbered wbg file under imd, falling back to wbg0 when it is missing.
                if (bgidx == "0")
                    image_path = "imag2\\pgbg.gif";
                else
                {
                    image_path = "imd\\wbg" + bgidx;
                    if(!System.IO.File.Exists(image_path))
                        image_path = "imd\\wbg0";                        
                }

                // 기타 바탕 화면
                b.Replace("レ그림소스로고1", f.get_base64_from_image(image_path, ref a));
                // 기타 바탕화면의 종횡비는 크기는 원래대로 나머지는 광원에 체운다
                b.Replace("レ그림로고크기1", a);
            }
            catch
            { }

            // The end fragment, with its image markers filled, completes the document text.
            bigb.Append(b);

            // An empty name falls back to the default file name; other names get ".hwp" added when
            // they do not already end with it. For example "weekly" becomes "weekly.hwp".
            if (savefilename == "")
            {
                // 파일 이름이 지정되지 않은 경우입니다. 초기 값 [한글변환파일.hwp]
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                // 파일 이름에 .hwp 지워지는 경우 더 .hwp 붙이기
                if (savefilename.Length > 5)
                {
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                        savefilename += ".hwp";
                }
                else
                {
                    savefilename += ".hwp";
                }
            }

            // The file is saved under the hwp folder relative to the current directory; an
            // existing file with the same name is overwritten.
            string save_path = "hwp\\" + savefilename;

            //최종 출력
            using (StreamWriter savefile = new StreamWriter(save_path))
            {
                // The whole document is written at once from bigb, using StreamWriter's default
                // UTF-8 encoding.
                savefile.Write(bigb);
                savefile.Close();
            }

            // The wait cursor set at the start is restored only here, so an exception thrown
            // earlier leaves it showing.
            Cursor.Current = Cursors.Default;
            if (ee_hwpopen)
                System.Diagnostics.Process.Start(save_path);
        }
    }
}
