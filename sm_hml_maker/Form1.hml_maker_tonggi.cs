/*
 * Builds an HML (XML) document from text templates and per-class row data, writes it under a .hwp
 * name in the hwp folder and can open it afterwards. hml_maker_tonggi appends a document head
 * template, then for each class a table made of a header, one or more rows per student and
 * optional tail rows, with a separator between classes, and finally a document end template.
 * Marker characters in the templates are filled from the lists. Each position of the flag strings
 * auto_search and nonumber chooses between searching for an attribute and replacing fixed literals
 * or numbered markers. The other members read one result value from an OleDb table, map subject
 * abbreviations to display labels, and pass one set of per-class lists to hml_maker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using dravalio.web_hamsu;
using dravalio.schoolmaster.inicls;
using System.Data.OleDb;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.print_goyukgajung;

namespace dravalio.schoolmaster.sm_hml_maker {
    public partial class Form1 : Form {
        #region 통지표 제작 함수 공통 유지(함수 1개)
        /// <summary>
        /// Every outer list (nae, the replace lists and the style lists) is indexed by class i, and
        /// inner lists by row i2. Each string in nae[i] is one student row whose cells are
        /// separated by 'も'. A '1' at a position of auto_search or nonumber selects attribute
        /// search or sequential filling, and any other character selects literals and numbered
        /// markers. Positions up to 7 of auto_search and up to 2 of nonumber are read while tables
        /// with rows are built. table_tail_linenum needs an entry for every class.
        /// </summary>
        public void hml_maker_tonggi(
            string pjj,
            List<List<string>> nae,
            List<List<string>> nae_tablehead,
            List<List<string>> nae_tabletail,
            List<List<string>> nae_replace,
            List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail,
            string savefilename,
            List<int> hapcolum_idx_list,
            bool adj_height, //열 레이아웃변경.
            bool garo,
            bool breakpage, //강제 분할
            string nonumber,
            int dellhap_num, //합산열을 삭제하는 개수.
            string auto_search, //자동 단어 찾아 바꿈.
            int rowaddr_st_idx, //표 헤더의 셀주소를 수정 성적통지표,가정통지표,고입추천서 공통.
            List<int> table_tail_linenum, //표 꼬리줄 숫자. 1반씩 표꼬리 삽입은 항상 맨 앞에 0을 기입.
            string tail2, //표 꼬리줄을 교체하고자 할 때.
            List<List<string>> cellborderfill_list, //셀에 적용되는 배경  삭제선 다 정의해서 붙이면 됨.
            List<List<string>> charshape_list, //셀에 적용되는 글자모양 
            List<string> replace_pagehead, // 페이지헤드 여는태그 닫는태그를 넣으면 닫는태그로 글자모양 통일 함.
            bool cellmust, //셀을 무조건 넣기.
           List<string> cellfile_list, //셀 파일들을 직접  연다.
           int line_height, // 디폴트 1366
           int table_max_height, //디폴트 62000
            int[] extra_lines , // 줄수가 부족해서~  보충.
            bool t2is, //표꼬리줄을 2개 만들 것이냐.
            int onerow_num,//한명의 데이터셀이 몇줄 차지하는 것이냐
            string hakgi, //학기
            string hakyun, //학년
            string hakyundo, //학년도
            string aban, //반
            string dataload_path, //데이터경로 생활관련 중복 학생문제. 2020기준. 반수~  생활 세특~ 두개있어야..
            string linechangeb, //줄바꿈 바뀔 문자열.
            List<List<string>> rownae_replace, //행단위 원하는 문자열 바꿈.
            List<string> endCol_Addr, //셀주소 달라지는 경우.
            List<List<string>> parashape_list , // 문단모양.
            int maxlineheight, //셀 높이 최대치.
            bool apply_userfont ,
            List<string> linechange_list //각 행별로 원하는 줄바꿈 정렬.
            ) {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The value "a" for hakyun, hakyundo or aban means the value is read from an ini file.
            // With a non-empty dataload_path the ini files under that subfolder are used instead
            // of the ones in the working directory.
            if(hakyun=="a") {
                if(dataload_path=="")
                {
                    hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            if(hakyundo=="a") {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }
            if(aban=="a") {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(@".\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }

            // Templates are read from the pjj folder under dbpath_hml, or from its g subfolder
            // when garo is set.
            string nowpath = dbpath_hml + pjj + @"\";
            if (garo) nowpath = dbpath_hml + pjj + @"\g\";//가로면 가로통지표.
            // With breakpage a paragraph with PageBreak="true" is opened, so each class starts on
            // a new page. Without it an empty paragraph is inserted and the next table follows on
            // the same page. Both strings first close the open CHAR, TEXT and P elements, so they
            // assume the document so far ends inside an open paragraph.
            string pagebreakstr = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if(!breakpage) {
                pagebreakstr = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // lcchange is the line-break token searched for in inserted text. Each replacement
            // string closes the current paragraph and opens a new one, so every line break in a
            // value becomes a separate paragraph with the given ParaShape and CharShape. lcchange3
            // is used for the first cell of a row, and gcchange for "§종합" header and tail entries.
            string lcchange = "\r\n";
            string lcchange2 = "</CHAR></TEXT></P><P ParaShape=\"3\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            string lcchange3 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            string gcchange = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"1\"><CHAR>";

            // linechangeb is split on '_'. One part replaces the break token itself. Two or more
            // parts set the ParaShape and CharShape of lcchange2, and a third part becomes the
            // break token. For example "4_6" gives ParaShape 4 with CharShape 6, and "4_6_|" also
            // makes '|' the token.
            if (linechangeb != "") {
                string[] q = linechangeb.Split('_');
                if (q.Length == 1)
                {
                    lcchange = linechangeb;
                }
                if (q.Length >= 2)
                {
                    lcchange2 = "</CHAR></TEXT></P><P ParaShape=\"" + q[0] + "\" Style=\"0\"><TEXT CharShape=\"" + q[1] + "\"><CHAR>";
                }
                if (q.Length >= 3)
                {
                    lcchange = q[2];
                }
            }

            // Per-column overrides use entries of the form "column_ParaShape_CharShape". For
            // example "2_9_5" makes line breaks in cell column 2 open paragraphs with ParaShape 9
            // and CharShape 5. Entries with fewer than three parts are skipped, and a non-numeric
            // column makes int.Parse throw. The two lists stay parallel, so the index found for a
            // column in the first list gives its string in the second.
            List<int> lcchange_idx_list = new List<int>();
            List<string> lcchange_repl_list = new List<string>();
            if (linechange_list != null && linechange_list.Count > 0)
            {
                foreach(string ds in linechange_list)
                {
                    string[] linechangel = ds.Split('_');
                    if (linechangel.Length >= 3)
                    {
                        lcchange_idx_list.Add(int.Parse(linechangel[0]));
                        lcchange_repl_list.Add("</CHAR></TEXT></P><P ParaShape=\"" + linechangel[1] + "\" Style=\"0\"><TEXT CharShape=\"" + linechangel[2] + "\"><CHAR>");
                    }
                }
            }

            // The susul value from suh.ini controls literal substitutions made below in the header
            // and row templates.
            string susul4 = IniControl.getIni(@".\suh.ini", "suhang", "susul");

            // sbdd collects the whole document, sb1 the current header, row or tail, and sb1b one
            // cell. sb2 holds all rows of the current class before they join sbdd.
            StringBuilder sbdd = new StringBuilder(1000000);
            StringBuilder sb1 = new StringBuilder(100000);
            StringBuilder sb1b = new StringBuilder(10000);
            StringBuilder sb2 = new StringBuilder(50000);
            // t0 is the header template. The row template t1 is loaded only when there are header
            // rows to renumber, that is, when rowaddr_st_idx is not zero.
            string str2 = get_fromfile(nowpath + @"t0");
            string str3 = "";
            if (rowaddr_st_idx != 0) {
                str3 = get_fromfile(nowpath + @"t1");
                // In t1 the character 'の' becomes "3" when susul is "1" and "1" otherwise. With
                // susul "1" a few numeric literals in both templates are swapped as well.
                if (susul4 == "1") {
                    str2 = str2.Replace("28381", "18381").Replace("6591", "16591");
                    str3 = str3.Replace("28381", "18381").Replace("6591", "16591").Replace("の", "3");
                }
                else {
                    str3 = str3.Replace("の", "1");
                }
            }
            string strt2 = "";
            // t2 is an alternative row template, used for every row after the first when t2is is
            // set.
            if (t2is) {
                strt2 = get_fromfile(nowpath + @"t2");
            }
            List<string> hst1 = new List<string>();//표헤더 셀모음.
            // Cell mode builds each row cell by cell, and merged columns always need it. Given
            // cellfile_list entries are read as files whose contents fill hst1 in the same order.
            // Without them, the cell list is taken from the t2 or t1 template and hst1 stays
            // empty.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)) {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int a = 0; a < cellfile_list.Count; a++)
                    {
                        hst1.Add(get_fromfile(cellfile_list[a]));
                    }
                }
                else 
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(strt2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(str3);
                    }
                }
            }
            // Head template first. replace_pagehead entries have the form "findヲreplacement" and
            // need at least two parts. The replacement goes through get_text, with line breaks
            // turned into lcchange2 paragraphs.
            sbdd.Append(get_fromfile(nowpath + @"a"));
            if (replace_pagehead != null && replace_pagehead.Count > 0) {
                foreach (string ee in replace_pagehead) {
                    string[] q = ee.Split('ヲ');
                    if (q.Length >= 2) {
                        sbdd.Replace(q[0], get_text(q[1]).Replace(lcchange, lcchange2));
                    }
                }
            }
            // The gfont setting from printhml.ini is split on 'ロ' and needs at least seven parts.
            // Parts 0 to 3 replace the names of font Ids 2, 1, 3 and 0, and parts 5 and 6 replace
            // two FaceColor values.
            if (apply_userfont)
            {
                string aps = "";
                if(dataload_path =="")
                {
                    aps = IniControl.getIni(@".\printhml.ini", "gyangsic", "gfont");
                }
                else
                {
                    aps = IniControl.getIni(@".\" + dataload_path + @"\printhml.ini" , "gyangsic", "gfont");
                }
                
                string[] aps2 = aps.Split('ロ');
                if (aps2.Length >= 7)
                {
                    sbdd.Replace(@"Id=""2"" Name=""맑은 고딕""", @"Id=""2"" Name=""" + aps2[0] + @"""");
                    sbdd.Replace(@"Id=""1"" Name=""돋움""", @"Id=""1"" Name=""" + aps2[1] + @"""");
                    sbdd.Replace(@"Id=""3"" Name=""바탕""", @"Id=""3"" Name=""" + aps2[2] + @"""");
                    sbdd.Replace(@"Id=""0"" Name=""굴림""", @"Id=""0"" Name=""" + aps2[3] + @"""");
                    // The colors go through temporary markers first. If part 5 equals the second
                    // original color, the second replacement then cannot rewrite the color just
                    // inserted.
                    sbdd.Replace("FaceColor=\"15198183\"", "レf배경색1レ");
                    sbdd.Replace("FaceColor=\"15987699\"", "レf배경색2レ");
                    sbdd.Replace("レf배경색1レ", "FaceColor=\""+ aps2[5] + "\"");
                    sbdd.Replace("レf배경색2レ", "FaceColor=\"" + aps2[6] + "\"");

                }
            }
            // Each iteration emits one class; nae2 is that class's list of student rows.
            for (int i = 0; i < nae.Count; i++) {
                #region 반별 페이지를 제어 공통.
                // The separator goes between classes only, never before the first.
                if (i > 0) {
                    sbdd.Append(pagebreakstr);
                }

                List<string> nae2 = nae[i];
                // Total table rows are header rows plus tail rows plus data rows, where each
                // student takes onerow_num rows. For example 3 header rows, 1 tail row and 20
                // students at 1 row each give 24.
                int nowlinenum = rowaddr_st_idx + table_tail_linenum[i] + (nae2.Count * onerow_num);

                #region 셀 높이 조정.
                // The free table height is spread evenly over the rows. With line_height 1366 and
                // 20 rows, 20 × 1366 = 27320 leaves 34680 of 62000; adding 34680 / 20 = 1734 gives
                // 3100, which is then capped at maxlineheight (2600 by default). With 40 rows,
                // 54640 leaves 7360, giving 1366 + 184 = 1550.
                int nowcellheight = 1366; //기본 1366 한줄짜리.
                if (adj_height && nae2.Count > 0) {
                    if (line_height == 0) {
                        line_height = 1366; //기본.
                    }
                    int nae3 = nae2.Count;
                    // extra_lines[i] adds rows for class i to the division only. This lowers each
                    // row's height without adding rows.
                    if (extra_lines != null && extra_lines.Length > i) {
                        nae3 = nae3 + extra_lines[i];
                    }
                    // A zero table_max_height defaults to 38000 in garo mode and 62000 otherwise.
                    // The parameter itself is overwritten, so later classes keep that value.
                    if (table_max_height == 0) {
                        if (garo) { //통지표.
                            table_max_height = 38000;
                        }
                        else {
                            table_max_height = 62000;
                        }
                    }
                    int apply_style_height = nae3 * line_height;
                    int remainheight = table_max_height - apply_style_height;
                    // When the rows fill the table to within 10 units, or overflow it, the base
                    // line_height is used unchanged.
                    if (remainheight > 10) {
                        int nowdiffval = remainheight / nae3;
                        nowcellheight = line_height + nowdiffval;
                    }
                    else {
                        if (line_height != 0) {
                            nowcellheight = line_height;
                        }
                        else {
                            if (remainheight < -10) {
                                nowcellheight = line_height + 400;
                            }
                        }
                    }
                    if (maxlineheight <= 0) maxlineheight = 2600;
                    if (nowcellheight > maxlineheight) nowcellheight = maxlineheight; //오버 방지.

                }
                #endregion
                #region 합산항목 지정.
                // For each column index in hapcolum_idx_list, consecutive rows with the same value
                // in that column are merged. hap_celladdr_list holds the "row_column" key of the
                // first row of each run longer than one, and hap_span holds its RowSpan. hap_ex
                // holds the key of every covered row, whose cell is left out.
                List<string> hap_celladdr_list = new List<string>(); //행과 열 주소.
                List<int> hap_span = new List<int>(); // 항목 rowspan 적용부분.
                List<string> hap_ex = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) {
                    for (int idx2 = 0; idx2 < hapcolum_idx_list.Count; idx2++) {
                        int idx2_row_per_idx = -1;
                        int this_idx_rownum = onerow_num;
                        // "はzzz" marks that no previous value exists yet, so the first row always
                        // starts a run.
                        string last_val = "はzzz";
                        int val_num = hapcolum_idx_list[idx2];
                        // Each row needs at least val_num + 1 cells or the index throws. For
                        // column values A, A, B, C, C, C with onerow_num 1: rows 1, 4 and 5 go
                        // into hap_ex, "0_col" gets span 2 when B appears, B alone adds nothing,
                        // and "3_col" with span 3 is added after the loop. Spans grow by
                        // onerow_num per row, so with two rows per student a pair gets span 4.
                        for (int i2 = 0; i2 < nae2.Count; i2++) {
                            string val = nae2[i2].Split('も')[val_num];
                            if (last_val == val) { //전 행과 같다.
                                this_idx_rownum = this_idx_rownum + onerow_num;
                                hap_ex.Add(i2.ToString() + "_" + val_num.ToString());
                            }
                            else {// 전행과 다르다.
                                if (last_val != "はzzz" && this_idx_rownum != onerow_num) { //전행과 다르면
                                    hap_celladdr_list.Add(idx2_row_per_idx.ToString() + "_" + val_num.ToString());
                                    hap_span.Add(this_idx_rownum);
                                }
                                idx2_row_per_idx = i2;
                                this_idx_rownum = onerow_num;//디폴트선 기입.
                                last_val = val;
                            }

                        }
                        //마지막 행 처리
                        if (last_val != "はzzz" && this_idx_rownum != onerow_num) { //전행과 다르면
                            hap_celladdr_list.Add(idx2_row_per_idx.ToString() + "_" + val_num.ToString());
                            hap_span.Add(this_idx_rownum);
                        }
                    }
                }
                #endregion
                // sb1 is empty here and receives the header template for the class.
                // replace_tablehead[i] entries "findヲreplacement" are applied with both sides
                // passed through get_text.
                sb1.Append(str2); //표 헤더 공통.
                if(replace_tablehead!=null && replace_tablehead.Count > i) { //표 머리에 적용되는 인자.
                    foreach (string ee in replace_tablehead[i]) {
                        string[] rt2 = ee.Split('ヲ');
                        if(rt2.Length >= 2) {
                            if (rt2[0]== "§종합") { //종합바깥 다른 글자모양
                                sb1.Replace(get_text(rt2[0]), get_text(rt2[1]).Replace(lcchange, gcchange));
                            }
                            else
                            {
                                sb1.Replace(get_text(rt2[0]), get_text(rt2[1]).Replace(lcchange, lcchange2));
                            }
                        }
                    }
                }
                // With rowaddr_st_idx zero, no rows or tail are built and the class emits only its
                // header, appended at the end of the loop.
                if (rowaddr_st_idx != 0) {
                    #region 셀 주소를 이동.
                    // With auto_search[2] set to '1', the first RowCount attribute found is set to
                    // the total row count. Otherwise the literal RowCount="6" and the marker "ム로카"
                    // are replaced.
                    char chardd = auto_search[2];
                    string nowrowic;
                    if (chardd.ToString() == "1")
                    {
                        nowrowic = find_xmlxx_stringbuilder(sb1, "RowCount=\"");
                        if (nowrowic != "")
                        {
                            sb1.Replace(nowrowic, "RowCount=\"" + nowlinenum.ToString() + "\"");
                        }
                    }
                    else 
                    {
                        sb1.Replace("RowCount=\"6\"", "RowCount=\"" + nowlinenum.ToString() + "\"");
                        sb1.Replace("ム로카", nowlinenum.ToString());
                    }
                    // The end row address is the total minus 3, so 24 gives 21. auto_search[3]
                    // chooses between search and the literal EndRowAddr="5" plus its marker.
                    int colmun = nowlinenum - 3;

                    chardd = auto_search[3];
                    string endrowrowic;
                    if (chardd.ToString() == "1")
                    {
                        endrowrowic = find_xmlxx_stringbuilder(sb1, "EndRowAddr=\"");
                        if (endrowrowic != "")
                        {
                            sb1.Replace(endrowrowic, "EndRowAddr=\"" + colmun.ToString() + "\"");
                        }
                    }
                    else
                    {
                        sb1.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + colmun.ToString() + "\"");
                        sb1.Replace("ム셀존로", colmun.ToString());
                    }
                    string endcolrowic;
                    // EndColAddr changes only for classes without tail rows and only when
                    // endCol_Addr is given, which then needs an entry for class i.
                    if (table_tail_linenum[i] == 0 && endCol_Addr != null)
                    {
                        chardd = auto_search[3];
                        if (chardd.ToString() == "1")
                        {
                            endcolrowic = find_xmlxx_stringbuilder(sb1, "EndColAddr=\"");
                            if (endcolrowic != "")
                            {
                                sb1.Replace(endcolrowic, "EndColAddr=\"" + endCol_Addr[i] + "\"");
                            }
                        }
                        else
                        {
                            sb1.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[i] + "\"");
                            sb1.Replace("ム셀존콜", endCol_Addr[i]);
                        }
                    }
                    #endregion

                    #region 표머리 문자열 바꾸기. 
                    // When nonumber[0] is '1', each bare 'レ' in the header is filled in order with
                    // nae_tablehead[i][0], [1] and so on, so the list needs a value for each
                    // marker. Otherwise the numbered markers "レ0", "レ1" and so on are replaced.
                    chardd = nonumber[0];
                    if (chardd.ToString() == "1") //기존 %0%1%2%3 기능 빼기.
                    {
                        int nowcnt = 0;
                        for (int i3 = 0; i3 < sb1.Length; i3++)
                        {
                            chardd = sb1[i3];
                            if (chardd.ToString() == "レ")
                            {
                                sb1.Replace("レ", get_text(nae_tablehead[i][nowcnt]).Replace(lcchange, lcchange2), i3, 1);
                                nowcnt++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tablehead != null && nae_tablehead.Count > i)
                        {
                            // Going from the highest index down replaces "レ12" before "レ1".
                            // Otherwise "レ1" would match its first characters and leave a stray
                            // "2".
                            for (int i3 = (nae_tablehead[i].Count - 1); i3 >= 0; i3--)
                            {
                                sb1.Replace("レ" + i3.ToString(), get_text(nae_tablehead[i][i3]).Replace(lcchange, lcchange2));
                            } //데이터를 넣어주는 함수로 다 바꾸고 나머지는 강제로 넣어주기. %1~
                        }
                    }
                    // The fixed placeholders for school year, grade, class and semester are filled
                    // after the markers. The semester placeholder stays when hakgi is empty.
                    sb1.Replace("20○○", hakyundo);
                    sb1.Replace("○학년", hakyun + "학년");
                    sb1.Replace("○반", aban + "반");
                    if (hakgi != "")
                    {
                        sb1.Replace("○학기", hakgi + "학기");
                    }
                    #endregion

                    // The header is emitted before any rows, and sb1 is cleared so it can be
                    // reused for each row.
                    sbdd.Append(sb1); //일단 남은 1개 표머리용 삽입.
                    sb1.Clear();
                    #region 표 행들 삽입.
                    // nowlinecount is the running RowAddr handed to each data row and then each
                    // tail row in turn, starting right after the header rows.
                    int nowlinecount = rowaddr_st_idx;
                    List<int> normalsss = new List<int>();
                    List<int> normalss2 = new List<int>();
                    // normalsss holds the RowAddr values that rows carry in t1, and normalss2
                    // those in t2, shifted by onerow_num. For example rowaddr_st_idx 3 and
                    // onerow_num 2 give 3, 4 and 5, 6.
                    for (int a = 0; a < onerow_num; a++)
                    {
                        normalsss.Add(a + rowaddr_st_idx);
                        normalss2.Add((a + rowaddr_st_idx) + onerow_num);
                    }
                    for (int i2 = 0; i2 < nae2.Count; i2++) {
                        List<int> nowidxaard = normalsss;
                        string nowstrt2 = str3;
                        // With t2is the first student uses the t1 row, and every later student
                        // uses the t2 row with its own original addresses.
                        if (t2is && i2 != 0) { //표영역 2개이고 첫번째가 아니면.
                            nowstrt2 = strt2;
                            nowidxaard = normalss2;
                        }
                        if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)) {//셀로 내용을 넣고 싶을 때.
                            sb1.Append("<ROW>");
                            
                            // The style strings for this row are split the same way as nae2b. Each
                            // style list is used only when it has one list per class and at least
                            // one entry per row of this class.
                            string[] nae2b = nae2[i2].Split('も');
                            #region p7742254 - 다른 파일 읽을 때 발생하는 오류. - onebytechar
                            string[] nae2bborderfill = null;
                            string[] nae2bcharshape = null;
                            string[] nae2bparashape = null;
                            if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[i].Count >= nae2.Count) {
                                nae2bborderfill = cellborderfill_list[i][i2].Split('も');
                            }

                            if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[i].Count >= nae2.Count) {
                                nae2bcharshape = charshape_list[i][i2].Split('も');

                            }
                            if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[i].Count >= nae2.Count) {
                                nae2bparashape = parashape_list[i][i2].Split('も');
                            }

                            #endregion
                            #region 표헤더 셀 적용.
                            // One pass runs per template cell. Cells whose "row_column" key is in
                            // hap_ex are skipped because a merged cell from an earlier row covers
                            // them. Every other cell gets its RowSpan, height, styles and value.
                            for (int a = 0; a < cellfile_list.Count; a++)
                            {
                                string nownum = conv_2num(a);  // 101 -> 2
                                int this_idx = onerow_num; //디폴트 줄수.
                                string findidxpos = i2.ToString() + "_" + a.ToString();
                                if (hap_ex.IndexOf(findidxpos) == -1)
                                { //비우기
                                    int nowf = hap_celladdr_list.IndexOf(findidxpos);
                                    if (nowf != -1)
                                    {
                                        this_idx = hap_span[nowf];
                                    }
                                    // The file contents read into hst1 are appended as the cell's markup.
                                    // Without loaded files, the entry parsed into cellfile_list is used.
                                    sb1b.Append(hst1.Count > 0 ? hst1[a] : cellfile_list[a]);
                                    // RowSpan is onerow_num, or the merged span when this cell
                                    // starts a run, such as the span 3 in the example above.
                                    chardd = auto_search[5];
                                    if (chardd.ToString() == "1")
                                    {
                                        string cellrowspanstr = find_xmlxx_stringbuilder(sb1b, "RowSpan=\"");
                                        if (cellrowspanstr != "")
                                        {
                                            sb1b.Replace(cellrowspanstr, "RowSpan=\"" + this_idx.ToString() + "\"");
                                        }
                                    }
                                    else {
                                        sb1b.Replace("RowSpan=\"1\"", "RowSpan=\"" + this_idx.ToString() + "\"");
                                        sb1b.Replace("ム로스", this_idx.ToString());
                                    }
                                    // Height is replaced only when adj_height is set; otherwise
                                    // nowcellheight stays at 1366.
                                    if (adj_height)
                                    {
                                        chardd = auto_search[4];
                                        if (chardd.ToString() == "1")
                                        {
                                            string cellheightstr = find_xmlxx_stringbuilder(sb1b, "Height=\"");
                                            if (cellheightstr != "")
                                            {
                                                sb1b.Replace(cellheightstr, "Height=\"" + nowcellheight.ToString() + "\"");
                                            }
                                        }
                                        else {
                                            sb1b.Replace("Height=\"1366\"", "Height=\"" + nowcellheight.ToString() + "\"");
                                            sb1b.Replace("ム높이", nowcellheight.ToString());
                                        }
                                    }
                                    // A non-empty style entry is written either into the first
                                    // attribute found (auto_search '1') or over the template
                                    // literal and this cell's marker. An empty entry resets the
                                    // marker to the template default (BorderFill 2, CharShape 3,
                                    // ParaShape 7), the same numbers the literal replacements look
                                    // for.
                                    if (nae2bborderfill != null && nae2bborderfill.Length > a)
                                    {
                                        string cellbordderfill = nae2bborderfill[a];
                                        if (cellbordderfill != "")
                                        {
                                            chardd = auto_search[0];
                                            if (chardd.ToString() == "1")
                                            {
                                                string bcellbordderfillstr = find_xmlxx_stringbuilder(sb1b, "<CELL BorderFill=\"");
                                                if (bcellbordderfillstr != "")
                                                {
                                                    sb1b.Replace(bcellbordderfillstr, "<CELL BorderFill=\"" + cellbordderfill + "\"");
                                                }
                                            }
                                            else {
                                                sb1b.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cellbordderfill + "\"");
                                                sb1b.Replace("コ" + nownum, cellbordderfill);
                                            }
                                        }
                                        else {
                                            sb1b.Replace("コ" + nownum, "2");
                                        }
                                    }

                                    if (nae2bcharshape != null && nae2bcharshape.Length > a)
                                    {
                                        string cellcharshape = nae2bcharshape[a];
                                        if (cellcharshape != "")
                                        {
                                            chardd = auto_search[1];
                                            if (chardd.ToString() == "1")
                                            {
                                                string cellcharshapestr = find_xmlxx_stringbuilder(sb1b, "<TEXT CharShape=\"");
                                                if (cellcharshapestr != "")
                                                {
                                                    sb1b.Replace(cellcharshapestr, "<TEXT CharShape=\"" + cellcharshape + "\"");
                                                }
                                            }
                                            else {
                                                sb1b.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cellcharshape + "\"");
                                                sb1b.Replace("よ" + nownum, cellcharshape);
                                            }
                                        }
                                        else {
                                            sb1b.Replace("よ" + nownum, "3");
                                        }
                                    }

                                    if (nae2bparashape != null && nae2bparashape.Length > a)
                                    {
                                        string cellparashape = nae2bparashape[a];
                                        if (cellparashape != "")
                                        {
                                            // Search mode for ParaShape follows auto_search[1],
                                            // the same flag that controls CharShape.
                                            chardd = auto_search[1];
                                            if (chardd.ToString() == "1")
                                            {
                                                string cellparashapestr = find_xmlxx_stringbuilder(sb1b, "<P ParaShape=\"");
                                                if (cellparashapestr != "")
                                                {
                                                    sb1b.Replace(cellparashapestr, "<P ParaShape=\"" + cellparashape + "\"");
                                                }
                                            }
                                            else {
                                                sb1b.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + cellparashape + "\"");
                                                sb1b.Replace("ろ" + nownum, cellparashape);
                                            }

                                        }
                                        else {
                                            sb1b.Replace("ろ" + nownum, "7");
                                        }
                                    }

                                    // A value is placed only if the row has a cell at this index
                                    // and the whole row string is not "ロ". Otherwise the value
                                    // markers stay in the cell. findnowdd below is -1 when
                                    // linechange_list has no override for this column.
                                    if (nae2b.Length > a && nae2[i2] != "ロ")
                                    {
                                        //20200509 줄바꿈 바꾸기
                                        int findnowdd = lcchange_idx_list.IndexOf(a);
                                        // When nonumber[1] is '1', every bare 'レ' in the cell is
                                        // replaced, and the first column uses lcchange3. Otherwise
                                        // the numbered marker is used, and with fewer than 10
                                        // cells the plain decimal form "レ" plus a is also tried.
                                        chardd = nonumber[1];
                                        if (chardd.ToString() == "1")
                                        {
                                            if (findnowdd == -1)
                                            {
                                                if (a == 0)
                                                {
                                                    sb1b.Replace("レ", get_text(nae2b[a]).Replace(lcchange, lcchange3));
                                                }
                                                else
                                                {
                                                    sb1b.Replace("レ", get_text(nae2b[a]).Replace(lcchange, lcchange2));
                                                }
                                            }
                                            else
                                            {
                                                sb1b.Replace("レ", get_text(nae2b[a]).Replace(lcchange, lcchange_repl_list[findnowdd]));
                                            }
                                        }
                                        else
                                        {
                                            if (findnowdd == -1)
                                            {
                                                sb1b.Replace("レ" + nownum, get_text(nae2b[a]).Replace(lcchange, lcchange2));
                                                if (cellfile_list.Count < 10)
                                                {
                                                    sb1b.Replace("レ" + a.ToString(), get_text(nae2b[a]).Replace(lcchange, lcchange2));
                                                }
                                            }
                                            else
                                            {
                                                sb1b.Replace("レ" + nownum, get_text(nae2b[a]).Replace(lcchange, lcchange_repl_list[findnowdd]));
                                                if (cellfile_list.Count < 10)
                                                {
                                                    sb1b.Replace("レ" + a.ToString(), get_text(nae2b[a]).Replace(lcchange, lcchange_repl_list[findnowdd]));
                                                }
                                            }
                                        }

                                    }
                                }



                                // Each cell joins the row in template order, and sb1b is cleared
                                // for the next cell. Skipped cells add nothing.
                                sb1.Append(sb1b);
                                sb1b.Clear();
                            }
                            #endregion
                            sb1.Append("</ROW>");
                        }//특별한 기준 필요시 셀을 만들어 넣고 싶을 때.
                        else {
                            // In template mode the whole row template is copied and its markers
                            // are filled in place, with RowSpan fixed at onerow_num.
                            int this_idx = onerow_num;
                            sb1.Append(nowstrt2);
                            sb1.Replace("ム로스", this_idx.ToString());
                            if (adj_height) {
                                chardd = auto_search[4];
                                if (chardd.ToString() == "1")
                                {
                                    string cellheightstr = find_xmlxx_stringbuilder(sb1, "Height=\"");
                                    if (cellheightstr != "")
                                    {
                                        sb1.Replace(cellheightstr, "Height=\"" + nowcellheight.ToString() + "\"");
                                    }
                                }
                                else {
                                    sb1.Replace("Height=\"1366\"", "Height=\"" + nowcellheight.ToString() + "\"");
                                    sb1.Replace("ム높이", nowcellheight.ToString());
                                }
                            }
                            // In this path the style lists for class i are indexed by column a, so
                            // one entry per column applies to every row. They are used when the
                            // class list has at least as many entries as the row has cells.
                            string[] nae2b = nae2[i2].Split('も');
                            for (int a = 0; a < nae2b.Length; a++) {
                                string nownum = conv_2num(a);  // 101 -> 2
                                if (cellborderfill_list != null && cellborderfill_list[i].Count >= nae2b.Length) {
                                    string border = cellborderfill_list[i][a];
                                    if (border != "") {
                                        sb1.Replace("コ" + nownum, border);
                                    }
                                    else {
                                        sb1.Replace("コ" + nownum, "2");
                                    }
                                }
                                if (charshape_list != null && charshape_list[i].Count >= nae2b.Length) {
                                    string charshape2 = charshape_list[i][a];
                                    if (charshape2 != "") {
                                        sb1.Replace("よ" + nownum, charshape2);
                                    }
                                    else {
                                        sb1.Replace("よ" + nownum, "3");
                                    }
                                }
                                // When nonumber[1] is not '1', the numbered markers are filled per
                                // column. Otherwise the loop below fills the bare 'レ' markers in
                                // order and needs a value for each.
                                chardd = nonumber[1];
                                if(chardd.ToString() != "1")
                                {
                                    sb1.Replace("レ" + nownum, get_text(nae2b[a]).Replace(lcchange, lcchange2));
                                }
                            }
                            chardd = nonumber[1];
                            if (chardd.ToString() == "1")
                            {
                                int nowsssss = 0;
                                for (int i3 = 0; i3 < sb1.Length; i3++)
                                {
                                    chardd = sb1[i3];
                                    if (chardd.ToString() == "レ")
                                    {
                                        sb1.Replace("レ", get_text(nae2b[nowsssss]).Replace(lcchange, lcchange2), i3, 1);
                                        nowsssss++;
                                    }
                                }
                            }
                        }

                        // With auto_search[6] '1', the number in the first RowAddr found is read,
                        // for example 3. Then 3, 4 and so on for onerow_num rows are rewritten to
                        // the running count. If that number cannot be parsed, only the found
                        // attribute is rewritten and the count advances by one.
                        chardd = auto_search[6];
                        if (chardd.ToString() == "1")
                        {
                            string rowaddrstr = find_xmlxx_stringbuilder(sb1, "RowAddr=\"");
                            if (rowaddrstr != "")
                            {
                                try
                                {
                                    string numrtr2 = rowaddrstr.Replace('"', 'レ').Split('レ')[1];
                                    int nn253 = int.Parse(numrtr2);
                                    for (int yyt = 0; yyt < onerow_num; yyt++)
                                    {
                                        sb1.Replace("RowAddr=\"" + nn253.ToString() + "\"", "RowAddr=\"" + nowlinecount.ToString() + "\"");
                                        nn253++;
                                        nowlinecount++;
                                    }
                                }
                                catch
                                {
                                    sb1.Replace(rowaddrstr, "RowAddr=\"" + nowlinecount.ToString() + "\"");
                                    nowlinecount++;
                                }
                            }
                        }
                        else {
                            // In fixed mode, each original address from normalsss or normalss2,
                            // plus the "ム로에" markers, maps to the running count.
                            for (int yyt = 0; yyt < onerow_num; yyt++)
                            {
                                sb1.Replace("RowAddr=\"" + nowidxaard[yyt] + "\"", "RowAddr=\"" + nowlinecount.ToString() + "\""); //셀 row 조정.
                                sb1.Replace("ム로에" + yyt.ToString(), nowlinecount.ToString());
                                nowlinecount++;
                            }
                        }
                       
                        #region 표 행 머리에 적용되는 문자열 바꾸기.
                        // rownae_replace[i][i2] holds this row's 'も'-separated "findヲreplacement"
                        // pairs. The search text is used as is, while the replacement goes through
                        // get_text.
                        if (rownae_replace != null && rownae_replace[i].Count > i2)
                        {
                            string[] rnc = rownae_replace[i][i2].Split('も');
                            foreach (string ds in rnc)
                            {
                                string[] rt2 = ds.Split('ヲ');
                                if (rt2.Length >= 2)
                                {
                                    sb1.Replace(rt2[0], get_text(rt2[1]).Replace(lcchange, lcchange2));
                                }
                            }
                        }
                        #endregion
                        


                        // The finished row joins sb2, so the class-wide replacements below act on
                        // all rows at once.
                        sb2.Append(sb1);
                        sb1.Clear();
                    }
                    #region 표행 그기에 삭제부분 같은 부분.

                    // Markers "は" followed by a number are removed from the highest down, so "は10"
                    // is not cut to "0" by removing "は1" first. Afterwards every remaining 'は' is
                    // removed.
                    if (dellhap_num > 0) //에러 방지.
                    {
                        for (int dd = dellhap_num; dd >= 0; dd--)
                        {
                            sb2.Replace("は" + dd.ToString(), "");
                        }
                        sb2.Replace("は", ""); //남는 거 방지.
                    }
                    // nae_replace pairs apply to all rows of the class. Both sides pass through
                    // get_text and line-break conversion, and the replacement may be a different
                    // word rather than empty.
                    if(nae_replace != null && nae_replace.Count > i) { //그기에 삭제부분~ //삭제자리에 다른 단어 넣기도 함.
                        foreach(string ee in nae_replace[i]) {
                            string[] rt2 = ee.Split('ヲ');
                            if(rt2.Length >= 2) {
                                sb2.Replace(get_text(rt2[0]).Replace(lcchange, lcchange2), get_text(rt2[1]).Replace(lcchange, lcchange2));
                            }
                        }
                    }
                    sbdd.Append(sb2);
                    sb2.Clear();
                    #endregion
                    #endregion
                    #region 표 꼬리줄 부분 삽입
                    // Only the second class (i == 1) may use the file named by tail2 instead of
                    // t3.
                    if (table_tail_linenum[i] > 0)
                    {
                        if (i == 1 && tail2 != "")
                        {
                            sb1.Append(get_fromfile(nowpath + tail2));
                        }
                        else
                        {
                            sb1.Append(get_fromfile(nowpath + @"t3")); //표 꼬리부분  정의.
                        }
                        chardd = auto_search[7];
                        if (chardd.ToString() == "1")
                        {
                            // Tail RowAddr values are first swapped for temporary markers and only
                            // then set to the running count. This way an address just written
                            // cannot be matched as a later original: renumbering 5, 6 to 6, 7
                            // directly would turn the first row's new 6 into 7 as well.
                            string tailstr = find_xmlxx_stringbuilder(sb1, "RowAddr=\"");
                            if (tailstr != "")
                            {
                                try
                                {
                                    List<string> templl = new List<string>();
                                    string numrtr2 = tailstr.Replace('"', 'レ').Split('レ')[1];
                                    int nn253 = int.Parse(numrtr2);
                                    for (int zz = 0; zz < table_tail_linenum[i]; zz++)
                                    {
                                        string tempsdf = "へ" + conv_2num(zz);
                                        sb1.Replace("RowAddr=\"" + nn253.ToString() + "\"", tempsdf);
                                        templl.Add(tempsdf);
                                        nn253++;
                                    }
                                    for(int zz = 0; zz < table_tail_linenum[i]; zz++)
                                    {
                                        sb1.Replace(templl[zz], "RowAddr=\"" + nowlinecount.ToString() + "\"");
                                        nowlinecount++;
                                    }
                                }
                                catch
                                {
                                    sb1.Replace(tailstr, "RowAddr=\"" + nowlinecount.ToString() + "\"");
                                    nowlinecount++;
                                }
                            }
                        }
                        else {
                            for (int zz = 0; zz < table_tail_linenum[i]; zz++)
                            {
                                // The fixed-template path assumes every tail row starts as RowAddr
                                // "5". Each pass renumbers the cells of row zz only.
                                replace_row_sb(sb1, zz, "RowAddr=\"5\"", "RowAddr=\"" + nowlinecount.ToString() + "\"");
                                // Templates that use markers get the same address through "ム로에"
                                // plus the tail row index.
                                sb1.Replace("ム로에" + zz.ToString(), nowlinecount.ToString());
                                nowlinecount++;
                            }
                        }
                       

                        #region 표 꼬리줄 문자열 변환.

                        // Tail replacements use the same format as the header ones, and "§종합"
                        // entries use gcchange for line breaks.
                        if(replace_tabletail!=null && replace_tabletail.Count > i) { //표 꼬리에 적용되는 인자.
                            foreach (string ee in replace_tabletail[i]) {
                                string[] rt2 = ee.Split('ヲ');
                                if(rt2.Length >= 2) {
                                    if(rt2[0]== "§종합") { //종합바깥 다른 글자모양
                                        sb1.Replace(get_text(rt2[0]), get_text(rt2[1]).Replace(lcchange, gcchange));
                                    }
                                    else {
                                        sb1.Replace(get_text(rt2[0]), get_text(rt2[1]).Replace(lcchange, lcchange2));
                                    }                        
                                }
                            }
                        }

                        #region 표 꼬리에 적용되는 문자열..
                        // Tail values mirror the header: nonumber[2] chooses between filling bare
                        // 'レ' markers in order from nae_tabletail[i] and replacing numbered
                        // markers from the highest down.
                        chardd = nonumber[2];
                        if (chardd.ToString() == "1") //기존 %0%1%2%3 기능 빼기.
                        {
                            int nowcount = 0;
                            for (int i3 = 0; i3 < sb1.Length; i3++)
                            {
                                chardd = sb1[i3];
                                if (chardd.ToString() == "レ")
                                {
                                    sb1.Replace("レ", get_text(nae_tabletail[i][nowcount]).Replace(lcchange, lcchange2), i3, 1);
                                    nowcount++;
                                }
                            }
                        }
                        else
                        {
                            if (nae_tabletail != null && nae_tabletail.Count > i)
                            {
                                for (int i3 = (nae_tabletail[i].Count - 1); i3 >= 0; i3--)
                                {
                                    sb1.Replace("レ" + i3.ToString(), get_text(nae_tabletail[i][i3]).Replace(lcchange, lcchange2));
                                } //데이터를 넣어주는 함수로 다 바꾸고 나머지는 강제로 넣어주기. %1~
                            }
                        }
                        if (hakgi != "")
                        {
                            sb1.Replace("○학기", hakgi + "학기");
                        }
                        // "○시간" becomes the number of data rows in the class followed by 시간, so 20
                        // rows give "20시간".
                        sb1.Replace("○시간", nae2.Count.ToString() + "시간");

                        #endregion
                        #endregion

                    }
                    else {
                        // Without tail rows, the closing TABLE tag is added here.
                        sb1.Append("</TABLE>"); //표 꼬리줄이 없으면 표 끝내기.
                    }

                    #endregion
                }
                // sb1 now holds the tail or the closing tag, or only the header when
                // rowaddr_st_idx is zero. It is cleared for the next class.
                sbdd.Append(sb1);
                sb1.Clear();

                #endregion
            }





            #region 맨 끝부분처리 이어서 hwp파일 저장.
            // The document end template b is appended last.
            sbdd.Append(get_fromfile(nowpath + @"b"));
            savefilename = fix_hwpfilename(savefilename);
            // An empty name becomes a default file name, and a name not ending in ".hwp" gets it
            // appended, so "class3" becomes "class3.hwp".
            if (savefilename == "") {
                savefilename = "한글변환파일.hwp";
            }
            else {
                if (!(savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp")) {
                    savefilename = savefilename + ".hwp";
                }
            }
            // The file is saved in the hwp folder relative to the working directory. StreamWriter
            // writes the text as UTF-8 and overwrites an existing file.
            string savefilename2 = "hwp\\" + savefilename;

            StreamWriter sw = new StreamWriter(savefilename2);
            sw.Write(sbdd);
            sw.Close();
            #endregion
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // When ee_hwpopen is set, the saved file is opened with its associated application
            // through the shell.
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(savefilename2);
            }

        }


        #endregion

        #region 기타 툴.
        /// <summary>
        /// Reads one stored result for student sno from the table subj, column "r" plus prim, or
        /// "r" plus prim plus "a" when susul is "1" or "2". subj must appear in sstt and prim may
        /// contain only letters, digits and '_', because both are joined into the SQL text; sno
        /// goes in as a parameter. Any failure, including a database error, returns "".
        /// </summary>
        private string get_suh_result(string sno,string subj,List<string> sstt,string prim,string susul,OleDbConnection Conn)
        {
            try
            {
                if(!sstt.Contains(subj))
                {
                    return "";
                }
                if (prim != null && prim.Any(ch => !char.IsLetterOrDigit(ch) && ch != '_'))
                {
                    return "";
                }
                string result = "";
                string sql = "Select r" + prim + " From " + subj + " Where bno = ?";
                if(susul == "1" || susul =="2")
                {
                    sql = "Select r" + prim + "a From " + subj + " Where bno = ?";
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, Conn);
                cmd.Parameters.AddWithValue("?", sno);
                System.Data.OleDb.OleDbDataReader rdd = cmd.ExecuteReader();
                // When several rows match, the last one read wins.
                while (rdd.Read())
                {
                    result = rdd[0].ToString();
                }
                rdd.Close();
                // The stored value is shaped by susul. "1" returns the part before the first 'ヲ'.
                // "2" passes the part after it to suhang_nuga_bunwha, or drops the first character
                // when there is no 'ヲ'. Any other value drops the first character, so "xABC" gives
                // "ABC".
                if(result != "")
                {
                    if(susul == "1")
                    {
                        return (result.Split('ヲ'))[0];
                    }
                    else if(susul == "2")
                    {
                        string[] temp = result.Split('ヲ');
                        if (temp.Length >= 2) {
                            return suhang_nuga_bunwha(temp[1]);
                        }
                        else {
                            return result.Substring(1);
                        }

                    }
                    else
                    {
                        return result.Substring(1);
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Maps four subject abbreviations to display labels and returns any other name unchanged.
        /// The "\r\n" in the labels matches the default break token lcchange.
        /// </summary>
        private string conv_subjname(string a)
        {
            if (a == "통합")
            {
                return "바른 생활\r\n슬기로운 생활\r\n즐거운 생활";
            }
            else if (a == "종합")
            {
                return "행동특성 및\r\n종합의견";
            }
            else if (a == "창체")
            {
                return "창의적\r\n체험활동";
            }
            else if (a == "진로")
            {
                return "진로활동";
            }
            else
            {
                return a;
            }
        }

        /// <summary>
        /// Builds one class entry per element of pjj_nae, taking header and tail data from
        /// pjj_replace_tablehead and pjj_replace_tabletail at the same index, so both need at least
        /// as many entries. Every class gets one tail row. An empty savefilename becomes "반편성현황".
        /// </summary>
        public void hml_banp(string pjj, string savefilename)
        {
            if (savefilename == "")
            {
                savefilename = @"반편성현황";
            }
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> nae_tabletail = new List<List<string>>();
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();
            List<int> hapcolum_idx_list = new List<int>();
            List<int> table_tail_linenum = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            for (int i = 0; i < pjj_nae.Count; i++)
            {
                nae.Add(pjj_nae[i]);
                nae_tablehead.Add(pjj_replace_tablehead[i]); //표머리에 사용될 데이터.
                nae_tabletail.Add(pjj_replace_tabletail[i]);//표 꼬리에 사용될 데이터.
                table_tail_linenum.Add(1);
            }
            List<string> replace_pagehead = new List<string>();
            int nowf = 0;
            // The wait cursor set above is restored only after hml_maker returns.
            hml_maker(pjj, nae, null, null, nae_replace, nae_tablehead, nae_tabletail, savefilename, hapcolum_idx_list, true /*칸높이 조정*/, false /*가로여부*/, true /*강제분할*/, "010", 0/*제거합산개수*/, "11111111",3,
                table_tail_linenum, "", replace_tablehead, replace_tabletail, null, true, null, 0, nowf, null, false, 1, "", "", 
                "", "", "", @"", null, null,null,
                0,true /*글자체*/ , replace_pagehead);
            Cursor.Current = Cursors.Default;

        }

        #endregion

    }
}
