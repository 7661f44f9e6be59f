/*
 * Builds one word-processor document as XML text by filling template fragments read from a
 * template folder, then writes it under the hwp folder with a .hwp extension. Each entry of nae
 * becomes one table: a head fragment (t0), one repeated row fragment per data line (t1, or t2
 * after the first line), and optional tail fragments, with groups separated by a page break or an
 * empty paragraph. Placeholders are replaced either at fixed template values or, when the matching
 * auto_search flag is '1', at the first attribute found. sb collects the whole document, while
 * sb2, sb3 and sbr are scratch buffers that are appended to it and cleared. roweaddr_cnt numbers
 * rows across a group's data rows and its tail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Diagnostics;

using dravalio.web_hamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.g_siilsu_get;
using System.Runtime.InteropServices;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 한글 변환 -> 시수표(끝그룹 반복)
        /// </summary>
        /// <param name="savefilename">저장할 파일명</param>
        /// <param name="tail2">시수표의 시간수 표시 표현</param>
        /// <param name="line_height">setting_simple 에서 넘어온 1줄당 셀높이</param>
        /// <param name="extra_lines">각 그룹의 경우 그룹헤드와 테일의 포함여부. 배열에 행의수를 넣어서 넘김</param>
        /// <param name="onerow_num">하나가 차지하는 행수. 기본은 2 집중을 그룹수만큼</param>
        /// <param name="replace_tabletail">시수표 테일부분 치환</param>
        /// <param name="hjj">그룹 아래에 생기는 표들. 숫자가 1 이면(현재는 다 그룹단위)(홀수는 별도표. 짝수는 당일로 시작) "hwp_template2\\hxxx_hj" + hxxx에 들어가는 문자. 행수+1 이 나옴</param>
        /// <param name="aban">아직 배우지 않은 반 처리.a 를 넘기면 usd.ini에서 불러옴</param>
        /// <param name="rowaddr_st_idx">RowAddr 시작값.4와 9는 같은값</param>
        private void hml_maker_weektable2j(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<Int32> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<Int32> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark, string sff, string guljaeinfo, List<List<string>> parashape_list, float naefont, string bgidx, string font_nn)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The value "a" for hakyun, hakyundo or aban means "load from settings": an empty
            // dataload_path reads the ini file directly under ini_dir, otherwise the file in that
            // subfolder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(ini_dir + "\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(ini_dir + "\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(ini_dir + "\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(ini_dir + "\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(ini_dir + "\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(ini_dir + "\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // Every template fragment is read from this folder; landscape output (garo) uses its
            // "g" subfolder, so both folders must hold the same set of fragment files.
            string pjj2 = dbpath_hml + pjj + "\\";
            if (garo) pjj2 = dbpath_hml + pjj + "\\g\\";
            // hagname is appended before every group except the first; with breakpage it starts a
            // new paragraph flagged PageBreak="true", otherwise it closes the text and inserts one
            // empty paragraph.
            string hagname = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage) hagname = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";

            // cont is the line-break token expected inside substituted text. Each conth variant
            // closes the current paragraph and opens a new one with its own ParaShape/CharShape,
            // so a multi-line value becomes several styled paragraphs.
            string cont = "\r\n";
            string conth = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"26\"><CHAR>";
            string contb = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"26\"><CHAR>";
            string conth2 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
            string conth3 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            string conth4 = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            // linechangeb is '_'-separated as ParaShape_CharShape_token; e.g. "9_12_|" makes conth
            // open ParaShape 9 / CharShape 12 and makes "|" the break token. A single field leaves
            // both unchanged.
            if (linechangeb != "") //줄나눔문자를 변경하는가?
            {
                string[] lcb = linechangeb.Split(new Char[] { '_' });
                if (lcb.Length >= 2)
                    conth = "</CHAR></TEXT></P><P ParaShape=\"" + lcb[0] + "\" Style=\"0\"><TEXT CharShape=\"" + lcb[1] + "\"><CHAR>";
                if (lcb.Length >= 3) cont = lcb[2];

            }

            // sb receives the finished document; sb2 holds the section being built, sbr one cell,
            // and sb3 the data rows of the current group.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb2 = new StringBuilder(100000);
            StringBuilder sbr = new StringBuilder(10000);
            StringBuilder sb3 = new StringBuilder(50000);

            #region 파일 읽기
            // t0 is the table head and t1 the row fragment; t2 is an alternate row fragment used
            // for every data line after the first when t2is is set.
            string t0 = get_fromfile(pjj2 + "t0");
            string t1 = get_fromfile(pjj2 + "t1");
            string t2 = "";
            if (t2is) t2 = get_fromfile(pjj2 + "t2");

            List<string> cfl = new List<string>();
            // Per-cell mode is used when cellmust is set or merge columns are given. Listed cell
            // files are loaded into cfl; otherwise cellfile_list is rebuilt from the row fragment
            // through get_celllist, and later code uses those entries directly because cfl stays
            // empty.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count >0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int ii = 0; ii < cellfile_list.Count; ii++)
                    {
                        cfl.Add(get_fromfile(cellfile_list[ii]));
                    }
                }
                else
                {
                    if (t2is)
                        cellfile_list = get_celllist(t2);
                    else
                        cellfile_list = get_celllist(t1);
                }
            }
            #endregion

            #region 페이지헤드
            // The page head fragment "a" starts the document. Each nae_pagehead entry is "key ヲ
            // value", and every occurrence of key is replaced by the value; entries without a 'ヲ'
            // are skipped.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                sb2.Append(get_fromfile(pjj2 + "a"));
                foreach (string snh in nae_pagehead)
                {
                    string[] snh2  = snh.Split(new Char[] { 'ヲ' });
                    if (snh2.Length >= 2) sb2.Replace(snh2[0], get_text(snh2[1]).Replace(cont, conth));
                }
                sb.Append(sb2);
                sb2.Clear();
            }
            else
            {
                sb.Append(get_fromfile(pjj2 + "a"));
            }
            #endregion

            // One iteration per group: it emits the table head, the data rows and the tail, all
            // appended to sb in that order.
            for (int gg = 0; gg < nae.Count; gg++)
            {
                if (gg > 0) sb.Append(hagname);

                #region 그룹별 셀처리

                #region 변수들

                List<string> ar = nae[gg];

                // Rows before the data, plus tail rows, plus onerow_num rows per data line; e.g.
                // rowaddr_st_idx 4, two tail lines, 10 lines of 2 rows each gives 4 + 2 + 20 = 26.
                int totalrow = rowaddr_st_idx + table_tail_linenum[gg] + ar.Count * onerow_num;
                // Default row height, used unchanged unless adj_height recomputes it; it also
                // matches the Height="1366" value that fixed-mode templates carry.
                int actheight = 1366;

                // Spreads the free vertical space of the page over all lines. line_height and
                // table_max_height are parameters, so defaults set here in the first group stay in
                // force for later groups.
                if (adj_height && ar.Count>0) //행높이 자동조정이면
                {
                    if (line_height == 0) line_height = 1366;
                    int totalline = ar.Count;
                    // extra_lines[gg] adds the head and tail lines of this group to the count when
                    // the array covers it.
                    if (extra_lines != null && extra_lines.Length > gg) totalline = ar.Count + extra_lines[gg];
                    if (table_max_height == 0)
                    {
                        if (garo)
                            table_max_height = 38000;
                        else
                            table_max_height = 62000;
                    }
                    // gulnow starts as the height of all lines at one text line each; wrapped text
                    // adds to it below.
                    int gulnow = totalline * line_height;

                    #region 줄바꿈에 의한 영향 제거
                    // Uses a System.Drawing font with the given face and size to measure how many
                    // lines long fields wrap to, and adds the extra height per data line.
                    int naeplusline_sum = 0;
                    System.Drawing.Font ft = new System.Drawing.Font(font_nn, naefont);
                    foreach (string axa in ar)
                    {
                        // Lines equal to "ロ" are taken as empty rows and add no extra height.
                        if (axa == "ロ") continue;
                        // Each line other than "ロ" must hold at least four 'も'-separated fields. Fields 2 and 3
                        // are measured at widths 193 and 337, and the taller of the two decides
                        // the extra height.
                        string[] axb = axa.Split(new Char[] { 'も' });
                        int axbl = get_boxlines(axb[2], 193, ft);
                        int axcl = get_boxlines(axb[3], 337, ft);
                        if (axcl > axbl) axbl = axcl;
                        int axdl = get_line_anurri_height(axbl, (int)naefont, (int)naefont);
                        naeplusline_sum += axdl;
                    }
                    // Adds the wrap heights so that space used by wrapping is no longer handed out
                    // as free space.
                    gulnow += naeplusline_sum;

                    ft.Dispose();
                    #endregion

                    // Worked case: max 62000, 13 lines of 1366 and no wrapping gives 62000 - 17758
                    // = 44242, that is 3403 per line and 4769 in total, which the cap below lowers
                    // to 2600.
                    int daksu = table_max_height-gulnow;
                    if (daksu > 10) {
                        int dakval = daksu / totalline;
                        actheight = line_height + dakval;
                    }
                    else if (line_height != 0)
                        actheight = line_height; //최고로 작은 값으로
                    if(actheight>2600)actheight =2600;
                }

                // Detects runs of equal values in each merge column. spetitles holds "row_column"
                // keys of run starts, spetitlesnums holds their row span, and stodaks holds keys
                // of the cells the span covers, which are later left out.
                List<string> spetitles = new List<string>();
                List<Int32> spetitlesnums = new List<Int32>();
                List<string> stodaks = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int er = 0; er < hapcolum_idx_list.Count; er++)
                    {
                        int eri = -1;
                        int erj = onerow_num;
                        // "はzzz" is a start value meaning "no previous value yet", so the first
                        // row never counts as a repeat.
                        string err = "はzzz";
                        int eri2 = hapcolum_idx_list[er];
                        for (int ss = 0; ss < ar.Count; ss++)
                        {
                            // Example with onerow_num 2 and column 1 holding A, A, A, B: "0_1"
                            // gets span 6, and "1_1" and "2_1" go to stodaks. A run of length one
                            // is never recorded because erj is still onerow_num.
                            string ers = ar[ss].Split(new Char[] { 'も' })[eri2];
                            if (err == ers)
                            {
                                erj += onerow_num;
                                stodaks.Add(ss.ToString()+"_"+eri2.ToString());
                            }
                            else
                            {
                                if ((err != "はzzz") && erj != onerow_num)
                                {
                                    spetitles.Add(eri.ToString() + "_" + hapcolum_idx_list[er]);
                                    spetitlesnums.Add(erj);
                                }
                                eri = ss;erj = onerow_num;err = ers;
                            }
                        }
                        // Closes a run that reaches the last row, which the loop itself never
                        // flushes.
                        if ((err != "はzzz") && erj != onerow_num)
                        {
                            spetitles.Add(eri.ToString() + "_" + hapcolum_idx_list[er]);
                            spetitlesnums.Add(erj);
                        }
                    }
                }
                #endregion
                #region 1줄 표시 양식 처리
                #region 상자 닫기
                // The head fragment: without viewmark, BorderFill 36 cells become BorderFill 2.
                // The background placeholder becomes 2 when bgidx is "0" and 38 otherwise, and "の"
                // is replaced by the fragment "g" + guljaeinfo.
                sb2.Append(t0);
                if (!viewmark) sb2.Replace("<CELL BorderFill=\"36\"","<CELL BorderFill=\"2\"");
                if (bgidx == "0")
                    sb2.Replace("レbgレ", "2");
                else
                    sb2.Replace("レbgレ", "38");
                sb2.Replace("の", get_fromfile(pjj2 + "g" + guljaeinfo));
                #endregion
                #region 머릿말치환
                // Each entry is "key ヲ value". In the key, literal CRLF is turned into conth,
                // while in the value the cont token is turned into conth, so keys must be written
                // to match the template text after that change. An entry without a 'ヲ' throws.
                if (replace_tablehead != null && replace_tablehead.Count > gg)
                {
                    foreach (String ath in replace_tablehead[gg])
                    {
                        string[] ath2 = ath.Split(new Char[] { 'ヲ' });
                        sb2.Replace(get_text(ath2[0]).Replace("\r\n",conth), get_text(ath2[1]).Replace(cont, conth));
                    }
                }
                #endregion
                #region RowCount 설정
                //RowCount=""
                if(auto_search[2]=='1')
                {
                    string rowCount = find_xmlxx_stringbuilder(sb2, "RowCount=\"");
                    // find_xmlxx_stringbuilder returns the first attribute text found; all
                    // identical occurrences are replaced with the computed row count.
                    if (rowCount != "") sb2.Replace(rowCount, "RowCount=\"" + totalrow.ToString() + "\"");//새버젼
                }
                else
                {
                    sb2.Replace("RowCount=\"6\"", "RowCount=\"" + totalrow.ToString() + "\"");
                    sb2.Replace("ム로카", totalrow.ToString());
                }
                #endregion
                #region EndRowAddr
                // The last row index is zero-based, e.g. 26 rows give EndRowAddr 25.
                int endrowaddr = totalrow - 1;
                if (auto_search[3] == '1')
                {
                    string endRowAddr = find_xmlxx_stringbuilder(sb2, "EndRowAddr=\"");
                    if (endRowAddr != "") sb2.Replace(endRowAddr, "EndRowAddr=\"" + endrowaddr.ToString() + "\"");//새버젼
                }
                else
                {
                    sb2.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrowaddr.ToString() + "\"");
                    // The "ム셀존로" placeholder takes the end row only with one subject or none; with
                    // more subjects the block below fills it with cell zones instead.
                    if (subj_numlist.Count <= 1)
                    {
                        sb2.Replace("ム셀존로", endrowaddr.ToString() + "");
                    }
                }
                #endregion

                // The end column is set only for groups without tail lines, and endCol_Addr must
                // then have an entry for this group.
                if (table_tail_linenum[gg] == 0 && endCol_Addr != null)
                {
                    #region 끝 EndColAddr
                    if (auto_search[3] == '1')
                    {
                        string endColAddr = find_xmlxx_stringbuilder(sb2, "EndColAddr=\"");
                        if (endColAddr != "") sb2.Replace(endColAddr, "EndColAddr=\"" + endCol_Addr[gg] + "\"");//새버젼
                    }
                    else
                    {
                        sb2.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[gg] + "\"");
                        sb2.Replace("ム셀존콜", endCol_Addr[gg]);
                    }
                    #endregion
                }


                #region 과목별 음영설정(하나의 표에서 구현)
                // Emits one CELLZONE per subject on the first row of its block, the last one with
                // BorderFill 37. Example: rowaddr_st_idx 4 and counts 3, 2, 4 give zones on rows
                // 4, 7 and 9.
                if (subj_numlist.Count > 1)
                {
                    string repl = "";
                    int tsje = rowaddr_st_idx-1;
                    int tskje = rowaddr_st_idx-1;
                    for (int ii = 0; ii < subj_numlist.Count; ii++)
                    {
                        tskje = tskje + subj_numlist[ii];
                        tsje++;
                        if (ii == subj_numlist.Count - 1) //마지막에는 구분선 표시함
                            repl += "<CELLZONE BorderFill=\"37\" EndColAddr=\"7\" EndRowAddr=\"" + (tsje).ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + (tsje).ToString() + "\" />";
                        else
                            repl += "<CELLZONE BorderFill=\"16\" EndColAddr=\"7\" EndRowAddr=\"" + (tsje).ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + (tsje).ToString() + "\" />";
                        tsje = tskje;
                    }
                    sb2.Replace("ム셀존로", repl);
                    // The zone count written into the template is the two base zones plus one per
                    // subject, e.g. 5 for three subjects.
                    int repcn = 2 + subj_numlist.Count;
                    sb2.Replace("ム셀존리카", repcn.ToString());
                }
                else
                {
                    sb2.Replace("ム셀존로", "");
                    sb2.Replace("ム셀존리카", "2");
                }
                #endregion


                #region 머릿말넣기
                // With nonumber[0] '1', each bare 'レ' in the head is filled in document order with
                // the next header string. The four-argument Replace changes only the character at
                // i, and nae_tablehead[gg] must hold at least as many entries as there are
                // markers.
                if (nonumber[0]=='1') //머릿말의 순서와 일치하는지 모름
                {
                    int cvn = 0;
                    for (int i = 0; i < sb2.Length; i++)
                    {
                        if (sb2[i] == 'レ')
                        {
                            sb2.Replace("レ", get_text(nae_tablehead[gg][cvn]).Replace(cont, conth), i, 1);
                            cvn++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > gg)
                {
                    // Numbered markers are replaced from the highest index down so that "レ1"
                    // cannot eat the prefix of "レ10" or "レ11" before those are filled.
                    for (int nth = nae_tablehead[gg].Count - 1; nth >= 0; nth--)
                    {
                        sb2.Replace("レ" + nth.ToString(), get_text(nae_tablehead[gg][nth]).Replace(cont, conth));
                    }
                }
                // The literal year, grade and class placeholders take the values resolved at the
                // top of the method.
                sb2.Replace("20○○", hakyundo);
                sb2.Replace("○학년", hakyun + "학년");
                sb2.Replace("○반", aban + "반");
                #endregion
                #region 괄호치환
                if (hakgi != "") sb2.Replace("○학기", hakgi + "학기");
                #endregion
                sb.Append(sb2);
                sb2.Clear();
                #endregion

                #region 그룹별 셀 반복 처리

                #region 행번지
                // roweaddr_cnt is the next row address to assign; it keeps increasing across all
                // data rows and the tail rows of this group.
                int roweaddr_cnt = rowaddr_st_idx;
                List<int> onerowaddr = new List<Int32>();
                List<Int32> onerowaddr2 = new List<Int32>(); 
                // onerowaddr holds the addresses written in t1 and onerowaddr2 those written in
                // t2, which sit onerow_num rows later; e.g. start 4 with 2 rows per line gives 4,5
                // and 6,7.
                for (int hj = 0; hj < onerow_num; hj++)
                {
                    onerowaddr.Add(hj + rowaddr_st_idx);
                    onerowaddr2.Add(hj + rowaddr_st_idx + onerow_num);
                }
                #endregion

                #region 각 셀 처리

                for (int ii = 0; ii < ar.Count; ii++)
                {
                    // hyucharact is set when a row matches the special case detected through te1
                    // and pss2, and it later shrinks that row's height to 900.
                    bool hyucharact = false;
                    List<int> roeaddr = onerowaddr;
                    string t1ts = t1;
                    if (t2is && ii != 0)
                    {
                        t1ts = t2;
                        roeaddr = onerowaddr2;
                    }
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb2.Append("<ROW>");

                        string[] nes = ar[ii].Split(new Char[] { 'も' });
                        string[] cbfs = null;
                        string[] chss = null;
                        string[] pss = null;
                        // Style lists are used only when they hold one entry per group. Each entry
                        // is indexed by data line and then split by 'も' into one value per cell.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            cbfs = cellborderfill_list[gg][ii].Split(new Char[] { 'も' });
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            chss = charshape_list[gg][ii].Split(new Char[] { 'も' });
                        }
                        if (parashape_list != null && parashape_list.Count == nae.Count)
                        {
                            pss = parashape_list[gg][ii].Split(new Char[] { 'も' });
                        }
                        // te1 and pss2 carry state from column 2 to column 3 within one row, so
                        // the columns must be processed in order.
                        string te1 = "";
                        string pss2 = "";
                        for (int jj = 0; jj < cellfile_list.Count; jj++)
                        {
                            string jj2 = conv_2num(jj);

                            #region RowSpan 설정
                            // Covered cells (in stodaks) produce no XML at all. A run start gets
                            // its run span, and any other cell gets onerow_num.
                            int ders = onerow_num;
                            string redww = ii.ToString() + "_" + jj.ToString();
                            if (stodaks.IndexOf(redww) == -1)
                            {
                                int cxzs = spetitles.IndexOf(redww);
                                if (cxzs != -1)
                                {
                                    ders = spetitlesnums[cxzs];
                                }

                                // Each cell starts from its own fragment, so only cells actually
                                // emitted are processed.
                                sbr.Append(cfl.Count > 0 ? cfl[jj] : cellfile_list[jj]);//필요한 셀들만 처리하기 위해서.
                                if (auto_search[5]== '1')
                                {
                                    string rowSpan = find_xmlxx_stringbuilder(sbr, "RowSpan=\"");
                                    if (rowSpan != "") sbr.Replace(rowSpan, "RowSpan=\"" + ders.ToString() + "\"");//새버젼
                                }
                                else
                                {
                                    sbr.Replace("RowSpan=\"1\"", "RowSpan=\"" + ders.ToString() + "\"");
                                    sbr.Replace("ム로스", ders.ToString());
                                }
                                #endregion
                                #region 행높이 조정
                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string height = find_xmlxx_stringbuilder(sbr, "Height=\"");
                                        if (height != "") sbr.Replace(height, "Height=\"" + actheight.ToString() + "\"");//새버젼
                                    }
                                    else
                                    {
                                        sbr.Replace("Height=\"1366\"", "Height=\"" + actheight.ToString() + "\"");
                                        sbr.Replace("ム높이", actheight.ToString());
                                    }
                                }
                                #endregion
                                #region 음영 채우기 지정
                                //for cellborderfill
                                if (cbfs != null && cbfs.Length > jj)
                                {
                                    string cb2 = cbfs[jj];
                                    if (cb2 != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string cells = find_xmlxx_stringbuilder(sbr, "<CELL BorderFill=\"");
                                            if (cells != "") sbr.Replace(cells, "<CELL BorderFill=\"" + cb2 + "\"");//새버젼
                                        }
                                        else
                                        {
                                            sbr.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cb2 + "\"");
                                            sbr.Replace("コ" + jj2, cb2);
                                        }
                                    }
                                    else
                                    {
                                        sbr.Replace("コ" + jj2, "2");
                                    }
                                }
                                #endregion
                                #region 글자 모양 설정
                                //for charshape
                                if (chss != null && chss.Length > jj)
                                {
                                    string ch2 = chss[jj];
                                    if (ch2 != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string xass = find_xmlxx_stringbuilder(sbr, "<TEXT CharShape=\"");
                                            if (xass != "") sbr.Replace(xass, "<TEXT CharShape=\"" + ch2 + "\"");//새버젼
                                        }
                                        else
                                        {
                                            sbr.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + ch2 + "\"");
                                            sbr.Replace("よ" + jj2, ch2);
                                        }
                                    }
                                    else
                                    {
                                        sbr.Replace("よ" + jj2, "3");
                                    }
                                }
                                #endregion
                                #region 문단 모양 설정
                                //for parashape
                                if (pss != null && pss.Length > jj)
                                {
                                    string ch3 = pss[jj];
                                    if (ch3 != "")
                                    {
                                        // Paragraph shape shares the char-shape flag at position
                                        // 1. pss2 is set only in auto mode, and only when column 2
                                        // takes ParaShape "5".
                                        if (auto_search[1] == '1')
                                        {
                                            string xass = find_xmlxx_stringbuilder(sbr, "<P ParaShape=\"");
                                            if (xass != "")
                                            {
                                                sbr.Replace(xass, "<P ParaShape=\"" + ch3 + "\"");//새버젼
                                                if (jj == 2 && ch3 == "5") pss2 = ch3;
                                            }
                                        }
                                        else
                                        {
                                            sbr.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + ch3 + "\"");
                                            sbr.Replace("ろ" + jj2, ch3);
                                        }
                                    }
                                    else
                                    {
                                        // An empty paragraph-shape value restores the default
                                        // ParaShape 7 at the column placeholder.
                                        sbr.Replace("ろ" + jj2, "7");
                                    }
                                }
                                #endregion
                                #region 내용치환
                                // Content is skipped for "ロ" lines and for cells beyond the number
                                // of fields, which keeps the template text of those cells.
                                if (nes.Length > jj && ar[ii] != "ロ")
                                {
                                    // In sequential mode each cell has a bare 'レ'. Columns 0, 5
                                    // and 6 break lines with their own paragraph styles, and
                                    // column 3 uses contb only after column 2 held the literal
                                    // marker text and was given ParaShape 5.
                                    if (nonumber[1] == '1')
                                    {
                                        //둘이 나눠서 치환. 특정값을 다른 변환으로 적용
                                        if (jj == 0)
                                            sbr.Replace("レ", get_text(nes[jj]).Replace(cont, conth3));
                                        else if (jj == 5)
                                            sbr.Replace("レ", get_text(nes[jj]).Replace(cont, conth4));
                                        else if (jj == 6)
                                            sbr.Replace("レ", get_text(nes[jj]).Replace(cont, conth2));
                                        else if (jj == 3 && te1 == "< 아침 활동 >" && pss2 == "5")//꼬리함
                                            sbr.Replace("レ", get_text(nes[jj]).Replace(cont, contb));
                                        else
                                            sbr.Replace("レ", get_text(nes[jj]).Replace(cont, conth));
                                        if (jj == 2 && nes[jj] == "< 아침 활동 >") te1 = nes[jj];
                                    }
                                    else
                                    {
                                        // The two-character column marker is replaced first; the
                                        // plain-number form is tried only with fewer than ten
                                        // cells, where "レ1" cannot be a prefix of a two-digit
                                        // marker.
                                        sbr.Replace("レ" + jj2, get_text(nes[jj]).Replace(cont, conth));
                                        if (cellfile_list.Count<10)//글자수가 두자리수는 되지 않게 함 잘못될 경우를 대비
                                        sbr.Replace("レ" + jj.ToString(), get_text(nes[jj]).Replace(cont, conth));
                                    }
                                }
                                #endregion
                            }

                            // Once column 2 has set both te1 and pss2, every later column sets the
                            // flag again, so the whole row gets the short height.
                            if (te1 == "< 아침 활동 >" && pss2 == "5") hyucharact = true;
                            
                            sb2.Append(sbr);
                            sbr.Clear();
                        }
                        sb2.Append("</ROW>");
                    }
                    else
                    {
                        //셀이 등록된게 없을 때
                        #region 없을 때 처리
                        int dgddgg = onerow_num; //남는 셀은 최고행수 밀어넣음
                        sb2.Append(t1ts);
                        sb2.Replace("ム로스", dgddgg.ToString());
                        #region 행높이 조정
                        if (adj_height)
                        {
                            if (auto_search[4] == '1')
                            {
                                string height = find_xmlxx_stringbuilder(sb2, "Height=\"");
                                if (height != "") sb2.Replace(height, "Height=\"" + actheight.ToString() + "\"");//새버젼
                            }
                            else
                            {
                                sb2.Replace("Height=\"1366\"", "Height=\"" + actheight.ToString() + "\"");
                                sb2.Replace("ム높이", actheight.ToString());
                            }
                        }
                        #endregion
                        string[] nes = ar[ii].Split(new Char[] { 'も' });
                        for (int jj = 0; jj < nes.Length; jj++)
                        {
                            string jj2 = conv_2num(jj);
                            #region 음영 채우기 지정
                            //for cellborderfill
                            if (cellborderfill_list != null && cellborderfill_list[gg].Count >= nes.Length)
                            {
                                string cb2 = cellborderfill_list[gg][jj];
                                if (cb2 != "")
                                {
                                    sb2.Replace("コ" + jj2, cb2);
                                }
                                else
                                {
                                    sb2.Replace("コ" + jj2, "2");
                                }
                            }
                            #endregion
                            #region 글자 모양 설정
                            //for charshape
                            if (charshape_list != null && charshape_list[gg].Count >= nes.Length)
                            {
                                string ch2 = charshape_list[gg][jj];
                                if (ch2 != "")
                                {
                                    sb2.Replace("よ" + jj2, ch2);
                                }
                                else
                                {
                                    sb2.Replace("よ" + jj2, "3");
                                }
                            }
                            #endregion
                            #region 내용 처리
                            if (nonumber[1] != '1')
                                sb2.Replace("レ" + jj2, get_text(nes[jj]).Replace(cont, conth));
                            #endregion
                        }
                        // Sequential mode fills each 'レ' of the row in order with the next field,
                        // so the row needs no more markers than fields.
                        if (nonumber[1] == '1')
                        {
                            int cvn = 0;
                            for (int i = 0; i < sb2.Length; i++)
                            {
                                if (sb2[i] == 'レ')
                                {
                                    sb2.Replace("レ", get_text(nes[cvn]).Replace(cont, conth), i, 1);
                                    cvn++;
                                }
                            }
                        }
                        #endregion
                    }
                    #region 행번지 다시
                    // Auto mode reads the first RowAddr number, e.g. RowAddr="4" splits into
                    // "RowAddr=", "4" and "" after the quotes become 'レ'. It then renames
                    // onerow_num consecutive addresses from there to roweaddr_cnt and onward.
                    if (auto_search[6] == '1')
                    {
                        string ccs = find_xmlxx_stringbuilder(sb2, "RowAddr=\"");
                        if (ccs != "")
                        {
                            try
                            {
                                int up = int.Parse(ccs.Replace('"', 'レ').Split(new Char[] { 'レ' })[1]);//중간에서 두개 분리되는거 인식

                                for (int hww = 0; hww < onerow_num; hww++)
                                {
                                    sb2.Replace("RowAddr=\"" + up.ToString() + "\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");

                                    up++;
                                    roweaddr_cnt++;
                                }
                            }
                            catch
                            {
                                sb2.Replace(ccs, "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                                roweaddr_cnt++;
                            }
                        }
                    }
                    else
                    {
                        for (int hew = 0; hew < onerow_num; hew++)
                        {
                            sb2.Replace("RowAddr=\"" + roeaddr[hew].ToString() + "\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                            sb2.Replace("ム로에"+hew.ToString(), roweaddr_cnt.ToString());

                            roweaddr_cnt++;
                        }
                    }
                    #endregion
                    #region 내용치환2
                    // Per-line replacements: the entry for this line is split by 'も' into "key ヲ
                    // value" pairs that apply to this row only.
                    if (rownae_replace != null && rownae_replace[gg].Count > ii)
                    {
                        foreach (String srr in rownae_replace[gg][ii].Split(new Char[] { 'も' }))
                        {
                            string[] srr2 = srr.Split(new Char[] { 'ヲ' });
                            sb2.Replace(srr2[0], get_text(srr2[1]).Replace(cont, conth));
                        }
                    }
                    #endregion
                    #region 줄임 행 채우기?
                    // This matches only cells whose height equals actheight, so heights taken from
                    // other values stay as they are.
                    if (hyucharact)
                    {
                        sb2.Replace("Height=\"" + actheight.ToString() + "\"", "Height=\"900\"");
                    }
                    #endregion

                    sb3.Append(sb2);
                    sb2.Clear();
                }

                #endregion

                #region 헛줄삭제
                // Removes numbered "は" markers from dellhap_num down to 0, highest first so that
                // "は1" cannot cut into "は12". It then removes any bare "は" that remains.
                if (dellhap_num > 0) //헛줄삭제
                {
                    for (int dd = dellhap_num; dd >= 0; dd--)
                    {
                        sb3.Replace("は" + dd.ToString(), "");
                    }
                    sb3.Replace("は", "");//혹시 지워지지 않는 것을 위해
                }
                #endregion

                #region 그룹 반복 표부분 치환
                // Group-level "key ヲ value" replacements run over all data rows of the group at
                // once, with cont turned into conth in both key and value.
                if (nae_replace != null && nae_replace.Count > gg)
                {
                    foreach (String ars in nae_replace[gg])
                    {
                        string[] ars2 = ars.Split(new Char[] { 'ヲ' });
                        sb3.Replace(get_text(ars2[0]).Replace(cont, conth), get_text(ars2[1]).Replace(cont, conth));
                    }
                }
                #endregion
                sb.Append(sb3);
                sb3.Clear();
                #endregion

                #region 꼬리표 넣기
                // Tail fragments are chosen by hjj characters 1 to 5; each one's fixed RowAddr (9
                // to 13) is renumbered to continue after the data rows, so hjj must have at least
                // six characters here.
                if (table_tail_linenum[gg] > 0)
                {
                    StringBuilder sb55 = new StringBuilder(10000);
                    if (hjj[1] == '1')
                    {
                        sb55.Append(get_fromfile(pjj2 + "t3h"));
                        sb55.Replace("RowAddr=\"9\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                        roweaddr_cnt++;
                        sb2.Append(sb55);
                        sb55.Clear();
                    }
                    if (hjj[2] == '1')
                    {
                        sb55.Append(get_fromfile(pjj2 + "t3b"));
                        sb55.Replace("RowAddr=\"10\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                        roweaddr_cnt++;
                        sb2.Append(sb55);
                        sb55.Clear();
                    }
                    if (hjj[3] == '1')
                    {
                        sb55.Append(get_fromfile(pjj2 + "t3g"));
                        sb55.Replace("RowAddr=\"11\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                        roweaddr_cnt++;
                        sb2.Append(sb55);
                        sb55.Clear();
                    }
                    if (hjj[4] == '1')
                    {
                        sb55.Append(get_fromfile(pjj2 + "t3p"));
                        sb55.Replace("RowAddr=\"12\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                        roweaddr_cnt++;
                        sb2.Append(sb55);
                        sb55.Clear();
                    }
                    if (hjj[5] == '1')
                    {
                        sb55.Append(get_fromfile(pjj2 + "t3s"));
                        sb55.Replace("RowAddr=\"13\"", "RowAddr=\"" + roweaddr_cnt.ToString() + "\"");
                        roweaddr_cnt++;
                        // The "t3s" fragment also embeds the fragment file named by sff at its "の"
                        // placeholder.
                        sb55.Replace("の", get_fromfile(pjj2 + sff));
                        sb2.Append(sb55);
                        sb55.Clear();
                    }
                    // The table is closed after the tail rows, or directly after the data rows
                    // when the group has no tail.
                    sb2.Append("</TABLE>");

                    string contgf = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    string contgf2 = "</CHAR></TEXT></P><P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    string contgf3 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"33\"><CHAR>";
                    string contgf4 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"32\"><CHAR>";
                    #region 시수표 치환
                    if (replace_tabletail != null && replace_tabletail.Count > gg)
                    {
                        // Tail replacements choose the paragraph style used for line breaks in the
                        // value by the raw key: "レg", "レp" and "レh" have their own, and any other
                        // key uses contgf2.
                        foreach (String ars in replace_tabletail[gg])
                        {
                            string[] ars2 = ars.Split(new Char[] { 'ヲ' });
                            string gxf = contgf2;
                            if(ars2[0]=="レg") gxf = contgf3;
                            if (ars2[0] == "レp") gxf = contgf4;
                            if(ars2[0]=="レh") gxf = contgf;
                            sb2.Replace(get_text(ars2[0]).Replace(cont, conth), get_text(ars2[1]).Replace(cont, gxf));
                        }
                    }
                    if (hakgi != "") sb2.Replace("○학기", hakgi + "학기");
                    // The hour placeholder takes the number of data lines in this group, not the
                    // number of table rows.
                    sb2.Replace("○시간", ar.Count + "시간");
                    #endregion
                }
                else
                {
                    sb2.Append("</TABLE>");
                }
                #endregion
                sb.Append(sb2);
                sb2.Clear();

                #endregion
            }


            #region 페이지 테두리 만들기

            // The page border fragment "bm" closes the document and carries two image placeholders
            // that are filled with base64 data and size.
            sb2.Append(get_fromfile(pjj2 + "bm"));

            try
            {
                // Image 0 is taken from the user's folder when viewmark is set and from the
                // default gif otherwise. Image 1 is chosen by bgidx, falling back to wbg0 when the
                // numbered file is missing.
                dravalio.schoolmaster.g_siilsu_get.Form1 jHjt2 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string rernn = "";
                string bggg = "";
                if (viewmark) bggg = IniControl.getIni(ini_dir + "\\usd.ini", "login", "user") + "\\wbg";
                else bggg = "imag2\\pgbg.gif";
                sb2.Replace("レ그림소스로고0", jHjt2.get_base64_from_image(bggg, ref rernn));
                sb2.Replace("レ그림로고크기0", rernn);
                if (bgidx == "0") bggg = "imag2\\pgbg.gif";
                else
                {
                    bggg = "imd\\wbg" + bgidx;
                    if (!File.Exists(bggg))
                    {
                        bggg = "imd\\wbg0";
                    }
                }
                sb2.Replace("レ그림소스로고1", jHjt2.get_base64_from_image(bggg, ref rernn));
                sb2.Replace("レ그림로고크기1", rernn);
            }
            catch { }
            #endregion
            sb.Append(sb2);
            
            #region 파일명 생성
            // An empty name gets a default name. Otherwise ".hwp" is added unless the name is
            // longer than five characters and already ends in ".hwp", e.g. "week" becomes
            // "week.hwp".
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (!(savefilename.Length > 5 && (savefilename.Substring(savefilename.Length - 4) == ".hwp")))
                    savefilename = savefilename + ".hwp";
            }
            string savefilename2 = "hwp\\" + savefilename;
            #endregion

            #region 파일저장
            // The path is relative to the current working directory, and an existing file of that
            // name is overwritten.
            StreamWriter sw = new StreamWriter(savefilename2);
            sw.Write(sb);
            sw.Close();
            #endregion
            Cursor.Current = Cursors.Default;
            // Process.Start with the file path opens the new file with its associated program when
            // ee_hwpopen is set.
            if (ee_hwpopen) Process.Start(savefilename2);
        }
    }
}
