/*
 * Builds a word-processor XML document from template pieces and row data, one table per entry of
 * nae, and saves it under the hwp folder with a .hwp extension. Grade, school year and class
 * passed as "a" are first looked up in ini files. Template text comes from get_fromfile under the
 * form folder nu: page head "a", table start t0, row templates t1 and t2, optional cell templates,
 * tail pieces t3h, t3b, t3g, t3p and t3s, and page end bm. Placeholder tokens in these pieces are
 * filled, with row addresses numbered on from rowaddr_st_idx. The StringBuilders are reused and
 * cleared after each piece is appended, so the order of Append and Clear calls matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// List parameters are indexed by table number pi, and most also by data row di. Each
        /// nae[pi] entry is one row whose fields are separated by も. Replacement lists hold
        /// keyヲvalue entries, and both halves must be present because the second part is read
        /// without a length check. auto_search, nonumber and hjj are flag strings read by character
        /// position, so they need at least 7, 2 and 6 characters where those positions are reached.
        /// table_tail_linenum needs an entry for every table, and subj_numlist must not be null.
        /// </summary>
        private void hml_maker_weektable2n(string pjj, //원본양식폴더명
    System.Collections.Generic.List<System.Collections.Generic.List<string>> nae, //내용
    System.Collections.Generic.List<System.Collections.Generic.List<string>> nae_tablehead, //기존표첫행내용
    System.Collections.Generic.List<System.Collections.Generic.List<string>> nae_tabletail, //기존표끝행내용
  System.Collections.Generic.List<System.Collections.Generic.List<string>> nae_replace, //기존내용교체
  System.Collections.Generic.List<System.Collections.Generic.List<string>> replace_tablehead, //기존표첫행내용
  System.Collections.Generic.List<System.Collections.Generic.List<string>> replace_tabletail, //기존표끝행내용
  string savefilename, //저장파일이름.확장자빼고
  System.Collections.Generic.List<int> hapcolum_idx_list, //셀합하기 몇번째-항목
     bool adj_height, //높이조절 여부
  bool garo, //일반:false, 가로:true
  bool breakpage, //페이지나누기
  string nonumber, //레처리없음
  int dellhap_num, //삭제할 합 퍼센트
  string auto_search, //row속성 검색여부 색으로 벌길숫자로 체크
  int rowaddr_st_idx, //테이블첫행(header)레 인덱스
  System.Collections.Generic.List<int> table_tail_linenum,  //마지막행 (여러테이블 array)
  string tail2, //마지막행 특이사항
  System.Collections.Generic.List<System.Collections.Generic.List<string>> cellborderfill_list,   //셀테두리 list 배열시 값있으면 적용 list.count == nae.count 어레이ㅉ 
  System.Collections.Generic.List<System.Collections.Generic.List<string>>  charshape_list,   //셀글자 list 배열시 값있으면 적용 list.count == nae.count 어레이ㅉ 
  System.Collections.Generic.List<string>  nae_pagehead, //장시작부분
    bool cellmust, //컬처리 강제
  System.Collections.Generic.List<string> cellfile_list, //셀파일
  int line_height, //높이조절시 한줄높이
  int table_max_height, //높이조절시 표전체높이
  int[] extra_lines, //높이조절시 추가행수
    bool t2is, //2번째 표 처리
  int onerow_num, //행합병
  string hakgi, //학기
  string hakyun, //학년
  string hakyundo, //학년도
  string aban, //반
  string dataload_path,
  string linechangeb,  //엔터글자변경
   System.Collections.Generic.List<System.Collections.Generic.List<string>> rownae_replace, //기존내용교체 row별 list 배열
    System.Collections.Generic.List<string> endCol_Addr, //레코드 표끝이동-벌길이
   string hjj, //헤더꼬리

  System.Collections.Generic.List<int> subj_numlist,  //모듬의 교시 숫자가 담긴 배열
  bool viewmark, //보기양식(wbg, pgbg)적용
  string sff, //표꼬리처 t3s 파일이름
  string guljaeinfo,
    System.Collections.Generic.List<System.Collections.Generic.List<string>> parashape_list, //문단모양 배열
  float  naefont, //자동높이조절 글자크기
   string bgidx,  // 전체 배경색
   string font_nn //font_nn-> 폰트
  )
        {
            // The wait cursor stays on for the whole build and is reset only after the file has
            // been written at the end.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;


            // The value "a" means the value is looked up instead. It is read from an ini file in
            // the working folder, or in the dataload_path subfolder when that is not empty. hakyun
            // and aban come from usd.ini, section login, keys ayear and aban; hakyundo comes from
            // inis.ini, section ayear, key ayear.
            if (hakyun == "a")  //학년이 a로 넘어오면
            {
                if (dataload_path == "")
                    hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear"); //학년도조회
                else
                    hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear"); //학년도조회
            }
            if (hakyundo == "a")  //학년도가 a로 넘어오면
            {
                if (dataload_path == "")
                    hakyundo = inicls.IniControl.getIni(".\\" + "inis.ini", "ayear", "ayear"); //학년도조회
                else
                    hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\" + "inis.ini", "ayear", "ayear"); //학년도조회
            }
            if (aban == "a")  //반이 a로 넘어오면
            {
                if (dataload_path == "")
                    aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban"); //반조회
                else
                    aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban"); //반조회
            }
            // nu is the template folder, dbpath_hml plus pjj. Landscape output (garo true) reads
            // every template piece from its g subfolder instead.
            string nu = dbpath_hml + pjj + "\\";
            if (garo)
            {
                nu = dbpath_hml + pjj + "\\g\\";
            }
            // nb is inserted between consecutive tables, never before the first. With breakpage it
            // closes the paragraph and opens one with PageBreak="true"; otherwise it adds an empty
            // paragraph, so the next table follows without a page break.
            string nb = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                nb = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // nc is the line-break text searched for in cell values, and ne is the paragraph split
            // that replaces it. ng, nh and ni are splits with other ParaShape and CharShape
            // values, used for particular columns in the row loop.
            string nc = "\r\n";
            string ne = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"26\"><CHAR>";
            string ng = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"26\"><CHAR>";
            string nh = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            string ni = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            // linechangeb overrides the default split as underscore-separated parts. For example,
            // "9_30" makes ne use ParaShape 9 and CharShape 30 while keeping CRLF as nc, and
            // "9_30_|" also makes "|" the break marker. A value with a single part changes
            // nothing.
            if (linechangeb != "")
            {
                string[] nj = linechangeb.Split(new char[] { '_' });
                if (nj.Length >= 2)
                {
                    ne = "</CHAR></TEXT></P><P ParaShape=\"" + nj[0] + "\" Style=\"0\"><TEXT CharShape=\"" + nj[1] + "\"><CHAR>";
                }
                if (nj.Length >= 3)
                {
                    nc = nj[2];
                }
            }
            // sb collects the whole document. sbb holds the page head, each table head and the
            // page end. sbbb holds the current cell, row or table tail, rowb gathers the cells of
            // one row, and tmpbuilder gathers one table's body rows. Each buffer is cleared right
            // after being appended to its parent; skipping a Clear would repeat content.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1000000); //최종
            System.Text.StringBuilder sbb = new System.Text.StringBuilder(100000); //쪽수
            System.Text.StringBuilder sbbb = new System.Text.StringBuilder(10000); //셀
            System.Text.StringBuilder tmpbuilder = new System.Text.StringBuilder(50000); //섹션/표부분
            System.Text.StringBuilder rowb = new System.Text.StringBuilder(10000);
            // t0 starts each table and t1 is the row template. t2 is loaded only when t2is is set,
            // and then serves every data row after the first.
            string t0 = get_fromfile(nu + "t0");
            string t1 = get_fromfile(nu + "t1");
            string t2 = "";
            if (t2is)
            {
                t2 = get_fromfile(nu + "t2");
            }

            // Per-cell assembly is used when cellmust is set or any column is merged. If
            // cellfile_list names files, their texts replace the paths in cellfile_list itself;
            // otherwise cells are taken from the row template by get_celllist (t2 when t2is is
            // set, else t1). From here on, cellfile_list holds template text, and its Count fixes
            // how many cells each row gets.
            System.Collections.Generic.List<string> cellbuilder_list = new System.Collections.Generic.List<string>();
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int cell_index = 0; cell_index < cellfile_list.Count; cell_index++)
                    {
                        cellbuilder_list.Add(get_fromfile(cellfile_list[cell_index]));
                    }
                    cellfile_list = cellbuilder_list;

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

            // The page head is template "a". Each nae_pagehead entry of the form keyヲvalue
            // replaces the key in that head with the processed value; entries without ヲ are
            // skipped.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sbb.Append(get_fromfile(nu + "a"));
                foreach (string mn in nae_pagehead)
                {
                    string[] temp = mn.Split(new char[] { 'ヲ' });
                    if (temp.Length >= 2)
                    {
                        sbb.Replace(temp[0], get_text(temp[1]).Replace(nc, ne));
                    }
                }
                sb.Append(sbb);
                sbb.Clear();
            }
            else
            {
                sb.Append(get_fromfile(nu + "a"));
            }

            // Each pass builds one complete table (head, body and tail) and appends it to sb.
            for (int pi = 0; pi < nae.Count; pi++)
            {
                if (pi > 0)
                {
                    sb.Append(nb);
                }
                bool line_add = false;
                System.Collections.Generic.List<string> nae1 = nae[pi];
                // The total row count is header rows plus tail rows plus data rows times grid rows
                // per record. Example: rowaddr_st_idx 2, one tail row, 5 data rows and onerow_num
                // 1 give 8, so the last row address set below is 7.
                int RowCount = rowaddr_st_idx + table_tail_linenum[pi] + nae1.Count * onerow_num; //표 전체 행수

                // line_height_ restarts at 1366 for every table. It changes only when adj_height
                // is set and the table has rows.
                int line_height_ = 1366;
                //높이자동조절
                if (adj_height && nae1.Count > 0)
                {
                    // A zero line_height or table_max_height is replaced by assigning the default
                    // to the parameter itself, so later tables in the same call reuse that value.
                    if (line_height == 0)
                    {
                        line_height = line_height_; //0이면 한줄높이 기본
                    }
                    // The number of rows that share the height is the data rows plus
                    // extra_lines[pi], when that array has an entry for this table.
                    int linelen = nae1.Count;
                    if (extra_lines != null && extra_lines.Length > pi)
                    {
                        linelen += extra_lines[pi];
                    }
                    if (table_max_height == 0) //0이면 기본 최대높이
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
                    // The free height is the table maximum minus the base height of all rows and
                    // the extra height of wrapped text, and it is divided equally among the rows.
                    // Example: 10 rows, line_height 0 (becomes 1366), portrait maximum 62000 and
                    // no wrapping give 62000 - 13660 = 48340, or 4834 per row. line_height_
                    // becomes 6200 and line_add is set because 4834 >= 800; the cap below then
                    // lowers the height to 2600.
                    int line_gae_height = linelen * line_height;
                    int loop1_anurri = 0;

                    //내용높이확인하여 높이조절                
                    System.Drawing.Font naefont1 = new System.Drawing.Font(font_nn, naefont);

                    // get_boxlines measures the third も field of each row with font font_nn at
                    // size naefont against width 528. get_line_anurri_height turns that result
                    // into extra height, so every row needs at least three fields when heights are
                    // adjusted.
                    foreach (string nae2 in nae1)
                    {
                        string[] nae3 = nae2.Split(new char[] { 'も' });
                        int line_gae1 = get_boxlines(nae3[2], 528F, naefont1);
                        int line_anurri_height = get_line_anurri_height(line_gae1, (int)naefont, (int)naefont);
                        loop1_anurri += line_anurri_height; //추가높이
                    }

                    line_gae_height += loop1_anurri;
                    naefont1.Dispose();

                    int chg1 = table_max_height - line_gae_height;
                    if (chg1 > 10)
                    {
                        int lineheight1 = chg1 / (linelen);

                        line_height_ = line_height + lineheight1;
                        if (lineheight1 >= 800)
                        {
                            line_add = true;
                        }
                    }
                    else if (line_height != 0)
                    {
                        // When there is no free height (10 or less), the given line_height is kept
                        // and line_add stays false.
                        line_height_ = line_height;
                    }

                    if (line_height_ > 2600) // 2600인데 오류시 2816
                    {
                        line_height_ = 2600;
                    }
                }
                // hapabcd holds "row_column" keys of cells that start a vertical span, and hapnum
                // holds each span's length in grid rows at the same index. remove_cell_num holds
                // keys of cells covered by a span above them; these cells are not written.
                System.Collections.Generic.List<string> hapabcd = new System.Collections.Generic.List<string>();
                System.Collections.Generic.List<int> hapnum = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<string> remove_cell_num = new System.Collections.Generic.List<string>();

                //셀합하기 
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) //병합이 있으면
                {
                    for (int hi = 0; hi < hapcolum_idx_list.Count; hi++)
                    {
                        int stcell = -1;
                        int cnthap = onerow_num;

                        // For each merged column, consecutive rows with the same text in that
                        // field are joined. Example: onerow_num 1 and values A, A, B, B, B, C put
                        // rows 1, 3 and 4 in remove_cell_num, and give key 0 a span of 2 and key 2
                        // a span of 3. C alone adds nothing because its span equals onerow_num.
                        // The sentinel はzzz keeps the first row from matching an earlier value.
                        string backnae = "はzzz";
                        int hapind = hapcolum_idx_list[hi];
                        for (int cell_num = 0; cell_num < nae1.Count; cell_num++)
                        {
                            string nae2 = nae1[cell_num].Split(new char[] { 'も' })[hapind];
                            if (backnae == nae2) //셀합하기... 처리
                            {
                                cnthap += onerow_num;
                                remove_cell_num.Add(cell_num.ToString() + "_" + hapind.ToString());
                            }
                            else
                            {
                                if (backnae != "はzzz" && cnthap != onerow_num)
                                {
                                    hapabcd.Add(stcell.ToString() + "_" + hapind.ToString());
                                    hapnum.Add(cnthap);
                                }
                                stcell = cell_num;
                                cnthap = onerow_num;
                                backnae = nae2;
                            }
                        }
                        // The last run of equal values is not closed inside the loop, so it is
                        // recorded here.
                        if (backnae != "はzzz" && cnthap != onerow_num) //마지막 합한것
                        {
                            hapabcd.Add(stcell.ToString() + "_" + hapind.ToString());
                            hapnum.Add(cnthap);
                        }
                    }
                }


                //표시작부분
                sbb.Append(t0);
                // The table head is t0 with its tokens filled. Without viewmark, BorderFill 36
                // cells become 2. レbgレ gets 2 when bgidx is "0" and 38 otherwise, and の gets the
                // text of template g plus guljaeinfo.
                if (!viewmark)
                {
                    sbb.Replace("<CELL BorderFill=\"36\"", "<CELL BorderFill=\"2\"");
                }
                if (bgidx == "0")
                {
                    sbb.Replace("レbgレ", "2");
                }
                else
                {
                    sbb.Replace("レbgレ", "38");
                }
                sbb.Replace("の", get_fromfile(nu + "g" + guljaeinfo));

                // Each replace_tablehead[pi] entry is a keyヲvalue pair. Only CRLF in the key, not
                // nc, is turned into ne.
                if (replace_tablehead != null && replace_tablehead.Count > pi) //기존내용 교체하기
                {
                    foreach (string bbb in replace_tablehead[pi])
                    {
                        string[] ccc = bbb.Split(new char[] { 'ヲ' });
                        sbb.Replace(get_text(ccc[0]).Replace("\r\n", ne), get_text(ccc[1]).Replace(nc, ne));
                    }
                }

                //row속성
                if (auto_search[2].ToString() == "1")
                {
                    // With auto_search[2] set, the first RowCount attribute found is rewritten
                    // whatever its value; otherwise only the literal RowCount="6" and the token
                    // ム로카 are replaced. The same pattern repeats below for the other attributes,
                    // each with its own auto_search position: a set flag means search, and an
                    // unset flag means a fixed literal plus a token.
                    string ccc = find_xmlxx_stringbuilder(sbb, "RowCount=\"");
                    if (ccc != "")
                    {
                        sbb.Replace(ccc, "RowCount=\"" + RowCount + "\"");
                    }
                }
                else
                {
                    sbb.Replace("RowCount=\"6\"", "RowCount=\"" + RowCount + "\"");
                    sbb.Replace("ム로카", RowCount.ToString());
                }

                // The last row address is RowCount - 1 because row addresses start at 0.
                int row_row_addr = RowCount - 1; //마지막 행에 속성
                if (auto_search[3].ToString() == "1")
                {
                    string ccc = find_xmlxx_stringbuilder(sbb, "EndRowAddr=\"");
                    if (ccc != "")
                    {
                        sbb.Replace(ccc, "EndRowAddr=\"" + row_row_addr + "\"");
                    }
                }
                else
                {
                    sbb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + row_row_addr + "\"");
                    // When this runs, ム셀존로 is filled with the last row address before the
                    // subject-group block below, so that block's empty replacement then finds
                    // nothing.
                    if (subj_numlist.Count <= 1)
                    {
                        sbb.Replace("ム셀존로", row_row_addr.ToString());
                    }
                }

                //세로레코드길이
                if (table_tail_linenum[pi] == 0 && endCol_Addr != null)
                {
                    // The column extent is set only for tables without tail rows, from
                    // endCol_Addr[pi].
                    if (auto_search[3].ToString() == "1")
                    {
                        string ccc = find_xmlxx_stringbuilder(sbb, "EndColAddr=\"");
                        if (ccc != "")
                        {
                            sbb.Replace(ccc, "EndColAddr=\"" + endCol_Addr[pi] + "\"");
                        }
                    }
                    else
                    {
                        sbb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[pi] + "\"");
                        sbb.Replace("ム셀존콜", endCol_Addr[pi]);
                    }
                }

                // With more than one group, one CELLZONE per group spans columns 0 to 6 and that
                // group's rows. The last group gets BorderFill 37 and the others 16, and ム셀존리카
                // becomes 2 plus the group count. Example: rowaddr_st_idx 2 and groups [2, 3] give
                // zones for rows 2-3 and 4-6, with a count of 4.
                if (subj_numlist.Count > 1)
                {
                    string cz = "";
                    int stline = rowaddr_st_idx - 1;
                    int endline = rowaddr_st_idx - 1;
                    for (int bbrc = 0; bbrc < subj_numlist.Count; bbrc++)
                    {
                        endline += subj_numlist[bbrc];
                        stline += 1;
                        if (bbrc == (subj_numlist.Count - 1))
                        {
                            cz += "<CELLZONE BorderFill=\"37\" EndColAddr=\"6\" EndRowAddr=\"" + endline + "\" StartColAddr=\"0\" StartRowAddr=\"" + stline + "\" />";
                        }
                        else
                        {
                            cz += "<CELLZONE BorderFill=\"16\" EndColAddr=\"6\" EndRowAddr=\"" + endline + "\" StartColAddr=\"0\" StartRowAddr=\"" + stline + "\" />";
                        }
                        stline = endline;
                    }
                    sbb.Replace("ム셀존로", cz);
                    int lista = 2 + subj_numlist.Count;
                    sbb.Replace("ム셀존리카", lista.ToString());
                }
                else
                {
                    sbb.Replace("ム셀존로", "");
                    sbb.Replace("ム셀존리카", "2");
                }


                // 레 처리여부
                if (nonumber[0].ToString() == "1")
                {
                    // When nonumber[0] is '1', each bare レ in the head is replaced in order by the
                    // next entry of nae_tablehead[pi]. There must be at least as many entries as
                    // tokens.
                    int temp1 = 0;
                    //레를 찾는다음 값을 차례로 넣어줌
                    for (int b1 = 0; b1 < sbb.Length; b1++)
                    {
                        if (sbb[b1].ToString() == "レ")
                        {
                            sbb.Replace("レ", get_text(nae_tablehead[pi][temp1]).Replace(nc, ne), b1, 1);
                            temp1++;
                        }
                    }
                }
                else
                {
                    // Numbered tokens are filled from the highest index down, so that レ1 is not
                    // replaced inside レ10 first.
                    if (nae_tablehead != null && nae_tablehead.Count > pi)
                    {
                        for (int i = nae_tablehead[pi].Count - 1; i >= 0; i--)
                        {
                            sbb.Replace("レ" + i.ToString(), get_text(nae_tablehead[pi][i]).Replace(nc, ne));
                        }
                    }
                }

                // These fill the fixed year, grade and class placeholders; the term placeholder is
                // filled only when hakgi is given.
                sbb.Replace("20○○", hakyundo);
                sbb.Replace("○학년", hakyun + "학년");
                sbb.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    sbb.Replace("○학기", hakgi + "학기");
                }
                //본문
                int rrr = rowaddr_st_idx;
                // rrr is the running row address, starting after the header rows; it grows by
                // onerow_num per data row and by one per tail row. rowaddr_num holds the addresses
                // written in t1, and rowaddr_num2 holds those of t2, shifted by onerow_num.
                // Example: st 2 and onerow_num 2 give [2, 3] and [4, 5].
                System.Collections.Generic.List<int> rowaddr_num = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> rowaddr_num2 = new System.Collections.Generic.List<int>();
                for (int k = 0; k < onerow_num; k++)
                {
                    rowaddr_num.Add(k + rowaddr_st_idx);
                    rowaddr_num2.Add(k + rowaddr_st_idx + onerow_num);
                }
                //표테두리용 밑에밑줄 여부
                bool setmine = false;
                // The head goes into sb before any body row, so later body-wide replacements never
                // touch head text.
                sb.Append(sbb);
                sbb.Clear();

                for (int di = 0; di < nae1.Count; di++)
                {
                    // setmine is reset for each row and set only by the column-2 case further
                    // down.
                    setmine = false;
                    System.Collections.Generic.List<int> rowaddr_num_ = rowaddr_num;
                    string readsbb = t1;
                    // With t2is set, every row after the first uses t2 and its row addresses.
                    if (t2is && di != 0)
                    {
                        readsbb = t2;
                        rowaddr_num_ = rowaddr_num2;
                    }
                    // In the per-cell path, each cell is built in sbbb from its template and then
                    // moved into rowb. The row finally returns to sbbb as <ROW>…</ROW>. Because
                    // sbbb is cleared after each cell, every search and replacement affects only
                    // the current cell; the first cell also carries the opening ROW tag.
                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) //셀이 있을 경우만
                    {
                        sbbb.Append("<ROW>");
                        string[] nae2 = nae1[di].Split(new char[] { 'も' });
                        string[] cellborderfill = null;
                        string[] cellcharshape = null;
                        string[] cellparashape = null;
                        //셀테두리값이 있으면 row속성 넣어줌
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            // Per-row style arrays are used only when the list has one entry per
                            // table. Each is indexed [pi][di] and split on も into one value per
                            // cell.
                            cellborderfill = cellborderfill_list[pi][di].Split(new char[] { 'も' });
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            cellcharshape = charshape_list[pi][di].Split(new char[] { 'も' });
                        }
                        if (parashape_list != null && parashape_list.Count == nae.Count)
                        {
                            cellparashape = parashape_list[pi][di].Split(new char[] { 'も' });
                        }
                        string naecell1 = "";
                        string paracenter = "";
                        //마지막 부분에 레코드 넣기 위해서 숫자 바꿈 콤
                        for (int rcf = 0; rcf < cellfile_list.Count; rcf++)
                        {
                            // The loop runs once per cell template in cellfile_list, whatever the
                            // number of fields in the row. num_con is the conv_2num form of the
                            // cell index and is used in numbered tokens.
                            string num_con = conv_2num(rcf);
                            int rowspan_ = onerow_num;
                            // Covered cells are skipped entirely. A cell that starts a span gets
                            // its RowSpan from hapnum; every other cell gets onerow_num.
                            if (remove_cell_num.IndexOf(di.ToString() + "_" + rcf) == -1)
                            {
                                int indexh = hapabcd.IndexOf(di.ToString() + "_" + rcf);
                                if (indexh != -1)
                                {
                                    rowspan_ = hapnum[indexh];
                                }
                                sbbb.Append(cellfile_list[rcf]);

                                if (auto_search[5].ToString() == "1")
                                {
                                    string ccc = find_xmlxx_stringbuilder(sbbb, "RowSpan=\"");
                                    if (ccc != "")
                                    {
                                        sbbb.Replace(ccc, "RowSpan=\"" + rowspan_ + "\"");
                                    }
                                }
                                else
                                {
                                    sbbb.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowspan_ + "\"");
                                    sbbb.Replace("ム로스", rowspan_.ToString());
                                }

                                // Row height is written only when adj_height is set, using
                                // line_height_ computed above for this table.
                                if (adj_height)
                                {
                                    if (auto_search[4].ToString() == "1")
                                    {
                                        string height_1 = find_xmlxx_stringbuilder(sbbb, "Height=\"");
                                        if (height_1 != "")
                                        {
                                            sbbb.Replace(height_1, "Height=\"" + line_height_ + "\"");
                                        }
                                    }
                                    else
                                    {
                                        sbbb.Replace("Height=\"1366\"", "Height=\"" + line_height_ + "\"");
                                        sbbb.Replace("ム높이", line_height_.ToString());
                                    }
                                }

                                // An empty style value sets the cell's token to its default (コ
                                // becomes 2 and よ becomes 3). A non-empty value either rewrites
                                // the first attribute of that kind in the cell (search mode) or
                                // replaces the template's default literal and the numbered token.
                                if (cellborderfill != null && cellborderfill.Length > rcf)  //셀테두리값
                                {
                                    string cellbor2 = cellborderfill[rcf];
                                    if (cellbor2 != "")
                                    {
                                        if (auto_search[0].ToString() == "1")
                                        {
                                            string ccc = find_xmlxx_stringbuilder(sbbb, "<CELL BorderFill=\"");
                                            if (ccc != "")
                                            {
                                                sbbb.Replace(ccc, "<CELL BorderFill=\"" + cellbor2 + "\"");
                                            }
                                        }
                                        else
                                        {

                                            sbbb.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cellbor2 + "\"");
                                            sbbb.Replace("コ" + num_con, cellbor2);
                                        }
                                    }
                                    else
                                    {
                                        sbbb.Replace("コ" + num_con, "2");
                                    }
                                }
                                if (cellcharshape != null && cellcharshape.Length > rcf)  //폰트값
                                {
                                    string cellchar2 = cellcharshape[rcf];
                                    if (cellchar2 != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string ccc = find_xmlxx_stringbuilder(sbbb, "<TEXT CharShape=\"");
                                            if (ccc != "")
                                            {
                                                sbbb.Replace(ccc, "<TEXT CharShape=\"" + cellchar2 + "\"");
                                            }
                                        }
                                        else
                                        {
                                            sbbb.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cellchar2 + "\"");
                                            sbbb.Replace("よ" + num_con, cellchar2);
                                        }

                                    }
                                    else
                                    {
                                        sbbb.Replace("よ" + num_con, "3");
                                    }
                                }
                                // Paragraph shape is controlled by auto_search[1], the same flag
                                // as character shape. An empty value sets ろ to 7. paracenter is
                                // recorded only in search mode, for column 2 with shape 5.
                                if (cellparashape != null && cellparashape.Length > rcf)  //문단모양값
                                {
                                    string ccc = cellparashape[rcf];
                                    if (ccc != "")
                                    {
                                        if (auto_search[1].ToString() == "1")
                                        {
                                            string ccc2 = find_xmlxx_stringbuilder(sbbb, "<P ParaShape=\"");
                                            if (ccc2 != "")
                                            {
                                                sbbb.Replace(ccc2, "<P ParaShape=\"" + ccc + "\"");
                                                if (rcf == 2 && ccc == "5")
                                                {
                                                    paracenter = ccc;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            sbbb.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + ccc + "\"");
                                            sbbb.Replace("ろ" + num_con, ccc);
                                        }
                                    }
                                    else
                                    {
                                        sbbb.Replace("ろ" + num_con, "7");
                                    }
                                }

                                // A row that is exactly ロ still gets its cell templates, but their
                                // text tokens are left unfilled.
                                if (nae2.Length > rcf && nae1[di] != "ロ") //빈행 표시가 아니면
                                {
                                    //row행 내용
                                    if (nonumber[1].ToString() == "1")
                                    {
                                        // With nonumber[1] set, each cell has a bare レ. Column 0
                                        // splits lines with nh. Column 5 uses ni when line_add is
                                        // set, and there each space and each opening parenthesis,
                                        // as well as any ヲ already in the text, also starts a new
                                        // paragraph. Column 2 text containing "< 아침 활동 >" uses ng,
                                        // and all other cells use ne.
                                        if (rcf == 0)
                                        {
                                            sbbb.Replace("レ", get_text(nae2[rcf]).Replace(nc, nh));
                                        }
                                        else if (rcf == 5 & line_add)
                                        {
                                            sbbb.Replace("レ", get_text(nae2[rcf]).Replace("(", "ヲ(")
                                            .Replace(" ", "ヲ").Replace("ヲ", ni).Replace(nc, ni));
                                        }
                                        else if (rcf == 2 && nae2[rcf].Contains("< 아침 활동 >"))
                                        {
                                            sbbb.Replace("レ", get_text(nae2[rcf]).Replace(nc, ng));
                                        }
                                        else
                                        {
                                            sbbb.Replace("レ", get_text(nae2[rcf]).Replace(nc, ne));
                                        }
                                        // This marker, together with paracenter 5 in the same
                                        // column, makes the row take the reduced height applied
                                        // further down.
                                        if (rcf == 2 && nae2[rcf].Contains("< 아침 활동 >"))
                                        {
                                            naecell1 = "< 아침 활동 >";
                                        }
                                    }
                                    else
                                    {
                                        {
                                            // This fills the numbered token. With fewer than 10
                                            // cells, the plain-index token is filled too, which
                                            // keeps a token such as レ1 from matching the start of
                                            // レ10.
                                            sbbb.Replace("レ" + num_con, get_text(nae2[rcf]).Replace(nc, ne));
                                            if (cellfile_list.Count < 10)
                                            {
                                                sbbb.Replace("レ" + rcf.ToString(), get_text(nae2[rcf]).Replace(nc, ne));
                                            }
                                        }
                                    }
                                }
                            }
                            // setmine needs both the marker text and paragraph shape 5 in column
                            // 2, and that shape is recorded only in search mode.
                            if (naecell1 == "< 아침 활동 >" && paracenter == "5")
                            {
                                setmine = true;
                            }

                            rowb.Append(sbbb);
                            sbbb.Clear();
                        }
                        sbbb.Append(rowb).Append("</ROW>");
                        rowb.Clear();
                    }
                    else
                    {
                        // In the whole-row path the row template is copied as is, with no ROW tags
                        // added here, and its tokens are filled one field at a time.
                        int rowspan_ = onerow_num;
                        sbbb.Append(readsbb);
                        sbbb.Replace("ム로스", rowspan_.ToString());

                        if (adj_height)
                        {
                            if (auto_search[4].ToString() == "1")
                            {
                                string hstr1 = find_xmlxx_stringbuilder(sbbb, "Height=\"");
                                if (hstr1 != "")
                                {
                                    sbbb.Replace(hstr1, "Height=\"" + line_height_ + "\"");
                                }
                            }
                            else
                            {
                                sbbb.Replace("Height=\"1366\"", "Height=\"" + line_height_ + "\"");

                                sbbb.Replace("ム높이", line_height_.ToString());
                            }
                        }
                        string[] nae2 = nae1[di].Split(new char[] { 'も' });
                        for (int r = 0; r < nae2.Length; r++)
                        {
                            string rr1 = conv_2num(r);

                            // Here the style lists are indexed [pi][r], one value per column
                            // shared by every row of the table. They are used only when the list
                            // has at least as many entries as the row has fields.
                            if (cellborderfill_list != null && cellborderfill_list[pi].Count >= nae2.Length)
                            {
                                string cellbor2 = cellborderfill_list[pi][r];
                                if (cellbor2 != "")
                                {
                                    sbbb.Replace("コ" + rr1, cellbor2);
                                }
                                else
                                {
                                    sbbb.Replace("コ" + rr1, "2");
                                }
                            }

                            if (charshape_list != null && charshape_list[pi].Count >= nae2.Length)
                            {
                                string cellchar2 = charshape_list[pi][r];
                                if (cellchar2 != "")
                                {
                                    sbbb.Replace("よ" + rr1, cellchar2);
                                }
                                else
                                {
                                    sbbb.Replace("よ" + rr1, "3");
                                }
                            }
                            //셀내용
                            if (nonumber[1].ToString() != "1")
                            {
                                sbbb.Replace("レ" + rr1, get_text(nae2[r]).Replace(nc, ne));
                            }
                        }
                        //레 처리여부(row속성)
                        if (nonumber[1].ToString() == "1")
                        {
                            // Bare レ tokens in the row are filled in order from the row's fields,
                            // so the row needs at least as many fields as tokens.
                            int temp1 = 0;
                            for (int b1 = 0; b1 < sbbb.Length; b1++)
                            {
                                if (sbbb[b1].ToString() == "レ")
                                {
                                    sbbb.Replace("レ", get_text(nae2[temp1]).Replace(nc, ne), b1, 1);
                                    temp1++;
                                }
                            }
                        }
                    }

                    // With auto_search[6] set, the first RowAddr found gives the template's
                    // starting row, and onerow_num consecutive addresses from there are renumbered
                    // to rrr onward. Example: RowAddr="7" yields 7, by turning quotes into レ and
                    // taking the second part. If parsing fails, only that one attribute is
                    // replaced and rrr advances by one.
                    if (auto_search[6].ToString() == "1")
                    {
                        string rcount = find_xmlxx_stringbuilder(sbbb, "RowAddr=\"");
                        if (rcount != "")
                        {
                            // 21_31 >> 21_61 row 열결합 문제해결
                            try
                            {
                                int rcount1 = int.Parse(rcount.Replace('"', 'レ').Split(new char[] { 'レ' })[1]); //시작행번호
                                for (int rr = 0; rr < onerow_num; rr++)
                                {
                                    sbbb.Replace("RowAddr=\"" + rcount1 + "\"", "RowAddr=\"" + rrr + "\"");
                                    rcount1++; rrr++;
                                }
                            }
                            catch
                            {
                                sbbb.Replace(rcount, "RowAddr=\"" + rrr + "\"");
                                rrr++;
                            }

                        }
                    }
                    else
                    {
                        // Otherwise the known template addresses in rowaddr_num_ and the tokens
                        // ム로에0, ム로에1 and so on are mapped to consecutive rrr values.
                        for (int rr = 0; rr < onerow_num; rr++)
                        {
                            sbbb.Replace("RowAddr=\"" + rowaddr_num_[rr] + "\"", "RowAddr=\"" + rrr + "\"");//행번호
                            sbbb.Replace("ム로에" + rr.ToString(), rrr.ToString());
                            rrr++;
                        }
                    }

                    // rownae_replace[pi][di] is a も-separated list of keyヲvalue edits that apply
                    // only to this row.
                    if (rownae_replace != null && rownae_replace[pi].Count > di) ///일부 수정
                    {
                        foreach (string nbnb_ in rownae_replace[pi][di].Split(new char[] { 'も' }))
                        {
                            string[] arr9 = nbnb_.Split(new char[] { 'ヲ' });
                            sbbb.Replace(arr9[0], get_text(arr9[1]).Replace(nc, ne));
                        }
                    }
                    // Rows marked by setmine get height 900 instead of the computed line_height_.
                    if (setmine)
                    {
                        sbbb.Replace("Height=\"" + line_height_ + "\"", "Height=\"900\""); //15 강제
                    }
                    tmpbuilder.Append(sbbb);
                    sbbb.Clear();
                }
                // This removes は-prefixed tokens from the body, numbered ones from dellhap_num
                // down to 0 and then any bare は. Going downward removes は10 whole before は1 could
                // leave a stray 0.
                if (dellhap_num > 0)
                {
                    for (int nn = dellhap_num; nn >= 0; nn--)
                    {
                        tmpbuilder.Replace("は" + nn.ToString(), "");
                    }
                    tmpbuilder.Replace("は", "");
                }
                // nae_replace[pi] edits apply to the finished body of this table only, not to its
                // head or tail.
                if (nae_replace != null && nae_replace.Count > pi)
                {
                    foreach (string mn in nae_replace[pi])
                    {
                        string[] arr8 = mn.Split(new char[] { 'ヲ' });
                        tmpbuilder.Replace(get_text(arr8[0]).Replace(nc, ne), get_text(arr8[1]).Replace(nc, ne));
                    }
                }
                sb.Append(tmpbuilder);
                tmpbuilder.Clear();
                //표끝부분
                if (table_tail_linenum[pi] > 0)
                {
                    // Tail pieces t3h, t3b, t3g, t3p and t3s are included according to hjj
                    // characters 1 to 5. Each has its template RowAddr (10 to 14) replaced with
                    // the next rrr, so tail rows continue numbering after the last data row. t3s
                    // also gets its の token replaced with the text of template sff.
                    System.Text.StringBuilder border_holder = new System.Text.StringBuilder(10000);
                    if (hjj[1].ToString() == "1")
                    {
                        border_holder.Append(get_fromfile(nu + "t3h"));
                        border_holder.Replace("RowAddr=\"10\"", "RowAddr=\"" + rrr + "\"");
                        rrr++;
                        sbbb.Append(border_holder);
                        border_holder.Clear();
                    }
                    if (hjj[2].ToString() == "1")
                    {
                        border_holder.Append(get_fromfile(nu + "t3b"));
                        border_holder.Replace("RowAddr=\"11\"", "RowAddr=\"" + rrr + "\"");
                        rrr++;
                        sbbb.Append(border_holder);
                        border_holder.Clear();
                    }
                    if (hjj[3].ToString() == "1")
                    {
                        border_holder.Append(get_fromfile(nu + "t3g"));
                        border_holder.Replace("RowAddr=\"12\"", "RowAddr=\"" + rrr + "\"");
                        rrr++;
                        sbbb.Append(border_holder);
                        border_holder.Clear();
                    }
                    if (hjj[4].ToString() == "1")
                    {
                        border_holder.Append(get_fromfile(nu + "t3p"));
                        border_holder.Replace("RowAddr=\"13\"", "RowAddr=\"" + rrr + "\"");
                        rrr++;
                        sbbb.Append(border_holder);
                        border_holder.Clear();
                    }
                    if (hjj[5].ToString() == "1")
                    {
                        border_holder.Append(get_fromfile(nu + "t3s"));
                        border_holder.Replace("RowAddr=\"14\"", "RowAddr=\"" + rrr + "\"");
                        rrr++;

                        border_holder.Replace("の", get_fromfile(nu + sff));
                        sbbb.Append(border_holder);
                        border_holder.Clear();
                    }

                    // The table is closed only after the tail rows, so the tail pieces sit inside
                    // the table.
                    sbbb.Append("</TABLE>");

                    string ng1 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    string nj1 = "</CHAR></TEXT></P><P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    string nk1 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"33\"><CHAR>";
                    string nl1 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";

                    // The paragraph split used in each replacement value depends on its key: レg
                    // uses nk1, レp uses nl1, レh uses ng1, and any other key uses nj1.
                    if (replace_tabletail != null && replace_tabletail.Count > pi)
                    {
                        foreach (string bbb in replace_tabletail[pi])
                        {
                            string[] ccc = bbb.Split(new char[] { 'ヲ' });

                            string nj3 = nj1;
                            if (ccc[0] == "レg")
                            {
                                nj3 = nk1;
                            }
                            else if (ccc[0] == "レp")
                            {
                                nj3 = nl1;
                            }
                            else if (ccc[0] == "レh")
                            {
                                nj3 = ng1;
                            }
                            sbbb.Replace(get_text(ccc[0]).Replace(nc, ne), get_text(ccc[1]).Replace(nc, nj3));
                        }
                    }
                    if (hakgi != "")
                    {
                        sbbb.Replace("○학기", hakgi + "학기");
                    }
                    // The hours placeholder gets the number of data rows in this table.
                    sbbb.Replace("○시간", nae1.Count + "시간");
                }
                else
                {
                    // Tables without tail rows are simply closed.
                    sbbb.Append("</TABLE>");
                }

                sb.Append(sbbb);
                sbbb.Clear();
            }

            //쪽여백 등
            sbb.Append(get_fromfile(nu + "bm"));
            //보기양식(pgbg)사용하면 그림을 넣어줌
            try
            {
                // Template bm has two picture slots, and each gets base64 image data and a size
                // from get_base64_from_image. Slot 0 uses wbg in the usd.ini user folder when
                // viewmark is set, and imag2\pgbg.gif otherwise. Slot 1 uses background bgidx,
                // falling back to wbg0 when that file is missing.
                dravalio.schoolmaster.g_siilsu_get.Form1 kjulabel_cs1 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string viewmarkSize = "";
                string gg = "";
                if (viewmark)
                {
                    gg = inicls.IniControl.getIni(".\\usd.ini", "login", "user") + "\\"
                    + "wbg";
                }
                else
                {
                    gg = "imag2\\pgbg.gif";
                }
                sbb.Replace("レ그림소스로고0", kjulabel_cs1.get_base64_from_image(gg, ref viewmarkSize));
                sbb.Replace("レ그림로고크기0", viewmarkSize);

                if (bgidx == "0")
                {
                    gg = "imag2\\pgbg.gif";
                }
                else
                {
                    gg = "imd\\wbg" + bgidx;
                    if (!System.IO.File.Exists(gg))
                    {
                        gg = "imd\\wbg" + "0";
                    }
                }
                sbb.Replace("レ그림소스로고1", kjulabel_cs1.get_base64_from_image(gg, ref viewmarkSize));
                sbb.Replace("レ그림로고크기1", viewmarkSize);
            }
            catch
            { }

            // Any exception in the picture block is ignored, so sbb is appended with whatever
            // replacements were made before it.
            sb.Append(sbb);

            // An empty name becomes the default file name. Any name not ending in .hwp gets that
            // extension: "abc" becomes "abc.hwp", while "week.hwp" is unchanged.
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length < 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
            {
                savefilename = savefilename + ".hwp";
            }
            string newfilename = "hwp\\" + savefilename;

            // The writer is created without an encoding, so it writes UTF-8. It replaces any
            // existing file at hwp\name, relative to the working directory.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(newfilename);
            sw.Write(sb);
            sw.Close();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // When the ee_hwpopen field is set, the saved path is passed to Process.Start after
            // writing.
            if (ee_hwpopen) //저장성공하면 다시열기
            {
                System.Diagnostics.Process.Start(newfilename);
            }
        }
    }
}
